/*
 * Copies or moves selected voice files into a chosen folder, each voice file together with the
 * information file that shares its base name, and records the outcome as statuses that are shown
 * afterwards. PreCheck validates the selection and sets the progress total.
 * CopyFileToSpecifiedFolder then starts ExecuteTask on a pool thread, and ShowResultDisplay shows
 * the statuses that PreCheck and CopyData added. The worker and the caller share the public
 * properties. CopyCurrentCount against CopyTotalCount gives progress, CancelInstruction stops the
 * run, and DisplayOverwrite, OverwriteFileName and SelectOverwriteType carry an overwrite question
 * out of the worker and its answer back in.
 */
using VMMAP.Library;
using VMMAP.Properties;

namespace VMMAP.Models
{
    internal class CopyMessageData : IDisposable
    {
        //
        // 複写・移動実行結果
        public enum ExecuteStatus
        {
            NotExecuted,
            Complete,
            /// <summary>
            /// ErrorAutoUpdate and ErrorNotSelected come only from PreCheck on an empty selection;
            /// the remaining statuses are added by CopyData at the end of a run.
            /// </summary>
            ErrorAutoUpdate,
            ErrorNotSelected,
            ErrorNotDownload,
            ErrorOutOfDiskSpace,
            /// <summary>
            /// The Partly values are used only when more than one item was selected and at least
            /// one item reached the end of its processing.
            /// </summary>
            PartlyNotExist,
            PartlyOutOfDiskSpace,
        }
        //
        // ファイル数計算用係数
        private const int FileCountCoefficient = 3;
        //
        // コピーファイル数
        public int CopyTotalCount { get; set; } = 0;
        //
        // コピー済みファイル数
        public int CopyCurrentCount { get; set; } = 0;
        //
        // 複写・移動の実行状態
        public bool IsRunning { get; set; } = false;
        //
        // 複写・移動の中断指示
        public bool CancelInstruction { get; set; } = false;
        //
        // 上書確認の表示
        public bool DisplayOverwrite { get; set; }
        //
        // 上書確認表示中のファイル名
        public string OverwriteFileName { get; set; } = "";
        //
        // 上書確認で選ばれた種別
        public OverwriteConfirmFormModel.OverwriteDialogResult SelectOverwriteType { get; set; }
        //
        // 処理結果リスト
        public List<ExecuteStatus> ExecuteResultList { get; set; } = new List<ExecuteStatus>();


        public CopyMessageData()
        {
        }
        /// <summary>
        /// The body is empty, so a using block around this type releases nothing.
        /// </summary>
        public void Dispose()
        {
        }


