/*
 * Starts unit.py under python3 with a copy of unit.ini whose host line is rewritten to the
 * requested address. It then blocks until the script prints its ready line and a TCP connection to
 * port 21 succeeds. Tests read Host and Data, and call UseForLogin to point the shared login
 * settings at this address. Disposing kills the process if it is still running.
 */
using System.Diagnostics;
using System.Net.Sockets;

namespace VMMAP.Tests;

/// <summary>Runs stubs/device/unit.py (the stand-in voice-mail unit) on a loopback address, port 21.</summary>
internal sealed class StandInUnit : IDisposable
{
    private readonly Process process;

    /// <param name="options">unit.py options for answers a test needs (see the top of unit.py).</param>
    public StandInUnit(string host = "127.0.0.1", string banner = null, string options = null)
    {
        Host = host;
        string folder = TestEnvironment.NewFolder("unit");
        Data = Path.Combine(folder, "tree");
        string root = AppDomain.CurrentDomain.BaseDirectory;
        // Walks up from the test output directory to the folder holding VMMAP.sln, and finds the
        // stubs folder from there.
        while (!File.Exists(Path.Combine(root, "VMMAP.sln")))
        {
            root = Path.GetDirectoryName(root);
        }
        string hostConfig = Path.Combine(folder, "unit.ini");
        File.WriteAllText(hostConfig, File.ReadAllText(Path.Combine(root, "stubs", "device", "unit.ini")).Replace("host = 127.0.0.1", "host = " + host));
        var info = new ProcessStartInfo("/usr/bin/python3")
        {
            Arguments = $"\"{Path.Combine(root, "stubs", "device", "unit.py")}\" \"{Data}\" --config \"{hostConfig}\"" + (banner == null ? "" : $" --banner \"{banner}\"") + (options == null ? "" : " " + options),
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        process = Process.Start(info);
        // Standard error is read asynchronously and discarded so a full error pipe does not stall
        // the script, while standard output is kept for the ready line.
        process.ErrorDataReceived += (s, e) => { };
        process.BeginErrorReadLine();
        // Waits for the script's first output line and fails the test if that line is anything
        // other than "unit ready".
        Assert.Equal("unit ready", process.StandardOutput.ReadLine());
        // Tries port 21 up to 100 times, 50 ms apart (about 5 seconds). If no attempt connects,
        // the loop simply ends and the constructor returns.
        for (int i = 0; i < 100; i++)
        {
            try
            {
                using var probe = new TcpClient(host, 21);
                return;
            }
            catch (SocketException)
            {
                Thread.Sleep(50);
            }
        }
    }

    public string Host { get; }

    /// <summary>Points the login settings at this unit (user system).</summary>
    public void UseForLogin()
    {
        // Changes the shared settings singleton, so these values stay in place for later tests in
        // the same process.
        var login = TestEnvironment.Ini().login;
        login.ipAddr = Host;
        login.user = "system";
        login.pass = "system1234";
    }

    /// <summary>The unit's folder tree (rusuroku, naisen, outou).</summary>
    public string Data { get; }

    public void Dispose()
    {
        // Kills the process only if it is still running, and waits for it to exit before
        // returning.
        if (!process.HasExited)
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
