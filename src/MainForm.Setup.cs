/*
 * Builds the main window. The constructor tags the copy/move context items, restores the saved
 * window bounds and playback volume, and wires grid and toolbar events. Work that needs the form
 * on screen, such as loading folder data, starting the backup timer and always-on download, waits
 * for the Shown event. The grid handlers keep column order and visibility in the ini disp lists,
 * rebuild grid columns to match a bound DataTable, and blank image cells that have no data. The
 * remaining methods manage the custom-box tree nodes and delete menus, enable menu items
 * recursively, and handle login and logout with the status label and menu refresh.
 */
using VMMAP.Comm;
using VMMAP.Controls;
using VMMAP.Library;
using VMMAP.Models;
using VMMAP.Properties;

namespace VMMAP
{
    public partial class MainForm : Form
    {
        //ダウンロード後にフォルダ移動を提案するファイル数の上限
        private const int MaxFolderMoveCount = 20000;

        //選択中ノードの親の名称・ノードの名称
        private string ParentText = "";
        private string NodeText = "";

        //一覧に表示中の情報の種類
        private RecordingInformationType RecordingInformationListFlag = RecordingInformationType.None;

        //一覧の再作成中（列の表示位置の変更を保存しない）
        private bool ColumnDisplayIndexChanging = false;

        //起動時のダウンロードフォルダ設定中
        private bool ComboBoxDownloadFolderInitial = true;

        //一覧のソート情報（-1:ソートなし）
        private int DataGridViewOldSortColumnIndex = -1;
        private SortOrder DataGridViewOldSortOrder = SortOrder.None;

        //ダウンロードフォルダのピン止め
        private bool DownloadFolderPinnedFlag = false;
        private int DownloadFolderPinnedIndex = -1;

        //表示フィルタ（録音メッセージ）
        private bool FilterSettingFlag = false;
        private FilterSettingFormModel FilterFindInfo = null;
        private FilterSettingFormModel FilterNowFindInfo = null;
        private FilterSettingFormModel FilterEditFindInfo = null;

        //表示フィルタ（システム応答メッセージ）
        private FilterSettingSysResFormModel FilterFindInfoS = null;
        private FilterSettingSysResFormModel FilterNowFindInfoS = null;
        private FilterSettingSysResFormModel FilterEditFindInfoS = null;

        //一覧の右クリックメニューのコピー先・移動先（Tagに操作の種類）
        private List<ToolStripMenuItem> ContextCopyMoveMenuList = new List<ToolStripMenuItem>();

        //アイコンの説明
        private RecordInformationTooltip recordInformationTooltip = new RecordInformationTooltip();

        /// <summary>
        /// 画面表示済み（一覧の読み込みは表示後に行う）
        /// </summary>
        public bool AfterFormShown { get; set; } = false;

        /// <summary>
        /// InitializeComponent must run first because every later step touches designer-created
        /// controls, and DisplayMessage gets this form as its parent before any list is built.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            DisplayMessage.Instance.ParentForm = this;

            // Each copy/move context item carries its operation type in Tag, so the operation can
            // be read back from the item itself. The same four items are then collected in
            // ContextCopyMoveMenuList.
            ContextRcCopyExtensionBox.Tag = DisplayMessage.CopyMoveOperationType.ContextCopyNaisen;
            ContextRcCopyAnsweringMachineBox.Tag = DisplayMessage.CopyMoveOperationType.ContextCopyRusuroku;
            ContextRcMoveExtensionBox.Tag = DisplayMessage.CopyMoveOperationType.ContextMoveNaisen;
            ContextRcMoveAnsweringMachineBox.Tag = DisplayMessage.CopyMoveOperationType.ContextMoveRusuroku;
            ContextCopyMoveMenuList.Add(ContextRcCopyExtensionBox);
            ContextCopyMoveMenuList.Add(ContextRcCopyAnsweringMachineBox);
            ContextCopyMoveMenuList.Add(ContextRcMoveExtensionBox);
            ContextCopyMoveMenuList.Add(ContextRcMoveAnsweringMachineBox);

            SetContextMenuRecInfo();

            recordInformationTooltip.SetTooltipControl(DataGridViewVoiceDataList);

            //前回のウィンドウ位置・サイズ
            var window = VmmApIniFileData.instance().window;
            // Saved bounds are used only when left and top are not the invalid marker and width
            // and height come out positive. For example, left 100 and right 900 give a width of
            // 800. StartPosition is set to Manual so the form keeps the assigned Bounds instead of
            // choosing its own location.
            if (window.left != window.invalid && window.top != window.invalid && window.right > window.left && window.bottom > window.top)
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = new Rectangle(window.left, window.top, window.right - window.left, window.bottom - window.top);
            }

