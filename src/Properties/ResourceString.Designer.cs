#pragma warning disable 1591

namespace VMMAP.Properties {
    /// <summary>
    ///   a strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceString {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceString() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VMMAP.Properties.ResourceString", typeof(ResourceString).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AddMessage {
            get {
                return ResourceManager.GetString("AddMessage", resourceCulture);
            }
        }
        
        internal static string AddMessage_AddingMsg {
            get {
                return ResourceManager.GetString("AddMessage_AddingMsg", resourceCulture);
            }
        }
        
        internal static string AddMessage_AddingTitle {
            get {
                return ResourceManager.GetString("AddMessage_AddingTitle", resourceCulture);
            }
        }
        
        internal static string AddMessage_Complete {
            get {
                return ResourceManager.GetString("AddMessage_Complete", resourceCulture);
            }
        }
        
        internal static string AddMessage_CompleteMsg {
            get {
                return ResourceManager.GetString("AddMessage_CompleteMsg", resourceCulture);
            }
        }
        
        internal static string AddMessage_Confirm {
            get {
                return ResourceManager.GetString("AddMessage_Confirm", resourceCulture);
            }
        }
        
        internal static string AddMessage_ConfirmDrive {
            get {
                return ResourceManager.GetString("AddMessage_ConfirmDrive", resourceCulture);
            }
        }
        
        internal static string AddMessage_ConfirmNetworkFolderText {
            get {
                return ResourceManager.GetString("AddMessage_ConfirmNetworkFolderText", resourceCulture);
            }
        }
        
        internal static string AddMessage_NotSupport {
            get {
                return ResourceManager.GetString("AddMessage_NotSupport", resourceCulture);
            }
        }
        
        internal static string AddMessage_OverWriteQuestion {
            get {
                return ResourceManager.GetString("AddMessage_OverWriteQuestion", resourceCulture);
            }
        }
        
        internal static string AlwaysDownload_CompleteMoveFile {
            get {
                return ResourceManager.GetString("AlwaysDownload_CompleteMoveFile", resourceCulture);
            }
        }
        
        internal static string AlwaysDownload_CompleteTitle {
            get {
                return ResourceManager.GetString("AlwaysDownload_CompleteTitle", resourceCulture);
            }
        }
        
        internal static string AlwaysDownload_ConfirmTitle {
            get {
                return ResourceManager.GetString("AlwaysDownload_ConfirmTitle", resourceCulture);
            }
        }
        
        internal static string AlwaysDownload_ErrorAutoDelete {
            get {
                return ResourceManager.GetString("AlwaysDownload_ErrorAutoDelete", resourceCulture);
            }
        }
        
        internal static string AlwaysDownload_ErrorComm {
            get {
                return ResourceManager.GetString("AlwaysDownload_ErrorComm", resourceCulture);
            }
        }
        
        internal static string AlwaysDownload_ErrorMoveFolder {
            get {
                return ResourceManager.GetString("AlwaysDownload_ErrorMoveFolder", resourceCulture);
            }
        }
        
        internal static string AlwaysDownload_ErrorOutOfDiskSpace {
            get {
                return ResourceManager.GetString("AlwaysDownload_ErrorOutOfDiskSpace", resourceCulture);
            }
        }
        
        internal static string AlwaysDownload_ErrorTitle {
            get {
                return ResourceManager.GetString("AlwaysDownload_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string AlwaysDownload_ExceedingUpperLimit {
            get {
                return ResourceManager.GetString("AlwaysDownload_ExceedingUpperLimit", resourceCulture);
            }
        }
        
        internal static string AlwaysDownload_FloderMoveText {
            get {
                return ResourceManager.GetString("AlwaysDownload_FloderMoveText", resourceCulture);
            }
        }
        
        internal static string AlwaysDownload_FloderMoveTitle {
            get {
                return ResourceManager.GetString("AlwaysDownload_FloderMoveTitle", resourceCulture);
            }
        }
        
        internal static string AnsweringMachineBox {
            get {
                return ResourceManager.GetString("AnsweringMachineBox", resourceCulture);
            }
        }
        
        internal static string AnsweringMachineBoxJp {
            get {
                return ResourceManager.GetString("AnsweringMachineBoxJp", resourceCulture);
            }
        }
        
        internal static string AutoBackup_CompleteMsg {
            get {
                return ResourceManager.GetString("AutoBackup_CompleteMsg", resourceCulture);
            }
        }
        
        internal static string AutoBackup_CompleteTitle {
            get {
                return ResourceManager.GetString("AutoBackup_CompleteTitle", resourceCulture);
            }
        }
        
        internal static string BackupFolderHeaderText {
            get {
                return ResourceManager.GetString("BackupFolderHeaderText", resourceCulture);
            }
        }
        
        internal static string BlueText {
            get {
                return ResourceManager.GetString("BlueText", resourceCulture);
            }
        }
        
        internal static string BoxName {
            get {
                return ResourceManager.GetString("BoxName", resourceCulture);
            }
        }
        
        internal static string BoxNameChange_ConfirmMsg {
            get {
                return ResourceManager.GetString("BoxNameChange_ConfirmMsg", resourceCulture);
            }
        }
        
        internal static string BoxNameChange_ConfirmTitle {
            get {
                return ResourceManager.GetString("BoxNameChange_ConfirmTitle", resourceCulture);
            }
        }
        
        internal static string BoxNameChange_InputError {
            get {
                return ResourceManager.GetString("BoxNameChange_InputError", resourceCulture);
            }
        }
        
        internal static string BoxNumber {
            get {
                return ResourceManager.GetString("BoxNumber", resourceCulture);
            }
        }
        
        internal static string ChangeBoxName {
            get {
                return ResourceManager.GetString("ChangeBoxName", resourceCulture);
            }
        }
        
        internal static string ClearConfirmText {
            get {
                return ResourceManager.GetString("ClearConfirmText", resourceCulture);
            }
        }
        
        internal static string ClearConfirmTitle {
            get {
                return ResourceManager.GetString("ClearConfirmTitle", resourceCulture);
            }
        }
        
        internal static string ClearCustomView {
            get {
                return ResourceManager.GetString("ClearCustomView", resourceCulture);
            }
        }
        
        internal static string ClearFolderDefaults {
            get {
                return ResourceManager.GetString("ClearFolderDefaults", resourceCulture);
            }
        }
        
        internal static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        internal static string CopyMessage_ConfirmText {
            get {
                return ResourceManager.GetString("CopyMessage_ConfirmText", resourceCulture);
            }
        }
        
        internal static string CopyMessage_ConfirmTitle {
            get {
                return ResourceManager.GetString("CopyMessage_ConfirmTitle", resourceCulture);
            }
        }
        
        internal static string CopyMessage_CopyCompleteText {
            get {
                return ResourceManager.GetString("CopyMessage_CopyCompleteText", resourceCulture);
            }
        }
        
        internal static string CopyMessage_CopyCompleteTitle {
            get {
                return ResourceManager.GetString("CopyMessage_CopyCompleteTitle", resourceCulture);
            }
        }
        
        internal static string CopyMessage_ErrorAutoUpdate {
            get {
                return ResourceManager.GetString("CopyMessage_ErrorAutoUpdate", resourceCulture);
            }
        }
        
        internal static string CopyMessage_ErrorNotDownload {
            get {
                return ResourceManager.GetString("CopyMessage_ErrorNotDownload", resourceCulture);
            }
        }
        
        internal static string CopyMessage_ErrorNotSelected {
            get {
                return ResourceManager.GetString("CopyMessage_ErrorNotSelected", resourceCulture);
            }
        }
        
        internal static string CopyMessage_ErrorOutOfDiskSpace {
            get {
                return ResourceManager.GetString("CopyMessage_ErrorOutOfDiskSpace", resourceCulture);
            }
        }
        
        internal static string CopyMessage_ErrorTitle {
            get {
                return ResourceManager.GetString("CopyMessage_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string CopyMessage_OverwriteConfirmText {
            get {
                return ResourceManager.GetString("CopyMessage_OverwriteConfirmText", resourceCulture);
            }
        }
        
        internal static string CopyMessage_OverwriteConfirmTitle {
            get {
                return ResourceManager.GetString("CopyMessage_OverwriteConfirmTitle", resourceCulture);
            }
        }
        
        internal static string CopyMessage_PartlySaveText_DiskSpace {
            get {
                return ResourceManager.GetString("CopyMessage_PartlySaveText_DiskSpace", resourceCulture);
            }
        }
        
        internal static string CopyMessage_PartlySaveText_NoFile {
            get {
                return ResourceManager.GetString("CopyMessage_PartlySaveText_NoFile", resourceCulture);
            }
        }
        
        internal static string CopyMessage_ProgressBarText {
            get {
                return ResourceManager.GetString("CopyMessage_ProgressBarText", resourceCulture);
            }
        }
        
        internal static string CopyMessage_ProgressBarTitle {
            get {
                return ResourceManager.GetString("CopyMessage_ProgressBarTitle", resourceCulture);
            }
        }
        
        internal static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }
        
        internal static string CreatingCustomBox {
            get {
                return ResourceManager.GetString("CreatingCustomBox", resourceCulture);
            }
        }
        
        internal static string Custom1 {
            get {
                return ResourceManager.GetString("Custom1", resourceCulture);
            }
        }
        
        internal static string Custom2 {
            get {
                return ResourceManager.GetString("Custom2", resourceCulture);
            }
        }
        
        internal static string Custom3 {
            get {
                return ResourceManager.GetString("Custom3", resourceCulture);
            }
        }
        
        internal static string Custom4 {
            get {
                return ResourceManager.GetString("Custom4", resourceCulture);
            }
        }
        
        internal static string CustomBox {
            get {
                return ResourceManager.GetString("CustomBox", resourceCulture);
            }
        }
        
        internal static string CustomBoxFolder_ConfirmDeleteText {
            get {
                return ResourceManager.GetString("CustomBoxFolder_ConfirmDeleteText", resourceCulture);
            }
        }
        
        internal static string CustomBoxFolder_ConfirmDeleteTitle {
            get {
                return ResourceManager.GetString("CustomBoxFolder_ConfirmDeleteTitle", resourceCulture);
            }
        }
        
        internal static string CustomBoxFolder_ErrorAlreadyExists {
            get {
                return ResourceManager.GetString("CustomBoxFolder_ErrorAlreadyExists", resourceCulture);
            }
        }
        
        internal static string CustomBoxFolder_ErrorCreate {
            get {
                return ResourceManager.GetString("CustomBoxFolder_ErrorCreate", resourceCulture);
            }
        }
        
        internal static string CustomBoxFolder_ErrorDelete {
            get {
                return ResourceManager.GetString("CustomBoxFolder_ErrorDelete", resourceCulture);
            }
        }
        
        internal static string CustomBoxFolder_ErrorInputDigits {
            get {
                return ResourceManager.GetString("CustomBoxFolder_ErrorInputDigits", resourceCulture);
            }
        }
        
        internal static string CustomBoxFolder_ErrorInputValue {
            get {
                return ResourceManager.GetString("CustomBoxFolder_ErrorInputValue", resourceCulture);
            }
        }
        
        internal static string CustomBoxFolder_ErrorNotInput {
            get {
                return ResourceManager.GetString("CustomBoxFolder_ErrorNotInput", resourceCulture);
            }
        }
        
        internal static string CustomBoxFolder_ErrorTitle {
            get {
                return ResourceManager.GetString("CustomBoxFolder_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string CustomView {
            get {
                return ResourceManager.GetString("CustomView", resourceCulture);
            }
        }
        
        internal static string CustomViewEdit {
            get {
                return ResourceManager.GetString("CustomViewEdit", resourceCulture);
            }
        }
        
        internal static string DeleteCustomBox {
            get {
                return ResourceManager.GetString("DeleteCustomBox", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_ConfirmText {
            get {
                return ResourceManager.GetString("DeleteMessage_ConfirmText", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_ConfirmTitle {
            get {
                return ResourceManager.GetString("DeleteMessage_ConfirmTitle", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_DeleteCompleteText {
            get {
                return ResourceManager.GetString("DeleteMessage_DeleteCompleteText", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_DeleteCompleteTitle {
            get {
                return ResourceManager.GetString("DeleteMessage_DeleteCompleteTitle", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_ErrorAutoUpdate {
            get {
                return ResourceManager.GetString("DeleteMessage_ErrorAutoUpdate", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_ErrorComm {
            get {
                return ResourceManager.GetString("DeleteMessage_ErrorComm", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_ErrorNotDownload {
            get {
                return ResourceManager.GetString("DeleteMessage_ErrorNotDownload", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_ErrorNotExists {
            get {
                return ResourceManager.GetString("DeleteMessage_ErrorNotExists", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_ErrorNotSelected {
            get {
                return ResourceManager.GetString("DeleteMessage_ErrorNotSelected", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_ErrorTitle {
            get {
                return ResourceManager.GetString("DeleteMessage_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_ErrorUse {
            get {
                return ResourceManager.GetString("DeleteMessage_ErrorUse", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_PartlyDeleteText_NotDownload {
            get {
                return ResourceManager.GetString("DeleteMessage_PartlyDeleteText_NotDownload", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_PartlyDeleteText_NotExists {
            get {
                return ResourceManager.GetString("DeleteMessage_PartlyDeleteText_NotExists", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_PartlyDeleteText_Use {
            get {
                return ResourceManager.GetString("DeleteMessage_PartlyDeleteText_Use", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_ProgressBarText {
            get {
                return ResourceManager.GetString("DeleteMessage_ProgressBarText", resourceCulture);
            }
        }
        
        internal static string DeleteMessage_ProgressBarTitle {
            get {
                return ResourceManager.GetString("DeleteMessage_ProgressBarTitle", resourceCulture);
            }
        }
        
        internal static string DisplayFilter {
            get {
                return ResourceManager.GetString("DisplayFilter", resourceCulture);
            }
        }
        
        internal static string DisplayMessage_OpenPrgMsg {
            get {
                return ResourceManager.GetString("DisplayMessage_OpenPrgMsg", resourceCulture);
            }
        }
        
        internal static string DisplayMessage_OpenPrgTitle {
            get {
                return ResourceManager.GetString("DisplayMessage_OpenPrgTitle", resourceCulture);
            }
        }
        
        internal static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }
        
        internal static string Download_AlreadyDeleted {
            get {
                return ResourceManager.GetString("Download_AlreadyDeleted", resourceCulture);
            }
        }
        
        internal static string Download_AutoDeleteDisabled {
            get {
                return ResourceManager.GetString("Download_AutoDeleteDisabled", resourceCulture);
            }
        }
        
        internal static string Download_CommunicationError {
            get {
                return ResourceManager.GetString("Download_CommunicationError", resourceCulture);
            }
        }
        
        internal static string Download_Complete {
            get {
                return ResourceManager.GetString("Download_Complete", resourceCulture);
            }
        }
        
        internal static string Download_Confirm {
            get {
                return ResourceManager.GetString("Download_Confirm", resourceCulture);
            }
        }
        
        internal static string Download_ConfirmDrive {
            get {
                return ResourceManager.GetString("Download_ConfirmDrive", resourceCulture);
            }
        }
        
        internal static string Download_ConfirmNetworkFolderText {
            get {
                return ResourceManager.GetString("Download_ConfirmNetworkFolderText", resourceCulture);
            }
        }
        
        internal static string Download_CreateFolder {
            get {
                return ResourceManager.GetString("Download_CreateFolder", resourceCulture);
            }
        }
        
        internal static string Download_DiskFreeSpaceShortage {
            get {
                return ResourceManager.GetString("Download_DiskFreeSpaceShortage", resourceCulture);
            }
        }
        
        internal static string Download_DownloadComplete {
            get {
                return ResourceManager.GetString("Download_DownloadComplete", resourceCulture);
            }
        }
        
        internal static string Download_DownloadingMsg {
            get {
                return ResourceManager.GetString("Download_DownloadingMsg", resourceCulture);
            }
        }
        
        internal static string Download_DownloadingMsgFile {
            get {
                return ResourceManager.GetString("Download_DownloadingMsgFile", resourceCulture);
            }
        }
        
        internal static string Download_DownloadingTitle {
            get {
                return ResourceManager.GetString("Download_DownloadingTitle", resourceCulture);
            }
        }
        
        internal static string Download_Folder {
            get {
                return ResourceManager.GetString("Download_Folder", resourceCulture);
            }
        }
        
        internal static string Download_MessageNothing {
            get {
                return ResourceManager.GetString("Download_MessageNothing", resourceCulture);
            }
        }
        
        internal static string Download_NoSelect {
            get {
                return ResourceManager.GetString("Download_NoSelect", resourceCulture);
            }
        }
        
        internal static string Download_NotExist {
            get {
                return ResourceManager.GetString("Download_NotExist", resourceCulture);
            }
        }
        
        internal static string Download_Question {
            get {
                return ResourceManager.GetString("Download_Question", resourceCulture);
            }
        }
        
        internal static string Download_SomeVoiceMissing {
            get {
                return ResourceManager.GetString("Download_SomeVoiceMissing", resourceCulture);
            }
        }
        
        internal static string Download_SomeVoiceShortage {
            get {
                return ResourceManager.GetString("Download_SomeVoiceShortage", resourceCulture);
            }
        }
        
        internal static string DownloadFolderHeaderText {
            get {
                return ResourceManager.GetString("DownloadFolderHeaderText", resourceCulture);
            }
        }
        
        internal static string DownloadVoiceMessage {
            get {
                return ResourceManager.GetString("DownloadVoiceMessage", resourceCulture);
            }
        }
        
        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        internal static string EditBoxName_CompleteMsg {
            get {
                return ResourceManager.GetString("EditBoxName_CompleteMsg", resourceCulture);
            }
        }
        
        internal static string EditBoxName_CompleteTitle {
            get {
                return ResourceManager.GetString("EditBoxName_CompleteTitle", resourceCulture);
            }
        }
        
        internal static string EditBoxName_PrgMsg {
            get {
                return ResourceManager.GetString("EditBoxName_PrgMsg", resourceCulture);
            }
        }
        
        internal static string EditBoxName_PrgTitle {
            get {
                return ResourceManager.GetString("EditBoxName_PrgTitle", resourceCulture);
            }
        }
        
        internal static string EditingCustomView {
            get {
                return ResourceManager.GetString("EditingCustomView", resourceCulture);
            }
        }
        
        internal static string Erase {
            get {
                return ResourceManager.GetString("Erase", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string ExportList {
            get {
                return ResourceManager.GetString("ExportList", resourceCulture);
            }
        }
        
        internal static string ExportListCsv_CannotReadFileText {
            get {
                return ResourceManager.GetString("ExportListCsv_CannotReadFileText", resourceCulture);
            }
        }
        
        internal static string ExportListCsv_CannotReadFileTitle {
            get {
                return ResourceManager.GetString("ExportListCsv_CannotReadFileTitle", resourceCulture);
            }
        }
        
        internal static string ExportListCsv_ConfirmNetworkFolderText {
            get {
                return ResourceManager.GetString("ExportListCsv_ConfirmNetworkFolderText", resourceCulture);
            }
        }
        
        internal static string ExportListCsv_ConfirmNetworkFolderTitle {
            get {
                return ResourceManager.GetString("ExportListCsv_ConfirmNetworkFolderTitle", resourceCulture);
            }
        }
        
        internal static string ExportListCsv_ConfirmOverwriteText {
            get {
                return ResourceManager.GetString("ExportListCsv_ConfirmOverwriteText", resourceCulture);
            }
        }
        
        internal static string ExportListCsv_ConfirmOverwriteTitle {
            get {
                return ResourceManager.GetString("ExportListCsv_ConfirmOverwriteTitle", resourceCulture);
            }
        }
        
        internal static string ExportListCsv_ErrorExport {
            get {
                return ResourceManager.GetString("ExportListCsv_ErrorExport", resourceCulture);
            }
        }
        
        internal static string ExportListCsv_ErrorTitle {
            get {
                return ResourceManager.GetString("ExportListCsv_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string ExportListCsv_ExportCompleteText {
            get {
                return ResourceManager.GetString("ExportListCsv_ExportCompleteText", resourceCulture);
            }
        }
        
        internal static string ExportListCsv_ExportCompleteTitle {
            get {
                return ResourceManager.GetString("ExportListCsv_ExportCompleteTitle", resourceCulture);
            }
        }
        
        internal static string ExportListCsv_ExportingNamesText {
            get {
                return ResourceManager.GetString("ExportListCsv_ExportingNamesText", resourceCulture);
            }
        }
        
        internal static string ExportListCsv_ExportingNamesTitle {
            get {
                return ResourceManager.GetString("ExportListCsv_ExportingNamesTitle", resourceCulture);
            }
        }
        
        internal static string ExportListCsv_SpecifyFileFilter {
            get {
                return ResourceManager.GetString("ExportListCsv_SpecifyFileFilter", resourceCulture);
            }
        }
        
        internal static string ExportListCsv_SpecifyFileTitle {
            get {
                return ResourceManager.GetString("ExportListCsv_SpecifyFileTitle", resourceCulture);
            }
        }
        
        internal static string ExtensionBox {
            get {
                return ResourceManager.GetString("ExtensionBox", resourceCulture);
            }
        }
        
        internal static string ExtensionBoxJp {
            get {
                return ResourceManager.GetString("ExtensionBoxJp", resourceCulture);
            }
        }
        
        internal static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        internal static string Filter_InputDateError {
            get {
                return ResourceManager.GetString("Filter_InputDateError", resourceCulture);
            }
        }
        
        internal static string Filter_InputError {
            get {
                return ResourceManager.GetString("Filter_InputError", resourceCulture);
            }
        }
        
        internal static string Filter_NoFind {
            get {
                return ResourceManager.GetString("Filter_NoFind", resourceCulture);
            }
        }
        
        internal static string Filter_NoSelect {
            get {
                return ResourceManager.GetString("Filter_NoSelect", resourceCulture);
            }
        }
        
        internal static string FolderMove_CompleteMsg {
            get {
                return ResourceManager.GetString("FolderMove_CompleteMsg", resourceCulture);
            }
        }
        
        internal static string FolderMove_CompleteTitle {
            get {
                return ResourceManager.GetString("FolderMove_CompleteTitle", resourceCulture);
            }
        }
        
        internal static string FolderMove_ConfirmMsg {
            get {
                return ResourceManager.GetString("FolderMove_ConfirmMsg", resourceCulture);
            }
        }
        
        internal static string FolderMove_ConfirmTitle {
            get {
                return ResourceManager.GetString("FolderMove_ConfirmTitle", resourceCulture);
            }
        }
        
        internal static string FolderMove_ErrorOutOfDiskSpace {
            get {
                return ResourceManager.GetString("FolderMove_ErrorOutOfDiskSpace", resourceCulture);
            }
        }
        
        internal static string FolderMove_Failed {
            get {
                return ResourceManager.GetString("FolderMove_Failed", resourceCulture);
            }
        }
        
        internal static string FolderMove_MaxConfirmMsg {
            get {
                return ResourceManager.GetString("FolderMove_MaxConfirmMsg", resourceCulture);
            }
        }
        
        internal static string FolderMove_MovingMsg {
            get {
                return ResourceManager.GetString("FolderMove_MovingMsg", resourceCulture);
            }
        }
        
        internal static string FolderMove_MovingTitle {
            get {
                return ResourceManager.GetString("FolderMove_MovingTitle", resourceCulture);
            }
        }
        
        internal static string ForAnsweringMachineBox {
            get {
                return ResourceManager.GetString("ForAnsweringMachineBox", resourceCulture);
            }
        }
        
        internal static string ForExtensionBox {
            get {
                return ResourceManager.GetString("ForExtensionBox", resourceCulture);
            }
        }
        
        internal static string GrayText {
            get {
                return ResourceManager.GetString("GrayText", resourceCulture);
            }
        }
        
        internal static string GuidanceSpecifySaveFolder {
            get {
                return ResourceManager.GetString("GuidanceSpecifySaveFolder", resourceCulture);
            }
        }
        
        internal static string ImportExtPhoneCsv_CannotReadFileText {
            get {
                return ResourceManager.GetString("ImportExtPhoneCsv_CannotReadFileText", resourceCulture);
            }
        }
        
        internal static string ImportExtPhoneCsv_CannotReadFileTitle {
            get {
                return ResourceManager.GetString("ImportExtPhoneCsv_CannotReadFileTitle", resourceCulture);
            }
        }
        
        internal static string ImportExtPhoneCsv_ConfirmNetworkFolderText {
            get {
                return ResourceManager.GetString("ImportExtPhoneCsv_ConfirmNetworkFolderText", resourceCulture);
            }
        }
        
        internal static string ImportExtPhoneCsv_ConfirmNetworkFolderTitle {
            get {
                return ResourceManager.GetString("ImportExtPhoneCsv_ConfirmNetworkFolderTitle", resourceCulture);
            }
        }
        
        internal static string ImportExtPhoneCsv_ErrorImport {
            get {
                return ResourceManager.GetString("ImportExtPhoneCsv_ErrorImport", resourceCulture);
            }
        }
        
        internal static string ImportExtPhoneCsv_ErrorTitle {
            get {
                return ResourceManager.GetString("ImportExtPhoneCsv_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string ImportExtPhoneCsv_ImportCompleteText {
            get {
                return ResourceManager.GetString("ImportExtPhoneCsv_ImportCompleteText", resourceCulture);
            }
        }
        
        internal static string ImportExtPhoneCsv_ImportCompleteTitle {
            get {
                return ResourceManager.GetString("ImportExtPhoneCsv_ImportCompleteTitle", resourceCulture);
            }
        }
        
        internal static string ImportExtPhoneCsv_ImportingNamesText {
            get {
                return ResourceManager.GetString("ImportExtPhoneCsv_ImportingNamesText", resourceCulture);
            }
        }
        
        internal static string ImportExtPhoneCsv_ImportingNamesTitle {
            get {
                return ResourceManager.GetString("ImportExtPhoneCsv_ImportingNamesTitle", resourceCulture);
            }
        }
        
        internal static string ImportExtPhoneCsv_SpecifyFileFilter {
            get {
                return ResourceManager.GetString("ImportExtPhoneCsv_SpecifyFileFilter", resourceCulture);
            }
        }
        
        internal static string ImportExtPhoneCsv_SpecifyFileTitle {
            get {
                return ResourceManager.GetString("ImportExtPhoneCsv_SpecifyFileTitle", resourceCulture);
            }
        }
        
        internal static string Length {
            get {
                return ResourceManager.GetString("Length", resourceCulture);
            }
        }
        
        internal static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        internal static string LoginForm_ButtonCancel {
            get {
                return ResourceManager.GetString("LoginForm_ButtonCancel", resourceCulture);
            }
        }
        
        internal static string LoginForm_ButtonLogin {
            get {
                return ResourceManager.GetString("LoginForm_ButtonLogin", resourceCulture);
            }
        }
        
        internal static string LoginForm_DefaultIpAddressValue {
            get {
                return ResourceManager.GetString("LoginForm_DefaultIpAddressValue", resourceCulture);
            }
        }
        
        internal static string LoginForm_ErrorConnectionFailed {
            get {
                return ResourceManager.GetString("LoginForm_ErrorConnectionFailed", resourceCulture);
            }
        }
        
        internal static string LoginForm_ErrorDeviceNotCompatible {
            get {
                return ResourceManager.GetString("LoginForm_ErrorDeviceNotCompatible", resourceCulture);
            }
        }
        
        internal static string LoginForm_ErrorIncorrectPassword {
            get {
                return ResourceManager.GetString("LoginForm_ErrorIncorrectPassword", resourceCulture);
            }
        }
        
        internal static string LoginForm_ErrorIncorrectUserName {
            get {
                return ResourceManager.GetString("LoginForm_ErrorIncorrectUserName", resourceCulture);
            }
        }
        
        internal static string LoginForm_ErrorNoInputIpAddress {
            get {
                return ResourceManager.GetString("LoginForm_ErrorNoInputIpAddress", resourceCulture);
            }
        }
        
        internal static string LoginForm_ErrorNoInputPassword {
            get {
                return ResourceManager.GetString("LoginForm_ErrorNoInputPassword", resourceCulture);
            }
        }
        
        internal static string LoginForm_ErrorNoInputUserName {
            get {
                return ResourceManager.GetString("LoginForm_ErrorNoInputUserName", resourceCulture);
            }
        }
        
        internal static string LoginForm_ErrorTitle {
            get {
                return ResourceManager.GetString("LoginForm_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string LoginForm_FormTitle {
            get {
                return ResourceManager.GetString("LoginForm_FormTitle", resourceCulture);
            }
        }
        
        internal static string LoginForm_IpAddress {
            get {
                return ResourceManager.GetString("LoginForm_IpAddress", resourceCulture);
            }
        }
        
        internal static string LoginForm_Password {
            get {
                return ResourceManager.GetString("LoginForm_Password", resourceCulture);
            }
        }
        
        internal static string LoginForm_RememberInput {
            get {
                return ResourceManager.GetString("LoginForm_RememberInput", resourceCulture);
            }
        }
        
        internal static string LoginForm_UserName {
            get {
                return ResourceManager.GetString("LoginForm_UserName", resourceCulture);
            }
        }
        
        internal static string LoginStatus {
            get {
                return ResourceManager.GetString("LoginStatus", resourceCulture);
            }
        }
        
        internal static string LoginUserNameHoshu {
            get {
                return ResourceManager.GetString("LoginUserNameHoshu", resourceCulture);
            }
        }
        
        internal static string LoginUserNameSystem {
            get {
                return ResourceManager.GetString("LoginUserNameSystem", resourceCulture);
            }
        }
        
        internal static string Logout {
            get {
                return ResourceManager.GetString("Logout", resourceCulture);
            }
        }
        
        internal static string LogoutStatus {
            get {
                return ResourceManager.GetString("LogoutStatus", resourceCulture);
            }
        }
        
        internal static string MainDeviceAndPc {
            get {
                return ResourceManager.GetString("MainDeviceAndPc", resourceCulture);
            }
        }
        
        internal static string MainDeviceDataDeleted {
            get {
                return ResourceManager.GetString("MainDeviceDataDeleted", resourceCulture);
            }
        }
        
        internal static string MainDeviceOnly {
            get {
                return ResourceManager.GetString("MainDeviceOnly", resourceCulture);
            }
        }
        
        internal static string MainFormTitle {
            get {
                return ResourceManager.GetString("MainFormTitle", resourceCulture);
            }
        }
        
        internal static string Mark {
            get {
                return ResourceManager.GetString("Mark", resourceCulture);
            }
        }
        
        internal static string Memo {
            get {
                return ResourceManager.GetString("Memo", resourceCulture);
            }
        }
        
        internal static string Move {
            get {
                return ResourceManager.GetString("Move", resourceCulture);
            }
        }
        
        internal static string NaisenFolderName {
            get {
                return ResourceManager.GetString("NaisenFolderName", resourceCulture);
            }
        }
        
        internal static string OutouFolderName {
            get {
                return ResourceManager.GetString("OutouFolderName", resourceCulture);
            }
        }
        
        internal static string OverwriteConfirmForm_ButtonCancel {
            get {
                return ResourceManager.GetString("OverwriteConfirmForm_ButtonCancel", resourceCulture);
            }
        }
        
        internal static string OverwriteConfirmForm_ButtonNo {
            get {
                return ResourceManager.GetString("OverwriteConfirmForm_ButtonNo", resourceCulture);
            }
        }
        
        internal static string OverwriteConfirmForm_ButtonOverwriteAll {
            get {
                return ResourceManager.GetString("OverwriteConfirmForm_ButtonOverwriteAll", resourceCulture);
            }
        }
        
        internal static string OverwriteConfirmForm_ButtonYes {
            get {
                return ResourceManager.GetString("OverwriteConfirmForm_ButtonYes", resourceCulture);
            }
        }
        
        internal static string PartnerName {
            get {
                return ResourceManager.GetString("PartnerName", resourceCulture);
            }
        }
        
        internal static string PartnerNumber {
            get {
                return ResourceManager.GetString("PartnerNumber", resourceCulture);
            }
        }
        
        internal static string PcOnly {
            get {
                return ResourceManager.GetString("PcOnly", resourceCulture);
            }
        }
        
        internal static string Play {
            get {
                return ResourceManager.GetString("Play", resourceCulture);
            }
        }
        
        internal static string Play_WindowsMediaPlayerExeName {
            get {
                return ResourceManager.GetString("Play_WindowsMediaPlayerExeName", resourceCulture);
            }
        }
        
        internal static string PlayedOnMainDevice {
            get {
                return ResourceManager.GetString("PlayedOnMainDevice", resourceCulture);
            }
        }
        
        internal static string PrefixFolderCharRusuroku {
            get {
                return ResourceManager.GetString("PrefixFolderCharRusuroku", resourceCulture);
            }
        }
        
        internal static string ProgressBarForm_ButtonCancel {
            get {
                return ResourceManager.GetString("ProgressBarForm_ButtonCancel", resourceCulture);
            }
        }
        
        internal static string ProgressBarForm_DisplayCancel {
            get {
                return ResourceManager.GetString("ProgressBarForm_DisplayCancel", resourceCulture);
            }
        }
        
        internal static string Property {
            get {
                return ResourceManager.GetString("Property", resourceCulture);
            }
        }
        
        internal static string Property_ConfirmMsg {
            get {
                return ResourceManager.GetString("Property_ConfirmMsg", resourceCulture);
            }
        }
        
        internal static string Property_ConfirmTitle {
            get {
                return ResourceManager.GetString("Property_ConfirmTitle", resourceCulture);
            }
        }
        
        internal static string Property_InputError {
            get {
                return ResourceManager.GetString("Property_InputError", resourceCulture);
            }
        }
        
        internal static string Protection {
            get {
                return ResourceManager.GetString("Protection", resourceCulture);
            }
        }
        
        internal static string Pushpin {
            get {
                return ResourceManager.GetString("Pushpin", resourceCulture);
            }
        }
        
        internal static string RecordingDatetime {
            get {
                return ResourceManager.GetString("RecordingDatetime", resourceCulture);
            }
        }
        
        internal static string RusurokuFolderName {
            get {
                return ResourceManager.GetString("RusurokuFolderName", resourceCulture);
            }
        }
        
        internal static string SaveFolderName {
            get {
                return ResourceManager.GetString("SaveFolderName", resourceCulture);
            }
        }
        
        internal static string SaveMessage {
            get {
                return ResourceManager.GetString("SaveMessage", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_ConfirmNetworkFolderText {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_ConfirmNetworkFolderText", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_ConfirmNetworkFolderTitle {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_ConfirmNetworkFolderTitle", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_ConfirmText {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_ConfirmText", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_ConfirmTitle {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_ConfirmTitle", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_ErrorAlreadyDeleted {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_ErrorAlreadyDeleted", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_ErrorAutoUpdate {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_ErrorAutoUpdate", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_ErrorFailedToSave {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_ErrorFailedToSave", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_ErrorNotDownloaded {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_ErrorNotDownloaded", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_ErrorNotSelected {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_ErrorNotSelected", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_ErrorOutOfDiskSpace {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_ErrorOutOfDiskSpace", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_ErrorTitle {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_PartlySaveText_DiskSpace {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_PartlySaveText_DiskSpace", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_PartlySaveText_FailedToSave {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_PartlySaveText_FailedToSave", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_PartlySaveText_NoFile {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_PartlySaveText_NoFile", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_ProgressBarText {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_ProgressBarText", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_ProgressBarTitle {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_ProgressBarTitle", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_SaveCompleteText {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_SaveCompleteText", resourceCulture);
            }
        }
        
        internal static string SaveSpecifiedFolder_SaveCompleteTitle {
            get {
                return ResourceManager.GetString("SaveSpecifiedFolder_SaveCompleteTitle", resourceCulture);
            }
        }
        
        internal static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        internal static string SelectDownloadFolder {
            get {
                return ResourceManager.GetString("SelectDownloadFolder", resourceCulture);
            }
        }
        
        internal static string SelectLeftTree {
            get {
                return ResourceManager.GetString("SelectLeftTree", resourceCulture);
            }
        }
        
        internal static string SetDisplayItems {
            get {
                return ResourceManager.GetString("SetDisplayItems", resourceCulture);
            }
        }
        
        internal static string SetThisFolderAsDefault {
            get {
                return ResourceManager.GetString("SetThisFolderAsDefault", resourceCulture);
            }
        }
        
        internal static string SpeechBalloon {
            get {
                return ResourceManager.GetString("SpeechBalloon", resourceCulture);
            }
        }
        
        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        internal static string SystemResponseMessage {
            get {
                return ResourceManager.GetString("SystemResponseMessage", resourceCulture);
            }
        }
        
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        internal static string Unplayed {
            get {
                return ResourceManager.GetString("Unplayed", resourceCulture);
            }
        }
        
        internal static string UpdateDisplay {
            get {
                return ResourceManager.GetString("UpdateDisplay", resourceCulture);
            }
        }
        
        internal static string UploadMessage_CommunicationErr {
            get {
                return ResourceManager.GetString("UploadMessage_CommunicationErr", resourceCulture);
            }
        }
        
        internal static string UploadMessage_ConfirmMsg {
            get {
                return ResourceManager.GetString("UploadMessage_ConfirmMsg", resourceCulture);
            }
        }
        
        internal static string UploadMessage_ConfirmTitle {
            get {
                return ResourceManager.GetString("UploadMessage_ConfirmTitle", resourceCulture);
            }
        }
        
        internal static string UploadMessage_ErrorNotSelected {
            get {
                return ResourceManager.GetString("UploadMessage_ErrorNotSelected", resourceCulture);
            }
        }
        
        internal static string UploadMessage_ErrorShortageOrOld {
            get {
                return ResourceManager.GetString("UploadMessage_ErrorShortageOrOld", resourceCulture);
            }
        }
        
        internal static string UploadMessage_SomeMsgFaild {
            get {
                return ResourceManager.GetString("UploadMessage_SomeMsgFaild", resourceCulture);
            }
        }
        
        internal static string UploadMessage_UploadComplete {
            get {
                return ResourceManager.GetString("UploadMessage_UploadComplete", resourceCulture);
            }
        }
        
        internal static string UploadMessage_UploadingMsg {
            get {
                return ResourceManager.GetString("UploadMessage_UploadingMsg", resourceCulture);
            }
        }
        
        internal static string UploadMessage_UploadingTitle {
            get {
                return ResourceManager.GetString("UploadMessage_UploadingTitle", resourceCulture);
            }
        }
        
        internal static string UploadMessage_UploadOK {
            get {
                return ResourceManager.GetString("UploadMessage_UploadOK", resourceCulture);
            }
        }
        
        internal static string UploadToMainDevice {
            get {
                return ResourceManager.GetString("UploadToMainDevice", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_AlwaysDownloadCompleteText {
            get {
                return ResourceManager.GetString("VariousSettingsForm_AlwaysDownloadCompleteText", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_AlwaysDownloadCompleteTitle {
            get {
                return ResourceManager.GetString("VariousSettingsForm_AlwaysDownloadCompleteTitle", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_ComfirmAutoDeleteText {
            get {
                return ResourceManager.GetString("VariousSettingsForm_ComfirmAutoDeleteText", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_ComfirmAutoDeleteTitle {
            get {
                return ResourceManager.GetString("VariousSettingsForm_ComfirmAutoDeleteTitle", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_CommunicationError {
            get {
                return ResourceManager.GetString("VariousSettingsForm_CommunicationError", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_ConfirmNetworkFolderText {
            get {
                return ResourceManager.GetString("VariousSettingsForm_ConfirmNetworkFolderText", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_ConfirmNetworkFolderTitle {
            get {
                return ResourceManager.GetString("VariousSettingsForm_ConfirmNetworkFolderTitle", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_DownloadFolderProgressBarText {
            get {
                return ResourceManager.GetString("VariousSettingsForm_DownloadFolderProgressBarText", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_DownloadFolderProgressBarTitle {
            get {
                return ResourceManager.GetString("VariousSettingsForm_DownloadFolderProgressBarTitle", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_ErrorForbiddenFolderName {
            get {
                return ResourceManager.GetString("VariousSettingsForm_ErrorForbiddenFolderName", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_ErrorNoBoxesText {
            get {
                return ResourceManager.GetString("VariousSettingsForm_ErrorNoBoxesText", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_ErrorNotAccessDownloadFolder {
            get {
                return ResourceManager.GetString("VariousSettingsForm_ErrorNotAccessDownloadFolder", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_ErrorNotSelectDownloadFolder {
            get {
                return ResourceManager.GetString("VariousSettingsForm_ErrorNotSelectDownloadFolder", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_ErrorTitle {
            get {
                return ResourceManager.GetString("VariousSettingsForm_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string VariousSettingsForm_NoSoundDevice {
            get {
                return ResourceManager.GetString("VariousSettingsForm_NoSoundDevice", resourceCulture);
            }
        }
        
        internal static string VmdataFileExtension {
            get {
                return ResourceManager.GetString("VmdataFileExtension", resourceCulture);
            }
        }
        
        internal static string VminfoFileExtension {
            get {
                return ResourceManager.GetString("VminfoFileExtension", resourceCulture);
            }
        }
        
        internal static string VmuFolderName {
            get {
                return ResourceManager.GetString("VmuFolderName", resourceCulture);
            }
        }
        
        internal static string VoiceFileExtension {
            get {
                return ResourceManager.GetString("VoiceFileExtension", resourceCulture);
            }
        }
        
        internal static string WaveFileExtension {
            get {
                return ResourceManager.GetString("WaveFileExtension", resourceCulture);
            }
        }
        
        internal static string WithAudioData {
            get {
                return ResourceManager.GetString("WithAudioData", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
