// Stand-in for the FTP client library VMMAP was written against: a data connection.
using System.Net.Sockets;

namespace ArxOne.Ftp.IO
{
    public enum FtpStreamMode
    {
        Read,
        Write,
    }

    /// <summary>The data connection of one transfer; disposing it closes the connection, and the
    /// caller then reads the closing reply itself.</summary>
    public class FtpStream : Stream
    {
        private readonly TcpClient connection;
        private readonly NetworkStream inner;
        private readonly FtpStreamMode mode;

        internal FtpStream(TcpClient connection, FtpStreamMode mode)
        {
            this.connection = connection;
            this.mode = mode;
            inner = connection.GetStream();
        }

        public override bool CanRead => mode == FtpStreamMode.Read;
        public override bool CanWrite => mode == FtpStreamMode.Write;
        public override bool CanSeek => false;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public override int Read(byte[] buffer, int offset, int count) => inner.Read(buffer, offset, count);
        public override void Write(byte[] buffer, int offset, int count) => inner.Write(buffer, offset, count);
        public override void Flush() => inner.Flush();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                inner.Dispose();
                connection.Close();
            }
            base.Dispose(disposing);
        }
    }
}
