namespace VMMAP
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MenuStripMain = new System.Windows.Forms.MenuStrip();
            this.ToolStripFolderRelated = new System.Windows.Forms.ToolStrip();
            this.ComboBoxDownloadFolder = new System.Windows.Forms.ComboBox();
            this.ContextDownloadFolder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripOperation = new System.Windows.Forms.ToolStrip();
            this.SplitContainerMain = new System.Windows.Forms.SplitContainer();
            this.TreeViewSelectBox = new System.Windows.Forms.TreeView();
            this.ContextSelectBox = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TextBoxSelectBox = new System.Windows.Forms.TextBox();
            this.LabelSize = new System.Windows.Forms.Label();
            this.DataGridViewVoiceDataList = new System.Windows.Forms.DataGridView();
            this.ContextRecordingInformationRc = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextRecordingInformationSr = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.StatusStripMain = new System.Windows.Forms.StatusStrip();
            this.ToolStripStatusLabelGuidance = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripStatusLabelLogin = new System.Windows.Forms.ToolStripStatusLabel();
            this.FolderBrowserDialogCommon = new System.Windows.Forms.FolderBrowserDialog();
            this.OpenFileDialogCommon = new System.Windows.Forms.OpenFileDialog();
            this.SaveFileDialogCommon = new System.Windows.Forms.SaveFileDialog();
            this.ToolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparatorFile0 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemMoveDataFromDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemImportExtensionBoxName = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparatorFile1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemVariousSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemUpdateApplication = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemVoiceMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemRecordingInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemMark = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSaveMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCopyExtensionBox = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCopyAnsweringMachineBox = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemMove = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemMoveExtensionBox = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemMoveAnsweringMachineBox = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemErase = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemEraseMainDeviceOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemEraseMainDeviceAndPc = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemErasePcOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparatorRec1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemAddMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemUploadToMainDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparatorRec2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemExportList = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDisplayFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemFilterSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemFilterCancellation = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparatorFilter1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemUndownloadedOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemUnplayedOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripButtonSelectDownloadFolder = new System.Windows.Forms.ToolStripButton();
            this.ToolStripControlHostDownloadFolder = new System.Windows.Forms.ToolStripControlHost(this.ComboBoxDownloadFolder);
            this.ToolStripButtonPinned = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparatorFolder1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripDropDownButtonDownload = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemSelectBoxFld = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemAllBoxFld = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemAllBoxInfoOnlyFld = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemAllBoxInfoAndVoiceFld = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSystemResponseMessageFld = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemVoiceMessageFld = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripButtonMarkOp = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonSaveMessageOp = new System.Windows.Forms.ToolStripButton();
            this.ToolStripDropDownButtonCopyOp = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemCopyExtensionBoxOp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCopyAnsweringMachineBoxOp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonMoveOp = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemMoveExtensionBoxOp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemMoveAnsweringMachineBoxOp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonEraseOp = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemEraseMainDeviceOnlyOp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemEraseMainDeviceAndPcOp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemErasePcOnlyOp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripButtonPlayOp = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparatorOp1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonAddMessageOp = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonUploadOp = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparatorOp2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonPropertyOp = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonExportListOp = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparatorOp3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonUpdateDisplayDsp = new System.Windows.Forms.ToolStripButton();
            this.ToolStripDropDownButtonDisplayFilterDsp = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemFilterSettingDsp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemFilterCancellationDsp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparatorFilterDsp1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemFilterUndownloadedOnlyDsp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemFilterUnplayedOnlyDsp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSetThisFolderAsDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemClearFolderDefaults = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcMark = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextRcPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcOperation = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcCopyExtensionBox = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcCopyAnsweringMachineBox = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcMove = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcMoveExtensionBox = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcMoveAnsweringMachineBox = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcErase = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcEraseMainDeviceOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcEraseMainDeviceAndPc = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcErasePcOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextRcSaveMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextRcProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextRcExportList = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextRcDownloadVoiceMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRcSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextRcSetDisplayItems = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSrMark = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSrSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextSrPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSrErase = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSrEraseMainDeviceOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSrEraseMainDeviceAndPc = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSrErasePcOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSrSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextSrUploadToMainDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSrSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextSrProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSrSaveMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSrSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextSrExportList = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSrAddMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSrDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripMain.SuspendLayout();
            this.ToolStripFolderRelated.SuspendLayout();
            this.ContextDownloadFolder.SuspendLayout();
            this.ToolStripOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainerMain)).BeginInit();
            this.SplitContainerMain.Panel1.SuspendLayout();
            this.SplitContainerMain.Panel2.SuspendLayout();
            this.SplitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewVoiceDataList)).BeginInit();
            this.ContextRecordingInformationRc.SuspendLayout();
            this.ContextRecordingInformationSr.SuspendLayout();
            this.StatusStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuStripMain
            // 
            this.MenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemFile,
            this.ToolStripMenuItemDownload,
            this.ToolStripMenuItemRecordingInformation,
            this.ToolStripMenuItemDisplayFilter});
            this.MenuStripMain.Name = "MenuStripMain";
            this.MenuStripMain.Location = new System.Drawing.Point(0, 0);
            this.MenuStripMain.Size = new System.Drawing.Size(1000, 24);
            this.MenuStripMain.TabIndex = 0;
            // 
            // ToolStripMenuItemFile
            // 
            this.ToolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemLogin,
            this.ToolStripSeparatorFile0,
            this.ToolStripMenuItemMoveDataFromDownload,
            this.ToolStripMenuItemImportExtensionBoxName,
            this.ToolStripSeparatorFile1,
            this.ToolStripMenuItemVariousSettings,
            this.ToolStripMenuItemUpdateApplication});
            this.ToolStripMenuItemFile.Name = "ToolStripMenuItemFile";
            this.ToolStripMenuItemFile.Text = "ファイル(&F)";
            // 
            // ToolStripMenuItemLogin
            // 
            this.ToolStripMenuItemLogin.Name = "ToolStripMenuItemLogin";
            this.ToolStripMenuItemLogin.Text = global::VMMAP.Properties.ResourceString.Login;
            this.ToolStripMenuItemLogin.Click += new System.EventHandler(this.ToolStripMenuItemLogin_Click);
            // 
            // ToolStripSeparatorFile0
            // 
            this.ToolStripSeparatorFile0.Name = "ToolStripSeparatorFile0";
            // 
            // ToolStripMenuItemMoveDataFromDownload
            // 
            this.ToolStripMenuItemMoveDataFromDownload.Name = "ToolStripMenuItemMoveDataFromDownload";
            this.ToolStripMenuItemMoveDataFromDownload.Text = "ダウンロードした音声を取り込む";
            this.ToolStripMenuItemMoveDataFromDownload.Click += new System.EventHandler(this.ToolStripMenuItemMoveDataFromDownload_Click);
            // 
            // ToolStripMenuItemImportExtensionBoxName
            // 
            this.ToolStripMenuItemImportExtensionBoxName.Name = "ToolStripMenuItemImportExtensionBoxName";
            this.ToolStripMenuItemImportExtensionBoxName.Text = "内線BOX名を取り込む";
            this.ToolStripMenuItemImportExtensionBoxName.Click += new System.EventHandler(this.ToolStripMenuItemImportExtensionBoxName_Click);
            // 
            // ToolStripSeparatorFile1
            // 
            this.ToolStripSeparatorFile1.Name = "ToolStripSeparatorFile1";
            // 
            // ToolStripMenuItemVariousSettings
            // 
            this.ToolStripMenuItemVariousSettings.Name = "ToolStripMenuItemVariousSettings";
            this.ToolStripMenuItemVariousSettings.Text = "各種設定...";
            this.ToolStripMenuItemVariousSettings.Click += new System.EventHandler(this.ToolStripMenuItemVariousSettings_Click);
            // 
            // ToolStripMenuItemUpdateApplication
            // 
            this.ToolStripMenuItemUpdateApplication.Name = "ToolStripMenuItemUpdateApplication";
            this.ToolStripMenuItemUpdateApplication.Text = "アプリケーションの更新";
            this.ToolStripMenuItemUpdateApplication.Click += new System.EventHandler(this.ToolStripMenuItemUpdateApplication_Click);
            // 
            // ToolStripMenuItemDownload
            // 
            this.ToolStripMenuItemDownload.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemVoiceMessage});
            this.ToolStripMenuItemDownload.Name = "ToolStripMenuItemDownload";
            this.ToolStripMenuItemDownload.Text = global::VMMAP.Properties.ResourceString.Download;
            // 
            // ToolStripMenuItemVoiceMessage
            // 
            this.ToolStripMenuItemVoiceMessage.Image = global::VMMAP.Properties.ResourceImage.Download;
            this.ToolStripMenuItemVoiceMessage.Name = "ToolStripMenuItemVoiceMessage";
            this.ToolStripMenuItemVoiceMessage.Click += new System.EventHandler(this.DownloadVoiceMessage_Click);
            this.ToolStripMenuItemVoiceMessage.Text = global::VMMAP.Properties.ResourceString.DownloadVoiceMessage;
            // 
            // ToolStripMenuItemRecordingInformation
            // 
            this.ToolStripMenuItemRecordingInformation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemMark,
            this.ToolStripMenuItemSaveMessage,
            this.ToolStripMenuItemCopy,
            this.ToolStripMenuItemMove,
            this.ToolStripMenuItemErase,
            this.ToolStripMenuItemPlay,
            this.ToolStripSeparatorRec1,
            this.ToolStripMenuItemAddMessage,
            this.ToolStripMenuItemUploadToMainDevice,
            this.ToolStripSeparatorRec2,
            this.ToolStripMenuItemProperty,
            this.ToolStripMenuItemExportList});
            this.ToolStripMenuItemRecordingInformation.Name = "ToolStripMenuItemRecordingInformation";
            this.ToolStripMenuItemRecordingInformation.Text = "録音情報(&R)";
            // 
            // ToolStripMenuItemMark
            // 
            this.ToolStripMenuItemMark.Name = "ToolStripMenuItemMark";
            this.ToolStripMenuItemMark.Text = global::VMMAP.Properties.ResourceString.Mark;
            this.ToolStripMenuItemMark.Click += new System.EventHandler(this.Mark_Click);
            // 
            // ToolStripMenuItemSaveMessage
            // 
            this.ToolStripMenuItemSaveMessage.Image = global::VMMAP.Properties.ResourceImage.Save;
            this.ToolStripMenuItemSaveMessage.Name = "ToolStripMenuItemSaveMessage";
            this.ToolStripMenuItemSaveMessage.Text = global::VMMAP.Properties.ResourceString.SaveMessage;
            this.ToolStripMenuItemSaveMessage.Click += new System.EventHandler(this.SaveMessage_Click);
            // 
            // ToolStripMenuItemCopy
            // 
            this.ToolStripMenuItemCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemCopyExtensionBox,
            this.ToolStripMenuItemCopyAnsweringMachineBox});
            this.ToolStripMenuItemCopy.Image = global::VMMAP.Properties.ResourceImage.Copy;
            this.ToolStripMenuItemCopy.Name = "ToolStripMenuItemCopy";
            this.ToolStripMenuItemCopy.Text = global::VMMAP.Properties.ResourceString.Copy;
            // 
            // ToolStripMenuItemCopyExtensionBox
            // 
            this.ToolStripMenuItemCopyExtensionBox.Name = "ToolStripMenuItemCopyExtensionBox";
            this.ToolStripMenuItemCopyExtensionBox.Text = global::VMMAP.Properties.ResourceString.ExtensionBoxJp;
            // 
            // ToolStripMenuItemCopyAnsweringMachineBox
            // 
            this.ToolStripMenuItemCopyAnsweringMachineBox.Name = "ToolStripMenuItemCopyAnsweringMachineBox";
            this.ToolStripMenuItemCopyAnsweringMachineBox.Text = global::VMMAP.Properties.ResourceString.AnsweringMachineBoxJp;
            // 
            // ToolStripMenuItemMove
            // 
            this.ToolStripMenuItemMove.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemMoveExtensionBox,
            this.ToolStripMenuItemMoveAnsweringMachineBox});
            this.ToolStripMenuItemMove.Image = global::VMMAP.Properties.ResourceImage.MoveToFolder;
            this.ToolStripMenuItemMove.Name = "ToolStripMenuItemMove";
            this.ToolStripMenuItemMove.Text = global::VMMAP.Properties.ResourceString.Move;
            // 
            // ToolStripMenuItemMoveExtensionBox
            // 
            this.ToolStripMenuItemMoveExtensionBox.Name = "ToolStripMenuItemMoveExtensionBox";
            this.ToolStripMenuItemMoveExtensionBox.Text = global::VMMAP.Properties.ResourceString.ExtensionBoxJp;
            // 
            // ToolStripMenuItemMoveAnsweringMachineBox
            // 
            this.ToolStripMenuItemMoveAnsweringMachineBox.Name = "ToolStripMenuItemMoveAnsweringMachineBox";
            this.ToolStripMenuItemMoveAnsweringMachineBox.Text = global::VMMAP.Properties.ResourceString.AnsweringMachineBoxJp;
            // 
            // ToolStripMenuItemErase
            // 
            this.ToolStripMenuItemErase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemEraseMainDeviceOnly,
            this.ToolStripMenuItemEraseMainDeviceAndPc,
            this.ToolStripMenuItemErasePcOnly});
            this.ToolStripMenuItemErase.Image = global::VMMAP.Properties.ResourceImage.Delete;
            this.ToolStripMenuItemErase.Name = "ToolStripMenuItemErase";
            this.ToolStripMenuItemErase.Text = global::VMMAP.Properties.ResourceString.Erase;
            // 
            // ToolStripMenuItemEraseMainDeviceOnly
            // 
            this.ToolStripMenuItemEraseMainDeviceOnly.Name = "ToolStripMenuItemEraseMainDeviceOnly";
            this.ToolStripMenuItemEraseMainDeviceOnly.Click += new System.EventHandler(this.EraseMainDeviceOnly_Click);
            this.ToolStripMenuItemEraseMainDeviceOnly.Text = global::VMMAP.Properties.ResourceString.MainDeviceOnly;
            // 
            // ToolStripMenuItemEraseMainDeviceAndPc
            // 
            this.ToolStripMenuItemEraseMainDeviceAndPc.Name = "ToolStripMenuItemEraseMainDeviceAndPc";
            this.ToolStripMenuItemEraseMainDeviceAndPc.Click += new System.EventHandler(this.EraseMainDeviceAndPc_Click);
            this.ToolStripMenuItemEraseMainDeviceAndPc.Text = global::VMMAP.Properties.ResourceString.MainDeviceAndPc;
            // 
            // ToolStripMenuItemErasePcOnly
            // 
            this.ToolStripMenuItemErasePcOnly.Name = "ToolStripMenuItemErasePcOnly";
            this.ToolStripMenuItemErasePcOnly.Click += new System.EventHandler(this.ErasePcOnly_Click);
            this.ToolStripMenuItemErasePcOnly.Text = global::VMMAP.Properties.ResourceString.PcOnly;
            // 
            // ToolStripMenuItemPlay
            // 
            this.ToolStripMenuItemPlay.Image = global::VMMAP.Properties.ResourceImage.Play;
            this.ToolStripMenuItemPlay.Name = "ToolStripMenuItemPlay";
            this.ToolStripMenuItemPlay.Text = global::VMMAP.Properties.ResourceString.Play;
            this.ToolStripMenuItemPlay.Click += new System.EventHandler(this.Play_Click);
            // 
            // ToolStripSeparatorRec1
            // 
            this.ToolStripSeparatorRec1.Name = "ToolStripSeparatorRec1";
            // 
            // ToolStripMenuItemAddMessage
            // 
            this.ToolStripMenuItemAddMessage.Image = global::VMMAP.Properties.ResourceImage.AddItem;
            this.ToolStripMenuItemAddMessage.Name = "ToolStripMenuItemAddMessage";
            this.ToolStripMenuItemAddMessage.Click += new System.EventHandler(this.AddMessage_Click);
            this.ToolStripMenuItemAddMessage.Text = global::VMMAP.Properties.ResourceString.AddMessage;
            // 
            // ToolStripMenuItemUploadToMainDevice
            // 
            this.ToolStripMenuItemUploadToMainDevice.Image = global::VMMAP.Properties.ResourceImage.MoveUp;
            this.ToolStripMenuItemUploadToMainDevice.Name = "ToolStripMenuItemUploadToMainDevice";
            this.ToolStripMenuItemUploadToMainDevice.Click += new System.EventHandler(this.UploadToMainDevice_Click);
            this.ToolStripMenuItemUploadToMainDevice.Text = global::VMMAP.Properties.ResourceString.UploadToMainDevice;
            // 
            // ToolStripSeparatorRec2
            // 
            this.ToolStripSeparatorRec2.Name = "ToolStripSeparatorRec2";
            // 
            // ToolStripMenuItemProperty
            // 
            this.ToolStripMenuItemProperty.Image = global::VMMAP.Properties.ResourceImage.ModifyProperty;
            this.ToolStripMenuItemProperty.Name = "ToolStripMenuItemProperty";
            this.ToolStripMenuItemProperty.Text = global::VMMAP.Properties.ResourceString.Property;
            this.ToolStripMenuItemProperty.Click += new System.EventHandler(this.Property_Click);
            // 
            // ToolStripMenuItemExportList
            // 
            this.ToolStripMenuItemExportList.Image = global::VMMAP.Properties.ResourceImage.Output;
            this.ToolStripMenuItemExportList.Name = "ToolStripMenuItemExportList";
            this.ToolStripMenuItemExportList.Text = global::VMMAP.Properties.ResourceString.ExportList;
            this.ToolStripMenuItemExportList.Click += new System.EventHandler(this.ExportList_Click);
            // 
            // ToolStripMenuItemDisplayFilter
            // 
            this.ToolStripMenuItemDisplayFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemFilterSetting,
            this.ToolStripMenuItemFilterCancellation,
            this.ToolStripSeparatorFilter1,
            this.ToolStripMenuItemUndownloadedOnly,
            this.ToolStripMenuItemUnplayedOnly});
            this.ToolStripMenuItemDisplayFilter.Name = "ToolStripMenuItemDisplayFilter";
            this.ToolStripMenuItemDisplayFilter.Text = global::VMMAP.Properties.ResourceString.DisplayFilter;
            this.ToolStripMenuItemDisplayFilter.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemDisplayFilter_DropDownOpening);
            // 
            // ToolStripMenuItemFilterSetting
            // 
            this.ToolStripMenuItemFilterSetting.Name = "ToolStripMenuItemFilterSetting";
            this.ToolStripMenuItemFilterSetting.Text = "設定...";
            this.ToolStripMenuItemFilterSetting.Click += new System.EventHandler(this.ToolStripMenuItemFilterSetting_Click);
            // 
            // ToolStripMenuItemFilterCancellation
            // 
            this.ToolStripMenuItemFilterCancellation.Name = "ToolStripMenuItemFilterCancellation";
            this.ToolStripMenuItemFilterCancellation.Text = "解除";
            this.ToolStripMenuItemFilterCancellation.Click += new System.EventHandler(this.ToolStripMenuItemFilterCancellation_Click);
            // 
            // ToolStripSeparatorFilter1
            // 
            this.ToolStripSeparatorFilter1.Name = "ToolStripSeparatorFilter1";
            // 
            // ToolStripMenuItemUndownloadedOnly
            // 
            this.ToolStripMenuItemUndownloadedOnly.Name = "ToolStripMenuItemUndownloadedOnly";
            this.ToolStripMenuItemUndownloadedOnly.Text = "未ダウンロードのみ";
            this.ToolStripMenuItemUndownloadedOnly.Click += new System.EventHandler(this.ToolStripMenuItemUndownloadedOnly_Click);
            // 
            // ToolStripMenuItemUnplayedOnly
            // 
            this.ToolStripMenuItemUnplayedOnly.Name = "ToolStripMenuItemUnplayedOnly";
            this.ToolStripMenuItemUnplayedOnly.Text = "未再生のみ";
            this.ToolStripMenuItemUnplayedOnly.Click += new System.EventHandler(this.ToolStripMenuItemUnplayedOnly_Click);
            // 
            // ToolStripFolderRelated
            // 
            this.ToolStripFolderRelated.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButtonSelectDownloadFolder,
            this.ToolStripControlHostDownloadFolder,
            this.ToolStripButtonPinned,
            this.ToolStripSeparatorFolder1,
            this.ToolStripDropDownButtonDownload});
            this.ToolStripFolderRelated.Name = "ToolStripFolderRelated";
            this.ToolStripFolderRelated.Location = new System.Drawing.Point(0, 24);
            this.ToolStripFolderRelated.Size = new System.Drawing.Size(1000, 25);
            this.ToolStripFolderRelated.TabIndex = 1;
            // 
            // ToolStripButtonSelectDownloadFolder
            // 
            this.ToolStripButtonSelectDownloadFolder.Image = global::VMMAP.Properties.ResourceImage.FolderClosed;
            this.ToolStripButtonSelectDownloadFolder.Name = "ToolStripButtonSelectDownloadFolder";
            this.ToolStripButtonSelectDownloadFolder.Text = global::VMMAP.Properties.ResourceString.SelectDownloadFolder;
            this.ToolStripButtonSelectDownloadFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            // 
            // ToolStripControlHostDownloadFolder
            // 
            this.ToolStripControlHostDownloadFolder.Name = "ToolStripControlHostDownloadFolder";
            // 
            // ToolStripButtonPinned
            // 
            this.ToolStripButtonPinned.Image = global::VMMAP.Properties.ResourceImage.Unpin;
            this.ToolStripButtonPinned.Name = "ToolStripButtonPinned";
            this.ToolStripButtonPinned.Text = "ピン止め";
            this.ToolStripButtonPinned.ToolTipText = global::VMMAP.Properties.ResourceString.SetThisFolderAsDefault;
            // 
            // ToolStripSeparatorFolder1
            // 
            this.ToolStripSeparatorFolder1.Name = "ToolStripSeparatorFolder1";
            // 
            // ToolStripDropDownButtonDownload
            // 
            this.ToolStripDropDownButtonDownload.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemSelectBoxFld,
            this.ToolStripMenuItemAllBoxFld,
            this.ToolStripMenuItemSystemResponseMessageFld,
            this.ToolStripMenuItemVoiceMessageFld});
            this.ToolStripDropDownButtonDownload.Image = global::VMMAP.Properties.ResourceImage.Download;
            this.ToolStripDropDownButtonDownload.Name = "ToolStripDropDownButtonDownload";
            this.ToolStripDropDownButtonDownload.Text = global::VMMAP.Properties.ResourceString.Download;
            // 
            // ToolStripMenuItemSelectBoxFld
            // 
            this.ToolStripMenuItemSelectBoxFld.Name = "ToolStripMenuItemSelectBoxFld";
            this.ToolStripMenuItemSelectBoxFld.Click += new System.EventHandler(this.ToolStripMenuItemSelectBoxFld_Click);
            this.ToolStripMenuItemSelectBoxFld.Text = "ボックスを選択...";
            // 
            // ToolStripMenuItemAllBoxFld
            // 
            this.ToolStripMenuItemAllBoxFld.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemAllBoxInfoOnlyFld,
            this.ToolStripMenuItemAllBoxInfoAndVoiceFld});
            this.ToolStripMenuItemAllBoxFld.Name = "ToolStripMenuItemAllBoxFld";
            this.ToolStripMenuItemAllBoxFld.Text = "すべてのBOX";
            // 
            // ToolStripMenuItemAllBoxInfoOnlyFld
            // 
            this.ToolStripMenuItemAllBoxInfoOnlyFld.Name = "ToolStripMenuItemAllBoxInfoOnlyFld";
            this.ToolStripMenuItemAllBoxInfoOnlyFld.Click += new System.EventHandler(this.DownloadInformationOnly_Click);
            this.ToolStripMenuItemAllBoxInfoOnlyFld.Text = "録音情報のみ";
            // 
            // ToolStripMenuItemAllBoxInfoAndVoiceFld
            // 
            this.ToolStripMenuItemAllBoxInfoAndVoiceFld.Name = "ToolStripMenuItemAllBoxInfoAndVoiceFld";
            this.ToolStripMenuItemAllBoxInfoAndVoiceFld.Click += new System.EventHandler(this.DownloadInformationAndVoice_Click);
            this.ToolStripMenuItemAllBoxInfoAndVoiceFld.Text = "録音情報と音声";
            // 
            // ToolStripMenuItemSystemResponseMessageFld
            // 
            this.ToolStripMenuItemSystemResponseMessageFld.Name = "ToolStripMenuItemSystemResponseMessageFld";
            this.ToolStripMenuItemSystemResponseMessageFld.Click += new System.EventHandler(this.DownloadSystemResponseMessage_Click);
            this.ToolStripMenuItemSystemResponseMessageFld.Text = global::VMMAP.Properties.ResourceString.SystemResponseMessage;
            // 
            // ToolStripMenuItemVoiceMessageFld
            // 
            this.ToolStripMenuItemVoiceMessageFld.Name = "ToolStripMenuItemVoiceMessageFld";
            this.ToolStripMenuItemVoiceMessageFld.Click += new System.EventHandler(this.DownloadVoiceMessage_Click);
            this.ToolStripMenuItemVoiceMessageFld.Text = global::VMMAP.Properties.ResourceString.DownloadVoiceMessage;
            // 
            // ComboBoxDownloadFolder
            // 
            this.ComboBoxDownloadFolder.ContextMenuStrip = this.ContextDownloadFolder;
            this.ComboBoxDownloadFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxDownloadFolder.Name = "ComboBoxDownloadFolder";
            this.ComboBoxDownloadFolder.Size = new System.Drawing.Size(420, 20);
            this.ComboBoxDownloadFolder.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDownloadFolder_SelectedIndexChanged);
            // 
            // ContextDownloadFolder
            // 
            this.ContextDownloadFolder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemSetThisFolderAsDefault,
            this.ToolStripMenuItemClearFolderDefaults});
            this.ContextDownloadFolder.Name = "ContextDownloadFolder";
            this.ContextDownloadFolder.Size = new System.Drawing.Size(220, 48);
            // 
            // ToolStripMenuItemSetThisFolderAsDefault
            // 
            this.ToolStripMenuItemSetThisFolderAsDefault.Name = "ToolStripMenuItemSetThisFolderAsDefault";
            this.ToolStripMenuItemSetThisFolderAsDefault.Text = global::VMMAP.Properties.ResourceString.SetThisFolderAsDefault;
            this.ToolStripMenuItemSetThisFolderAsDefault.Click += new System.EventHandler(this.ContextDownloadFolder_Click);
            // 
            // ToolStripMenuItemClearFolderDefaults
            // 
            this.ToolStripMenuItemClearFolderDefaults.Name = "ToolStripMenuItemClearFolderDefaults";
            this.ToolStripMenuItemClearFolderDefaults.Text = global::VMMAP.Properties.ResourceString.ClearFolderDefaults;
            this.ToolStripMenuItemClearFolderDefaults.Click += new System.EventHandler(this.ContextDownloadFolder_Click);
            // 
            // ToolStripOperation
            // 
            this.ToolStripOperation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButtonMarkOp,
            this.ToolStripButtonSaveMessageOp,
            this.ToolStripDropDownButtonCopyOp,
            this.ToolStripDropDownButtonMoveOp,
            this.ToolStripDropDownButtonEraseOp,
            this.ToolStripButtonPlayOp,
            this.ToolStripSeparatorOp1,
            this.ToolStripButtonAddMessageOp,
            this.ToolStripButtonUploadOp,
            this.ToolStripSeparatorOp2,
            this.ToolStripButtonPropertyOp,
            this.ToolStripButtonExportListOp,
            this.ToolStripSeparatorOp3,
            this.ToolStripButtonUpdateDisplayDsp,
            this.ToolStripDropDownButtonDisplayFilterDsp});
            this.ToolStripOperation.Name = "ToolStripOperation";
            this.ToolStripOperation.Location = new System.Drawing.Point(0, 49);
            this.ToolStripOperation.Size = new System.Drawing.Size(1000, 25);
            this.ToolStripOperation.TabIndex = 2;
            // 
            // ToolStripButtonMarkOp
            // 
            this.ToolStripButtonMarkOp.Name = "ToolStripButtonMarkOp";
            this.ToolStripButtonMarkOp.Text = global::VMMAP.Properties.ResourceString.Mark;
            this.ToolStripButtonMarkOp.Click += new System.EventHandler(this.Mark_Click);
            // 
            // ToolStripButtonSaveMessageOp
            // 
            this.ToolStripButtonSaveMessageOp.Image = global::VMMAP.Properties.ResourceImage.Save;
            this.ToolStripButtonSaveMessageOp.Name = "ToolStripButtonSaveMessageOp";
            this.ToolStripButtonSaveMessageOp.Text = global::VMMAP.Properties.ResourceString.SaveMessage;
            this.ToolStripButtonSaveMessageOp.Click += new System.EventHandler(this.SaveMessage_Click);
            // 
            // ToolStripDropDownButtonCopyOp
            // 
            this.ToolStripDropDownButtonCopyOp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemCopyExtensionBoxOp,
            this.ToolStripMenuItemCopyAnsweringMachineBoxOp});
            this.ToolStripDropDownButtonCopyOp.Image = global::VMMAP.Properties.ResourceImage.Copy;
            this.ToolStripDropDownButtonCopyOp.Name = "ToolStripDropDownButtonCopyOp";
            this.ToolStripDropDownButtonCopyOp.Text = global::VMMAP.Properties.ResourceString.Copy;
            // 
            // ToolStripMenuItemCopyExtensionBoxOp
            // 
            this.ToolStripMenuItemCopyExtensionBoxOp.Name = "ToolStripMenuItemCopyExtensionBoxOp";
            this.ToolStripMenuItemCopyExtensionBoxOp.Text = global::VMMAP.Properties.ResourceString.ExtensionBoxJp;
            // 
            // ToolStripMenuItemCopyAnsweringMachineBoxOp
            // 
            this.ToolStripMenuItemCopyAnsweringMachineBoxOp.Name = "ToolStripMenuItemCopyAnsweringMachineBoxOp";
            this.ToolStripMenuItemCopyAnsweringMachineBoxOp.Text = global::VMMAP.Properties.ResourceString.AnsweringMachineBoxJp;
            // 
            // ToolStripDropDownButtonMoveOp
            // 
            this.ToolStripDropDownButtonMoveOp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemMoveExtensionBoxOp,
            this.ToolStripMenuItemMoveAnsweringMachineBoxOp});
            this.ToolStripDropDownButtonMoveOp.Image = global::VMMAP.Properties.ResourceImage.MoveToFolder;
            this.ToolStripDropDownButtonMoveOp.Name = "ToolStripDropDownButtonMoveOp";
            this.ToolStripDropDownButtonMoveOp.Text = global::VMMAP.Properties.ResourceString.Move;
            // 
            // ToolStripMenuItemMoveExtensionBoxOp
            // 
            this.ToolStripMenuItemMoveExtensionBoxOp.Name = "ToolStripMenuItemMoveExtensionBoxOp";
            this.ToolStripMenuItemMoveExtensionBoxOp.Text = global::VMMAP.Properties.ResourceString.ExtensionBoxJp;
            // 
            // ToolStripMenuItemMoveAnsweringMachineBoxOp
            // 
            this.ToolStripMenuItemMoveAnsweringMachineBoxOp.Name = "ToolStripMenuItemMoveAnsweringMachineBoxOp";
            this.ToolStripMenuItemMoveAnsweringMachineBoxOp.Text = global::VMMAP.Properties.ResourceString.AnsweringMachineBoxJp;
            // 
            // ToolStripDropDownButtonEraseOp
            // 
            this.ToolStripDropDownButtonEraseOp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemEraseMainDeviceOnlyOp,
            this.ToolStripMenuItemEraseMainDeviceAndPcOp,
            this.ToolStripMenuItemErasePcOnlyOp});
            this.ToolStripDropDownButtonEraseOp.Image = global::VMMAP.Properties.ResourceImage.Delete;
            this.ToolStripDropDownButtonEraseOp.Name = "ToolStripDropDownButtonEraseOp";
            this.ToolStripDropDownButtonEraseOp.Text = global::VMMAP.Properties.ResourceString.Erase;
            // 
            // ToolStripMenuItemEraseMainDeviceOnlyOp
            // 
            this.ToolStripMenuItemEraseMainDeviceOnlyOp.Name = "ToolStripMenuItemEraseMainDeviceOnlyOp";
            this.ToolStripMenuItemEraseMainDeviceOnlyOp.Click += new System.EventHandler(this.EraseMainDeviceOnly_Click);
            this.ToolStripMenuItemEraseMainDeviceOnlyOp.Text = global::VMMAP.Properties.ResourceString.MainDeviceOnly;
            // 
            // ToolStripMenuItemEraseMainDeviceAndPcOp
            // 
            this.ToolStripMenuItemEraseMainDeviceAndPcOp.Name = "ToolStripMenuItemEraseMainDeviceAndPcOp";
            this.ToolStripMenuItemEraseMainDeviceAndPcOp.Click += new System.EventHandler(this.EraseMainDeviceAndPc_Click);
            this.ToolStripMenuItemEraseMainDeviceAndPcOp.Text = global::VMMAP.Properties.ResourceString.MainDeviceAndPc;
            // 
            // ToolStripMenuItemErasePcOnlyOp
            // 
            this.ToolStripMenuItemErasePcOnlyOp.Name = "ToolStripMenuItemErasePcOnlyOp";
            this.ToolStripMenuItemErasePcOnlyOp.Click += new System.EventHandler(this.ErasePcOnly_Click);
            this.ToolStripMenuItemErasePcOnlyOp.Text = global::VMMAP.Properties.ResourceString.PcOnly;
            // 
            // ToolStripButtonPlayOp
            // 
            this.ToolStripButtonPlayOp.Image = global::VMMAP.Properties.ResourceImage.Play;
            this.ToolStripButtonPlayOp.Name = "ToolStripButtonPlayOp";
            this.ToolStripButtonPlayOp.Text = global::VMMAP.Properties.ResourceString.Play;
            this.ToolStripButtonPlayOp.Click += new System.EventHandler(this.Play_Click);
            // 
            // ToolStripSeparatorOp1
            // 
            this.ToolStripSeparatorOp1.Name = "ToolStripSeparatorOp1";
            // 
            // ToolStripButtonAddMessageOp
            // 
            this.ToolStripButtonAddMessageOp.Image = global::VMMAP.Properties.ResourceImage.AddItem;
            this.ToolStripButtonAddMessageOp.Name = "ToolStripButtonAddMessageOp";
            this.ToolStripButtonAddMessageOp.Click += new System.EventHandler(this.AddMessage_Click);
            this.ToolStripButtonAddMessageOp.Text = global::VMMAP.Properties.ResourceString.AddMessage;
            // 
            // ToolStripButtonUploadOp
            // 
            this.ToolStripButtonUploadOp.Image = global::VMMAP.Properties.ResourceImage.MoveUp;
            this.ToolStripButtonUploadOp.Name = "ToolStripButtonUploadOp";
            this.ToolStripButtonUploadOp.Click += new System.EventHandler(this.UploadToMainDevice_Click);
            this.ToolStripButtonUploadOp.Text = global::VMMAP.Properties.ResourceString.UploadToMainDevice;
            // 
            // ToolStripSeparatorOp2
            // 
            this.ToolStripSeparatorOp2.Name = "ToolStripSeparatorOp2";
            // 
            // ToolStripButtonPropertyOp
            // 
            this.ToolStripButtonPropertyOp.Image = global::VMMAP.Properties.ResourceImage.ModifyProperty;
            this.ToolStripButtonPropertyOp.Name = "ToolStripButtonPropertyOp";
            this.ToolStripButtonPropertyOp.Text = global::VMMAP.Properties.ResourceString.Property;
            this.ToolStripButtonPropertyOp.Click += new System.EventHandler(this.Property_Click);
            // 
            // ToolStripButtonExportListOp
            // 
            this.ToolStripButtonExportListOp.Image = global::VMMAP.Properties.ResourceImage.Output;
            this.ToolStripButtonExportListOp.Name = "ToolStripButtonExportListOp";
            this.ToolStripButtonExportListOp.Text = global::VMMAP.Properties.ResourceString.ExportList;
            this.ToolStripButtonExportListOp.Click += new System.EventHandler(this.ExportList_Click);
            // 
            // ToolStripSeparatorOp3
            // 
            this.ToolStripSeparatorOp3.Name = "ToolStripSeparatorOp3";
            // 
            // ToolStripButtonUpdateDisplayDsp
            // 
            this.ToolStripButtonUpdateDisplayDsp.Image = global::VMMAP.Properties.ResourceImage.Refresh;
            this.ToolStripButtonUpdateDisplayDsp.Name = "ToolStripButtonUpdateDisplayDsp";
            this.ToolStripButtonUpdateDisplayDsp.Text = global::VMMAP.Properties.ResourceString.UpdateDisplay;
            // 
            // ToolStripDropDownButtonDisplayFilterDsp
            // 
            this.ToolStripDropDownButtonDisplayFilterDsp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemFilterSettingDsp,
            this.ToolStripMenuItemFilterCancellationDsp,
            this.ToolStripSeparatorFilterDsp1,
            this.ToolStripMenuItemFilterUndownloadedOnlyDsp,
            this.ToolStripMenuItemFilterUnplayedOnlyDsp});
            this.ToolStripDropDownButtonDisplayFilterDsp.Image = global::VMMAP.Properties.ResourceImage.Filter;
            this.ToolStripDropDownButtonDisplayFilterDsp.Name = "ToolStripDropDownButtonDisplayFilterDsp";
            this.ToolStripDropDownButtonDisplayFilterDsp.Text = global::VMMAP.Properties.ResourceString.DisplayFilter;
            this.ToolStripDropDownButtonDisplayFilterDsp.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemDisplayFilter_DropDownOpening);
            // 
            // ToolStripMenuItemFilterSettingDsp
            // 
            this.ToolStripMenuItemFilterSettingDsp.Name = "ToolStripMenuItemFilterSettingDsp";
            this.ToolStripMenuItemFilterSettingDsp.Text = "設定...";
            this.ToolStripMenuItemFilterSettingDsp.Click += new System.EventHandler(this.ToolStripMenuItemFilterSetting_Click);
            // 
            // ToolStripMenuItemFilterCancellationDsp
            // 
            this.ToolStripMenuItemFilterCancellationDsp.Name = "ToolStripMenuItemFilterCancellationDsp";
            this.ToolStripMenuItemFilterCancellationDsp.Text = "解除";
            this.ToolStripMenuItemFilterCancellationDsp.Click += new System.EventHandler(this.ToolStripMenuItemFilterCancellation_Click);
            // 
            // ToolStripSeparatorFilterDsp1
            // 
            this.ToolStripSeparatorFilterDsp1.Name = "ToolStripSeparatorFilterDsp1";
            // 
            // ToolStripMenuItemFilterUndownloadedOnlyDsp
            // 
            this.ToolStripMenuItemFilterUndownloadedOnlyDsp.Name = "ToolStripMenuItemFilterUndownloadedOnlyDsp";
            this.ToolStripMenuItemFilterUndownloadedOnlyDsp.Text = "未ダウンロードのみ";
            this.ToolStripMenuItemFilterUndownloadedOnlyDsp.Click += new System.EventHandler(this.ToolStripMenuItemUndownloadedOnly_Click);
            // 
            // ToolStripMenuItemFilterUnplayedOnlyDsp
            // 
            this.ToolStripMenuItemFilterUnplayedOnlyDsp.Name = "ToolStripMenuItemFilterUnplayedOnlyDsp";
            this.ToolStripMenuItemFilterUnplayedOnlyDsp.Text = "未再生のみ";
            this.ToolStripMenuItemFilterUnplayedOnlyDsp.Click += new System.EventHandler(this.ToolStripMenuItemUnplayedOnly_Click);
            // 
            // SplitContainerMain
            // 
            this.SplitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainerMain.Location = new System.Drawing.Point(0, 74);
            this.SplitContainerMain.Name = "SplitContainerMain";
            this.SplitContainerMain.Panel1.Controls.Add(this.TreeViewSelectBox);
            this.SplitContainerMain.Panel2.Controls.Add(this.DataGridViewVoiceDataList);
            this.SplitContainerMain.Panel2.Controls.Add(this.LabelSize);
            this.SplitContainerMain.Panel2.Controls.Add(this.TextBoxSelectBox);
            this.SplitContainerMain.Size = new System.Drawing.Size(1000, 504);
            this.SplitContainerMain.SplitterDistance = 220;
            this.SplitContainerMain.TabIndex = 3;
            // 
            // TreeViewSelectBox
            // 
            this.TreeViewSelectBox.ContextMenuStrip = this.ContextSelectBox;
            this.TreeViewSelectBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewSelectBox.HideSelection = false;
            this.TreeViewSelectBox.Location = new System.Drawing.Point(0, 0);
            this.TreeViewSelectBox.Name = "TreeViewSelectBox";
            this.TreeViewSelectBox.Size = new System.Drawing.Size(220, 504);
            this.TreeViewSelectBox.TabIndex = 0;
            this.TreeViewSelectBox.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewSelectBox_AfterSelect);
            this.TreeViewSelectBox.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TreeViewSelectBox_AfterLabelEdit);
            // 
            // ContextSelectBox
            // 
            this.ContextSelectBox.Name = "ContextSelectBox";
            this.ContextSelectBox.Size = new System.Drawing.Size(61, 4);
            // 
            // TextBoxSelectBox
            // 
            this.TextBoxSelectBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.TextBoxSelectBox.Location = new System.Drawing.Point(0, 0);
            this.TextBoxSelectBox.Multiline = true;
            this.TextBoxSelectBox.Name = "TextBoxSelectBox";
            this.TextBoxSelectBox.ReadOnly = true;
            this.TextBoxSelectBox.Size = new System.Drawing.Size(776, 36);
            this.TextBoxSelectBox.TabIndex = 0;
            // 
            // LabelSize
            // 
            this.LabelSize.AutoSize = true;
            this.LabelSize.Location = new System.Drawing.Point(0, 40);
            this.LabelSize.Name = "LabelSize";
            this.LabelSize.Size = new System.Drawing.Size(0, 12);
            this.LabelSize.TabIndex = 1;
            this.LabelSize.Visible = false;
            // 
            // DataGridViewVoiceDataList
            // 
            this.DataGridViewVoiceDataList.AllowUserToAddRows = false;
            this.DataGridViewVoiceDataList.AllowUserToDeleteRows = false;
            this.DataGridViewVoiceDataList.AllowUserToOrderColumns = true;
            this.DataGridViewVoiceDataList.AllowUserToResizeRows = false;
            this.DataGridViewVoiceDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewVoiceDataList.ContextMenuStrip = this.ContextRecordingInformationRc;
            this.DataGridViewVoiceDataList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridViewVoiceDataList.Location = new System.Drawing.Point(0, 36);
            this.DataGridViewVoiceDataList.Name = "DataGridViewVoiceDataList";
            this.DataGridViewVoiceDataList.ReadOnly = true;
            this.DataGridViewVoiceDataList.RowHeadersVisible = false;
            this.DataGridViewVoiceDataList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridViewVoiceDataList.ShowCellToolTips = false;
            this.DataGridViewVoiceDataList.Size = new System.Drawing.Size(776, 468);
            this.DataGridViewVoiceDataList.TabIndex = 2;
            this.DataGridViewVoiceDataList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewVoiceDataList_CellDoubleClick);
            // 
            // ContextRecordingInformationRc
            // 
            this.ContextRecordingInformationRc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextRcMark,
            this.ContextRcSeparator1,
            this.ContextRcPlay,
            this.ContextRcOperation,
            this.ContextRcSeparator2,
            this.ContextRcSaveMessage,
            this.ContextRcSeparator3,
            this.ContextRcProperty,
            this.ContextRcSeparator4,
            this.ContextRcExportList,
            this.ContextRcSeparator5,
            this.ContextRcDownloadVoiceMessage,
            this.ContextRcSeparator6,
            this.ContextRcSetDisplayItems});
            this.ContextRecordingInformationRc.Name = "ContextRecordingInformationRc";
            this.ContextRecordingInformationRc.Opening += new System.ComponentModel.CancelEventHandler(this.ContextRecordingInformationRc_Opening);
            this.ContextRecordingInformationRc.Size = new System.Drawing.Size(181, 220);
            // 
            // ContextRcMark
            // 
            this.ContextRcMark.Name = "ContextRcMark";
            this.ContextRcMark.Text = global::VMMAP.Properties.ResourceString.Mark;
            this.ContextRcMark.Click += new System.EventHandler(this.Mark_Click);
            // 
            // ContextRcSeparator1
            // 
            this.ContextRcSeparator1.Name = "ContextRcSeparator1";
            // 
            // ContextRcPlay
            // 
            this.ContextRcPlay.Image = global::VMMAP.Properties.ResourceImage.Play;
            this.ContextRcPlay.Name = "ContextRcPlay";
            this.ContextRcPlay.Text = global::VMMAP.Properties.ResourceString.Play;
            this.ContextRcPlay.Click += new System.EventHandler(this.Play_Click);
            // 
            // ContextRcOperation
            // 
            this.ContextRcOperation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextRcCopy,
            this.ContextRcMove,
            this.ContextRcErase});
            this.ContextRcOperation.Name = "ContextRcOperation";
            this.ContextRcOperation.Text = "操作";
            // 
            // ContextRcCopy
            // 
            this.ContextRcCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextRcCopyExtensionBox,
            this.ContextRcCopyAnsweringMachineBox});
            this.ContextRcCopy.Image = global::VMMAP.Properties.ResourceImage.Copy;
            this.ContextRcCopy.Name = "ContextRcCopy";
            this.ContextRcCopy.Text = global::VMMAP.Properties.ResourceString.Copy;
            // 
            // ContextRcCopyExtensionBox
            // 
            this.ContextRcCopyExtensionBox.Name = "ContextRcCopyExtensionBox";
            this.ContextRcCopyExtensionBox.Text = global::VMMAP.Properties.ResourceString.ExtensionBoxJp;
            // 
            // ContextRcCopyAnsweringMachineBox
            // 
            this.ContextRcCopyAnsweringMachineBox.Name = "ContextRcCopyAnsweringMachineBox";
            this.ContextRcCopyAnsweringMachineBox.Text = global::VMMAP.Properties.ResourceString.AnsweringMachineBoxJp;
            // 
            // ContextRcMove
            // 
            this.ContextRcMove.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextRcMoveExtensionBox,
            this.ContextRcMoveAnsweringMachineBox});
            this.ContextRcMove.Image = global::VMMAP.Properties.ResourceImage.MoveToFolder;
            this.ContextRcMove.Name = "ContextRcMove";
            this.ContextRcMove.Text = global::VMMAP.Properties.ResourceString.Move;
            // 
            // ContextRcMoveExtensionBox
            // 
            this.ContextRcMoveExtensionBox.Name = "ContextRcMoveExtensionBox";
            this.ContextRcMoveExtensionBox.Text = global::VMMAP.Properties.ResourceString.ExtensionBoxJp;
            // 
            // ContextRcMoveAnsweringMachineBox
            // 
            this.ContextRcMoveAnsweringMachineBox.Name = "ContextRcMoveAnsweringMachineBox";
            this.ContextRcMoveAnsweringMachineBox.Text = global::VMMAP.Properties.ResourceString.AnsweringMachineBoxJp;
            // 
            // ContextRcErase
            // 
            this.ContextRcErase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextRcEraseMainDeviceOnly,
            this.ContextRcEraseMainDeviceAndPc,
            this.ContextRcErasePcOnly});
            this.ContextRcErase.Image = global::VMMAP.Properties.ResourceImage.Delete;
            this.ContextRcErase.Name = "ContextRcErase";
            this.ContextRcErase.Text = global::VMMAP.Properties.ResourceString.Erase;
            // 
            // ContextRcEraseMainDeviceOnly
            // 
            this.ContextRcEraseMainDeviceOnly.Name = "ContextRcEraseMainDeviceOnly";
            this.ContextRcEraseMainDeviceOnly.Click += new System.EventHandler(this.EraseMainDeviceOnly_Click);
            this.ContextRcEraseMainDeviceOnly.Text = global::VMMAP.Properties.ResourceString.MainDeviceOnly;
            // 
            // ContextRcEraseMainDeviceAndPc
            // 
            this.ContextRcEraseMainDeviceAndPc.Name = "ContextRcEraseMainDeviceAndPc";
            this.ContextRcEraseMainDeviceAndPc.Click += new System.EventHandler(this.EraseMainDeviceAndPc_Click);
            this.ContextRcEraseMainDeviceAndPc.Text = global::VMMAP.Properties.ResourceString.MainDeviceAndPc;
            // 
            // ContextRcErasePcOnly
            // 
            this.ContextRcErasePcOnly.Name = "ContextRcErasePcOnly";
            this.ContextRcErasePcOnly.Click += new System.EventHandler(this.ErasePcOnly_Click);
            this.ContextRcErasePcOnly.Text = global::VMMAP.Properties.ResourceString.PcOnly;
            // 
            // ContextRcSeparator2
            // 
            this.ContextRcSeparator2.Name = "ContextRcSeparator2";
            // 
            // ContextRcSaveMessage
            // 
            this.ContextRcSaveMessage.Image = global::VMMAP.Properties.ResourceImage.Save;
            this.ContextRcSaveMessage.Name = "ContextRcSaveMessage";
            this.ContextRcSaveMessage.Text = global::VMMAP.Properties.ResourceString.SaveMessage;
            this.ContextRcSaveMessage.Click += new System.EventHandler(this.SaveMessage_Click);
            // 
            // ContextRcSeparator3
            // 
            this.ContextRcSeparator3.Name = "ContextRcSeparator3";
            // 
            // ContextRcProperty
            // 
            this.ContextRcProperty.Image = global::VMMAP.Properties.ResourceImage.ModifyProperty;
            this.ContextRcProperty.Name = "ContextRcProperty";
            this.ContextRcProperty.Text = global::VMMAP.Properties.ResourceString.Property;
            this.ContextRcProperty.Click += new System.EventHandler(this.Property_Click);
            // 
            // ContextRcSeparator4
            // 
            this.ContextRcSeparator4.Name = "ContextRcSeparator4";
            // 
            // ContextRcExportList
            // 
            this.ContextRcExportList.Image = global::VMMAP.Properties.ResourceImage.Output;
            this.ContextRcExportList.Name = "ContextRcExportList";
            this.ContextRcExportList.Text = global::VMMAP.Properties.ResourceString.ExportList;
            this.ContextRcExportList.Click += new System.EventHandler(this.ExportList_Click);
            // 
            // ContextRcSeparator5
            // 
            this.ContextRcSeparator5.Name = "ContextRcSeparator5";
            // 
            // ContextRcDownloadVoiceMessage
            // 
            this.ContextRcDownloadVoiceMessage.Image = global::VMMAP.Properties.ResourceImage.Download;
            this.ContextRcDownloadVoiceMessage.Name = "ContextRcDownloadVoiceMessage";
            this.ContextRcDownloadVoiceMessage.Click += new System.EventHandler(this.DownloadVoiceMessage_Click);
            this.ContextRcDownloadVoiceMessage.Text = global::VMMAP.Properties.ResourceString.DownloadVoiceMessage;
            // 
            // ContextRcSeparator6
            // 
            this.ContextRcSeparator6.Name = "ContextRcSeparator6";
            // 
            // ContextRcSetDisplayItems
            // 
            this.ContextRcSetDisplayItems.Name = "ContextRcSetDisplayItems";
            this.ContextRcSetDisplayItems.Text = global::VMMAP.Properties.ResourceString.SetDisplayItems;
            // 
            // ContextRecordingInformationSr
            // 
            this.ContextRecordingInformationSr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextSrMark,
            this.ContextSrSeparator1,
            this.ContextSrPlay,
            this.ContextSrErase,
            this.ContextSrSeparator2,
            this.ContextSrUploadToMainDevice,
            this.ContextSrSeparator3,
            this.ContextSrProperty,
            this.ContextSrSaveMessage,
            this.ContextSrSeparator4,
            this.ContextSrExportList,
            this.ContextSrAddMessage,
            this.ContextSrDownload});
            this.ContextRecordingInformationSr.Name = "ContextRecordingInformationSr";
            this.ContextRecordingInformationSr.Size = new System.Drawing.Size(181, 240);
            // 
            // ContextSrMark
            // 
            this.ContextSrMark.Name = "ContextSrMark";
            this.ContextSrMark.Text = global::VMMAP.Properties.ResourceString.Mark;
            this.ContextSrMark.Click += new System.EventHandler(this.Mark_Click);
            // 
            // ContextSrSeparator1
            // 
            this.ContextSrSeparator1.Name = "ContextSrSeparator1";
            // 
            // ContextSrPlay
            // 
            this.ContextSrPlay.Image = global::VMMAP.Properties.ResourceImage.Play;
            this.ContextSrPlay.Name = "ContextSrPlay";
            this.ContextSrPlay.Text = global::VMMAP.Properties.ResourceString.Play;
            this.ContextSrPlay.Click += new System.EventHandler(this.Play_Click);
            // 
            // ContextSrErase
            // 
            this.ContextSrErase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextSrEraseMainDeviceOnly,
            this.ContextSrEraseMainDeviceAndPc,
            this.ContextSrErasePcOnly});
            this.ContextSrErase.Image = global::VMMAP.Properties.ResourceImage.Delete;
            this.ContextSrErase.Name = "ContextSrErase";
            this.ContextSrErase.Text = global::VMMAP.Properties.ResourceString.Erase;
            // 
            // ContextSrEraseMainDeviceOnly
            // 
            this.ContextSrEraseMainDeviceOnly.Name = "ContextSrEraseMainDeviceOnly";
            this.ContextSrEraseMainDeviceOnly.Click += new System.EventHandler(this.EraseMainDeviceOnly_Click);
            this.ContextSrEraseMainDeviceOnly.Text = global::VMMAP.Properties.ResourceString.MainDeviceOnly;
            // 
            // ContextSrEraseMainDeviceAndPc
            // 
            this.ContextSrEraseMainDeviceAndPc.Name = "ContextSrEraseMainDeviceAndPc";
            this.ContextSrEraseMainDeviceAndPc.Click += new System.EventHandler(this.EraseMainDeviceAndPc_Click);
            this.ContextSrEraseMainDeviceAndPc.Text = global::VMMAP.Properties.ResourceString.MainDeviceAndPc;
            // 
            // ContextSrErasePcOnly
            // 
            this.ContextSrErasePcOnly.Name = "ContextSrErasePcOnly";
            this.ContextSrErasePcOnly.Click += new System.EventHandler(this.ErasePcOnly_Click);
            this.ContextSrErasePcOnly.Text = global::VMMAP.Properties.ResourceString.PcOnly;
            // 
            // ContextSrSeparator2
            // 
            this.ContextSrSeparator2.Name = "ContextSrSeparator2";
            // 
            // ContextSrUploadToMainDevice
            // 
            this.ContextSrUploadToMainDevice.Image = global::VMMAP.Properties.ResourceImage.MoveUp;
            this.ContextSrUploadToMainDevice.Name = "ContextSrUploadToMainDevice";
            this.ContextSrUploadToMainDevice.Click += new System.EventHandler(this.UploadToMainDevice_Click);
            this.ContextSrUploadToMainDevice.Text = global::VMMAP.Properties.ResourceString.UploadToMainDevice;
            // 
            // ContextSrSeparator3
            // 
            this.ContextSrSeparator3.Name = "ContextSrSeparator3";
            // 
            // ContextSrProperty
            // 
            this.ContextSrProperty.Image = global::VMMAP.Properties.ResourceImage.ModifyProperty;
            this.ContextSrProperty.Name = "ContextSrProperty";
            this.ContextSrProperty.Text = global::VMMAP.Properties.ResourceString.Property;
            this.ContextSrProperty.Click += new System.EventHandler(this.Property_Click);
            // 
            // ContextSrSaveMessage
            // 
            this.ContextSrSaveMessage.Image = global::VMMAP.Properties.ResourceImage.Save;
            this.ContextSrSaveMessage.Name = "ContextSrSaveMessage";
            this.ContextSrSaveMessage.Text = global::VMMAP.Properties.ResourceString.SaveMessage;
            this.ContextSrSaveMessage.Click += new System.EventHandler(this.SaveMessage_Click);
            // 
            // ContextSrSeparator4
            // 
            this.ContextSrSeparator4.Name = "ContextSrSeparator4";
            // 
            // ContextSrExportList
            // 
            this.ContextSrExportList.Image = global::VMMAP.Properties.ResourceImage.Output;
            this.ContextSrExportList.Name = "ContextSrExportList";
            this.ContextSrExportList.Text = global::VMMAP.Properties.ResourceString.ExportList;
            this.ContextSrExportList.Click += new System.EventHandler(this.ExportList_Click);
            // 
            // ContextSrAddMessage
            // 
            this.ContextSrAddMessage.Image = global::VMMAP.Properties.ResourceImage.AddItem;
            this.ContextSrAddMessage.Name = "ContextSrAddMessage";
            this.ContextSrAddMessage.Click += new System.EventHandler(this.AddMessage_Click);
            this.ContextSrAddMessage.Text = global::VMMAP.Properties.ResourceString.AddMessage;
            // 
            // ContextSrDownload
            // 
            this.ContextSrDownload.Image = global::VMMAP.Properties.ResourceImage.Download;
            this.ContextSrDownload.Name = "ContextSrDownload";
            this.ContextSrDownload.Click += new System.EventHandler(this.DownloadSystemResponseMessage_Click);
            this.ContextSrDownload.Text = global::VMMAP.Properties.ResourceString.Download;
            // 
            // StatusStripMain
            // 
            this.StatusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripStatusLabelGuidance,
            this.ToolStripStatusLabelLogin});
            this.StatusStripMain.Location = new System.Drawing.Point(0, 578);
            this.StatusStripMain.Name = "StatusStripMain";
            this.StatusStripMain.Size = new System.Drawing.Size(1000, 22);
            this.StatusStripMain.TabIndex = 4;
            // 
            // ToolStripStatusLabelGuidance
            // 
            this.ToolStripStatusLabelGuidance.Name = "ToolStripStatusLabelGuidance";
            this.ToolStripStatusLabelGuidance.Size = new System.Drawing.Size(905, 17);
            this.ToolStripStatusLabelGuidance.Spring = true;
            this.ToolStripStatusLabelGuidance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ToolStripStatusLabelLogin
            // 
            this.ToolStripStatusLabelLogin.Name = "ToolStripStatusLabelLogin";
            this.ToolStripStatusLabelLogin.Size = new System.Drawing.Size(80, 17);
            this.ToolStripStatusLabelLogin.Text = global::VMMAP.Properties.ResourceString.LogoutStatus;
            // 
            // OpenFileDialogCommon
            // 
            this.OpenFileDialogCommon.RestoreDirectory = true;
            // 
            // SaveFileDialogCommon
            // 
            this.SaveFileDialogCommon.RestoreDirectory = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.SplitContainerMain);
            this.Controls.Add(this.StatusStripMain);
            this.Controls.Add(this.ToolStripOperation);
            this.Controls.Add(this.ToolStripFolderRelated);
            this.Controls.Add(this.MenuStripMain);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Icon = global::VMMAP.Properties.ResourceImage.VMMAP_Xi;
            this.MainMenuStrip = this.MenuStripMain;
            this.MinimumSize = new System.Drawing.Size(640, 400);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = global::VMMAP.Properties.ResourceString.MainFormTitle;
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.MenuStripMain.ResumeLayout(false);
            this.MenuStripMain.PerformLayout();
            this.ToolStripFolderRelated.ResumeLayout(false);
            this.ToolStripFolderRelated.PerformLayout();
            this.ContextDownloadFolder.ResumeLayout(false);
            this.ToolStripOperation.ResumeLayout(false);
            this.ToolStripOperation.PerformLayout();
            this.SplitContainerMain.Panel1.ResumeLayout(false);
            this.SplitContainerMain.Panel2.ResumeLayout(false);
            this.SplitContainerMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainerMain)).EndInit();
            this.SplitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewVoiceDataList)).EndInit();
            this.ContextRecordingInformationRc.ResumeLayout(false);
            this.ContextRecordingInformationSr.ResumeLayout(false);
            this.StatusStripMain.ResumeLayout(false);
            this.StatusStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip MenuStripMain;
        private System.Windows.Forms.ToolStrip ToolStripFolderRelated;
        private System.Windows.Forms.ComboBox ComboBoxDownloadFolder;
        private System.Windows.Forms.ContextMenuStrip ContextDownloadFolder;
        private System.Windows.Forms.ToolStrip ToolStripOperation;
        private System.Windows.Forms.SplitContainer SplitContainerMain;
        private System.Windows.Forms.TreeView TreeViewSelectBox;
        private System.Windows.Forms.ContextMenuStrip ContextSelectBox;
        private System.Windows.Forms.TextBox TextBoxSelectBox;
        private System.Windows.Forms.Label LabelSize;
        private System.Windows.Forms.DataGridView DataGridViewVoiceDataList;
        private System.Windows.Forms.ContextMenuStrip ContextRecordingInformationRc;
        private System.Windows.Forms.ContextMenuStrip ContextRecordingInformationSr;
        private System.Windows.Forms.StatusStrip StatusStripMain;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabelGuidance;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabelLogin;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialogCommon;
        private System.Windows.Forms.OpenFileDialog OpenFileDialogCommon;
        private System.Windows.Forms.SaveFileDialog SaveFileDialogCommon;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemLogin;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparatorFile0;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemMoveDataFromDownload;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemImportExtensionBoxName;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparatorFile1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemVariousSettings;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemUpdateApplication;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDownload;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemVoiceMessage;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemRecordingInformation;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemMark;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSaveMessage;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopyExtensionBox;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopyAnsweringMachineBox;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemMove;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemMoveExtensionBox;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemMoveAnsweringMachineBox;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemErase;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemEraseMainDeviceOnly;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemEraseMainDeviceAndPc;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemErasePcOnly;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemPlay;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparatorRec1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAddMessage;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemUploadToMainDevice;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparatorRec2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemProperty;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemExportList;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDisplayFilter;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemFilterSetting;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemFilterCancellation;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparatorFilter1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemUndownloadedOnly;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemUnplayedOnly;
        private System.Windows.Forms.ToolStripButton ToolStripButtonSelectDownloadFolder;
        private System.Windows.Forms.ToolStripControlHost ToolStripControlHostDownloadFolder;
        private System.Windows.Forms.ToolStripButton ToolStripButtonPinned;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparatorFolder1;
        private System.Windows.Forms.ToolStripDropDownButton ToolStripDropDownButtonDownload;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSelectBoxFld;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAllBoxFld;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAllBoxInfoOnlyFld;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAllBoxInfoAndVoiceFld;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSystemResponseMessageFld;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemVoiceMessageFld;
        private System.Windows.Forms.ToolStripButton ToolStripButtonMarkOp;
        private System.Windows.Forms.ToolStripButton ToolStripButtonSaveMessageOp;
        private System.Windows.Forms.ToolStripDropDownButton ToolStripDropDownButtonCopyOp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopyExtensionBoxOp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopyAnsweringMachineBoxOp;
        private System.Windows.Forms.ToolStripDropDownButton ToolStripDropDownButtonMoveOp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemMoveExtensionBoxOp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemMoveAnsweringMachineBoxOp;
        private System.Windows.Forms.ToolStripDropDownButton ToolStripDropDownButtonEraseOp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemEraseMainDeviceOnlyOp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemEraseMainDeviceAndPcOp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemErasePcOnlyOp;
        private System.Windows.Forms.ToolStripButton ToolStripButtonPlayOp;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparatorOp1;
        private System.Windows.Forms.ToolStripButton ToolStripButtonAddMessageOp;
        private System.Windows.Forms.ToolStripButton ToolStripButtonUploadOp;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparatorOp2;
        private System.Windows.Forms.ToolStripButton ToolStripButtonPropertyOp;
        private System.Windows.Forms.ToolStripButton ToolStripButtonExportListOp;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparatorOp3;
        private System.Windows.Forms.ToolStripButton ToolStripButtonUpdateDisplayDsp;
        private System.Windows.Forms.ToolStripDropDownButton ToolStripDropDownButtonDisplayFilterDsp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemFilterSettingDsp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemFilterCancellationDsp;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparatorFilterDsp1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemFilterUndownloadedOnlyDsp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemFilterUnplayedOnlyDsp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSetThisFolderAsDefault;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemClearFolderDefaults;
        private System.Windows.Forms.ToolStripMenuItem ContextRcMark;
        private System.Windows.Forms.ToolStripSeparator ContextRcSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ContextRcPlay;
        private System.Windows.Forms.ToolStripMenuItem ContextRcOperation;
        private System.Windows.Forms.ToolStripMenuItem ContextRcCopy;
        private System.Windows.Forms.ToolStripMenuItem ContextRcCopyExtensionBox;
        private System.Windows.Forms.ToolStripMenuItem ContextRcCopyAnsweringMachineBox;
        private System.Windows.Forms.ToolStripMenuItem ContextRcMove;
        private System.Windows.Forms.ToolStripMenuItem ContextRcMoveExtensionBox;
        private System.Windows.Forms.ToolStripMenuItem ContextRcMoveAnsweringMachineBox;
        private System.Windows.Forms.ToolStripMenuItem ContextRcErase;
        private System.Windows.Forms.ToolStripMenuItem ContextRcEraseMainDeviceOnly;
        private System.Windows.Forms.ToolStripMenuItem ContextRcEraseMainDeviceAndPc;
        private System.Windows.Forms.ToolStripMenuItem ContextRcErasePcOnly;
        private System.Windows.Forms.ToolStripSeparator ContextRcSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ContextRcSaveMessage;
        private System.Windows.Forms.ToolStripSeparator ContextRcSeparator3;
        private System.Windows.Forms.ToolStripMenuItem ContextRcProperty;
        private System.Windows.Forms.ToolStripSeparator ContextRcSeparator4;
        private System.Windows.Forms.ToolStripMenuItem ContextRcExportList;
        private System.Windows.Forms.ToolStripSeparator ContextRcSeparator5;
        private System.Windows.Forms.ToolStripMenuItem ContextRcDownloadVoiceMessage;
        private System.Windows.Forms.ToolStripSeparator ContextRcSeparator6;
        private System.Windows.Forms.ToolStripMenuItem ContextRcSetDisplayItems;
        private System.Windows.Forms.ToolStripMenuItem ContextSrMark;
        private System.Windows.Forms.ToolStripSeparator ContextSrSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ContextSrPlay;
        private System.Windows.Forms.ToolStripMenuItem ContextSrErase;
        private System.Windows.Forms.ToolStripMenuItem ContextSrEraseMainDeviceOnly;
        private System.Windows.Forms.ToolStripMenuItem ContextSrEraseMainDeviceAndPc;
        private System.Windows.Forms.ToolStripMenuItem ContextSrErasePcOnly;
        private System.Windows.Forms.ToolStripSeparator ContextSrSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ContextSrUploadToMainDevice;
        private System.Windows.Forms.ToolStripSeparator ContextSrSeparator3;
        private System.Windows.Forms.ToolStripMenuItem ContextSrProperty;
        private System.Windows.Forms.ToolStripMenuItem ContextSrSaveMessage;
        private System.Windows.Forms.ToolStripSeparator ContextSrSeparator4;
        private System.Windows.Forms.ToolStripMenuItem ContextSrExportList;
        private System.Windows.Forms.ToolStripMenuItem ContextSrAddMessage;
        private System.Windows.Forms.ToolStripMenuItem ContextSrDownload;
    }
}
