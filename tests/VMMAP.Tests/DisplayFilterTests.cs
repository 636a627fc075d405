/*
 * Checks how the main window's message list is narrowed: the filter dialog with date,
 * partner-number and mark conditions, the undownloaded-only and unplayed-only toggles, cancelling
 * a filter, and hiding and showing a column. ShowBox01 opens the window on answering-machine box
 * 01, named 営業, selected through boxKind and boxName. The filter dialog and message windows block
 * PerformClick until they close, so WhenShown queues each step on a WinForms timer that polls
 * Application.OpenForms. The step then runs inside the modal loop, and the test code after
 * PerformClick runs only after the dialog has closed.
 */
using static VMMAP.Tests.TestEnvironment;
using System.Reflection;
using VMMAP.Library;

namespace VMMAP.Tests;

public class DisplayFilterTests
{
    /// <summary>
    /// Flags for the private field of the message window, read below.
    /// </summary>
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    private static MainForm ShowBox01(Action<string> addMessages)
    {
        var ini = TestEnvironment.Ini();
        string folder = TestEnvironment.NewFolder("filter");
        string box01 = Path.Combine(folder, "rusuroku", "01");
        addMessages(box01);
        new FileManager().WriteBoxName(box01, "営業");
        ini.disp.selFolder[0] = folder;
        ini.folder.folder = Path.GetDirectoryName(folder);
        ini.disp.boxKind = "留守録ボックス";
        // Selects the box shown at start; R01(営業) matches the name written just above.
        ini.disp.boxName = "R01(営業)";
        var form = new MainForm();
        form.Show();
        TestEnvironment.PumpUntil(() => form.AfterFormShown);
        return form;
    }

    private static string[] VisibleNumbers(MainForm form) =>
        Field<DataGridView>(form, "DataGridViewVoiceDataList").Rows.Cast<DataGridViewRow>()
            .Where(r => r.Visible).Select(r => (string)r.Cells["PartnerNumber"].Value).OrderBy(n => n).ToArray();

