using System.Reflection;
using VMMAP.Comm;
using VMMAP.Library;
using VMMAP.Models;

namespace VMMAP.Tests;

public class DownloadTests : IDisposable
{
    private readonly StandInUnit unit = new StandInUnit();
    private readonly string folder = TestEnvironment.NewFolder("dl");

    public DownloadTests()
    {
        unit.UseForLogin();
        // A nonzero login result fails the test here, before any download is tried.
        Assert.Equal(0, FtpManager.instance().FtpLogin());
        // Downloads are written below CurrentFolder, so this points them at the test's fresh
        // folder; Record and the folder checks read from the same place.
        CommonData.Instance.CurrentFolder = folder;
    }

    public void Dispose()
    {
        FtpManager.instance().FtpLogout(true);
        // Clears the per-box settings that the auto-delete test turns on for box 01.
        TestEnvironment.Ini().rusuroku.boxes.Clear();
        unit.Dispose();
    }

    /// <summary>
    /// Calls start on the test thread, then pumps until DownloadManager.Instance.IsRunning is
    /// false, for at most the given seconds, so the checks after Run see the finished state.
    /// </summary>
    private static void Run(Action start, int seconds = 60)
    {
        start();
        TestEnvironment.PumpUntil(() => !DownloadManager.Instance.IsRunning, seconds);
    }

    /// <summary>Logs in to a stand-in unit started with the options instead (each relogin waits about a minute).</summary>
    private StandInUnit FailingUnit(string options)
    {
        FtpManager.instance().FtpLogout(true);
        unit.Dispose();
        var failing = new StandInUnit(options: options);
        Assert.Equal(0, FtpManager.instance().FtpLogin());
        return failing;
    }

