/*
 * Logs in to StandInUnit instances through FtpManager with the login settings of the test ini. The
 * tests check the folder listing, the way the remembered password is written, the idle logout, and
 * the result code for each kind of login failure. Each login is followed by FtpLogout(true), so
 * the shared FtpManager instance is logged out before the next login.
 */
using VMMAP.Comm;
using VMMAP.Models;

namespace VMMAP.Tests;

public class LoginTests
{
    /// <summary>
    /// Puts host, user and password into the ini's login settings, logs in and returns the result;
    /// the finally logs out even when FtpLogin throws.
    /// </summary>
    private static int Login(string host, string user, string password)
    {
        var login = TestEnvironment.Ini().login;
        login.ipAddr = host;
        login.user = user;
        login.pass = password;
        try
        {
            return FtpManager.instance().FtpLogin();
        }
        finally
        {
            FtpManager.instance().FtpLogout(true);
        }
    }

    [Fact]
    public void LoginListsTheUnitsBoxes()
    {
        using var unit = new StandInUnit();
        var login = TestEnvironment.Ini().login;
        login.ipAddr = unit.Host;
        login.user = "hoshu";
        login.pass = "hoshu1234";
        Assert.Equal(LoginFormModel.LoginSuccess, FtpManager.instance().FtpLogin());
        try
        {
            string root = "", naisen = "", rusuroku = "";
            // Returns 0 and fills the three strings with CRLF-separated names: the root folders,
            // the extension boxes and the answering-machine boxes.
            Assert.Equal(0, FtpManager.instance().FtpGetFolderList(ref root, ref naisen, ref rusuroku));
            Assert.Equal(new[] { "naisen", "outou", "rusuroku" }, root.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
            Assert.Equal(new[] { "101", "102" }, naisen.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
            Assert.Equal(new[] { "01", "02", "03" }, rusuroku.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
        }
        finally
        {
            FtpManager.instance().FtpLogout(true);
        }
    }

    [Fact]
    public void TheRememberedPasswordIsNotWrittenAsTypedAndReadsBack()
    {
        var ini = TestEnvironment.Ini();
        // A VMMAP.ini written before holds the password as typed; it still reads as it is.
        ini.SetIniValue("LOGIN", "PASS", "system1234");
        ini.login.readIniFile();
        Assert.Equal("system1234", ini.login.pass);

        ini.login.writeIniFile();
        // After writeIniFile the file no longer holds the typed password, yet clearing it and
        // reading again gives it back.
        Assert.DoesNotContain("system1234", File.ReadAllText(Path.Combine(TestEnvironment.Root, "VMMAP.ini")));
        ini.login.pass = "";
        ini.login.readIniFile();
        Assert.Equal("system1234", ini.login.pass);
    }

    [Fact]
    public void AnIdleUnitIsLoggedOut()
    {
        using var unit = new StandInUnit();
        unit.UseForLogin();
        Assert.Equal(LoginFormModel.LoginSuccess, FtpManager.instance().FtpLogin());
        CommonData.Instance.LoginStatus = true;

        // The private OnTimer handler is invoked by reflection, so the test does not wait for the
        // timer.
        typeof(LogoutTimer).GetMethod("OnTimer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(CommonData.Instance.logoutTimer, null);

        Assert.False(CommonData.Instance.LoginStatus);
        string root = "", naisen = "", rusuroku = "";
        // The folder listing fails with a nonzero result, because the connection was closed.
        Assert.NotEqual(0, FtpManager.instance().FtpGetFolderList(ref root, ref naisen, ref rusuroku));
    }

    [Fact]
    public void EachLoginFailureGivesTheResultOfItsMessage()
    {
        using (var unit = new StandInUnit())
        {
            Assert.Equal(LoginFormModel.LoginFailedError, Login(unit.Host, "system", "wrong"));
            Assert.Equal(LoginFormModel.LoginSuccess, Login(unit.Host, "system", "system1234"));
        }
        using (var other = new StandInUnit("127.0.0.3", "FTP server ready."))
        {
            // A server with a different greeting is refused as not compatible, even with the right
            // credentials.
            Assert.Equal(LoginFormModel.DeviceNotCompatibleError, Login(other.Host, "system", "system1234"));
        }
        // Nothing listens at this loopback address, so the connection itself fails.
        Assert.Equal(LoginFormModel.LoginConnectionFailedError, Login("127.0.0.4", "system", "system1234"));
    }
}
