using VMMAP.Models;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VMMAP.Tests;

/// <summary>Shared set-up: the settings are read once per process, as Program.Main does.</summary>
internal static class TestEnvironment
{
    private static readonly object Gate = new object();
    private static bool initialised;

    public static string Root { get; } = Path.Combine(Path.GetTempPath(), "vmmap-tests-" + Guid.NewGuid().ToString("N"));

    public static VmmApIniFileData Ini()
    {
        lock (Gate)
        {
            if (!initialised)
            {
                Directory.CreateDirectory(Root);
                VmmApIniFileData.instance().SetIniFileName(Path.Combine(Root, "VMMAP.ini"));
                VmmApIniFileData.instance().GetIniFileReadAll();
                initialised = true;
            }
        }
        return VmmApIniFileData.instance();
    }

    public static string NewFolder(string name)
    {
        string path = Path.Combine(Root, name + "-" + Guid.NewGuid().ToString("N").Substring(0, 6));
        Directory.CreateDirectory(path);
        return path;
    }

    /// <summary>Writes a message's .vminf record (and its .aac when the voice is on the PC).</summary>
    public static string AddMessage(string boxFolder, string baseName, string boxNo, string number, string date, byte down = 2, byte played = 0, byte mark = 0)
    {
        Directory.CreateDirectory(boxFolder);
        var info = new FileStatusInfo();
        info.file_info.sts_bFlg = mark;
        info.file_info.sts_bPlay = played;
        info.file_info.sts_nDown = down;
        info.file_info.sts_szBoxNo = boxNo;
        info.file_info.sts_szCalled_Num = number;
        info.file_info.sts_szDate = date;
        info.file_info.sts_szRecTime = "00:00:10";
        string aac = Path.Combine(boxFolder, baseName + ".aac");
        info.file_info.sts_szFileNm = aac;
        File.WriteAllBytes(Path.ChangeExtension(aac, ".vminf"), info.file_info.getDataBytes());
        if (down == 1 || down == 2)
        {
            File.WriteAllBytes(aac, new byte[] { 0xFF, 0xF1, 0x50, 0x80 });
        }
        return aac;
    }

    /// <summary>Pumps the message loop until the condition holds.</summary>
    public static void PumpUntil(Func<bool> condition, int seconds = 20)
    {
        var until = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            Assert.True(DateTime.Now < until, "timed out waiting for the form");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }
}
