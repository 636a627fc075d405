namespace VMMAP.Models
{
    /// <summary>
    /// 本体からのダウンロード（処理はバックグラウンドで行い、呼び出し側は IsRunning を監視する）
    /// </summary>
    internal class DownloadManager
    {
        private static readonly DownloadManager instance = new DownloadManager();

        /// <summary>ダウンロードの種類</summary>
        public enum DownloadKind
        {
            /// <summary>録音情報のみ</summary>
            Info,
            /// <summary>録音情報と音声</summary>
            VoiceInfo,
        }

        private DownloadManager()
        {
        }

        public static DownloadManager Instance
        {
            get
            {
                return instance;
            }
        }

        public bool IsRunning { get; set; }
        public bool DwnComp { get; set; }
        public int DownloadTotalCount { get; set; }
        public int DownloadCurrentCount { get; set; }
        public int DownloadFolderResult { get; set; }

        public bool CheckDownloadTargetFolder(string folder)
        {
            throw new NotImplementedException("Download messages from the unit into the download folder");
        }

        public void DownloadFolder(string folder)
        {
            throw new NotImplementedException("Download messages from the unit into the download folder");
        }

        public void DwnDatFile(List<string> fullPaths)
        {
            throw new NotImplementedException("Download messages from the unit into the download folder");
        }

        public void GetCheckedBoxFile(List<string> answeringBoxes, List<string> extensionBoxes, DownloadKind kind)
        {
            throw new NotImplementedException("Download messages from the unit into the download folder");
        }

        public void GetFile(DownloadKind kind)
        {
            throw new NotImplementedException("Download messages from the unit into the download folder");
        }

        public void GetFileOutou(DownloadKind kind)
        {
            throw new NotImplementedException("Download messages from the unit into the download folder");
        }

        public void ShowResultDisplay(Form owner)
        {
            throw new NotImplementedException("Download messages from the unit into the download folder");
        }
    }
}
