/*
 * Logs the user out after ten idle minutes using a one-shot System.Timers.Timer. StartTimer
 * restarts the countdown from zero and StopTimer halts it. When time runs out, OnTimer returns at
 * once unless logged in; otherwise it ends the FTP session, clears the shared login flag and posts
 * a login-view refresh to the main window.
 */
using VMMAP.Comm;

namespace VMMAP.Models
{
    /// <summary>
    /// 無操作時の自動ログアウトタイマー（FTP処理のたびに止めて再開する）
    /// </summary>
    internal class LogoutTimer
    {
        //本体と通信しない状態がこの時間続いたらログアウトする（10分）
        private const int INTERVAL_TIME = 600000;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread; the main window is updated
        /// through Invoke.
        /// </summary>
        private System.Timers.Timer _logout_timer = new();

        public LogoutTimer()
        {
            _logout_timer.Elapsed += (sender, e) => OnTimer();
            _logout_timer.Interval = INTERVAL_TIME;
            // One-shot: after firing once, the timer stays stopped until StartTimer is called
            // again.
            _logout_timer.AutoReset = false;
        }

        /// <summary>
        /// 無操作時間の計測を（最初から）開始する
        /// </summary>
        public void StartTimer()
        {
            // Stopping first throws away the time already counted, so the full interval runs again
            // from this call.
            _logout_timer.Stop();
            _logout_timer.Start();
        }

        /// <summary>
        /// 無操作時間の計測を停止する
        /// </summary>
        public void StopTimer()
        {
            _logout_timer.Stop();
        }

        /// <summary>
        /// 無操作時間が経過した：ログアウトしてメイン画面の表示をログアウト状態にする
        /// </summary>
        private void OnTimer()
        {
            if (!CommonData.Instance.LoginStatus)
            {
                return;
            }
            FtpManager.instance().FtpLogout(true);
            CommonData.Instance.LoginStatus = false;
            MainForm form = DisplayMessage.Instance.ParentForm;
            if (form != null && form.IsHandleCreated)
            {
                form.BeginInvoke(new Action(form.UpdateLoginView));
            }
        }
    }
}
