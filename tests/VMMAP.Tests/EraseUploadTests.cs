/*
 * Erases messages with DeleteMessageData, and adds and uploads a system response with
 * AddUploadMessage. Both run against a StandInUnit whose messages the constructor first downloads
 * into a fresh folder. Each erase builds its own DeleteMessageData, runs PreCheck and, only if
 * that passes, DeleteMessageDataFiles; it then pumps until IsRunning is false and returns
 * ExecuteResultList. Each run here reports one status for all its messages. Checks look at the
 * unit's .vminf files for what stays on the unit, and at the PC's .aac and .vminf files and
 * records for what stays on the PC.
 */
using VMMAP.Comm;
using VMMAP.Library;
using VMMAP.Models;

namespace VMMAP.Tests;

public class EraseUploadTests : IDisposable
{
    private readonly StandInUnit unit = new StandInUnit();
    private readonly string folder = TestEnvironment.NewFolder("erase");

    public EraseUploadTests()
    {
        unit.UseForLogin();
        Assert.Equal(0, FtpManager.instance().FtpLogin());
        CommonData.Instance.CurrentFolder = folder;
        // DownloadFolder fills the test folder with every record and voice from the unit, so erase
        // tests find both PC and unit copies; the pump waits up to 60 seconds for it.
        DownloadManager.Instance.DownloadFolder(folder);
        TestEnvironment.PumpUntil(() => !DownloadManager.Instance.IsRunning, 60);
    }

    public void Dispose()
    {
        FtpManager.instance().FtpLogout(true);
        unit.Dispose();
    }

    private string Local(string box, string baseName) => Path.Combine(folder, box, baseName + ".aac");

    /// <summary>
    /// A message counts as still on the unit while its .vminf record is in the unit's data folder.
    /// </summary>
    private bool OnUnit(string box, string baseName) => File.Exists(Path.Combine(unit.Data, box, baseName + ".vminf"));

    private static DeleteMessageData.ExecuteStatus[] Erase(DeleteMessageData.MessageType type, DeleteMessageData.DeleteType kind, params string[] paths)
    {
        using var delete = new DeleteMessageData();
        var list = paths.ToList();
        // When PreCheck refuses the list, no erase runs; the results list is returned either way.
        if (delete.PreCheck(type, kind, list))
        {
            delete.DeleteMessageDataFiles(type, kind, list, "");
            // The erase runs in the background; ExecuteResultList is read only after IsRunning
            // turns false.
            TestEnvironment.PumpUntil(() => !delete.IsRunning);
        }
        return delete.ExecuteResultList.ToArray();
    }

    [Fact]
    public void EachKindOfEraseRemovesWhatItNames()
    {
        // The unit keeps the protected message: it is not marked erased and the result says so.
        string unitOnly = Local("naisen/101", "20240115110000_Mon_101_0001");
        string protectedMessage = Local("rusuroku/01", "20240116090500_Tue_01_00002");
        // Two messages give one status: PartlyUse, because the protected one stays on the unit.
        Assert.Equal(new[] { DeleteMessageData.ExecuteStatus.PartlyUse }, Erase(DeleteMessageData.MessageType.Voice, DeleteMessageData.DeleteType.MainDeviceOnly, unitOnly, protectedMessage));
        Assert.False(OnUnit("naisen/101", "20240115110000_Mon_101_0001"));
        var info = new FileStatusInfo();
        Assert.True(new FileManager().ReadInfoOne(unitOnly, ref info));
        // The PC copy of the message erased from the unit stays, with sts_nDown set to 3.
        Assert.Equal(3, info.file_info.sts_nDown);
        Assert.True(OnUnit("rusuroku/01", "20240116090500_Tue_01_00002"));
        Assert.True(new FileManager().ReadInfoOne(protectedMessage, ref info));
        // The protected message's record keeps sts_nDown 1.
        Assert.Equal(1, info.file_info.sts_nDown);

        string both = Local("naisen/101", "20240117083000_Wed_101_0002");
        Assert.Equal(new[] { DeleteMessageData.ExecuteStatus.Complete }, Erase(DeleteMessageData.MessageType.Voice, DeleteMessageData.DeleteType.MainDeviceAndPc, both));
        Assert.False(OnUnit("naisen/101", "20240117083000_Wed_101_0002"));
        // MainDeviceAndPc removes the message from the unit and removes both its .aac and its
        // .vminf on the PC.
        Assert.False(File.Exists(both) || File.Exists(Path.ChangeExtension(both, ".vminf")));

        string pcOnly = Local("naisen/102", "20240120170000_Sat_102_0001");
        Assert.Equal(new[] { DeleteMessageData.ExecuteStatus.Complete }, Erase(DeleteMessageData.MessageType.Voice, DeleteMessageData.DeleteType.PcOnly, pcOnly));
        // PcOnly leaves the unit's copy and removes the PC record.
        Assert.True(OnUnit("naisen/102", "20240120170000_Sat_102_0001"));
        Assert.False(File.Exists(Path.ChangeExtension(pcOnly, ".vminf")));

        // A system response is found on the unit by its slot even after a rename on the PC.
        string outou = Local("outou", "202401151031_Mon_002_00000");
        string renamed = Local("outou", "202412010900_Sun_002_00000");
        // Both files are renamed, so the PC name no longer matches the unit's; only the slot
        // number 002 is shared.
        File.Move(outou, renamed);
        File.Move(Path.ChangeExtension(outou, ".vminf"), Path.ChangeExtension(renamed, ".vminf"));
        // The list also holds an empty path, and the result is still Complete.
        Assert.Equal(new[] { DeleteMessageData.ExecuteStatus.Complete }, Erase(DeleteMessageData.MessageType.SystemResponse, DeleteMessageData.DeleteType.MainDeviceAndPc, renamed, ""));
        Assert.False(OnUnit("outou", "202401151031_Mon_002_00000"));
    }