    /// <summary>Runs the step on the UI thread once a window that matches is shown (modal windows block the caller).</summary>
    private static void WhenShown(Func<Form, bool> match, Action<Form> step)
    {
        // Polls every 50 ms on the UI thread, so it still fires inside the modal loop of a dialog
        // opened by PerformClick.
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
            if (shown != null)
            {
                // Disposed before the step runs, so the step runs only once even if it opens
                // another modal window, inside which the timer would otherwise tick again.
                timer.Dispose();
                step(shown);
            }
        };
        timer.Start();
    }

    [Fact]
    public void FilterDialogShowsMatchingRowsReopensWithItAndRefusesFromAfterTo()
    {
        using var form = ShowBox01(box =>
        {
            TestEnvironment.AddMessage(box, "20240115103000_Mon_01_00001", "01", "0312345678", "2024/01/15 10:30:00");
            TestEnvironment.AddMessage(box, "20240116090500_Tue_01_00002", "01", "0451112222", "2024/01/16 09:05:00");
            TestEnvironment.AddMessage(box, "20240117080000_Wed_01_00003", "01", "0315550000", "2024/01/17 08:00:00");
            TestEnvironment.AddMessage(box, "20240125170000_Thu_01_00004", "01", "0312220000", "2024/01/25 17:00:00");
        });
        // Set by the nested WhenShown when the error message appears.
        string refusal = null;
        WhenShown(f => f is FilterSettingForm, dialog =>
        {
            Field<CheckBox>(dialog, "CheckBoxDate").Checked = true;
            Field<DateTimePicker>(dialog, "DateTimePickerFrom").Value = new DateTime(2024, 1, 20);
            // From is after To: 20 January against 16 January.
            Field<DateTimePicker>(dialog, "DateTimePickerTo").Value = new DateTime(2024, 1, 16);
            WhenShown(f => f.GetType().Name == "MessageBoxForm", box =>
            {
                // The message window's text is read from its private msgbox_text field.
                refusal = (string)box.GetType().GetField("msgbox_text", Private).GetValue(box);
                box.Close();
            });
            Field<Button>(dialog, "ButtonOK").PerformClick();
            // After the refusal, the filter dialog is still open.
            Assert.True(dialog.Visible);

            // 相手番号は前方一致（"031" は 031 で始まる番号すべて）
            Field<DateTimePicker>(dialog, "DateTimePickerFrom").Value = new DateTime(2024, 1, 15);
            Field<DateTimePicker>(dialog, "DateTimePickerTo").Value = new DateTime(2024, 1, 20);
            Field<CheckBox>(dialog, "CheckBoxPartnerNumber").Checked = true;
            Field<TextBox>(dialog, "TextBoxPartnerNumber").Text = "031";
            // Applies 15 to 20 January plus the partner-number prefix 031, and closes the dialog.
            Field<Button>(dialog, "ButtonOK").PerformClick();
        });
        // PerformClick returns only after the dialog has closed, so the assertions below see its
        // result.
        Field<ToolStripMenuItem>(form, "ToolStripMenuItemFilterSetting").PerformClick();
        Assert.Equal("日付の入力に誤りがあります。", refusal);
        // 0451112222 fails the prefix, and 0312220000, dated 25 January, falls outside the dates,
        // which leaves these two.
        Assert.Equal(new[] { "0312345678", "0315550000" }, VisibleNumbers(form));

        // 再度開くと適用中の条件が表示される。キャンセルでは一覧は変わらない
        string shownNumber = null;
        WhenShown(f => f is FilterSettingForm, dialog =>
        {
            // The reopened dialog shows the applied number.
            shownNumber = Field<TextBox>(dialog, "TextBoxPartnerNumber").Text;
            Field<Button>(dialog, "ButtonCancel").PerformClick();
        });
        Field<ToolStripMenuItem>(form, "ToolStripMenuItemFilterSettingDsp").PerformClick();
        Assert.Equal("031", shownNumber);
        // Cancel leaves the same two rows.
        Assert.Equal(new[] { "0312345678", "0315550000" }, VisibleNumbers(form));
        form.Close();
    }

    [Fact]
    public void OnlyTogglesStayAppliedOnRefreshCancelShowsAllRowsAndAFilterFollowsAnother()
    {
        using var form = ShowBox01(box =>
        {
            // down, played and mark are set per message: 0311111111 has down 2 and played 0;
            // 0322222222 has down 1, played 1 and mark 1; 0333333333 has down 0 and played 0.
            TestEnvironment.AddMessage(box, "20240115103000_Mon_01_00001", "01", "0311111111", "2024/01/15 10:30:00", down: 2, played: 0);
            TestEnvironment.AddMessage(box, "20240116090500_Tue_01_00002", "01", "0322222222", "2024/01/16 09:05:00", down: 1, played: 1, mark: 1);
            TestEnvironment.AddMessage(box, "20240117080000_Wed_01_00003", "01", "0333333333", "2024/01/17 08:00:00", down: 0, played: 0);
        });
        var undownloaded = Field<ToolStripMenuItem>(form, "ToolStripMenuItemUndownloadedOnly");
        var undownloadedDsp = Field<ToolStripMenuItem>(form, "ToolStripMenuItemFilterUndownloadedOnlyDsp");
        var unplayed = Field<ToolStripMenuItem>(form, "ToolStripMenuItemUnplayedOnly");
        var unplayedDsp = Field<ToolStripMenuItem>(form, "ToolStripMenuItemFilterUnplayedOnlyDsp");

        undownloadedDsp.PerformClick();
        // Only down 0 counts as undownloaded here, so 0311111111, with down 2, is hidden as well.
        Assert.Equal(new[] { "0333333333" }, VisibleNumbers(form));
        // The menu-bar item and the context item carry the same check.
        Assert.True(undownloaded.Checked && undownloadedDsp.Checked);

        unplayed.PerformClick();
        // Turning unplayed-only on turns undownloaded-only off; the two rows with played 0 are
        // shown.
        Assert.Equal(new[] { "0311111111", "0333333333" }, VisibleNumbers(form));
        Assert.False(undownloaded.Checked || undownloadedDsp.Checked);
        Assert.True(unplayed.Checked && unplayedDsp.Checked);

        // 最新に更新で一覧を作り直しても絞り込みは残る
        form.UpdateCurrentViewByAd();
        // UpdateCurrentViewByAd rebuilds the list, and the unplayed filter still applies.
        Assert.Equal(new[] { "0311111111", "0333333333" }, VisibleNumbers(form));

        Field<ToolStripMenuItem>(form, "ToolStripMenuItemFilterCancellationDsp").PerformClick();
        // Cancelling shows all three rows and unchecks both items.
        Assert.Equal(new[] { "0311111111", "0322222222", "0333333333" }, VisibleNumbers(form));
        Assert.False(unplayed.Checked || unplayedDsp.Checked);

        // マーク あり, then マーク なし: the second filter hides the row the first one left current
        foreach (bool marked in new[] { true, false })
        {
            WhenShown(f => f is FilterSettingForm, dialog =>
            {
                Field<CheckBox>(dialog, "CheckBoxMark").Checked = true;
                Field<RadioButton>(dialog, marked ? "RadioButtonMarkYes" : "RadioButtonMarkNo").Checked = true;
                Field<Button>(dialog, "ButtonOK").PerformClick();
            });
            // The dialog is applied twice: first with mark yes, then with mark no.
            Field<ToolStripMenuItem>(form, "ToolStripMenuItemFilterSetting").PerformClick();
        }
        // Mark yes alone would leave 0322222222. The second filter, mark no, is applied to all
        // rows rather than to that result, so it shows the two unmarked rows.
        Assert.Equal(new[] { "0311111111", "0333333333" }, VisibleNumbers(form));
        form.Close();
    }

    [Fact]
    public void SetDisplayItemsHidesAColumnAndShowsItAgain()
    {
        using var form = ShowBox01(box => TestEnvironment.AddMessage(box, "20240115103000_Mon_01_00001", "01", "0312345678", "2024/01/15 10:30:00"));
        var grid = Field<DataGridView>(form, "DataGridViewVoiceDataList");
        var disp = TestEnvironment.Ini().disp;
        ToolStripMenuItem PartnerName()
        {
            var menu = Field<ContextMenuStrip>(form, "ContextRecordingInformationRc");
            // The menu is opened and closed before each look; the 相手名 entry is then found by its
            // text under ContextRcSetDisplayItems.
            menu.Show(grid, 0, 0);
            menu.Close();
            return Field<ToolStripMenuItem>(form, "ContextRcSetDisplayItems").DropDownItems.Cast<ToolStripMenuItem>().Single(i => i.Text == "相手名");
        }

        Assert.True(PartnerName().Checked);
        PartnerName().PerformClick();
        Assert.False(grid.Columns["PartnerName"].Visible);
        // The column name 相手名称 moves from colum to delColum in the display settings.
        Assert.True(disp.delColum.Contains("相手名称") && !disp.colum.Contains("相手名称"));
        Assert.False(PartnerName().Checked);
        PartnerName().PerformClick();
        Assert.True(grid.Columns["PartnerName"].Visible);
        // Clicking again moves it back, and the column is shown.
        Assert.True(disp.colum.Contains("相手名称") && !disp.delColum.Contains("相手名称"));
        form.Close();
    }
}
