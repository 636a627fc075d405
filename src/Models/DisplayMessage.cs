/*
 * Drives the main window's message views: it builds the box tree from folders under
 * CommonData.Instance.CurrentFolder, describes the selected node in a text box, loads recordings
 * or numbered system response messages into a DataTable bound to the grid, writes counts to the
 * status label and fills the copy and move menus with box folders. SetTreeList refills NaisenItems
 * and RusuItems. SetSelectBox then matches them by label to return a box id, and
 * ProcCreateRecordingData matches them by id to find folders, so the tree must be built before
 * either runs. Loading runs on a thread-pool task while the UI thread spins on IsRunning, reading
 * OpenTotalCount and OpenCurrentCount for a progress bar and taking the finished table from
 * RecordingSysResData. Column widths of the two grid layouts are saved once and restored on later
 * loads, and the two layouts are told apart by their column counts.
 */
using System.Data;
using System.Drawing;
using VMMAP.Library;
using VMMAP.Properties;

namespace VMMAP.Models
{
    /// <summary>
    /// Reached through Instance; the private constructor keeps one shared object, so the list,
    /// counter and width state below is shared by every caller.
    /// </summary>
    public class DisplayMessage
    {
        /// <summary>
        /// Number of numbered system response slots. ProcCreateSysResData makes one row per slot
        /// from 001 to 300, and the status label uses this value as the fixed total for the SYS_MSG
        /// node.
        /// </summary>
        private const int SysResMsgMax = 300;

        private static readonly DisplayMessage instance = new();

        /// <summary>
        /// Set by SaveColumnWidth once widths for that layout are stored from a grid with rows.
        /// While false, each load of that layout auto-sizes its columns; afterwards the stored
        /// widths are restored instead.
        /// </summary>
        private bool SysResMsgListInit = false;
        private bool RecordingListInit = false;
        /// <summary>
        /// Raised while the code itself sets column widths, so SaveColumnWidth ignores those
        /// changes and keeps only widths that come from auto-sizing or from the user.
        /// </summary>
        private bool WidthChanging = false;
        /// <summary>
        /// Extra pixels added to each recording-list column after auto-sizing to cell contents.
        /// </summary>
        private const int ColumnWidthAdd = 1;

        /// <summary>
        /// Result handed from the loading thread to the UI thread: the Proc methods set it to their
        /// table, and CreateRecordingData and CreateSysResData return whatever it holds once
        /// IsRunning drops.
        /// </summary>
        DataTable RecordingSysResData = default;

        /// <summary>
        /// Owner of the progress form. While it is set, it is disabled during loads, and
        /// SetGridData does nothing until its AfterFormShown is true; when null, loads still run
        /// without those steps.
        /// </summary>
        public MainForm ParentForm { get; set; }
        /// <summary>
        /// Progress counters written by the loading thread and read by the UI polling loop: the
        /// number of files to read, and the rows added so far.
        /// </summary>
        public int OpenTotalCount { get; set; }
        public int OpenCurrentCount { get; set; }
        /// <summary>
        /// True from the start of a load until its worker's finally block runs; the UI thread spins
        /// on it.
        /// </summary>
        public bool IsRunning { get; set; } = false;

        /// <summary>
        /// Status and flag images in byte form, converted once for the shared instance, because the
        /// table columns they go into are typed as byte[] and the grid draws such columns as
        /// images.
        /// </summary>
        public byte[] PlayedImg { get; } = ImageToByteConverter(ResourceImage.MessageBubbleOK);
        public byte[] NotPlayedImg { get; } = ImageToByteConverter(ResourceImage.MessageBubble);
        public byte[] DlPcOnlyImg { get; } = ImageToByteConverter(ResourceImage.DownloadPcOnly);
        public byte[] CheckedImg { get; } = ImageToByteConverter(ResourceImage.Checkmark);
        public byte[] LockedImg { get; } = ImageToByteConverter(ResourceImage.Lock);

        /// <summary>
        /// Saved width of each column for the two grid layouts, in column order; empty until
        /// SaveColumnWidth first stores them.
        /// </summary>
        List<int> SysResMsgListWidth = new();
        List<int> RecordingListWidth = new();
        /// <summary>
        /// Column counts of the tables made by ProcCreateSysResData (8) and ProcCreateRecordingData
        /// (18); SaveColumnWidth uses them to tell which layout a grid holds.
        /// </summary>
        private int SysResMsgListCount = 8;
        private int RecordingListCount = 18;

        /// <summary>
        /// Each of these texts serves as the tree node Text, as the node Name used as a key in
        /// treeV.Nodes[...], and as a parent-text case in SetSelectBox, so changing one changes all
        /// three uses.
        /// </summary>
        private const string SYS_MSG = "システム応答メッセージ";
        private const string CST_VIW = "カスタムビュー";
        private const string EXT_BOX = "内線ボックス";
        private const string REC_BOX = "留守録ボックス";
        private const string CST_BOX = "カスタムボックス";

        /// <summary>
        /// Custom view entries. Their labels become the child node texts, and GetDispNo maps text
        /// containing Custom1 to Custom4 onto display definitions 1 to 4.
        /// </summary>
        private List<ItemFormat> CustViewItems = new()
        {
            new ItemFormat("C01", "C01", ResourceString.Custom1),
            new ItemFormat("C02", "C02", ResourceString.Custom2),
            new ItemFormat("C03", "C03", ResourceString.Custom3),
            new ItemFormat("C04", "C04", ResourceString.Custom4)
        };
        /// <summary>
        /// Extension box entries: id is "N" plus the folder name, name is the folder name, and
        /// label is the tree text. SetTreeList clears and refills this list from disk, so the
        /// entries set here last only until its first call.
        /// </summary>
        private List<ItemFormat> NaisenItems = new()
        {
            new ItemFormat("N101", "101", "101(あかぎ)"),
            new ItemFormat("N102", "102", "102(はるな)"),
            new ItemFormat("N103", "103", "103(みょうぎ)")
        };
        /// <summary>
        /// Answering box entries shaped the same way, with an "R" prefix on the id; SetTreeList
        /// also clears and refills this list.
        /// </summary>
        private List<ItemFormat> RusuItems = new()
        {
            new ItemFormat("R01", "R01", "R01"),
            new ItemFormat("R02", "R02", "R02"),
            new ItemFormat("R03", "R03", "R03")
        };
        private List<ItemFormat> CustBoxItems = new();

        private List<string> PathList = new()
        {
            @"C:\VMMAP\VoiceMEMO",
            @"C:\VMMAP\FY2022",
            @"C:\VMMAP\FY2021"
        };

        /// <summary>
        /// One tree entry. The id is what SetSelectBox returns and ProcCreateRecordingData looks
        /// up, the name is the folder name joined to a parent folder, and the label is the node
        /// text matched against the selected node.
        /// </summary>
        public class ItemFormat
        {
            public string id;
            public string name;
            public string label;
            public ItemFormat(string id, string name, string label)
            {
                this.id = id;
                this.name = name;
                this.label = label;
            }
        }

        /// <summary>
        /// Number of top-level nodes when the SYS_MSG node is present; SetTreeList restores group
        /// expansion only when the old tree had this many nodes.
        /// </summary>
        private int TreeItemCount = 5;
        /// <summary>
        /// Total shown for the SYS_MSG node, fixed at SysResMsgMax rather than counted from disk.
        /// </summary>
        private int sysAllCount = SysResMsgMax;

        /// <summary>
        /// Counts for the status label. SetStatusMessage recomputes the item counts from the
        /// visible grid rows, while msgAllCount comes from the disk walk.
        /// </summary>
        private int sysAllItemCount = 0;
        private int msgAllCount = 0;
        private int msgAllItemCount = 0;
        private int msgNotPlayCount = 0;
        private int msgProtectionCount = 0;

        private DisplayMessage() { }
        public static DisplayMessage Instance { get => instance; }

        /// <summary>
        /// Returns the total from the last SetStatusMessage call made with update set; it stays 0
        /// until such a call.
        /// </summary>
        public int GetAllMessageCount()
        {
            return msgAllCount;
        }

        /// <summary>
        /// Writes the count line for the selected node. With update set, it first walks the disk to
        /// refresh msgAllCount, which can be slow on large folder trees. The counts come from
        /// visible rows only, so rows hidden by filtering are left out.
        /// </summary>
        public void SetStatusMessage(ref DataGridView gridV, ref ToolStripStatusLabel statusLabel, string nodeText, bool update = false, string message = "")
        {
            if (update)
            {
                msgAllCount = GetTotalFileCount(nodeText);
            }

            // Numbered response view: the total is the fixed 300 slots, and the shown count skips
            // empty slots.
            if (nodeText.Contains(SYS_MSG))
            {
                sysAllItemCount = 0;
                foreach (DataGridViewRow row in gridV.Rows)
                {
                    // Empty-slot rows from ProcCreateSysResData have an empty FullPath, so only
                    // slots that hold a file are counted; the cast needs FullPath to hold a
                    // string.
                    if (row.Visible && (string)row.Cells["FullPath"].Value != "")
                    {
                        sysAllItemCount++;
                    }
                }
                SetStatusMessageValue(ref statusLabel, nodeText, sysAllCount, sysAllItemCount, 0, 0, message);
                return;
            }

            // Recording view: counts visible rows, counts rows with no Play value as unplayed, and
            // counts rows with a Protection value as protected.
            msgAllItemCount = 0;
            msgNotPlayCount = 0;
            msgProtectionCount = 0;
            foreach (DataGridViewRow row in gridV.Rows)
            {
                if (row.Visible)
                {
                    msgAllItemCount++;
                    if (row.Cells["Play"].Value == DBNull.Value)
                    {
                        msgNotPlayCount++;
                    }
                    if (row.Cells["Protection"].Value != DBNull.Value)
                    {
                        msgProtectionCount++;
                    }
                }
            }
            SetStatusMessageValue(ref statusLabel, nodeText, msgAllCount, msgAllItemCount, msgNotPlayCount, msgProtectionCount, message);
        }

