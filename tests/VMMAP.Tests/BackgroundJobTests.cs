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
        ini.backup.yoteibi = DateTime.Now.AddMinutes(-1).ToString("yyyy/MM/dd HH:mm");
        try
        {
            AutoBackup.Instance.RunAutoBackup(null);

            string backup = Path.Combine(root, "BK_" + DateTime.Now.ToString("yyyyMMdd"));
            Assert.Equal(6, Directory.GetFiles(Path.Combine(backup, "rusuroku"), "*.aac", SearchOption.AllDirectories).Length
                + Directory.GetFiles(Path.Combine(backup, "naisen"), "*.aac", SearchOption.AllDirectories).Length);
            Assert.True(File.Exists(Path.Combine(backup, "naisen", "101", "20240117083000_Wed_101_0002.vminf")));
            Assert.Equal(3, Directory.GetFiles(Path.Combine(backup, "outou"), "*.aac").Length);
            Assert.Equal(0, ini.backup.zenkaika);
            Assert.Equal(DateTime.Now.Date.AddDays(1).AddHours(3), DateTime.Parse(ini.backup.yoteibi));
            Assert.False(CommonData.Instance.LoginStatus);
        }
        finally
        {
            ini.backup.hindo = 0;
        }
    }

    [Fact]
    public void AlwaysDownloadFillsItsFolderAndStopsWhenTheWindowCloses()
    {
        using var unit = new StandInUnit();
        unit.UseForLogin();
        var ini = TestEnvironment.Ini();
        string current = TestEnvironment.NewFolder("current");
        ini.disp.selFolder[0] = current;
        string always = Path.Combine(TestEnvironment.NewFolder("always"), "AlwaysBox");
        Directory.CreateDirectory(always);
        ini.download.always = true;
        ini.download.maxCount = 1;
        ini.folder.folderAlways = Path.GetDirectoryName(always);
        ini.disp.dsp_data.folderNameAlways = Path.GetFileName(always);
        Assert.Equal(0, FtpManager.instance().FtpLogin());
        CommonData.Instance.LoginStatus = true;
        try
        {
            using var form = new MainForm();
            form.Show();
            TestEnvironment.PumpUntil(() => Directory.Exists(Path.Combine(always, "outou")) && Directory.GetFiles(Path.Combine(always, "outou"), "*.aac").Length == 3, 60);
            Assert.Equal(AlwaysDownload.RunningStatus.Run, AlwaysDownload.Instance.GetRunStatus());
            Assert.Equal(6, Directory.GetFiles(always, "*.vminf", SearchOption.AllDirectories).Length - 3);

            form.Close();
            Assert.Equal(AlwaysDownload.RunningStatus.Stop, AlwaysDownload.Instance.GetRunStatus());
            Assert.False(CommonData.Instance.LoginStatus);
        }
        finally
        {
            ini.download.always = false;
            CommonData.Instance.LoginStatus = false;
            FtpManager.instance().FtpLogout(true);
        }
    }

    [Fact]
    public void TheProgramSetsThePlaybackVolumeAndKeepsTheOneFoundAtStart()
    {
        var volume = TestEnvironment.Ini().volume;
        AudioCtrl.Instance.SetVolume(30);
        AudioCtrl.Instance.SetMute(false);
        volume.change = true;
        volume.volume = 80;
        volume.mute = true;
        try
        {
            using var form = new MainForm();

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