    [Fact]
    public void ErasingNeedsASelectionAndPcOnlyNeedsTheVoice()
    {
        // An empty path is no selection at all.
        Assert.Equal(new[] { DeleteMessageData.ExecuteStatus.ErrorNotSelected }, Erase(DeleteMessageData.MessageType.SystemResponse, DeleteMessageData.DeleteType.PcOnly, ""));

        // down: 0 makes a record whose voice was not downloaded.
        string infoOnly = TestEnvironment.AddMessage(Path.Combine(folder, "rusuroku", "02"), "20240301100000_Fri_02_00009", "02", "0300000000", "2024/03/01 10:00:00", down: 0);
        string withVoice = Local("rusuroku/02", "20240201120000_Thu_02_00001");
        Assert.Equal(new[] { DeleteMessageData.ExecuteStatus.PartlyNotDownload }, Erase(DeleteMessageData.MessageType.Voice, DeleteMessageData.DeleteType.PcOnly, infoOnly, withVoice));
        // PcOnly removed the downloaded voice but left the record without a voice, hence
        // PartlyNotDownload.
        Assert.True(File.Exists(Path.ChangeExtension(infoOnly, ".vminf")));
        Assert.False(File.Exists(withVoice));
    }

    [Fact]
    public void AnAddedMessageIsUploadedIntoItsSlot()
    {
        string source = Path.Combine(TestEnvironment.NewFolder("aac"), "営業時間.aac");
        // A unit voice serves as the source; its bytes are compared later with what the unit
        // receives.
        File.Copy(Path.Combine(unit.Data, "outou", "202401151030_Mon_001_00000.vmdat"), source);

        // Adds the file to slot 010; the message is not stored under the path given here, but
        // under AddFullPath.
        AddUploadMessage.Instance.AddMessage(source, "010", Local("outou", "202401151032_Mon_010_00000"));
        TestEnvironment.PumpUntil(() => !AddUploadMessage.Instance.IsRunning);
        var added = AddUploadMessage.Instance.AddFileStatusInfo;
        Assert.NotNull(added);
        // AddLength is the source's length as hours:minutes:seconds, 25 seconds here.
        Assert.Equal("00:00:25", AddUploadMessage.Instance.AddLength);
        Assert.False(File.Exists(Local("outou", "202401151032_Mon_010_00000")));

        // UploadMessage takes the path and the record produced by AddMessage, so it must follow
        // it.
        AddUploadMessage.Instance.UploadMessage(new List<string> { AddUploadMessage.Instance.AddFullPath }, new List<FileStatusInfo> { added });
        TestEnvironment.PumpUntil(() => !AddUploadMessage.Instance.IsRunning);

        // The unit's outou now holds exactly two files for slot 010, both named after
        // AddFullPath's base name.
        string[] slot = Directory.GetFiles(Path.Combine(unit.Data, "outou"), "*_010_*").Select(Path.GetFileName).OrderBy(n => n).ToArray();
        string baseName = Path.GetFileNameWithoutExtension(AddUploadMessage.Instance.AddFullPath);
        Assert.Equal(new[] { baseName + ".vmdat", baseName + ".vminf" }, slot);
        Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(Path.Combine(unit.Data, "outou", baseName + ".vmdat")));
        // The unit record, read as code page 932, names the message by the source file's name
        // without .aac.
        Assert.Contains("NAME=営業時間", File.ReadAllText(Path.Combine(unit.Data, "outou", baseName + ".vminf"), System.Text.Encoding.GetEncoding(932)));
        var info = new FileStatusInfo();
        new FileManager().ReadInfoOne(AddUploadMessage.Instance.AddFullPath, ref info);
        // After the upload, the PC record has sts_bPlay 1.
        Assert.Equal(1, info.file_info.sts_bPlay);
    }
}
