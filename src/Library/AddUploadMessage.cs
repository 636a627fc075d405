using VMMAP.Models;

namespace VMMAP.Library
{
    /// <summary>
    /// システム応答メッセージの追加と本体への転送
    /// </summary>
    internal class AddUploadMessage
    {
        private static readonly AddUploadMessage instance = new AddUploadMessage();

        private AddUploadMessage()
        {
        }

        public static AddUploadMessage Instance
        {
            get
            {
                return instance;
            }
        }

        public bool IsRunning { get; set; }
        public int CancelFlg { get; set; }
        public int AddUploadTotalCount { get; set; }
        public int AddUploadCurrentCount { get; set; }

        /// <summary>追加したメッセージの録音情報（追加しなかったときはnull）</summary>
        public FileStatusInfo AddFileStatusInfo { get; set; }
        public string AddLength { get; set; }
        public string AddFileName { get; set; }
        public string AddFullPath { get; set; }

        public void AddMessage(string sourceAacPath, string no, string alreadyFullPath)
        {
            throw new NotImplementedException("Erase messages, and add and upload system response messages");
        }

        public void UploadMessage(List<string> fullPathList, List<FileStatusInfo> fileStatusList)
        {
            throw new NotImplementedException("Erase messages, and add and upload system response messages");
        }

        public void ShowResultDisplay(Form owner)
        {
            throw new NotImplementedException("Erase messages, and add and upload system response messages");
        }
    }
}
