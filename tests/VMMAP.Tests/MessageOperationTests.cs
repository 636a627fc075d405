/*
 * Runs the main form and the copy, save, export and property jobs on a download folder built
 * locally by CreateDownloadFolder, without a unit. The form tests show MainForm on a box, select
 * rows by their FullPath cell, and press toolbar buttons or menu items found by field name.
 * Dialogs are answered through TestEnvironment's Answering and Reply, or by a timer that clicks
 * Yes or OK. The job tests call PreCheck first, pump until IsRunning is false and read
 * ExecuteResultList. Record returns a message's raw .vminf bytes; byte 0 holds the mark and byte 1
 * the played state.
 */
using static VMMAP.Tests.TestEnvironment;
using System.Reflection;
using System.Text;
using Microsoft.Win32;
using VMMAP.Library;
using VMMAP.Models;
using Answer = VMMAP.OverwriteConfirmFormModel.OverwriteDialogResult;

namespace VMMAP.Tests;

/// <summary>Jobs on downloaded messages: mark, play, save, copy/move and export.</summary>
public class MessageOperationTests
{
    /// <summary>A download folder with two downloaded messages in answering-machine box 01, box 02 and extension box 101.</summary>
    private static string CreateDownloadFolder(out string[] messages)
    {
        string folder = TestEnvironment.NewFolder("download");
        string box01 = Path.Combine(folder, "rusuroku", "01");
        messages = new[]
        {
            TestEnvironment.AddMessage(box01, "20240115103000_Mon_01_00001", "01", "0312345678", "2024/01/15 10:30:00"),
            TestEnvironment.AddMessage(box01, "20240116090500_Tue_01_00002", "01", "0451112222", "2024/01/16 09:05:00"),
        };
        // The other boxes give the copy and move menus their targets and the responses form its
        // rows.
        TestEnvironment.AddMessage(Path.Combine(folder, "rusuroku", "02"), "20240201120000_Thu_02_00001", "02", "0529998888", "2024/02/01 12:00:00");
        TestEnvironment.AddMessage(Path.Combine(folder, "naisen", "101"), "20240115110000_Mon_101_0001", "101", "201", "2024/01/15 11:00:00");
        TestEnvironment.AddMessage(Path.Combine(folder, "outou"), "202401151030_Mon_001_00000", "001", "", "2024/01/15 10:30:00");
        return folder;
    }

    /// <summary>Shows the main form on box R01 (or the system responses) of the folder.</summary>
    private static MainForm ShowMainForm(string folder, string boxKind = "留守録ボックス", string boxName = "R01")
    {
        var ini = TestEnvironment.Ini();
        // The form opens on the folder in selFolder[0] and on the box given by boxKind and
        // boxName; folder.folder is set to the folder's parent.
        ini.disp.selFolder[0] = folder;
        ini.folder.folder = Path.GetDirectoryName(folder);
        ini.disp.boxKind = boxKind;
        ini.disp.boxName = boxName;
        var form = new MainForm();
        form.Show();
        // The checks start only once AfterFormShown is true, so the grid is already filled.
        TestEnvironment.PumpUntil(() => form.AfterFormShown);
        return form;
    }

    private static void Select(DataGridView grid, params string[] paths)
    {
        grid.ClearSelection();
        foreach (DataGridViewRow row in grid.Rows)
        {
            // Rows are matched by their FullPath cell, so the selection does not depend on the row
            // order.
            row.Selected = paths.Contains((string)row.Cells["FullPath"].Value);
        }
    }

    private static byte[] Record(string aac) => File.ReadAllBytes(Path.ChangeExtension(aac, ".vminf"));

