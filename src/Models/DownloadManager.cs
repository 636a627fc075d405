/*
 * Downloads boxes, system response messages and selected voice files from the device through
 * FtpManager. Each screen entry point passes its work to Start, which resets the counters and
 * Result, then runs the work on a task after the always-on download has suspended. Any exception
 * there becomes a communication error, and a raised cancel flag overrides the result; DwnComp and
 * IsRunning are set last. DownloadBoxes lists the device's boxes, keeps the selected ones, creates
 * local folders, pre-counts files for progress and downloads box by box. DownloadOutou handles the
 * system response folder, and SetErrorResult turns FTP codes into Result. DownloadAlways runs the
 * same steps on the calling thread, and ShowResultDisplay shows a finished Result once.
 */
using VMMAP.Comm;
using VMMAP.Library;
using VMMAP.Properties;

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

        /// <summary>ダウンロード結果</summary>
        private enum ResultType
        {
            /// <summary>
            /// No result to show; ShowResultDisplay returns without a dialog.
            /// </summary>
            None,
            Complete,
            Nothing,
            CommunicationError,
            CreateFolderError,
            DiskFreeSpaceShortage,
            SomeVoiceShortage,
            SomeVoiceMissing,
            AlreadyDeleted,
            Cancel,
        }

        /// <summary>
        /// FtpManager codes: -4 and -6 map to free-space shortage, -5 to cancel, and 555 is treated
        /// as success.
        /// </summary>
        private const int eOverCapacity = -4;
        private const int eDriveNoSpace = -6;
        private const int eCancelAll = -5;
        private const int eFileNotExist = 555;

        /// <summary>
        /// Written by the background task or DownloadAlways, and read afterward by the follow-on
        /// step and ShowResultDisplay.
        /// </summary>
        private ResultType Result { get; set; } = ResultType.None;

        /// <summary>
        /// 常時ダウンロードは画面のダウンロードとは別のインスタンスを使う
        /// </summary>
        internal DownloadManager()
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
        /// <summary>
        /// True only for Complete, SomeVoiceMissing or AlreadyDeleted, set after the work has
        /// finished.
        /// </summary>
        public bool DwnComp { get; set; }
        /// <summary>
        /// Total is the sum of pre-counted device files, and current advances per box or per group,
        /// so the two can be compared for progress.
        /// </summary>
        public int DownloadTotalCount { get; set; }
        public int DownloadCurrentCount { get; set; }

        /// <summary>フォルダのダウンロード結果（負:エラー 0:正常 正:通信エラー）</summary>
        public int DownloadFolderResult { get; set; }

        /// <summary>
        /// ダウンロード先にできるフォルダか（移動したデータとバックアップのフォルダは対象外）
        /// </summary>
        public bool CheckDownloadTargetFolder(string folder)
        {
            // Trailing separators are trimmed first, so a path ending in a separator still yields
            // its last folder name.
            string name = Path.GetFileName(folder.TrimEnd('\\', '/'));
            return Directory.Exists(folder)
                && !name.StartsWith(ResourceString.DownloadFolderHeaderText)
                && !name.StartsWith(ResourceString.BackupFolderHeaderText);
        }

        /// <summary>
        /// フォルダに全ボックスの録音情報と音声、システム応答メッセージをダウンロードする
        /// </summary>
        public void DownloadFolder(string folder)
        {
            Start(() =>
            {
                // System responses are fetched only if the boxes finished without error.
                DownloadBoxes(folder, null, null, DownloadKind.VoiceInfo);
                if (Result == ResultType.Complete || Result == ResultType.Nothing)
                {
                    DownloadOutou(folder);
                }
                // フォルダのダウンロードは新しいメッセージがなくても完了とする
                if (Result == ResultType.Nothing)
                {
                    Result = ResultType.Complete;
                }
                // Computed inside the work, so it reflects Result before Start's cancel check and
                // stays unchanged if the work throws. Cancel, folder and space errors map to -1.
                DownloadFolderResult = Result == ResultType.CommunicationError ? 1 : Result == ResultType.Complete ? 0 : -1;
            });
        }

        /// <summary>
        /// 現在のフォルダに全ボックスをダウンロードする
        /// </summary>
        public void GetFile(DownloadKind kind)
        {
            Start(() => DownloadBoxes(CommonData.Instance.CurrentFolder, null, null, kind));
        }

        /// <summary>
        /// 現在のフォルダに選択したボックスをダウンロードする
        /// </summary>
        /// <param name="answeringBoxes">留守録ボックスのフォルダ名</param>
        /// <param name="extensionBoxes">内線ボックスのフォルダ名</param>
        public void GetCheckedBoxFile(List<string> answeringBoxes, List<string> extensionBoxes, DownloadKind kind)
        {
            Start(() => DownloadBoxes(CommonData.Instance.CurrentFolder, answeringBoxes, extensionBoxes, kind));
        }

        /// <summary>
        /// 現在のフォルダにシステム応答メッセージをダウンロードする
        /// </summary>
        public void GetFileOutou(DownloadKind kind)
        {
            Start(() => DownloadOutou(CommonData.Instance.CurrentFolder));
        }

        /// <summary>
        /// 選択したメッセージの音声をダウンロードする
        /// </summary>
        /// <param name="fullPaths">メッセージの音声ファイルのパス</param>
        public void DwnDatFile(List<string> fullPaths)
        {
            Start(() =>
            {
                var fileManager = new FileManager();
                // 本体から削除済みのメッセージは取得できない
                var targets = fullPaths.Where(path =>
                {
                    var info = new FileStatusInfo();
                    return !fileManager.ReadInfoOne(path, ref info) || (info.file_info.sts_nDown != 3 && info.file_info.sts_nDown != 7);
                }).ToList();
                bool alreadyDeleted = targets.Count < fullPaths.Count;
                DownloadTotalCount = targets.Count;
                // Groups by local box folder; the FTP path is rebuilt from the parent and folder
                // names, giving "/type/box", and each file is requested as .vmdat.
                foreach (var box in targets.GroupBy(path => Path.GetDirectoryName(path)))
                {
                    string pathFtp = "/" + Path.GetFileName(Path.GetDirectoryName(box.Key)) + "/" + Path.GetFileName(box.Key);
                    var names = box.Select(path => Path.GetFileNameWithoutExtension(path) + ".vmdat").ToList();
                    int ret = FtpManager.instance().FtpDownloadDatFile(pathFtp, box.Key, names);
                    // The first failing group stops the loop, leaving the Result set by
                    // SetErrorResult.
                    if (!SetErrorResult(ret))
                    {
                        return;
                    }
                    DownloadCurrentCount += names.Count;
                }
                // A voice file still missing locally after the download counts as partly missing.
                if (targets.Any(path => !File.Exists(path)))
                {
                    Result = ResultType.SomeVoiceMissing;
                }
                else
                {
                    // Priority: missing voice, then already deleted, then Complete, and Nothing
                    // only when no targets were left.
                    Result = alreadyDeleted ? ResultType.AlreadyDeleted : targets.Count > 0 ? ResultType.Complete : ResultType.Nothing;
                }
            });
        }

        /// <summary>
        /// 常時ダウンロード：フォルダに全ボックスの録音情報と音声、システム応答メッセージをダウンロードする（呼び出したスレッドで実行する）
        /// </summary>
        /// <returns>0:正常（新しいメッセージなしを含む） 1:通信エラー 2:容量不足 3:中断</returns>
        internal int DownloadAlways(string folder)
        {
            // 画面のダウンロードをキャンセルしたときの中断指示を、この回に持ち越さない
            CommonData.Instance.CancelFlg = 0;
            // Runs without Start, so there is no task, no suspend wait and no flag reset; no reset
            // of Result is needed, since every path through DownloadBoxes sets it.
            DownloadBoxes(folder, null, null, DownloadKind.VoiceInfo, true);
            if (Result == ResultType.Complete || Result == ResultType.Nothing)
            {
                DownloadOutou(folder, true);
            }
            // Folder errors and communication errors both return 1.
            switch (Result)
            {
                case ResultType.Complete:
                case ResultType.Nothing:
                    return 0;
                case ResultType.DiskFreeSpaceShortage:
                case ResultType.SomeVoiceShortage:
                    return 2;
                case ResultType.Cancel:
                    return 3;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// 結果の表示（完了はダウンロード完了として呼び出し側が表示する）
        /// </summary>
        public void ShowResultDisplay(Form owner)
        {
            // Complete, Cancel and None fall to default and return without showing anything or
            // clearing Result.
            string text;
            MessageBoxIcon icon = MessageBoxIcon.Warning;
            switch (Result)
            {
                case ResultType.Nothing:
                    text = ResourceString.Download_MessageNothing;
                    icon = MessageBoxIcon.Information;
                    break;
                case ResultType.CommunicationError:
                    text = ResourceString.Download_CommunicationError;
                    break;
                case ResultType.CreateFolderError:
                    text = ResourceString.Download_CreateFolder;
                    break;
                case ResultType.DiskFreeSpaceShortage:
                    text = ResourceString.Download_DiskFreeSpaceShortage;
                    break;
                case ResultType.SomeVoiceShortage:
                    text = ResourceString.Download_SomeVoiceShortage;
                    break;
                case ResultType.SomeVoiceMissing:
                    text = ResourceString.Download_SomeVoiceMissing;
                    break;
                case ResultType.AlreadyDeleted:
                    text = ResourceString.Download_AlreadyDeleted;
                    break;
                default:
                    return;
            }
            // 同じ結果は一度だけ表示する
            Result = ResultType.None;
            MessageBox.Show(owner, text, ResourceString.Download, MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// ダウンロード処理をバックグラウンドで開始する
        /// </summary>
        private void Start(Action download)
        {
            // Reset on the calling thread before the task starts, so a poller sees fresh counters
            // and IsRunning true at once.
            CommonData.Instance.CancelFlg = 0;
            DownloadTotalCount = 0;
            DownloadCurrentCount = 0;
            DwnComp = false;
            Result = ResultType.None;
            IsRunning = true;
            Task.Run(() =>
            {
                try
                {
                    // 常時ダウンロードを中断させてから行う
                    CommonData.Instance.WaitSuspend();
                    download();
                }
                catch (Exception)
                {
                    // Any exception from the work is reported as a communication error.
                    Result = ResultType.CommunicationError;
                }
                finally
                {
                    CommonData.Instance.CancelFlgAd = 0;
                    CommonData.Instance.SetExecFlgOh(false);
                    // A cancel request seen after the work replaces whatever result it produced,
                    // including Complete.
                    if (CommonData.Instance.CancelFlg == 1)
                    {
                        Result = ResultType.Cancel;
                    }
                    DwnComp = Result == ResultType.Complete || Result == ResultType.SomeVoiceMissing || Result == ResultType.AlreadyDeleted;
                    IsRunning = false;
                }
            });
        }

        /// <summary>
        /// 本体のボックスを順にダウンロードする（指定がなければすべてのボックス）
        /// </summary>
        private void DownloadBoxes(string folder, List<string> answeringBoxes, List<string> extensionBoxes, DownloadKind kind, bool always = false)
        {
            string root = "", naisen = "", rusuroku = "";
            if (FtpManager.instance().FtpGetFolderList(ref root, ref naisen, ref rusuroku) != FtpComm.eFTP_RESULT.Success)
            {
                Result = ResultType.CommunicationError;
                return;
            }
            // 本体にあるボックスのうち、指定されたもの
            var boxes = new List<(string type, string box)>();
            // Answering boxes are listed before extension boxes. A null selection takes every box,
            // while an empty list takes none of that type; names must match exactly after
            // trimming.
            foreach (string box in SplitList(rusuroku))
            {
                if (answeringBoxes == null || answeringBoxes.Contains(box))
                {
                    boxes.Add((ResourceString.RusurokuFolderName, box));
                }
            }
            foreach (string box in SplitList(naisen))
            {
                if (extensionBoxes == null || extensionBoxes.Contains(box))
                {
                    boxes.Add((ResourceString.NaisenFolderName, box));
                }
            }

            var fileManager = new FileManager();
            var counts = new List<int>();
            foreach (var (type, box) in boxes)
            {
                string pathApp = Path.Combine(folder, type, box);
                try
                {
                    // CreateDirectory succeeds when the folder already exists; for folders where
                    // IsPcMakeFolder returns 0, MAKE=0 and an empty box name are written.
                    Directory.CreateDirectory(pathApp);
                    // 本体のボックスの情報ファイル
                    if (fileManager.IsPcMakeFolder(pathApp) == 0)
                    {
                        IniFileRw.WritePrivateProfileString("INF", "MAKE", "0", Path.Combine(pathApp, "inf.ini"));
                        fileManager.WriteBoxName(pathApp, "");
                    }
                }
                catch (Exception)
                {
                    // Stops before any download if any folder step throws.
                    Result = ResultType.CreateFolderError;
                    return;
                }
                int count = FtpManager.instance().FtpGetAllFileCount("/" + type + "/" + box, pathApp, FtpComm.FileKind.vminf);
                // Negative counts are treated as 0, so a failed count does not lower the total.
                counts.Add(Math.Max(count, 0));
            }
            DownloadTotalCount = counts.Sum();

            int downloaded = 0;
            for (int i = 0; i < boxes.Count; i++)
            {
                string pathFtp = "/" + boxes[i].type + "/" + boxes[i].box;
                string pathApp = Path.Combine(folder, boxes[i].type, boxes[i].box);
                int total = 0;
                int dstCount = 0;
                int ret = kind == DownloadKind.Info
                    ? FtpManager.instance().FtpDownloadInfoFile(pathFtp, pathApp, ref total, ref dstCount)
                    : FtpManager.instance().FtpDownloadAllFile(pathFtp, pathApp, ref total, ref dstCount, true, always);
                // A capacity error after at least one file has landed, in this or an earlier box,
                // is a partial shortage. With nothing downloaded yet, SetErrorResult reports a
                // full free-space shortage instead.
                if (ret == eOverCapacity && (downloaded + dstCount) > 0)
                {
                    Result = ResultType.SomeVoiceShortage;
                    return;
                }
                if (!SetErrorResult(ret))
                {
                    return;
                }
                downloaded += dstCount;
                // Progress advances by the pre-counted number for the box, not by what was
                // actually downloaded.
                DownloadCurrentCount += counts[i];
            }
            Result = downloaded > 0 ? ResultType.Complete : ResultType.Nothing;
        }

        /// <summary>
        /// システム応答メッセージをダウンロードする
        /// </summary>
        private void DownloadOutou(string folder, bool always = false)
        {
            string pathApp = Path.Combine(folder, ResourceString.OutouFolderName);
            try
            {
                Directory.CreateDirectory(pathApp);
            }
            catch (Exception)
            {
                Result = ResultType.CreateFolderError;
                return;
            }
            int total = 0;
            int dstCount = 0;
            // Unlike the boxes, which count .vminf files, this count uses .vmdat files.
            DownloadTotalCount += Math.Max(FtpManager.instance().FtpGetAllFileCount("/" + ResourceString.OutouFolderName, pathApp, FtpComm.FileKind.vmdat), 0);
            int ret = FtpManager.instance().FtpDownloadAllFile("/" + ResourceString.OutouFolderName, pathApp, ref total, ref dstCount, true, always);
            if (SetErrorResult(ret))
            {
                DownloadCurrentCount = DownloadTotalCount;
                // Keeps a Complete from the box step even if no system response was new; when
                // called alone, Result starts as None, so only dstCount decides.
                Result = dstCount > 0 || Result == ResultType.Complete ? ResultType.Complete : ResultType.Nothing;
            }
        }

        /// <summary>
        /// FtpManagerの戻り値をエラーの結果にする（エラーでなければtrue）
        /// </summary>
        private bool SetErrorResult(int ret)
        {
            // 自動削除で本体に削除するファイルがなかった場合も正常
            if (ret == FtpComm.eFTP_RESULT.Success || ret == eFileNotExist)
            {
                return true;
            }
            // Capacity and drive-space codes mean shortage, -5 means cancel, and every other code
            // is a communication error.
            Result = ret == eOverCapacity || ret == eDriveNoSpace ? ResultType.DiskFreeSpaceShortage : ret == eCancelAll ? ResultType.Cancel : ResultType.CommunicationError;
            return false;
        }

        private static IEnumerable<string> SplitList(string list)
        {
            // Empty lines are dropped before trimming, so a line of only spaces yields an empty
            // name.
            return list.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim());
        }
    }
}
