/*
 * Runs the scheduled backup and keeps its schedule in the backup section of VmmApIniFileData. A
 * timer calls RunAutoBackup, which goes ahead only once the stored time has passed and the main
 * form allows it. It then retries Backup up to the configured count. Backup names the target
 * folders from the current time, logs in if needed, and downloads every answering and extension
 * box and then the system response messages. The outcome is written to zenkaibi/zenkaika, the next
 * time is computed by SetYoteibi, and KidoucyuBakUp shows a message based on zenkaika.
 */
using VMMAP.Comm;
using VMMAP.Library;
using VMMAP.Properties;

namespace VMMAP.Models
{
    /// <summary>
    /// 自動バックアップ
    /// </summary>
    /// <remarks>
    /// 頻度（backup.hindo）0:しない 1:毎日 2:毎週（youbi 0:日曜～6:土曜） 3:毎月（hi 日）、時刻 jikokuhh:jikokumm。
    /// 保存先（backup.timing）0:月ごと（当月・前月・前々月） 1:年ごと（今年・前年） 2:集約 3:日ごと（当日・前日・前々日）。
    /// バックアップ先は FOLDER のフォルダの下の「BK_年月」等のフォルダ。予定日時（yoteibi）を過ぎていれば実行する。
    /// </remarks>
    internal class AutoBackup
    {
        /// <summary>
        /// Single shared instance; the private constructor below means Instance is the only way to
        /// reach it.
        /// </summary>
        private static readonly AutoBackup instance = new AutoBackup();

        /// <summary>
        /// Shared format for the yoteibi and zenkaibi strings; RunAutoBackup reads yoteibi back
        /// with DateTime.TryParse.
        /// </summary>
        private const string DateFormat = "yyyy/MM/dd HH:mm";
        /// <summary>
        /// FTP result that Backup accepts for a box as if it had succeeded.
        /// </summary>
        private const int eFileNotExist = 555;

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
        /// <summary>
        /// Set by SetBackupFolders from the run time: Tou/Zen/Zzn are the current, previous and
        /// two-months-back year-month; the Hi variants are today, yesterday and the day before;
        /// Year/YearZen are this and last year.
        /// </summary>
        public string BakFolTou { get; set; } = string.Empty;
        public string BakFolZen { get; set; } = string.Empty;
        public string BakFolZzn { get; set; } = string.Empty;
        public string BakFolHiTou { get; set; } = string.Empty;
        public string BakFolHiZen { get; set; } = string.Empty;
        public string BakFolHiZzn { get; set; } = string.Empty;
        public string BakFolYear { get; set; } = string.Empty;
        public string BakFolYearZen { get; set; } = string.Empty;
        /// <summary>
        /// Reset to false on every SetBackupFolders call and not set to true anywhere in this
        /// class.
        /// </summary>
        public bool fBakFolYearZen { get; set; }
        // バックアップ対象の範囲（開始・終了）
        public string HaniF { get; set; } = string.Empty;
        /// <summary>
        /// Filled per timing in SetBackupFolders: year-month digits for monthly, year-month-day
        /// digits for daily, and "000000"–"999999" for other timings.
        /// </summary>
        public string HaniT { get; set; } = string.Empty;
        // バックアップタイマー実行可否
        public bool BakUpTmRun { get; set; }

        /// <summary>
        /// バックアップを実行してよいか（他の処理中や画面の操作中は実行しない）。メイン画面のスレッドで呼ぶ
        /// </summary>
        public bool BakUpRunKakunin()
        {
            // A false result blocks the run: another operation holds the exec flag, no parent form
            // is registered, or the parent form is disabled.
            return !CommonData.Instance.GetExecFlgOh() && DisplayMessage.Instance.ParentForm != null && DisplayMessage.Instance.ParentForm.Enabled;
        }

