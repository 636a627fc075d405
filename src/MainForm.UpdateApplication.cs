/*
 * Updates the application: it downloads an installer from the ini update URL into the temp folder,
 * shows a short notice, launches the installer through the shell and closes the main form. The
 * download helper returns null on any exception, and the menu handler reports that with a message
 * box.
 */
using System.Diagnostics;
using System.Net.Http;
using VMMAP.Forms.DialogForm;
using VMMAP.Models;
using VMMAP.Properties;

namespace VMMAP
{
    public partial class MainForm : Form
    {
        /// <summary>アプリケーションの更新（インストーラをダウンロードして起動し、終了する）</summary>
        private void ToolStripMenuItemUpdateApplication_Click(object sender, EventArgs e)
        {
            // The download runs on a thread-pool task while the UI thread waits on Result until it
            // finishes.
            string path = Task.Run(() => DownloadInstaller(VmmApIniFileData.instance().update.url, Path.GetTempPath())).Result;
            if (path == null)
            {
                MessageBox.Show("インストーラのダウンロードに失敗しました。", ResourceString.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // ボタンのない通知を2秒間表示してからインストーラを起動して終了する
            using (var dlg = new InstallMsgDlg())
            {
                // The dialog closes itself after the delay, so ShowDialog returns without user
                // input.
                dlg.Shown += async (s, a) => { await Task.Delay(2000); dlg.Close(); };
                dlg.ShowDialog(this);
            }
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            Close();
        }

        /// <summary>インストーラをフォルダに保存する（ファイル名はContent-Disposition、無ければアドレスから）。失敗時はnull</summary>
        private static string DownloadInstaller(string url, string folder)
        {
            try
            {
                using var client = new HttpClient();
                // EnsureSuccessStatusCode throws on a non-success status, and the catch turns that
                // into null.
                using var response = client.GetAsync(url).Result.EnsureSuccessStatusCode();
                // Surrounding quotes are trimmed from the header name; without the header, a URL
                // path ending in /dl/setup.exe gives setup.exe.
                string name = response.Content.Headers.ContentDisposition?.FileName?.Trim('"') ?? Path.GetFileName(new Uri(url).LocalPath);
                string path = Path.Combine(folder, name);
                File.WriteAllBytes(path, response.Content.ReadAsByteArrayAsync().Result);
                return path;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