        /// <summary>
        /// 確認メッセージ表示
        /// </summary>
        /// <param name="frm">メッセージボックスの親フォーム</param>
        /// <param name="copyFlag">複写・移動の種別（true=複写、false=移動）</param>
        /// <param name="folderName">コピー先フォルダ名</param>
        /// <returns>ユーザの選択</returns>
        public DialogResult
        ShowComfirm(System.Windows.Forms.Form frm, bool copyFlag, string folderName)
        {
            //
            // メッセージ組み立て
            string cmd = (copyFlag ? ResourceString.Copy : ResourceString.Move);
            // Both resource strings are format strings: the title takes the verb as {0}, and the
            // text takes the folder name as {0} and the verb as {1}.
            string title = string.Format(ResourceString.CopyMessage_ConfirmTitle, cmd);
            string text = string.Format(ResourceString.CopyMessage_ConfirmText, folderName, cmd);

            //
            // 確認メッセージ表示
            return MessageBoxEx.Show(
                frm, text, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }


        /// <summary>
        /// 上書き確認メッセージ表示
        /// </summary>
        /// <param name="frm">メッセージボックスの親フォーム</param>
        /// <param name="fileName">ファイル名</param>
        /// <returns>ユーザの選択</returns>
        public OverwriteConfirmFormModel.OverwriteDialogResult
        ShowOverwrite(
            System.Windows.Forms.Form frm, string fileName)
        {
            //
            // メッセージ組み立て
            OverwriteConfirmFormModel.OverwriteDialogResult result = OverwriteConfirmFormModel.OverwriteDialogResult.Cancel;
            string title = ResourceString.CopyMessage_OverwriteConfirmTitle;
            // The file name fills {0} of the overwrite text; the title is used as it is.
            string text = string.Format(ResourceString.CopyMessage_OverwriteConfirmText, fileName);

            //
            // 上書き確認メッセージ表示
            using (OverwriteConfirmForm oc = new OverwriteConfirmForm())
            {
                // The presenter is filled before ShowDialog, which blocks until the dialog closes.
                // The answer is read inside the using block, before the form is disposed.
                oc.presenter.SetWindowTitle(title);
                oc.presenter.SetDisplayMessage(text);
                oc.ShowDialog(frm);
                result = oc.presenter.GetResult();
            }
            return result;
        }

        /// <summary>
        /// 複写・移動の事前チェック
        /// </summary>
        /// <param name="copyFlag">複写・移動の種別（true=複写、false=移動）</param>
        /// <param name="copyList">選択された音声ファイルパス</param>
        /// <returns>true=確認対象あり、false=確認対象なし</returns>
        public bool PreCheck(bool copyFlag, List<string> copyList)
        {
            // An empty selection adds one status and returns false. The status depends on
            // CommonData's list auto-update flag, so an empty list during an auto-update is
            // reported differently from an empty selection.
            if (copyList.Count <= 0)
            {
                // 自動更新中の場合
                if (CommonData.Instance.SetListDataExec == true)
                {
                    ExecuteResultList.Add(ExecuteStatus.ErrorAutoUpdate);
                    return false;
                }
                else
                {
                    ExecuteResultList.Add(ExecuteStatus.ErrorNotSelected);
                    return false;
                }

            }

            // Only the folder of the first path is checked. A path with no directory part, such as
            // a drive root, gives null and fails here without adding a status.
            string? folder = System.IO.Path.GetDirectoryName(copyList[0]);
            if (folder != null)
            {
                int driveResult = 0;
                // When ChkDriveSetPath returns false, PreCheck returns false without adding a
                // status, so ExecuteResultList gains nothing for this case.
                if (!Library.Utility.Instance.ChkDriveSetPath(folder, true, ref driveResult, false))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            //
            // ファイル総数設定(係数を掛ける)
            CopyTotalCount = copyList.Count * FileCountCoefficient;
            return true;
        }


        /// <summary>
        /// 複写・移動の開始
        /// </summary>
        /// <param name="copyFlag">複写・移動の種別（true=複写、false=移動）</param>
        /// <param name="copyList">選択された音声ファイルパス</param>
        /// <param name="savePath">選択された保存先フォルダ</param>
        public void CopyFileToSpecifiedFolder(bool copyFlag, List<string> copyList, string savePath)
        {
            // IsRunning is set on the calling thread before the task starts, so a caller polling
            // it right after this returns never sees false before the work begins; ExecuteTask
            // clears it in its finally block.
            this.IsRunning = true;
            // 複写処理を並列処理で実行する
            Task.Run(() =>
            {
                // Task.Run returns at once and the task is not kept, so completion is visible only
                // through IsRunning and the result list.
                ExecuteTask(copyFlag, copyList, savePath);
            });
        }

        /// <summary>
        /// EXEC実行処理
        /// </summary>
        /// <param name="copyFlag"></param>
        /// <param name="copyList"></param>
        /// <param name="savePath"></param>
        private void ExecuteTask(bool copyFlag, List<string> copyList, string savePath)
        {
            try
            {
                //
                // 呼出サスペンド
                CommonData.Instance.WaitSuspend();
                // By this point WaitSuspend has raised the other-work flag and waited for the
                // thread flag to clear; only then does the copy begin.
                Task<bool> task = new Task<bool>(() =>
                {
                    return CopyData(copyFlag, copyList, savePath);
                });
                // RunSynchronously runs CopyData on this pool thread. Reading Result brings any
                // exception it threw, wrapped in an AggregateException, into the empty catch; the
                // returned boolean is ignored.
                task.RunSynchronously();
                _ = task.Result;
            }
            catch
            {
            }
            finally
            {
                // The finally block resets CommonData's shared flags whether the copy finished,
                // was cancelled or threw, undoing what WaitSuspend set. IsRunning goes false last,
                // after CopyData has added any statuses.
                CommonData.Instance.CancelFlgAd = 0;
                //
                // Exec実行中断
                CommonData.Instance.SetExecFlgOh(false);
                this.IsRunning = false;
            }
        }


        /// <summary>
        /// 複写・移動実行
        /// </summary>
        /// <param name="copyFlag">複写・移動の種別（true=複写、false=移動）</param>
        /// <param name="copyList">選択された音声ファイルパス</param>
        /// <param name="savePath">選択された保存先フォルダ</param>
        private bool CopyData(bool copyFlag, List<string> copyList, string savePath)
        {
            string src = "";
            string out_fil = "";
            string src_inf = "";
            string out_inf = "";
            string src_dat = "";
            string out_dat = "";
            string src_wav = "";
            string out_wav = "";
            bool result = false;
            // allYes lasts for the rest of the run once OverwriteAll is picked. dispNotCopy
            // records any item or file that was skipped or failed, and ovSelectCancel marks a
            // cancel chosen in the overwrite prompt.
            bool allYes = false;
            bool dispNotCopy = false;
            bool ovSelectCancel = false;
            bool outOfDiskSpace = false;
            bool overwriteThisItem = false;
            // copyFileCnt counts items whose inner loop ended without a cancel or disk-full stop,
            // including items whose prompt was answered No. It decides between Partly and Error
            // statuses for multi-item runs.
            int copyFileCnt = 0;

            foreach (string item in copyList)
            {
                overwriteThisItem = false;

                //
                // 対象が音声ファイル(aac)でない場合は読み飛ばし
                if (Path.GetExtension(item).ToLower().Equals(ResourceString.VoiceFileExtension) == false)
                {
                    // A skipped item moves progress by only one of its three steps; the assignment
                    // after the loop makes up the difference.
                    dispNotCopy = true;
                    CopyCurrentCount++;
                    continue;
                }
                //
                // 対象が音声ファイルが存在しない場合
                if (File.Exists(item) == false)
                {
                    dispNotCopy = true;
                    CopyCurrentCount++;
                    continue;
                }
                //
                // 対象が情報ファイル(vminf)が存在しない場合
                if (File.Exists(Path.ChangeExtension(item, ResourceString.VminfoFileExtension)) == false)
                {
                    dispNotCopy = true;
                    CopyCurrentCount++;
                    continue;
                }
                //
                // 複写先ファイルパスを組み立て
                src = item;
                // out_fil keeps the item's own file name; its extension is swapped below for each
                // of the two files.
                out_fil = Path.Combine(savePath, Path.GetFileName(item));
                src_inf = "";
                out_inf = "";
                src_dat = "";
                out_dat = "";
                src_wav = "";
                out_wav = "";

                //
                // 情報ファイル(vminf)と音声ファイル(aac)をコピーする
                //  (1)情報ファイル情報を作業
                //  (2)音声ファイル情報を作業
                for (int i = 0; i < 2; i++)
                {
                    // Each item adds one progress step per file here and one more after this loop,
                    // three in all, matching FileCountCoefficient.
                    CopyCurrentCount++;
                    if (i == 0)
                    {
                        // ChangeExtension works on the current src, so the second pass turns the
                        // same base name back to the voice extension.
                        src = Path.ChangeExtension(src, ResourceString.VminfoFileExtension); // 情報ファイルの為; vminfに変換
                        out_fil = Path.ChangeExtension(out_fil, ResourceString.VminfoFileExtension); // 情報ファイルの為; vminfに変換
                        // A missing information file skips only this pass; the item still goes on
                        // to its voice file.
                        if (File.Exists(src) == false)
                        {
                            continue;
                        }
                                                
                        // The out_/src_ pairs record what was written for this item so
                        // ProcRemainingFiles can undo it on cancel or disk full.
                        out_inf = out_fil;
                        src_inf = src;
                    }
                    else if ( i == 1)
                    {
                        src = Path.ChangeExtension(src, ResourceString.VoiceFileExtension);// 次は音声ファイル
                        out_fil = Path.ChangeExtension(out_fil, ResourceString.VoiceFileExtension);// 次は音声ファイル
                        if (File.Exists(src) == false)
                        {
                            continue;
                        }                       
                        out_wav = out_fil;
                        src_wav = src;
                    }
                    long fileLength = 0;
                    try
                    {
                        using (FileStream fs = File.Open(src, System.IO.FileMode.Open,FileAccess.Read,FileShare.ReadWrite))
                        {
                            // The stream is opened with FileShare.ReadWrite, so the length can be
                            // read even while another process has the file open for writing.
                            fileLength = fs.Length;
                            fs.Close();
                        }
                    }
                    catch
                    {
                        // If the size cannot be read, the rest of this item is skipped and the
                        // run is reported as not complete.
                        dispNotCopy = true;
                        break;
                    }
                    // Space is requested in whole 4096-byte blocks plus one extra block. A
                    // 10000-byte file gives 10000/4096 = 2, then (2+1)*4096 = 12288 bytes; an
                    // exact 8192-byte file also asks for 12288, and an empty file asks for 4096.
                    ulong requiredBytes = (ulong)(fileLength / 4096 + 1) * 4096;
                    if (VMMAP.Library.Utility.CheckDiskFreeSpace(savePath, requiredBytes) == false)
                    {
                        // Disk-full stops the inner loop here and, through the check after that
                        // loop, the whole run; the current item's written files are then rolled
                        // back.
                        outOfDiskSpace = true;
                        // This file is not written, so the rollback must leave the target as it is.
                        if (i == 0)
                        {
                            out_inf = "";
                        }
                        else
                        {
                            out_wav = "";
                        }
                        break;
                    }

                    // A copy onto itself is refused as onto an existing file, and a move onto itself
                    // deletes nothing first, which leaves the file as it is.
                    bool ontoItself = Path.GetFullPath(src) == Path.GetFullPath(out_fil);
                    // result starts true and any exception below turns it false, so a failure for
                    // any reason, not only an existing target, leads to the overwrite prompt.
                    result = true;
                    if (copyFlag == true)
                    {
                        //
                        // 複写
                        if (allYes || overwriteThisItem)
                        {
                            try
                            {
                                File.Copy(src, out_fil, !ontoItself);
                            }
                            catch
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            try
                            {
                                // Without overwrite permission, File.Copy throws when the target
                                // exists, which is how an existing file is detected.
                                File.Copy(src, out_fil, false);
                            }
                            catch
                            {
                                result = false;
                            }
                        }
                    }
                    else
                    {
                        //
                        // 移動
                        if ((allYes || overwriteThisItem) && !ontoItself)
                        {
                            try
                            {
                                // File.Move with two arguments throws when the target exists, so
                                // the target is deleted first when overwriting is allowed.
                                File.Delete(out_fil);
                            }
                            catch
                            {
                                result = false;
                            }
                        }
                        try
                        {
                            File.Move(src, out_fil);
                        }
                        catch
                        {
                            result = false;
                        }
                    }
                    
                    if (!result)
                    {
                        //
                        // 上書き確認
                        OverwriteFileName = Path.GetFileName(item);
                        SelectOverwriteType = OverwriteConfirmFormModel.OverwriteDialogResult.Cancel;
                        DisplayOverwrite = true;
                        // The worker blocks here, checking every 100 ms, until DisplayOverwrite is
                        // cleared from outside or a cancel is requested; the answer is read from
                        // SelectOverwriteType once the wait ends.
                        while (DisplayOverwrite == true && CancelInstruction == false)
                        {
                            System.Threading.Thread.Sleep(100);
                            Application.DoEvents();
                        }
                        OverwriteFileName = "";
                        
                        // SelectOverwriteType is reset before each prompt, so a cancel during the
                        // wait acts as the dialog's cancel, not on the previous answer.
                        if (SelectOverwriteType == OverwriteConfirmFormModel.OverwriteDialogResult.Yes)
                        {
                            //
                            // 上書きする
                            if (copyFlag == true)
                            {
                                //
                                // 複写
                                try
                                {
                                    // A retry that fails here only marks dispNotCopy and does not
                                    // prompt again.
                                    File.Copy(src, out_fil, !ontoItself);
                                }
                                catch
                                {
                                    dispNotCopy = true;
                                }
                            }
                            else
                            {
                                //
                                // 移動
                                try
                                {
                                    if (!ontoItself)
                                    {
                                        // Errors while deleting the target are ignored; if the
                                        // target is still there, the Move below throws and marks
                                        // dispNotCopy.
                                        File.Delete(out_fil);
                                    }
                                }
                                catch
                                {
                                }
                                try
                                {
                                    File.Move(src, out_fil);
                                }
                                catch
                                {
                                    dispNotCopy = true;
                                }
                            }
                            // overwriteThisItem lets the voice file of the same item overwrite
                            // without asking again; it is reset for each new item.
                            overwriteThisItem = true;
                        }
                        //
                        // 全てに上書き
                        else if (SelectOverwriteType == OverwriteConfirmFormModel.OverwriteDialogResult.OverwriteAll)
                        {
                            // allYes stays set for every later file and item, so they are written
                            // with overwrite allowed and are prompted for only if that write also
                            // fails.
                            allYes = true;
                            if (copyFlag == true)
                            {
                                //
                                // 複写
                                try
                                {
                                    File.Copy(src, out_fil, !ontoItself);
                                }
                                catch
                                {
                                    dispNotCopy = true;
                                }
                            }
                            else
                            {
                                //
                                // 移動
                                try
                                {
                                    if (!ontoItself)
                                    {
                                        File.Delete(out_fil);
                                    }
                                }
                                catch
                                {
                                }
                                try
                                {
                                    File.Move(src, out_fil);
                                }
                                catch
                                {
                                    dispNotCopy = true;
                                }
                            }
                        }
                        //
                        // 上書きしない場合は次ファイル
                        else if (SelectOverwriteType == OverwriteConfirmFormModel.OverwriteDialogResult.No)
                        {
                            // No leaves the rest of this item unprocessed, including the voice
                            // file when the question was about the information file, and moves on
                            // to the next item.
                            result = false;
                            break;
                        }
                        //
                        // 中断指示（ここでも確認）
                        else
                        {
                            // Any answer other than Yes, OverwriteAll or No stops the run. This
                            // path leaves the inner loop before the cancel check below, so
                            // ProcRemainingFiles is not called for it.
                            ovSelectCancel = true;
                            this.CancelInstruction = true;
                            break;
                        }
                    }

                    //
                    // 少し休める
                    Task.Delay(10).Wait();
                    // A cancel requested from outside is seen here, after each file. The current
                    // item's written files are undone, and CopyData returns false without adding a
                    // status.
                    if (this.CancelInstruction == true)
                    {
                        // 残り処理
                        ProcRemainingFiles(copyFlag, out_inf, src_inf, out_dat, src_dat, out_wav, src_wav);
                        return false;
                    }
                }
                // Either stop condition ends the whole run, and the current item is then not
                // counted in copyFileCnt.
                if (ovSelectCancel || outOfDiskSpace)
                {
                    break;
                }
                copyFileCnt++;
                CopyCurrentCount++;
            }//end foreach
            //
            // 残り処理
            if (this.CancelInstruction == false && outOfDiskSpace == false)
            {
                // A run that was neither cancelled nor stopped for disk space forces progress to
                // the full total. For example, 4 items with one skipped for a wrong extension give
                // 1 + 3 + 3 + 3 = 10 steps against a total of 12, and this line sets 12.
                this.CopyCurrentCount = copyList.Count * FileCountCoefficient;
            }
            if (outOfDiskSpace == true)
            {
                // Only the item in progress at the stop is rolled back, and earlier items stay in
                // the target folder. If the information file was written and the voice file did
                // not fit, the information file is deleted for a copy or moved back for a move.
                ProcRemainingFiles(copyFlag, out_inf, src_inf, out_dat, src_dat, out_wav, src_wav);
            }
            //
            // 1秒待機する
            Task.Delay(1000).Wait();

            //
            // 結果メッセージ表示(複数対象時は対象外などある所を説明する為)
            if (copyList.Count <= 1)
            {
                // 単体処理
                if (outOfDiskSpace == true)
                {
                    // A single item gives exactly one status, and disk space takes priority over a
                    // skipped file.
                    this.ExecuteResultList.Add(ExecuteStatus.ErrorOutOfDiskSpace);
                }
                else if (dispNotCopy == true)
                {
                    this.ExecuteResultList.Add(ExecuteStatus.ErrorNotDownload);
                }
                else
                {
                    if (copyFlag == false)
                    {
                        if (dispNotCopy == false)
                        {
                            // 移動の場合成功と表示
                            this.ExecuteResultList.Add(ExecuteStatus.Complete);
                        }
                    }
                    else
                    {
                        this.ExecuteResultList.Add(ExecuteStatus.Complete);
                    }
                }
            }
            else
            {
                // 複数処理
                if (copyFileCnt > 0)
                {
                    //
                    // 一部成功メッセージ
                    if (dispNotCopy == true)
                    {
                        // With several items and at least one counted, PartlyNotExist and
                        // PartlyOutOfDiskSpace can both be added, giving two messages. Complete is
                        // added only when neither applies and no cancel was requested.
                        this.ExecuteResultList.Add(ExecuteStatus.PartlyNotExist);
                    }

                    //
                    // 複数時のディスク空き足りずエラー
                    if (outOfDiskSpace == true)
                    {
                        this.ExecuteResultList.Add(ExecuteStatus.PartlyOutOfDiskSpace);
                    }
                    if ((this.CancelInstruction == false) && dispNotCopy == false && outOfDiskSpace == false)
                    {
                        this.ExecuteResultList.Add(ExecuteStatus.Complete);
                    }
                }
                else
                {
                    //
                    // エラーメッセージ
                    if (dispNotCopy == true)
                    {
                        // When no item was counted, the plain error statuses are used instead, and
                        // again both can be added.
                        this.ExecuteResultList.Add(ExecuteStatus.ErrorNotDownload);
                    }
                    //
                    // 複数時のディスク空き足りずエラー
                    if (outOfDiskSpace == true)
                    {
                        this.ExecuteResultList.Add(ExecuteStatus.ErrorOutOfDiskSpace);
                    }
                    if ((this.CancelInstruction == false) && dispNotCopy == false && outOfDiskSpace == false)
                    {
                        this.ExecuteResultList.Add(ExecuteStatus.Complete);
                    }
                }
            }
            //
		    // 型（戻り値）をブール値をtrueにする。
		    return true;
        }

        /// <summary>
        /// 実行中断時の残り処理
        /// </summary>
        /// <param name="copyFlag">複写・移動の種別（true=複写、false=移動）</param>
        /// <param name="tmpDstInf">実行中断時の情報ファイル</param>
        /// <param name="tmpSrcInf">実行中断時の情報ファイル(-+0)</param>
        /// <param name="tmpDstDat">実行中断時の音声ファイル</param>
        /// <param name="tmpSrcDat">実行中断時の音声ファイル(-+0)</param>
        /// <param name="tmpDstWav">実行中断時の音声ファイル</param>
        /// <param name="tmpSrcWav">実行中断時の音声ファイル(-+0)</param>
        private void ProcRemainingFiles(bool copyFlag,
            string tmpDstInf, string tmpSrcInf,
            string tmpDstDat, string tmpSrcDat,
            string tmpDstWav, string tmpSrcWav)
        {
            // Each pair is undone only when its destination path was recorded and the file exists:
            // a copied file is deleted, and a moved file is moved back to its source path.
            // Failures are ignored, so a partial rollback ends without any report.
            if (tmpDstInf != "" && File.Exists(tmpDstInf))
            {
                if (copyFlag == true)
                {
                    //
                    // 複写
                    try
                    {
                        File.Delete(tmpDstInf);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    //
                    // 移動
                    try
                    {
                        File.Move(tmpDstInf, tmpSrcInf);
                    }
                    catch
                    {
                    }
                }
            }
            if (tmpDstDat != "" && File.Exists(tmpDstDat))
            {
                if (copyFlag == true)
                {
                    //
                    // 複写
                    try
                    {
                        File.Delete(tmpDstDat);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    //
                    // 移動
                    try
                    {
                        File.Move(tmpDstDat, tmpSrcDat);
                    }
                    catch
                    {
                    }
                }
            }
            if (tmpDstWav != "" && File.Exists(tmpDstWav))
            {
                if (copyFlag == true)
                {
                    //
                    // 複写
                    try
                    {
                        File.Delete(tmpDstWav);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    //
                    // 移動
                    try
                    {
                        File.Move(tmpDstWav, tmpSrcWav);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 複写・移動の結果表示
        /// </summary>
        /// <param name="frm">メッセージボックスの親フォーム</param>
        /// <param name="copyFlag">複写・移動の種別（true=複写、false=移動）</param>
        public void ShowResultDisplay(Form frm, bool copyFlag)
        {
            // Nothing is shown after a cancel. Otherwise one message box is shown per status, in
            // the order they were added, each blocking until it is closed.
            if ((this.CancelInstruction == false))
            {
                // The verb fills {0} of the completion and partly-saved texts and titles.
                string cmd = (copyFlag ? ResourceString.Copy : ResourceString.Move);

                foreach (ExecuteStatus result in this.ExecuteResultList)
                {
                    switch (result)
                    {
                        case ExecuteStatus.Complete:
                            //
                            // 正常終了メッセージ
                            MessageBoxEx.Show(frm,
                                    string.Format(ResourceString.CopyMessage_CopyCompleteText, cmd),
                                    string.Format(ResourceString.CopyMessage_CopyCompleteTitle, cmd),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information
                                    );
                            break;

                        case ExecuteStatus.ErrorAutoUpdate:
                            //
                            // エラーメッセージ
                            MessageBoxEx.Show(frm,
                                ResourceString.CopyMessage_ErrorAutoUpdate,
                                ResourceString.CopyMessage_ErrorTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            break;

                        case ExecuteStatus.ErrorNotSelected:
                            //
                            // エラーメッセージ
                            MessageBoxEx.Show(frm,
                                ResourceString.CopyMessage_ErrorNotSelected,
                                ResourceString.CopyMessage_ErrorTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            break;

                        case ExecuteStatus.ErrorNotDownload:
                            //
                            // エラーメッセージ
                            MessageBoxEx.Show(frm,
                                ResourceString.CopyMessage_ErrorNotDownload,
                                ResourceString.CopyMessage_ErrorTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            break;

                        case ExecuteStatus.ErrorOutOfDiskSpace:
                            //
                            // エラーメッセージ
                            MessageBoxEx.Show(frm,
                                ResourceString.CopyMessage_ErrorOutOfDiskSpace,
                                ResourceString.CopyMessage_ErrorTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            break;

                        // Partly statuses use the completion title with an information icon, while
                        // the error statuses use the error title with a warning icon.
                        case ExecuteStatus.PartlyNotExist:
                            //
                            // エラーメッセージ
                            MessageBoxEx.Show(frm,
                                    string.Format(ResourceString.CopyMessage_PartlySaveText_NoFile, cmd),
                                    string.Format(ResourceString.CopyMessage_CopyCompleteTitle, cmd),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information
                                    );
                            break;

                        case ExecuteStatus.PartlyOutOfDiskSpace:
                            //
                            // エラーメッセージ
                            MessageBoxEx.Show(frm,
                                    string.Format(ResourceString.CopyMessage_PartlySaveText_DiskSpace, cmd),
                                    string.Format(ResourceString.CopyMessage_CopyCompleteTitle, cmd),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information
                                    );
                            break;
                    }
                }
            }
        }
    }
}
