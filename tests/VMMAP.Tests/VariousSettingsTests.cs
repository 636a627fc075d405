/*
 * Opens MainForm on a fresh download folder and drives the settings dialog through Answering,
 * setting controls by private field name and pressing OK. Box settings are checked through Saved,
 * which yields 99 when no value is found. The remaining settings are checked only after
 * SetIniFileWriteAll. Dispose stops always-download, logs out and resets every setting these tests
 * change on the shared singleton.
 */
using static VMMAP.Tests.TestEnvironment;
using System.Reflection;
using VMMAP.Comm;
using VMMAP.Library;
using VMMAP.Models;

namespace VMMAP.Tests;

/// <summary>The settings dialog (ファイル → 各種設定...): auto-delete boxes, always-download, automatic backup.</summary>
public class VariousSettingsTests : IDisposable
{
    private readonly VmmApIniFileData ini = TestEnvironment.Ini();

    /// <summary>Opens the main form on a download folder with boxes rusuroku/01, 02 and naisen/101.</summary>
    private MainForm Open()
    {
        string folder = TestEnvironment.NewFolder("download");
        TestEnvironment.AddMessage(Path.Combine(folder, "rusuroku", "01"), "20240115103000_Mon_01_00001", "01", "0312345678", "2024/01/15 10:30:00");
        TestEnvironment.AddMessage(Path.Combine(folder, "rusuroku", "02"), "20240201120000_Thu_02_00001", "02", "0529998888", "2024/02/01 12:00:00");
        TestEnvironment.AddMessage(Path.Combine(folder, "naisen", "101"), "20240115110000_Mon_101_0001", "101", "201", "2024/01/15 11:00:00");
        ini.disp.selFolder[0] = folder;
        ini.folder.folder = Path.GetDirectoryName(folder);
        ini.disp.boxKind = "";
        ini.disp.boxName = "";
        var form = new MainForm();
        form.Show();
        TestEnvironment.PumpUntil(() => form.AfterFormShown);
        return form;
    }

    /// <summary>
    /// 99 is the default passed to GetIniValue, so a result of 99 means no value was found for that
    /// key.
    /// </summary>
    private uint Saved(string section, string key) => ini.GetIniValue(section, key, 99);

    public void Dispose()
    {
        // 途中で失敗しても後のテストに常時ダウンロードとログインを残さない
        AlwaysDownload.Instance.Stop();
        // After Stop, pumps until the run status reports Stop, so downloading has ended before the
        // logout.
        TestEnvironment.PumpUntil(() => AlwaysDownload.Instance.GetRunStatus() == AlwaysDownload.RunningStatus.Stop);
        FtpManager.instance().FtpLogout(true);
        CommonData.Instance.LoginStatus = false;
        ini.rusuroku.boxes.Clear();
        ini.naisen.boxes.Clear();
        ini.download.always = false;
        ini.download.maxCount = 1;
        ini.folder.folderAlways = "";
        ini.disp.dsp_data.folderNameAlways = "";
        ini.backup.hindo = 0;
        ini.backup.hi = 1;
        ini.backup.jikokuhh = 0;
        ini.backup.jikokumm = 0;
        ini.backup.timing = 0;
        ini.backup.yoteibi = "";
        AutoBackup.Instance.BakUpTmRun = false;
        CommonData.Instance.autoBackupTimer.StopTimer();
    }

    [Fact]
    public void OkWritesTheAutoDeleteBoxesAlwaysDownloadAndBackupScheduleAfterTheDeleteQuestion()
    {
        using var form = Open();
        // always starts true and the dialog turns it off, so the file later shows 0.
        ini.download.always = true;
        bool stayedOnNo = false, dailyRefused = false;
        uint savedOnNo = 0;
        var seen = Answering(() => Field<ToolStripMenuItem>(form, "ToolStripMenuItemVariousSettings").PerformClick(),
            dialog =>
            {
                // Checks box 01 and the first extension box and leaves 02 unchecked, giving saved
                // values 1, 0, 1.
                Field<ListView>(dialog, "ListViewAnsweringMachineBox").Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "01").Checked = true;
                Field<ListView>(dialog, "ListViewExtensionBox").Items[0].Checked = true;
                Field<CheckBox>(dialog, "CheckBoxAlwaysDownload").Checked = false;
                // These values are read back as HINDO 3, HI 15, JIKOKUHH 21 and JIKOKUMM 45, so
                // day index 14 is stored as 15.
                Field<ComboBox>(dialog, "ComboBoxBakHindo").SelectedIndex = 3;
                Field<ComboBox>(dialog, "ComboBoxBakDd").SelectedIndex = 14;
                Field<DateTimePicker>(dialog, "DateTimePickerBakTime").Value = DateTime.Today.AddHours(21).AddMinutes(45);
                // 毎月のバックアップでは日ごとのフォルダは選べない
                var timing = Field<ComboBox>(dialog, "ComboBoxBakTiming");
                // Timing 3 is refused and the box returns to index 0, which dailyRefused records.
                // Index 2 is then chosen and saved as TIMING 2.
                timing.SelectedIndex = 3;
                dailyRefused = timing.SelectedIndex == 0;
                timing.SelectedIndex = 2;

                // 自動削除の確認に「いいえ」なら画面に残り、何も保存しない
                Field<Button>(dialog, "ButtonOK").PerformClick();
                stayedOnNo = dialog.Visible;
                // Reads box 01 right after the first OK was answered No; it must still be 99.
                savedOnNo = Saved("rusuroku", "01");
                // The second OK is answered Yes, so seen holds the settings dialog followed by the
                // two questions: three entries.
                Field<Button>(dialog, "ButtonOK").PerformClick();
            },
            Reply(DialogResult.No), Reply(DialogResult.Yes));

