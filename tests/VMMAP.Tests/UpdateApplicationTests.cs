/*
 * Checks the update menu item twice. The first click targets a loopback port with nothing
 * listening, expecting one error dialog and the form still open. The second runs with
 * stubs/update/server.py serving that port, expecting the form to be disposed and a marker file to
 * appear in the temp folder.
 */
using static VMMAP.Tests.TestEnvironment;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace VMMAP.Tests;

public class UpdateApplicationTests
{
    [Fact]
    public void UpdateReportsFailureWithoutServerThenStartsTheDownloadedInstallerAndCloses()
    {
        var ini = TestEnvironment.Ini();
        string folder = TestEnvironment.NewFolder("update");
        ini.disp.selFolder[0] = folder;
        ini.folder.folder = Path.GetDirectoryName(folder);
        ini.disp.boxKind = "";
        ini.disp.boxName = "";
        // Binding to port 0 gets a free port number. The listener is then stopped so the first
        // attempt finds no server there.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        ini.update.url = $"http://127.0.0.1:{port}/setup";
        string started = Path.Combine(Path.GetTempPath(), "vmmap-setup-standin.txt");
        // Removes the marker first, so only one written during this run satisfies the final wait.
        File.Delete(started);

        using var form = new MainForm();
        form.Show();
        TestEnvironment.PumpUntil(() => form.AfterFormShown);
        var item = Field<ToolStripMenuItem>(form, "ToolStripMenuItemUpdateApplication");
        Assert.Equal(new[] { "エラー|インストーラのダウンロードに失敗しました。" }, Answering(item.PerformClick, Reply(DialogResult.OK)));
        Assert.True(form.Visible);

        string root = AppContext.BaseDirectory;
        // Searches upward for the folder holding stubs/update. TrimEnd drops the trailing slash so
        // GetDirectoryName moves up one level.
        while (!Directory.Exists(Path.Combine(root, "stubs", "update")))
        {
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        }
        using (var server = Process.Start(new ProcessStartInfo("python3", $"stubs/update/server.py {port}") { WorkingDirectory = root, UseShellExecute = false }))
        {
            try
            {
                // Waits until the server accepts a TCP connection before clicking.
                TestEnvironment.PumpUntil(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
                item.PerformClick();
                Assert.True(form.IsDisposed);
                TestEnvironment.PumpUntil(() => File.Exists(started));
            }
            finally
            {
                // The server is killed whether or not the assertions pass.
                server.Kill();
                server.WaitForExit();
            }
        }
    }
}
