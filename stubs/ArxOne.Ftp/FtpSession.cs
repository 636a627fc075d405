// Stand-in for the FTP client library VMMAP was written against: the control connection.
using System.Net.Sockets;
using System.Text.RegularExpressions;
using ArxOne.Ftp.Exceptions;
using ArxOne.Ftp.IO;

namespace ArxOne.Ftp
{
    public class FtpSession
    {
        private readonly FtpClient client;
        private readonly List<FtpReply> replyConnect = new List<FtpReply>();
        private TcpClient control;
        private StreamReader reader;
        private Stream stream;
        private string stagedCommand;
        private string[] stagedParameters;

        internal FtpSession(FtpClient client)
        {
            this.client = client;
        }

        /// <summary>Replies received while connecting and logging in, the greeting first.</summary>
        public IEnumerable<FtpReply> ReplyConnect => replyConnect;

        /// <summary>Reply to the command staged by <see cref="setFtpCommandParams"/>, once a data stream sent it.</summary>
        public FtpReply ftpReply { get; private set; }

        /// <summary>Opens the control connection and logs in with the client's credentials.</summary>
        public bool Connect()
        {
            var parameters = client.Parameters;
            control = new TcpClient();
            if (!control.ConnectAsync(client.Host, client.Port).Wait(parameters.ConnectTimeout))
            {
                Invalidate();
                throw new TimeoutException("Connection to " + client.Host + " timed out");
            }
            control.ReceiveTimeout = control.SendTimeout = (int)parameters.ReadWriteTimeout.TotalMilliseconds;
            stream = control.GetStream();
            reader = new StreamReader(stream, parameters.DefaultEncoding);
            client.OnConnectionInitialized();

            replyConnect.Clear();
            var greeting = ReadReply();
            replyConnect.Add(greeting);
            if (greeting.Code != 220)
            {
                return false;
            }
            var reply = SendCommand("USER", client.Credential.UserName);
            replyConnect.Add(reply);
            if (reply.Code == 331)
            {
                reply = SendCommand("PASS", client.Credential.Password);
                replyConnect.Add(reply);
            }
            if (reply.Code == 530 || reply.Code == 430)
            {
                throw new FtpAuthenticationException(reply.Code + " " + string.Join(" ", reply.Lines));
            }
            if (reply.Code != 230)
            {
                return false;
            }
            SendCommand("TYPE", "I");
            return true;
        }

        /// <summary>Closes the control connection; the session is not used afterwards.</summary>
        public void Invalidate()
        {
            control?.Close();
            control = null;
            stream = null;
            reader = null;
        }

        public FtpReply SendCommand(string command, params string[] parameters)
        {
            if (stream == null)
            {
                throw new InvalidOperationException("FTP session is not connected");
            }
            var line = parameters.Length == 0 ? command : command + " " + string.Join(" ", parameters);
            client.OnRequest(command, parameters);
            var bytes = client.Parameters.DefaultEncoding.GetBytes(line + "\r\n");
            try
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            catch (IOException)
            {
                client.OnIOError();
                throw;
            }
            return ReadReply();
        }

        /// <summary>Reads one reply, joining the lines of a multi-line reply.</summary>
        public FtpReply ReadReply()
        {
            if (reader == null)
            {
                throw new InvalidOperationException("FTP session is not connected");
            }
            var lines = new List<string>();
            int code;
            try
            {
                var first = reader.ReadLine() ?? throw new IOException("Connection closed by the server");
                code = int.Parse(first.Substring(0, 3));
                lines.Add(first.Substring(Math.Min(4, first.Length)));
                if (first.Length > 3 && first[3] == '-')
                {
                    var end = first.Substring(0, 3) + " ";
                    while (true)
                    {
                        var next = reader.ReadLine() ?? throw new IOException("Connection closed by the server");
                        lines.Add(next.StartsWith(end) || next.StartsWith(first.Substring(0, 4)) ? next.Substring(4) : next);
                        if (next.StartsWith(end))
                        {
                            break;
                        }
                    }
                }
            }
            catch (IOException)
            {
                client.OnIOError();
                throw;
            }
            var reply = new FtpReply(code, lines.ToArray());
            client.OnReply(reply);
            return reply;
        }

        /// <summary>Throws when the reply's code is not one of <paramref name="codes"/>.</summary>
        public void Expect(FtpReply reply, params int[] codes)
        {
            if (reply == null || !codes.Contains(reply.Code))
            {
                throw new InvalidOperationException("Unexpected FTP reply " + (reply == null ? "(none)" : reply.Code + " " + string.Join(" ", reply.Lines)));
            }
        }

        /// <summary>Stages a command that the next <see cref="OpenDataStream"/> sends once its data connection is up.</summary>
        public void setFtpCommandParams(bool enable, string command, params string[] parameters)
        {
            stagedCommand = enable ? command : null;
            stagedParameters = parameters;
            ftpReply = null;
        }

        public void disableFtpCommandParams()
        {
            stagedCommand = null;
            stagedParameters = null;
        }

        /// <summary>
        /// Opens a passive data connection (PASV), then sends the staged command, if any, keeping
        /// its reply in <see cref="ftpReply"/>. Returns null when the server refuses passive mode.
        /// </summary>
        public FtpStream OpenDataStream(bool active, TimeSpan connectTimeout, TimeSpan readWriteTimeout, FtpTransferMode transferMode, FtpStreamMode streamMode)
        {
            // This stub ignores the active and transferMode arguments and always opens a passive
            // (PASV) data connection, whereas ArxOne.Ftp can also open active data connections.
            var reply = SendCommand("PASV");
            var match = Regex.Match(string.Join(" ", reply.Lines), @"(\d+),(\d+),(\d+),(\d+),(\d+),(\d+)");
            if (reply.Code != 227 || !match.Success)
            {
                return null;
            }
            var port = int.Parse(match.Groups[5].Value) * 256 + int.Parse(match.Groups[6].Value);
            var data = new TcpClient();
            if (!data.ConnectAsync(client.Host, port).Wait(connectTimeout))
            {
                data.Close();
                throw new TimeoutException("Data connection timed out");
            }
            data.ReceiveTimeout = data.SendTimeout = (int)readWriteTimeout.TotalMilliseconds;
            if (stagedCommand != null)
            {
                ftpReply = SendCommand(stagedCommand, stagedParameters ?? new string[0]);
            }
            return new FtpStream(data, streamMode);
        }
    }
}