        /// <summary>
        /// 起動中に実行したバックアップの結果を表示する。メイン画面のスレッドで呼ぶ
        /// </summary>
        public void KidoucyuBakUp()
        {
            // zenkaika is 0 after a successful run and 1 after FolderIniWriteTimeOfErr; any
            // non-zero value shows the communication-error text.
            if (VmmApIniFileData.instance().backup.zenkaika == 0)
            {
                MessageBox.Show(DisplayMessage.Instance.ParentForm, ResourceString.AutoBackup_CompleteMsg, ResourceString.AutoBackup_CompleteTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(DisplayMessage.Instance.ParentForm, ResourceString.Download_CommunicationError, ResourceString.AutoBackup_CompleteTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 予定日時を過ぎていればバックアップする（自動バックアップタイマーから呼ばれる）
        /// </summary>
        public void RunAutoBackup(MainForm form)
        {
            var backup = VmmApIniFileData.instance().backup;
            // yoteibi is empty when SetYoteibi saw an unsupported frequency, so TryParse fails and
            // nothing runs, just as when the frequency is 0 or the time is still ahead.
            if (backup.hindo == 0 || !DateTime.TryParse(backup.yoteibi, out DateTime yotei) || DateTime.Now < yotei)
            {
                return;
            }
            // With a null form the UI check, dialog closing and result display are all skipped,
            // and the backup runs unconditionally once due.
            if (form != null && !form.MainFormBakUpRunKakunin())
            {
                return;
            }
            form?.MainFormDlgAllClose();

            bool ok = false;
            try
            {
                // Waits for the background download to suspend, then clears any earlier cancel
                // request so it cannot abort this backup.
                CommonData.Instance.WaitSuspend();
                CommonData.Instance.CancelFlg = 0;
                // backUpRetryCnt is the total number of attempts; if it is 0 or less, Backup never
                // runs and the run is recorded as a failure. With a count of 3, there are at most
                // three attempts, separated by two waits.
                for (int retry = 0; retry < backup.backUpRetryCnt && !ok; retry++)
                {
                    if (retry > 0)
                    {
                        // Blocks the calling thread for backUpRetryWait milliseconds between
                        // attempts.
                        Thread.Sleep(backup.backUpRetryWait);
                    }
                    ok = Backup();
                }
            }
            finally
            {
                // Runs even if Backup throws; the exception then escapes, so the result is not
                // recorded and the schedule is not advanced.
                CommonData.Instance.CancelFlgAd = 0;
                CommonData.Instance.SetExecFlgOh(false);
            }
            if (!ok)
            {
                FolderIniWriteTimeOfErr();
            }
            else
            {
                // 新しいメッセージがなく結果が記録されなかった場合も、前回の失敗を残さない
                backup.zenkaibi = GetNowDt();
                backup.zenkaika = 0;
            }
            // The next time is always moved past now, so a failed backup is not retried until the
            // next scheduled slot.
            SetYoteibi();
            form?.MainFormKidoucyuBakUp();
        }

        /// <summary>
        /// 次の予定日時（backup.yoteibi）を現在より後の頻度・曜日・日・時刻で決める
        /// </summary>
        public void SetYoteibi()
        {
            var backup = VmmApIniFileData.instance().backup;
            DateTime now = DateTime.Now;
            // Today at the configured hour and minute; AddHours/AddMinutes let hour or minute
            // values beyond their normal range roll into later days.
            DateTime next = now.Date.AddHours(backup.jikokuhh).AddMinutes(backup.jikokumm);
            switch (backup.hindo)
            {
                case 1:
                    if (next <= now)
                    {
                        next = next.AddDays(1);
                    }
                    break;
                case 2:
                    // Days forward to the target weekday: with youbi 1 and today being weekday 4,
                    // (1 - 4 + 7) % 7 = 4 days. If that is today and the time has passed, the next
                    // line adds a week.
                    next = next.AddDays((backup.youbi - (int)next.DayOfWeek + 7) % 7);
                    if (next <= now)
                    {
                        next = next.AddDays(7);
                    }
                    break;
                case 3:
                    // Places the time on day hi of this month, clamped to the month's length. If
                    // that moment has passed, it jumps to the first of next month and clamps
                    // again. For example, hi 31 on the 30th of a 30-day month: 30 - 30 + 1 gives
                    // the 1st, AddMonths gives the next 1st, and the result is the 31st if that
                    // month has 31 days.
                    next = MonthlyDate(next, backup.hi);
                    if (next <= now)
                    {
                        next = MonthlyDate(next.AddDays(1 - next.Day).AddMonths(1), backup.hi);
                    }
                    break;
                default:
                    // Frequency 0 or any unknown value leaves no schedule; RunAutoBackup then
                    // never runs.
                    backup.yoteibi = string.Empty;
                    return;
            }
            backup.yoteibi = next.ToString(DateFormat);
        }

        public string GetNowDt()
        {
            return DateTime.Now.ToString(DateFormat);
        }

        /// <summary>
        /// バックアップ先フォルダにバックアップの結果を記録する（inf.ini [BACKUPINF]）
        /// </summary>
        /// <param name="bakFolder">バックアップ先フォルダ名</param>
        /// <param name="dateTime">実行日時</param>
        /// <param name="result">0:正常 1:異常</param>
        /// <param name="kind">0:録音メッセージ 1:システム応答メッセージ</param>
        public void FolderIniWrite(string bakFolder, string dateTime, int result, int kind)
        {
            var ini = VmmApIniFileData.instance();
            // inf.ini sits inside the named backup folder under the configured data folder. kind
            // picks which result flag key gets written, and the completion time is stored
            // alongside it.
            string iniFile = Path.Combine(ini.folder.folder, bakFolder, "inf.ini");
            IniFileRw.WritePrivateProfileString(VmmApIniFileData.szBakUpInfSection, kind == 0 ? VmmApIniFileData.szYflagEntry : VmmApIniFileData.szSflagEntry, result.ToString(), iniFile);
            IniFileRw.WritePrivateProfileString(VmmApIniFileData.szBakUpInfSection, VmmApIniFileData.szKanryoubiEntry, dateTime, iniFile);
            // Also updates the last-run fields, so KidoucyuBakUp reports this result.
            ini.backup.zenkaibi = dateTime;
            ini.backup.zenkaika = result;
        }

        /// <summary>
        /// バックアップできなかったことを記録する
        /// </summary>
        public void FolderIniWriteTimeOfErr()
        {
            var backup = VmmApIniFileData.instance().backup;
            backup.zenkaibi = GetNowDt();
            // 1 makes KidoucyuBakUp show the warning.
            backup.zenkaika = 1;
        }

        private static DateTime MonthlyDate(DateTime month, int day)
        {
            // Moves to the clamped day while keeping the time of day. Example: day 31 in a 28-day
            // month becomes 28, and day 0 or less becomes 1.
            return month.AddDays(Math.Min(Math.Max(day, 1), DateTime.DaysInMonth(month.Year, month.Month)) - month.Day);
        }

        /// <summary>
        /// 本体の全ボックスとシステム応答メッセージをバックアップ先フォルダにダウンロードする
        /// </summary>
        private bool Backup()
        {
            // Folder names are recomputed on each attempt, so a retry after midnight uses the new
            // date.
            SetBackupFolders(DateTime.Now);
            // An existing session is reused and left open; logout in finally happens only when
            // this method logged in.
            bool login = CommonData.Instance.LoginStatus;
            if (!login && FtpManager.instance().FtpLogin() != FtpComm.eFTP_RESULT.Success)
            {
                FtpManager.instance().FtpLogout(true);
                return false;
            }
            try
            {
                string root = "", naisen = "", rusuroku = "";
                // The box lists come back as text with one box name per line.
                if (FtpManager.instance().FtpGetFolderList(ref root, ref naisen, ref rusuroku) != FtpComm.eFTP_RESULT.Success)
                {
                    return false;
                }
                // Answering boxes come before extension boxes; the first box with a result other
                // than Success or 555 fails the whole attempt.
                foreach (var (type, list) in new[] { (ResourceString.RusurokuFolderName, rusuroku), (ResourceString.NaisenFolderName, naisen) })
                {
                    foreach (string box in list.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        int total = 0, dstCount = 0;
                        int ret = FtpManager.instance().FtpDownloadAllFileBak("/" + type + "/" + box, ref total, ref dstCount, type, box);
                        if (ret != FtpComm.eFTP_RESULT.Success && ret != eFileNotExist)
                        {
                            return false;
                        }
                    }
                }
                int outouTotal = 0, outouCount = 0;
                // Unlike the boxes, the system response download counts only Success; 555 here
                // fails the attempt.
                return FtpManager.instance().FtpDownloadAllFileOutou("/" + ResourceString.OutouFolderName + "/", ref outouTotal, ref outouCount, ResourceString.OutouFolderName) == FtpComm.eFTP_RESULT.Success;
            }
            finally
            {
                if (!login)
                {
                    FtpManager.instance().FtpLogout(true);
                }
            }
        }

        /// <summary>
        /// バックアップ先フォルダ名と対象範囲（メッセージ名の年月、日ごとは年月日）を決める
        /// </summary>
        private void SetBackupFolders(DateTime now)
        {
            // BakFolAll uses the same year-month-day form as BakFolHiTou.
            string header = ResourceString.BackupFolderHeaderText;
            BakFolTou = header + now.ToString("yyyyMM");
            BakFolZen = header + now.AddMonths(-1).ToString("yyyyMM");
            BakFolZzn = header + now.AddMonths(-2).ToString("yyyyMM");
            BakFolHiTou = header + now.ToString("yyyyMMdd");
            BakFolHiZen = header + now.AddDays(-1).ToString("yyyyMMdd");
            BakFolHiZzn = header + now.AddDays(-2).ToString("yyyyMMdd");
            BakFolYear = header + now.ToString("yyyy");
            BakFolYearZen = header + now.AddYears(-1).ToString("yyyy");
            BakFolAll = header + now.ToString("yyyyMMdd");
            fBakFolYearZen = false;
            // timing 0 covers two months back through the current month; 1 covers January of last
            // year through December of this year by adding "01" and "12"; 3 covers two days back
            // through today; 2 and any other value use the all-inclusive range.
            switch (VmmApIniFileData.instance().backup.timing)
            {
                case 0:
                    HaniF = Utility.Mid(BakFolZzn, 3, 6);
                    HaniT = Utility.Mid(BakFolTou, 3, 6);
                    break;
                case 1:
                    HaniF = Utility.Mid(BakFolYearZen, 3, 4) + "01";
                    HaniT = Utility.Mid(BakFolYear, 3, 4) + "12";
                    break;
                case 3:
                    HaniF = Utility.Mid(BakFolHiZzn, 3, 8);
                    HaniT = Utility.Mid(BakFolHiTou, 3, 8);
                    break;
                default:
                    HaniF = "000000";
                    HaniT = "999999";
                    break;
            }
        }
    }
}
