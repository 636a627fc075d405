/*
 * Checks FileManager without a unit: reading, updating and listing message records, rejecting a
 * broken record, and telling box folders apart by the inf file in them.
 */
using VMMAP.Library;
using VMMAP.Models;

namespace VMMAP.Tests;

public class FileManagerTests
{
    [Fact]
    public void RecordsAreReadWithTheirCurrentPathAndUpdatedInPlace()
    {
        string oldBox = TestEnvironment.NewFolder("box");
        string aac = TestEnvironment.AddMessage(oldBox, "20240115103000_Mon_01_00001", "01", "0312345678", "2024/01/15 10:30:00");
        // A copied record still names the old folder; reading gives the path it now has.
        string box = TestEnvironment.NewFolder("box");
        string moved = Path.Combine(box, Path.GetFileName(aac));
        // Only the record is copied, not the voice, so the new folder holds one .vminf.
        File.Copy(Path.ChangeExtension(aac, ".vminf"), Path.ChangeExtension(moved, ".vminf"));

        var fm = new FileManager();
        var info = new FileStatusInfo();
        Assert.True(fm.ReadInfoOne(moved, ref info));
        // sts_szFileNm holds the path the record was read from, not the one stored in it.
        Assert.Equal(moved, info.file_info.sts_szFileNm);
        Assert.Equal("0312345678", info.file_info.sts_szCalled_Num);

        info.file_info.sts_bFlg = 1;
        info.file_info.sts_szMemo = "折り返し";
        Assert.True(fm.UpdateInfo(moved, ref info));
        var infos = new List<FileStatusInfo>();
        // ReadInfoAll returns the count, 1 here, and its list shows the flag and memo written by
        // UpdateInfo.
        Assert.Equal(1, fm.ReadInfoAll(box, ref infos));
        Assert.Equal(1, infos[0].file_info.sts_bFlg);
        Assert.Equal("折り返し", infos[0].file_info.sts_szMemo);

        // A record of ten zero bytes makes ReadInfoOne return false; it is looked up through an
        // .aac name that has no voice file.
        File.WriteAllBytes(Path.Combine(box, "broken.vminf"), new byte[10]);
        var broken = new FileStatusInfo();
        Assert.False(fm.ReadInfoOne(Path.Combine(box, "broken.aac"), ref broken));
    }

    [Fact]
    public void BoxFoldersAreToldApartByTheirInfFile()
    {
        var fm = new FileManager();
        string plain = TestEnvironment.NewFolder("plain");
        string device = TestEnvironment.NewFolder("device");
        string custom = TestEnvironment.NewFolder("custom");
        fm.WriteBoxName(device, "総務");
        IniFileRw.WritePrivateProfileString("INF", "MAKE", "1", Path.Combine(custom, "inf.ini"));

        // 0 for a folder with no inf file, 2 after WriteBoxName, and 1 when inf.ini holds only INF
        // MAKE=1.
        Assert.Equal(0, fm.IsPcMakeFolder(plain));
        Assert.Equal(2, fm.IsPcMakeFolder(device));
        Assert.Equal(1, fm.IsPcMakeFolder(custom));
        string name = "";
        fm.ReadBoxName(device, ref name);
        Assert.Equal("総務", name);
    }
}
