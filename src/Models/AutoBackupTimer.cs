/*
 * Runs automatic backup on a System.Timers.Timer with a 5000 ms interval. StartTimer arms the
 * timer only while AutoBackup.Instance.BakUpTmRun is true. Each tick stops the timer, runs
 * AutoBackup.Instance.RunAutoBackup with the form set through SetFormInstance, then calls
 * StartTimer again, so one run finishes before the next interval begins.
 */
using System;
using System.Timers;

namespace VMMAP.Models
{
    internal class AutoBackupTimer
    {
        private MainForm? mainForm;
        private const int INTERVAL_TIME = 5000;
        private const int LIMIT_LOGOUT_CNT = 1;
        private System.Timers.Timer _autobackup_timer = new();
        public AutoBackupTimer()
        {
            mainForm = null;
            // Elapsed is raised on a thread-pool thread because this private timer never gets a
            // SynchronizingObject, so OnTimer does not run on the UI thread.
            _autobackup_timer.Elapsed += OnTimer;
            _autobackup_timer.Interval = INTERVAL_TIME;
        }
        /// <summary>
        /// フォームインスタンスを設定する
        /// </summary>
        /// <param name="form">メインフォームのインスタンス</param>
        public void SetFormInstance(MainForm? form)
        {
            mainForm = form;
        }

        /// <summary>
        /// 自動バックアップが有効な場合は、次のタイマー処理を開始する
        /// </summary>
        public void StartTimer()
        {
            if (!AutoBackup.Instance.BakUpTmRun)
            {
                //
                // 自動バックアップが有効でない場合は処理しない
                return;
            }
            //
            // 次のタイマーを開始する
            _autobackup_timer.Start();
        }

        /// <summary>
        /// タイマー駆動を停止する
        /// </summary>
        public void StopTimer()
        {
            _autobackup_timer.Stop();
        }

        /// <summary>
        /// タイマー発火時の処理を記述
        /// </summary>
        /// <param name="sender">イベント発生元の情報</param>
        /// <param name="e">イベント引数</param>
        private void OnTimer(object? sender, ElapsedEventArgs e)
        {
            //
            // タイマーを一時停止する
            _autobackup_timer.Stop();
            // Any exception from the backup is discarded, so the finally block still re-arms the
            // timer while backup stays enabled.
            try
            {
                //
                // バックアップ処理を起動する
                AutoBackup.Instance.RunAutoBackup(this.mainForm);
            }
            catch (Exception)
            {
            }
            finally
            {
                //
                // バックアップを実施しない場合も、次のタイマー発火条件をチェックするため停止しない
                StartTimer();
            }
        }
    }
}
