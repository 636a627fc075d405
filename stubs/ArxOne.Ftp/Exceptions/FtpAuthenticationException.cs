// Stand-in for the FTP client library VMMAP was written against: the server refused USER/PASS.
namespace ArxOne.Ftp.Exceptions
{
    public class FtpAuthenticationException : Exception
    {
        public FtpAuthenticationException(string message)
            : base(message)
        {
        }
    }
}
