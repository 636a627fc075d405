/*
 * Reads and writes Shift-JIS INI files in managed code, re-reading the whole file on every call.
 * All reads and writes hold lockObject, so calls within this process do not overlap.
 * GetPrivateProfileString and GetPrivateProfileInt both use ReadValue, which finds the section and
 * scans its lines up to the next header. WritePrivateProfileString edits the lines in memory and
 * rewrites the file with CRLF line ends. FindSection, IsSectionLine and KeyOf hold the
 * line-parsing rules that reads and writes share.
 */
using System.Text;

namespace VMMAP.Library
{
    /// <summary>
    /// INIファイルの読み書き（Windowsのプロファイル関数と同じ振る舞いのマネージ実装）
    /// </summary>
    /// <remarks>
    /// セクション名・キー名の大文字小文字は区別しない。値の前後の空白と囲みの引用符は除く。
    /// 書き込み時にファイル・セクション・キーがなければ作成する。文字コードはShift-JIS。
    /// </remarks>
    internal static class IniFileRw
    {
        /// <summary>
        /// Reads and writes share this one lock, so a read in this process never overlaps a rewrite
        /// of the file.
        /// </summary>
        private static readonly object lockObject = new object();

        private static Encoding FileEncoding => Encoding.GetEncoding(932);

        /// <summary>
        /// 文字列値の取得（キーがなければ既定値）。戻り値は格納した文字数
        /// </summary>
        public static uint GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, uint size, string filePath)
        {
            // A found value is used as stored. The default is used only when the key is missing: a
            // null default becomes empty, and trailing whitespace is trimmed.
            string value = ReadValue(section, key, filePath) ?? (def ?? string.Empty).TrimEnd();
            if (size == 0)
            {
                retVal.Clear();
                return 0;
            }
            // At most size - 1 characters are kept, as in the Windows convention. For example,
            // size 256 keeps 255 characters. The return value is the kept length.
            if (value.Length > size - 1)
            {
                value = value.Substring(0, (int)size - 1);
            }
            retVal.Clear();
            retVal.Append(value);
            return (uint)value.Length;
        }

        /// <summary>
        /// 整数値の取得（キーがなければ既定値、先頭の符号と数字のみ解釈）
        /// </summary>
        public static uint GetPrivateProfileInt(string section, string key, int def, string filePath)
        {
            string value = ReadValue(section, key, filePath);
            if (value == null)
            {
                // The default is cast, so a default of -1 returns 4294967295.
                return (uint)def;
            }
            // Parsing stops at the first non-digit. "-12abc" gives 12 negated, wrapping to
            // 4294967284, which casts back to int -12. "abc" gives 0, and overflowing values wrap
            // without an error.
            int i = 0;
            bool negative = false;
            if (i < value.Length && (value[i] == '-' || value[i] == '+'))
            {
                negative = value[i] == '-';
                i++;
            }
            uint number = 0;
            while (i < value.Length && char.IsDigit(value[i]))
            {
                number = unchecked(number * 10 + (uint)(value[i] - '0'));
                i++;
            }
            return negative ? unchecked(0 - number) : number;
        }

        /// <summary>
        /// 文字列値の書き込み（valがnullならキー削除、keyがnullならセクション削除）。成功で1、失敗で0
        /// </summary>
        public static uint WritePrivateProfileString(string section, string key, string val, string filePath)
        {
            // An empty section or path returns 0 without touching the file.
            if (string.IsNullOrEmpty(section) || string.IsNullOrEmpty(filePath))
            {
                return 0;
            }
            lock (lockObject)
            {
                try
                {
                    var lines = File.Exists(filePath) ? File.ReadAllLines(filePath, FileEncoding).ToList() : new List<string>();
                    int start = FindSection(lines, section);
                    if (start < 0)
                    {
                        // Deleting from a missing section counts as success and leaves the file
                        // unwritten.
                        if (key == null || val == null)
                        {
                            return 1;
                        }
                        // A new section is appended at the end of the file with its first key.
                        lines.Add("[" + section + "]");
                        lines.Add(key + "=" + val);
                    }
                    else
                    {
                        int end = start + 1;
                        // The section ends at the next header line or at the end of the file.
                        while (end < lines.Count && !IsSectionLine(lines[end]))
                        {
                            end++;
                        }
                        if (key == null)
                        {
                            // This removes the header and every line up to the next header,
                            // including comments and blank lines.
                            lines.RemoveRange(start, end - start);
                        }
                        else
                        {
                            int found = -1;
                            // Only the first matching key is found, so later duplicates in the
                            // section are left as they are.
                            for (int i = start + 1; i < end; i++)
                            {
                                if (string.Equals(KeyOf(lines[i]), key, StringComparison.OrdinalIgnoreCase))
                                {
                                    found = i;
                                    break;
                                }
                            }
                            if (val == null)
                            {
                                if (found >= 0)
                                {
                                    lines.RemoveAt(found);
                                }
                            }
                            else if (found >= 0)
                            {
                                lines[found] = key + "=" + val;
                            }
                            else
                            {
                                // 末尾の空行の前に追加する
                                int insert = end;
                                // For example, with the lines "[A]", "x=1", "" and "[B]", the new
                                // key goes after "x=1" and the blank line stays before "[B]".
                                while (insert > start + 1 && lines[insert - 1].Trim() == string.Empty)
                                {
                                    insert--;
                                }
                                lines.Insert(insert, key + "=" + val);
                            }
                        }
                    }
                    // The whole file is rewritten from the edited lines, with CRLF after each line
                    // and code page 932.
                    File.WriteAllText(filePath, string.Join("\r\n", lines) + "\r\n", FileEncoding);
                    return 1;
                }
                catch (Exception)
                {
                    // Any read or write failure returns 0 and leaves the file as the failed write
                    // left it.
                    return 0;
                }
            }
        }

        private static string ReadValue(string section, string key, string filePath)
        {
            lock (lockObject)
            {
                try
                {
                    if (!File.Exists(filePath))
                    {
                        return null;
                    }
                    var lines = File.ReadAllLines(filePath, FileEncoding).ToList();
                    int start = FindSection(lines, section);
                    if (start < 0)
                    {
                        return null;
                    }
                    // Keys are searched only inside the section, and the first match wins.
                    for (int i = start + 1; i < lines.Count && !IsSectionLine(lines[i]); i++)
                    {
                        if (string.Equals(KeyOf(lines[i]), key, StringComparison.OrdinalIgnoreCase))
                        {
                            // The value is the text after the first '=', trimmed. Quotes are
                            // removed only when the same quote character is at both ends:
                            // "\"abc\"" gives abc, while a lone quote stays.
                            string value = lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
                            if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
                            {
                                value = value.Substring(1, value.Length - 2);
                            }
                            return value;
                        }
                    }
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                // The brackets and the spaces inside them are trimmed, so "[ INF ]" matches "inf"
                // regardless of case.
                if (IsSectionLine(lines[i]) && string.Equals(lines[i].Trim().TrimStart('[').TrimEnd(']').Trim(), section, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static bool IsSectionLine(string line)
        {
            string trimmed = line.Trim();
            return trimmed.StartsWith("[") && trimmed.EndsWith("]");
        }

        private static string KeyOf(string line)
        {
            int eq = line.IndexOf('=');
            // A line without '=' or starting with ';' after leading whitespace gives null, so it
            // never matches a key.
            return eq < 0 || line.TrimStart().StartsWith(";") ? null : line.Substring(0, eq).Trim();
        }
    }
}
