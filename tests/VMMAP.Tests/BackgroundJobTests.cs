using System.Reflection;
using VMMAP.Comm;
using VMMAP.Library;
using VMMAP.Models;

namespace VMMAP.Tests;

public class BackgroundJobTests
{
    [Fact]
    public void ADueBackupBringsTheUnitIntoTheDatedBackupFolder()
    {
        using var unit = new StandInUnit();
        unit.UseForLogin();
        var ini = TestEnvironment.Ini();
        string root = TestEnvironment.NewFolder("backup");
        ini.folder.folder = root;
        ini.backup.hindo = 1;
        ini.backup.timing = 2;
        ini.backup.jikokuhh = 3;
        // yoteibi is set one minute in the past, in the yyyy/MM/dd HH:mm form that DateTime.Parse
        // reads back below, so the backup is already due when it is run.
        ini.backup.yoteibi = DateTime.Now.AddMinutes(-1).ToString("yyyy/MM/dd HH:mm");
        try
        {
            // Called directly on the test thread with a null argument; the assertions right after
            // it treat the copy as finished once it returns.
            AutoBackup.Instance.RunAutoBackup(null);

            // The backup folder is BK_ plus today's date, e.g. BK_20240117 for a run on 17 January
            // 2024.
            string backup = Path.Combine(root, "BK_" + DateTime.Now.ToString("yyyyMMdd"));
            // Six recordings in all, counted recursively under rusuroku and naisen together
            // because they sit in per-box subfolders; outou below is counted without subfolders.
            Assert.Equal(6, Directory.GetFiles(Path.Combine(backup, "rusuroku"), "*.aac", SearchOption.AllDirectories).Length
                + Directory.GetFiles(Path.Combine(backup, "naisen"), "*.aac", SearchOption.AllDirectories).Length);
            Assert.True(File.Exists(Path.Combine(backup, "naisen", "101", "20240117083000_Wed_101_0002.vminf")));
            Assert.Equal(3, Directory.GetFiles(Path.Combine(backup, "outou"), "*.aac").Length);
            // zenkaika is 0 after a successful run.
            Assert.Equal(0, ini.backup.zenkaika);
            // The next daily run is the first 03:00 after now: today before 03:00, else tomorrow.
            DateTime next = DateTime.Parse(ini.backup.yoteibi);
            // The second argument puts the stored yoteibi in the failure message.
            Assert.True(next > DateTime.Now && next <= DateTime.Now.AddDays(1) && next.TimeOfDay == TimeSpan.FromHours(3), ini.backup.yoteibi);
            // The backup leaves the program logged out.
            Assert.False(CommonData.Instance.LoginStatus);

            // The next one, after a failed one, finds nothing new and is reported as done.
            ini.backup.zenkaika = 1;
            // yoteibi has to be made due again, because the first run moved it on to the next
            // 03:00.
            ini.backup.yoteibi = DateTime.Now.AddMinutes(-1).ToString("yyyy/MM/dd HH:mm");
            AutoBackup.Instance.RunAutoBackup(null);
            Assert.Equal(0, ini.backup.zenkaika);
        }
        finally
        {
            // hindo goes back to 0 even when an assertion failed; the other backup settings stay
            // as the test left them.
            ini.backup.hindo = 0;
        }
    }

    /// <summary>Logs in to a stand-in unit and sets the always-download folder (AlwaysBox) with the upper limit setting.</summary>
    private static string AlwaysDownloadTo(int maxCount)
    {
        var ini = TestEnvironment.Ini();
        // The full path is split for the settings below: folderAlways gets the parent folder and
        // folderNameAlways the last part, AlwaysBox.
        string always = Path.Combine(TestEnvironment.NewFolder("always"), "AlwaysBox");
        Directory.CreateDirectory(always);
        ini.download.always = true;
        ini.download.maxCount = maxCount;
        ini.folder.folderAlways = Path.GetDirectoryName(always);
        ini.disp.dsp_data.folderNameAlways = Path.GetFileName(always);
        // FtpLogin must return 0; LoginStatus is then set separately on CommonData.
        Assert.Equal(0, FtpManager.instance().FtpLogin());
        CommonData.Instance.LoginStatus = true;
        return always;
    }

