/*
 * Holds set-up shared by all tests in the process. This covers a unique temporary root folder and
 * the settings singleton, read once from VMMAP.ini under that root. It also provides helpers that
 * create folders, write message records, pump the WinForms message loop, read private fields and
 * answer modal dialogs. Test parallelization is disabled for the assembly, so tests run one at a
 * time against the same singleton.
 */
using VMMAP.Models;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VMMAP.Tests;

/// <summary>Shared set-up: the settings are read once per process, as Program.Main does.</summary>
internal static class TestEnvironment
{
    /// <summary>
    /// Gate and initialised make the first Ini call set the file name and read the file exactly
    /// once, even when called from several threads.
    /// </summary>
    private static readonly object Gate = new object();
    private static bool initialised;

    /// <summary>
    /// Each test process gets its own root under the temp folder, named with a new GUID.
    /// </summary>
    public static string Root { get; } = Path.Combine(Path.GetTempPath(), "vmmap-tests-" + Guid.NewGuid().ToString("N"));

    public static VmmApIniFileData Ini()
    {
        lock (Gate)
        {
            if (!initialised)
            {
                Directory.CreateDirectory(Root);
                // The file name must be set before GetIniFileReadAll reads the file.
                VmmApIniFileData.instance().SetIniFileName(Path.Combine(Root, "VMMAP.ini"));
                VmmApIniFileData.instance().GetIniFileReadAll();
                initialised = true;
            }
        }
        return VmmApIniFileData.instance();
    }

    public static string NewFolder(string name)
    {
        // Adds six hex characters from a new GUID after the name, so repeated calls with the same
        // name give distinct folders.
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
        // The record is written beside the .aac path with a .vminf extension, and it stores the
        // full .aac path as its file name.
        File.WriteAllBytes(Path.ChangeExtension(aac, ".vminf"), info.file_info.getDataBytes());
        // A down value of 1 or 2 also writes a four-byte .aac file, while other values, such as 0,
        // leave only the record.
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
        // The condition is checked before each pass, so one that is already true returns without
        // pumping. Past the deadline (20 seconds by default), the assertion fails.
        while (!condition())
        {
            Assert.True(DateTime.Now < until, "timed out waiting for the form");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>A private field of a form (its controls).</summary>
    public static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(target);

    /// <summary>
    /// Runs the action and answers the modal windows it opens, in order; returns "caption|text" of each.
    /// An exception in an answer closes that window and fails the test (instead of stopping the message loop).
    /// </summary>
    public static List<string> Answering(Action action, params Action<Form>[] answers)
    {
        var seen = new List<string>();
        var handled = new HashSet<Form>();
        Exception failure = null;
        using var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            // The WinForms timer ticks on the UI thread while the modal dialog's own loop pumps
            // messages. It picks up each new modal, visible form once, tracked in handled.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !handled.Contains(f)).ToList())
            {
                handled.Add(dialog);
                // The text part comes from a private msgbox_text field when the dialog has one,
                // and is empty otherwise.
                seen.Add(dialog.Text + "|" + dialog.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(dialog));
                // The nth dialog gets the nth answer, and any dialog beyond the answers given is
                // replied with Cancel.
                Action<Form> answer = seen.Count <= answers.Length ? answers[seen.Count - 1] : Reply(DialogResult.Cancel);
                // The answer runs later through BeginInvoke so the tick returns first. An
                // exception is stored and the dialog closed, so the modal loop still ends.
                dialog.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        answer(dialog);
                    }
                    catch (Exception ex)
                    {
                        failure ??= ex;
                        dialog.Close();
                    }
                }));
            }
        };
        timer.Start();
        action();
        timer.Stop();
        // The first stored answer failure fails the test, but only after the action has returned.
        Assert.Null(failure);
        return seen;
    }

    /// <summary>
    /// Setting DialogResult on a modal form closes it with that result.
    /// </summary>
    public static Action<Form> Reply(DialogResult result) => dialog => dialog.DialogResult = result;
}
