/*
 * Copies the selected message audio files into a chosen folder on a background task and turns the
 * outcome into a list of statuses. PreCheck either records an error status and returns false for
 * an empty selection, or sets the totals. SaveFileToSpecifiedFolder then runs SaveData through
 * Task.Run, and ShowResultDisplay shows one message box per recorded status. The properties are
 * shared between that task and the caller: the task writes IsRunning, the counters and the
 * progress flag, and reads CancelInstruction before each file. ExecuteResultList is final only
 * once IsRunning is false again.
 */
using VMMAP.Library;
using VMMAP.Properties;

namespace VMMAP.Models
{
    /// <summary>
    /// 選択したメッセージの音声を指定フォルダに保存する
    /// </summary>
    internal class SaveSpecifiedFolder : IDisposable
    {
        /// <summary>
        /// Only Voice enables the not-downloaded check, which looks for an info file next to a
        /// missing audio file.
        /// </summary>
        public enum MessageType
        {
            Voice,
            SystemResponse,
        }
        //
        // 保存実行結果
        public enum ExecuteStatus
        {
            /// <summary>
            /// Error values mean no file was copied. Partly values mean at least one was copied,
            /// and several can be recorded together. Complete is added only when nothing else is in
            /// the list.
            /// </summary>
            Complete,
            ErrorAutoUpdate,
            ErrorNotSelected,
            ErrorNotDownloaded,
            ErrorAlreadyDeleted,
            ErrorOutOfDiskSpace,
            ErrorFailedToSave,
            PartlyNoFile,
            PartlyOutOfDiskSpace,
            PartlyFailedToSave,
        }

        //
        // 保存の実行状態
        public bool IsRunning { get; set; }
        //
        // 進捗の表示指示（保存処理の開始時に立てる）
        public bool DisplayProgressBar { get; set; }
        //
        // 保存の中断指示
        public bool CancelInstruction { get; set; }
        //
        // 進捗バーの最大値（保存の実行有無の1段階）
        public int ProgressBarMax { get; set; }
        //
        // 保存の実行済み
        public bool SaveExecuted { get; set; }
        //
        // 保存するファイル数
        public int SaveTotalCount { get; set; }
        //
        // 処理済みファイル数
        public int SaveCurrentCount { get; set; }
        //
        // 処理結果リスト
        public List<ExecuteStatus> ExecuteResultList { get; set; } = new List<ExecuteStatus>();