    [Fact]
    public void AlwaysDownloadFillsItsFolderAndStopsWhenTheWindowCloses()
    {
        using var unit = new StandInUnit();
        unit.UseForLogin();
        string always = AlwaysDownloadTo(1);
        // The window shows the folder, so the pass ends by updating the window.
        TestEnvironment.Ini().disp.selFolder[0] = always;
        // As a download cancelled before leaves it.
        CommonData.Instance.CancelFlg = 1;
        // Lets the test fail instead of hang if the closing window never lets the pass end.
        bool stuck = false;
        // Fires once after 120 seconds, since Timeout.Infinite gives no repeat. It marks the test
        // as stuck, sets the private runStatus field to Stop by reflection and clears the exec
        // flag.
        using var watchdog = new System.Threading.Timer(_ =>
        {
            stuck = true;
            typeof(AlwaysDownload).GetField("runStatus", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(AlwaysDownload.Instance, AlwaysDownload.RunningStatus.Stop);
            CommonData.Instance.SetExecFlgTh(false);
        }, null, 120000, Timeout.Infinite);
        try
        {
            using var form = new MainForm();
            // The window is closed while the first pass runs: it waits for the pass.
            Assert.Empty(TestEnvironment.Answering(() =>
            {
                form.Show();
                // Waits, with a limit of 60, until the exec flag shows a pass running, so the
                // close really happens during a pass.
                TestEnvironment.PumpUntil(() => CommonData.Instance.GetExecFlgTh(), 60);
                form.Close();
            }));
            Assert.False(stuck);
            Assert.Equal(3, Directory.GetFiles(Path.Combine(always, "outou"), "*.aac").Length);
            // This needs nine .vminf files in all under the folder: six plus the three subtracted.
            Assert.Equal(6, Directory.GetFiles(always, "*.vminf", SearchOption.AllDirectories).Length - 3);
            // After the window closes, the pass reports Stop.
            Assert.Equal(AlwaysDownload.RunningStatus.Stop, AlwaysDownload.Instance.GetRunStatus());
            Assert.False(CommonData.Instance.LoginStatus);
        }
        finally
        {
            // Undoes what AlwaysDownloadTo turned on, and logs out even if an assertion failed.
            TestEnvironment.Ini().download.always = false;
            CommonData.Instance.LoginStatus = false;
            FtpManager.instance().FtpLogout(true);
        }
    }

    [Fact]
    public void AlwaysDownloadOverItsUpperLimitMovesItsDataAside()
    {
        using var unit = new StandInUnit();
        unit.UseForLogin();
        // The window shows a folder other than AlwaysBox.
        TestEnvironment.Ini().disp.selFolder[0] = TestEnvironment.NewFolder("current");
        // The upper limit here is 3, against the more than 5000 .aac files the folder holds once
        // it is filled below.
        string always = AlwaysDownloadTo(3);
        // As 各種設定 stores the folder.
        TestEnvironment.Ini().folder.folderAlways += "\\";
        string earlier = Path.Combine(always, "rusuroku", "01");
        // An existing box, rusuroku/01, gets a box name and 5000 empty .aac files.
        Directory.CreateDirectory(earlier);
        new FileManager().WriteBoxName(earlier, "営業");
        for (int i = 0; i < 5000; i++)
        {
            File.WriteAllBytes(Path.Combine(earlier, i + ".aac"), new byte[0]);
        }
        // Lets the test fail instead of hang if the move waits for the pass that asked for it.
        bool stuck = false;
        // One-shot after 60 seconds: it records whether a pass is still running at that moment and
        // clears the exec flag.
        using var watchdog = new System.Threading.Timer(_ =>
        {
            stuck = CommonData.Instance.GetExecFlgTh();
            CommonData.Instance.SetExecFlgTh(false);
        }, null, 60000, Timeout.Infinite);
        try
        {
            using var form = new MainForm();
            form.Show();
            // Pumps, with a limit of 120, until exactly one DL_ folder sits beside AlwaysBox and
            // the form is enabled again; the two windows shown along the way are answered with OK.
            var seen = TestEnvironment.Answering(() => TestEnvironment.PumpUntil(() => Directory.GetDirectories(Path.GetDirectoryName(always), "DL_*").Length == 1 && form.Enabled, 120),
                TestEnvironment.Reply(DialogResult.OK), TestEnvironment.Reply(DialogResult.OK));
            Assert.False(stuck);
            Assert.Equal(2, seen.Count);
            // The second entry is the completion message.
            Assert.StartsWith("移動完了|", seen[1]);
            // The folder keeps its box names and system responses.
            Assert.True(File.Exists(Path.Combine(earlier, "inf.ini")));
            Assert.Equal(3, Directory.GetFiles(Path.Combine(always, "outou"), "*.aac").Length);
            string moved = Directory.GetDirectories(Path.GetDirectoryName(always), "DL_*").Single();
            // More than the 5000 empty files went into the moved folder.
            Assert.True(Directory.GetFiles(moved, "*.aac", SearchOption.AllDirectories).Length > 5000);
            // No .aac is left in the earlier box, though the folder itself stays, as its inf.ini
            // shows.
            Assert.Empty(Directory.GetFiles(earlier, "*.aac"));
            form.Close();
        }
        finally
        {
            TestEnvironment.Ini().download.always = false;
            CommonData.Instance.LoginStatus = false;
            FtpManager.instance().FtpLogout(true);
        }
    }

    [Fact]
    public void APassThatBringsAnEmptyBoxItsFirstMessageShowsTheBox()
    {
        using var unit = new StandInUnit();
        unit.UseForLogin();
        string always = AlwaysDownloadTo(1);
        // Every box folder is there already, empty, as a pass leaves a box without messages.
        foreach (string type in new[] { "rusuroku", "naisen" })
        {
            foreach (string box in Directory.GetDirectories(Path.Combine(unit.Data, type)))
            {
                Directory.CreateDirectory(Path.Combine(always, type, Path.GetFileName(box)));
            }
        }
        TestEnvironment.Ini().disp.selFolder[0] = always;
        try
        {
            using var form = new MainForm();
            form.Show();
            var tree = TestEnvironment.Field<TreeView>(form, "TreeViewSelectBox");
            // Before the pass, the answering-machine branch has no nodes, because its folders are
            // empty.
            Assert.Empty(tree.Nodes["留守録ボックス"].Nodes);
            // Waits, with a limit of 60, until all nine .vminf files are there and the pass has
            // ended.
            TestEnvironment.PumpUntil(() => Directory.GetFiles(always, "*.vminf", SearchOption.AllDirectories).Length == 9 && !CommonData.Instance.GetExecFlgTh(), 60);
            // Once the pass has brought the first messages, R01 and R02 appear.
            Assert.Equal(new[] { "R01", "R02" }, tree.Nodes["留守録ボックス"].Nodes.Cast<TreeNode>().Select(n => n.Text));
            form.Close();
        }
        finally
        {
            TestEnvironment.Ini().download.always = false;
            CommonData.Instance.LoginStatus = false;
            FtpManager.instance().FtpLogout(true);
        }
    }

    [Fact]
    public void TheProgramSetsThePlaybackVolumeAndKeepsTheOneFoundAtStart()
    {
        var volume = TestEnvironment.Ini().volume;
        // The device is set to 30 and unmuted before the window exists; the settings then ask for
        // 80 and muted, with change on.
        AudioCtrl.Instance.SetVolume(30);
        AudioCtrl.Instance.SetMute(false);
        volume.change = true;
        volume.volume = 80;
        volume.mute = true;
        try
        {
            // Only building the window is needed; it is never shown.
            using var form = new MainForm();

            // GetVolume and GetMute give the applied setting, while Volume and Mute still hold 30
            // and unmuted, the values from before the window was built.
            Assert.Equal(80, AudioCtrl.Instance.GetVolume());
            Assert.True(AudioCtrl.Instance.GetMute());
            Assert.Equal(30, AudioCtrl.Instance.Volume);
            Assert.False(AudioCtrl.Instance.Mute);
        }
        finally
        {
            volume.change = false;
        }
    }
}
