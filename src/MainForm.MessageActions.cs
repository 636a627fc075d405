/*
 * Routes the message-list commands from the menu, toolbar and context menu to shared helpers for
 * marking, playing, saving and exporting. It also opens the property dialog for a single message.
 * The property handler picks one row and chooses the system-response or recording dialog from
 * RecordingInformationListFlag. It reloads the list only when that dialog returns OK.
 */
namespace VMMAP
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// マーク（メニュー・ツールバー・右クリックメニュー）
        /// </summary>
        private void Mark_Click(object sender, EventArgs e)
        {
            SetUnsetMark();
        }

        /// <summary>
        /// 再生（メニュー・ツールバー・右クリックメニュー）
        /// </summary>
        private void Play_Click(object sender, EventArgs e)
        {
            SelectedItemPlay();
        }

        /// <summary>
        /// 一覧の行のダブルクリックで再生
        /// </summary>
        private void DataGridViewVoiceDataList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // 見出しのダブルクリックは除く
            if (e.RowIndex >= 0)
            {
                SelectedItemPlay();
            }
        }

        /// <summary>
        /// 音声を保存（メニュー・ツールバー・右クリックメニュー）
        /// </summary>
        private void SaveMessage_Click(object sender, EventArgs e)
        {
            SaveSpecifiedFolder();
        }

        /// <summary>
        /// エクスポート（メニュー・ツールバー・右クリックメニュー）
        /// </summary>
        private void ExportList_Click(object sender, EventArgs e)
        {
            SelectExportListFile();
        }

        /// <summary>
        /// プロパティ（メニュー・ツールバー・右クリックメニュー）。選択中の表示行の先頭を開き、OKなら一覧を更新する
        /// </summary>
        private void Property_Click(object sender, EventArgs e)
        {
            // SelectedRows follows selection order and can include rows hidden by the display
            // filter, so only visible rows are kept and they are sorted by grid Index. If rows 5
            // and 2 are selected, row 2 opens; with no visible selection nothing opens.
            DataGridViewRow row = DataGridViewVoiceDataList.SelectedRows.Cast<DataGridViewRow>().Where(r => r.Visible).OrderBy(r => r.Index).FirstOrDefault();
            if (row == null)
            {
                return;
            }
            // The FullPath cell supplies the file path that both property dialogs receive.
            string path = (string)row.Cells["FullPath"].Value;
            DialogResult result;
            if (RecordingInformationListFlag == RecordingInformationType.SystemResponseMessage)
            {
                // 空き番号の行は開かない
                if (path == "")
                {
                    return;
                }
                using (var form = new PropertySysResForm(path))
                {
                    result = form.ShowDialog(this);
                }
            }
            else
            {
                using (var form = new PropertyForm(path))
                {
                    result = form.ShowDialog(this);
                }
            }
            if (result == DialogResult.OK)
            {
                // A Cancel result skips this, so the list is reloaded for the selected tree node
                // only after properties were actually accepted.
                ChangeInformationList(TreeViewSelectBox.SelectedNode, false, true);
            }
        }
    }
}
