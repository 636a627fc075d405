using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace VMMAP.Tests;

public class UpdateApplicationTests
{
    private static string Download(string url, string folder) =>
        (string)typeof(MainForm).GetMethod("DownloadInstaller", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { url, folder });

    [Fact]
    public void DownloadStoresTheInstallerUnderItsNameAndReportsFailureWithoutServer()
    {
        string folder = TestEnvironment.NewFolder("update");
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        string root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "stubs", "update")))
        {
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        }
        string url = $"http://127.0.0.1:{port}/setup";
        using (var server = Process.Start(new ProcessStartInfo("python3", $"stubs/update/server.py {port}") { WorkingDirectory = root, UseShellExecute = false }))
        {
            try
            {
                TestEnvironment.PumpUntil(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
                string path = Download(url, folder);
                Assert.Equal(Path.Combine(folder, "VMMAP_Setup.exe"), path);
                Assert.Equal("VMMAP placeholder installer\r\n", File.ReadAllText(path));
            }
            finally
            {
                server.Kill();
                server.WaitForExit();
            }
        }
        Assert.Null(Download(url, folder));
        Assert.Null(Download(string.Empty, folder));
    }
}
