/*
 * Exercises the main window's box tree: creating, listing and deleting custom boxes, filling and
 * clearing a custom view, renaming boxes, naming extension boxes from a CSV file, and moving the
 * downloaded data aside. Each test calls Open, which builds a new download folder with three
 * one-message boxes and an outou folder and shows the window on it. Menu items are clicked with
 * PerformClick, and private controls and handlers are reached by reflection through Field or
 * GetMethod. Windows are answered through TestEnvironment.Answering, which returns one entry per
 * window in the order shown; the message entries hold two parts separated by |, so tests index and
 * split them.
 */
using static VMMAP.Tests.TestEnvironment;
using System.Reflection;
using System.Text;
using VMMAP.Library;
using VMMAP.Models;

namespace VMMAP.Tests;

/// <summary>Boxes: custom views, custom boxes, box names, extension box names from a CSV, moving the downloaded data.</summary>
public class BoxesTests
{
    /// <summary>Opens the main form on a download folder with boxes naisen/101, 102 and rusuroku/01 (one message each).</summary>
    private static MainForm Open(out string folder)
    {
        var ini = TestEnvironment.Ini();
        folder = TestEnvironment.NewFolder("download");
        // Each box gets one message. The fourth argument is the partner number that the list later
        // shows, e.g. 0312345678 for rusuroku/01.
        TestEnvironment.AddMessage(Path.Combine(folder, "rusuroku", "01"), "20240115103000_Mon_01_00001", "01", "0312345678", "2024/01/15 10:30:00");
        TestEnvironment.AddMessage(Path.Combine(folder, "naisen", "101"), "20240115110000_Mon_101_0001", "101", "201", "2024/01/15 11:00:00");
        TestEnvironment.AddMessage(Path.Combine(folder, "naisen", "102"), "20240115120000_Mon_102_0001", "102", "202", "2024/01/15 12:00:00");
        foreach (string box in new[] { "rusuroku/01", "naisen/101", "naisen/102" })
        {
            // Writing an empty name gives each box the inf.ini file that the move test expects to
            // remain.
            new FileManager().WriteBoxName(Path.Combine(folder, box), "");
        }
        Directory.CreateDirectory(Path.Combine(folder, "outou"));
        // A one-byte .vminf in outou, which the move test looks for afterwards.
        File.WriteAllBytes(Path.Combine(folder, "outou", "202401151030_Mon_001_00000.vminf"), new byte[] { 1 });
        ini.disp.selFolder[0] = folder;
        // The parent of the download folder is where the move test looks for the DL_ folder.
        ini.folder.folder = Path.GetDirectoryName(folder);
        ini.disp.boxKind = "";
        ini.disp.boxName = "";

        var form = new MainForm();
        form.Show();
        // Returns only after AfterFormShown is true.
        TestEnvironment.PumpUntil(() => form.AfterFormShown);
        return form;
    }

    /// <summary>
    /// Finds the top-level item of the tree's context menu by name, then its sub-item by name.
    /// </summary>
    private static ToolStripMenuItem ContextItem(MainForm form, string name, string sub) =>
        (ToolStripMenuItem)((ToolStripMenuItem)Field<ContextMenuStrip>(form, "ContextSelectBox").Items[name]).DropDownItems[sub];

    private static string[] Texts(ToolStripMenuItem item) => item.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();

