/*
 * Holds process-wide state in one instance reached through Instance: the shared font, login and
 * folder settings, the logout and backup timers, and several run flags. The two execution flags
 * and the custom box flag are private and are read or written only through getter and setter
 * pairs, each pair guarded by its own SemaphoreSlim with one slot. WaitSuspend uses the execution
 * flags as a hand-off: it raises the other-work flag, then waits until the thread-work flag is
 * cleared elsewhere.
 */
using System.Timers;

namespace VMMAP.Models
{
    internal class CommonData
    {
        /// <summary>
        /// Created by the static initializer before first use; the private constructor keeps this
        /// the only instance.
        /// </summary>
        private static readonly CommonData instance = new CommonData();

        private CommonData()
        {
        }

        public static CommonData Instance
        {
            get
            {
                return instance;
            }
        }
        //
        // 各画面で使うフォント
        public System.Drawing.Font DefaultFont { get; } = new System.Drawing.Font("MS PGothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        //
        // ログイン状態の判定(外線留守くんへのログイン有無を確認)
        public bool LoginStatus { get; set; }
        //
        // 外線留守くんダウンロードファイルの保持(必要に応じて変更)
        public string CurrentFolder { get; set; } = string.Empty;
        //
        // セマフォ変数
        private System.Threading.SemaphoreSlim semaphoreExecThreadFlg = new System.Threading.SemaphoreSlim(1);
        //
        // Exec実行フラグ
        private bool ExecThreadFlg { get; set; } = false;
        //
        // セマフォ変数
        private System.Threading.SemaphoreSlim semaphoreExecOtherFlg = new System.Threading.SemaphoreSlim(1);
        //
        // Exec実行フラグ(その他)
        private bool ExecOtherFlg { get; set; } = false;
        //
        // Exec実行中断フラグ
        public int CancelFlg { get; set; }
        //
        // Exec実行中断フラグ(自動で専用メモ)
        public int CancelFlgAd { get; set; }
        //
        // 自動ダウンロードおよび自動削除実行フラグ
        public int ExecAutoDownloadExecAutoDel { get; set; }
        //
        // ログアウトタイマー管理
        public LogoutTimer logoutTimer = new LogoutTimer();
        //
        // 自動バックアップタイマー
        public AutoBackupTimer autoBackupTimer = new AutoBackupTimer();

        //-----------------------------------------
        /// <summary>
        /// Exec実行フラグの設定
        /// </summary>
        /// <param name="flg">実行フラグ</param>
        public void SetExecFlgTh(bool flg)
        {
            try
            {
                // The semaphore has one slot, so Wait blocks while another getter or setter of the
                // same flag holds it, and the finally releases it on every exit.
                semaphoreExecThreadFlg.Wait();
                ExecThreadFlg = flg;
            }
            finally
            {
                semaphoreExecThreadFlg.Release();
            }
        }

        /// <summary>
        /// Exec実行フラグの設定
        /// </summary>
        /// <param name="flg">実行フラグ</param>
        public void SetExecFlgOh(bool flg)
        {
            try
            {
                semaphoreExecOtherFlg.Wait();
                ExecOtherFlg = flg;
            }
            finally
            {
                semaphoreExecOtherFlg.Release();
            }
        }

        /// <summary>
        /// Exec実行フラグの取得
        /// </summary>
        /// <returns>実行フラグ</returns>
        public bool GetExecFlgTh()
        {
            try
            {
                semaphoreExecThreadFlg.Wait();
                // The value is read while the slot is held, and the finally releases the slot
                // after the return value is taken.
                return ExecThreadFlg;
            }
            finally
            {
                semaphoreExecThreadFlg.Release();
            }
        }

        /// <summary>
        /// Exec実行フラグの取得
        /// </summary>
        /// <returns>実行フラグ</returns>
        public bool GetExecFlgOh()
        {
            try
            {
                semaphoreExecOtherFlg.Wait();
                return ExecOtherFlg;
            }
            finally
            {
                semaphoreExecOtherFlg.Release();
            }
        }

        /// <summary>
        /// Exec呼出サスペンド処理
        /// </summary>
        /// <param name="cancelable">true=キャンセル可,false=キャンセル不可</param>
        public void WaitSuspend(bool cancelable = true)
        {
            // CancelFlgAd becomes 1 or 0 from cancelable; ExecuteTask in CopyMessageData resets it
            // to 0 when its run ends.
            if (cancelable)
            {
                //
                // キャンセル可
                CancelFlgAd = 1;
            }
            else
            {
                //
                // キャンセル不可
                CancelFlgAd = 0;
            }
            // The other-work flag is raised before the wait and is still set on return, so the
            // caller must clear it with SetExecFlgOh(false) when done, as ExecuteTask does.
            SetExecFlgOh(true);

            // Exec呼出サスペンド処理
            while (true)
            {
                // The loop exits only when the thread flag reads false; until something clears it,
                // WaitSuspend does not return.
                if (!GetExecFlgTh())
                {
                    break;
                }

                // DoEvents pumps pending window messages between 50 ms sleeps, so a caller on the
                // UI thread keeps its forms responsive while waiting.
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }


        //-----------------------------------------
        //セマフォ変数
        private System.Threading.SemaphoreSlim semaphoreCustomBoxFolderFlg = new System.Threading.SemaphoreSlim(1);
        //
        // カスタムボックスフォルダフラグ
        private bool CustomBoxFolderFlg { get; set; } = false;

        /// <summary>
        /// カスタムボックスフォルダフラグの設定
        /// </summary>
        /// <param name="flg">フラグ</param>
        public void SetCustomBoxFlg(bool flg)
        {
            try
            {
                // Same one-slot guard as the execution flags, but with its own semaphore, so this
                // flag never waits on them.
                semaphoreCustomBoxFolderFlg.Wait();
                CustomBoxFolderFlg = flg;
            }
            finally
            {
                semaphoreCustomBoxFolderFlg.Release();
            }
        }

        /// <summary>
        /// カスタムボックスフォルダフラグの取得
        /// </summary>
        /// <returns>実行フラグ</returns>
        public bool GetCustomBoxFlg()
        {
            try
            {
                semaphoreCustomBoxFolderFlg.Wait();
                return CustomBoxFolderFlg;
            }
            finally
            {
                semaphoreCustomBoxFolderFlg.Release();
            }
        }

        //
        // リストデータ自動更新実行フラグ
        public bool SetListDataExec { get; set; } = false;
    }
}