        Assert.Equal(3, seen.Count);
        Assert.StartsWith("自動削除の確認|", seen[1]);
        Assert.True(stayedOnNo);
        Assert.Equal(99u, savedOnNo);
        Assert.True(dailyRefused);
        Assert.Equal(new uint[] { 1, 0, 1 }, new[] { Saved("rusuroku", "01"), Saved("rusuroku", "02"), Saved("naisen", "101") });
        // The other settings reach the file when the program writes them all at exit.
        ini.SetIniFileWriteAll();
        Assert.Equal(0u, Saved("Download", "Always"));
        Assert.Equal(new uint[] { 3, 15, 21, 45, 2 },
            new[] { Saved("BACKUP", "HINDO"), Saved("BACKUP", "HI"), Saved("BACKUP", "JIKOKUHH"), Saved("BACKUP", "JIKOKUMM"), Saved("BACKUP", "TIMING") });
        form.Close();
    }

    [Fact]
    public void TurningAlwaysDownloadOnLogsInAndDownloadsThatFolder()
    {
        using var unit = new StandInUnit("127.0.0.7");
        unit.UseForLogin();
        using var form = Open();
        string always = TestEnvironment.NewFolder("always");
        // A folder whose name starts with BK_ is rejected with an error dialog answered OK, and
        // the settings dialog stays open.
        string forbidden = TestEnvironment.NewFolder("BK_");
        bool stayedOnForbidden = false;
        var seen = Answering(() => Field<ToolStripMenuItem>(form, "ToolStripMenuItemVariousSettings").PerformClick(),
            dialog =>
            {
                Field<CheckBox>(dialog, "CheckBoxAlwaysDownload").Checked = true;
                // Index 1 of the upper limit is saved as MaxCount 2.
                Field<ComboBox>(dialog, "ComboBoxUpperLimit").SelectedIndex = 1;
                Field<TextBox>(dialog, "TextBoxAlwaysDownloadFolder").Text = forbidden;
                Field<Button>(dialog, "ButtonOK").PerformClick();
                stayedOnForbidden = dialog.Visible;
                Field<TextBox>(dialog, "TextBoxAlwaysDownloadFolder").Text = always;
                Field<Button>(dialog, "ButtonOK").PerformClick();
            },
            Reply(DialogResult.OK),
            login => Field<Button>(login, "ButtonLogin").PerformClick());

        Assert.Equal(3, seen.Count);
        Assert.Equal("エラー|「DL_」「BK_」で始まる名前のフォルダはダウンロード先に指定できません。", seen[1]);
        Assert.True(stayedOnForbidden);
        Assert.True(CommonData.Instance.LoginStatus);
        // After login, rusuroku/01 in the always folder holds two records, one more than the local
        // download folder has for that box.
        Assert.Equal(new[] { "20240115103000_Mon_01_00001.vminf", "20240116090500_Tue_01_00002.vminf" },
            Directory.GetFiles(Path.Combine(always, "rusuroku", "01"), "*.vminf").Select(Path.GetFileName).OrderBy(n => n));
        ini.SetIniFileWriteAll();
        Assert.Equal(1u, Saved("Download", "Always"));
        Assert.Equal(2u, Saved("Download", "MaxCount"));
        // The always folder is stored in two parts: its parent with a trailing backslash under
        // FOLDER_ALWAYS, and its own name under FOLDERNAME_ALWAYS.
        Assert.Equal(Path.GetDirectoryName(always) + "\\", ini.GetIniValue("FOLDER", "FOLDER_ALWAYS", ""));
        Assert.Equal(Path.GetFileName(always), ini.GetIniValue("DISP", "FOLDERNAME_ALWAYS", ""));
        form.Close();
    }
}