        /// <summary>
        /// Counts files two folder levels below CurrentFolder: for every folder directly under it,
        /// it adds the GetDatFileCount result of each of that folder's subfolders. Files in the
        /// first level itself are not counted. It returns 0 when CurrentFolder is missing or has no
        /// subfolders.
        /// </summary>
        public int GetTotalFileCount(string nodeText)
        {
            var fileManager = new FileManager();

            var currentFolder = CommonData.Instance.CurrentFolder;
            if (!Directory.Exists(currentFolder))
            {
                return 0;
            }

            var FolderList = new List<string>();
            Utility.Instance.GetAllFolderFromFolder(ref FolderList, currentFolder);
            if (FolderList.Count <= 0)
            {
                return 0;
            }

            // The sum is kept in 64 bits and narrowed to int on return.
            Int64 ret = 0;
            foreach (var parentF in FolderList)
            {
                var ChildFolderList = new List<string>();
                Utility.Instance.GetAllFolderFromFolder(ref ChildFolderList, parentF);
                if (ChildFolderList.Count <= 0)
                {
                    continue;
                }

                foreach (var childF in ChildFolderList)
                {
                    ret += fileManager.GetDatFileCount(childF);
                }
            }

            return (int)ret;
        }

        /// <summary>
        /// Formats the counts into statusLabel and appends message. The SYS_MSG form shows two
        /// counts; the other form shows four.
        /// </summary>
        private void SetStatusMessageValue(ref ToolStripStatusLabel statusLabel, string nodeText, int allItemCount, int itemCount,
                                     int notPlayCount, int protectionCount, string message = "")
        {
            if (nodeText.Contains(SYS_MSG))
            {
                string sysAllItemCountText;
                // Counts above 99999 print as "+++++", so a field never grows past five
                // characters; for example, 123456 shows as "+++++" and 99999 as "99999".
                if (allItemCount > 99999)
                {
                    sysAllItemCountText = "+++++";
                }
                else
                {
                    sysAllItemCountText = allItemCount.ToString();
                }
                string sysItemCountText;
                if (itemCount > 99999)
                {
                    sysItemCountText = "+++++";
                }
                else
                {
                    sysItemCountText = itemCount.ToString();
                }
                statusLabel.Text = string.Format("総メッセージ数: {0}  メッセージ数: {1} {2}",
                                            sysAllItemCountText, sysItemCountText, message);
                return;
            }

            string allMsgCountText;
            if (allItemCount > 99999)
            {
                allMsgCountText = "+++++";
            }
            else
            {
                allMsgCountText = allItemCount.ToString();
            }
            string itemCountText;
            if (itemCount > 99999)
            {
                itemCountText = "+++++";
            }
            else
            {
                itemCountText = itemCount.ToString();
            }
            string notPlayCountText;
            if (notPlayCount > 99999)
            {
                notPlayCountText = "+++++";
            }
            else
            {
                notPlayCountText = notPlayCount.ToString();
            }
            string protectionCountText;
            if (protectionCount > 99999)
            {
                protectionCountText = "+++++";
            }
            else
            {
                protectionCountText = protectionCount.ToString();
            }
            statusLabel.Text = string.Format("総メッセージ数: {0}  メッセージ数: {1}  未再生: {2}  保護: {3}  {4}",
                                        allMsgCountText, itemCountText, notPlayCountText,
                                        protectionCountText, message);
        }

        // ++ メインTreeに一覧リストを設定する
        //============================================================================
        #region SetTreeList
        public void SetTreeList(ref TreeView treeV)
        {
            // Rebuilds the whole tree from disk: custom views, extension boxes, answering boxes
            // and custom boxes, with the SYS_MSG node first when the ini folder setting is
            // non-empty. It also refills NaisenItems and RusuItems and keeps the expanded state of
            // the four lower groups across the rebuild.
            var fileManager = new FileManager();

            var currentFolder = CommonData.Instance.CurrentFolder;
            string boxParentFolder;
            // Slot 0 stands for the SYS_MSG node and is never read; slots 1 to 4 hold the four
            // lower groups.
            bool[] isParentNodeExpanded = new bool[TreeItemCount];

            int parentNodeCount = treeV.Nodes.Count;

            // Expansion is read only when the old tree had all five top nodes. A tree built
            // without SYS_MSG has four, and then no old state is carried over.
            if (parentNodeCount == TreeItemCount)
            {
                isParentNodeExpanded[1] = treeV.Nodes[CST_VIW].IsExpanded;
                isParentNodeExpanded[2] = treeV.Nodes[EXT_BOX].IsExpanded;
                isParentNodeExpanded[3] = treeV.Nodes[REC_BOX].IsExpanded;
                isParentNodeExpanded[4] = treeV.Nodes[CST_BOX].IsExpanded;
            }
            // The callers read SelectedNode after the rebuild, so no removed node may stay
            // selected; Mono, unlike Windows, keeps a cleared node as the selection.
            treeV.SelectedNode = null;
            treeV.Nodes.Clear();

            var cst_vw = new TreeNode(CST_VIW);
            var ext_box = new TreeNode(EXT_BOX);
            var rec_box = new TreeNode(REC_BOX);
            var cst_box = new TreeNode(CST_BOX);

            // Names equal the texts, so later Nodes[key] lookups by these constants find the
            // nodes.
            cst_vw.Name = CST_VIW;
            ext_box.Name = EXT_BOX;
            rec_box.Name = REC_BOX;
            cst_box.Name = CST_BOX;

            foreach (var item in this.CustViewItems)
            {
                var treeItem = new TreeNode(item.label);

                treeItem.Name = item.label;

                cst_vw.Nodes.Add(treeItem);
            }
            // The custom view group opens only when the ini folder setting is non-empty.
            if (VmmApIniFileData.instance().folder.folder != string.Empty)
            {
                cst_vw.Expand();
            }
            else
            {
                cst_vw.Collapse();
            }

            // Rebuilt from the folders under the extension box parent. A folder is listed when
            // IsPcMakeFolder does not return 1 for it and it holds at least one .vminf file.
            NaisenItems.Clear();
            boxParentFolder = Path.Combine(currentFolder, ResourceString.NaisenFolderName);
            var FolderNaisenList = new List<string>();
            Utility.Instance.GetAllFolderFromFolder(ref FolderNaisenList, boxParentFolder);
            foreach (var folder in FolderNaisenList)
            {
                if (fileManager.IsPcMakeFolder(folder) == 1)
                {
                    continue;
                }

                if (Directory.GetFiles(folder, "*.vminf").Length == 0)
                {
                    continue;
                }

                var name = Path.GetFileName(folder);
                var displayText = name;
                string boxName = "";
                // A stored box name is appended in parentheses; for example, folder 101 with box
                // name X gives the label "101(X)". The label becomes both the node Text and the
                // node Name, and SetSelectBox matches on it.
                fileManager.ReadBoxName(folder, ref boxName);
                if (boxName != "")
                {
                    displayText = name + "(" + boxName + ")";
                }

                // The id for folder 101 is "N101".
                NaisenItems.Add(new ItemFormat("N" + name, name, displayText));
                var treeItem = new TreeNode(displayText);

                treeItem.Name = displayText;

                ext_box.Nodes.Add(treeItem);
            }

            // Answering boxes follow the same rules, but the shown name starts with "R": folder 05
            // becomes "R05", its id is "R05", and its name field stays "05".
            RusuItems.Clear();
            boxParentFolder = Path.Combine(currentFolder, ResourceString.RusurokuFolderName);
            var FolderRusuList = new List<string>();
            Utility.Instance.GetAllFolderFromFolder(ref FolderRusuList, boxParentFolder);
            foreach (var folder in FolderRusuList)
            {
                if (fileManager.IsPcMakeFolder(folder) == 1)
                {
                    continue;
                }

                if (Directory.GetFiles(folder, "*.vminf").Length == 0)
                {
                    continue;
                }

                var name = "R" + Path.GetFileName(folder);
                var displayText = name;
                string boxName = "";
                fileManager.ReadBoxName(folder, ref boxName);
                if (boxName != "")
                {
                    displayText = name + "(" + boxName + ")";
                }

                RusuItems.Add(
                    new ItemFormat(name, Path.GetFileName(folder), displayText));
                var treeItem = new TreeNode(displayText);

                treeItem.Name = displayText;

                rec_box.Nodes.Add(treeItem);
            }

            // MainForm fills the custom box children.
            MainForm.SetTreeViewCustomBox(ref cst_box);

            // SYS_MSG goes first so that it becomes TopNode and is expanded below.
            if (VmmApIniFileData.instance().folder.folder != string.Empty)
            {
                var sysResMsg = new TreeNode(SYS_MSG);

                sysResMsg.Name = SYS_MSG;

                var topNodes = new TreeNode[] { sysResMsg, cst_vw, ext_box, rec_box, cst_box };
                treeV.Nodes.AddRange(topNodes);
            }
            else
            {
                var topNodes = new TreeNode[] { cst_vw, ext_box, rec_box, cst_box };
                treeV.Nodes.AddRange(topNodes);

            }

            // Without an ini folder setting the whole tree is disabled; with one, the top node is
            // expanded.
            if (VmmApIniFileData.instance().folder.folder != string.Empty)
            {
                treeV.TopNode.Expand();
                treeV.Enabled = true;
            }
            else
            {
                treeV.Enabled = false;
            }

            // Reopens only the groups that were open before the rebuild; it never collapses any.
            if (parentNodeCount == TreeItemCount)
            {
                if (isParentNodeExpanded[1])
                {
                    treeV.Nodes[CST_VIW].Expand();
                }
                if (isParentNodeExpanded[2])
                {
                    treeV.Nodes[EXT_BOX].Expand();
                }
                if (isParentNodeExpanded[3])
                {
                    treeV.Nodes[REC_BOX].Expand();
                }
                if (isParentNodeExpanded[4])
                {
                    treeV.Nodes[CST_BOX].Expand();
                }
            }
        }
        /// <summary>
        /// Encodes an image into a byte array through ImageConverter and returns null when the
        /// converter gives nothing back.
        /// </summary>
        private static byte[] ImageToByteConverter(Image inImg)
        {
            byte[] imgBinary = null;
            var converter = new ImageConverter();
            var convertBuff = converter.ConvertTo(inImg, typeof(byte[]));

            if (convertBuff != null)
            {
                imgBinary = (byte[])convertBuff;
            }

            return imgBinary;
        }
        #endregion SetTreeList
        // -- メインTreeに一覧リストを設定する
        //============================================================================

