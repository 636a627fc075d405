namespace VMMAP.Models
{
    /// <summary>
    /// 自動バックアップ
    /// </summary>
    internal class AutoBackup
    {
        private static readonly AutoBackup instance = new AutoBackup();

        private AutoBackup()
        {
        }

        public static AutoBackup Instance
        {
            get
            {
                return instance;
            }
        }

        // バックアップ先フォルダ名（日付部分は4文字目から）
        public string BakFolAll { get; set; } = string.Empty;
        public string BakFolTou { get; set; } = string.Empty;
        public string BakFolZen { get; set; } = string.Empty;
        public string BakFolZzn { get; set; } = string.Empty;
        public string BakFolHiTou { get; set; } = string.Empty;
        public string BakFolHiZen { get; set; } = string.Empty;
        public string BakFolHiZzn { get; set; } = string.Empty;
        public string BakFolYear { get; set; } = string.Empty;
        public string BakFolYearZen { get; set; } = string.Empty;
        public bool fBakFolYearZen { get; set; }
        // バックアップ対象の範囲（開始・終了）
        public string HaniF { get; set; } = string.Empty;
        public string HaniT { get; set; } = string.Empty;
        // バックアップタイマー実行可否
        public bool BakUpTmRun { get; set; }

        public bool BakUpRunKakunin()
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public void KidoucyuBakUp()
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public void RunAutoBackup(MainForm form)
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public void SetYoteibi()
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public string GetNowDt()
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public void FolderIniWrite(string bakFolder, string dateTime, int result, int kind)
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public void FolderIniWriteTimeOfErr()
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }
    }
}