            //再生音量の設定（起動時の音量は終了時に戻す）
            var volume = VmmApIniFileData.instance().volume;
            // The current system volume and mute state are read into AudioCtrl's Volume and Mute
            // properties before SetVolume and SetMute overwrite them. Reading them afterwards
            // would capture the new values instead.
            if (volume.change)
            {
                AudioCtrl.Instance.Volume = AudioCtrl.Instance.GetVolume();
                AudioCtrl.Instance.Mute = AudioCtrl.Instance.GetMute();
                AudioCtrl.Instance.SetVolume(volume.volume);
                AudioCtrl.Instance.SetMute(volume.mute);
            }

            Shown += MainForm_Shown;
            FormClosed += MainForm_FormClosed;
            DataGridViewVoiceDataList.SelectionChanged += DataGridViewVoiceDataList_SelectionChanged;
            DataGridViewVoiceDataList.ColumnHeaderMouseClick += DataGridViewVoiceDataList_ColumnHeaderMouseClick;
            DataGridViewVoiceDataList.ColumnWidthChanged += DataGridViewVoiceDataList_ColumnWidthChanged;
            DataGridViewVoiceDataList.ColumnDisplayIndexChanged += DataGridViewVoiceDataList_ColumnDisplayIndexChanged;
            DataGridViewVoiceDataList.DataSourceChanged += DataGridViewVoiceDataList_DataSourceChanged;
            DataGridViewVoiceDataList.CellFormatting += DataGridViewVoiceDataList_CellFormatting;
            // The toolbar buttons call their helpers through lambdas, and the bool result of
            // SelectDownloadFolder is discarded here.
            ToolStripButtonSelectDownloadFolder.Click += (sender, e) => SelectDownloadFolder();
            ToolStripButtonPinned.Click += ContextDownloadFolder_Click;
            ToolStripButtonUpdateDisplayDsp.Click += (sender, e) => UpdateCurrentViewByAd();
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Set before anything else so code checking AfterFormShown sees the form as shown.
            // Folder data and the copy/move menu are then built before the login display refreshes
            // the menu state.
            AfterFormShown = true;
            SetInitFolderData();
            ChangeCopyMoveMenu();
            UpdateLoginView();

            //自動バックアップ（予定日時がなければ次の予定を決める）と常時ダウンロードの開始
            if (VmmApIniFileData.instance().backup.yoteibi == string.Empty)
            {
                AutoBackup.Instance.SetYoteibi();
            }
            // The backup timer is given this form before StartTimer is called, and always-on
            // download is started last with the same form.
            AutoBackup.Instance.BakUpTmRun = true;
            CommonData.Instance.autoBackupTimer.SetFormInstance(this);
            CommonData.Instance.autoBackupTimer.StartTimer();
            AlwaysDownload.Instance.Start(this);
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            //ウィンドウ位置・サイズを保存
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            // Right and Bottom are stored rather than width and height, which matches how the
            // constructor rebuilds the rectangle. When the window is minimized or maximized,
            // RestoreBounds supplies the normal-state rectangle.
            var window = VmmApIniFileData.instance().window;
            window.left = bounds.Left;
            window.top = bounds.Top;
            window.right = bounds.Right;
            window.bottom = bounds.Bottom;