    /// <summary>Starts creating a custom box from the tree's menu and ends the name editing with the given text (null: unchanged).</summary>
    private static void CreateCustomBox(MainForm form, string sub, string name)
    {
        var tree = Field<TreeView>(form, "TreeViewSelectBox");
        // The click must leave the tree in label editing, with the new node selected under
        // カスタムボックス.
        ContextItem(form, "CreatingCustomBox", sub).PerformClick();
        Assert.True(tree.LabelEdit);
        TreeNode node = tree.SelectedNode;
        Assert.Equal("カスタムボックス", node.Parent.Text);
        // The handler is called directly with the new label; a null label is passed as it is,
        // which leaves the offered name.
        form.GetType().GetMethod("TreeViewSelectBox_AfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(form, new object[] { tree, new NodeLabelEditEventArgs(node, name) });
        // Waits until label editing has ended.
        TestEnvironment.PumpUntil(() => !tree.LabelEdit);
    }

    [Fact]
    public void CustomBoxesOfEachKindAreCreatedListedAndDeleted()
    {
        using var form = Open(out string folder);
        var tree = Field<TreeView>(form, "TreeViewSelectBox");

        // An extension custom box named in the tree, an answering-machine one keeping the offered name.
        CreateCustomBox(form, "ForExtensionBox", "営業");
        // The node takes the typed name, and the selected-box text becomes カスタムボックス:営業.
        Assert.Equal("営業", tree.SelectedNode.Text);
        Assert.Equal("カスタムボックス:営業", Field<TextBox>(form, "TextBoxSelectBox").Text);
        // IsPcMakeFolder gives 1 for the new naisen/営業 folder.
        Assert.Equal(1, new FileManager().IsPcMakeFolder(Path.Combine(folder, "naisen", "営業")));
        CreateCustomBox(form, "ForAnsweringMachineBox", null);
        // With no typed name, the answering-machine box keeps 新規フォルダー.
        Assert.Equal(1, new FileManager().IsPcMakeFolder(Path.Combine(folder, "rusuroku", "新規フォルダー")));
        Assert.Equal(new[] { "営業", "新規フォルダー" }, tree.Nodes["カスタムボックス"].Nodes.Cast<TreeNode>().Select(n => n.Text));
        Assert.Equal(new[] { "営業" }, Texts(ContextItem(form, "DeleteCustomBox", "ForExtensionBox")));
        Assert.Equal(new[] { "新規フォルダー" }, Texts(ContextItem(form, "DeleteCustomBox", "ForAnsweringMachineBox")));
        // The copy menu lists R01 and the new answering-machine custom box, but not the extension
        // one.
        Assert.Equal(new[] { "R01", "新規フォルダー" }, Texts(Field<ToolStripMenuItem>(form, "ToolStripMenuItemCopyAnsweringMachineBox")));

        // A name already used by a box of the other kind is refused.
        var seen = Answering(() => CreateCustomBox(form, "ForAnsweringMachineBox", "営業"), Reply(DialogResult.OK));
        // One message is shown and answered OK; no rusuroku/営業 folder is made, and the count stays
        // at 2.
        Assert.Equal(new[] { "カスタムボックス|同じ名前のボックスが既に存在します。" }, seen);
        Assert.False(Directory.Exists(Path.Combine(folder, "rusuroku", "営業")));
        Assert.Equal(2, tree.Nodes["カスタムボックス"].Nodes.Count);

        // Each is deleted from its delete sub-menu after the question.
        foreach (string sub in new[] { "ForExtensionBox", "ForAnsweringMachineBox" })
        {
            // Clicks the first and only box in the sub-menu, then answers Yes.
            seen = Answering(() => ContextItem(form, "DeleteCustomBox", sub).DropDownItems[0].PerformClick(), Reply(DialogResult.Yes));
            Assert.Equal("カスタムボックスの削除", seen.Single().Split('|')[0]);
            // Once its last box is gone, the delete sub-menu is disabled.
            Assert.False(ContextItem(form, "DeleteCustomBox", sub).Enabled);
        }
        Assert.False(Directory.Exists(Path.Combine(folder, "naisen", "営業")));
        Assert.False(Directory.Exists(Path.Combine(folder, "rusuroku", "新規フォルダー")));
        Assert.Empty(tree.Nodes["カスタムボックス"].Nodes);
        // Only R01 is left in the copy menu.
        Assert.Equal(new[] { "R01" }, Texts(Field<ToolStripMenuItem>(form, "ToolStripMenuItemCopyAnsweringMachineBox")));
    }

    /// <summary>Selects a tree node as a mouse click does.</summary>
    private static void Select(MainForm form, string parent, string node)
    {
        var tree = Field<TreeView>(form, "TreeViewSelectBox");
        // TreeViewSelectBoxChanging is true only while SelectedNode is assigned; AfterSelect is
        // then invoked by hand, once, with ByMouse as the action.
        var changing = form.GetType().GetField("TreeViewSelectBoxChanging", BindingFlags.NonPublic | BindingFlags.Instance);
        changing.SetValue(form, true);
        tree.SelectedNode = tree.Nodes[parent].Nodes[node];
        changing.SetValue(form, false);
        form.GetType().GetMethod("TreeViewSelectBox_AfterSelect", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(form, new object[] { tree, new TreeViewEventArgs(tree.SelectedNode, TreeViewAction.ByMouse) });
    }

    /// <summary>
    /// Reads all rows, hidden or not, sorted, unlike VisibleNumbers in the filter tests.
    /// </summary>
    private static string[] PartnerNumbers(MainForm form) =>
        Field<DataGridView>(form, "DataGridViewVoiceDataList").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["PartnerNumber"].Value).OrderBy(n => n).ToArray();

    [Fact]
    public void ACustomViewListsTheChosenBoxesUntilCleared()
    {
        using var form = Open(out _);
        // カスタム1 is selected first, and then its view is edited through its own sub-menu.
        Select(form, "カスタムビュー", "カスタム1");

        Answering(() => ContextItem(form, "EditingCustomView", "EditingCustomViewCustom1").PerformClick(), dialog =>
        {
            // Boxes are matched by their second column: 01 in the answering-machine list and 102
            // in the extension list.
            Field<ListView>(dialog, "ListViewAnsweringMachineBox").Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "01").Checked = true;
            Field<ListView>(dialog, "ListViewExtensionBox").Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "102").Checked = true;
            Field<Button>(dialog, "ButtonOK").PerformClick();
        });
        // 0312345678 comes from rusuroku/01 and 202 from naisen/102; 201, from the unchecked
        // naisen/101, is absent.
        Assert.Equal(new[] { "0312345678", "202" }, PartnerNumbers(form));

