namespace VMMAP.Models
{
    /// <summary>
    /// 無操作時の自動ログアウトタイマー（FTP処理のたびに止めて再開する）
    /// </summary>
    internal class LogoutTimer
    {
        public void StartTimer()
        {
            throw new NotImplementedException("Log in to the voice-mail unit and out again, through a stand-in unit on this machine");
        }

        public void StopTimer()
        {
            throw new NotImplementedException("Log in to the voice-mail unit and out again, through a stand-in unit on this machine");
        }
    }
}