        /// <summary>
        /// Holds no resources, so disposing, for example at the end of a using block, does nothing.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 確認メッセージ表示
        /// </summary>
        /// <param name="frm">メッセージボックスの親フォーム</param>
        /// <returns>ユーザの選択</returns>
        public DialogResult ShowComfirm(Form frm)
        {
            return MessageBoxEx.Show(frm, ResourceString.SaveSpecifiedFolder_ConfirmText, ResourceString.SaveSpecifiedFolder_ConfirmTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 保存の事前チェック
        /// </summary>
        /// <param name="messageType">メッセージの種類</param>
        /// <param name="filePathList">選択された音声ファイルパス</param>
        /// <returns>true=保存対象あり、false=保存対象なし</returns>
        public bool PreCheck(MessageType messageType, List<string> filePathList)
        {
            // An empty selection becomes ErrorAutoUpdate while CommonData.SetListDataExec is true,
            // otherwise ErrorNotSelected; the status waits in the list for ShowResultDisplay.
            if (filePathList.Count <= 0)
            {
                // 自動更新中の場合
                if (CommonData.Instance.SetListDataExec == true)
                {
                    ExecuteResultList.Add(ExecuteStatus.ErrorAutoUpdate);
                }
                else
                {
                    ExecuteResultList.Add(ExecuteStatus.ErrorNotSelected);
                }
                return false;
            }
            SaveTotalCount = filePathList.Count;
            ProgressBarMax = 1;
            return true;
        }

        /// <summary>
        /// 保存の開始
        /// </summary>
        /// <param name="messageType">メッセージの種類</param>
        /// <param name="filePathList">選択された音声ファイルパス</param>
        /// <param name="saveFolder">保存先フォルダ</param>
        public void SaveFileToSpecifiedFolder(MessageType messageType, List<string> filePathList, string saveFolder)
        {
            // Set on the caller's thread before the task starts, so a caller polling IsRunning
            // cannot see false in the gap before the task begins.
            this.IsRunning = true;
            // 保存処理を並列処理で実行する
            Task.Run(() =>
            {
                // Any exception from WaitSuspend or SaveData is swallowed. The result list may
                // then lack a status for this run, and ShowResultDisplay shows nothing for it.
                try
                {
                    //
                    // 呼出サスペンド
                    CommonData.Instance.WaitSuspend();
                    SaveData(messageType, filePathList, saveFolder);
                }
                catch
                {
                }
                finally
                {
                    // This finally block runs on every exit, including cancel and exceptions, so
                    // these shared flags are always reset.
                    CommonData.Instance.CancelFlgAd = 0;
                    //
                    // Exec実行中断
                    CommonData.Instance.SetExecFlgOh(false);
                    // Cleared last, so once IsRunning reads false the results and shared flags are
                    // already final.
                    this.IsRunning = false;
                }
            });
        }

        /// <summary>
        /// 保存実行（音声ファイルを同じ名前で保存先にコピーする。同名のファイルは上書きする）
        /// </summary>
        private void SaveData(MessageType messageType, List<string> filePathList, string saveFolder)
        {
            // These flags only collect which problems occurred; they are turned into statuses
            // after the loop.
            bool notDownloaded = false;
            bool alreadyDeleted = false;
            bool outOfDiskSpace = false;
            bool failedToSave = false;
            int saveFileCnt = 0;

            DisplayProgressBar = true;
            foreach (string item in filePathList)
            {
                // Cancelling returns at once, so SaveExecuted is not set, the delay is skipped and
                // no status is added.
                if (this.CancelInstruction)
                {
                    return;
                }
                // Counted before the file is checked, so skipped files still count as processed.
                // Nothing in this class resets it.
                SaveCurrentCount++;
                //
                // 音声ファイルがない場合（録音メッセージで情報ファイルがあれば未ダウンロード）
                if (item == "" || !File.Exists(item))
                {
                    // A missing audio file counts as not downloaded when, for a voice message, a
                    // file with the same name and the info extension exists; otherwise, and for an
                    // empty path, it counts as deleted.
                    if (messageType == MessageType.Voice && item != "" && File.Exists(Path.ChangeExtension(item, ResourceString.VminfoFileExtension)))
                    {
                        notDownloaded = true;
                    }
                    else
                    {
                        alreadyDeleted = true;
                    }
                    continue;
                }
                //
                // ディスク空き容量の確認（4096バイト単位に切り上げ）
                ulong requiredBytes = (ulong)(new FileInfo(item).Length / 4096 + 1) * 4096;
                // Size is rounded up to whole 4096-byte blocks, always adding one block: 5000
                // bytes gives (1+1)*4096 = 8192, exactly 4096 also gives 8192, and 0 bytes gives
                // 4096.
                if (Utility.CheckDiskFreeSpace(saveFolder, requiredBytes) == false)
                {
                    outOfDiskSpace = true;
                    // Stops the whole run, so the remaining files are neither checked nor counted,
                    // and SaveCurrentCount stays below SaveTotalCount.
                    break;
                }
                try
                {
                    // Only the file name is kept, so two selected files with the same name from
                    // different folders land on one target, and the later copy replaces the
                    // earlier.
                    string savePath = Path.Combine(saveFolder, Path.GetFileName(item));
                    // A copy onto itself is refused as onto an existing file, which leaves the file as it is.
                    File.Copy(item, savePath, Path.GetFullPath(item) != Path.GetFullPath(savePath));
                    // A copy onto itself throws and lands in the catch below, so it is counted as
                    // failed, not saved.
                    saveFileCnt++;
                }
                catch
                {
                    // Any copy error only sets the flag, and the loop moves on to the next file.
                    failedToSave = true;
                }
            }
            // Set even when no file was copied; only cancelling leaves it false.
            SaveExecuted = true;
            //
            // 1秒待機する
            Task.Delay(1000).Wait();

            // When nothing was copied, only one error is reported, by priority: disk space, then
            // not downloaded, then deleted, then copy failure. For example, one missing file and
            // one failed copy give ErrorAlreadyDeleted alone.
            if (saveFileCnt == 0)
            {
                // 1件も保存できなかった場合
                if (outOfDiskSpace)
                {
                    ExecuteResultList.Add(ExecuteStatus.ErrorOutOfDiskSpace);
                }
                else if (notDownloaded)
                {
                    ExecuteResultList.Add(ExecuteStatus.ErrorNotDownloaded);
                }
                else if (alreadyDeleted)
                {
                    ExecuteResultList.Add(ExecuteStatus.ErrorAlreadyDeleted);
                }
                else
                {
                    ExecuteResultList.Add(ExecuteStatus.ErrorFailedToSave);
                }
                return;
            }
            //
            // 一部保存できなかった場合
            if (notDownloaded || alreadyDeleted)
            {
                // The checks below are not exclusive, and their order fixes the order of the
                // message boxes.
                ExecuteResultList.Add(ExecuteStatus.PartlyNoFile);
            }
            if (failedToSave)
            {
                ExecuteResultList.Add(ExecuteStatus.PartlyFailedToSave);
            }
            if (outOfDiskSpace)
            {
                ExecuteResultList.Add(ExecuteStatus.PartlyOutOfDiskSpace);
            }
            // Counts the whole list, so a status added earlier on this instance also keeps
            // Complete from being added.
            if (ExecuteResultList.Count == 0)
            {
                ExecuteResultList.Add(ExecuteStatus.Complete);
            }
        }

        /// <summary>
        /// 保存の結果表示（中断した場合は表示しない）
        /// </summary>
        /// <param name="frm">メッセージボックスの親フォーム</param>
        public void ShowResultDisplay(Form frm)
        {
            // After a cancel nothing is shown, even if statuses were recorded.
            if (this.CancelInstruction)
            {
                return;
            }
            // Each status opens its own modal box in turn, in list order.
            foreach (ExecuteStatus result in this.ExecuteResultList)
            {
                switch (result)
                {
                    // Complete and Partly statuses use the completion title with an information
                    // icon; errors go through ShowError.
                    case ExecuteStatus.Complete:
                        MessageBoxEx.Show(frm, ResourceString.SaveSpecifiedFolder_SaveCompleteText, ResourceString.SaveSpecifiedFolder_SaveCompleteTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case ExecuteStatus.ErrorAutoUpdate:
                        ShowError(frm, ResourceString.SaveSpecifiedFolder_ErrorAutoUpdate);
                        break;
                    case ExecuteStatus.ErrorNotSelected:
                        ShowError(frm, ResourceString.SaveSpecifiedFolder_ErrorNotSelected);
                        break;
                    case ExecuteStatus.ErrorNotDownloaded:
                        ShowError(frm, ResourceString.SaveSpecifiedFolder_ErrorNotDownloaded);
                        break;
                    case ExecuteStatus.ErrorAlreadyDeleted:
                        ShowError(frm, ResourceString.SaveSpecifiedFolder_ErrorAlreadyDeleted);
                        break;
                    case ExecuteStatus.ErrorOutOfDiskSpace:
                        ShowError(frm, ResourceString.SaveSpecifiedFolder_ErrorOutOfDiskSpace);
                        break;
                    case ExecuteStatus.ErrorFailedToSave:
                        ShowError(frm, ResourceString.SaveSpecifiedFolder_ErrorFailedToSave);
                        break;
                    case ExecuteStatus.PartlyNoFile:
                        MessageBoxEx.Show(frm, ResourceString.SaveSpecifiedFolder_PartlySaveText_NoFile, ResourceString.SaveSpecifiedFolder_SaveCompleteTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case ExecuteStatus.PartlyOutOfDiskSpace:
                        MessageBoxEx.Show(frm, ResourceString.SaveSpecifiedFolder_PartlySaveText_DiskSpace, ResourceString.SaveSpecifiedFolder_SaveCompleteTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case ExecuteStatus.PartlyFailedToSave:
                        MessageBoxEx.Show(frm, ResourceString.SaveSpecifiedFolder_PartlySaveText_FailedToSave, ResourceString.SaveSpecifiedFolder_SaveCompleteTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
            }
        }

        /// <summary>
        /// エラーメッセージ表示
        /// </summary>
        private void ShowError(Form frm, string text)
        {
            // All errors share one title and the warning icon.
            MessageBoxEx.Show(frm, text, ResourceString.SaveSpecifiedFolder_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