        // Clearing, after Yes, empties disp[0] and the list.
        Answering(() => ContextItem(form, "ClearCustomView", "ClearCustomViewCustom1").PerformClick(), Reply(DialogResult.Yes));
        Assert.Equal("", TestEnvironment.Ini().disp.disp[0]);
        Assert.Empty(PartnerNumbers(form));
    }

    [Fact]
    public void RenamingWritesTheNameAndMovesACustomBoxFolder()
    {
        using var form = Open(out string folder);
        CreateCustomBox(form, "ForAnsweringMachineBox", "Memo");

        // Three entries: the rename dialog, a question answered Yes and a report answered OK.
        var seen = Answering(() => ((ToolStripMenuItem)Field<ContextMenuStrip>(form, "ContextSelectBox").Items["ChangeBoxName"]).PerformClick(), dialog =>
        {
            // New names go into the second column of items found by their first: 102 gets 経理, and
            // Memo becomes Note.
            Field<ListView>(dialog, "ListViewExtensionBox").Items.Cast<ListViewItem>().Single(i => i.Text == "102").SubItems[1].Text = "経理";
            Field<ListView>(dialog, "ListViewAnsweringMachineBox").Items.Cast<ListViewItem>().Single(i => i.Text == "Memo").SubItems[1].Text = "Note";
            Field<Button>(dialog, "ButtonOK").PerformClick();
        }, Reply(DialogResult.Yes), Reply(DialogResult.OK));
        Assert.Equal(3, seen.Count);

        string name = "";
        // ReadBoxName returns the name through its ref argument.
        new FileManager().ReadBoxName(Path.Combine(folder, "naisen", "102"), ref name);
        Assert.Equal("経理", name);
        // The extension box is shown as 102(経理).
        Assert.Contains("102(経理)", Field<TreeView>(form, "TreeViewSelectBox").Nodes["内線ボックス"].Nodes.Cast<TreeNode>().Select(n => n.Text));
        // The custom box folder has moved to rusuroku/Note and still counts as one the program
        // made.
        Assert.Equal(1, new FileManager().IsPcMakeFolder(Path.Combine(folder, "rusuroku", "Note")));
        Assert.Equal(new[] { "Note" }, Texts(ContextItem(form, "DeleteCustomBox", "ForAnsweringMachineBox")));

        // A folder move that fails (a file already has the new name) is reported, not shown as done.
        File.WriteAllText(Path.Combine(folder, "rusuroku", "Late"), "");
        seen = Answering(() => ((ToolStripMenuItem)Field<ContextMenuStrip>(form, "ContextSelectBox").Items["ChangeBoxName"]).PerformClick(), dialog =>
        {
            Field<ListView>(dialog, "ListViewAnsweringMachineBox").Items.Cast<ListViewItem>().Single(i => i.Text == "Note").SubItems[1].Text = "Late";
            Field<Button>(dialog, "ButtonOK").PerformClick();
        }, Reply(DialogResult.Yes), Reply(DialogResult.OK));
        // The third entry is the error, and the folder keeps its old name, Note.
        Assert.Equal("エラー|フォルダの移動に失敗しました。", seen[2]);
        Assert.True(Directory.Exists(Path.Combine(folder, "rusuroku", "Note")));
    }

    [Fact]
    public void ImportingACsvNamesTheListedExtensionBoxesAndReportsTheLinesItCannotUse()
    {
        using var form = Open(out _);
        string csv = Path.Combine(TestEnvironment.NewFolder("csv"), "names.csv");
        File.WriteAllText(csv, "101,総務部\r\n999,不明\r\n102,経理\r\n103\r\n", Encoding.GetEncoding(932));

        var seen = Answering(() => Field<ToolStripMenuItem>(form, "ToolStripMenuItemImportExtensionBoxName").PerformClick(), dialog =>
        {
            // Mono's file dialog: type the path into its file name box and press Open.
            var fileDialog = Field<OpenFileDialog>(form, "OpenFileDialogCommon");
            ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fileDialog)).Text = csv;
            ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fileDialog)).PerformClick();
        }, Reply(DialogResult.OK));

        Assert.Contains("2、4行目", seen[1]);
        Assert.Contains("（2件）", seen[1]);
        Assert.Equal(new[] { "101(総務部)", "102(経理)" }, Field<TreeView>(form, "TreeViewSelectBox").Nodes["内線ボックス"].Nodes.Cast<TreeNode>().Select(n => n.Text));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void MovingTheDownloadedDataLeavesTheBoxSkeleton(bool withSystemResponses)
    {
        using var form = Open(out string folder);
        if (!withSystemResponses)
        {
            // Without outou, this case runs the move with no system responses present.
            Directory.Delete(Path.Combine(folder, "outou"), true);
        }

        var seen = Answering(() => Field<ToolStripMenuItem>(form, "ToolStripMenuItemMoveDataFromDownload").PerformClick(),
            Reply(DialogResult.Yes), Reply(DialogResult.OK));

        // The moved folder's name is the text between 「 and 」 in the second entry: "…「DL_x」…"
        // splits into three parts, and the middle one is the name. The folder is looked for beside
        // the download folder.
        string moved = Path.Combine(Path.GetDirectoryName(folder), seen[1].Split('「', '」')[1]);
        Assert.StartsWith("DL_", Path.GetFileName(moved));
        // naisen/101's message went with the move.
        Assert.Single(Directory.GetFiles(Path.Combine(moved, "naisen", "101"), "*.vminf"));
        foreach (string box in new[] { "rusuroku/01", "naisen/101", "naisen/102" })
        {
            // Each box keeps its folder and nothing but inf.ini.
            Assert.Equal(new[] { "inf.ini" }, Directory.GetFiles(Path.Combine(folder, box)).Select(Path.GetFileName));
        }
        // The outou .vminf stays in place exactly when it existed before the move.
        Assert.Equal(withSystemResponses, File.Exists(Path.Combine(folder, "outou", "202401151030_Mon_001_00000.vminf")));
        // With the boxes empty, the extension branch of the tree has no nodes.
        Assert.Empty(Field<TreeView>(form, "TreeViewSelectBox").Nodes["内線ボックス"].Nodes);

        // With the download folder gone, the move fails and says so.
        Directory.Delete(folder, true);
        seen = Answering(() => Field<ToolStripMenuItem>(form, "ToolStripMenuItemMoveDataFromDownload").PerformClick(),
            Reply(DialogResult.Yes), Reply(DialogResult.OK));
        // The second entry must be the error.
        Assert.Equal("エラー|フォルダの移動に失敗しました。", seen[1]);
    }
}
