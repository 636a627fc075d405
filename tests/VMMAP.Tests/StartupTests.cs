/*
 * Drives MainForm through reflection on its private controls and handlers to check start-up
 * behaviour. The first test builds a download folder with three messages in rusuroku/01, one in
 * naisen/101 and an empty outou folder, and points the shared settings at it. It then checks the
 * tree, the grid, header sorting, box switching and what is saved on close. The second test swaps
 * the settings singleton for a fresh instance read from a path with no ini file, and restores the
 * original afterwards.
 */
using static VMMAP.Tests.TestEnvironment;
using System.Reflection;
using VMMAP.Library;
using VMMAP.Models;

namespace VMMAP.Tests;

public class StartupTests
{
    /// <summary>
    /// The messages differ in their down value: the third uses down 0, which writes only the .vminf
    /// record, while the others also get an .aac file.
    /// </summary>
    private static string CreateDownloadFolder()
    {
        string folder = TestEnvironment.NewFolder("download");
        string box01 = Path.Combine(folder, "rusuroku", "01");
        TestEnvironment.AddMessage(box01, "20240115103000_Mon_01_00001", "01", "0312345678", "2024/01/15 10:30:00");
        TestEnvironment.AddMessage(box01, "20240116090500_Tue_01_00002", "01", "0451112222", "2024/01/16 09:05:00", down: 1, played: 1);
        TestEnvironment.AddMessage(box01, "20240117080000_Wed_01_00003", "01", "0229990000", "2024/01/17 08:00:00", down: 0);
        // Names box 01, so the tree is expected to show it as R01(営業).
        new FileManager().WriteBoxName(box01, "営業");
        TestEnvironment.AddMessage(Path.Combine(folder, "naisen", "101"), "20240115110000_Mon_101_0001", "101", "201", "2024/01/15 11:00:00");
        Directory.CreateDirectory(Path.Combine(folder, "outou"));
        return folder;
    }

    [Fact]
    public void StartListsTheSavedBoxSortsAndSavesOnClose()
    {
        var ini = TestEnvironment.Ini();
        string folder = CreateDownloadFolder();
        // selFolder[0] and its parent in folder.folder point the form at the new folder, and
        // boxKind and boxName choose the box selected at start.
        ini.disp.selFolder[0] = folder;
        ini.folder.folder = Path.GetDirectoryName(folder);
        ini.disp.boxKind = "留守録ボックス";
        ini.disp.boxName = "R01(営業)";

        using var form = new MainForm();
        form.Show();
        // Pumps the message loop until the form reports AfterFormShown, and only then inspects its
        // controls.
        TestEnvironment.PumpUntil(() => form.AfterFormShown);

        var tree = Field<TreeView>(form, "TreeViewSelectBox");
        var grid = Field<DataGridView>(form, "DataGridViewVoiceDataList");
        Assert.Equal(folder, CommonData.Instance.CurrentFolder);
        Assert.Equal(new[] { "R01(営業)" }, tree.Nodes["留守録ボックス"].Nodes.Cast<TreeNode>().Select(n => n.Text));
        Assert.Equal(new[] { "101" }, tree.Nodes["内線ボックス"].Nodes.Cast<TreeNode>().Select(n => n.Text));
        Assert.Equal("R01(営業)", tree.SelectedNode.Text);
        // All three messages are listed, including the down 0 one that has no .aac file.
        Assert.Equal(3, grid.Rows.Count);
        Assert.Contains("メッセージ数: 3", Field<ToolStripStatusLabel>(form, "ToolStripStatusLabelGuidance").Text);

        // Header clicks sort by partner number, ascending then descending.
        var click = form.GetType().GetMethod("DataGridViewVoiceDataList_ColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
        // The handler is invoked directly with row index -1, the header row. Three clicks give
        // ascending, descending, then ascending again.
        int column = grid.Columns["PartnerNumber"].Index;
        string[] Numbers() => grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["PartnerNumber"].Value).ToArray();
        click.Invoke(form, new object[] { grid, new DataGridViewCellMouseEventArgs(column, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
        Assert.Equal(new[] { "0229990000", "0312345678", "0451112222" }, Numbers());
        click.Invoke(form, new object[] { grid, new DataGridViewCellMouseEventArgs(column, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
        Assert.Equal(new[] { "0451112222", "0312345678", "0229990000" }, Numbers());
        click.Invoke(form, new object[] { grid, new DataGridViewCellMouseEventArgs(column, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
        Assert.Equal(new[] { "0229990000", "0312345678", "0451112222" }, Numbers());

        // Choosing the extension box, also from the system responses with several rows selected,
        // lists its message; closing keeps the box and the window.
        var changing = form.GetType().GetField("TreeViewSelectBoxChanging", BindingFlags.NonPublic | BindingFlags.Instance);
        void Choose(TreeNode node)
        {
            // The flag is true only while SelectedNode is assigned, and it is cleared before
            // AfterSelect is invoked by hand as a mouse action.
            changing.SetValue(form, true);
            tree.SelectedNode = node;
            changing.SetValue(form, false);
            form.GetType().GetMethod("TreeViewSelectBox_AfterSelect", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { tree, new TreeViewEventArgs(node, TreeViewAction.ByMouse) });
        }
        Choose(tree.Nodes["システム応答メッセージ"]);
        // Rows 1 and 2 are marked selected before switching to box 101, whose single row must show
        // partner number 201.
        grid.Rows[1].Selected = true;
        grid.Rows[2].Selected = true;
        Choose(tree.Nodes["内線ボックス"].Nodes["101"]);
        Assert.Equal("201", (string)grid.Rows.Cast<DataGridViewRow>().Single().Cells["PartnerNumber"].Value);
        form.Close();
        // Closing writes the chosen box name and the window bounds into the settings object.
        Assert.Equal("101", ini.disp.boxName);
        Assert.Equal(form.Bounds.Right, ini.window.right);
    }

    [Fact]
    public void FirstStartWithoutIniOpensTheMainWindowWithNoFolder()
    {
        // The settings as Program.Main reads them when VMMAP.ini does not exist yet.
        var singleton = typeof(VmmApIniFileData).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
        var saved = TestEnvironment.Ini();
        // Creates a settings object through its non-public constructor and reads all values from a
        // VMMAP.ini path in a new, empty folder.
        var fresh = (VmmApIniFileData)Activator.CreateInstance(typeof(VmmApIniFileData), nonPublic: true);
        fresh.SetIniFileName(Path.Combine(TestEnvironment.NewFolder("first"), "VMMAP.ini"));
        fresh.GetIniFileReadAll();
        singleton.SetValue(null, fresh);
        try
        {
            using var form = new MainForm();
            form.Show();
            TestEnvironment.PumpUntil(() => form.AfterFormShown);
            // With no saved folder, the download folder box is empty and the pinned button is
            // disabled.
            Assert.Equal("", Field<ComboBox>(form, "ComboBoxDownloadFolder").Text);
            Assert.False(Field<ToolStripButton>(form, "ToolStripButtonPinned").Enabled);
            form.Close();
        }
        finally
        {
            singleton.SetValue(null, saved);
        }
    }
}
