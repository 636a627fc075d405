namespace VMMAP
{
    /// <summary>
    /// 各種設定画面
    /// </summary>
    public partial class VariousSettingsForm : Form
    {
        public event EventHandler dataChanged;

        public void Update(VariousSettingsFormModel model)
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public void CreateBoxInfo(VariousSettingsFormModel model)
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public void BoxInfoEnabled(VariousSettingsFormModel model)
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public void AlwaysDownloadUpdate(VariousSettingsFormModel model)
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public void AutoBackupUpdate(VariousSettingsFormModel model)
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public void ShowErrorrNoBoxes(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }
    }
}