    /// <summary>
    /// Result is a non-public instance property, so it is read by reflection; its ToString gives
    /// the names the tests compare, such as Complete, Nothing or CommunicationError.
    /// </summary>
    private static string Result() =>
        typeof(DownloadManager).GetProperty("Result", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(DownloadManager.Instance).ToString();

    private FileStatusInfo Record(string box, string baseName)
    {
        var info = new FileStatusInfo();
        // ReadInfoOne returns false when it cannot fill info, so a missing or unreadable record
        // fails here rather than at a later field check.
        Assert.True(new FileManager().ReadInfoOne(Path.Combine(folder, box, baseName + ".vminf"), ref info));
        return info;
    }

    [Fact]
    public void AllBoxesWithVoiceBringEveryBoxRecordAndAudio()
    {
        // VoiceInfo brings both the record and the voice of the messages in every listed box.
        Run(() => DownloadManager.Instance.GetFile(DownloadManager.DownloadKind.VoiceInfo));

        Assert.Equal("Complete", Result());
        foreach (string box in new[] { "rusuroku/01", "rusuroku/02", "rusuroku/03", "naisen/101", "naisen/102" })
        {
            // 2 is the value FileManagerTests gets from IsPcMakeFolder after WriteBoxName, unlike
            // the 0 of a plain folder or the 1 of INF MAKE=1.
            Assert.Equal(2, new FileManager().IsPcMakeFolder(Path.Combine(folder, box)));
        }
        var info = Record("naisen/101", "20240117083000_Wed_101_0002");
        Assert.Equal("山田太郎", info.file_info.sts_szCalled_Name);
        Assert.Equal("202", info.file_info.sts_szCalled_Num);
        Assert.Equal("2024/01/17 08:30:00", info.file_info.sts_szDate);
        // sts_nDown is 1 for this message and 2 for the first box-01 message. The other tests show
        // 0 for a record whose voice has not come and 3 once the unit's copy is erased.
        Assert.Equal(1, info.file_info.sts_nDown);
        Assert.Equal(2, Record("rusuroku/01", "20240115103000_Mon_01_00001").file_info.sts_nDown);
        // This protected message is the one the auto-delete and erase tests find still on the
        // unit.
        Assert.Equal(1, Record("rusuroku/01", "20240116090500_Tue_01_00002").file_info.sts_bProtect);
        // The PC's .aac is byte-for-byte the unit's .vmdat: the voice is stored under another
        // extension, not converted.
        Assert.Equal(File.ReadAllBytes(Path.Combine(unit.Data, "naisen", "101", "20240115110000_Mon_101_0001.vmdat")),
            File.ReadAllBytes(Path.Combine(folder, "naisen", "101", "20240115110000_Mon_101_0001.aac")));
        // No file whose extension starts with c is left in box 01, neither in the download folder
        // nor in the unit's data.
        Assert.Empty(Directory.GetFiles(Path.Combine(folder, "rusuroku", "01"), "*.c*"));
        Assert.Empty(Directory.GetFiles(Path.Combine(unit.Data, "rusuroku", "01"), "*.c*"));
    }

    [Fact]
    public void InformationOnlyThenTheVoiceOfOneMessage()
    {
        Run(() => DownloadManager.Instance.GetFile(DownloadManager.DownloadKind.Info));

        // Info brings records only: six .vminf files across all boxes and no voice at all.
        Assert.Equal(6, Directory.GetFiles(folder, "*.vminf", SearchOption.AllDirectories).Length);
        Assert.Empty(Directory.GetFiles(folder, "*.aac", SearchOption.AllDirectories));
        var record = Record("rusuroku/02", "20240201120000_Thu_02_00001");
        Assert.Equal(0, record.file_info.sts_nDown);

        // Marked on the PC before the voice arrives: the mark stays.
        record.file_info.sts_bFlg = 1;
        // UpdateInfo writes the mark into the PC record before DwnDatFile fetches the voice for
        // that one path.
        new FileManager().UpdateInfo(record.file_info.sts_szFileNm, ref record);
        Run(() => DownloadManager.Instance.DwnDatFile(new List<string> { record.file_info.sts_szFileNm }));

        // Exactly one .aac appears, so DwnDatFile fetched only the listed message.
        Assert.Single(Directory.GetFiles(folder, "*.aac", SearchOption.AllDirectories));
        Assert.True(File.Exists(record.file_info.sts_szFileNm));
        // The voice download raised sts_nDown from 0 to 2 and kept the sts_bFlg set on the PC.
        Assert.Equal(2, Record("rusuroku/02", "20240201120000_Thu_02_00001").file_info.sts_nDown);
        Assert.Equal(1, Record("rusuroku/02", "20240201120000_Thu_02_00001").file_info.sts_bFlg);
    }

    [Fact]
    public void SystemResponsesGoIntoOutou()
    {
        // GetFileOutou fetches the system responses into the outou folder.
        Run(() => DownloadManager.Instance.GetFileOutou(DownloadManager.DownloadKind.VoiceInfo));

        Assert.True(DownloadManager.Instance.DwnComp);
        // Three responses arrive; the record of the slot 002 response gets box number 002 and its
        // name from the unit.
        Assert.Equal(3, Directory.GetFiles(Path.Combine(folder, "outou"), "*.aac").Length);
        var info = Record("outou", "202401151031_Mon_002_00000");
        Assert.Equal("002", info.file_info.sts_szBoxNo);
        Assert.Equal("休日", info.file_info.sts_szCalled_Name);

        // Fetched again: nothing new.
        Run(() => DownloadManager.Instance.GetFileOutou(DownloadManager.DownloadKind.VoiceInfo));
        // A second fetch with nothing new gives Nothing and leaves DwnComp false.
        Assert.Equal("Nothing", Result());
        Assert.False(DownloadManager.Instance.DwnComp);
    }

    [Fact]
    public void ChoosingAFolderDownloadsEverythingIntoIt()
    {
        string chosen = TestEnvironment.NewFolder("chosen");
        // CheckDownloadTargetFolder accepts a fresh folder and refuses the one made with the DL_
        // name below.
        Assert.True(DownloadManager.Instance.CheckDownloadTargetFolder(chosen));
        Assert.False(DownloadManager.Instance.CheckDownloadTargetFolder(TestEnvironment.NewFolder("DL_202401151030")));

        Run(() => DownloadManager.Instance.DownloadFolder(chosen));

        Assert.True(DownloadManager.Instance.DwnComp);
        Assert.Equal(0, DownloadManager.Instance.DownloadFolderResult);
        // All .aac files minus the three system responses in outou: 9 - 3 = 6 box messages.
        Assert.Equal(6, Directory.GetFiles(chosen, "*.aac", SearchOption.AllDirectories).Length - 3);
        Assert.Equal(3, Directory.GetFiles(Path.Combine(chosen, "outou"), "*.aac").Length);
    }

    [Fact]
    public void BoxesMissingOnTheUnitBringNothing()
    {
        // Box 04 is not among the unit's answering-machine boxes, which LoginTests lists as 01 to
        // 03.
        Run(() => DownloadManager.Instance.GetCheckedBoxFile(new List<string> { "04" }, new List<string>(), DownloadManager.DownloadKind.VoiceInfo));

        Assert.Equal("Nothing", Result());
        Assert.False(DownloadManager.Instance.DwnComp);
        // No local folder is created for a box the unit lacks.
        Assert.False(Directory.Exists(Path.Combine(folder, "rusuroku", "04")));
    }

    [Fact]
    public void AutoDeleteRemovesUnprotectedMessagesFromTheUnitAndMarksThem()
    {
        // Turns on auto delete for box 01 in the ini object; Dispose clears the boxes again.
        TestEnvironment.Ini().rusuroku.boxes["01"] = true;

        Run(() => DownloadManager.Instance.GetCheckedBoxFile(new List<string> { "01" }, new List<string>(), DownloadManager.DownloadKind.VoiceInfo));

        Assert.True(DownloadManager.Instance.DwnComp);
        // Only the protected message's .vmdat and .vminf stay in the unit's box 01; the sort makes
        // the comparison independent of directory order.
        Assert.Equal(new[] { "20240116090500_Tue_01_00002.vmdat", "20240116090500_Tue_01_00002.vminf" },
            Directory.GetFiles(Path.Combine(unit.Data, "rusuroku", "01")).Select(Path.GetFileName).OrderBy(n => n));
        // The erased message's PC record goes to 3, while the protected one stays at 1.
        Assert.Equal(3, Record("rusuroku/01", "20240115103000_Mon_01_00001").file_info.sts_nDown);
        Assert.Equal(1, Record("rusuroku/01", "20240116090500_Tue_01_00002").file_info.sts_nDown);
    }

    [Fact]
    public void AVoiceDownloadThatNeedsAReloginIsDoneAgainAndTheIdleLogoutWaitsForIt()
    {
        // With --fail-count 1 only the first voice transfer fails, so the download must log in
        // again once and retry.
        using var failing = FailingUnit("--fail RETR --fail-count 1");
        // Gives the idle logout handler a login to end; the test later checks that it went back to
        // false.
        CommonData.Instance.LoginStatus = true;
        string voice = TestEnvironment.AddMessage(Path.Combine(folder, "rusuroku", "02"), "20240201120000_Thu_02_00001", "02", "0529998888", "2024/02/01 12:00:00", down: 0);

        // Started without Run, because the idle logout must fire while this download is still
        // running.
        DownloadManager.Instance.DwnDatFile(new List<string> { voice });
        // The response is on the unit: the download holds the connection until it has logged in again.
        TestEnvironment.PumpUntil(() => Directory.GetFiles(Path.Combine(failing.Data, "rusuroku", "02"), "RESPONSE_*").Length > 0);
        // OnTimer is private, so it is invoked by reflection. It runs on a pool thread through
        // Task.Run, so the test thread can keep pumping the download while the handler waits.
        var idleLogout = Task.Run(() => typeof(LogoutTimer).GetMethod("OnTimer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(CommonData.Instance.logoutTimer, null));
        // 200 seconds leave room for the relogin, which takes about a minute.
        TestEnvironment.PumpUntil(() => !DownloadManager.Instance.IsRunning, 200);
        idleLogout.Wait();

        // Complete with the voice on disk, and LoginStatus false, shows that both the retried
        // download and the idle logout finished.
        Assert.Equal("Complete", Result());
        Assert.True(File.Exists(voice));
        Assert.False(CommonData.Instance.LoginStatus);
    }

    [Theory]
    [InlineData("--fail RETR", true)]                     // every relogin works, every response download fails
    [InlineData("--fail RETR", false)]                    // the same for an information download
    [InlineData("--fail NLST --refuse-relogin", false)]   // the listing fails, every relogin is refused
    public void AUnitThatKeepsFailingEndsInACommunicationErrorAfterThreeRelogins(string options, bool voice)
    {
        using var failing = FailingUnit(options);

        // 300 seconds cover three relogins of about a minute each, around 180 seconds, plus the
        // transfers.
        Run(() => DownloadManager.Instance.GetCheckedBoxFile(new List<string> { "02" }, new List<string>(),
            voice ? DownloadManager.DownloadKind.VoiceInfo : DownloadManager.DownloadKind.Info), 300);

        Assert.Equal("CommunicationError", Result());
    }
}
