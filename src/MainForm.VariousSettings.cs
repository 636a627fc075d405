/*
 * Opens the settings dialog. On OK it restarts always-on download with the new settings, then
 * refreshes the login display, the tree and the message list.
 */
using VMMAP.Library;
using VMMAP.Models;

namespace VMMAP
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 各種設定（自動削除、事前ダウンロード、自動バックアップ）
        /// </summary>
        private void ToolStripMenuItemVariousSettings_Click(object sender, EventArgs e)
        {
            using (var form = new VariousSettingsForm())
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            //常時ダウンロードを停止して、変更した設定で開始し直す
            AlwaysDownload.Instance.Stop();
            // Stop only requests a halt. This loop pumps UI messages until the status reports
            // Stop, so Start never overlaps the previous run.
            while (AlwaysDownload.Instance.GetRunStatus() != AlwaysDownload.RunningStatus.Stop)
            {
                Application.DoEvents();
            }
            AlwaysDownload.Instance.Start(this);

            //事前ダウンロードでログインしていることがある
            UpdateLoginView();
            DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);
            ChangeInformationList(TreeViewSelectBox.SelectedNode, true, true);
        }
    }
}
