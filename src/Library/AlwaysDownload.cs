/*
 * Runs a background thread that keeps a fixed local folder mirrored with the device while the user
 * is logged in. Start checks the ini settings and launches the thread. Run polls every 100 ms and
 * calls DownloadOnce at most once a minute, and only when no other operation has set ExecFlgOh.
 * DownloadOnce compares per-box record counts before and after the download to choose between
 * rebuilding the main view and updating single boxes. It also offers to move data once the
 * voice-file count passes the configured limit. Stop only sets a flag; runStatus returns to Stop
 * when the thread leaves its loop.
 */
using VMMAP.Models;
using VMMAP.Properties;

namespace VMMAP.Library
{
    /// <summary>
    /// 常時ダウンロード（バックグラウンドで常設フォルダを本体と同期する）
    /// </summary>
    /// <remarks>
    /// ログイン中は一定間隔で常設フォルダに本体の全メッセージをダウンロードする。
    /// 他の処理は CommonData.WaitSuspend で中断を指示し（ExecFlgOh）、この処理は実行中を ExecFlgTh で知らせる。
    /// </remarks>
    internal class AlwaysDownload
    {
        /// <summary>
        /// Single shared instance, so only one download thread runs at a time.
        /// </summary>
        private static readonly AlwaysDownload instance = new AlwaysDownload();

        //ダウンロードの間隔（1分）
        private const int IntervalTime = 60000;

        //音声ファイル数の上限（設定値 1:20000 2:10000 3:5000）
        private static readonly int[] UpperLimits = { 20000, 20000, 10000, 5000 };

        public enum RunningStatus
        {
            Stop,
            Run,
        }

        /// <summary>
        /// volatile because the worker thread writes these fields and the UI thread reads them.
        /// </summary>
        private volatile RunningStatus runStatus = RunningStatus.Stop;
        private volatile bool stopRequest;
        private MainForm mainForm;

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
            var ini = VmmApIniFileData.instance();
            // Does nothing if already running, if always-download is off, or if either folder
            // setting is empty.
            if (runStatus == RunningStatus.Run || !ini.download.always || ini.folder.folderAlways == string.Empty || ini.disp.dsp_data.folderNameAlways == string.Empty)
            {
                return;
            }
            mainForm = form;
            stopRequest = false;
            runStatus = RunningStatus.Run;
            // A background thread does not keep the process alive when the application exits.
            new Thread(Run) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 停止を指示する（停止はGetRunStatusで確認する）
        /// </summary>
        public void Stop()
        {
            stopRequest = true;
        }

        public RunningStatus GetRunStatus()
        {
            return runStatus;
        }

        /// <summary>
        /// The loop polls every 100 ms; Stop takes effect at the next check, after any download
        /// already in progress finishes.
        /// </summary>
        private void Run()
        {
            // 前回のダウンロード日時（ログインしていない間は未実行とし、ログインしたらすぐに行う）
            DateTime lastRun = DateTime.MinValue;
            try
            {
                while (!stopRequest)
                {
                    if (!CommonData.Instance.LoginStatus)
                    {
                        // Resetting to MinValue makes the first check after login pass at once, so
                        // the download starts immediately.
                        lastRun = DateTime.MinValue;
                    }
                    // ログイン中で、他の処理が実行中でなければダウンロードする
                    else if ((DateTime.Now - lastRun).TotalMilliseconds >= IntervalTime && !CommonData.Instance.GetExecFlgOh())
                    {
                        lastRun = DateTime.Now;
                        // Set for the duration of the download and cleared in finally, even if
                        // DownloadOnce throws.
                        CommonData.Instance.SetExecFlgTh(true);
                        bool next;
                        try
                        {
                            next = DownloadOnce();
                        }
                        finally
                        {
                            CommonData.Instance.SetExecFlgTh(false);
                        }
                        if (!next)
                        {
                            // An error return ends the thread, and it stays stopped until Start is
                            // called again.
                            break;
                        }
                    }
                    Thread.Sleep(100);
                }
            }
            finally
            {
                runStatus = RunningStatus.Stop;
            }
        }

