/*
 * Tests IniFileRw's profile-string and profile-int reading and its writing against a fresh
 * temporary file per test, which Dispose deletes. The checks cover case-insensitive sections and
 * keys, trimming and unquoting of values, truncation to the buffer size, leading-number parsing
 * for integers, and deleting a key or a whole section by passing null.
 */
using System.Text;
using VMMAP.Library;

namespace VMMAP.Tests;

public class IniFileRwTests : IDisposable
{
    /// <summary>
    /// A GUID in the name keeps the file apart from those of other tests running at the same time.
    /// </summary>
    private readonly string path = Path.Combine(Path.GetTempPath(), "vmmap-ini-" + Guid.NewGuid().ToString("N") + ".ini");

    public void Dispose() => File.Delete(path);

    private string Read(string section, string key, string def = "none", uint size = 256)
    {
        // The builder's capacity and the size passed to the read are the same limit.
        var sb = new StringBuilder((int)size);
        IniFileRw.GetPrivateProfileString(section, key, def, sb, size, path);
        return sb.ToString();
    }

    [Fact]
    public void WriteCreatesTheFileAndReadsBackCaseInsensitively()
    {
        // Returns 1 on success, creating the file, which does not exist before.
        Assert.Equal(1u, IniFileRw.WritePrivateProfileString("DISP", "BOXNAME", "留守録BOX：01", path));
        IniFileRw.WritePrivateProfileString("LOGIN", "IP", "127.0.0.1", path);
        // Lower-case names hit the same section and key, replacing the first value.
        IniFileRw.WritePrivateProfileString("disp", "boxname", "R02", path);

        Assert.Equal("R02", Read("Disp", "BoxName"));
        Assert.Equal("127.0.0.1", Read("LOGIN", "IP"));
        // Only one boxname line remains in the file, read as code page 932.
        Assert.Single(File.ReadAllLines(path, Encoding.GetEncoding(932)), l => l.StartsWith("boxname=", StringComparison.OrdinalIgnoreCase));
    }

    [Fact]
    public void MissingKeysGiveTheDefaultAndLongValuesAreCut()
    {
        IniFileRw.WritePrivateProfileString("A", "Key", "  \"quoted value\"  ", path);

        // Spaces around the value and the surrounding pair of quotes are dropped.
        Assert.Equal("quoted value", Read("A", "Key"));
        // Trailing spaces are trimmed from the default too.
        Assert.Equal("def", Read("A", "Other", "def  "));
        Assert.Equal("def", Read("B", "Key", "def"));
        // Size 4 leaves room for 3 characters and the terminator, so the result is "quo".
        Assert.Equal("quo", Read("A", "Key", size: 4));
    }

    [Fact]
    public void IntegersParseTheLeadingNumberWithItsSign()
    {
        IniFileRw.WritePrivateProfileString("Window", "Left", "-8", path);
        IniFileRw.WritePrivateProfileString("Window", "Top", "120px", path);
        IniFileRw.WritePrivateProfileString("Window", "Right", "abc", path);

        // The result is uint; casting to int recovers -8 and the -9999 default.
        Assert.Equal(-8, (int)IniFileRw.GetPrivateProfileInt("Window", "Left", -9999, path));
        Assert.Equal(120u, IniFileRw.GetPrivateProfileInt("Window", "Top", 0, path));
        // A value with no leading number gives 0, not the default 5; the default applies only to a
        // missing key.
        Assert.Equal(0u, IniFileRw.GetPrivateProfileInt("Window", "Right", 5, path));
        Assert.Equal(-9999, (int)IniFileRw.GetPrivateProfileInt("Window", "Bottom", -9999, path));
    }

    [Fact]
    public void NullValueDeletesTheKeyAndNullKeyTheSection()
    {
        IniFileRw.WritePrivateProfileString("INF", "MAKE", "1", path);
        IniFileRw.WritePrivateProfileString("INF", "NAME", "x", path);
        IniFileRw.WritePrivateProfileString("OTHER", "K", "v", path);

        IniFileRw.WritePrivateProfileString("INF", "MAKE", null, path);
        Assert.Equal("none", Read("INF", "MAKE"));
        Assert.Equal("x", Read("INF", "NAME"));

        // A null key removes the whole INF section but leaves OTHER as it was.
        IniFileRw.WritePrivateProfileString("INF", null, null, path);
        Assert.Equal("none", Read("INF", "NAME"));
        Assert.Equal("v", Read("OTHER", "K"));
    }
}
