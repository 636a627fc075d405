/*
 * Maps the download, erase, add-message and upload menu commands to their helpers, passing a
 * RunDownloadKind for the four download variants. Box-selection download first ensures a login and
 * a download folder, then leaves the transfer to SelectBoxForm. After an OK result it refreshes
 * the login display, the tree, the message list and the copy/move menu, in that order.
 */
using VMMAP.Models;

namespace VMMAP
{
    public partial class MainForm : Form
    {
        private void DownloadInformationOnly_Click(object sender, EventArgs e)
        {
            RunDownload(RunDownloadKind.InformationOnly);
        }

        private void DownloadInformationAndVoice_Click(object sender, EventArgs e)
        {
            RunDownload(RunDownloadKind.InformationAndVoiceMessage);
        }

        private void DownloadSystemResponseMessage_Click(object sender, EventArgs e)
        {
            RunDownload(RunDownloadKind.SystemResponseMessage);
        }

        private void DownloadVoiceMessage_Click(object sender, EventArgs e)
        {
            RunDownload(RunDownloadKind.SelectedMessage);
        }

        /// <summary>
        /// ボックスを選択してダウンロード（ダウンロードはボックス選択画面で行う）
        /// </summary>
        private void ToolStripMenuItemSelectBoxFld_Click(object sender, EventArgs e)
        {
            if (!CommonData.Instance.LoginStatus)
            {
                // The login state is checked again on the next line because the login dialog may
                // be closed without logging in.
                RunLogin(true);
            }
            // An empty CurrentFolder means a folder must be chosen first; if SelectDownloadFolder
            // returns false, the command stops.
            if (!CommonData.Instance.LoginStatus || (CommonData.Instance.CurrentFolder == string.Empty && !SelectDownloadFolder()))
            {
                return;
            }
            using (var form = new SelectBoxForm())
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    UpdateLoginView();
                    // The tree is rebuilt before the list is reloaded from its selected node, so
                    // boxes added by the download appear in both.
                    DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);
                    ChangeInformationList(TreeViewSelectBox.SelectedNode, true, true);
                    ChangeCopyMoveMenu();
                }
            }
        }

        private void EraseMainDeviceOnly_Click(object sender, EventArgs e)
        {
            EraseMainDeviceOnly();
        }

        private void EraseMainDeviceAndPc_Click(object sender, EventArgs e)
        {
            EraseMainDeviceAndPc();
        }

        private void ErasePcOnly_Click(object sender, EventArgs e)
        {
            ErasePcOnly();
        }

        private void AddMessage_Click(object sender, EventArgs e)
        {
            AddMessage();
        }

        private void UploadToMainDevice_Click(object sender, EventArgs e)
        {
            UploadToMainDevice();
        }
    }
}
