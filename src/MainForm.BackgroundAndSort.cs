/*
 * Handles main-window actions that change stored data, then rebuilds the folder tree and the
 * voice-data grid. A box rename, a move of downloaded data and a list update from the
 * always-download code each end by calling DisplayMessage.Instance.SetTreeList and then
 * ChangeInformationList; renaming, the always-download view update and the move menu also call
 * ChangeCopyMoveMenu. Folder moves disable the form and poll a FolderDataMove object while a
 * modeless progress form shows its counts. Public entry points for always-download and auto-backup
 * use Invoke when called off the UI thread. Grid sorting keeps the last sorted column and
 * direction in DataGridViewOldSortColumnIndex and DataGridViewOldSortOrder between calls.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using ArxOne.Ftp;

using VMMAP.Models;
using VMMAP.Properties;

namespace VMMAP
{
    public partial class MainForm : Form
    {
        //フォルダーツリー手動移動 true:移動 false:非 移動情報は一覧データグリッドに反映しない為
        private bool TreeViewSelectBoxChanging = false;

        //ツリービューとグリッドビュー双方のボックス名変更
        private void ChangeBoxName()
        {
            // The selected node's indexes are saved before the dialog because SetTreeList rebuilds
            // the tree, so the old TreeNode object no longer belongs to it. Restoring uses the
            // parent's index and the node's own index, so it finds the node only if it is a root
            // or a direct child of a root.
            using (BoxNameChangeForm form = new BoxNameChangeForm()) 
            {
                // A value of -1 means no parent, or no selected node at all.
                int iSelNodeParentIndex = -1;
                int iSelNodeIndex = -1;

                if (TreeViewSelectBox.SelectedNode != null)
                {
                    if (TreeViewSelectBox.SelectedNode.Parent != null)
                    {
                        iSelNodeParentIndex = TreeViewSelectBox.SelectedNode.Parent.Index;
                    }
                    iSelNodeIndex = TreeViewSelectBox.SelectedNode.Index;
                }

                // If the dialog is cancelled, the tree, the menu and the grid are left as they
                // are.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    //移動・コピー時のサブメニュー更新
                    ChangeCopyMoveMenu();

                    //現在のBoxToMailBoxNumber情報を元にTreeViewを描画する。
                    DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);

                    if (iSelNodeIndex != -1)
                    {
                        //フォルダーツリーの選択を復元
                        TreeNode nd;
                        if (iSelNodeParentIndex != -1)
                        {
                            nd = TreeViewSelectBox.Nodes[iSelNodeParentIndex].Nodes[iSelNodeIndex];
                        }
                        else
                        {
                            nd = TreeViewSelectBox.Nodes[iSelNodeIndex];
                        }
                        // The flag is raised only for this one programmatic selection, so the grid
                        // is refreshed once, by the explicit ChangeInformationList call below.
                        TreeViewSelectBoxChanging = true;
                        TreeViewSelectBox.SelectedNode = nd;
                        TreeViewSelectBoxChanging = false;
                    }

                    //表示データの更新
                    ChangeInformationList(TreeViewSelectBox.SelectedNode, false, true);
                }
            }
        }

        //ダウンロードフォルダから移動
        private void MoveDataFromDownload()
        {
            //移動先のパス取得
            string DstPath = FolderDataMove.MakeDstFldName(false);

            //フォルダ移動確認メッセージボックス表示(はい:実行 いいえ:中止)
            if (MessageBox.Show(
                String.Format(ResourceString.FolderMove_ConfirmMsg, Path.GetFileName(DstPath)),
                ResourceString.FolderMove_ConfirmTitle,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question)==DialogResult.No
            )
            {
                // Answering No returns before the form is disabled and before anything is moved.
                return;
            }

            // The form stays disabled while Application.DoEvents pumps messages below, so clicks
            // on the main window cannot start a second action during the move.
            Enabled = false;
            ProgressBarForm bar = new ProgressBarForm(
                                    ProgressBarFormPresenter.DisplayType.Normal,
                                    ResourceString.FolderMove_MovingTitle,
                                    ResourceString.FolderMove_MovingMsg,
                                    false);
            bar.StartPosition = FormStartPosition.CenterParent;
            // Show is modeless, so the polling loop below keeps running while the progress form is
            // visible.
            bar.Show(this);
            //フォルダーごと移動する
            var move = new FolderDataMove {ParentForm = this};
            move.FolderMove(DstPath, false);
            // The maximum is set again on each pass as well as the value, so changes to the total
            // during the move reach the bar. DoEvents keeps both windows painting during the wait.
            while (move.IsRunning)
            {
                bar.presenter.SetProgressBarOnlyMaximum(move.FolderMoveTotalCount);
                bar.presenter.SetProgressBarOnlyValue(move.FolderMoveCurrentCount);
                Application.DoEvents();
            }
            // Setting TopMost on and off brings the main window back to the front after the
            // progress form closes.
            TopMost = true; TopMost = false;
            bar.Close();
            bar.Dispose();

            // A result of 0 shows the completion message and -2 or lower shows the failure
            // message. Any other value, such as -1, refreshes the views and shows nothing.
            var resCode = move.FolderMoveResult;
            Enabled = true;

            // The tree and the grid are rebuilt whatever the result is.
            DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);
            ChangeInformationList(TreeViewSelectBox.SelectedNode, true, true);
            if (resCode == 0) //戻り値OKならば移動完了メッセージ
            {
                MessageBox.Show(
                    string.Format(ResourceString.FolderMove_CompleteMsg,
                                    Path.GetFileName(DstPath)),
                    ResourceString.FolderMove_CompleteTitle);
            }
            else if(resCode <= -2)       //移動失敗の場合メッセージを表示する
            {
                MessageBox.Show(ResourceString.FolderMove_Failed, ResourceString.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #region AlwaysDownload連携

        /// <summary>
        /// Refreshes only when the count the caller passes differs from the rows for that box in
        /// the bound table. For example, with 5 rows whose BoxNumber is '3' and dataCnt 6, the list
        /// is reloaded; with dataCnt 5 nothing happens. An empty grid is always reloaded.
        /// </summary>
        public void UpdateInformationList(string boxNum, int dataCnt)
        {
            if (TreeViewSelectBox.SelectedNode != null && DataGridViewVoiceDataList.DataSource != null)
            {
                if (DataGridViewVoiceDataList.Rows.Count <= 0)
                {
                    ChangeInformationList(TreeViewSelectBox.SelectedNode, true, true);
                    return;
                }

                //件数が同じ場合更新をかけない
                try
                {
                    // Single quotes are doubled so that a box number such as a'b becomes the
                    // literal 'a''b' in the filter expression, and null is treated as empty.
                    // Select counts rows in the DataTable itself, whatever the grid's row filter
                    // shows.
                    int iRowCount = ((DataTable)DataGridViewVoiceDataList.DataSource).Select("BoxNumber = '" + (boxNum ?? string.Empty).Replace("'", "''") + "'").Length;
                    if (dataCnt != iRowCount)
                    {
                        ChangeInformationList(TreeViewSelectBox.SelectedNode, true, true);
                    }
                }
                catch
                {
                    // Any failure, such as a DataSource that is not a DataTable, falls back to a
                    // full reload.
                    ChangeInformationList(TreeViewSelectBox.SelectedNode, true, true);
                }
            }
        }

        //常時ダウンロード中の更新
        public void UpdateCurrentViewByAd()
        {
            //現在のBoxToMailBoxNumber情報を元にTreeViewを描画する。
            DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);

            ChangeInformationList(TreeViewSelectBox.SelectedNode, true, true);

            //全ての一覧更新と合わせて移動・コピー時のサブメニュー更新
            ChangeCopyMoveMenu();
        }

        public string GetTextBoxSelectBoxValue()
        {
            return TextBoxSelectBox.Text;
        }

        public TreeNode GetCurrentSelectNode()
        {
            return TreeViewSelectBox.SelectedNode;
        }


        /// <summary>
        /// A thin wrapper over MessageBox.Show whose defaults are an OK button and the exclamation
        /// icon.
        /// </summary>
        public DialogResult ShowErrorAlwaysDownload(string text, string title, MessageBoxButtons buttons = MessageBoxButtons.OK,
                                                                                MessageBoxIcon icon = MessageBoxIcon.Exclamation)
        {
            return MessageBox.Show(text, title, buttons, icon);
        }

        public DialogResult ShowConfirmMoveFolderAlwaysDownload(string text, string title)
        {
            DialogResult res = DialogResult.None;
            // The result is read from ShowDialog before the using block disposes the form, and it
            // is returned afterwards.
            using (var fm = new MoveFolderAdForm())
            {
                fm.presenter.SetWindowTitle(title);
                fm.presenter.SetDisplayMessage(text);
                res = fm.ShowDialog(this);
            }

            return res;
        }

        /// <summary>
        /// Works like MoveDataFromDownload, but it asks for no confirmation, takes the destination
        /// from the caller, passes true to FolderMove and uses the always-download strings.
        /// </summary>
        public void MoveDataFromDownloadAd(string dstPath)
        {
            Enabled = false;
            ProgressBarForm bar = new ProgressBarForm(
                                    ProgressBarFormPresenter.DisplayType.Normal, 
                                    ResourceString.AlwaysDownload_FloderMoveTitle, 
                                    ResourceString.AlwaysDownload_FloderMoveText,
                                    false);
            bar.StartPosition = FormStartPosition.CenterParent;
            bar.Show(this);

            var move = new FolderDataMove { ParentForm = this };
            move.FolderMove(dstPath, true);
            while (move.IsRunning)
            {
                bar.presenter.SetProgressBarOnlyMaximum(move.FolderMoveTotalCount);
                bar.presenter.SetProgressBarOnlyValue(move.FolderMoveCurrentCount);
                Application.DoEvents();
            }
            TopMost = true; TopMost = false;
            bar.Close();
            bar.Dispose();
            var resCode = move.FolderMoveResult;
            Enabled = true;

            DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);
            ChangeInformationList(TreeViewSelectBox.SelectedNode, true, true);
            if (resCode == 0)
            {
                MessageBox.Show(string.Format(ResourceString.AlwaysDownload_CompleteMoveFile, Path.GetFileName(dstPath)), ResourceString.AlwaysDownload_CompleteTitle);
            }
            else if (resCode <= -2)       //移動失敗の場合メッセージを表示する
            {
                MessageBox.Show(ResourceString.AlwaysDownload_ErrorMoveFolder,ResourceString.AlwaysDownload_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion
        #region AutoBackup

        /// <summary>
        /// Invoke runs the check on the UI thread and blocks the calling thread until it returns.
        /// The boxed result is then cast back to bool.
        /// </summary>
        public bool MainFormBakUpRunKakunin()
        {
            bool bResult = false;
            if (this.InvokeRequired)
            {
                bResult = (bool)this.Invoke(new Func<bool>(    
                    () =>
                {
                    TopMost = true; TopMost = false;
                    return AutoBackup.Instance.BakUpRunKakunin();
                }
                ));
            }
            else
            {
                TopMost = true; TopMost = false;
                bResult = AutoBackup.Instance.BakUpRunKakunin();
            }
            return bResult;
        }

        /// <summary>
        /// Runs KidoucyuBakUp on the UI thread and waits for it when called from another thread.
        /// </summary>
        public void MainFormKidoucyuBakUp()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(
                    () =>
                    {
                        AutoBackup.Instance.KidoucyuBakUp();
                        return;
                    }
                ));
            }
            else
            {
                AutoBackup.Instance.KidoucyuBakUp();
            }
        }

        #endregion
        private void DlgAllClose()
        {
            //メイン画面以外に開いているダイアログを全て閉じる
            List<Form> formsToClose = new List<Form>();
            // Forms are collected first and closed afterwards, because closing a form removes it
            // from Application.OpenForms, and changing a collection during foreach throws.
            foreach (Form fm in Application.OpenForms)
            {
                // Forms are matched by their Name property, so any form named "MainForm" is kept
                // open.
                if (fm.Name != nameof(MainForm))
                {
                    formsToClose.Add(fm);
                }
            }

            foreach (Form fm in formsToClose)
            {
                // Cancel is set before Close so that code waiting on ShowDialog for one of these
                // forms sees Cancel.
                fm.DialogResult = DialogResult.Cancel;
                fm.Close();
            }
            // Message boxes do not appear in OpenForms, so keystrokes are sent to close whatever
            // window is active. ESC dismisses the box, and the two N keys answer No to up to two
            // yes/no prompts.
            // Mono's X11 SendKeys has no key code for ESC, and the X input method takes a key
            // event without one for text it composed and may crash on it; there message boxes are
            // forms in OpenForms and are closed above.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SendKeys.SendWait("{ESC}");
            }
            SendKeys.SendWait("N");
            SendKeys.SendWait("N");
        }

        public void MainFormDlgAllClose()
        {
            // Invoke runs DlgAllClose on the UI thread, because the forms and SendKeys need it.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(
                        () =>
                        {
                            DlgAllClose();
                            return;
                        } 
                    ));
            }
            else
            {
                DlgAllClose();
            }
        }

        //DataGridView用ソート・マーク・再生の場合は逆ソートも行う
        private void DataGridViewSortRows(int cindex, bool orderToggle)
        {
            // A negative index, such as -1 for the row-header column, does nothing.
            if (cindex < 0)
            {
                return;
            }

            DataGridViewColumn dgvColumn = DataGridViewVoiceDataList.Columns[cindex];
            //ソートの可否判定
            if (dgvColumn == null)
            {
                return;
            }
            if (dgvColumn.SortMode == DataGridViewColumnSortMode.NotSortable)
            {
                return;
            }

            string columnName = dgvColumn.Name;
            SortOrder sortOrder;

            //前回と同じ列の場合はソート向きを決定する
            if (DataGridViewOldSortColumnIndex == cindex)
            {
                ListSortDirection direction;

                // When the same column is sorted again, orderToggle true flips the last direction
                // and false keeps it. For example, if the last order was Descending, toggling
                // gives Ascending and not toggling gives Descending. A different column always
                // starts Ascending.
                if (orderToggle)
                {
                    direction =
                        (DataGridViewOldSortOrder == SortOrder.Descending) ?
                            ListSortDirection.Ascending : ListSortDirection.Descending;
                }
                else
                {
                    direction =
                        (DataGridViewOldSortOrder == SortOrder.Descending) ?
                            ListSortDirection.Descending : ListSortDirection.Ascending;
                }

                sortOrder = (direction == ListSortDirection.Ascending) ? SortOrder.Ascending : SortOrder.Descending;
            }
            else
            {
                sortOrder = SortOrder.Ascending;
            }                       

            //他の列のソートグリフを消去
            if (DataGridViewOldSortColumnIndex >= 0 && DataGridViewOldSortColumnIndex != cindex && DataGridViewOldSortColumnIndex < DataGridViewVoiceDataList.Columns.Count)
            {
                // The bounds check keeps the glyph reset from indexing a column that no longer
                // exists.
                DataGridViewVoiceDataList.Columns[DataGridViewOldSortColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.None;
            }

            SortOrder settingSortGlyphOrder;
            // The glyph keeps the direction the user asked for, even when the data sort is
            // inverted below.
            settingSortGlyphOrder = sortOrder;
            
            //再生・保護の列は逆順でソートする
            if (columnName == "Play" || columnName == "Protection")
            {
                // For Play and Protection an Ascending glyph sorts the data DESC, and a Descending
                // glyph sorts it ASC.
                sortOrder = (sortOrder == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;                
            }

            if (columnName == "Mark")
            {
                // Mark and Status are sorted through the MarkOrder and StatusOrder columns, which
                // must exist in the DataTable for the Sort expression to be valid.
                columnName = "MarkOrder";
            }
            else if (columnName == "Status")
            {
                columnName = "StatusOrder";
            }

            //現在選択中のファイル(フルパス)を保存
            List<string> currentRows = new List<string>();
            // Selected rows are saved by FullPath, because row indexes change after the view is
            // re-sorted. Hidden rows are not saved.
            foreach (DataGridViewRow selectedRow in DataGridViewVoiceDataList.SelectedRows)
            {
                if (selectedRow.Visible == true)
                {
                    currentRows.Add((string)selectedRow.Cells["FullPath"].Value);
                }
            }

            // The grid shows the table through its DefaultView, so setting Sort here reorders the
            // grid's rows.
            DataView dv = ((DataTable)DataGridViewVoiceDataList.DataSource).DefaultView;

            // ソートの設定        
            dv.Sort = columnName + (sortOrder == SortOrder.Ascending ? " ASC" : " DESC");

            //矢印グリフ再描画
            if (dgvColumn.SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                dgvColumn.HeaderCell.SortGlyphDirection = settingSortGlyphOrder;           
            }

            //絞り込み中の場合は再度絞り込みを行う
            if (FilterNowFindInfo != null && FilterSettingFlag)
            {
                FilterSetDataGridViewVoiceDataList(FilterNowFindInfo, false);
            }

            //行の再選択処理
            DataGridViewVoiceDataList.ClearSelection();
            currentRows.Reverse();
            foreach (string selectedPath in currentRows)
            {
                // Each saved path selects the first visible row with the same FullPath; a path
                // that is no longer visible is skipped.
                foreach (DataGridViewRow accessRow in DataGridViewVoiceDataList.Rows)
                {
                    if (accessRow.Visible == true && (string)accessRow.Cells["FullPath"].Value == selectedPath)
                    {
                        accessRow.Selected = true;
                        break;
                    }
                }
            }

            DisplayMessage.Instance.SetGridStatus(ref DataGridViewVoiceDataList);

            // The glyph direction is stored, not the possibly inverted data order, so the next
            // toggle flips from what the header shows.
            DataGridViewOldSortColumnIndex = cindex;
            DataGridViewOldSortOrder = settingSortGlyphOrder;

            //マーク付け・再生のソートの場合上を表示する
            if (orderToggle)
            {
                if (DataGridViewVoiceDataList.Rows.Count > 0)
                {
                    // GetFirstRow returns -1 when no row is visible, which is why the result is
                    // checked before scrolling.
                    int firstVisibleRow = DataGridViewVoiceDataList.Rows.GetFirstRow(DataGridViewElementStates.Visible);
                    if (firstVisibleRow >= 0)
                    {
                        DataGridViewVoiceDataList.FirstDisplayedScrollingRowIndex = firstVisibleRow;
                    }
                }
            }
        }

        //------ユーティリティ系------

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            //選択ボックスのコントロール更新
            DisplayMessage.Instance.SizeChangedSelectBox(TreeViewSelectBox.SelectedNode, ref TextBoxSelectBox, LabelSize);
        }

        //ダウンロードフォルダの空を削除
        private void DeleteSpaceDropDown()
        {
            // Removes the first item equal to the empty string; if there is none, Remove does
            // nothing.
            ComboBoxDownloadFolder.Items.Remove(string.Empty);
        }

        //編集した情報を削除
        private void DeleteFilterEdit()
        {
            // Only the editing state and the flag are cleared; FilterNowFindInfo keeps its value.
            FilterSettingFlag = false;
            FilterEditFindInfo = null;
            FilterEditFindInfoS = null;
        }        

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components, and it is null if the designer
            // added none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }

};