    [Fact]
    public void MarkWritesTheMarkIntoTheRecordAndClearsItAgain()
    {
        string folder = CreateDownloadFolder(out string[] messages);
        // The second record's flag byte is nonzero without bit 0: it shows as marked.
        byte[] record = Record(messages[1]);
        record[0] = 0x80;
        // 0x80 is written into the record file before the form loads it.
        File.WriteAllBytes(Path.ChangeExtension(messages[1], ".vminf"), record);
        using var form = ShowMainForm(folder);
        var grid = Field<DataGridView>(form, "DataGridViewVoiceDataList");

        Select(grid, messages[0]);
        // Only messages[0] is selected: its byte 0 becomes 1, and the other record keeps 0x80.
        Field<ToolStripButton>(form, "ToolStripButtonMarkOp").PerformClick();
        Assert.Equal(1, Record(messages[0])[0]);
        Assert.Equal(0x80, Record(messages[1])[0]);

        Select(grid, messages[0], messages[1]);
        // Both selected rows count as marked (1 and 0x80), so the button unmarks them and writes 0
        // to both.
        Field<ToolStripButton>(form, "ToolStripButtonMarkOp").PerformClick();
        Assert.Equal(0, Record(messages[0])[0]);
        Assert.Equal(0, Record(messages[1])[0]);
        form.Close();
    }

    [Fact]
    public void PropertiesClearAMarkWhateverItsFlagByteAndReportARenameThatFails()
    {
        string folder = CreateDownloadFolder(out string[] messages);
        string response = Path.Combine(folder, "outou", "202401151030_Mon_001_00000.aac");
        foreach (string aac in new[] { messages[0], response })
        {
            // Both the message and the response start with a mark held as 0x80 rather than 1.
            byte[] record = Record(aac);
            record[0] = 0x80;
            File.WriteAllBytes(Path.ChangeExtension(aac, ".vminf"), record);
        }
        // A file already holds the name the system response is renamed to (this minute or the next).
        foreach (DateTime t in new[] { DateTime.Now, DateTime.Now.AddMinutes(1) })
        {
            // The day number is DayOfWeek plus 1, from 1 for Sunday to 7 for Saturday.
            File.WriteAllBytes(Path.Combine(folder, "outou", t.ToString("yyyyMMddHHmm") + "_" + Utility.GetDayOfWeekName((int)t.DayOfWeek + 1, true) + "_001_00000.vminf"), new byte[] { 1 });
        }
        // Unchecks the mark in the properties dialog, confirms with OK and closes it.
        Action<Form> unmark = dialog =>
        {
            Field<CheckBox>(dialog, "CheckBoxMark").Checked = false;
            Field<Button>(dialog, "ButtonOK").PerformClick();
            dialog.Close();
        };

        using (var form = ShowMainForm(folder))
        {
            Select(Field<DataGridView>(form, "DataGridViewVoiceDataList"), messages[0]);
            // Reply Yes answers the prompt that follows the dialog; byte 0 goes from 0x80 to 0.
            Answering(() => Field<ToolStripButton>(form, "ToolStripButtonPropertyOp").PerformClick(), unmark, Reply(DialogResult.Yes));
            Assert.Equal(0, Record(messages[0])[0]);
            form.Close();
        }
        using (var form = ShowMainForm(folder, "システム応答メッセージ", "システム応答メッセージ"))
        {
            Select(Field<DataGridView>(form, "DataGridViewVoiceDataList"), response);
            // The rename to the taken name fails. The first '|' part of the last dialog seen is
            // the error title, the response keeps its file, and its mark is cleared all the same.
            var seen = Answering(() => Field<ToolStripButton>(form, "ToolStripButtonPropertyOp").PerformClick(), unmark, Reply(DialogResult.Yes), Reply(DialogResult.OK));
            Assert.Equal("エラー", seen.Last().Split('|')[0]);
            Assert.True(File.Exists(response));
            Assert.Equal(0, Record(response)[0]);
            form.Close();
        }
    }

