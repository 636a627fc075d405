namespace VMMAP.Models
{
    /// <summary>
    /// メッセージの消去（本体のみ・本体とPC・PCのみ）
    /// </summary>
    internal class DeleteMessageData : IDisposable
    {
        public enum DeleteType
        {
            MainDeviceOnly,
            MainDeviceAndPc,
            PcOnly,
        }

        public enum MessageType
        {
            Voice,
            SystemResponse,
        }

        public bool IsRunning { get; set; }
        public int DeleteTotalCount { get; set; }
        public int DeleteCurrentCount { get; set; }

        public DialogResult ShowComfirm(Form owner)
        {
            throw new NotImplementedException("Erase messages, and add and upload system response messages");
        }

        public bool PreCheck(MessageType messageType, DeleteType deleteType, List<string> fullPathList)
        {
            throw new NotImplementedException("Erase messages, and add and upload system response messages");
        }

        public void DeleteMessageDataFiles(MessageType messageType, DeleteType deleteType, List<string> fullPathList, string downloadFolder)
        {
            throw new NotImplementedException("Erase messages, and add and upload system response messages");
        }

        public void ShowResultDisplay(Form owner)
        {
            throw new NotImplementedException("Erase messages, and add and upload system response messages");
        }

        public void Dispose()
        {
        }
    }
}
