/*
 * This code drives the recording-information grid and the folder-level commands of the main form.
 * ChangeInformationList turns a tree selection into a kind/name pair, rebinds the grid through
 * DisplayMessage, reapplies the filter and sort, and restores the earlier selection. It then
 * commits ParentText and NodeText and persists them. SetInitFolderData reads those persisted
 * values back at startup. The folder, save and CSV-import commands share one pattern: disable the
 * form, start a worker object, poll its IsRunning with Application.DoEvents while feeding a
 * progress form, then close the progress form, show the worker's result and re-enable the form.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using VMMAP.Properties;
using VMMAP.Models;
using VMMAP.Library;

namespace VMMAP
{
    public partial class MainForm : Form
    {
        #region デリゲートメソッド
        /// <summary>
        /// 記録情報一覧に表示する名称リストを設定する
        /// </summary>
        private void ChangeInformationList(TreeNode node, bool update = true, bool change = true)
        {
            //情報更新時の記録情報一覧スクロール位置記憶
            int infoChangeScroll = 0;

            // The first visible row index is taken before the rebind so the scroll position can be
            // put back afterwards, but only if that index still exists and its row is visible.
            int informationListFirstIndex = DataGridViewVoiceDataList.FirstDisplayedScrollingRowIndex;

            //記録情報一覧で情報変更前に選択した行を記憶する
            List<string> selectList = new List<string>();
            // Selected rows are keyed by the No cell for system-response lists and by the FullPath
            // cell for recording lists. The flag still describes the list shown before this call,
            // so the keys match the rows being read.
            List<string> selectListS = new List<string>();
            foreach (DataGridViewRow row in DataGridViewVoiceDataList.SelectedRows)
            {
                //非表示情報を除く（フィルタリングされた情報は除く）
                if (row.Visible)
                {
                    // RecordingInformationListFlag is only reassigned further down, so at this
                    // point it reflects the old list type.
                    if (RecordingInformationListFlag == RecordingInformationType.SystemResponseMessage)
                    {
                        selectListS.Add((string)row.Cells["No"].Value);
                    }
                    else
                    {
                        selectList.Add((string)row.Cells["FullPath"].Value);
                    }
                }
            }

            // These locals hold the kind and name being switched to. ParentText and NodeText are
            // not overwritten until the very end, so until then they still describe the box
            // currently shown.
            string ParentTextLocal = "";
            string nodeTextLocal = "";
            // A null node means "refresh the current box" and reuses the stored texts. A root node
            // is a kind with no name. A child node takes its parent's text as the kind and its own
            // text as the name.
            if (node == null)
            {
                ParentTextLocal = ParentText;
                nodeTextLocal = NodeText;
            }
            else if (node.Parent == null)
            {
                ParentTextLocal = node.Text;
                nodeTextLocal = "";
            }
            else
            {
                ParentTextLocal = node.Parent.Text;
                nodeTextLocal = node.Text;
            }

            // Moving to a different named box (for example NodeText "A", node text "B") sets
            // infoChangeScroll to -1, which later skips restoring the selection and scroll.
            // System-response lists are exempt from this check.
            if (NodeText != nodeTextLocal && ParentTextLocal != ResourceString.SystemResponseMessage)
            {
                infoChangeScroll = -1;
            }

            // A root node other than the system-response kind is not a listable box. With change
            // false the method leaves everything untouched. Otherwise it falls back to the stored
            // kind and name, so the grid keeps showing the previous box. Because infoChangeScroll
            // was set before this fallback, that refresh does not restore the selection when a box
            // was previously shown.
            if (ParentTextLocal != ResourceString.SystemResponseMessage && nodeTextLocal == "")
            {
                if (!change)
                {
                    return;
                }
                ParentTextLocal = ParentText;
                nodeTextLocal = NodeText;
            }

            // SetSelectBox fills the label for the chosen box and returns its remarks. A null
            // result while a box is already shown (both stored texts non-empty) ends the method
            // with the grid unchanged. Before any box has been shown, a null result continues, and
            // an empty string is passed on as the remarks.
            string Remarks = DisplayMessage.Instance.SetSelectBox(ref TextBoxSelectBox, ParentTextLocal, nodeTextLocal, LabelSize);
            if (Remarks == null && ParentText != "" && NodeText != "")
            {
                return;
            }
            // The system-response root has no child name, so its own text serves as the name for
            // the grid data and for the NodeText stored at the end.
            if (nodeTextLocal == "")
            {
                nodeTextLocal = ParentTextLocal;
            }

            // The old rows are deselected while the list type still matches them: the rebind
            // below deselects them one by one, and each deselection updates the menus.
            DataGridViewVoiceDataList.ClearSelection();
            // From here on, the context menu and the flag reflect the new list type, and every
            // later branch reads the new flag.
            if (ParentTextLocal == ResourceString.SystemResponseMessage)
            {
                DataGridViewVoiceDataList.ContextMenuStrip = ContextRecordingInformationSr;
                RecordingInformationListFlag = RecordingInformationType.SystemResponseMessage;
            }
            else
            {
                DataGridViewVoiceDataList.ContextMenuStrip = ContextRecordingInformationRc;
                RecordingInformationListFlag = RecordingInformationType.RecordingMessage;
            }

            // ColumnDisplayIndexChanging is true only while SetGridData rebinds the grid, letting
            // other members of the form that read it recognise column changes made during the
            // rebind. SetInitFolderData uses the same bracket.
            ColumnDisplayIndexChanging = true;
            DisplayMessage.Instance.SetGridData(ref DataGridViewVoiceDataList, ParentTextLocal, nodeTextLocal, Remarks ?? "");
            ColumnDisplayIndexChanging = false;
            // The update argument is passed straight to SetStatusMessage, together with the kind
            // text.
            DisplayMessage.Instance.SetStatusMessage(ref DataGridViewVoiceDataList, ref ToolStripStatusLabelGuidance, ParentTextLocal, update, "");
            if (RecordingInformationListFlag == RecordingInformationType.SystemResponseMessage)
            {
                DisplayMessage.Instance.SetGridStatusS(ref DataGridViewVoiceDataList);
            }
            else
            {
                DisplayMessage.Instance.SetGridStatus(ref DataGridViewVoiceDataList);
            }

            // System-response rows keep their natural order and cannot be sorted. Recording rows
            // are sorted in code through DataGridViewSortRows, which is why they use Programmatic
            // rather than Automatic.
            if (RecordingInformationListFlag == RecordingInformationType.SystemResponseMessage)
            {
                foreach (DataGridViewColumn column in DataGridViewVoiceDataList.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            else
            {
                foreach (DataGridViewColumn column in DataGridViewVoiceDataList.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.Programmatic;
                }
            }

            // A saved filter is reapplied after the rebind only when FilterSettingFlag is true and
            // a filter object exists for the current list type. Rows hidden by the filter are the
            // reason the restore loops below check row.Visible.
            if (RecordingInformationListFlag == RecordingInformationType.RecordingMessage)
            {
                if (FilterNowFindInfo != null && FilterSettingFlag == true)
                {
                    FilterSetDataGridViewVoiceDataList(FilterNowFindInfo, false);
                }
            }
            else
            {
                if (FilterNowFindInfoS != null && FilterSettingFlag == true)
                {
                    FilterSetDataGridViewVoiceDataListS(FilterNowFindInfoS);
                }
            }

            // Recording lists are re-sorted by the last sort column. SelectDownloadFolder sets
            // DataGridViewOldSortColumnIndex to -1 before calling in, so a new folder starts out
            // unsorted.
            if (RecordingInformationListFlag == RecordingInformationType.RecordingMessage)
            {
                DataGridViewSortRows(DataGridViewOldSortColumnIndex, false);
            }

            //ツリーの更新で表示を切り替えた場合は画面の表示と選択行の記録を行わない
            if (infoChangeScroll != -1 && change)
            {
                if (RecordingInformationListFlag == RecordingInformationType.SystemResponseMessage)
                {
                    // Each saved key selects the first visible row with an equal No value, and
                    // keys with no matching row are skipped. The keys are walked in reverse of the
                    // order they were collected. ClearSelection first drops any selection left
                    // over from the rebind.
                    selectListS.Reverse();
                    if (DataGridViewVoiceDataList.Rows.Count > 0 && selectListS.Count > 0)
                    {
                        DataGridViewVoiceDataList.ClearSelection();
                        foreach (string item in selectListS)
                        {
                            foreach (DataGridViewRow row in DataGridViewVoiceDataList.Rows)
                            {
                                if (row.Visible && (string)row.Cells["No"].Value == item)
                                {
                                    row.Selected = true;
                                    break;
                                }
                            }
                        }
                        // The scroll position is restored only inside this block. A refresh with
                        // nothing previously selected therefore leaves the scroll wherever the
                        // rebind put it.
                        if (DataGridViewVoiceDataList.Rows.Count > informationListFirstIndex && DataGridViewVoiceDataList.Rows[informationListFirstIndex].Visible)
                        {
                            DataGridViewVoiceDataList.FirstDisplayedScrollingRowIndex = informationListFirstIndex;
                        }
                    }
                }
                else
                {
                    // This is the same restore for recording lists, matching by FullPath. Rows
                    // that a reapplied filter now hides cannot be reselected.
                    selectList.Reverse();
                    if (DataGridViewVoiceDataList.Rows.Count > 0 && selectList.Count > 0)
                    {
                        DataGridViewVoiceDataList.ClearSelection();
                        foreach (string item in selectList)
                        {
                            foreach (DataGridViewRow row in DataGridViewVoiceDataList.Rows)
                            {
                                if (row.Visible && (string)row.Cells["FullPath"].Value == item)
                                {
                                    row.Selected = true;
                                    break;
                                }
                            }
                        }
                        if (DataGridViewVoiceDataList.Rows.Count > informationListFirstIndex && DataGridViewVoiceDataList.Rows[informationListFirstIndex].Visible)
                        {
                            DataGridViewVoiceDataList.FirstDisplayedScrollingRowIndex = informationListFirstIndex;
                        }
                    }
                }
            }

            // Menus are updated after the flag and the selection have settled. The committed kind
            // and name are then written to the ini data singleton, and SetInitFolderData reads
            // them back at the next startup.
            SetMenuEnabled();
            ParentText = ParentTextLocal;
            NodeText = nodeTextLocal;
            VmmApIniFileData.instance().disp.boxKind = ParentText;
            VmmApIniFileData.instance().disp.boxName = NodeText;
        }
        #endregion デリゲートメソッド

        #region 共通メソッド

        /// <summary>
        /// 起動時の格納情報セット
        /// </summary>
        private void SetInitFolderData()
        {
            // The first saved folder and the last shown kind and name come from the ini data that
            // ChangeInformationList writes.
            string DownloadFolder = VmmApIniFileData.instance().disp.selFolder[0];
            string BoxKindName = VmmApIniFileData.instance().disp.boxKind;
            string BoxName = VmmApIniFileData.instance().disp.boxName;

            //データフォルダーのコンボボックスを作成（起動後の差異点のみチェックされる状態）
            this.SetFolderCombo(ref ComboBoxDownloadFolder);

            //常設フォルダ選択
            string? pinnedFolder = Path.Combine(VmmApIniFileData.instance().folder.nextFolder, VmmApIniFileData.instance().folder.nextFolderName);
            // pinnedIndex is the position of the pinned path in the saved folder list. It stays -1
            // when the path is empty, which happens when both ini parts are empty, or when the
            // path is not in the list.
            int pinnedIndex = -1;
            if (pinnedFolder != string.Empty)
            {
                pinnedIndex = VmmApIniFileData.instance().disp.selFolder.FindIndex(n => n == pinnedFolder);
            }

            //コンボボックスの0番目を常設フォルダーとする
            if (pinnedFolder != string.Empty && DownloadFolder != string.Empty && pinnedIndex != -1)
            {
                // The pinned folder is added to the combo only if it appears in the saved list and
                // a download folder is recorded.
                this.AddFolderCombo(ref ComboBoxDownloadFolder, pinnedFolder);
                this.ChangePinned(true);
            }

            DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);

            // The previous box is restored only when the pinned path equals the first saved
            // folder, or when there is no pinned path and selFolder[0], read again after the combo
            // setup, still equals DownloadFolder. In every other case the saved display entries
            // are cleared instead.
            if (pinnedFolder == DownloadFolder || (pinnedFolder == string.Empty && DownloadFolder == VmmApIniFileData.instance().disp.selFolder[0]))
            {
                // Nodes are looked up by key, and a missing name leaves the kind node selected.
                // ParentText and NodeText are set first so that a null SelectedNode still resolves
                // to the saved pair inside ChangeInformationList, which is called here with update
                // false.
                if (TreeViewSelectBox.Nodes.ContainsKey(BoxKindName))
                {
                    TreeViewSelectBox.SelectedNode = TreeViewSelectBox.Nodes[BoxKindName];
                    TreeViewSelectBox.SelectedNode.Expand();
                    if (TreeViewSelectBox.SelectedNode.Nodes.ContainsKey(BoxName))
                    {
                        TreeViewSelectBox.SelectedNode = TreeViewSelectBox.SelectedNode.Nodes[BoxName];
                    }
                }
                ParentText = BoxKindName;
                NodeText = BoxName;
                this.ChangeInformationList(TreeViewSelectBox.SelectedNode, false, true);
            }
            else
            {
                //記録関連を全クリアする
                for (int i = 0; i < VmmApIniFileData.DISP_INFO.DISP_NUM_MAX; i++)
                {
                    VmmApIniFileData.instance().disp.disp[i] = "";
                }
            }
            // ComboBoxDownloadFolderInitial is cleared once the startup selection is settled,
            // whichever branch ran.
            ComboBoxDownloadFolderInitial = false;

            // The kind and name are recomputed from the node actually selected. For a root node
            // both take the root's text, and with no node both are empty. The grid is then rebound
            // with these values without the filter, sort or selection restore that
            // ChangeInformationList performs.
            BoxKindName = "";
            BoxName = "";
            if (TreeViewSelectBox.SelectedNode != null)
            {
                if (TreeViewSelectBox.SelectedNode.Parent == null)
                {
                    BoxKindName = TreeViewSelectBox.SelectedNode.Text;
                    BoxName = TreeViewSelectBox.SelectedNode.Text;
                }
                else
                {
                    BoxKindName = TreeViewSelectBox.SelectedNode.Parent.Text;
                    BoxName = TreeViewSelectBox.SelectedNode.Text;
                }
            }

            string? Remarks = DisplayMessage.Instance.SetSelectBox(ref TextBoxSelectBox, BoxKindName, BoxName, LabelSize);

            ColumnDisplayIndexChanging = true;
            DisplayMessage.Instance.SetGridData(ref DataGridViewVoiceDataList, BoxKindName, BoxName, Remarks ?? "");
            ColumnDisplayIndexChanging = false;
            if (RecordingInformationListFlag == RecordingInformationType.SystemResponseMessage)
            {
                DisplayMessage.Instance.SetGridStatusS(ref DataGridViewVoiceDataList);
            }
            else
            {
                DisplayMessage.Instance.SetGridStatus(ref DataGridViewVoiceDataList);
            }

            // Unlike ChangeInformationList, this passes the name rather than the kind to
            // SetStatusMessage.
            DisplayMessage.Instance.SetStatusMessage(ref DataGridViewVoiceDataList, ref ToolStripStatusLabelGuidance, BoxName, true, "");
        }

        /// <summary>
        /// データフォルダーを選択
        /// </summary>
        private bool SelectDownloadFolder()
        {
            bool ResultFolder = false;
            // The dialog's start folder falls back in order: CommonData's current folder, then the
            // save\VMU folder beside the executable, then save, then My Documents.
            string currentFolder = CommonData.Instance.CurrentFolder;
            if (currentFolder == "")
            {
                string appFolder = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) ?? "";
                currentFolder = Path.Combine(appFolder, "save\\VMU");
                if (!Directory.Exists(currentFolder))
                {
                    currentFolder = Path.Combine(appFolder, "save");
                    if (!Directory.Exists(currentFolder))
                    {
                        currentFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    }
                }
            }

            FolderBrowserDialogCommon.SelectedPath = currentFolder;
            FolderBrowserDialogCommon.Description = ResourceString.Download_Folder;
            //ネットワークパスを選択して確認で「いいえ」の場合は選択し直す
            string selectedPath;
            // Cancel returns false at once. Choosing a network path and answering No to the
            // warning reopens the dialog.
            do
            {
                if (FolderBrowserDialogCommon.ShowDialog() != DialogResult.OK)
                {
                    return ResultFolder;
                }
                else
                {
                    selectedPath = FolderBrowserDialogCommon.SelectedPath;
                }
            } while (Utility.PathIsNetworkPath(selectedPath) && MessageBox.Show(ResourceString.Download_ConfirmNetworkFolderText, ResourceString.Download_ConfirmDrive, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No);

            //デフォルトフォルダの設定
            VmmApIniFileData.instance().folder.folder = Path.GetDirectoryName(selectedPath) ?? "";

            // When logged in and DownloadManager accepts the folder, its data is loaded first, and
            // the combo is updated only if DwnComp reports completion. Otherwise the method
            // returns false. The other branch adds the folder without loading it.
            if (CommonData.Instance.LoginStatus && DownloadManager.Instance.CheckDownloadTargetFolder(selectedPath))
            {
                this.DownloadFolder(selectedPath);
                if (DownloadManager.Instance.DwnComp)
                {
                    //コンボボックスに追加
                    this.ComboBoxDownloadFolder.SelectedIndexChanged -= new System.EventHandler(this.ComboBoxDownloadFolder_SelectedIndexChanged);
                    this.AddFolderCombo(ref ComboBoxDownloadFolder, selectedPath);
                    this.ComboBoxDownloadFolder.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDownloadFolder_SelectedIndexChanged);
                    this.ChangeCopyMoveMenu();
                    DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);
                    // With the tree selection and both stored texts cleared, ChangeInformationList
                    // receives a null node and empty texts, so it rebinds the grid for an empty
                    // kind and name. The label is then overwritten with the prompt to pick a box
                    // on the left.
                    this.TreeViewSelectBox.SelectedNode = null;
                    ParentText = "";
                    NodeText = "";
                    for (int i = 0; i < VmmApIniFileData.DISP_INFO.DISP_NUM_MAX; i++)
                    {
                        VmmApIniFileData.instance().disp.disp[i] = "";
                    }
                    DeleteFilterEdit();
                    DataGridViewOldSortColumnIndex = -1;
                    this.ChangeInformationList(TreeViewSelectBox.SelectedNode);
                    TextBoxSelectBox.Text = ResourceString.SelectLeftTree;
                    ResultFolder = true;
                }
            }
            else
            {
                //コンボボックスに追加
                this.ComboBoxDownloadFolder.SelectedIndexChanged -= new System.EventHandler(this.ComboBoxDownloadFolder_SelectedIndexChanged);
                this.AddFolderCombo(ref ComboBoxDownloadFolder, selectedPath);
                this.ComboBoxDownloadFolder.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDownloadFolder_SelectedIndexChanged);
                this.ChangeCopyMoveMenu();
                DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);
                this.TreeViewSelectBox.SelectedNode = null;
                ParentText = "";
                NodeText = "";
                for (int i = 0; i < VmmApIniFileData.DISP_INFO.DISP_NUM_MAX; i++)
                {
                    VmmApIniFileData.instance().disp.disp[i] = "";
                }
                DeleteFilterEdit();
                DataGridViewOldSortColumnIndex = -1;
                this.ChangeInformationList(TreeViewSelectBox.SelectedNode);
                TextBoxSelectBox.Text = ResourceString.SelectLeftTree;
                return true;
            }

            return ResultFolder;
        }

        /// <summary>
        /// データフォルダーから格納情報を取得する
        /// </summary>
        private bool DownloadFolder(string selectedPath)
        {
            // The form stays disabled for the whole polling loop, because DoEvents would otherwise
            // let the user start other commands while loading runs.
            this.Enabled = false;

            //データ取得の進捗表示
            var progressBar = new ProgressBarForm(ProgressBarFormPresenter.DisplayType.Normal, ResourceString.Download_DownloadingTitle, ResourceString.Download_DownloadingMsg, false);
            progressBar.StartPosition = FormStartPosition.CenterScreen;

            VmmApIniFileData.instance().folder.folder = Path.GetDirectoryName(selectedPath) ?? "";

            DownloadManager.Instance.DwnComp = false;
            progressBar.Show(this);
            // DownloadManager.DownloadFolder starts the load, and IsRunning is polled until it
            // finishes. Each pass copies the total and current counts into the progress bar before
            // pumping messages.
            DownloadManager.Instance.DownloadFolder(selectedPath);
        
            while (DownloadManager.Instance.IsRunning)
            {
                //プログレスバーの表示更新
                progressBar.presenter.SetProgressBarOnlyMaximum(DownloadManager.Instance.DownloadTotalCount);
                progressBar.presenter.SetProgressBarOnlyValue(DownloadManager.Instance.DownloadCurrentCount);
                Application.DoEvents();
            }

            //常設フォルダのダウンロードを実行する  
            if (VmmApIniFileData.instance().download.always)
            {
                if (VmmApIniFileData.instance().folder.folderAlways != string.Empty && VmmApIniFileData.instance().disp.dsp_data.folderNameAlways != string.Empty)
                {
                    string folderPath = Path.Combine(VmmApIniFileData.instance().folder.folderAlways, VmmApIniFileData.instance().disp.dsp_data.folderNameAlways);
                    if (Directory.Exists(folderPath))
                    {
                        DownloadManager.Instance.DownloadFolder(folderPath);
                        while (DownloadManager.Instance.IsRunning)
                        {
                            //プログレスバーの表示更新
                            progressBar.presenter.SetProgressBarOnlyMaximum(DownloadManager.Instance.DownloadTotalCount);
                            progressBar.presenter.SetProgressBarOnlyValue(DownloadManager.Instance.DownloadCurrentCount);
                            Application.DoEvents();
                        }
                    }
                }
            }

            //プログレスバーを閉じるときに最前面になるのを防ぐ
            this.TopMost = true;
            this.TopMost = false;
            progressBar.Close();
            progressBar.Dispose();

            DownloadManager.Instance.ShowResultDisplay(this);

            this.Enabled = true;
            // The result is the negation of DwnComp, so it is true when the load did not complete.
            // SelectDownloadFolder ignores this value and reads DwnComp directly.
            return (!DownloadManager.Instance.DwnComp);
        }

        /// <summary>
        /// 指定のフォルダに保存
        /// </summary>
        private void SaveSpecifiedFolder()
        {
            // Saving needs a box shown in the label, a passing drive check and a non-empty chosen
            // folder. Any failure returns before the form is disabled.
            if (TextBoxSelectBox.Text == "")
            {
                return;
            }

            int result = 0;
            if (!Utility.Instance.ChkDrive(string.Empty, true, ref result, false))
            {
                return;
            }

            string selectFolder = "";
            if (!this.SelectSaveFolder(ref selectFolder))
            {
                return;
            }
            if (selectFolder == "")
            {
                return;
            }

            // The using block disposes the save worker once its result has been shown.
            using (var saveSpecifiedFolder = new VMMAP.Models.SaveSpecifiedFolder())
            {
                //指定フォルダに保存開始のメッセージを出力（またはキャンセル）
                if (saveSpecifiedFolder.ShowComfirm(this) != DialogResult.Yes)
                {
                    return;
                }

                this.Enabled = false;
                //コピー、移動の進捗表示
                var progressBar = new ProgressBarForm(ProgressBarFormPresenter.DisplayType.WithCancelAndCount, ResourceString.SaveSpecifiedFolder_ProgressBarTitle, ResourceString.SaveSpecifiedFolder_ProgressBarText, false);
                progressBar.StartPosition = FormStartPosition.CenterScreen;

                //選択を取得
                List<string> filePathList = new List<string>();
                VMMAP.Models.SaveSpecifiedFolder.MessageType saveType = VMMAP.Models.SaveSpecifiedFolder.MessageType.Voice;
                // The message type is chosen by comparing the label with the system-response
                // resource text. Rows of both types are passed by their FullPath cell, and rows
                // hidden by a filter are left out.
                if (TextBoxSelectBox.Text == ResourceString.SystemResponseMessage)
                {
                    saveType = VMMAP.Models.SaveSpecifiedFolder.MessageType.SystemResponse;
                }
                foreach (DataGridViewRow row in DataGridViewVoiceDataList.SelectedRows)
                {
                    if (row.Visible)
                    {
                        filePathList.Add((string)row.Cells["FullPath"].Value);
                    }
                }

                // If PreCheck fails, nothing is saved, but the progress form is still closed and
                // ShowResultDisplay still runs.
                if (saveSpecifiedFolder.PreCheck(saveType, filePathList))
                {
                    //保存実行
                    saveSpecifiedFolder.SaveFileToSpecifiedFolder(saveType, filePathList, selectFolder);
                    // The progress form is shown lazily, only once the worker sets
                    // DisplayProgressBar. Cancel is forwarded through CancelInstruction. The bar's
                    // value is 1 or 0 depending on SaveExecuted, measured against ProgressBarMax,
                    // while the counter shows the current and total file counts.
                    bool progressShown = false;
                    while (saveSpecifiedFolder.IsRunning)
                    {
                        if (saveSpecifiedFolder.DisplayProgressBar)
                        {
                            if (!progressShown)
                            {
                                progressBar.Show(this);
                                progressShown = true;
                            }
                            if (progressBar.presenter.GetCancel())
                            {
                                saveSpecifiedFolder.CancelInstruction = true;
                            }
                            progressBar.presenter.SetProgressBarOnlyMaximum(saveSpecifiedFolder.ProgressBarMax);
                            progressBar.presenter.SetProgressBarOnlyValue(saveSpecifiedFolder.SaveExecuted ? 1 : 0);
                            progressBar.presenter.SetCounterValue(saveSpecifiedFolder.SaveTotalCount, saveSpecifiedFolder.SaveCurrentCount);
                        }
                        Application.DoEvents();
                    }
                }

                //プログレスバーを閉じるときに最前面になるのを防ぐ
                this.TopMost = true;
                this.TopMost = false;
                progressBar.Close();
                progressBar.Dispose();
                saveSpecifiedFolder.ShowResultDisplay(this);
                this.Enabled = true;
            }
        }

        /// <summary>
        /// ファイル保存先を指定
        /// </summary>
        private bool SelectSaveFolder(ref string selectFolder)
        {
            do
            {
                // Each pass starts from the last save folder stored in the ini, or from My
                // Documents when that is empty or missing. A network folder is accepted only after
                // the user answers Yes.
                FolderBrowserDialogCommon.Description = ResourceString.GuidanceSpecifySaveFolder;
                FolderBrowserDialogCommon.SelectedPath = VmmApIniFileData.instance().wav.wsPath;
                if (FolderBrowserDialogCommon.SelectedPath == "" || !Directory.Exists(FolderBrowserDialogCommon.SelectedPath))
                {
                    FolderBrowserDialogCommon.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                }
                if (FolderBrowserDialogCommon.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                selectFolder = FolderBrowserDialogCommon.SelectedPath;
            } while (Utility.PathIsNetworkPath(selectFolder) && MessageBoxEx.Show(this, ResourceString.SaveSpecifiedFolder_ConfirmNetworkFolderText, ResourceString.ExportListCsv_ConfirmNetworkFolderTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes);

            // Only a confirmed choice is stored as the next start folder. On cancel the method
            // returns false and the stored path is unchanged.
            VmmApIniFileData.instance().wav.wsPath = selectFolder;
            return true;
        }

        #endregion 共通メソッド

        #region 表示メッセージ編集機能

        /// <summary>
        /// 発信者名称リストファイルを指定（発信者名称リスト編集作業実行ボタン）
        /// </summary>
        private void SelectImportExtensionBoxNameFile()
        {
            // Without a selected data folder there is nothing to import into, so the method
            // returns before any dialog appears.
            if (ComboBoxDownloadFolder.SelectedItem == null)
            {
                return;
            }

            // The selection is saved as positions rather than nodes because SetTreeList rebuilds
            // the tree. After the import, whatever node sits at the same positions is reselected.
            int selectNodeParentIndex = -1;
            int selectNodeIndex = -1;
            if (TreeViewSelectBox.SelectedNode != null)
            {
                if (TreeViewSelectBox.SelectedNode.Parent != null)
                {
                    selectNodeParentIndex = TreeViewSelectBox.SelectedNode.Parent.Index;
                }
                selectNodeIndex = TreeViewSelectBox.SelectedNode.Index;
            }

            // The file dialog starts in the last import folder, or in My Documents when none is
            // recorded.
            string extFolder = VmmApIniFileData.instance().import.imPath;
            if (extFolder == "")
            {
                extFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            string filePath = String.Empty;
            // The loop ends when a local file is picked or the network warning is answered Yes.
            // Cancel returns without importing. If reading the file name throws, a message is
            // shown and the dialog opens again.
            while (true)
            {
                this.OpenFileDialogCommon.Title = ResourceString.ImportExtPhoneCsv_SpecifyFileTitle;
                this.OpenFileDialogCommon.Filter = ResourceString.ImportExtPhoneCsv_SpecifyFileFilter;
                this.OpenFileDialogCommon.FileName = "";
                this.OpenFileDialogCommon.InitialDirectory = extFolder;
                if (OpenFileDialogCommon.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    filePath = OpenFileDialogCommon.FileName;
                    if (!Utility.PathIsNetworkPath(filePath) || MessageBoxEx.Show(this, ResourceString.ImportExtPhoneCsv_ConfirmNetworkFolderText, ResourceString.ImportExtPhoneCsv_ConfirmNetworkFolderTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        break;
                    }
                }
                catch (Exception)
                {
                    //原因はわからないが稀にOpenFileDialogCommon.FileNameで失敗することがある
                    MessageBoxEx.Show(this, ResourceString.ImportExtPhoneCsv_CannotReadFileText, ResourceString.ImportExtPhoneCsv_CannotReadFileTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // The file's folder and name are persisted before the drive and lock checks, so they
            // are kept even when the import stops there.
            VmmApIniFileData.instance().import.imPath = Path.GetDirectoryName(filePath) ?? "";
            VmmApIniFileData.instance().import.imName = Path.GetFileName(filePath) ?? "";

            int result = 0;
            if (!VMMAP.Library.Utility.Instance.ChkDrive(VmmApIniFileData.instance().import.imPath, true, ref result, false))
            {
                return;
            }

            // A locked file is reported with the same cannot-read message used for a failed
            // file-name read, and nothing is imported.
            if (ImportExtPhoneCsv.IsFileLocked(filePath))
            {
                MessageBoxEx.Show(this, ResourceString.ImportExtPhoneCsv_CannotReadFileText, ResourceString.ImportExtPhoneCsv_CannotReadFileTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.Enabled = false;
            //一覧をワークテーブルに保存する
            //進捗表示
            var progressBar = new ProgressBarForm(ProgressBarFormPresenter.DisplayType.WithCancel, ResourceString.ImportExtPhoneCsv_ImportingNamesTitle, ResourceString.ImportExtPhoneCsv_ImportingNamesText, false);
            progressBar.StartPosition = FormStartPosition.CenterScreen;
            progressBar.Show(this);

            // ImportCsv runs while the loop polls IsRunning. A cancel press on the progress form
            // sets CancelInstruction, and the import reports the outcome, including a cancel,
            // through ShowResultDisplay.
            ImportExtPhoneCsv.Instance.ImportCsv(filePath);

            while (ImportExtPhoneCsv.Instance.IsRunning)
            {
                if (progressBar.presenter.GetCancel())
                {
                    ImportExtPhoneCsv.Instance.CancelInstruction = true;
                }
                progressBar.presenter.SetProgressBarOnlyMaximum(ImportExtPhoneCsv.Instance.ImportCsvTotalCount);
                progressBar.presenter.SetProgressBarOnlyValue(ImportExtPhoneCsv.Instance.ImportCsvCurrentCount);
                Application.DoEvents();
            }

            //プログレスバーを閉じるときに最前面になるのを防ぐ
            this.TopMost = true;
            this.TopMost = false;
            progressBar.Close();
            progressBar.Dispose();

            //キャンセル処理はShowResultDisplay
            ImportExtPhoneCsv.Instance.ShowResultDisplay(this);

            this.Enabled = true;

            // The tree is rebuilt because the import can change box names.
            // TreeViewSelectBoxChanging is raised around each reselection so that other members
            // reading it can tell the change comes from this code.
            DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);
            if (selectNodeIndex != -1)
            {
                if (selectNodeParentIndex != -1)
                {
                    TreeNode node = TreeViewSelectBox.Nodes[selectNodeParentIndex].Nodes[selectNodeIndex];
                    TreeViewSelectBoxChanging = true;
                    TreeViewSelectBox.SelectedNode = node;
                    TreeViewSelectBoxChanging = false;
                }
                else
                {
                    TreeNode node = TreeViewSelectBox.Nodes[selectNodeIndex];
                    TreeViewSelectBoxChanging = true;
                    TreeViewSelectBox.SelectedNode = node;
                    TreeViewSelectBoxChanging = false;
                }
            }
            // The grid is refreshed explicitly with update false. If no node was selected before
            // the import, the selected node after SetTreeList is passed as is, and a null falls
            // back to the stored kind and name.
            this.ChangeInformationList(TreeViewSelectBox.SelectedNode, false);
        }

        #endregion 表示メッセージ編集機能
    }
}