        /// <summary>
        /// 常設フォルダを1回ダウンロードして画面を更新する
        /// </summary>
        /// <returns>続ける場合true（エラーで中断した場合false）</returns>
        private bool DownloadOnce()
        {
            var ini = VmmApIniFileData.instance();
            string folder = Path.Combine(ini.folder.folderAlways, ini.disp.dsp_data.folderNameAlways);
            // Counting before and after lets the code tell whether only counts changed or boxes
            // appeared, disappeared, or became empty or non-empty.
            SortedDictionary<string, int> before = CountBoxMessages(folder);

            int result = new DownloadManager().DownloadAlways(folder);
            // Results 1 and 2 are the only ones treated as errors; any other value continues.
            if (result == 1 || result == 2)
            {
                string text = result == 1 ? ResourceString.AlwaysDownload_ErrorComm : ResourceString.AlwaysDownload_ErrorOutOfDiskSpace;
                mainForm.Invoke(new Action(() => mainForm.ShowErrorAlwaysDownload(text, ResourceString.AlwaysDownload_ErrorTitle)));
                return false;
            }

            // 表示中のフォルダなら一覧を更新する
            SortedDictionary<string, int> after = CountBoxMessages(folder);
            // An empty CurrentFolder is compared as ".", and both sides are made absolute so
            // differently written paths still match.
            if (Path.GetFullPath(folder) == Path.GetFullPath(CommonData.Instance.CurrentFolder == string.Empty ? "." : CommonData.Instance.CurrentFolder))
            {
                // ツリーには録音情報のあるボックスだけが載るので、ボックスが空になった・空でなくなった場合もツリーを作り直す
                if (!after.Keys.SequenceEqual(before.Keys) || after.Any(box => (box.Value == 0) != (before[box.Key] == 0)))
                {
                    mainForm.Invoke(new Action(mainForm.UpdateCurrentViewByAd));
                }
                else
                {
                    // Here the key sets are equal, so looking up before[box.Key] cannot miss.
                    foreach (var box in after.Where(box => before[box.Key] != box.Value))
                    {
                        mainForm.Invoke(new Action(() => mainForm.UpdateInformationList(Path.GetFileName(box.Key), box.Value)));
                    }
                }
            }

            // 音声ファイル数が上限を超えたら、ダウンロードしたデータの移動を確認する（移動先は常設フォルダと同じ場所）
            int limit = UpperLimits[Math.Max(0, Math.Min(3, ini.download.maxCount))];
            if (Directory.GetFiles(folder, "*" + ResourceString.VoiceFileExtension, SearchOption.AllDirectories).Length > limit)
            {
                string dstPath = FolderDataMove.MakeDstFldName(true);
                // ダウンロードは終わったので実行中を解除する（移動処理はこれが解除されるまで待つ）
                CommonData.Instance.SetExecFlgTh(false);
                // Invoke blocks this thread until the user answers the dialog and any move
                // finishes.
                mainForm.Invoke(new Action(() =>
                {
                    if (mainForm.ShowConfirmMoveFolderAlwaysDownload(string.Format(ResourceString.FolderMove_MaxConfirmMsg, Path.GetFileName(dstPath)), ResourceString.AlwaysDownload_ConfirmTitle) == DialogResult.OK)
                    {
                        mainForm.MoveDataFromDownloadAd(dstPath);
                    }
                }));
            }
            return true;
        }

        /// <summary>
        /// ボックスごとのメッセージ数（ボックスのフォルダ → 録音情報ファイル数）
        /// </summary>
        private static SortedDictionary<string, int> CountBoxMessages(string folder)
        {
            // Ordinal ordering keeps the key sequences of the two counts directly comparable with
            // SequenceEqual.
            var counts = new SortedDictionary<string, int>(StringComparer.Ordinal);
            foreach (string type in new[] { ResourceString.RusurokuFolderName, ResourceString.NaisenFolderName })
            {
                string parent = Path.Combine(folder, type);
                if (Directory.Exists(parent))
                {
                    foreach (string box in Directory.GetDirectories(parent))
                    {
                        // Only the top level of each box directory is counted, not subfolders.
                        counts[box] = Directory.GetFiles(box, "*" + ResourceString.VminfoFileExtension).Length;
                    }
                }
            }
            return counts;
        }
    }
}