    [Fact]
    public void PlayOpensTheFilesAndMarksOnlyTheFirstPlayedUnlessTheAacPlayerIsWindowsMediaPlayer()
    {
        string folder = CreateDownloadFolder(out string[] messages);
        string bin = TestEnvironment.NewFolder("bin");
        string log = Path.Combine(bin, "opened.log");
        // The script appends its first argument to opened.log, so each file that is opened shows
        // up as one line.
        File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + log + "\n");
        System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH");
        // Putting bin first in PATH makes a process started as xdg-open run the script.
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        try
        {
            using var form = ShowMainForm(folder);
            var grid = Field<DataGridView>(form, "DataGridViewVoiceDataList");
            var play = Field<ToolStripButton>(form, "ToolStripButtonPlayOp");
            // The first grid row decides which message counts as played, whatever the order of
            // messages.
            string first = (string)grid.Rows[0].Cells["FullPath"].Value;
            string second = messages.Single(m => m != first);

            // Another player: both files are opened, only the first row counts as played.
            Select(grid, messages);
            play.PerformClick();
            // Waits until both files have been opened.
            TestEnvironment.PumpUntil(() => File.Exists(log) && File.ReadAllLines(log).Length == 2);
            Assert.Equal(new[] { first, second }.OrderBy(f => f), File.ReadAllLines(log).OrderBy(f => f));
            Assert.Equal(1, Record(first)[1]);
            Assert.Equal(0, Record(second)[1]);

            // Windows Media Player plays them all, so every row is marked played.
            using (var command = Registry.ClassesRoot.CreateSubKey(@"VMMAP.Test.AAC\shell\open\command"))
            using (var aac = Registry.ClassesRoot.CreateSubKey(".aac"))
            {
                // The ProgID's open command names Windows Media Player's executable, and .aac is
                // pointed at that ProgID.
                command.SetValue("", "\"C:\\Program Files\\Windows Media Player\\wmplayer.exe\" /Open \"%L\"");
                aac.SetValue("", "VMMAP.Test.AAC");
            }
            Select(grid, messages);
            play.PerformClick();
            // Checked right after the click: the second row is already marked played.
            Assert.Equal(1, Record(second)[1]);
            // Both files are opened again, four lines in all.
            TestEnvironment.PumpUntil(() => File.ReadAllLines(log).Length == 4);
            form.Close();

            // A selection of system responses that takes in an empty slot plays the filled one.
            using var responses = ShowMainForm(folder, "システム応答メッセージ", "システム応答メッセージ");
            var slots = Field<DataGridView>(responses, "DataGridViewVoiceDataList");
            slots.ClearSelection();
            slots.Rows[0].Selected = slots.Rows[1].Selected = true;
            Field<ToolStripButton>(responses, "ToolStripButtonPlayOp").PerformClick();
            TestEnvironment.PumpUntil(() => File.ReadAllLines(log).Length == 5);
            // Only row 0's file is opened, as the fifth line.
            Assert.Equal((string)slots.Rows[0].Cells["FullPath"].Value, File.ReadAllLines(log)[4]);
            responses.Close();
        }
        finally
        {
            // Restores PATH and removes both registry keys even when a check fails.
            Environment.SetEnvironmentVariable("PATH", path);
            Registry.ClassesRoot.DeleteSubKeyTree(".aac", false);
            Registry.ClassesRoot.DeleteSubKeyTree("VMMAP.Test.AAC", false);
        }
    }

    [Fact]
    public void SaveCopiesTheChosenVoiceFilesAndFailsWhenNothingIsDownloaded()
    {
        CreateDownloadFolder(out string[] messages);
        string target = TestEnvironment.NewFolder("save");
        using (var save = new SaveSpecifiedFolder())
        {
            Assert.True(save.PreCheck(SaveSpecifiedFolder.MessageType.Voice, messages.ToList()));
            save.SaveFileToSpecifiedFolder(SaveSpecifiedFolder.MessageType.Voice, messages.ToList(), target);
            TestEnvironment.PumpUntil(() => !save.IsRunning);
            // Both voice files land in target under their own names, and the run reports a single
            // Complete.
            Assert.Equal(messages.Select(Path.GetFileName).OrderBy(n => n), Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(SaveSpecifiedFolder.ExecuteStatus.Complete, Assert.Single(save.ExecuteResultList));
        }

        // Saving into the message's own box leaves its voice as it was.
        byte[] voice = File.ReadAllBytes(messages[0]);
        using (var save = new SaveSpecifiedFolder())
        {
            Assert.True(save.PreCheck(SaveSpecifiedFolder.MessageType.Voice, new List<string> { messages[0] }));
            save.SaveFileToSpecifiedFolder(SaveSpecifiedFolder.MessageType.Voice, new List<string> { messages[0] }, Path.GetDirectoryName(messages[0]));
            TestEnvironment.PumpUntil(() => !save.IsRunning);
            // The voice bytes are unchanged after saving into the message's own folder.
            Assert.Equal(voice, File.ReadAllBytes(messages[0]));
        }

        string infoOnly = TestEnvironment.AddMessage(Path.GetDirectoryName(messages[0]), "20240117080000_Wed_01_00003", "01", "0229990000", "2024/01/17 08:00:00", down: 0);
        string empty = TestEnvironment.NewFolder("save");
        using (var save = new SaveSpecifiedFolder())
        {
            // PreCheck accepts a record without its voice; the run then copies nothing and reports
            // ErrorNotDownloaded.
            Assert.True(save.PreCheck(SaveSpecifiedFolder.MessageType.Voice, new List<string> { infoOnly }));
            save.SaveFileToSpecifiedFolder(SaveSpecifiedFolder.MessageType.Voice, new List<string> { infoOnly }, empty);
            TestEnvironment.PumpUntil(() => !save.IsRunning);
            Assert.Empty(Directory.GetFiles(empty));
            Assert.Equal(SaveSpecifiedFolder.ExecuteStatus.ErrorNotDownloaded, Assert.Single(save.ExecuteResultList));
        }
    }

    [Fact]
    public void CopyFromTheMenuLeavesTheSourceAndMoveRemovesIt()
    {
        string folder = CreateDownloadFolder(out string[] messages);
        using var form = ShowMainForm(folder);
        var grid = Field<DataGridView>(form, "DataGridViewVoiceDataList");
        // Answers the confirmation with Yes and the result with OK.
        using var answer = new System.Windows.Forms.Timer { Interval = 100 };
        // Every 100 ms, clicks Yes or OK on each open MessageBoxForm, so the confirmation and
        // result boxes raised by the menu clicks do not block.
        answer.Tick += (s, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                box.Controls.OfType<Button>().First(b => b.Text == "Yes" || b.Text == "OK").PerformClick();
            }
        };
        answer.Start();
        // Finds the drop-down entry whose CopyMoveBoxInfo tag names the box.
        ToolStripItem BoxItem(string menu, string box) =>
            Field<ToolStripMenuItem>(form, menu).DropDownItems.Cast<ToolStripItem>().Single(i => ((DisplayMessage.CopyMoveBoxInfo)i.Tag).BoxName == box);

        Select(grid, messages[0]);
        // Copy into extension box 101: both files appear there, and the source files stay.
        BoxItem("ToolStripMenuItemCopyExtensionBox", "101").PerformClick();
        string copied = Path.Combine(folder, "naisen", "101", Path.GetFileName(messages[0]));
        Assert.True(File.Exists(copied) && File.Exists(Path.ChangeExtension(copied, ".vminf")));
        Assert.True(File.Exists(messages[0]) && File.Exists(Path.ChangeExtension(messages[0], ".vminf")));

        Select(grid, messages[1]);
        // Move into answering-machine box 02: the files appear there and are gone from box 01.
        BoxItem("ToolStripMenuItemMoveAnsweringMachineBox", "02").PerformClick();
        string moved = Path.Combine(folder, "rusuroku", "02", Path.GetFileName(messages[1]));
        Assert.True(File.Exists(moved) && File.Exists(Path.ChangeExtension(moved, ".vminf")));
        Assert.False(File.Exists(messages[1]) || File.Exists(Path.ChangeExtension(messages[1], ".vminf")));
        // Stopping the timer leaves the dialogs that follow to Answering.
        answer.Stop();

        // The copy rebuilt the box tree; changing the box names afterwards still works.
        Assert.Equal(3, Answering(() => ((ToolStripMenuItem)Field<ContextMenuStrip>(form, "ContextSelectBox").Items["ChangeBoxName"]).PerformClick(),
            dialog => Field<Button>(dialog, "ButtonOK").PerformClick(), Reply(DialogResult.Yes), Reply(DialogResult.OK)).Count);
        form.Close();
    }

    /// <summary>Copies (or moves) the messages into the folder as the main form does: each overwrite prompt gets the next answer (null: Cancel in the progress window).</summary>
    private static CopyMessageData CopyTo(bool copyFlag, string target, List<string> messages, params Answer?[] answers)
    {
        var copy = new CopyMessageData();
        // Each overwrite prompt takes the next queued answer.
        var next = new Queue<Answer?>(answers);
        Assert.True(copy.PreCheck(copyFlag, messages));
        copy.CopyFileToSpecifiedFolder(copyFlag, messages, target);
        TestEnvironment.PumpUntil(() =>
        {
            // Checked on every pump turn; once CancelInstruction is set, no more answers are
            // taken.
            if (copy.DisplayOverwrite && !copy.CancelInstruction)
            {
                // Dequeue throws when the run asks more often than answers were given, so each
                // call lists one answer per expected prompt.
                Answer? answer = next.Dequeue();
                if (answer == null)
                {
                    copy.CancelInstruction = true;
                }
                else
                {
                    copy.SelectOverwriteType = answer.Value;
                    // Clearing DisplayOverwrite after setting the answer lets the job go on.
                    copy.DisplayOverwrite = false;
                }
            }
            return !copy.IsRunning;
        });
        // The caller disposes the returned job.
        return copy;
    }

    [Fact]
    public void CopyOverEarlierCopiesOverwritesOnlyWhatItMayAndReportsWhatItCouldNot()
    {
        string folder = CreateDownloadFolder(out string[] messages);
        string target = TestEnvironment.NewFolder("copy");
        foreach (string message in messages)
        {
            // Each target record has the same name as a source message but a different number and
            // date, so an overwrite can be seen.
            TestEnvironment.AddMessage(target, Path.GetFileNameWithoutExtension(message), "01", "0999999999", "2023/12/01 08:00:00");
        }
        string[] copies = messages.Select(m => Path.Combine(target, Path.GetFileName(m))).ToArray();
        byte[] earlier = Record(copies[1]);

        // Yes for the first message, then Cancel in the progress window while the second one asks.
        using (var copy = CopyTo(true, target, messages.ToList(), Answer.Yes, null))
        {
            // copies[0] now matches its source, and copies[1] keeps its earlier bytes.
            Assert.Equal(Record(messages[0]), Record(copies[0]));
            Assert.Equal(earlier, Record(copies[1]));
        }

        // Yes, but the record there is in use: the copy is not reported as complete.
        using (File.Open(Path.ChangeExtension(copies[1], ".vminf"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
        using (var copy = CopyTo(true, target, new List<string> { messages[1] }, Answer.Yes))
        {
            Assert.DoesNotContain(CopyMessageData.ExecuteStatus.Complete, copy.ExecuteResultList);
        }

        // Cancel in the overwrite dialog ends the run as a cancel does: no completion is reported.
        using (var owner = new Form())
        using (var copy = CopyTo(true, target, messages.ToList(), Answer.Cancel))
        {
            // After a cancel in the overwrite dialog, ShowResultDisplay shows no dialog at all.
            Assert.Empty(TestEnvironment.Answering(() => copy.ShowResultDisplay(owner, true)));
        }

        // A copy into the message's own box leaves its files as they were and is reported as not copied.
        byte[] recordBefore = Record(messages[0]), voiceBefore = File.ReadAllBytes(messages[0]);
        using (var copy = CopyTo(true, Path.GetDirectoryName(messages[0]), new List<string> { messages[0] }, Answer.Yes, Answer.No))
        {
            Assert.Equal(recordBefore, Record(messages[0]));
            Assert.Equal(voiceBefore, File.ReadAllBytes(messages[0]));
            // The files stay as they were, and the single result is ErrorNotDownload.
            Assert.Equal(CopyMessageData.ExecuteStatus.ErrorNotDownload, Assert.Single(copy.ExecuteResultList));
        }

        // A move into R01 of a message that it already holds (すべて上書き) and of one of its own leaves the latter there.
        string fromR02 = Path.Combine(folder, "rusuroku", "02", "20240201120000_Thu_02_00001.aac");
        // Gives R01 a record with the same name as the one in R02, so the move prompts for it.
        TestEnvironment.AddMessage(Path.GetDirectoryName(messages[0]), Path.GetFileNameWithoutExtension(fromR02), "01", "0999999999", "2023/12/01 08:00:00");
        using (CopyTo(false, Path.GetDirectoryName(messages[0]), new List<string> { fromR02, messages[0] }, Answer.OverwriteAll, Answer.Yes))
        {
            Assert.Equal(recordBefore, Record(messages[0]));
            Assert.Equal(voiceBefore, File.ReadAllBytes(messages[0]));
        }

        // A voice file larger than the free space: the voice file already there stays.
        using (var voice = File.OpenWrite(messages[0]))
        {
            // 1L << 43 sets the voice length to 8,796,093,022,208 bytes (8 TiB).
            voice.SetLength(1L << 43);
        }
        using (var copy = CopyTo(true, target, new List<string> { messages[0] }, Answer.Yes))
        {
            Assert.Equal(CopyMessageData.ExecuteStatus.ErrorOutOfDiskSpace, Assert.Single(copy.ExecuteResultList));
            // The single result is ErrorOutOfDiskSpace, and the earlier copy in target is not
            // removed.
            Assert.True(File.Exists(copies[0]));
        }
    }

    [Fact]
    public void ExportWritesTheVisibleColumnsInDisplayOrderAndOneLinePerListedMessage()
    {
        string folder = CreateDownloadFolder(out _);
        var disp = TestEnvironment.Ini().disp;
        // Copies of the column lists, put back in finally after the grid columns are reordered and
        // hidden.
        var colum = disp.colum.ToList();
        var delColum = disp.delColum.ToList();
        try
        {
            using var form = ShowMainForm(folder);
            var grid = Field<DataGridView>(form, "DataGridViewVoiceDataList");
            // Moving PartnerNumber to the front and hiding Length make display order and column
            // index differ.
            grid.Columns["PartnerNumber"].DisplayIndex = 0;
            grid.Columns["Length"].Visible = false;

            // The columns and rows as SelectExportListFile hands them over.
            var columns = grid.Columns.Cast<DataGridViewColumn>()
                .Select(c => new ExportListCsv.CsvColumn { Index = c.DisplayIndex, Name = c.Name, Text = c.HeaderText, Visible = c.Visible })
                .OrderBy(c => c.Index);
            // Only visible rows are exported, one line each.
            var rows = grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).ToList();
            string csv = Path.Combine(TestEnvironment.NewFolder("export"), "list.csv");
            ExportListCsv.Instance.ExportCsv(csv, rows, columns);
            TestEnvironment.PumpUntil(() => !ExportListCsv.Instance.IsRunning);

            var visible = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            string[] lines = File.ReadAllText(csv, Encoding.GetEncoding(932)).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // The header holds the visible columns' header texts in display order; the next check
            // shows this differs from index order.
            Assert.Equal(string.Join(",", visible.Select(c => c.HeaderText)), lines[0]);
            Assert.NotEqual(string.Join(",", visible.OrderBy(c => c.Index).Select(c => c.HeaderText)), lines[0]);
            // The hidden Length column's header is absent.
            Assert.DoesNotContain("長さ", lines[0]);
            int number = visible.FindIndex(c => c.Name == "PartnerNumber");
            // Each line's PartnerNumber field sits at that column's place among the visible
            // columns and matches its row.
            Assert.Equal(rows.Select(r => (string)r.Cells["PartnerNumber"].Value), lines.Skip(1).Select(l => l.Split(',')[number]));
            // The first message's Status field is exported as 1.
            Assert.Equal("1", lines[1].Split(',')[visible.FindIndex(c => c.Name == "Status")]);
            form.Close();
        }
        finally
        {
            // Puts the display column settings back even when a check fails.
            disp.colum = colum;
            disp.delColum = delColum;
        }
    }
}
