// Stand-in for the FTP client library VMMAP was written against (namespace ArxOne.Ftp).
// No registry serves a build with the members Comm/FtpComm.cs calls, so this is a small
// plain-FTP client over sockets holding only those members, written from that one caller.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ArxOne.Ftp
{
    public enum FtpProtocol
    {
        Ftp,
    }

    public enum FtpTransferMode
    {
        Passive,
    }

    public class FtpClientParameters
    {
        public TimeSpan ConnectTimeout { get; set; } = TimeSpan.FromSeconds(30);
        public TimeSpan ReadWriteTimeout { get; set; } = TimeSpan.FromSeconds(30);
        public TimeSpan SessionTimeout { get; set; } = TimeSpan.FromMinutes(20);
        public bool Passive { get; set; } = true;
        public Encoding DefaultEncoding { get; set; } = Encoding.UTF8;
    }

    /// <summary>One server reply: its code and the text of each line, code prefixes removed.</summary>
    public class FtpReply
    {
        public FtpReply(int code, string[] lines)
        {
            Code = code;
            Lines = lines;
        }

        public int Code { get; }
        public string[] Lines { get; }
    }

    public class ProtocolMessageEventArgs : EventArgs
    {
        public ProtocolMessageEventArgs(string requestCommand, string[] requestParameters, FtpReply reply)
        {
            RequestCommand = requestCommand;
            RequestParameters = requestParameters;
            Reply = reply;
        }

        public string RequestCommand { get; }
        public string[] RequestParameters { get; }
        public FtpReply Reply { get; }
    }

    /// <summary>Raised for TLS connections only; plain FTP never raises it.</summary>
    public class CheckCertificateEventArgs : EventArgs
    {
    }

    public class FtpClient : IDisposable
    {
        private FtpSession session;

        public FtpClient(FtpProtocol protocol, string host, int port, NetworkCredential credential, FtpClientParameters parameters)
        {
            Protocol = protocol;
            Host = host;
            Port = port;
            Credential = credential;
            Parameters = parameters ?? new FtpClientParameters();
        }

        public event EventHandler<CheckCertificateEventArgs> CheckCertificate;
        public event EventHandler ConnectionInitialized;
        public event EventHandler<ProtocolMessageEventArgs> Request;
        public event EventHandler<ProtocolMessageEventArgs> Reply;
        public event EventHandler<ProtocolMessageEventArgs> IOError;

        internal FtpProtocol Protocol { get; }
        internal string Host { get; }
        internal int Port { get; }
        internal NetworkCredential Credential { get; }
        internal FtpClientParameters Parameters { get; }

        /// <summary>The client's one session; it connects when <see cref="FtpSession.Connect"/> is called.</summary>
        public FtpSession Session()
        {
            return session ??= new FtpSession(this);
        }

        public void Dispose()
        {
            session?.Invalidate();
            session = null;
        }

        internal void OnConnectionInitialized() => ConnectionInitialized?.Invoke(this, EventArgs.Empty);
        internal void OnRequest(string command, string[] parameters) => Request?.Invoke(this, new ProtocolMessageEventArgs(command, parameters, null));
        internal void OnReply(FtpReply reply) => Reply?.Invoke(this, new ProtocolMessageEventArgs(null, new string[0], reply));
        internal void OnIOError() => IOError?.Invoke(this, new ProtocolMessageEventArgs(null, new string[0], null));
    }
}