        //============================================================================
        // ++ すべて選択ボックスのフォルダ名を返す
        #region GetSelectFolder
        public void SizeChangedSelectBox(TreeNode node, ref TextBox textB, Label labelSize)
        {
            // Re-runs SetSelectBox for the node after a size change, so the text is wrapped for
            // the new width. A top-level node passes its own text as both the parent text and the
            // node text.
            if (node != null)
            {
                string parentText = "";
                string nodeText = "";
                if (node != null)
                {
                    if (node.Parent == null)
                    {
                        parentText = node.Text;
                        nodeText = node.Text;
                    }
                    else
                    {
                        parentText = node.Parent.Text;
                        nodeText = node.Text;
                    }
                }
                SetSelectBox(ref textB, parentText, nodeText, labelSize);
            }
        }
        /// <summary>
        /// Estimates a width from labelSize: it puts str into the label, then returns the label's
        /// Width minus one per character, or the whole Width when the character count is larger.
        /// For example, a Width of 60 and "R01," (4 characters) give 56; the result depends on how
        /// the label sizes itself.
        /// </summary>
        double getStrWidth(string str, Label labelSize)
        {
            labelSize.Text = str;
            var strLength = str.Length;
            if (strLength * 1 > labelSize.Width)
            {
                return labelSize.Width;
            }
            else
            {
                return (labelSize.Width - strLength * 1);
            }
        }
        // すべて選択ボックスのフォルダ名を返す
        public string SetSelectBox(ref TextBox textB, string pText, string nText, Label labelSize)
        {
            // Fills textB with a description of the selected node and returns the box id that
            // SetGridData passes on. For extension, answering and custom boxes the id names one
            // box. Custom views and SYS_MSG return "", and null comes back when a node other than
            // SYS_MSG has empty text.
            FileManager fileManager = new FileManager();

            string retBoxID = string.Empty;

            if (pText != SYS_MSG && nText == "")
            {
                return null;
            }

            switch (pText)
            {
                case SYS_MSG:
                    textB.Text = SYS_MSG;
                    break;
                case CST_VIW:
                    var ansStr = new List<string>();
                    var extStr = new List<string>();
                    // A result of 0 means no custom view number was found, which leaves the
                    // definition empty and both lists empty.
                    var dispNo = GetDispNo(nText);
                    var dispDefinition = "";
                    if (dispNo > 0)
                    {
                        dispDefinition = VmmApIniFileData.instance().disp.disp[dispNo - 1];
                    }
                    // Splits the view definition into lists of existing answering and extension
                    // folders.
                    DisassemblyDispFolder(ref ansStr, ref extStr, dispDefinition);

                    var ansBox = "";
                    var extBox = "";

                    double lineWidth = 0;
                    // The wrap budget is the text box's inner width in pixels.
                    int clientWidth = textB.ClientSize.Width;

                    var boxname = string.Empty;

                    var wrapNext = false;
                    // Wrapping estimate: lineWidth adds up a value per name from getStrWidth, and once
                    // it reaches the text box client width, a line break goes after the next comma.
                    // The starting offsets make room for the "box type:" prefix.
                    lineWidth = getStrWidth(ResourceString.AnsweringMachineBox + ":", labelSize) - 25;// 回転光が文字列の一部と重なって表示される場合があるのでマージンをとる
                    wrapNext = false;
                    foreach (var ansFolder in ansStr)
                    {
                        // A comma goes between names, and when the previous name pushed lineWidth
                        // to clientWidth or beyond, the line break goes after that comma. Example:
                        // lineWidth starts at 0, clientWidth is 100 and each name adds 60. The
                        // second name takes lineWidth to 120, so the flag is set and lineWidth
                        // restarts at 0, and the third name goes on a new line after "a,b,".
                        if (ansBox != string.Empty)
                        {
                            ansBox += ",";
                            if (wrapNext)
                            {
                                ansBox += "\r\n";
                                wrapNext = false;
                            }
                        }

                        boxname = Path.GetFileName(ansFolder);
                        ansBox += boxname;

                        lineWidth = lineWidth + getStrWidth(boxname + ",", labelSize);
                        if (clientWidth <= lineWidth)
                        {
                            wrapNext = true;
                            lineWidth = 0;
                        }
                    }
                    // Extension names start from their own offset, -5 instead of -25.
                    lineWidth = getStrWidth(ResourceString.ExtensionBox + ":", labelSize) - 5;
                    wrapNext = false;
                    foreach (var extFolder in extStr)
                    {
                        if (extBox != string.Empty)
                        {
                            extBox += ",";
                            if (wrapNext)
                            {
                                extBox += "\r\n";
                                wrapNext = false;
                            }
                        }

                        boxname = Path.GetFileName(extFolder);
                        extBox += Path.GetFileName(extFolder);

                        lineWidth = lineWidth + getStrWidth(boxname + ",", labelSize);
                        if (clientWidth <= lineWidth)
                        {
                            wrapNext = true;
                            lineWidth = 0;
                        }
                    }
                    // Answering names come first, then extension names, on separate lines only
                    // when both are non-empty; an empty view leaves selectBoxText empty.
                    var selectBoxText = "";
                    if (ansBox.Trim().Length > 0)
                    {
                        selectBoxText += ResourceString.AnsweringMachineBox + ":" + ansBox;
                    }
                    if (ansBox.Trim().Length > 0 && extBox.Trim().Length > 0)
                    {
                        selectBoxText += "\r\n";
                    }
                    if (extBox.Trim().Length > 0)
                    {
                        selectBoxText += ResourceString.ExtensionBox + ":" + extBox;
                    }

                    // The text is replaced only when the node text contains one of the four custom
                    // labels; otherwise textB keeps its old text.
                    if (nText.Contains(ResourceString.Custom1))
                    {
                        textB.Text = selectBoxText;
                    }
                    else if (nText.Contains(ResourceString.Custom2))
                    {
                        textB.Text = selectBoxText;
                    }
                    else if (nText.Contains(ResourceString.Custom3))
                    {
                        textB.Text = selectBoxText;
                    }
                    else if (nText.Contains(ResourceString.Custom4))
                    {
                        textB.Text = selectBoxText;
                    }
                    // A view spans several boxes, so no single box id is returned.
                    retBoxID = "";
                    break;
                // Looks the node text up among the labels made by SetTreeList; a text with no
                // match leaves extName empty and falls through to the prompt below.
                case EXT_BOX:
                    string extName = "";
                    string extId = "";
                    foreach (var item in NaisenItems)
                    {
                        if (item.label == nText)
                        {
                            extName = item.name;
                            extId = item.id;
                            break;
                        }
                    }
                    if (extName != "")
                    {
                        textB.Text = ResourceString.ExtensionBox + ":" + extName;
                        retBoxID = extId;
                    }
                    break;
                case REC_BOX:
                    string ansName = "";
                    string ansId = "";
                    foreach (var item in RusuItems)
                    {
                        if (item.label == nText)
                        {
                            ansName = item.name;
                            ansId = item.id;
                            break;
                        }
                    }
                    if (ansName != "")
                    {
                        textB.Text = ResourceString.AnsweringMachineBox + ":" + ansName;
                        retBoxID = ansId;
                    }
                    break;
                // Custom box node text is taken as a folder name under either box parent. When
                // that folder exists under neither parent, the id becomes "" and the prompt below
                // replaces the text.
                case CST_BOX:
                    string path_n = Path.Combine(Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.NaisenFolderName), nText);
                    string path_r = Path.Combine(Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.RusurokuFolderName), nText);
                    if (!Library.Utility.PathIsDirectory(path_n) && !Library.Utility.PathIsDirectory(path_r))
                    {
                        nText = "";
                    }
                    textB.Text = "カスタムボックス:" + nText;
                    retBoxID = nText;
                    break;
                default:
                    break;
            }

