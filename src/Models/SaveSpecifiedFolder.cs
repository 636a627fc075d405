namespace VMMAP.Models
{
    /// <summary>
    /// 選択したメッセージの音声を指定フォルダに保存する
    /// </summary>
    internal class SaveSpecifiedFolder : IDisposable
    {
        public enum MessageType
        {
            Voice,
            SystemResponse,
        }

        public bool IsRunning { get; set; }
        public bool DisplayProgressBar { get; set; }
        public bool CancelInstruction { get; set; }
        public int ProgressBarMax { get; set; }
        public bool SaveExecuted { get; set; }
        public int SaveTotalCount { get; set; }
        public int SaveCurrentCount { get; set; }

        public DialogResult ShowComfirm(Form owner)
        {
            throw new NotImplementedException("Work on downloaded messages: mark, play, properties, save to a folder, copy and move to other boxes, export the list");
        }

        public bool PreCheck(MessageType messageType, List<string> filePathList)
        {
            throw new NotImplementedException("Work on downloaded messages: mark, play, properties, save to a folder, copy and move to other boxes, export the list");
        }

        public void SaveFileToSpecifiedFolder(MessageType messageType, List<string> filePathList, string saveFolder)
        {
            throw new NotImplementedException("Work on downloaded messages: mark, play, properties, save to a folder, copy and move to other boxes, export the list");
        }

        public void ShowResultDisplay(Form owner)
        {
            throw new NotImplementedException("Work on downloaded messages: mark, play, properties, save to a folder, copy and move to other boxes, export the list");
        }

        public void Dispose()
        {
        }
    }
}
