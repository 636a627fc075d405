namespace VMMAP.Library
{
    /// <summary>
    /// 常時ダウンロード（バックグラウンドで常設フォルダを本体と同期する）
    /// </summary>
    internal class AlwaysDownload
    {
        private static readonly AlwaysDownload instance = new AlwaysDownload();

        public enum RuningStatus
        {
            Stop,
            Run,
        }

        private volatile RuningStatus runStatus = RuningStatus.Stop;
        private volatile bool stopRequest;

        private AlwaysDownload()
        {
        }

        public static AlwaysDownload Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// VMMAP.ini で有効なら常時ダウンロードを開始する（実行中なら何もしない）
        /// </summary>
        public void Start(MainForm form)
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        /// <summary>
        /// 停止を指示する（停止はGetRunStatusで確認する）
        /// </summary>
        public void Stop()
        {
            stopRequest = true;
        }

        public RuningStatus GetRunStatus()
        {
            return runStatus;
        }
    }
}
