/*
 * Deletes voice or system response messages from the device, the PC, or both. The caller first
 * confirms with ShowComfirm, then calls PreCheck, which drops empty paths, checks the drive and
 * sets the total. Next it calls DeleteMessageDataFiles, which runs DeleteFiles on a background
 * task and clears IsRunning when done; ShowResultDisplay then shows each status gathered in
 * ExecuteResultList. For each path, DeleteFiles reads the local info, deletes the device copy over
 * FTP unless the type is PC-only, and then either marks the local info (device-only) or deletes
 * the local .aac and .vminf files. Skipped files are tallied into all-failed or partly-failed
 * statuses.
 */
using VMMAP.Comm;
using VMMAP.Library;
using VMMAP.Properties;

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

        /// <summary>
        /// Error* means every selected message failed for that reason, and Partly* means only some
        /// did; ErrorComm stops the run at the failing message.
        /// </summary>
        public enum ExecuteStatus
        {
            Complete,
            ErrorAutoUpdate,
            ErrorNotSelected,
            ErrorNotDownload,
            ErrorNotExists,
            ErrorUse,
            ErrorComm,
            PartlyNotDownload,
            PartlyNotExists,
            PartlyUse,
        }

        /// <summary>
        /// FTP delete result when the device did not remove the file, either because it is missing
        /// or because the device kept it.
        /// </summary>
        private const int eFileNotFound = 550;

        public bool IsRunning { get; set; }
        public int DeleteTotalCount { get; set; }
        /// <summary>
        /// Incremented once per path, skipped ones included, and never reset in this class.
        /// </summary>
        public int DeleteCurrentCount { get; set; }
        /// <summary>
        /// Statuses accumulate across calls on the same instance, since nothing here clears the
        /// list.
        /// </summary>
        public List<ExecuteStatus> ExecuteResultList { get; set; } = new List<ExecuteStatus>();

        /// <summary>
        /// 削除の確認
        /// </summary>
        public DialogResult ShowComfirm(Form owner)
        {
            return MessageBox.Show(owner, ResourceString.DeleteMessage_ConfirmText, ResourceString.DeleteMessage_ConfirmTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 削除の事前チェック（空の番号のシステム応答メッセージは除く）
        /// </summary>
        public bool PreCheck(MessageType messageType, DeleteType deleteType, List<string> fullPathList)
        {
            // Mutates the caller's list, so the caller sees the filtered paths.
            fullPathList.RemoveAll(path => string.IsNullOrEmpty(path));
            if (fullPathList.Count <= 0)
            {
                // An empty selection is blamed on a running list update when SetListDataExec is
                // set, and otherwise on nothing being selected.
                ExecuteResultList.Add(CommonData.Instance.SetListDataExec ? ExecuteStatus.ErrorAutoUpdate : ExecuteStatus.ErrorNotSelected);
                return false;
            }
            int result = 0;
            // Only the first path's folder is checked; a failure returns false without adding a
            // status.
            if (!Utility.Instance.ChkDriveSetPath(Path.GetDirectoryName(fullPathList[0]) ?? string.Empty, true, ref result, false))
            {
                return false;
            }
            DeleteTotalCount = fullPathList.Count;
            return true;
        }

        /// <summary>
        /// メッセージを削除する（バックグラウンドで実行し、IsRunning で終了を知らせる）
        /// </summary>
        public void DeleteMessageDataFiles(MessageType messageType, DeleteType deleteType, List<string> fullPathList, string downloadFolder)
        {
            // Set on the calling thread before the task starts, so a caller polling right
            // afterward already sees true.
            IsRunning = true;
            Task.Run(() =>
            {
                try
                {
                    CommonData.Instance.WaitSuspend();
                    // Any exception ends the run silently, leaving only the statuses added before
                    // it.
                    DeleteFiles(messageType, deleteType, fullPathList);
                }
                catch
                {
                }
                finally
                {
                    // Runs even on exception, releasing the flags and letting the poller finish.
                    CommonData.Instance.CancelFlgAd = 0;
                    CommonData.Instance.SetExecFlgOh(false);
                    IsRunning = false;
                }
            });
        }

        private void DeleteFiles(MessageType messageType, DeleteType deleteType, List<string> fullPathList)
        {
            var fileManager = new FileManager();
            int notDownload = 0;
            int notExists = 0;
            int use = 0;
            foreach (string path in fullPathList)
            {
                DeleteCurrentCount++;
                var info = new FileStatusInfo();
                // A message whose info cannot be read is counted as not existing.
                if (!fileManager.ReadInfoOne(path, ref info))
                {
                    notExists++;
                    continue;
                }
                // 音声をダウンロードしていない録音メッセージはPCだけからは削除できない
                if (deleteType == DeleteType.PcOnly && messageType == MessageType.Voice && info.file_info.sts_nDown == 0)
                {
                    notDownload++;
                    continue;
                }
                if (deleteType != DeleteType.PcOnly)
                {
                    string unitPath = UnitPath(messageType, path, info);
                    // The device path is built by UnitPath; the local folder is passed along with
                    // it.
                    int ret = FtpManager.instance().FtpDeleteFile(unitPath, Path.GetDirectoryName(path));
                    int size = 0;
                    // 本体が削除しなかったメッセージ（保護）も550になる：本体に残っていれば本体にもPCにもそのまま残す
                    if (ret == eFileNotFound && messageType == MessageType.Voice
                        && FtpManager.instance().FtpGetAllFileCountDetail(unitPath.Substring(0, unitPath.LastIndexOf('/')), Path.GetDirectoryName(path), Path.GetFileName(unitPath), FtpComm.FileKind.vminf, ref size) > 0)
                    {
                        use++;
                        continue;
                    }
                    // For device-only deletes, a missing device file is counted but still falls
                    // through to the local info update below; for device-and-PC deletes, 550 falls
                    // through to the local file deletion.
                    if (ret == eFileNotFound && deleteType == DeleteType.MainDeviceOnly)
                    {
                        notExists++;
                    }
                    else if (ret != FtpComm.eFTP_RESULT.Success && ret != eFileNotFound)
                    {
                        // Any other FTP error stops the loop, and the counters gathered so far are
                        // not reported.
                        ExecuteResultList.Add(ExecuteStatus.ErrorComm);
                        return;
                    }
                    if (deleteType == DeleteType.MainDeviceOnly)
                    {
                        if (messageType == MessageType.SystemResponse)
                        {
                            // 本体に転送されていない状態にする
                            info.file_info.sts_bPlay = 0;
                        }
                        else
                        {
                            // 本体から削除済み（7:再生済み 3:未再生）
                            info.file_info.sts_nDown = (byte)(info.file_info.sts_nDown == 1 || info.file_info.sts_nDown == 7 ? 7 : 3);
                        }
                        // Device-only deletion keeps the local files and saves only the changed
                        // status.
                        fileManager.UpdateInfo(path, ref info);
                        continue;
                    }
                }
                try
                {
                    // A missing file raises nothing, but a locked file or missing folder raises an
                    // IOException, which is counted as in use. If the .aac delete throws, the
                    // .vminf delete is not tried.
                    File.Delete(Path.ChangeExtension(path, ".aac"));
                    File.Delete(Path.ChangeExtension(path, ".vminf"));
                }
                catch (IOException)
                {
                    use++;
                }
                catch (UnauthorizedAccessException)
                {
                    use++;
                }
            }
            int count = fullPathList.Count;
            // Compared with the full list count. For example, with 5 paths, 2 not found gives
            // PartlyNotExists and 5 gives ErrorNotExists; several statuses can be added together.
            AddResult(notDownload, count, ExecuteStatus.ErrorNotDownload, ExecuteStatus.PartlyNotDownload);
            AddResult(notExists, count, ExecuteStatus.ErrorNotExists, ExecuteStatus.PartlyNotExists);
            AddResult(use, count, ExecuteStatus.ErrorUse, ExecuteStatus.PartlyUse);
            // Complete is added only when this run and earlier calls added nothing.
            if (ExecuteResultList.Count == 0)
            {
                ExecuteResultList.Add(ExecuteStatus.Complete);
            }
        }

        private void AddResult(int failed, int count, ExecuteStatus all, ExecuteStatus partly)
        {
            if (failed > 0)
            {
                ExecuteResultList.Add(failed == count ? all : partly);
            }
        }

        /// <summary>
        /// 本体のメッセージ（.vminf）のパス。録音メッセージはボックス番号のボックス（桁数で留守録・内線）、
        /// システム応答メッセージは名前の日時が変わるため末尾10文字で指定する
        /// </summary>
        private static string UnitPath(MessageType messageType, string path, FileStatusInfo info)
        {
            // System response names are matched with a wildcard and their last 10 characters,
            // since the leading part differs on the device. A voice message's folder comes from
            // its box number: 2 characters means an answering box, and any other length means an
            // extension box.
            string baseName = Path.GetFileNameWithoutExtension(path);
            if (messageType == MessageType.SystemResponse)
            {
                return "/" + ResourceString.OutouFolderName + "/*" + Utility.Right(baseName, 10) + ".vminf";
            }
            string box = info.file_info.sts_szBoxNo;
            string type = box.Length == 2 ? ResourceString.RusurokuFolderName : ResourceString.NaisenFolderName;
            return "/" + type + "/" + box + "/" + baseName + ".vminf";
        }

        /// <summary>
        /// 結果の表示
        /// </summary>
        public void ShowResultDisplay(Form owner)
        {
            // Shows one message box per status, in the order added; Complete maps to null and
            // shows the completion dialog.
            foreach (ExecuteStatus result in ExecuteResultList)
            {
                string text = result switch
                {
                    ExecuteStatus.ErrorAutoUpdate => ResourceString.DeleteMessage_ErrorAutoUpdate,
                    ExecuteStatus.ErrorNotSelected => ResourceString.DeleteMessage_ErrorNotSelected,
                    ExecuteStatus.ErrorNotDownload => ResourceString.DeleteMessage_ErrorNotDownload,
                    ExecuteStatus.ErrorNotExists => ResourceString.DeleteMessage_ErrorNotExists,
                    ExecuteStatus.ErrorUse => ResourceString.DeleteMessage_ErrorUse,
                    ExecuteStatus.ErrorComm => ResourceString.DeleteMessage_ErrorComm,
                    ExecuteStatus.PartlyNotDownload => ResourceString.DeleteMessage_PartlyDeleteText_NotDownload,
                    ExecuteStatus.PartlyNotExists => ResourceString.DeleteMessage_PartlyDeleteText_NotExists,
                    ExecuteStatus.PartlyUse => ResourceString.DeleteMessage_PartlyDeleteText_Use,
                    _ => null,
                };
                if (text == null)
                {
                    MessageBox.Show(owner, ResourceString.DeleteMessage_DeleteCompleteText, ResourceString.DeleteMessage_DeleteCompleteTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(owner, text, ResourceString.DeleteMessage_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