            // Runs after the bounds are copied into the shared ini data.
            FormClosedProcess();
        }

        private void DataGridViewVoiceDataList_SelectionChanged(object sender, EventArgs e)
        {
            SetMenuEnabled();
        }

        private void DataGridViewVoiceDataList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks sort only in the recording-message list; other lists ignore them.
            if (RecordingInformationListFlag == RecordingInformationType.RecordingMessage)
            {
                DataGridViewSortRows(e.ColumnIndex, true);
            }
        }

        private void DataGridViewVoiceDataList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // While the list is being rebuilt, width changes are not saved, so widths set during a
            // rebuild are not stored as user settings. The bool argument tells SaveColumnWidth
            // whether the system-response list is shown.
            if (!ColumnDisplayIndexChanging)
            {
                DisplayMessage.Instance.SaveColumnWidth(ref DataGridViewVoiceDataList, RecordingInformationListFlag == RecordingInformationType.SystemResponseMessage, true);
            }
        }

        /// <summary>
        /// 一覧の列を表の全列から順に作る。Monoは byte[] の列（画像）を自動生成しないため、
        /// 列の位置がずれないように、表の列と一致しないときは全列を作り直して再バインドする
        /// </summary>
        private void DataGridViewVoiceDataList_DataSourceChanged(object sender, EventArgs e)
        {
            var grid = DataGridViewVoiceDataList;
            // The method returns early in three cases: it is already rebinding, the source is not
            // a DataTable, or the grid's DataPropertyName sequence already equals the table's
            // column names in order. For example, table columns A,B,C against grid columns A,C
            // cause a rebuild.
            if (gridColumnsRebinding || !(grid.DataSource is System.Data.DataTable table)
                || table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName).SequenceEqual(grid.Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName)))
            {
                return;
            }
            // The flag is set before DataSource is changed, because setting it to null and back
            // raises this event again, and the early return stops that recursion.
            gridColumnsRebinding = true;
            grid.DataSource = null;
            grid.Columns.Clear();
            foreach (System.Data.DataColumn dataColumn in table.Columns)
            {
                // byte[] columns become image columns and every other type becomes a text column.
                // ValueType is copied from the table so formatting sees the table's type.
                DataGridViewColumn column = dataColumn.DataType == typeof(byte[]) ? new DataGridViewImageColumn() : new DataGridViewTextBoxColumn();
                column.Name = dataColumn.ColumnName;
                column.DataPropertyName = dataColumn.ColumnName;
                column.HeaderText = dataColumn.ColumnName;
                column.ValueType = dataColumn.DataType;
                grid.Columns.Add(column);
            }
            grid.DataSource = table;
            gridColumnsRebinding = false;
        }

        /// <summary>
        /// True only between the start of a rebuild in DataGridViewVoiceDataList_DataSourceChanged
        /// and the reassignment of DataSource.
        /// </summary>
        private bool gridColumnsRebinding = false;

        /// <summary>
        /// 画像なし（DBNull）の画像セルは空で表示する（Monoは DBNull を画像に変換できず、null には×印を描く）
        /// </summary>
        private void DataGridViewVoiceDataList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Applies only to image columns; setting FormattingApplied stops the grid from
            // converting the value any further.
            if ((e.Value == null || e.Value == DBNull.Value) && DataGridViewVoiceDataList.Columns[e.ColumnIndex] is DataGridViewImageColumn)
            {
                e.Value = emptyCellImage;
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// One blank 1×1 bitmap, created with the form, is shared by every empty image cell.
        /// </summary>
        private readonly Bitmap emptyCellImage = new Bitmap(1, 1);

        /// <summary>
        /// 列の表示順の変更を保存する（表示する列の順と表示しない列）
        /// </summary>
        private void DataGridViewVoiceDataList_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Skipped during list rebuilds and for any list other than recording messages, so only
            // user changes to that list reach the ini data.
            if (ColumnDisplayIndexChanging || RecordingInformationListFlag != RecordingInformationType.RecordingMessage)
            {
                return;
            }
            // Only columns whose Index is below COLUM_NUM_MAX are taken, ordered by on-screen
            // position. Visible ones go to disp.colum and hidden ones to disp.delColum, each as
            // the ini name converted from its header text.
            var columns = DataGridViewVoiceDataList.Columns.Cast<DataGridViewColumn>().Where(c => c.Index < VmmApIniFileData.DISP_INFO.COLUM_NUM_MAX).OrderBy(c => c.DisplayIndex).ToList();
            var disp = VmmApIniFileData.instance().disp;
            disp.colum = columns.Where(c => c.Visible).Select(c => DisplayMessage.ConvHeaderToIni(c.HeaderText)).ToList();
            disp.delColum = columns.Where(c => !c.Visible).Select(c => DisplayMessage.ConvHeaderToIni(c.HeaderText)).ToList();
            // Both lists are padded with empty strings up to COLUM_NUM_MAX. If it were 10 with 7
            // visible and 3 hidden columns, colum would get 3 empty entries and delColum 7.
            while (disp.colum.Count < VmmApIniFileData.DISP_INFO.COLUM_NUM_MAX)
            {
                disp.colum.Add(string.Empty);
            }
            while (disp.delColum.Count < VmmApIniFileData.DISP_INFO.COLUM_NUM_MAX)
            {
                disp.delColum.Add(string.Empty);
            }
        }

        /// <summary>
        /// Shows the rows that match a filter and moves the currency manager's position to the first of
        /// them. Mono refuses to hide the row at that position (CurrentCell = null does not move it) and
        /// moves the position off a hidden row, so the matches are shown before the position is set.
        /// </summary>
        private void ShowMatchingRowsAndMovePosition(Func<DataGridViewRow, bool> matches)
        {
            // Matching rows are copied into a list before Visible is changed. The currency
            // position is then moved to the grid index of the first match.
            var rows = DataGridViewVoiceDataList.Rows.Cast<DataGridViewRow>().Where(matches).ToList();
            rows.ForEach(r => r.Visible = true);
            ((CurrencyManager)BindingContext[DataGridViewVoiceDataList.DataSource]).Position = rows[0].Index;
        }

        /// <summary>
        /// 表示項目の設定メニューを作る（表示する列と表示しない列、表示する列にチェック）
        /// </summary>
        private void ContextRecordingInformationRc_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //設定ファイルに列の指定がないときも一覧の列が並ぶよう、一覧の列から取り直す（録音メッセージの一覧の時のみ）
            DataGridViewVoiceDataList_ColumnDisplayIndexChanged(sender, null);
            var disp = VmmApIniFileData.instance().disp;
            // The submenu is rebuilt on every opening but is enabled only for the
            // recording-message list.
            ContextRcSetDisplayItems.Enabled = RecordingInformationListFlag == RecordingInformationType.RecordingMessage;
            ContextRcSetDisplayItems.DropDownItems.Clear();
            // Visible columns come first, then hidden ones. Entries that convert to empty text,
            // including the padding, are skipped. An item is checked when its ini name is in the
            // visible list.
            foreach (string text in disp.colum.Concat(disp.delColum).Select(DisplayMessage.ConvIniToContext).Where(t => t != ""))
            {
                var item = new ToolStripMenuItem(text) { Checked = disp.colum.Contains(DisplayMessage.ConvContextToIni(text)) };
                item.Click += ContextRcSetDisplayItem_Click;
                ContextRcSetDisplayItems.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// 列の表示・非表示を切り替え、表示する列と表示しない列を保存する
        /// </summary>
        private void ContextRcSetDisplayItem_Click(object sender, EventArgs e)
        {
            // The menu text is converted back to header text to find the column, so First requires
            // a column with exactly that header.
            var column = DataGridViewVoiceDataList.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == DisplayMessage.ConvContextToHeader(((ToolStripMenuItem)sender).Text));
            column.Visible = !column.Visible;
            // Calling the display-index handler with a null event stores the new visible and
            // hidden split in the ini lists; it saves only while the recording-message list is
            // shown.
            DataGridViewVoiceDataList_ColumnDisplayIndexChanged(sender, null);
        }

        /// <summary>
        /// カスタムボックスのノードを追加する（PCで作成した内線・留守録のフォルダ）
        /// </summary>
        internal static void SetTreeViewCustomBox(ref TreeNode customBoxNode)
        {
            // Extension-box folders are added before answering-machine folders. Each node uses the
            // folder name as both Text and Name, so lookups by key in Nodes find it.
            foreach (string folder in GetCustomBoxFolders(1).Concat(GetCustomBoxFolders(2)))
            {
                string name = Path.GetFileName(folder);
                customBoxNode.Nodes.Add(new TreeNode(name) { Name = name });
            }
        }

        /// <summary>
        /// カスタムボックスのフォルダ一覧（1:内線BOX用 2:留守録BOX用）
        /// </summary>
        private static List<string> GetCustomBoxFolders(int boxKind)
        {
            var folders = new List<string>();
            // A null CurrentFolder is treated as empty, which leaves only the box folder name as a
            // relative path.
            string parent = Path.Combine(CommonData.Instance.CurrentFolder ?? "", boxKind == 1 ? ResourceString.NaisenFolderName : ResourceString.RusurokuFolderName);
            Utility.Instance.GetAllFolderFromFolder(ref folders, parent);
            var fileManager = new FileManager();
            // GetAllFolderFromFolder fills the list through ref, and only folders for which
            // IsPcMakeFolder returns 1 count as custom boxes.
            return folders.Where(folder => fileManager.IsPcMakeFolder(folder) == 1).ToList();
        }

        /// <summary>
        /// カスタムボックス削除メニューの作成（1:内線BOX用 2:留守録BOX用）。削除できるボックスがなければ無効にする
        /// </summary>
        private void SetDeleteContextMenu(int boxKind, ref ToolStripMenuItem item)
        {
            // A submenu that ChangeDeleteContextMenu could not find by name arrives as null and is
            // ignored.
            if (item == null)
            {
                return;
            }
            item.DropDownItems.Clear();
            foreach (string folder in GetCustomBoxFolders(boxKind))
            {
                // Tag carries the box kind, 1 or 2, next to the folder name shown as the item
                // text.
                var boxItem = new ToolStripMenuItem(Path.GetFileName(folder)) { Tag = boxKind };
                boxItem.Click += DeleteCustomBoxMenu_Click;
                item.DropDownItems.Add(boxItem);
            }
            // With no custom boxes of this kind, the submenu stays empty and disabled.
            item.Enabled = item.DropDownItems.Count > 0;
        }

        /// <summary>
        /// カスタムボックス削除メニューの更新
        /// </summary>
        private void ChangeDeleteContextMenu()
        {
            // Items are looked up by name. If the tree has no context menu or no DeleteCustomBox
            // item, nothing changes. Subitems that are missing or not menu items become null
            // through the as-casts.
            if (TreeViewSelectBox.ContextMenuStrip?.Items["DeleteCustomBox"] is ToolStripMenuItem itemBoxDelete)
            {
                ToolStripMenuItem forExtensionBox = itemBoxDelete.DropDownItems["ForExtensionBox"] as ToolStripMenuItem;
                ToolStripMenuItem forAnsweringMachineBox = itemBoxDelete.DropDownItems["ForAnsweringMachineBox"] as ToolStripMenuItem;
                SetDeleteContextMenu(1, ref forExtensionBox);
                SetDeleteContextMenu(2, ref forAnsweringMachineBox);
            }
        }

        /// <summary>
        /// メニュー項目とその下位項目の有効・無効を設定する
        /// </summary>
        private void SetEnabledToolStripItem(ToolStripItem item, bool enabled)
        {
            item.Enabled = enabled;
            // Recurses through drop-down children, so enabling or disabling a parent applies to
            // every nested item. Items without a drop-down end the recursion.
            if (item is ToolStripDropDownItem dropDownItem)
            {
                foreach (ToolStripItem child in dropDownItem.DropDownItems)
                {
                    SetEnabledToolStripItem(child, enabled);
                }
            }
        }

        /// <summary>
        /// 右クリックメニュー項目とその下位項目の有効・無効を設定する
        /// </summary>
        private void SetEnabledToolStripMenuItem(ToolStripItem item, bool enabled)
        {
            if (item != null)
            {
                SetEnabledToolStripItem(item, enabled);
            }
        }

        private void MenuFileCopy_Click(object sender, EventArgs e)
        {
            // The sender's Tag is passed through unchanged; the first argument is true for copy
            // and false for move.
            RunCopyMessage(true, ((ToolStripItem)sender).Tag);
        }

        private void MenuFileMove_Click(object sender, EventArgs e)
        {
            RunCopyMessage(false, ((ToolStripItem)sender).Tag);
        }

        /// <summary>
        /// ログイン画面を表示して本体にログインする
        /// </summary>
        /// <param name="download">ダウンロードの前のログイン</param>
        private void RunLogin(bool download)
        {
            using (var loginForm = new LoginForm())
            {
                // The dialog result is not examined; UpdateLoginView reads the resulting state
                // from CommonData.LoginStatus.
                loginForm.ShowDialog(this);
            }
            UpdateLoginView();
        }

        /// <summary>
        /// 本体からログアウトする
        /// </summary>
        private void RunLogout()
        {
            // The FTP session is closed before the flag is cleared, so the following refresh shows
            // the logged-out state.
            FtpManager.instance().FtpLogout(true);
            CommonData.Instance.LoginStatus = false;
            UpdateLoginView();
        }

        /// <summary>
        /// ログイン状態の表示とメニューの更新
        /// </summary>
        internal void UpdateLoginView()
        {
            // The status label shows the current state, while the menu item offers the opposite
            // action: Logout when logged in, Login otherwise.
            ToolStripStatusLabelLogin.Text = CommonData.Instance.LoginStatus ? ResourceString.LoginStatus : ResourceString.LogoutStatus;
            ToolStripMenuItemLogin.Text = CommonData.Instance.LoginStatus ? ResourceString.Logout : ResourceString.Login;
            SetMenuEnabled();
        }

        private void ToolStripMenuItemLogin_Click(object sender, EventArgs e)
        {
            if (CommonData.Instance.LoginStatus)
            {
                RunLogout();
            }
            else
            {
                RunLogin(false);
            }
        }
    }
}