            // For the three box groups, an empty id replaces the text with
            // ResourceString.SelectLeftTree.
            if (retBoxID == string.Empty)
            {
                if (pText == EXT_BOX || pText == REC_BOX || pText == CST_BOX)
                {
                    textB.Text = ResourceString.SelectLeftTree;
                }
            }
            return retBoxID;
        }
        #endregion GetSelectFolder
        // -- すべて選択ボックスのフォルダ名を返す
        //============================================================================

        //============================================================================
        // ++ 一覧リストを設定する
        #region SetGridData
        public void SetGridData(ref DataGridView gridV, string parentText, string nodeText, string id)
        {
            // Loads the grid for the node: SYS_MSG text gets the numbered response list, and any
            // other text gets the recording list for the custom view number and box id. It does
            // nothing until the main form reports AfterFormShown.
            if (ParentForm != null && !ParentForm.AfterFormShown)
            {
                return;
            }

            // Raised for the whole load and lowered afterwards.
            CommonData.Instance.SetListDataExec = true;

            if (nodeText.Contains(SYS_MSG))
            {
                SetSysResMsgList(ref gridV, GetDispNo(nodeText));
            }
            else
            {
                SetRecordingList(ref gridV, GetDispNo(nodeText), id);
            }

            CommonData.Instance.SetListDataExec = false;
        }

        /// <summary>
        /// Binds the recording table and sets its layout with WidthChanging raised, so these width
        /// changes are not saved. On first use the columns are auto-sized to their contents,
        /// widened by ColumnWidthAdd and stored; after that, the stored widths replace the fixed
        /// widths from the layout step.
        /// </summary>
        private void SetRecordingList(ref DataGridView gridV, int dispNo, string id)
        {
            WidthChanging = true;
            SetGridCommon(ref gridV);
            gridV.AllowUserToOrderColumns = true;
            SetGridDataRecordingList(ref gridV, dispNo, id);
            SetGridLayoutRecordingList(ref gridV);
            WidthChanging = false;

            // SaveColumnWidth stores widths only when the grid has rows, so an empty first load
            // leaves RecordingListInit false and the next load auto-sizes again.
            if (!RecordingListInit)
            {
                SetGridStatus(ref gridV);
                gridV.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                foreach (DataGridViewColumn column in gridV.Columns)
                {
                    column.Width += ColumnWidthAdd;
                }
                SaveColumnWidth(ref gridV, false, false);
            }
            else
            {
                WidthChanging = true;
                RestoreColumnWidthRecordingList(ref gridV);
                WidthChanging = false;
            }
        }

        /// <summary>
        /// Same flow for the response list, without the extra width and without letting the user
        /// reorder columns.
        /// </summary>
        private void SetSysResMsgList(ref DataGridView gridV, int dispNo)
        {
            WidthChanging = true;
            SetGridCommon(ref gridV);
            gridV.AllowUserToOrderColumns = false;
            SetGridDataSysResMsgList(ref gridV, dispNo);
            SetGridLayoutSysResMsgList(ref gridV);
            WidthChanging = false;

            if (!SysResMsgListInit)
            {
                SetGridStatusS(ref gridV);
                gridV.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                SaveColumnWidth(ref gridV, true, false);
            }
            else
            {
                WidthChanging = true;
                RestoreColumnWidthSysResMsgList(ref gridV);
                WidthChanging = false;
            }
        }

        /// <summary>
        /// Unbinding first lets the grid drop the columns it generated for the previous table,
        /// which has a different column set.
        /// </summary>
        private void SetGridCommon(ref DataGridView gridV)
        {
            if (gridV.DataSource != null)
            {
                gridV.DataSource = null;
            }
            gridV.BackgroundColor = SystemColors.Window;
            gridV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            gridV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// Column indexes follow the table built by ProcCreateRecordingData: 0 Mark, 1 Status, 2
        /// Play, 3 Protection, and so on up to 17 FileStatusInfo. Changing the table's column order
        /// means changing these indexes too.
        /// </summary>
        private void SetGridLayoutRecordingList(ref DataGridView gridV)
        {
            gridV.Columns[0].HeaderText = "ﾏｰｸ";
            gridV.Columns[0].Width = 40;
            gridV.Columns[0].DisplayIndex = 0;
            gridV.Columns[1].HeaderText = ResourceString.SpeechBalloon;
            // A null image cell shows nothing instead of the grid's default image.
            gridV.Columns[1].DefaultCellStyle.NullValue = null;
            gridV.Columns[1].Width = 40;
            gridV.Columns[2].HeaderText = "再生";
            gridV.Columns[2].DefaultCellStyle.NullValue = null;
            gridV.Columns[2].Width = 64;
            gridV.Columns[3].HeaderText = "保護";
            gridV.Columns[3].DefaultCellStyle.NullValue = null;
            gridV.Columns[3].Width = 64;
            gridV.Columns[4].HeaderText = "BOX番号";
            gridV.Columns[4].Width = 100;
            gridV.Columns[5].HeaderText = "相手番号";
            gridV.Columns[5].Width = 120;
            gridV.Columns[6].HeaderText = "相手名";
            gridV.Columns[6].Width = 100;
            gridV.Columns[7].HeaderText = "録音日時";
            gridV.Columns[7].Width = 140;
            gridV.Columns[8].HeaderText = "長さ";
            gridV.Columns[8].Width = 80;
            gridV.Columns[9].HeaderText = "ファイル名";
            gridV.Columns[9].Width = 400;
            gridV.Columns[10].HeaderText = "BOX名";
            gridV.Columns[10].Width = 100;
            gridV.Columns[10].Visible = false;
            gridV.Columns[11].HeaderText = "タイトル";
            gridV.Columns[11].Width = 100;
            gridV.Columns[11].Visible = false;
            gridV.Columns[12].HeaderText = "メモ";
            gridV.Columns[12].Width = 100;
            gridV.Columns[12].Visible = false;
            // FullPath, Deleted, MarkOrder, StatusOrder and FileStatusInfo stay hidden.
            gridV.Columns[13].Visible = false;
            gridV.Columns[14].Visible = false;
            gridV.Columns[15].Visible = false;
            gridV.Columns[16].Visible = false;
            gridV.Columns[17].Visible = false;

            // Listed columns take display positions from 1 upward, after the mark column at 0.
            var dispOrder = 1;

            // Each ini column name, in ini order, is converted to a header, and the matching grid
            // column is shown at the next position; an empty ini entry stops the scan for that
            // entry. Both loops read COLUM_NUM_MAX entries and columns, so the ini arrays and the
            // grid must have at least that many.
            for (var i = 0; i < VmmApIniFileData.DISP_INFO.COLUM_NUM_MAX; i++)
            {
                for (var j = 0; j < VmmApIniFileData.DISP_INFO.COLUM_NUM_MAX; j++)
                {
                    if (gridV.Columns[j].HeaderText == ConvIniToHeader(VmmApIniFileData.instance().disp.colum[i]))
                    {
                        gridV.Columns[j].DisplayIndex = dispOrder;
                        gridV.Columns[j].Visible = true;
                        dispOrder++;
                    }

                    if (VmmApIniFileData.instance().disp.colum[i] == string.Empty)
                    {
                        break;
                    }
                }
            }

            // Columns named in delColum come after the shown ones and are hidden. A column named
            // in neither list keeps the position and visibility set above.
            for (var i = 0; i < VmmApIniFileData.DISP_INFO.COLUM_NUM_MAX; i++)
            {
                for (var j = 0; j < VmmApIniFileData.DISP_INFO.COLUM_NUM_MAX; j++)
                {
                    if (gridV.Columns[j].HeaderText == ConvIniToHeader(VmmApIniFileData.instance().disp.delColum[i]))
                    {
                        gridV.Columns[j].DisplayIndex = dispOrder;
                        gridV.Columns[j].Visible = false;
                        dispOrder++;
                    }

                    if (VmmApIniFileData.instance().disp.delColum[i] == string.Empty)
                    {
                        break;
                    }
                }
            }

            gridV.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            foreach (DataGridViewColumn column in gridV.Columns)
            {
                // Programmatic means header clicks do not sort; the grid sorts only when code sets
                // a sort.
                column.SortMode = DataGridViewColumnSortMode.Programmatic;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            gridV.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridV.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridV.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridV.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridV.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // Default order is box number ascending, then recording date descending. Both columns
            // hold text, so the comparison is on strings.
            var data = (DataTable)gridV.DataSource;
            data.DefaultView.Sort = "BoxNumber ASC, RecordingDatetime DESC";
        }

        /// <summary>
        /// Index layout of ProcCreateSysResData's table: 0 No, 1 Mark, 2 Upload, 3 Length, 4
        /// MessageName, 5 FileName, with FullPath and FileStatusInfo hidden.
        /// </summary>
        private void SetGridLayoutSysResMsgList(ref DataGridView gridV)
        {
            gridV.Columns[0].HeaderText = "No.";
            gridV.Columns[0].Width = 40;
            gridV.Columns[1].HeaderText = "ﾏｰｸ";
            gridV.Columns[1].Width = 40;
            gridV.Columns[2].HeaderText = "アップロード";
            gridV.Columns[2].DefaultCellStyle.NullValue = null;
            gridV.Columns[2].Width = 120;
            gridV.Columns[3].HeaderText = "長さ";
            gridV.Columns[3].Width = 80;
            gridV.Columns[4].HeaderText = "メッセージ名";
            gridV.Columns[4].Width = 200;
            gridV.Columns[5].HeaderText = "ファイル名";
            gridV.Columns[5].Width = 400;
            gridV.Columns[6].Visible = false;
            gridV.Columns[7].Visible = false;

            gridV.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            foreach (DataGridViewColumn column in gridV.Columns)
            {
                // The list keeps slot order, and no column can be sorted.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            gridV.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridV.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridV.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        }

        private void SetGridDataRecordingList(ref DataGridView gridV, int dispNo, string id)
        {
            gridV.DataSource = CreateRecordingData(dispNo, id);
            SetGridStatus(ref gridV);
        }

        /// <summary>
        /// Sets per-row colors: unplayed rows (Play is DBNull) are blue and bold, played rows whose
        /// Deleted value is "3" or "7" are gray, and marked rows get a light cyan background while
        /// others stay white. It needs the Play, Deleted and Mark columns of the recording table.
        /// </summary>
        public void SetGridStatus(ref DataGridView gridV)
        {
            Font boldFont = new("MS PGothic", 9, FontStyle.Bold, GraphicsUnit.Point);
            Font regularFont = new("MS PGothic", 9, FontStyle.Regular, GraphicsUnit.Point);

            for (int i = 0; i < gridV.Rows.Count; i++)
            {
                gridV.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                gridV.Rows[i].DefaultCellStyle.Font = regularFont;
                gridV.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);

                if (gridV.Rows[i].Cells["Play"].Value == DBNull.Value)
                {
                    gridV.Rows[i].DefaultCellStyle.ForeColor = Color.Blue;
                    gridV.Rows[i].DefaultCellStyle.Font = boldFont;
                }
                else
                {
                    if ((string)gridV.Rows[i].Cells["Deleted"].Value == "3" || (string)gridV.Rows[i].Cells["Deleted"].Value == "7")
                    {
                        gridV.Rows[i].DefaultCellStyle.ForeColor = Color.Gray;
                    }
                }

                if ((string)gridV.Rows[i].Cells["Mark"].Value != "")
                {
                    gridV.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(175, 238, 238);
                }
            }
        }

        /// <summary>
        /// Response-list version: only marked rows are recolored, and it needs the Mark column.
        /// </summary>
        public void SetGridStatusS(ref DataGridView gridV)
        {
            for (int i = 0; i < gridV.Rows.Count; i++)
            {
                if ((string)gridV.Rows[i].Cells["Mark"].Value != "")
                {
                    gridV.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(175, 238, 238);
                }
            }
        }

        private void SetGridDataSysResMsgList(ref DataGridView gridV, int dispNo)
        {
            gridV.DataSource = CreateSysResData(dispNo);
            SetGridStatusS(ref gridV);
        }

        /// <summary>
        /// Loads the recording table behind a progress form, blocks the caller until the worker
        /// finishes, and returns whatever RecordingSysResData holds at that point. The progress
        /// form is shown for a box id, or for a custom view with a non-empty definition.
        /// </summary>
        public DataTable CreateRecordingData(int dispNo, string id)
        {
            RecordingSysResData = null;

            var progressBarForm
                = new ProgressBarForm(
                    ProgressBarFormPresenter.DisplayType.Normal,
                    ResourceString.DisplayMessage_OpenPrgTitle,
                    ResourceString.DisplayMessage_OpenPrgMsg,
                    false)
                {
                    StartPosition = FormStartPosition.CenterParent
                };

            // With no id and an empty definition the worker returns at once, so the form stays
            // hidden.
            if (id == "")
            {
                var dispDefinition = "";
                if (dispNo > 0)
                {
                    dispDefinition = VmmApIniFileData.instance().disp.disp[dispNo - 1];
                }
                if (dispDefinition != "")
                {
                    progressBarForm.Show(ParentForm);
                }
            }
            else
            {
                progressBarForm.Show(ParentForm);
            }
            // The parent is disabled so that input cannot reach it while DoEvents keeps messages
            // flowing.
            if (ParentForm != null)
            {
                ParentForm.Enabled = false;
            }

            // The counters are reset before the worker starts, so the bar does not show the
            // previous load.
            OpenCurrentCount = 0;
            IsRunning = true;
            // Task.Run puts the load on a pool thread while this thread stays in the loop below.
            Task.Run(
                () =>
                RecordingDataTask(dispNo, id));
            // Busy loop on the UI thread: it refreshes the bar maximum and value and pumps
            // messages until the worker clears IsRunning in its finally block.
            while (IsRunning)
            {
                progressBarForm.presenter.SetProgressBarOnlyMaximum(OpenTotalCount);
                progressBarForm.presenter.SetProgressBarOnlyValue(OpenCurrentCount);
                Application.DoEvents();
            }
            // Turning TopMost on and then off raises the main window to the front without leaving
            // it topmost; the same is done again after the progress form closes.
            if (ParentForm != null)
            {
                ParentForm.TopMost = true;
                ParentForm.TopMost = false;
            }
            progressBarForm.Close();
            progressBarForm.Dispose();
            if (ParentForm != null)
            {
                ParentForm.TopMost = true;
                ParentForm.TopMost = false;
                ParentForm.Enabled = true;
            }

            return RecordingSysResData;
        }

        /// <summary>
        /// Same wait and progress flow for the response list, except that the progress form is
        /// always shown here.
        /// </summary>
        public DataTable CreateSysResData(int dispNo)
        {
            RecordingSysResData = null;

            var progressBarForm
                = new ProgressBarForm(
                    ProgressBarFormPresenter.DisplayType.Normal,
                    ResourceString.DisplayMessage_OpenPrgTitle,
                    ResourceString.DisplayMessage_OpenPrgMsg,
                    false)
                {
                    StartPosition = FormStartPosition.CenterParent
                };

            progressBarForm.Show(ParentForm);
            if (ParentForm != null)
            {
                ParentForm.Enabled = false;
            }

            OpenCurrentCount = 0;
            IsRunning = true;
            Task.Run(
                () =>
                SysResDataTask(dispNo));
            while (IsRunning)
            {
                progressBarForm.presenter.SetProgressBarOnlyMaximum(OpenTotalCount);
                progressBarForm.presenter.SetProgressBarOnlyValue(OpenCurrentCount);
                Application.DoEvents();
            }
            if (ParentForm != null)
            {
                ParentForm.TopMost = true;
                ParentForm.TopMost = false;
            }
            progressBarForm.Close();
            progressBarForm.Dispose();
            if (ParentForm != null)
            {
                ParentForm.TopMost = true;
                ParentForm.TopMost = false;
                ParentForm.Enabled = true;
            }

            return RecordingSysResData;
        }

        /// <summary>
        /// Runs ProcCreateRecordingData inline on this pool thread; the finally block is what lets
        /// the UI loop stop.
        /// </summary>
        private void RecordingDataTask(int dispNo, string id)
        {
            try
            {
                var task = new Task(
                    () =>
                    this.ProcCreateRecordingData(dispNo, id));
                task.RunSynchronously();
            }
            catch
            {
                return;
            }
            finally
            {
                // IsRunning is cleared in finally so the spinning wait loop in CreateRecordingData
                // always ends, even when the load throws; the exception itself is swallowed, and
                // RecordingSysResData then holds the table with the rows read before the throw.
                IsRunning = false;
            }
        }

        /// <summary>
        /// Response-list counterpart of RecordingDataTask; it ends the UI wait the same way.
        /// </summary>
        private void SysResDataTask(int dispNo)
        {
            try
            {
                var task = new Task(
                    () =>
                    this.ProcCreateSysResData(dispNo));
                task.RunSynchronously();
            }
            catch
            {
                return;
            }
            finally
            {
                IsRunning = false;
            }

        }
        #endregion SetGridData
        // -- 一覧リストを設定する
        //============================================================================

        public int GetDispNo(string nodeText)
        {
            // Returns 1 to 4 for the first of Custom1 to Custom4 found in the text, checked in
            // that order, or 0 if none is found. Callers use the number as disp.disp[n - 1], so
            // text containing Custom3 selects entry index 2.
            if (nodeText.Contains(ResourceString.Custom1))
            {
                return 1;
            }
            else if (nodeText.Contains(ResourceString.Custom2))
            {
                return 2;
            }
            else if (nodeText.Contains(ResourceString.Custom3))
            {
                return 3;
            }
            else if (nodeText.Contains(ResourceString.Custom4))
            {
                return 4;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Builds the recording table on the worker thread. When id is empty the box folders come
        /// from the custom view definition; otherwise they come from the id. It counts files for
        /// the progress total, then reads each folder's status records, adds one row per record and
        /// advances the progress counter.
        /// </summary>
        private void ProcCreateRecordingData(int dispNo, string id)
        {
            var data = new DataTable();
            var BoxAns = new List<string>();
            var BoxExt = new List<string>();
            var BoxDirs = new List<string>();

            // The column order is fixed: the layout and row-filling code address columns by index,
            // and SaveColumnWidth recognizes this layout by its count of 18.
            data.Columns.Add(new DataColumn("Mark"));
            var status = new DataColumn("Status");
            // Byte-array columns carry the images and are shown as image columns.
            status.DataType = Type.GetType("System.Byte[]");
            data.Columns.Add(status);
            var play = new DataColumn("Play");
            play.DataType = Type.GetType("System.Byte[]");
            data.Columns.Add(play);
            var protection = new DataColumn("Protection");
            protection.DataType = Type.GetType("System.Byte[]");
            data.Columns.Add(protection);
            data.Columns.Add(new DataColumn("BoxNumber"));
            data.Columns.Add(new DataColumn("PartnerNumber"));
            data.Columns.Add(new DataColumn("PartnerName"));
            data.Columns.Add(new DataColumn("RecordingDatetime"));
            data.Columns.Add(new DataColumn("Length"));
            data.Columns.Add(new DataColumn("FileName"));
            data.Columns.Add(new DataColumn("BoxName"));
            data.Columns.Add(new DataColumn("Title"));
            data.Columns.Add(new DataColumn("Memo"));
            data.Columns.Add(new DataColumn("FullPath"));
            data.Columns.Add(new DataColumn("Deleted"));
            data.Columns.Add(new DataColumn("MarkOrder"));
            data.Columns.Add(new DataColumn("StatusOrder"));
            var statusInfoCol = new DataColumn("FileStatusInfo");
            statusInfoCol.DataType = Type.GetType("VMMAP.Models.FileStatusInfo");
            data.Columns.Add(statusInfoCol);
            // Set before any folder is read, so a load that throws still returns a table with
            // these columns and the rows read so far.
            RecordingSysResData = data;

            var fileManager = new FileManager();

            msgAllItemCount = 0;
            msgNotPlayCount = 0;
            msgProtectionCount = 0;

            // An empty id means a custom view, whose ini definition lists the boxes.
            if (id == "")
            {
                var dispDefinition = "";
                if (dispNo > 0)
                {
                    dispDefinition = VmmApIniFileData.instance().disp.disp[dispNo - 1];
                }
                if (dispDefinition == "")
                {
                    RecordingSysResData = data;
                    return;
                }
                DisplayMessage.DisassemblyDispFolder(ref BoxAns, ref BoxExt, dispDefinition);

                BoxDirs.AddRange(BoxAns);
                BoxDirs.AddRange(BoxExt);
            }
            else
            {
                // A box id is matched first against the extension list and then against the
                // answering list, and each search stops at its first match.
                string selectFolder = string.Empty;
                foreach (var item in NaisenItems)
                {
                    if (item.id == id)
                    {
                        selectFolder = Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.NaisenFolderName, item.name);
                        BoxDirs.Add(selectFolder);
                        break;
                    }

                }
                foreach (var item in RusuItems)
                {
                    if (item.id == id)
                    {
                        selectFolder = Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.RusurokuFolderName, item.name);
                        BoxDirs.Add(selectFolder);
                        break;
                    }
                }

                // No match in either list means a custom box id, which is a bare folder name. It
                // is looked for among the folders that IsPcMakeFolder reports as 1 under both
                // parents, taking the first match under each.
                if (BoxDirs.Count == 0)
                {
                    //フォルダ情報.vmicに内線ボックスの情報はないため、強制的に全部みる
                    var naisenPath = Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.NaisenFolderName);
                    var AllpathList = new List<string>();
                    Utility.Instance.GetAllFolderFromFolder(ref AllpathList, naisenPath);
                    foreach (var item in AllpathList)
                    {
                        if (fileManager.IsPcMakeFolder(item) == 1)
                        {
                            if ((Path.GetFileName(item) == id))
                            {
                                BoxDirs.Add(item);
                                break;
                            }
                        }
                    }

                    var rusuPath = Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.RusurokuFolderName);
                    AllpathList = new List<string>();
                    Utility.Instance.GetAllFolderFromFolder(ref AllpathList, rusuPath);
                    foreach (var item in AllpathList)
                    {
                        if (fileManager.IsPcMakeFolder(item) == 1)
                        {
                            if ((Path.GetFileName(item) == id))
                            {
                                BoxDirs.Add(item);
                                break;
                            }
                        }
                    }
                }
            }

            // Only positive counts are summed.
            Int64 count = 0;
            foreach (string folderPath in BoxDirs)
            {
                Int64 fileCount = fileManager.GetFileCount(folderPath);
                if (fileCount > 0)
                {
                    count += fileCount;
                }
            }
            OpenTotalCount = (int)count;

            foreach (string folderPath in BoxDirs)
            {
                List<FileStatusInfo> statusInfos = new();
                // A failed read stops the load but keeps the rows of earlier folders in the table.
                if (fileManager.ReadInfoAll(folderPath, ref statusInfos) < 0)
                {
                    RecordingSysResData = data;
                    return;
                }

                foreach (FileStatusInfo statusInfo in statusInfos)
                {
                    var dtRow = data.NewRow();
                    msgAllItemCount++;
                    // A set flag writes a single space, so the row counts as marked wherever Mark
                    // is compared with "".
                    dtRow[0] = (statusInfo.file_info.sts_bFlg != 0) ? " " : "";
                    // Status image: sts_nDown 0 leaves no image, 1 and 7 show PlayedImg, and 2 and
                    // any other value show NotPlayedImg.
                    switch (statusInfo.file_info.sts_nDown)
                    {
                        case 0:
                            dtRow[1] = null;
                            break;
                        case 1:
                            dtRow[1] = PlayedImg;
                            break;
                        case 2:
                            dtRow[1] = NotPlayedImg;
                            break;
                        default:
                            if (statusInfo.file_info.sts_nDown == 7)
                            {
                                dtRow[1] = PlayedImg;
                            }
                            else
                            {
                                dtRow[1] = NotPlayedImg;
                            }
                            break;
                    }
                    // Play gets CheckedImg when sts_bPlay is non-zero; otherwise the row counts as
                    // unplayed. Protection works the same way with LockedImg.
                    dtRow[2] = (statusInfo.file_info.sts_bPlay != 0) ? CheckedImg : null;
                    msgNotPlayCount += (statusInfo.file_info.sts_bPlay == 0) ? 1 : 0;
                    dtRow[3] = (statusInfo.file_info.sts_bProtect != 0) ? LockedImg : null;
                    msgProtectionCount += (statusInfo.file_info.sts_bProtect != 0) ? 1 : 0;
                    dtRow[4] = statusInfo.file_info.sts_szBoxNo;
                    dtRow[5] = statusInfo.file_info.sts_szCalled_Num;
                    dtRow[6] = statusInfo.file_info.sts_szCalled_Name;
                    dtRow[7] = statusInfo.file_info.sts_szDate;
                    dtRow[8] = statusInfo.file_info.sts_szRecTime;
                    dtRow[9] = Path.GetFileName(statusInfo.file_info.sts_szFileNm);
                    dtRow[10] = statusInfo.file_info.sts_szBoxName;
                    dtRow[11] = statusInfo.file_info.sts_szTitle;
                    dtRow[12] = statusInfo.file_info.sts_szMemo;
                    dtRow[13] = statusInfo.file_info.sts_szFileNm;
                    // The Deleted column holds sts_nDown as text, which SetGridStatus tests for
                    // "3" and "7".
                    dtRow[14] = statusInfo.file_info.sts_nDown;
                    dtRow[15] = (statusInfo.file_info.sts_bFlg != 0) ? "1" : "0";
                    // StatusOrder is a text sort key that maps sts_nDown 2 to "0", 1 to "1", 0 to
                    // "2" and any other value to "3"; MarkOrder holds "1" for flagged rows and "0"
                    // otherwise.
                    switch (statusInfo.file_info.sts_nDown)
                    {
                        case 0:
                            dtRow[16] = "2";
                            break;
                        case 1:
                            dtRow[16] = "1";
                            break;
                        case 2:
                            dtRow[16] = "0";
                            break;
                        default:
                            dtRow[16] = "3";
                            break;
                    }
                    // Keeps the whole record on the row for later use.
                    dtRow[17] = statusInfo;

                    data.Rows.Add(dtRow);

                    OpenCurrentCount++;
                    // The mask is 0 every 16 rows (16, 32, and so on), and at those points the
                    // worker waits about a millisecond.
                    if ((OpenCurrentCount & 0x0f) == 0)
                    {
                        Task.Delay(1).Wait();
                    }
                }
            }
            // The 10 ms wait runs after the table is final and before the finally block clears
            // IsRunning.
            RecordingSysResData = data;
            Task.Delay(10).Wait();
        }

        /// <summary>
        /// Parses a custom view definition into existing box folders. A segment is a label, a colon
        /// (ASCII or full-width) and comma-separated names. A label containing 内線 sends its names
        /// to listExt under the extension parent; any other label sends them to listAns under the
        /// answering parent. A ? in a name stands for a comma, names without a folder are skipped,
        /// and the lists are appended to, not cleared. Example: "A:1,2" yields answering folders 1
        /// and 2 when they exist.
        /// </summary>
        public static void DisassemblyDispFolder(ref List<string> listAns, ref List<string> listExt, string boxes)
        {
            string boxNames;
            int currentIndex = 0;
            int index = 0;
            string parentFolder = "";
            bool isExtBox = true;

            while (boxes.Length >= currentIndex)
            {
                // The full-width colon is tried only when no ASCII colon follows currentIndex.
                index = boxes.IndexOf(":", currentIndex);
                if (index < 0)
                {
                    index = boxes.IndexOf("：", currentIndex);
                    if (index < 0)
                    {
                        break;
                    }
                }

                if (boxes.Substring(currentIndex, index - currentIndex).IndexOf("内線") != -1)
                {
                    parentFolder = Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.NaisenFolderName);
                    isExtBox = true;
                }
                else
                {
                    parentFolder = Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.RusurokuFolderName);
                    isExtBox = false;
                }

                // A segment's names end where " 内線" starts, or at the end of the string.
                var nextIndex = boxes.IndexOf(" 内線", index);
                if (nextIndex != -1)
                {
                    boxNames = boxes.Substring(index + 1, nextIndex - index);
                }
                else
                {
                    boxNames = boxes.Substring(index + 1);
                }

                // currentIndex moves past the label and, inside the loop, past each name, so the
                // next colon search starts later. In the "A:1,2" example it goes 0, 1, 2, 3, then
                // the search finds no colon and the parse ends.
                currentIndex += index;
                while (true)
                {
                    string boxPath = parentFolder;
                    index = boxNames.IndexOf(",");
                    if (index == -1)
                    {
                        // The last name has no trailing comma; it is handled here, and that ends
                        // the inner loop.
                        boxNames = boxNames.Replace("?", ",");
                        boxPath = Path.Combine(boxPath, boxNames);
                        if (Directory.Exists(boxPath))
                        {
                            if (isExtBox)
                            {
                                listExt.Add(boxPath);
                            }
                            else
                            {
                                listAns.Add(boxPath);
                            }
                        }
                        currentIndex += boxNames.Length;
                        break;
                    }

                    string boxName = boxNames.Substring(0, index);
                    boxName = boxName.Replace("?", ",");

                    boxPath = Path.Combine(boxPath, boxName);
                    if (Directory.Exists(boxPath))
                    {
                        if (isExtBox)
                        {
                            listExt.Add(boxPath);
                        }
                        else
                        {
                            listAns.Add(boxPath);
                        }
                    }
                    boxNames = boxNames.Substring(index + 1);
                    currentIndex += index;
                }
            }
        }

        /// <summary>
        /// Builds the response-list table on the worker thread from the status records in the
        /// response folder. After a successful read the table holds a row for every slot from 001
        /// to 300, filled from records whose box number matches, or an empty row when none matches.
        /// </summary>
        private void ProcCreateSysResData(int dispNo)
        {
            var data = new DataTable();
            var fileManager = new FileManager();

            var statusInfos = new List<FileStatusInfo>();

            var path = Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.OutouFolderName);

            data.Columns.Add(new DataColumn("No"));
            data.Columns.Add(new DataColumn("Mark"));
            var upload = new DataColumn("Upload");
            upload.DataType = Type.GetType("System.Byte[]");
            data.Columns.Add(upload);
            data.Columns.Add(new DataColumn("Length"));
            data.Columns.Add(new DataColumn("MessageName"));
            data.Columns.Add(new DataColumn("FileName"));
            data.Columns.Add(new DataColumn("FullPath"));
            var statusInfoCol = new DataColumn("FileStatusInfo");
            statusInfoCol.DataType = Type.GetType("VMMAP.Models.FileStatusInfo");
            data.Columns.Add(statusInfoCol);
            // As in ProcCreateRecordingData: a load that throws still returns a table with these columns.
            RecordingSysResData = data;

            // Path.Combine returns its second part unchanged when CurrentFolder is empty, so
            // equality here means no current folder is set.
            if (path == ResourceString.OutouFolderName)
            {
                RecordingSysResData = data;
                return;
            }

            // A failed read returns the empty table with its columns.
            if (fileManager.ReadInfoAll(path, ref statusInfos) < 0)
            {
                RecordingSysResData = data;
                return;
            }

            OpenTotalCount = (int)fileManager.GetFileCount(path);

            sysAllItemCount = 0;

            // Slots are scanned in order from 1 to 300, so rows come out sorted by slot. Records
            // with box numbers outside 001 to 300 get no row, and two records for the same slot
            // give two rows.
            for (int i = 1; i <= SysResMsgMax; i++)
            {
                bool matched = false;
                // Every record is checked against every slot. The slot number is written as three
                // digits, so slot 7 matches a record whose box number is "007".
                foreach (var statusInfo in statusInfos)
                {
                    // 応答メッセ
                    if (statusInfo.file_info.sts_szBoxNo == i.ToString("000"))
                    {
                        sysAllItemCount++;

                        var dtRow = data.NewRow();
                        dtRow[0] = i.ToString("000");
                        dtRow[1] = (statusInfo.file_info.sts_bFlg != 0) ? " " : "";
                        dtRow[2] = (statusInfo.file_info.sts_bPlay != 0) ? CheckedImg : null;
                        dtRow[3] = statusInfo.file_info.sts_szRecTime;
                        dtRow[4] = statusInfo.file_info.sts_szCalled_Name;
                        dtRow[5] = Path.GetFileName(statusInfo.file_info.sts_szFileNm);
                        dtRow[6] = statusInfo.file_info.sts_szFileNm;
                        dtRow[7] = statusInfo;
                        data.Rows.Add(dtRow);
                        matched = true;

                        this.OpenCurrentCount++;
                    }
                }

                // An empty slot still gets a row, with a "--:--:--" length and an empty FullPath;
                // SetStatusMessage leaves such rows out of its count.
                if (!matched)
                {
                    var placeholderRow = data.NewRow();
                    placeholderRow[0] = i.ToString("000");
                    placeholderRow[1] = "";
                    placeholderRow[2] = null;
                    placeholderRow[3] = "--:--:--";
                    placeholderRow[4] = "";
                    placeholderRow[5] = "";
                    placeholderRow[6] = "";
                    placeholderRow[7] = null;
                    data.Rows.Add(placeholderRow);
                }

            }

            RecordingSysResData = data;
            // Waits a second after the table is final and before the finally block clears
            // IsRunning.
            Task.Delay(1000).Wait();
        }

        /// <summary>
        /// Returns the live list, which SetTreeList clears and refills.
        /// </summary>
        public List<ItemFormat> GetNaisenItems()
        {
            return NaisenItems;
        }

        public List<ItemFormat> GetRusuItems()
        {
            return RusuItems;
        }

        /// <summary>
        /// Column name table with three forms per row: judging by the converters below, index 0 is
        /// the ini form, 1 the grid header and 2 the context form. The row order matches the first
        /// 13 grid columns of the recording list.
        /// </summary>
        private static readonly string[][] srcColumnConv =
        {
            new string[] { "ﾌﾗｸﾞ",     "ﾏｰｸ",        "" },
            new string[] { "取込",     ResourceString.SpeechBalloon, ResourceString.Status },
            new string[] { "再生/未再生", "再生",      ResourceString.Play },
            new string[] { "保護/非保護", "保護",      ResourceString.Protection },
            new string[] { "BOX番号",   "BOX番号",      ResourceString.BoxNumber },
            new string[] { "相手番号",  "相手番号",   ResourceString.PartnerNumber },
            new string[] { "相手名称",  "相手名",      ResourceString.PartnerName },
            new string[] { "日時",     "録音日時",    ResourceString.RecordingDatetime },
            new string[] { "録音時間",  "長さ",       ResourceString.Length },
            new string[] { "ファイル名","ファイル名",   ResourceString.FileName },
            new string[] { "BOX名称",   "BOX名",      ResourceString.BoxName },
            new string[] { "タイトル",  "タイトル",    ResourceString.Title },
            new string[] { "メモ",     "メモ",       ResourceString.Memo }
        };

        /// <summary>
        /// Example: ConvIniToHeader("相手名称") returns "相手名", the header of grid column 6.
        /// </summary>
        public static string ConvIniToContext(string strcol)
        {
            return ConvHeaderText(strcol, 0, 2);
        }

        public static string ConvContextToIni(string strcol)
        {
            return ConvHeaderText(strcol, 2, 0);
        }

        public static string ConvContextToHeader(string strcol)
        {
            return ConvHeaderText(strcol, 2, 1);
        }

        public static string ConvIniToHeader(string strcol)
        {
            return ConvHeaderText(strcol, 0, 1);
        }

        public static string ConvHeaderToIni(string strcol)
        {
            return ConvHeaderText(strcol, 1, 0);
        }

        /// <summary>
        /// Returns the target form of the last row whose source form equals strcol, or "" when no
        /// row matches. It scans COLUM_NUM_MAX rows, so that limit must not exceed the 13 rows
        /// above. The first row's context form is "", so ConvContextToHeader("") returns the mark
        /// header.
        /// </summary>
        private static string ConvHeaderText(string strcol, int fromForm, int toForm)
        {
            string ret = "";

            for (var i = 0; i < VmmApIniFileData.DISP_INFO.COLUM_NUM_MAX; i++)
            {
                if (srcColumnConv[i][fromForm] == strcol)
                {
                    ret = srcColumnConv[i][toForm];
                }
            }

            return ret;
        }

        /// <summary>
        /// Stores a grid's column widths for the layout that its column count identifies (8 or 18).
        /// It stores them only when that layout has none yet or manual is set, WidthChanging is
        /// down, and the grid has rows. It returns the count stored before this call, which is 0
        /// when none was stored; a grid with any other column count is ignored and gives 0.
        /// </summary>
        public int SaveColumnWidth(ref DataGridView gridV, bool sys, bool manual)
        {
            int retCount = 0;

            if (gridV.Columns.Count == SysResMsgListCount)
            {
                retCount = SysResMsgListWidth.Count;
                if ((!SysResMsgListInit || manual) && !WidthChanging)
                {
                    if (gridV.Rows.Count != 0)
                    {
                        SysResMsgListWidth.Clear();
                        foreach (DataGridViewColumn column in gridV.Columns)
                        {
                            SysResMsgListWidth.Add(column.Width);
                        }
                        SysResMsgListInit = true;
                    }
                }
            }
            else if (gridV.Columns.Count == RecordingListCount)
            {
                retCount = RecordingListWidth.Count;
                if ((!RecordingListInit || manual) && !WidthChanging)
                {
                    if (gridV.Rows.Count != 0)
                    {
                        RecordingListWidth.Clear();
                        foreach (DataGridViewColumn column in gridV.Columns)
                        {
                            RecordingListWidth.Add(column.Width);
                        }
                        RecordingListInit = true;
                    }
                }
            }

            return retCount;
        }

        /// <summary>
        /// Restores widths only when the stored count matches the grid's column count; on a
        /// mismatch the widths stay as laid out.
        /// </summary>
        private void RestoreColumnWidthRecordingList(ref DataGridView gridV)
        {
            if (RecordingListWidth.Count == gridV.Columns.Count)
            {
                var i = 0;
                foreach (DataGridViewColumn column in gridV.Columns)
                {
                    column.Width = RecordingListWidth[i];
                    i++;
                }
            }
        }

        private void RestoreColumnWidthSysResMsgList(ref DataGridView gridV)
        {
            if (SysResMsgListWidth.Count == gridV.Columns.Count)
            {
                var i = 0;
                foreach (DataGridViewColumn column in gridV.Columns)
                {
                    column.Width = SysResMsgListWidth[i];
                    i++;
                }
            }
        }

        #region ClearCopyMoveMenuItem
        /// <summary>
        /// Detaches the given click handlers from the current drop-down items of the eight copy and
        /// move menus, then empties those menus. Call it before SetCopyMoveMenuItem, which adds
        /// items and handlers without removing any.
        /// </summary>
        public void ClearCopyMoveMenuItem(EventHandler MenuFileCopy_Click, EventHandler MenuFileMove_Click,
            ref ToolStripMenuItem ToolStripMenuItemCopyExtensionBox,
            ref ToolStripMenuItem ToolStripMenuItemCopyAnsweringMachineBox,
            ref ToolStripMenuItem ToolStripMenuItemMoveExtensionBox,
            ref ToolStripMenuItem ToolStripMenuItemMoveAnsweringMachineBox,
            ref ToolStripMenuItem ToolStripMenuItemCopyExtensionBoxOp,
            ref ToolStripMenuItem ToolStripMenuItemCopyAnsweringMachineBoxOp,
            ref ToolStripMenuItem ToolStripMenuItemMoveExtensionBoxOp,
            ref ToolStripMenuItem ToolStripMenuItemMoveAnsweringMachineBoxOp)
        {
            RemoveEventCopyMove(ref ToolStripMenuItemCopyExtensionBox, MenuFileCopy_Click);
            RemoveEventCopyMove(ref ToolStripMenuItemCopyAnsweringMachineBox, MenuFileCopy_Click);
            RemoveEventCopyMove(ref ToolStripMenuItemMoveExtensionBox, MenuFileMove_Click);
            RemoveEventCopyMove(ref ToolStripMenuItemMoveAnsweringMachineBox, MenuFileMove_Click);
            RemoveEventCopyMove(ref ToolStripMenuItemCopyExtensionBoxOp, MenuFileCopy_Click);
            RemoveEventCopyMove(ref ToolStripMenuItemCopyAnsweringMachineBoxOp, MenuFileCopy_Click);
            RemoveEventCopyMove(ref ToolStripMenuItemMoveExtensionBoxOp, MenuFileMove_Click);
            RemoveEventCopyMove(ref ToolStripMenuItemMoveAnsweringMachineBoxOp, MenuFileMove_Click);

            ToolStripMenuItemCopyExtensionBox.DropDownItems.Clear();
            ToolStripMenuItemCopyAnsweringMachineBox.DropDownItems.Clear();
            ToolStripMenuItemMoveExtensionBox.DropDownItems.Clear();
            ToolStripMenuItemMoveAnsweringMachineBox.DropDownItems.Clear();
            ToolStripMenuItemCopyExtensionBoxOp.DropDownItems.Clear();
            ToolStripMenuItemCopyAnsweringMachineBoxOp.DropDownItems.Clear();
            ToolStripMenuItemMoveExtensionBoxOp.DropDownItems.Clear();
            ToolStripMenuItemMoveAnsweringMachineBoxOp.DropDownItems.Clear();
        }
        /// <summary>
        /// Fills the eight menus (menu and toolbar forms of copy and move, for both box kinds) from
        /// the folder name lists, then hooks the copy menus to MenuFileCopy_Click and the move
        /// menus to MenuFileMove_Click.
        /// </summary>
        public void SetCopyMoveMenuItem(List<string> extBoxList, List<string> ansBoxList,
            EventHandler MenuFileCopy_Click, EventHandler MenuFileMove_Click,
            ref ToolStripMenuItem ToolStripMenuItemCopyExtensionBox,
            ref ToolStripMenuItem ToolStripMenuItemCopyAnsweringMachineBox,
            ref ToolStripMenuItem ToolStripMenuItemMoveExtensionBox,
            ref ToolStripMenuItem ToolStripMenuItemMoveAnsweringMachineBox,
            ref ToolStripMenuItem ToolStripMenuItemCopyExtensionBoxOp,
            ref ToolStripMenuItem ToolStripMenuItemCopyAnsweringMachineBoxOp,
            ref ToolStripMenuItem ToolStripMenuItemMoveExtensionBoxOp,
            ref ToolStripMenuItem ToolStripMenuItemMoveAnsweringMachineBoxOp)
        {
            // メニュー・ツールバー　コピー先・移動先
            CreateCopyMoveMenuItems(ExtAnsType.Ext, extBoxList, ref ToolStripMenuItemCopyExtensionBox,
                Enum.GetName(typeof(CopyMoveOperationType), CopyMoveOperationType.MenuCopyNaisen));
            CreateCopyMoveMenuItems(ExtAnsType.Ans, ansBoxList, ref ToolStripMenuItemCopyAnsweringMachineBox,
                Enum.GetName(typeof(CopyMoveOperationType), CopyMoveOperationType.MenuCopyRusuroku));
            CreateCopyMoveMenuItems(ExtAnsType.Ext, extBoxList, ref ToolStripMenuItemMoveExtensionBox,
                Enum.GetName(typeof(CopyMoveOperationType), CopyMoveOperationType.MenuMoveNaisen));
            CreateCopyMoveMenuItems(ExtAnsType.Ans, ansBoxList, ref ToolStripMenuItemMoveAnsweringMachineBox,
                Enum.GetName(typeof(CopyMoveOperationType), CopyMoveOperationType.MenuMoveRusuroku));
            CreateCopyMoveMenuItems(ExtAnsType.Ext, extBoxList, ref ToolStripMenuItemCopyExtensionBoxOp,
                Enum.GetName(typeof(CopyMoveOperationType), CopyMoveOperationType.ToolBarCopyNaisen));
            CreateCopyMoveMenuItems(ExtAnsType.Ans, ansBoxList, ref ToolStripMenuItemCopyAnsweringMachineBoxOp,
                Enum.GetName(typeof(CopyMoveOperationType), CopyMoveOperationType.ToolBarCopyRusuroku));
            CreateCopyMoveMenuItems(ExtAnsType.Ext, extBoxList, ref ToolStripMenuItemMoveExtensionBoxOp,
                Enum.GetName(typeof(CopyMoveOperationType), CopyMoveOperationType.ToolBarMoveNaisen));
            CreateCopyMoveMenuItems(ExtAnsType.Ans, ansBoxList, ref ToolStripMenuItemMoveAnsweringMachineBoxOp,
                Enum.GetName(typeof(CopyMoveOperationType), CopyMoveOperationType.ToolBarMoveRusuroku));

            // コピー移動前にイベントを削除し連続で登録されないようにしているので、イベントを再登録する
            AddEventCopyMove(ref ToolStripMenuItemCopyExtensionBox, MenuFileCopy_Click);
            AddEventCopyMove(ref ToolStripMenuItemCopyAnsweringMachineBox, MenuFileCopy_Click);
            AddEventCopyMove(ref ToolStripMenuItemMoveExtensionBox, MenuFileMove_Click);
            AddEventCopyMove(ref ToolStripMenuItemMoveAnsweringMachineBox, MenuFileMove_Click);
            AddEventCopyMove(ref ToolStripMenuItemCopyExtensionBoxOp, MenuFileCopy_Click);
            AddEventCopyMove(ref ToolStripMenuItemCopyAnsweringMachineBoxOp, MenuFileCopy_Click);
            AddEventCopyMove(ref ToolStripMenuItemMoveExtensionBoxOp, MenuFileMove_Click);
            AddEventCopyMove(ref ToolStripMenuItemMoveAnsweringMachineBoxOp, MenuFileMove_Click);
        }
        /// <summary>
        /// Adds evt to the Click event of every ToolStripItem in the drop-down; calling it twice
        /// makes the handler run twice per click.
        /// </summary>
        public void AddEventCopyMove(ref ToolStripMenuItem menu, EventHandler evt)
        {
            foreach (object o in menu.DropDownItems)
            {
                if (o is ToolStripItem)
                {
                    ((ToolStripItem)o).Click += new EventHandler(evt);
                }
            }
        }
        /// <summary>
        /// Removes evt from each item's Click event; an item without it is left unchanged.
        /// </summary>
        public void RemoveEventCopyMove(ref ToolStripMenuItem menu, EventHandler evt)
        {
            foreach (object o in menu.DropDownItems)
            {
                if (o is ToolStripItem)
                {
                    ((ToolStripItem)o).Click -= new EventHandler(evt);
                }
            }
        }
        /// <summary>
        /// Box kind: Ext for extension boxes and Ans for answering boxes. It decides the prefix and
        /// the folder check in CreateCopyMoveMenuItems.
        /// </summary>
        public enum ExtAnsType
        {
            Ext,
            Ans
        }
        /// <summary>
        /// The names of these values become part of menu item names, so each menu gets its own item
        /// names.
        /// </summary>
        public enum CopyMoveOperationType
        {
            MenuCopyNaisen,
            MenuCopyRusuroku,
            ToolBarCopyNaisen,
            ToolBarCopyRusuroku,
            ContextCopyNaisen,
            ContextCopyRusuroku,
            MenuMoveNaisen,
            MenuMoveRusuroku,
            ToolBarMoveNaisen,
            ToolBarMoveRusuroku,
            ContextMoveNaisen,
            ContextMoveRusuroku,
        }
        /// <summary>
        /// Stored in a menu item's Tag: the folder name to act on, the text shown, and the box
        /// kind.
        /// </summary>
        public class CopyMoveBoxInfo
        {
            public ExtAnsType EaType { get; set; }
            public string BoxName { get; set; } = string.Empty;
            public string DisplayText { get; set; } = string.Empty;
        }
        /// <summary>
        /// Adds to item one sorted drop-down entry per distinct display text. For answering boxes,
        /// folders that IsPcMakeFolder reports as 0 or 2 are shown with
        /// ResourceString.PrefixFolderCharRusuroku in front; extension names show unchanged.
        /// </summary>
        public void CreateCopyMoveMenuItems(ExtAnsType eaType, List<string> boxList, ref ToolStripMenuItem item, string nameHeader)
        {
            string prefix = eaType == ExtAnsType.Ext ? "" : ResourceString.PrefixFolderCharRusuroku;
            FileManager fileManager = new FileManager();
            //ソート用にSortedDictionaryを使用
            SortedDictionary<string, string> NamesDictionary = new SortedDictionary<string, string>();  //Keyが名前を、Valueがフォルダ名を格納
            foreach (var name in boxList)
            {
                string dicKey = name;
                if (eaType == ExtAnsType.Ans)
                {
                    // The path is built with backslashes directly, relative to CurrentFolder.
                    string path = $"{CommonData.Instance.CurrentFolder}\\{ResourceString.RusurokuFolderName}\\{name}";
                    var pcMake = fileManager.IsPcMakeFolder(path);
                    if (pcMake == 0 || pcMake == 2)
                    {
                        dicKey = prefix + name;
                    }
                }

                // When two folders give the same display text, the first one in boxList wins and
                // the other gets no entry.
                if (!NamesDictionary.ContainsKey(dicKey))
                {
                    NamesDictionary.Add(dicKey, name);
                }
            }

            int count = 0;
            var menuFolders = new ToolStripMenuItem[NamesDictionary.Count];
            foreach (var kvp in NamesDictionary)
            {
                var menuFolder = new ToolStripMenuItem();
                // Names are numbered from 0 in sorted order; with nameHeader "MenuCopyNaisen", the
                // third entry is "ToolStripMenuItemMenuCopyNaisen2".
                menuFolder.Name = "ToolStripMenuItem" + nameHeader + count.ToString();
                menuFolder.Text = kvp.Key;
                menuFolder.Visible = true;
                CopyMoveBoxInfo copyMoveBoxInfo = new CopyMoveBoxInfo();
                copyMoveBoxInfo.BoxName = kvp.Value;
                copyMoveBoxInfo.DisplayText = kvp.Key;
                copyMoveBoxInfo.EaType = eaType;
                menuFolder.Tag = copyMoveBoxInfo;
                menuFolders[count] = menuFolder;
                count++;
            }

            item.DropDownItems.AddRange(menuFolders);
        }

        /// <summary>
        /// For context menus tagged with one of the four Context operation values, detaches the
        /// handler and clears the drop-down; other menus are left alone. The cast requires every
        /// Tag in the list to hold a CopyMoveOperationType.
        /// </summary>
        public void ClearCopyMoveContextMenuItem(EventHandler MenuFileCopy_Click, EventHandler MenuFileMove_Click,
            ref List<ToolStripMenuItem> menuList)
        {
            for (int i = 0; i < menuList.Count; i++)
            {
                var menu = menuList[i];
                switch ((CopyMoveOperationType)menu.Tag)
                {
                    case CopyMoveOperationType.ContextCopyNaisen:
                        RemoveEventCopyMove(ref menu, MenuFileCopy_Click);
                        menu.DropDownItems.Clear();
                        break;
                    case CopyMoveOperationType.ContextCopyRusuroku:
                        RemoveEventCopyMove(ref menu, MenuFileCopy_Click);
                        menu.DropDownItems.Clear();
                        break;
                    case CopyMoveOperationType.ContextMoveNaisen:
                        RemoveEventCopyMove(ref menu, MenuFileMove_Click);
                        menu.DropDownItems.Clear();
                        break;
                    case CopyMoveOperationType.ContextMoveRusuroku:
                        RemoveEventCopyMove(ref menu, MenuFileMove_Click);
                        menu.DropDownItems.Clear();
                        break;
                    default:
                        break;
                }
            }

        }
        /// <summary>
        /// Context-menu counterpart of SetCopyMoveMenuItem that picks the box kind and the handler
        /// from each menu's Tag. Call ClearCopyMoveContextMenuItem first so that items and handlers
        /// are not added twice.
        /// </summary>
        public void SetCopyMoveContextMenuItem(List<string> extBoxList, List<string> ansBoxList,
            EventHandler MenuFileCopy_Click, EventHandler MenuFileMove_Click, ref List<ToolStripMenuItem> menuList)
        {
            for (int i = 0; i < menuList.Count; i++)
            {
                var menu = menuList[i];
                switch ((CopyMoveOperationType)menu.Tag)
                {
                    case CopyMoveOperationType.ContextCopyNaisen:
                        CreateCopyMoveMenuItems(ExtAnsType.Ext, extBoxList, ref menu,
                            Enum.GetName(typeof(CopyMoveOperationType), CopyMoveOperationType.ContextCopyNaisen));
                        AddEventCopyMove(ref menu, MenuFileCopy_Click);
                        break;
                    case CopyMoveOperationType.ContextCopyRusuroku:
                        CreateCopyMoveMenuItems(ExtAnsType.Ans, ansBoxList, ref menu,
                            Enum.GetName(typeof(CopyMoveOperationType), CopyMoveOperationType.ContextCopyRusuroku));
                        AddEventCopyMove(ref menu, MenuFileCopy_Click);
                        break;
                    case CopyMoveOperationType.ContextMoveNaisen:
                        CreateCopyMoveMenuItems(ExtAnsType.Ext, extBoxList, ref menu,
    Enum.GetName(typeof(CopyMoveOperationType), CopyMoveOperationType.ContextMoveNaisen));
                        AddEventCopyMove(ref menu, MenuFileMove_Click);
                        break;
                    case CopyMoveOperationType.ContextMoveRusuroku:
                        CreateCopyMoveMenuItems(ExtAnsType.Ans, ansBoxList, ref menu,
    Enum.GetName(typeof(CopyMoveOperationType), CopyMoveOperationType.ContextMoveRusuroku));
                        AddEventCopyMove(ref menu, MenuFileMove_Click);
                        break;
                    default:
                        break;
                }
            }

        }
        #endregion ClearCopyMoveMenuItem
    }
}
