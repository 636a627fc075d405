/*
 * Runs the main form's CSV export, download-folder selection, server download, copy/move and erase
 * actions. The long jobs are CSV export, download, folder move and copy/move. Each is started on a
 * singleton or helper object, and a loop then polls its IsRunning flag, copies its counts into a
 * modeless ProgressBarForm, passes on cancel requests and calls Application.DoEvents so the window
 * keeps responding. The selected text of ComboBoxDownloadFolder is shared state: a pushpin prefix
 * on it marks the pinned default folder, and code that reads it as a path strips that prefix
 * first. The VmmApIniFileData singleton keeps folder choices, folder history and the last export
 * location.
 */
using VMMAP;
using VMMAP.Library;
using VMMAP.Models;
using VMMAP.Properties;

using Timer = System.Windows.Forms.Timer;

namespace VMMAP
{
    /// <summary>
    /// Main form.
    /// </summary>
    public partial class MainForm : Form
    {
        #region private method

        /// <summary>
        /// To save the information list as a CSV file.
        /// </summary>
        private void SelectExportListFile()
        {
            // With no download folder selected there is nothing to export, so the method leaves
            // before any dialog appears.
            if (ComboBoxDownloadFolder.SelectedItem == null)
            {
                return;
            }

            // An empty grid also ends the method quietly, so no empty CSV file is ever created.
            if (DataGridViewVoiceDataList.Rows.Count <= 0)
            {
                return;
            }

            // Display initial value.

            string initialPath = VmmApIniFileData.instance().export.exPath;
            // An empty saved export path means no earlier export location was stored, so the
            // dialog starts in the user's Documents folder.
            if (initialPath == string.Empty)
            {
                initialPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            string initialName = VmmApIniFileData.instance().export.exName;
            // An empty saved name is replaced by a default file name with a .csv extension, so the
            // dialog never opens with a blank name box.
            if (initialName == string.Empty)
            {
                initialName = "新しいファイル.csv";
            }

            string newFilePath = string.Empty;
            // The dialog is shown again until the user picks a usable path or cancels. Declining
            // the network-path warning, or an exception while reading the chosen path, both lead
            // back to a new dialog.
            while (true)
            {
                // Title, filter, name and folder are set on each pass because SaveFileDialogCommon
                // is shared with other actions and may hold their settings.
                SaveFileDialogCommon.Title = ResourceString.ExportListCsv_SpecifyFileTitle;

                SaveFileDialogCommon.Filter = ResourceString.ExportListCsv_SpecifyFileFilter;
                SaveFileDialogCommon.FileName = initialName;
                SaveFileDialogCommon.InitialDirectory = initialPath;

                if (SaveFileDialogCommon.ShowDialog() != DialogResult.OK)
                {
                    // Cancel
                    return;
                }

                try
                {
                    // Confirm filepath.
                    newFilePath = SaveFileDialogCommon.FileName;

                    // For a network path the user must answer Yes to continue. Any other answer
                    // runs continue, which shows the dialog again with the same starting name and
                    // folder.
                    if (Library.Utility.PathIsNetworkPath(newFilePath) && MessageBoxEx.Show(this, ResourceString.ExportListCsv_ConfirmNetworkFolderText, ResourceString.ExportListCsv_ConfirmNetworkFolderTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        // Retry
                        continue;
                    }
                    // Only a confirmed local path, or an accepted network path, reaches this
                    // break, so newFilePath is set whenever the loop ends without a return.
                    break;
                }
                catch (Exception)
                {
                    // Cannot read filepath.
                    MessageBoxEx.Show(this, ResourceString.ExportListCsv_CannotReadFileText, ResourceString.ExportListCsv_CannotReadFileTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // To save the last specified filepath.
            VmmApIniFileData.instance().export.exPath = Path.GetDirectoryName(newFilePath) ?? string.Empty;

            // To save the last specified filename.
            VmmApIniFileData.instance().export.exName = Path.GetFileName(newFilePath) ?? string.Empty;

            // Check filepath.
            int driveResult = 0;
            // The directory and name are saved before these checks, so a rejected drive, folder or
            // extension still leaves the choice stored for the next dialog. A failed drive check
            // ends the method without a message of its own here.
            if (!Library.Utility.Instance.ChkDrive(VmmApIniFileData.instance().export.exPath, true, ref driveResult, false))
            {
                return;
            }

            // Check directory.
            if (Library.Utility.PathIsDirectory(VmmApIniFileData.instance().export.exPath) == false)
            {
                // Not found directory.
                MessageBoxEx.Show(this, ResourceString.ExportListCsv_ErrorExport, ResourceString.ExportListCsv_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The export folder must exist as a directory at this point. Otherwise the generic
                // export error is shown and nothing is written.
                return;
            }

            // Check file extension.
            if (!string.Equals(Path.GetExtension(newFilePath), ".csv", StringComparison.OrdinalIgnoreCase))
            {
                // Incorrect extension.
                MessageBoxEx.Show(this, ResourceString.ExportListCsv_ErrorExport, ResourceString.ExportListCsv_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The extension is compared case-insensitively, so "list.CSV" passes and
                // "list.txt" is rejected with the same generic export error.
                return;
            }

            // Export list.
            Enabled = false;

            // The form is disabled before the progress window opens, and it is re-enabled only
            // after the result is shown. Show rather than ShowDialog keeps this method running so
            // it can poll the export below.
            var form = new ProgressBarForm(ProgressBarFormPresenter.DisplayType.WithCancel, ResourceString.ExportListCsv_ExportingNamesTitle, ResourceString.ExportListCsv_ExportingNamesText, false)
            {
                StartPosition = FormStartPosition.CenterParent
            };
            form.Show(this);

            // Sort data grid. (since ExportListCsv component is not able to access DataGridViewColumn.)
            var csvColumns = new List<ExportListCsv.CsvColumn>();

            // Column metadata is copied into plain CsvColumn objects. Hidden columns are still
            // passed on, with Visible set false.
            foreach (DataGridViewColumn column in DataGridViewVoiceDataList.Columns)
            {
                var c = new ExportListCsv.CsvColumn
                {
                    Index = column.DisplayIndex,
                    Name = column.Name,
                    Text = column.HeaderText,
                    Visible = column.Visible,
                };
                csvColumns.Add(c);
            }
            // Ordering by DisplayIndex makes the CSV follow the on-screen column order. If the
            // user dragged the third column to the front, it becomes the first CSV column.
            var columns = csvColumns.OrderBy(s => s.Index);

            var rows = new List<DataGridViewRow>();
            // omit hide row (filtered).
            foreach (DataGridViewRow row in DataGridViewVoiceDataList.Rows)
            {
                // Rows hidden by the grid filter are left out, so the file holds exactly the rows
                // the user can see.
                if (row.Visible == true)
                {
                    rows.Add(row);
                }
            }

            // Export csv file. (export background task.)
            ExportListCsv.Instance.ExportCsv(newFilePath, rows, columns);
            // Pressing cancel only sets CancelInstruction. The loop keeps polling until the
            // exporter reports IsRunning false, so the progress form is never closed while the
            // export is still active.
            while (ExportListCsv.Instance.IsRunning)
            {
                if (form.presenter.GetCancel())
                {
                    ExportListCsv.Instance.CancelInstruction = true;
                    // continue processing.
                }
                // The maximum is set on every pass because the exporter's total count can change
                // while it runs.
                form.presenter.SetProgressBarOnlyMaximum(ExportListCsv.Instance.ExportCsvTotalCount);
                form.presenter.SetProgressBarOnlyValue(ExportListCsv.Instance.ExportCsvCurrentCount);
                Application.DoEvents();
            }

            // Switching TopMost on and off raises the main form above other windows around the
            // closing of the progress window.
            TopMost = true;
            TopMost = false;
            form.Close();
            form.Dispose();
            TopMost = true;
            TopMost = false;

            // Show result.
            ExportListCsv.Instance.ShowResultDisplay(this);

            // The form is re-enabled only after the result display, so the user cannot start
            // another action while the outcome is still being reported.
            Enabled = true;
        }

        #endregion

        #region Event function

        /// <summary>
        /// Change the action to Pinned.
        /// </summary>
        /// <param name="initial">Initial processing</param>
        private void ChangePinned(bool initial = false)
        {
            // The handler is detached while item texts are rewritten, so these edits do not run
            // the folder-change logic. It is attached again at the end of the method.
            ComboBoxDownloadFolder.SelectedIndexChanged -= ComboBoxDownloadFolder_SelectedIndexChanged;

            var selectedPath = (string?)ComboBoxDownloadFolder.SelectedItem;
            if (initial)
            {
                DownloadFolderPinnedFlag = true;
            }
            else
            {
                // The call toggles the pin. A selected entry that already shows the pushpin prefix
                // becomes unpinned, and any other entry becomes pinned. An initial call always
                // pins.
                DownloadFolderPinnedFlag = !selectedPath.StartsWith(ResourceString.Pushpin + " ");
            }
            DownloadFolderPinnedIndex = ComboBoxDownloadFolder.SelectedIndex;

            // The prefix is removed from every item first, so at most one entry shows the pushpin
            // after this method runs.
            for (int i = 0; i < ComboBoxDownloadFolder.Items.Count; i++)
            {
                string? str = ComboBoxDownloadFolder.Items[i].ToString();
                if (str != null)
                {
                    ComboBoxDownloadFolder.Items[i] = str.Replace(ResourceString.Pushpin + " ", string.Empty);
                }
            }
            // The pinned folder is split into its parent and its last segment for storage. For
            // example, "C:\Data\Box1" becomes nextFolder "C:\Data" and nextFolderName "Box1".
            if (DownloadFolderPinnedFlag)
            {
                VmmApIniFileData.instance().folder.nextFolder = Path.GetDirectoryName((string)ComboBoxDownloadFolder.SelectedItem) ?? string.Empty;
                VmmApIniFileData.instance().folder.nextFolderName = Path.GetFileName((string)ComboBoxDownloadFolder.SelectedItem);

                ToolStripButtonPinned.Image = ResourceImage.Pin;
                ToolStripButtonPinned.ToolTipText = ResourceString.ClearFolderDefaults;
                // Only the selected entry gets the pushpin prefix back, using the index saved in
                // DownloadFolderPinnedIndex.
                ComboBoxDownloadFolder.Items[ComboBoxDownloadFolder.SelectedIndex] = ResourceString.Pushpin + " " + ComboBoxDownloadFolder.Items[ComboBoxDownloadFolder.SelectedIndex];

                // The two context-menu entries switch visibility: entry 1 is shown while a folder
                // is pinned, and entry 0 is shown while none is.
                ContextDownloadFolder.Items[0].Visible = false;
                ContextDownloadFolder.Items[1].Visible = true;
            }
            else
            {
                ToolStripButtonPinned.Image = ResourceImage.Unpin;
                ToolStripButtonPinned.ToolTipText = ResourceString.SetThisFolderAsDefault;

                ContextDownloadFolder.Items[0].Visible = true;
                ContextDownloadFolder.Items[1].Visible = false;

                // Unpinning clears both stored values, so no default folder is remembered.
                VmmApIniFileData.instance().folder.nextFolder = string.Empty;
                VmmApIniFileData.instance().folder.nextFolderName = string.Empty;
            }
            ComboBoxDownloadFolder.SelectedIndexChanged += ComboBoxDownloadFolder_SelectedIndexChanged;
        }

        /// <summary>
        /// Change the action to Pinned.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        private void ContextDownloadFolder_Click(object sender, EventArgs e)
        {
            // change the action to Pinned.
            ChangePinned(false);
        }

        /// <summary>
        /// To choice Download folder.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        /// <remarks>
        /// If it selects correctly, read files and folders 
        /// under the naisen and rusuroku folders and display the name in the left pane or
        /// display the list on the right pane.
        /// </remarks>
        private void ComboBoxDownloadFolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler removes itself for the whole run because SetFolderCombo and
            // AddFolderCombo below change the combo box and would otherwise call it again.
            ComboBoxDownloadFolder.SelectedIndexChanged -= ComboBoxDownloadFolder_SelectedIndexChanged;

            if (ComboBoxDownloadFolder.SelectedItem != null)
            {
                // Does not control login.

                // Initialize.
                CommonData.Instance.WaitSuspend(false);
                // The cancel flag is reset before any download starts here, so a cancel left over
                // from an earlier operation does not stop this one.
                CommonData.Instance.CancelFlgAd = 0;

                // Gets the selected download folder.
                string downloadFolder = (string)ComboBoxDownloadFolder.SelectedItem;
                // The pushpin prefix is display text only and is removed before the string is used
                // as a path.
                downloadFolder = downloadFolder.Replace(ResourceString.Pushpin + " ", string.Empty);

                // A missing folder is handled only after the combo box has finished its first fill
                // (ComboBoxDownloadFolderInitial false). During that first fill the missing path
                // passes through unchanged.
                if (!Directory.Exists(downloadFolder) && ComboBoxDownloadFolderInitial == false)
                {
                    // delete retired combobox items. (not found downloadFolder)

                    // Error Message, Not exist download target folder.
                    MessageBox.Show(ResourceString.Download_NotExist, ResourceString.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // select replace folder.

                    List<string> folderHistory = VmmApIniFileData.instance().disp.selFolder.ToList();

                    // A replacement folder is searched for. Each pass removes the missing path
                    // from the saved history, then tries the first combo entry, until an existing
                    // folder is found or the combo box is empty. folderHistory is a copy taken
                    // before the loop, so removing entries from selFolder does not disturb the
                    // foreach.
                    do
                    {
                        foreach (string s in folderHistory)
                        {
                            if (s == downloadFolder)
                            {
                                // The break after Remove means only the first matching history
                                // entry is removed on each pass.
                                VmmApIniFileData.instance().disp.selFolder.Remove(s);
                                break;
                            }
                        }

                        // With no entries left, the current folder is cleared in both the ini data
                        // and CommonData, and the search stops with an empty path.
                        if (ComboBoxDownloadFolder.Items.Count < 1)
                        {
                            downloadFolder = string.Empty;
                            VmmApIniFileData.instance().folder.folder = downloadFolder;
                            CommonData.Instance.CurrentFolder = downloadFolder;
                            break;
                        }
                        else
                        {
                            // The first entry becomes the next candidate after its pushpin prefix
                            // is removed. The do-while condition then checks whether that folder
                            // exists.
                            downloadFolder = (string)ComboBoxDownloadFolder.Items[0];
                            downloadFolder = downloadFolder.Replace(ResourceString.Pushpin + " ", string.Empty);
                            SetFolderCombo(ref ComboBoxDownloadFolder);
                        }
                    } while (Directory.Exists(downloadFolder) == false);
                }

                //update combo items,
                if (downloadFolder != string.Empty && ComboBoxDownloadFolderInitial == false)
                {
                    // Re-adding the chosen folder happens only for a real, non-empty path and
                    // outside the first fill.
                    AddFolderCombo(ref ComboBoxDownloadFolder, downloadFolder);

                    // automatic download if access to server.
                    if (CommonData.Instance.LoginStatus && DownloadManager.Instance.CheckDownloadTargetFolder(downloadFolder))
                    {
                        //download file.
                        DownloadFolder(downloadFolder);
                        // A download starts automatically only when the user is logged in and
                        // DownloadManager accepts the folder as a target. Its result is shown at
                        // once, before the views are rebuilt.
                        DownloadManager.Instance.ShowResultDisplay(this);
                    }
                }

                // display left box.
                DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);

                // update display.
                TreeViewSelectBox.SelectedNode = null;

                // The tree selection is cleared, together with the parent and node texts, so the
                // information list below is built for no selected node.
                ParentText = string.Empty;

                NodeText = string.Empty;

                // The saved display entries, DISP_NUM_MAX of them, are cleared only after the
                // first fill, so values restored at startup survive it.
                if (ComboBoxDownloadFolderInitial == false)
                {
                    for (int i = 0; i < VmmApIniFileData.DISP_INFO.DISP_NUM_MAX; i++)
                    {
                        VmmApIniFileData.instance().disp.disp[i] = string.Empty;
                    }
                }

                // Remove all information filters.
                DeleteFilterEdit();

                // -1 marks that no column has been sorted yet for the new folder.
                DataGridViewOldSortColumnIndex = -1;

                // display information.
                ChangeInformationList(TreeViewSelectBox.SelectedNode, true, true);

                // display copy and move box.
                ChangeCopyMoveMenu();

                // Target display.
                TextBoxSelectBox.Text = ResourceString.SelectLeftTree;

                // The cancel and execution flags are reset again after any automatic download, so
                // the next operation starts clean.
                CommonData.Instance.CancelFlgAd = 0;
                CommonData.Instance.SetExecFlgOh(false);
            }

            ComboBoxDownloadFolder.SelectedIndexChanged += ComboBoxDownloadFolder_SelectedIndexChanged;
        }

        /// <summary>
        /// To change copy and move box.
        /// </summary>
        private void ChangeCopyMoveMenu()
        {
            // clear all menu.
            DisplayMessage.Instance.ClearCopyMoveMenuItem(MenuFileCopy_Click, MenuFileMove_Click, ref ToolStripMenuItemCopyExtensionBox, ref ToolStripMenuItemCopyAnsweringMachineBox, ref ToolStripMenuItemMoveExtensionBox, ref ToolStripMenuItemMoveAnsweringMachineBox, ref ToolStripMenuItemCopyExtensionBoxOp, ref ToolStripMenuItemCopyAnsweringMachineBoxOp, ref ToolStripMenuItemMoveExtensionBoxOp, ref ToolStripMenuItemMoveAnsweringMachineBoxOp);
            // Both the main menus and the context menu are cleared first, so any early return
            // below leaves them empty instead of showing boxes from the previous folder.
            DisplayMessage.Instance.ClearCopyMoveContextMenuItem(MenuFileCopy_Click, MenuFileMove_Click, ref ContextCopyMoveMenuList);

            // Gets the selected download folder.
            if (ComboBoxDownloadFolder.SelectedItem != null)
            {
                // TrimStart with the pushpin characters removes any leading run of those
                // characters, and the second TrimStart removes the space after them.
                string folder = ((ComboBoxDownloadFolder.SelectedItem.ToString() ?? string.Empty).TrimStart(ResourceString.Pushpin.ToCharArray())).TrimStart();

                // An empty or missing folder leaves the menus cleared.
                if (folder == string.Empty || Directory.Exists(folder) == false)
                {
                    return;
                }

                // get folder list.

                List<string> naisenFolderList = new List<string>();
                List<string> rusurokuFolderList = new List<string>();
                List<string> naisenDisplayList = new List<string>();
                List<string> rusurokuDisplayList = new List<string>();

                // If either subfolder list cannot be read, both menus stay empty, even when the
                // other list was read.
                if (Library.Utility.Instance.GetAllFolderFromFolder(ref naisenFolderList, Path.Combine(folder, ResourceString.NaisenFolderName)) == false)
                {
                    return;
                }

                if (Library.Utility.Instance.GetAllFolderFromFolder(ref rusurokuFolderList, Path.Combine(folder, ResourceString.RusurokuFolderName)) == false)
                {
                    return;
                }

                // Menu entries show only the last path segment of each subfolder, for example
                // "Box1" for "...\Box1".
                foreach (string s in naisenFolderList)
                {
                    naisenDisplayList.Add(Path.GetFileName(s));
                }

                foreach (string s in rusurokuFolderList)
                {
                    rusurokuDisplayList.Add(Path.GetFileName(s));
                }

                // set copy and move menu
                DisplayMessage.Instance.SetCopyMoveMenuItem(naisenDisplayList, rusurokuDisplayList, MenuFileCopy_Click, MenuFileMove_Click, ref ToolStripMenuItemCopyExtensionBox, ref ToolStripMenuItemCopyAnsweringMachineBox, ref ToolStripMenuItemMoveExtensionBox, ref ToolStripMenuItemMoveAnsweringMachineBox, ref ToolStripMenuItemCopyExtensionBoxOp, ref ToolStripMenuItemCopyAnsweringMachineBoxOp, ref ToolStripMenuItemMoveExtensionBoxOp, ref ToolStripMenuItemMoveAnsweringMachineBoxOp);
                // The same two name lists fill the context menu as well, so both menus offer the
                // same destination boxes.
                DisplayMessage.Instance.SetCopyMoveContextMenuItem(naisenDisplayList, rusurokuDisplayList, MenuFileCopy_Click, MenuFileMove_Click, ref ContextCopyMoveMenuList);
            }
        }

        /// <summary>
        /// Run download.
        /// </summary>
        /// <param name="kind">Kind of download</param>
        private void RunDownload(RunDownloadKind kind)
        {
            // The form stays disabled through login, folder choice and download, and each exit
            // path sets Enabled back to true.
            Enabled = false;

            //if no-login, but open download attempt for login.
            if (CommonData.Instance.LoginStatus == false)
            {
                // A login attempt is made first. If it does not succeed, LoginStatus stays false,
                // the whole download is skipped and only the final Enabled = true runs.
                RunLogin(true);
            }

            if (CommonData.Instance.LoginStatus)
            {
                // Initialize.
                if (CommonData.Instance.CurrentFolder == string.Empty)
                {
                    // When no current folder is set, the user must choose one. Cancelling that
                    // choice re-enables the form and ends the method.
                    if (!SelectDownloadFolder())
                    {
                        Enabled = true;
                        return;
                    }
                }

                DialogResult ret = MessageBox.Show(Path.GetFileName(CommonData.Instance.CurrentFolder) + ResourceString.Download_Question, ResourceString.Download_Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Enabled is set false again after the confirmation box. On No, the form stays
                // disabled until the final line of the method.
                Enabled = false;
                if (ret == DialogResult.Yes)
                {
                    // Download from the Operation Center.
                    if (kind == RunDownloadKind.SelectedMessage)
                    {
                        // Visible selected rows are keyed by row index, so the list follows grid
                        // order whatever order SelectedRows returns them in. Row indexes are
                        // unique, so Add never meets a duplicate key.
                        SortedList<int, string> pathByRowIndex = new SortedList<int, string>();
                        foreach (DataGridViewRow row in DataGridViewVoiceDataList.SelectedRows)
                        {
                            // omit hide row (filtered).
                            if(row.Visible == true)
                            {
                                pathByRowIndex.Add(row.Index, (string)row.Cells["FullPath"].Value);
                            }
                        }
                        List<string> downloadFileList = pathByRowIndex.Values.ToList();

                        // download from server, display window.
                        var form = new ProgressBarForm(ProgressBarFormPresenter.DisplayType.WithCancel, ResourceString.Download_DownloadingTitle, ResourceString.Download_DownloadingMsgFile, true)
                        {
                            StartPosition = FormStartPosition.CenterParent
                        };
                        form.Show(this);
                        // DwnDatFile downloads only the paths in the list. The loop below then
                        // waits for it to finish.
                        DownloadManager.Instance.DwnDatFile(downloadFileList);

                        // A cancel sets CancelFlg to 1 but does not leave the loop. The progress
                        // window closes only when DownloadManager reports IsRunning false.
                        while (DownloadManager.Instance.IsRunning)
                        {
                            if (form.presenter.GetCancel())
                            {
                                CommonData.Instance.CancelFlg = 1;
                                // continue processing.
                            }
                            form.presenter.SetProgressBarOnlyMaximum(DownloadManager.Instance.DownloadTotalCount);
                            form.presenter.SetProgressBarOnlyValue(DownloadManager.Instance.DownloadCurrentCount);
                            Application.DoEvents();
                        }

                        // TopMost is toggled as in the export, so the main form stays in front as
                        // the progress window closes.
                        TopMost = true;
                        TopMost = false;
                        form.Close();
                        form.Dispose();

                        // Show result.
                        DownloadManager.Instance.ShowResultDisplay(this);
                    }
                    // Download SystemResponse
                    else if (kind == RunDownloadKind.SystemResponseMessage)
                    {
                        // Initialize.
                        DownloadManager.Instance.DwnComp = false;

                        // download type
                        DownloadManager.DownloadKind type = DownloadManager.DownloadKind.VoiceInfo;

                        // file download from server, display window.
                        var form = new ProgressBarForm(ProgressBarFormPresenter.DisplayType.WithCancel, ResourceString.Download_DownloadingTitle, ResourceString.Download_DownloadingMsgFile, true)
                        {
                            StartPosition = FormStartPosition.CenterParent
                        };
                        form.Show(this);
                        // DwnComp was reset to false before this call, so the completion message
                        // below depends only on this download.
                        DownloadManager.Instance.GetFileOutou(type);

                        while (DownloadManager.Instance.IsRunning)
                        {
                            if (form.presenter.GetCancel())
                            {
                                CommonData.Instance.CancelFlg = 1;
                                // continue processing.
                            }
                            form.presenter.SetProgressBarOnlyMaximum(DownloadManager.Instance.DownloadTotalCount);
                            form.presenter.SetProgressBarOnlyValue(DownloadManager.Instance.DownloadCurrentCount);
                            Application.DoEvents();
                        }

                        TopMost = true;
                        TopMost = false;
                        form.Close();
                        form.Dispose();

                        // Show result.
                        DownloadManager.Instance.ShowResultDisplay(this);

                        // Show complete
                        if (DownloadManager.Instance.DwnComp)
                        {
                            // When DwnComp stays false, for example after a cancel or failure,
                            // only the result display from ShowResultDisplay is shown.
                            MessageBox.Show(ResourceString.Download_DownloadComplete, ResourceString.Download_Complete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    // other download.
                    else
                    {
                        // Initialize.
                        DownloadManager.Instance.DwnComp = false;

                        // download type
                        DownloadManager.DownloadKind type = DownloadManager.DownloadKind.Info;

                        // Initialize.
                        DownloadManager.Instance.DwnComp = false;

                        // InformationAndVoiceMessage maps to VoiceInfo. Any other kind that
                        // reaches this branch keeps the Info default.
                        switch (kind)
                        {
                            case RunDownloadKind.InformationOnly:
                                type = DownloadManager.DownloadKind.Info;
                                break;
                            case RunDownloadKind.InformationAndVoiceMessage:
                                type = DownloadManager.DownloadKind.VoiceInfo;
                                break;
                        }

                        // file download from server, display window.
                        var form = new ProgressBarForm(ProgressBarFormPresenter.DisplayType.WithCancel, ResourceString.Download_DownloadingTitle, ResourceString.Download_DownloadingMsgFile, true)
                        {
                            StartPosition = FormStartPosition.CenterParent
                        };
                        form.Show(this);
                        // GetFile receives the download type chosen above, and progress is shown
                        // with the same polling loop as the other branches.
                        DownloadManager.Instance.GetFile(type);

                        while (DownloadManager.Instance.IsRunning)
                        {
                            if (form.presenter.GetCancel())
                            {
                                CommonData.Instance.CancelFlg = 1;
                                // continue processing.
                            }
                            form.presenter.SetProgressBarOnlyMaximum(DownloadManager.Instance.DownloadTotalCount);
                            form.presenter.SetProgressBarOnlyValue(DownloadManager.Instance.DownloadCurrentCount);
                            Application.DoEvents();
                        }

                        TopMost = true;
                        TopMost = false;
                        form.Close();
                        form.Dispose();

                        // Show result.
                        DownloadManager.Instance.ShowResultDisplay(this);

                        // Show complete
                        if (DownloadManager.Instance.DwnComp)
                        {

                            // If the total number of files exceeds the maximum, offer to move the folder.

                            int totalFileCount = DisplayMessage.Instance.GetTotalFileCount(string.Empty);              // Let’s count how many files 

                            // A total file count equal to MaxFolderMoveCount still gets the plain
                            // completion message. One file more replaces that message with the
                            // offer to move the data into a new folder.
                            if (totalFileCount <= MaxFolderMoveCount)
                            {
                                MessageBox.Show(ResourceString.Download_DownloadComplete, ResourceString.Download_Complete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                // The destination name is made before the question, so the
                                // question can show the folder name the data would move to.
                                string pathFolderDst = FolderDataMove.MakeDstFldName(false);

                                if (MessageBox.Show(string.Format(ResourceString.FolderMove_MaxConfirmMsg, Path.GetFileName(pathFolderDst)), ResourceString.FolderMove_ConfirmTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // To display progress bar.
                                    var moveProgressForm = new ProgressBarForm(ProgressBarFormPresenter.DisplayType.Normal, ResourceString.FolderMove_MovingTitle, ResourceString.FolderMove_MovingMsg, false)
                                    {
                                        StartPosition = FormStartPosition.CenterParent
                                    };
                                    // This progress form uses the Normal type, and the loop below
                                    // never checks for cancel, so a folder move always runs until
                                    // it ends.
                                    moveProgressForm.Show(this);

                                    // move folder.
                                    FolderDataMove folderDataMove = new FolderDataMove
                                    {
                                        ParentForm = this
                                    };
                                    // FolderMove starts the move, and IsRunning is polled in the
                                    // loop below until it ends.
                                    folderDataMove.FolderMove(pathFolderDst, false);

                                    while (folderDataMove.IsRunning)
                                    {
                                        moveProgressForm.presenter.SetProgressBarOnlyMaximum(folderDataMove.FolderMoveTotalCount);
                                        moveProgressForm.presenter.SetProgressBarOnlyValue(folderDataMove.FolderMoveCurrentCount);
                                        Application.DoEvents();
                                    }

                                    moveProgressForm.Close();
                                    moveProgressForm.Dispose();

                                    var resultFolderMove = folderDataMove.FolderMoveResult;

                                    // A result of 0 reports success and less than or equal to -2
                                    // reports failure. A result of -1 or above 0 shows no message.
                                    if (resultFolderMove == 0)
                                    {
                                        MessageBox.Show(string.Format(ResourceString.FolderMove_CompleteMsg, Path.GetFileName(pathFolderDst)), ResourceString.FolderMove_CompleteTitle);
                                    }
                                    else if (resultFolderMove <= -2)
                                    {
                                        MessageBox.Show(ResourceString.FolderMove_Failed, ResourceString.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }
                        }
                    }

                    // A purpose to read user information and incidental services updates.
                    UpdateLoginView();

                    // Display left box.
                    DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);
                    // These views are rebuilt whichever download branch ran, so the tree, menus
                    // and list show the files just downloaded. When the confirmation is declined
                    // they are left as they were.
                    ChangeCopyMoveMenu();
                    ChangeDeleteContextMenu();

                    // The list is rebuilt for whatever node the freshly built tree has selected.
                    ChangeInformationList(TreeViewSelectBox.SelectedNode, true, true);
                }
            }

            Enabled = true;
        }

        /// <summary>
        /// To show self message (copy or move).
        /// </summary>
        /// <param name="copyFlag">Copy yes/no.</param>
        /// <param name="info">Copy or move destination box information.</param>
        private void RunCopyMessage(bool copyFlag, object info)
        {
            // A copy or move needs a destination box, a selected source box other than the system
            // response box, and a selected download folder. Without any of these the method
            // returns without a message.
            if (info == null)
            {
                return;
            }

            if (TextBoxSelectBox.Text == string.Empty)
            {
                return;
            }

            if (TextBoxSelectBox.Text == ResourceString.SystemResponseMessage)
            {
                return;
            }

            // Gets the selected download folder.
            if (ComboBoxDownloadFolder.SelectedItem == null)
            {
                return;
            }
            // The pushpin prefix is removed in the same way as in ChangeCopyMoveMenu, so a pinned
            // folder resolves to its real path.
            string mainFolder = ((ComboBoxDownloadFolder.SelectedItem.ToString() ?? string.Empty).TrimStart(ResourceString.Pushpin.ToCharArray())).TrimStart();

            // Login no needed.

            int driveResult = 0;
            if (mainFolder != string.Empty)
            {
                driveResult = 0;
                // The drive holding the folder is checked before the folder itself, and a failed
                // check ends the method.
                if (!Library.Utility.Instance.ChkDriveSetPath(mainFolder, true, ref driveResult, false))
                {
                    return;
                }
            }

            // Folder not found.
            if (mainFolder == string.Empty || Directory.Exists(mainFolder) == false)
            {
                return;
            }

            var boxInfo = (DisplayMessage.CopyMoveBoxInfo)info;
            // Ans destinations are found under the rusuroku folder. Every other type goes under
            // the naisen folder.
            if (boxInfo.EaType == DisplayMessage.ExtAnsType.Ans)
            {
                mainFolder = Path.Combine(mainFolder, ResourceString.RusurokuFolderName);
            }
            else
            {
                mainFolder = Path.Combine(mainFolder, ResourceString.NaisenFolderName);
            }

            // Destination box folder.
            string copyTargetPath = Path.Combine(mainFolder, boxInfo.BoxName);
            // The destination box folder must already exist, because this method never creates it.
            if (Directory.Exists(copyTargetPath) == false)
            {
                return;
            }

            // Check drive.
            driveResult = 0;
            // The drive check is repeated on the box root before any file is touched.
            if (!Library.Utility.Instance.ChkDriveSetPath(mainFolder, true, ref driveResult, false))
            {
                return;
            }


            // To get the path of the copy destination.
            using (var copyMessageData = new CopyMessageData())
            {
                // Nothing happens unless the user confirms. Using disposes copyMessageData on
                // every path out of this block.
                if (copyMessageData.ShowComfirm(this, copyFlag, boxInfo.DisplayText) == DialogResult.Yes)
                {
                    // disable button.
                    Enabled = false;

                    // To display progress bar.
                    string operationName = copyFlag ? ResourceString.Copy : ResourceString.Move;
                    var form = new ProgressBarForm(ProgressBarFormPresenter.DisplayType.WithCancel, string.Format(ResourceString.CopyMessage_ProgressBarTitle, operationName), string.Format(ResourceString.CopyMessage_ProgressBarText, operationName), false)
                    {
                        StartPosition = FormStartPosition.CenterParent
                    };

                    // get target files.
                    var pathByRowIndex = new SortedList<int, string>();
                    // Targets are gathered in row order from visible selected rows only, the same
                    // way as for a selected-message download.
                    foreach (DataGridViewRow row in DataGridViewVoiceDataList.SelectedRows)
                    {
                        // omit hide row (filtered).
                        if(row.Visible == true)
                        {
                            pathByRowIndex.Add(row.Index, (string)row.Cells["FullPath"].Value);
                        }
                    }
                    var targetFiles = pathByRowIndex.Values.ToList();

                    // When PreCheck fails, the progress form is never shown, but it is still
                    // closed and disposed below and the result display still runs.
                    if (copyMessageData.PreCheck(copyFlag, targetFiles) == false)
                    {
                        // Do not perform processing. (COPY or MOVE).
                        // continue processing.
                    }
                    else
                    {
                        // Copy or Move file copy or move.
                        form.Show(this);
                        copyMessageData.CopyFileToSpecifiedFolder(copyFlag, targetFiles, copyTargetPath);

                        // The loop polls the copy job and also acts for it. A cancel press sets
                        // CancelInstruction and the loop keeps waiting for IsRunning to turn
                        // false.
                        while (copyMessageData.IsRunning)
                        {
                            if (form.presenter.GetCancel())
                            {
                                copyMessageData.CancelInstruction = true;
                                // continue processing.
                            }
                            form.presenter.SetProgressBarOnlyMaximum(copyMessageData.CopyTotalCount);
                            form.presenter.SetProgressBarOnlyValue(copyMessageData.CopyCurrentCount);

                            // When the job raises DisplayOverwrite, a modal overwrite dialog is
                            // shown from this loop. The user's choice goes into
                            // SelectOverwriteType, and the flag is cleared so the next conflict
                            // can raise it again.
                            if (copyMessageData.DisplayOverwrite == true)
                            {
                                // Display Overwrite Dialog
                                using (OverwriteConfirmForm ovForm = new OverwriteConfirmForm())
                                {
                                    ovForm.presenter.SetWindowTitle(ResourceString.CopyMessage_OverwriteConfirmTitle);
                                    ovForm.presenter.SetDisplayMessage(string.Format(ResourceString.CopyMessage_OverwriteConfirmText, copyMessageData.OverwriteFileName));
                                    ovForm.ShowDialog(this);
                                    copyMessageData.SelectOverwriteType = ovForm.presenter.GetResult();
                                    copyMessageData.DisplayOverwrite = false;
                                }
                            }
                            Application.DoEvents();
                        }
                    }

                    // To delete the display prog (copy or move).
                    TopMost = true;
                    // The main form is raised again before the progress window closes, as after
                    // the export and downloads.
                    TopMost = false;
                    form.Close();
                    form.Dispose();

                    // Show copy or move result.
                    copyMessageData.ShowResultDisplay(this, copyFlag);

                    // The form is re-enabled before the tree and list are rebuilt, so copied or
                    // moved files appear in the refreshed views.
                    Enabled = true;

                    // Display left box.
                    DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);
                    // The list is rebuilt for whatever node the freshly built tree has selected.
                    ChangeInformationList(TreeViewSelectBox.SelectedNode, true, true);
                }
            }
        }

        /// <summary>
        /// 本体のみを消去
        /// </summary>
        private void EraseMainDeviceOnly()
        {
            // Each of the three erase actions calls RunDeleteMessage with its own DeleteType. This
            // one passes MainDeviceOnly.
            RunDeleteMessage(DeleteMessageData.DeleteType.MainDeviceOnly);
        }

        /// <summary>
        /// 本体およびパソコンを消す
        /// </summary>
        private void EraseMainDeviceAndPc()
        {
            // MainDeviceAndPc is passed here.
            RunDeleteMessage(DeleteMessageData.DeleteType.MainDeviceAndPc);
        }

        /// <summary>
        /// パソコンのみを消去
        /// </summary>
        private void ErasePcOnly()
        {
            // PcOnly is passed here.
            RunDeleteMessage(DeleteMessageData.DeleteType.PcOnly);
        }
        #endregion
    }
}
