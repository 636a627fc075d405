/*
 * Implements the message-list commands of the main window: deleting, filtering, playing, marking,
 * adding and uploading messages, keeping the download-folder history combo in order, and shutting
 * down when the form closes. Most of these methods work on the selected, visible rows of
 * DataGridViewVoiceDataList and read them through named cells such as FullPath, Deleted, Mark,
 * Play and FileStatusInfo. Delete, add and upload each start work on a helper object, disable the
 * form and poll the helper's IsRunning flag while pumping Application.DoEvents to drive a progress
 * form. Each then shows the result and refreshes the grid. Filters first test whether any row
 * matches before hiding rows, and folder history is kept in VmmApIniFileData.disp.selFolder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VMMAP.Library;
using VMMAP.Models;
using VMMAP.Properties;

namespace VMMAP
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Perform message deletion
        /// </summary>
        /// <param name="deleteType">Type to delete</param>
        private void RunDeleteMessage(DeleteMessageData.DeleteType deleteType)
        {
            // Without a selected download folder there is no destination for the delete, so
            // nothing happens; the same holds when the box text below is empty.
            if (ComboBoxDownloadFolder.SelectedItem == null)
            {
                return;
            }
            // Combo entries can carry a pushpin prefix from SetFolderCombo; TrimStart strips any
            // leading pushpin characters and then the space that follows, so a pinned and an
            // unpinned entry give the same folder path.
            var downloadFolder = (ComboBoxDownloadFolder.SelectedItem.ToString() ?? "").TrimStart(ResourceString.Pushpin.ToCharArray()).TrimStart();
            if (TextBoxSelectBox.Text == "")
            {
                return;
            }
            // ChkDrive reports through this ref value; it is only passed along here, and a false
            // return ends the command before any confirmation is shown.
            var driveResult = 0;
            // Drive connection check
            if (!Utility.Instance.ChkDrive(String.Empty, true, ref driveResult, false))
            {
                return;
            }
            using (var deleteMessage = new DeleteMessageData())
            {
                // Confirmation screen display
                if (deleteMessage.ShowComfirm(this) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The form stays disabled while the delete runs, so the DoEvents loop below
                    // cannot start a second command.
                    this.Enabled = false;
                    var progressBar = new ProgressBarForm(ProgressBarFormPresenter.DisplayType.Normal, ResourceString.DeleteMessage_ProgressBarTitle, ResourceString.DeleteMessage_ProgressBarText, false);
                    progressBar.StartPosition = FormStartPosition.CenterParent;
                    // Deletion process info creation
                    DeleteMessageData.MessageType messageType = DeleteMessageData.MessageType.Voice;
                    // The message type comes from comparing the selected box text with the
                    // system-response resource string; any other text counts as a voice message.
                    if (TextBoxSelectBox.Text == ResourceString.SystemResponseMessage)
                    {
                        messageType = DeleteMessageData.MessageType.SystemResponse;
                    }
                    // A SortedList keyed by row index passes the paths in grid order whatever
                    // order the rows were selected in; hidden rows, those removed by a filter, are
                    // skipped even if still selected.
                    SortedList<int, string> pathByRowIndex = new();
                    foreach (DataGridViewRow row in DataGridViewVoiceDataList.SelectedRows)
                    {
                        if (row.Visible)
                        {
                            pathByRowIndex.Add(row.Index, (string)row.Cells["FullPath"].Value);
                        }
                    }
                    var fullPathList = pathByRowIndex.Values.ToList();
                    // File removal from save destination: process start
                    if (deleteMessage.PreCheck(messageType, deleteType, fullPathList))
                    {
                        progressBar.Show(this);
                        // TrimEnd plus the appended backslash gives exactly one trailing
                        // separator, so "C:\Data" and "C:\Data\" both become "C:\Data\".
                        deleteMessage.DeleteMessageDataFiles(messageType, deleteType, fullPathList, downloadFolder.TrimEnd('\\') + "\\");
                        // During message file deletion process
                        while (deleteMessage.IsRunning)
                        {
                            // The maximum is set again on every pass because the total count is
                            // read live from the delete object while its work is still running.
                            progressBar.presenter.SetProgressBarOnlyMaximum(deleteMessage.DeleteTotalCount);
                            progressBar.presenter.SetProgressBarOnlyValue(deleteMessage.DeleteCurrentCount);
                            Application.DoEvents();
                        }
                    }
                    // Change display
                    this.TopMost = true;
                    // Setting TopMost on and then off brings the main form back to the front after
                    // the progress form closes.
                    this.TopMost = false;
                    // The progress form is closed and disposed even when PreCheck refused the
                    // delete and it was never shown.
                    progressBar.Close();
                    progressBar.Dispose();
                    // Deletion process result display
                    deleteMessage.ShowResultDisplay(this);
                    this.Enabled = true;

                    //  During connection, auto update (Treatment start)
                    UpdateLoginView();
                    // Get message information
                    DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);
                    // Display modification
                    ChangeInformationList(TreeViewSelectBox.SelectedNode, true, true);
                    // During connection, auto update (Treatment end)
                }
            }
        }

        /// <summary>
        /// Filter: all cancel
        /// </summary>
        private void FilterSettingCancellation()
        {
            // The recording-message grid and the system-response grid each keep their own model,
            // FilterFindInfo or FilterFindInfoS, so clearing only resets the one now on display.
            if (RecordingInformationListFlag == RecordingInformationType.RecordingMessage)
            {
                var filter = new FilterSettingFormModel();
                FilterFindInfo = filter;
                // A freshly built model is stored as the current find settings and applied with
                // settingFlg true, so no current cell is set while rows are shown again.
                _ = FilterSetDataGridViewVoiceDataList(filter, true);
                DeleteFilterEdit();
            }
            else
            {
                var filter = new FilterSettingSysResFormModel();
                FilterFindInfoS = filter;
                FilterSetDataGridViewVoiceDataListS(filter);
                DeleteFilterEdit();
            }
        }

        /// <summary>
        /// Filter: undownloaded only
        /// </summary>
        private void FilterSettingUndownloadedOnly()
        {
            // Only recording messages have a download state; in the system-response view this
            // command does nothing.
            if (RecordingInformationListFlag == RecordingInformationType.RecordingMessage)
            {
                FilterSettingFormModel filter = new FilterSettingFormModel();
                filter.fVoiceData = true;
                // In CheckFilter, iVoiceDataYes 1 matches only rows whose Deleted cell parses to
                // 0.
                filter.iVoiceDataYes = 1;
                FilterFindInfo = filter;
                _ = FilterSetDataGridViewVoiceDataList(filter, true);
            }
        }

        /// <summary>
        /// Filter: unplayed only filter
        /// </summary>
        private void FilterSettingUnplayedOnly()
        {
            if (RecordingInformationListFlag == RecordingInformationType.RecordingMessage)
            {
                FilterSettingFormModel filter = new FilterSettingFormModel();
                filter.fPlayPc = true;
                // With fPlayPcPlayed false, CheckFilter keeps only rows whose Play cell is still
                // DBNull, which SelectedItemPlay replaces with a check image once a row is played.
                filter.fPlayPcPlayed = false;
                FilterFindInfo = filter;
                _ = FilterSetDataGridViewVoiceDataList(filter, true);
            }
        }

        /// <summary>
        /// Voice data filter
        /// </summary>
        /// <param name="model">Filter information</param>
        /// <param name="settingFlg">Filter setting display flag</param>
        /// <returns>Results</returns>
        private bool FilterSetDataGridViewVoiceDataList(FilterSettingFormModel model, bool settingFlg)
        {
            // The first pass only finds out whether at least one row matches, so a filter that
            // matches nothing never leaves the grid with every row hidden.
            bool ret = false;

            // Initial display settings
            foreach (DataGridViewRow item in this.DataGridViewVoiceDataList.Rows)
            {
                // Filtering result
                if (this.CheckFilter(item, model))
                {
                    // Determine if there is any row
                    ret = true;
                }
            }

            // Determine if there is any row
            if (!ret)
            {
                // No processing if no corresponding row exists
                MessageBox.Show(ResourceString.Filter_NoFind, ResourceString.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // Remove cell selection
                this.DataGridViewVoiceDataList.CurrentCell = null;
                // The column index comes from the last entry in SelectedColumns, and stays 0 when
                // no column is selected; it picks the cell used as the current cell.
                var columnIndex = 0;
                foreach (var r in DataGridViewVoiceDataList.SelectedColumns)
                {
                    columnIndex = ((DataGridViewColumn)r).Index;
                }
                // Clear all filtering
                foreach (DataGridViewRow item in this.DataGridViewVoiceDataList.Rows)
                {
                    item.Visible = true;
                    // With settingFlg false the current cell goes to the first row in the grid; a
                    // filter applied from the settings side leaves it cleared.
                    if (!settingFlg && this.DataGridViewVoiceDataList.CurrentCell == null)
                    {
                        DataGridViewVoiceDataList.CurrentCell = item.Cells[columnIndex];
                    }
                }
                // Disable filter flag
                FilterSettingFlag = false;

                //  Set display information text
                DisplayMessage.Instance.SetGridStatus(ref this.DataGridViewVoiceDataList);
                DisplayMessage.Instance.SetStatusMessage(ref this.DataGridViewVoiceDataList, ref this.ToolStripStatusLabelGuidance, this.ParentText);

                // Returning false tells the caller the filter was not applied and every row is
                // visible again.
                return false;
            }

            // Mono cannot hide the row at the currency manager's position: move it onto a match first.
            ShowMatchingRowsAndMovePosition(r => CheckFilter(r, model));

            // Remove cell selection
            this.DataGridViewVoiceDataList.CurrentCell = null;

            //  Selected column get
            var index = 0;
            // As in the no-match branch, the last selected column picks the cell used as the
            // current cell.
            foreach (var r in DataGridViewVoiceDataList.SelectedColumns)
            {
                index = ((DataGridViewColumn)r).Index;
            }
            // Filter
            foreach (DataGridViewRow item in this.DataGridViewVoiceDataList.Rows)
            {
                // Unfiltered
                if (this.CheckFilter(item, model))
                {
                    // Determine if there is any row
                    ret = true;

                    // With settingFlg false, the current cell goes to the first matching row in
                    // grid order, since it is set only while CurrentCell is still null.
                    item.Visible = true;
                    if (!settingFlg && this.DataGridViewVoiceDataList.CurrentCell == null)
                    {
                        DataGridViewVoiceDataList.CurrentCell = item.Cells[index];
                    }
                }
                else
                {
                    // Filtered
                    item.Visible = false;
                }
            }
            // Enable filter flag
            FilterSettingFlag = true;
            // Save filter information
            FilterNowFindInfo = model.ShallowCopy();

            //  Set display information text
            DisplayMessage.Instance.SetGridStatus(ref this.DataGridViewVoiceDataList);
            DisplayMessage.Instance.SetStatusMessage(ref this.DataGridViewVoiceDataList, ref this.ToolStripStatusLabelGuidance, this.ParentText);

            // The applied settings are kept through model.ShallowCopy() as FilterNowFindInfo, and
            // true reports that at least one row is still visible.
            return true;
        }

        /// <summary>
        /// Check per column whether filter condition matches
        /// </summary>
        /// <param name="item">DataGridViewの行</param>
        /// <param name="model">フィルター情報</param>
        /// <returns>一致結果</returns>
        private bool CheckFilter(DataGridViewRow item, FilterSettingFormModel model)
        {
            // Every criterion starts as a non-match and becomes a match either when its flag is
            // off or when the row passes its test; the row is kept only if all twelve match.
            bool ret = false;

            bool mchFromTo = false;
            bool mchMark = false;
            bool mchPlayMain = false;
            bool mchPlayPc = false;
            bool mchVoiceData = false;
            bool mchProtect = false;
            bool mchBoxName = false;
            bool mchBoxNumber = false;
            bool mchPartnerName = false;
            bool mchPartnerNumber = false;
            bool mchMemo = false;
            bool mchTitle = false;

            if (model.fDate == false)
            {
                mchFromTo = true;
            }
            else
            {
                // Both bounds and the row's time are cut to year, month and day in one fixed-width
                // format, so ordinal string order equals date order and the range includes both
                // end days whatever their times. A recording made late on the To day still passes.
                string dtFrom = model.dateTimeFrom.ToString("yyyy/MM/dd");
                string dtTo = model.dateTimeTo.ToString("yyyy/MM/dd");
                // DateTime.Parse throws if RecordingDatetime does not hold parseable text, so
                // filtering by date needs every row to carry a date string.
                DateTime dt = DateTime.Parse((string)item.Cells["RecordingDatetime"].Value);
                string cdt = dt.ToString("yyyy/MM/dd");
                if (string.Compare(cdt, dtFrom) >= 0 && string.Compare(cdt, dtTo) <= 0)
                {
                    mchFromTo = true;
                }
            }

            // A single space in Mark means marked, as set by SetUnsetMark; fMarkYes true keeps
            // marked rows and false keeps unmarked ones.
            if (!model.fMark || model.fMarkYes == ((string)item.Cells["Mark"].Value == " "))
            {
                mchMark = true;
            }

            //  Not downloaded, only downloaded regardless of storage location
            if (model.fPlayMainDevice == false
                || model.fPlayMainDevicePlayed == ((string)item.Cells["Deleted"].Value == "1"
                                                    || (string)item.Cells["Deleted"].Value == "7"))
            {
                // When fPlayMainDevicePlayed is true, only rows with Deleted "1" or "7" match;
                // when it is false, every other Deleted value matches.
                mchPlayMain = true;
            }

            // A Play cell holding anything but DBNull counts as played on the PC.
            if (model.fPlayPc == false
                || model.fPlayPcPlayed == (item.Cells["Play"].Value != System.DBNull.Value))
            {
                mchPlayPc = true;
            }
            if (model.fVoiceData == false)
            {
                mchVoiceData = true;
            }
            else
            {
                // The int.Parse calls throw if Deleted is not numeric text. An iVoiceDataYes value
                // other than 0, 1 or 2 leaves this criterion unmatched, so every row is filtered
                // out.
                if (model.iVoiceDataYes == 0)
                {
                    // Downloaded
                    if (int.Parse((string)item.Cells["Deleted"].Value) == 1 || int.Parse((string)item.Cells["Deleted"].Value) == 2
                        || int.Parse((string)item.Cells["Deleted"].Value) == 3 || int.Parse((string)item.Cells["Deleted"].Value) == 7)
                    {
                        // Deletion flag: 1, 2, 3 or 7 is downloaded
                        mchVoiceData = true;
                    }
                }
                else if (model.iVoiceDataYes == 1)
                {
                    //  Undownloaded
                    if (int.Parse((string)item.Cells["Deleted"].Value) == 0)
                    {
                        // Deletion flag:  0 is undownloaded
                        mchVoiceData = true;
                    }
                }
                else if (model.iVoiceDataYes == 2)
                {
                    // Already deleted
                    if (int.Parse((string)item.Cells["Deleted"].Value) == 3 || int.Parse((string)item.Cells["Deleted"].Value) == 7)
                    {
                        // Deletion flag: 3 or 7 is already deleted
                        mchVoiceData = true;
                    }
                }
            }

            // As with Play, a Protection cell holding anything but DBNull counts as protected.
            if (model.fProtection == false
                || model.fProtectionYes == (item.Cells["Protection"].Value != System.DBNull.Value))
            {
                mchProtect = true;
            }

            if (model.fBoxNumber == false)
            {
                mchBoxNumber = true;
            }
            else
            {
                // The box number is a prefix match, so filter text "12" also keeps boxes "120" and
                // "1234".
                if (((string)item.Cells["BoxNumber"].Value).StartsWith(model.sBoxNumber))
                {
                    mchBoxNumber = true;
                }
            }

            if (model.fBoxName == false)
            {
                mchBoxName = true;
            }
            else
            {
                String FilterText = model.sBoxName;
                // Name, memo and title matching is left to Utility.FindWithWildCard, with the
                // filter text as the pattern and the cell text as the target.
                if (Utility.FindWithWildCard((string)item.Cells["BoxName"].Value, FilterText))
                {
                    mchBoxName = true;
                }
            }

            if (model.fPartnerNumber == false)
            {
                mchPartnerNumber = true;
            }
            else
            {
                // This prefix test uses ordinal comparison, so characters are compared by code
                // value only.
                if (((string)item.Cells["PartnerNumber"].Value).StartsWith(model.sPartnerNumber, StringComparison.Ordinal))
                {
                    mchPartnerNumber = true;
                }
            }

            if (model.fPartnerName == false)
            {
                mchPartnerName = true;
            }
            else
            {
                String FilterText = model.sPartnerName;
                if (Utility.FindWithWildCard((string)item.Cells["PartnerName"].Value, FilterText))
                {
                    mchPartnerName = true;
                }
            }

            if (model.fMemo == false)
            {
                mchMemo = true;
            }
            else
            {
                String FilterText = model.sMemo;
                if (Utility.FindWithWildCard((string)item.Cells["Memo"].Value, FilterText))
                {
                    mchMemo = true;
                }
            }

            if (model.fTitle == false)
            {
                mchTitle = true;
            }
            else
            {
                String FilterText = model.sTitle;
                if (Utility.FindWithWildCard((string)item.Cells["Title"].Value, FilterText))
                {
                    mchTitle = true;
                }
            }

            // Judgment per filter data item
            if (mchFromTo == false || mchMark == false || mchPlayMain == false || mchPlayPc == false || mchVoiceData == false
                || mchProtect == false || mchBoxName == false || mchBoxNumber == false
                || mchPartnerName == false || mchPartnerNumber == false || mchMemo == false || mchTitle == false)
            {
                // Filtered
                ret = false;
            }
            else
            {
                // Unfiltered
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// System response message filter
        /// </summary>
        /// <param name="model">Filter information</param>
        /// <returns>Results</returns>
        private bool FilterSetDataGridViewVoiceDataListS(FilterSettingSysResFormModel model)
        {
            // Works like FilterSetDataGridViewVoiceDataList but with the three system-response
            // criteria. It never places the current cell and updates only the status message, not
            // the grid status.
            bool ret = false;

            // Initial display settings
            foreach (DataGridViewRow item in this.DataGridViewVoiceDataList.Rows)
            {
                // Filter result
                if (this.CheckFilterS(item, model))
                {
                    // Determine if there is any row
                    ret = true;
                }
            }

            // Determine if there is any row
            if (!ret)
            {
                // No processing if no corresponding row exists
                MessageBox.Show(ResourceString.Filter_NoFind, ResourceString.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // Remove cell selection
                this.DataGridViewVoiceDataList.CurrentCell = null;
                // Clear all filtering
                foreach (DataGridViewRow item in this.DataGridViewVoiceDataList.Rows)
                {
                    // With no match every row is shown again and the current cell stays cleared;
                    // FilterNowFindInfoS keeps its earlier value.
                    item.Visible = true;
                }
                // Disable filter flag
                FilterSettingFlag = false;

                // Set display information text
                DisplayMessage.Instance.SetStatusMessage(ref this.DataGridViewVoiceDataList, ref this.ToolStripStatusLabelGuidance, this.ParentText);

                return false;
            }

            // Mono cannot hide the row at the currency manager's position: move it onto a match first.
            ShowMatchingRowsAndMovePosition(r => CheckFilterS(r, model));

            // Remove cell selection
            this.DataGridViewVoiceDataList.CurrentCell = null;

            // Filter
            foreach (DataGridViewRow item in this.DataGridViewVoiceDataList.Rows)
            {
                // Unfiltered
                if (this.CheckFilterS(item, model))
                {
                    // Determine if there is any row
                    ret = true;
                    // Matching rows are shown and all others hidden; the saved settings go to
                    // FilterNowFindInfoS, kept apart from the recording-message filter.
                    item.Visible = true;
                }
                else
                {
                    // Filtered
                    item.Visible = false;
                }
            }
            // Enable filter flag
            FilterSettingFlag = true;
            // Save filter information
            FilterNowFindInfoS = model.ShallowCopy();

            // Set display information text
            DisplayMessage.Instance.SetStatusMessage(ref this.DataGridViewVoiceDataList, ref this.ToolStripStatusLabelGuidance, this.ParentText);

            return true;
        }

        /// <summary>
        /// Column-by-column check whether filter condition matches (system response message)
        /// </summary>
        /// <param name="item">DataGridView row</param>
        /// <param name="model">Filter information</param>
        /// <returns>Results</returns>
        private bool CheckFilterS(DataGridViewRow item, FilterSettingSysResFormModel model)
        {
            // A row passes only when all three criteria match, and each matches when its flag is
            // off.
            bool ret = false;
            bool mchMark = false;
            bool mchUpload = false;
            bool mchMessageName = false;

            if (!model.fMark || model.fMarkYes == ((string)item.Cells["Mark"].Value == " "))
            {
                mchMark = true;
            }

            // A non-DBNull Upload cell counts as uploaded, tested the same way as Play and
            // Protection in CheckFilter.
            if (!model.fUpload || (model.fUploadYes == (item.Cells["Upload"].Value != System.DBNull.Value)))
            {
                mchUpload = true;
            }

            if (model.fMessageName == false)
            {
                mchMessageName = true;
            }
            else
            {
                String FilterText = model.sMessageName;
                // The message name is matched by Utility.FindWithWildCard, like the text fields of
                // the recording filter.
                if (Utility.FindWithWildCard((string)item.Cells["MessageName"].Value, FilterText))
                {
                    mchMessageName = true;
                }
            }

            // Judgment per filter data item
            if (mchMark == false || mchUpload == false || mchMessageName == false)
            {
                // Filter out
                ret = false;
            }
            else
            {
                // Unfiltered
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Playback processing
        /// </summary>
        private void SelectedItemPlay()
        {
            // Whether .aac files open in Windows Media Player
            bool aacOpensInMediaPlayer = AudioCtrl.Instance.AssocAacIsWindowsMediaPlayer();

            // Get selected rows
            SortedList<int, string> pathByRowIndex = new SortedList<int, string>();

            // Check all active voice data files for playback
            foreach (DataGridViewRow item in this.DataGridViewVoiceDataList.SelectedRows)
            {
                // Only visible targets
                if (item.Visible)
                {
                    // A row is queued only when its file exists and, for recording messages, its
                    // Deleted value marks the file as downloaded.
                    bool playable = false;
                    String fullpath = (string)item.Cells["FullPath"].Value;

                    // Drive connection check
                    var driveResult = 0;
                    // Empty system-response slots have no path; net48's GetDirectoryName throws on ""
                    String folder = fullpath == "" ? null : Path.GetDirectoryName(fullpath);
                    // A row with an empty path skips the drive check and is never playable,
                    // because File.Exists is false for an empty string.
                    if (folder != null)
                    {
                        if (!Utility.Instance.ChkDriveSetPath(folder, true, ref driveResult, false))
                        {
                            // One failed drive check ends the whole command, so rows already
                            // queued are not played either.
                            return;
                        }
                    }
                    // Play only when above conditions are met
                    if (RecordingInformationListFlag == RecordingInformationType.RecordingMessage)
                    {
                        // Voice data file selected
                        if (File.Exists(fullpath) &&
                            ((string)item.Cells["Deleted"].Value == "1" ||
                            (string)item.Cells["Deleted"].Value == "2" ||
                            (string)item.Cells["Deleted"].Value == "3" || 
                            (string)item.Cells["Deleted"].Value == "7"))
                        {
                            playable = true;
                        }
                    }
                    else
                    {
                        //  System response message selected
                        if (File.Exists(fullpath))
                        {
                            playable = true;
                        }
                    }
                    if (playable)
                    {
                        // Keying by row index plays the files in grid order, whatever order they
                        // were selected in.
                        pathByRowIndex.Add(item.Index, fullpath);
                    }
                }
            }

            if (pathByRowIndex.Values.Count > 0)
            {
                // Recording message
                if (RecordingInformationListFlag == RecordingInformationType.RecordingMessage)
                {
                    // Playback processing
                    //  Only the first file is marked as played unless the aac association is Windows Media Player
                    var singleRun = true;
                    foreach (String fullpath in pathByRowIndex.Values)
                    {
                        if (aacOpensInMediaPlayer || singleRun)
                        {
                            singleRun = false;
                            //  Get file status information
                            foreach (DataGridViewRow item in this.DataGridViewVoiceDataList.SelectedRows)
                            {
                                if (!item.Visible)
                                {
                                    // Mismatch goes to next
                                    continue;
                                }
                                // The queue keeps only paths, so the row for each path is found
                                // again among the selected, visible rows by comparing FullPath.
                                if ((string)item.Cells["FullPath"].Value != fullpath)
                                {
                                    // Mismatch goes to next
                                    continue;
                                }
                                // Host IF: Update playback flag
                                FileStatusInfo curFileStatusInfo = (FileStatusInfo)item.Cells["FileStatusInfo"].Value;
                                if (curFileStatusInfo == null)
                                {
                                    // A row without status info is left unmarked, and the search
                                    // for that path stops.
                                    break;
                                }
                                curFileStatusInfo.file_info.sts_bPlay = 1;
                                FileManager fm = new();
                                // The play flag is written back through FileManager and the
                                // updated struct is stored in the cell again, so the grid and the
                                // stored status agree.
                                _ = fm.UpdateInfo(fullpath, ref curFileStatusInfo);
                                item.Cells["FileStatusInfo"].Value = curFileStatusInfo;
                                // Display modification
                                item.Cells["Play"].Value = DisplayMessage.Instance.CheckedImg;
                                break;
                            }
                        }
                    }
                }
                // Execute association
                AudioCtrl.Instance.PlayAacFile(pathByRowIndex.Values);

                // Recording message
                if (RecordingInformationListFlag == RecordingInformationType.RecordingMessage)
                {
                    // Update message play progress display
                    DisplayMessage.Instance.SetGridStatus(ref this.DataGridViewVoiceDataList);
                }
            }
        }

        /// <summary>
        /// Set/Unset (mark) (special storage)
        /// </summary>
        private void SetUnsetMark()
        {
            // Get selected rows
            foreach (DataGridViewRow item in this.DataGridViewVoiceDataList.SelectedRows)
            {
                // Only visible targets
                if (item.Visible)
                {
                    // Columns with text for mark display
                    if ((string)item.Cells["Mark"].Value == " ")
                    {
                        // Change from set to unset
                        item.Cells["Mark"].Value = "";
                    }
                    else
                    {
                        // Change from unset to set
                        item.Cells["Mark"].Value = " ";
                    }
                    // Own FileStatusInfo operation
                    if (item.Cells["FileStatusInfo"].Value != System.DBNull.Value)
                    {
                        // Rows whose FileStatusInfo cell is DBNull change only the grid mark;
                        // their stored status is not touched.
                        FileStatusInfo curFileStatusInfo = (FileStatusInfo)item.Cells["FileStatusInfo"].Value;
                        string fullpath = (string)item.Cells["FullPath"].Value;

                        // sts_bFlg is toggled in step with the mark column (any nonzero byte shows
                        // as marked) and written back through FileManager, so the stored status
                        // follows the grid.
                        if (curFileStatusInfo.file_info.sts_bFlg != 0)
                        {
                            curFileStatusInfo.file_info.sts_bFlg = 0;
                        }
                        else
                        {
                            curFileStatusInfo.file_info.sts_bFlg = 1;
                        }
                        // Update file status information
                        FileManager fm = new();
                        _ = fm.UpdateInfo(fullpath, ref curFileStatusInfo);
                        // The struct is read from the cell, changed, written through FileManager
                        // and put back in the cell, so the next toggle starts from the updated
                        // flag.
                        item.Cells["FileStatusInfo"].Value = curFileStatusInfo;
                    }
                }
            }

            // Change display
            ChangeInformationList(TreeViewSelectBox.SelectedNode, false, true);

            //  Set display information text
            if (RecordingInformationListFlag == RecordingInformationType.SystemResponseMessage)
            {
                DisplayMessage.Instance.SetGridStatusS(ref this.DataGridViewVoiceDataList);
            }
            else
            {
                DisplayMessage.Instance.SetGridStatus(ref this.DataGridViewVoiceDataList);
            }
        }
        /// <summary>
        /// Add/update storage destination list combo box (folder)
        /// </summary>
        /// <param name="cmb">Combo box</param>
        public void SetFolderCombo(ref ComboBox cmb)
        {
            // Clear combo box
            cmb.Items.Clear();

            // Get registered list
            var regList = new List<String>();
            var folderCount = 0;
            // Only the first run of history entries is used: entry 0 is kept even if empty, then
            // reading stops at the first empty entry. History "C:\A", "C:\B", "", "C:\C" gives
            // "C:\A" and "C:\B".
            foreach (var item in (VmmApIniFileData.instance().disp.selFolder))
            {
                // Check from the top of the folder history
                if (folderCount == 0)
                {
                    // Number 0 is registered as is
                    regList.Add(item);
                }
                else
                {
                    // Add continuous item numbers only
                    if (item == "")
                    {
                        break;
                    }
                    regList.Add(item);
                }
                // folderCount is not incremented for the empty entry that stops the loop, so it
                // always equals regList.Count.
                folderCount++;
            }
            // Maximum folder history size
            if (folderCount > VmmApIniFileData.DISP_INFO.SEL_FOLDER_MAX)
            {
                // Everything past SEL_FOLDER_MAX is dropped: with 3 entries and a maximum of 2,
                // RemoveRange(2, 1) removes the third.
                regList.RemoveRange(VmmApIniFileData.DISP_INFO.SEL_FOLDER_MAX, folderCount - VmmApIniFileData.DISP_INFO.SEL_FOLDER_MAX);
            }

            // List again
            foreach (var item in regList)
            {
                // Registered item
                cmb.Items.Add(item);
            }

            // Select item at the beginning
            if (cmb.Items.Count > 0)
            {
                cmb.SelectedIndex = 0;
                // The pushpin prefix is removed so that the stored folder and CurrentFolder hold a
                // plain path.
                string? folder = (cmb.SelectedItem ?? "").ToString();
                folder = folder.Replace(ResourceString.Pushpin + " ", "");
                // Save last selected folder (a first start has no folder; net48's GetDirectoryName throws on "")
                VmmApIniFileData.instance().folder.folder = folder == "" ? "" : Path.GetDirectoryName(folder) ?? "";
                // Current folder storage
                CommonData.Instance.CurrentFolder = folder;
                // The delete context menu is refreshed only when at least one folder is listed.
                ChangeDeleteContextMenu();
            }
            // The button and menu start in the unpinned state and switch only if the pin matches
            // the first entry below.
            ToolStripButtonPinned.Image = ResourceImage.Unpin;
            ToolStripButtonPinned.ToolTipText = ResourceString.SetThisFolderAsDefault;
            ContextDownloadFolder.Items[0].Visible = true;
            ContextDownloadFolder.Items[1].Visible = false;

            // Pinning (placing stored "Next Folder" at the beginning)
            var pinPath = Path.Combine(VmmApIniFileData.instance().folder.nextFolder, VmmApIniFileData.instance().folder.nextFolderName);
            if (pinPath == String.Empty)
            {
                return;
            }
            // Search item matching pin to place at the beginning
            for (int index = 0; index < ComboBoxDownloadFolder.Items.Count; index++)
            {
                var item = ComboBoxDownloadFolder.Items[index].ToString();
                if (item != null)
                {
                    if (item == pinPath)
                    {
                        // The pinned button state shows only when the pinned folder is the
                        // selected first entry; a match further down is still prefixed but leaves
                        // the button unpinned.
                        if (index == 0)
                        {
                            // Show the pinned state
                            ToolStripButtonPinned.Image = ResourceImage.Pin;
                            ToolStripButtonPinned.ToolTipText = ResourceString.ClearFolderDefaults;
                            ContextDownloadFolder.Items[0].Visible = false;
                            ContextDownloadFolder.Items[1].Visible = true;
                        }
                        // Mark the entry as pinned
                        ComboBoxDownloadFolder.Items[index] = ResourceString.Pushpin + " " + pinPath;
                    }
                }
            }
        }
        /// <summary>
        /// Add/update storage destination list combo box (folder)
        /// </summary>
        /// <param name="cmb">Combo box</param>
        /// <param name="addPath">Add target path</param>
        public void AddFolderCombo(ref ComboBox cmb, String addPath)
        {
            // Delete same folder
            VmmApIniFileData.instance().disp.selFolder.Remove(addPath);
            // Both the plain and the pushpinned form are removed so the folder never appears
            // twice; List.Remove drops only the first occurrence of each.
            VmmApIniFileData.instance().disp.selFolder.Remove(ResourceString.Pushpin + " " + addPath);

            // Insert new folder
            VmmApIniFileData.instance().disp.selFolder.Insert(0, addPath);
            // An empty entry would cut the list short in SetFolderCombo, so one is removed once a
            // real path is first. History "", "C:\A" plus "C:\B" becomes "C:\B", "C:\A" instead of
            // showing only "C:\B".
            if (VmmApIniFileData.instance().disp.selFolder[0] != String.Empty)
            {
                VmmApIniFileData.instance().disp.selFolder.Remove(string.Empty);
            }

            // Property update
            SetFolderCombo(ref cmb);
        }

        /// <summary>
        /// Add message
        /// </summary>
        private void AddMessage()
        {
            // No processing when no voice data is selected
            if (DataGridViewVoiceDataList.SelectedRows.Count <= 0)
            {
                // Only the first selected row is used; any other selected rows are ignored.
                return;
            }

            var driveResult = 0;
            // Drive connection check
            if (!Utility.Instance.ChkDrive(VmmApIniFileData.instance().folder.folder, true, ref driveResult, false))
            {
                return;
            }

            // Get path
            var fullpath = string.Empty;
            var no = (string)DataGridViewVoiceDataList.SelectedRows[0].Cells["No"].Value;
            // int.Parse throws unless the No cell holds numeric text; the number appears only in
            // the overwrite question, while the raw string goes to the add process.
            var messageNumber = int.Parse(no);
            if (DataGridViewVoiceDataList.SelectedRows[0].Cells["FullPath"].Value != null)
            {
                fullpath = (string)DataGridViewVoiceDataList.SelectedRows[0].Cells["FullPath"].Value;
            }

            // A non-empty path means the slot already holds a message; after confirmation that
            // path goes to AddMessage as the file to replace, and an empty string means a new add.
            var alreadyFullpath = "";
            // Overwrite process for existing message
            if (fullpath != string.Empty)
            {
                if (MessageBox.Show(string.Format(ResourceString.AddMessage_OverWriteQuestion, messageNumber),
                            ResourceString.AddMessage_Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    return;
                }
                alreadyFullpath = fullpath;
            }

            // File selection
            //-----
            // Last selected folder
            var lastFolder = VmmApIniFileData.instance().codec.sysAddFolder;
            // With no folder saved, the dialog starts in My Documents.
            if (lastFolder == string.Empty)
            {
                lastFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            // The dialog reopens when a network file is chosen and the user answers No; Cancel
            // ends the command, while a confirmed network file or a local one leaves the loop.
            while (true)
            {
                OpenFileDialogCommon.Title = "ファイルを開く";
                OpenFileDialogCommon.Filter = "aacファイル|*.aac";
                OpenFileDialogCommon.FileName = "";
                OpenFileDialogCommon.InitialDirectory = lastFolder;
                if (OpenFileDialogCommon.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                var path = OpenFileDialogCommon.FileName;

                // Special case check for network destinations
                if (Utility.PathIsNetworkPath(path))
                {
                    if (MessageBox.Show(ResourceString.AddMessage_ConfirmNetworkFolderText,
                        ResourceString.AddMessage_ConfirmDrive, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
            //-----
            // Save last selection
            VmmApIniFileData.instance().codec.sysAddFolder = Path.GetDirectoryName(OpenFileDialogCommon.FileName) ?? "";

            // Change display
            this.Enabled = false;
            var progressBar = new ProgressBarForm(ProgressBarFormPresenter.DisplayType.WithCancel, ResourceString.AddMessage_AddingTitle, ResourceString.AddMessage_AddingMsg, false);
            progressBar.StartPosition = FormStartPosition.CenterParent;
            progressBar.Show(this);
            // Start addition process
            AddUploadMessage.Instance.AddMessage(OpenFileDialogCommon.FileName, no, alreadyFullpath);
            // During execution
            while (AddUploadMessage.Instance.IsRunning)
            {
                // When cancel button pressed
                if (progressBar.presenter.GetCancel())
                {
                    // Cancel only sets CancelFlg; the loop keeps polling until the add process
                    // itself stops running.
                    AddUploadMessage.Instance.CancelFlg = 1;
                }
                progressBar.presenter.SetProgressBarOnlyMaximum(AddUploadMessage.Instance.AddUploadTotalCount);
                progressBar.presenter.SetProgressBarOnlyValue(AddUploadMessage.Instance.AddUploadCurrentCount);
                Application.DoEvents();
            }
            // Change display
            this.TopMost = true;
            // Setting TopMost on and then off brings the main form back to the front after the
            // progress form closes.
            this.TopMost = false;
            progressBar.Close();
            progressBar.Dispose();


            // Completion display
            AddUploadMessage.Instance.ShowResultDisplay(this);
            this.Enabled = true;

            // Change display
            // Duration
            if (AddUploadMessage.Instance.AddFileStatusInfo != null)
            {
                // The row is updated only when the add process leaves AddFileStatusInfo set, and
                // the values it produced are copied into the first selected row.
                DataGridViewVoiceDataList.SelectedRows[0].Cells["Length"].Value = AddUploadMessage.Instance.AddLength;
                // File name
                DataGridViewVoiceDataList.SelectedRows[0].Cells["FileName"].Value = AddUploadMessage.Instance.AddFileName;
                // Full path
                DataGridViewVoiceDataList.SelectedRows[0].Cells["FullPath"].Value = AddUploadMessage.Instance.AddFullPath;
                // File status information
                DataGridViewVoiceDataList.SelectedRows[0].Cells["FileStatusInfo"].Value = AddUploadMessage.Instance.AddFileStatusInfo;
                // Change display
                ChangeInformationList(TreeViewSelectBox.SelectedNode, false, true);
                // Menu states are recomputed because the slot now holds a file, and the completion
                // message is shown only on this path.
                SetMenuEnabled();
                MessageBox.Show(ResourceString.AddMessage_CompleteMsg,
                            ResourceString.AddMessage_Complete, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Upload to main device
        /// </summary>
        private void UploadToMainDevice()
        {
            // Processing when not connected
            if (!CommonData.Instance.LoginStatus)
            {
                // Login process (communication process for login)
                RunLogin(false);
            }

            // Connection processing
            if (CommonData.Instance.LoginStatus)
            {
                // Check execution key
                if (MessageBox.Show(ResourceString.UploadMessage_ConfirmMsg,
                    ResourceString.UploadMessage_ConfirmTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // Get selected rows
                SortedList<int, (string, FileStatusInfo)> valueList = new SortedList<int, (string, FileStatusInfo)>();
                foreach (DataGridViewRow item in this.DataGridViewVoiceDataList.SelectedRows)
                {
                    // Only visible targets
                    if (item.Visible)
                    {
                        // Exclude those with unregistered host information
                        if (item.Cells["FileStatusInfo"].Value != System.DBNull.Value)
                        {
                            // Keying by row index keeps grid order, and splitting into two lists
                            // below keeps each path at the same index as its status.
                            valueList.Add(item.Index, ((string)item.Cells["FullPath"].Value, (FileStatusInfo)item.Cells["FileStatusInfo"].Value));
                        }
                    }
                }

                // Create file information now
                var fullpathList = new List<String>();
                var fileStatusList = new List<FileStatusInfo>();
                foreach (var value in valueList.Values)
                {
                    fullpathList.Add(value.Item1);
                    fileStatusList.Add(value.Item2);
                }

                // Change display
                var progressBar = new ProgressBarForm(ProgressBarFormPresenter.DisplayType.WithCancel, ResourceString.UploadMessage_UploadingTitle, ResourceString.UploadMessage_UploadingMsg, false);
                progressBar.StartPosition = FormStartPosition.CenterParent;
                progressBar.Show(this);
                this.Enabled = false;

                // Upload processing start
                AddUploadMessage.Instance.UploadMessage(fullpathList, fileStatusList);
                // During upload process
                while (AddUploadMessage.Instance.IsRunning)
                {
                    // When cancel button pressed
                    if (progressBar.presenter.GetCancel())
                    {
                        // Cancel is signalled both to the upload helper and to the shared
                        // CommonData flag; the loop still waits for IsRunning to fall.
                        AddUploadMessage.Instance.CancelFlg = 1;
                        CommonData.Instance.CancelFlg = 1;
                    }
                    progressBar.presenter.SetProgressBarOnlyMaximum(AddUploadMessage.Instance.AddUploadTotalCount);
                    progressBar.presenter.SetProgressBarOnlyValue(AddUploadMessage.Instance.AddUploadCurrentCount);
                    Application.DoEvents();
                }

                // Change display
                this.TopMost = true;
                this.TopMost = false;
                progressBar.Close();
                progressBar.Dispose();
                // TopMost is switched on and off again after the progress form is disposed so the
                // main form ends up in front.
                this.TopMost = true;
                this.TopMost = false;

                // Completion display
                AddUploadMessage.Instance.ShowResultDisplay(this);
                this.Enabled = true;

                // Change display
                ChangeInformationList(TreeViewSelectBox.SelectedNode, false, true);
            }
        }

        /// <summary>
        /// Form termination process
        /// </summary>
        private void FormClosedProcess()
        {
            // Stop the always-download thread
            AlwaysDownload.Instance.Stop();
            // Wait for thread to close
            while (AlwaysDownload.Instance.GetRunStatus() != AlwaysDownload.RunningStatus.Stop)
            {
                // The thread may be waiting on Invoke to update this window, so messages are processed.
                Application.DoEvents();
            }
            // Connection processing
            if (CommonData.Instance.LoginStatus)
            {
                // Logout process
                RunLogout();
            }

        }
    }
}
