/*
 * Holds general helpers reached either through the Instance singleton (folder checks and listing)
 * or as static methods (disk space, wildcard matching, day names, string slicing, path tests and
 * byte decoding). ChkDrive turns an empty path into the current download folder from CommonData
 * and passes it on to ChkDriveSetPath. ChkDriveSetPath reports the outcome twice: as its return
 * value and as the result code 0 or -1. It can also show a warning box when quiet is false.
 */
using System.Text;
using System.Text.RegularExpressions;
using VMMAP.Models;
using VMMAP.Properties;

namespace VMMAP.Library
{
    /// <summary>
    /// 共通処理
    /// </summary>
    internal class Utility
    {
        /// <summary>
        /// Built once when the class is first used, and the private constructor makes Instance the
        /// only way to reach it.
        /// </summary>
        private static readonly Utility instance = new Utility();

        private Utility()
        {
        }

        public static Utility Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// ドライブ（フォルダ）の接続確認。path が空のときは現在のダウンロードフォルダ
        /// </summary>
        /// <param name="path">確認するフォルダ</param>
        /// <param name="check">確認する（常にtrue）</param>
        /// <param name="result">結果（0:接続 -1:未接続）</param>
        /// <param name="quiet">true:メッセージを表示しない</param>
        public bool ChkDrive(string path, bool check, ref int result, bool quiet = true)
        {
            // Only an empty string is replaced; a null path passes through, and Directory.Exists
            // then reports it as missing, so the result is -1.
            if (path == string.Empty)
            {
                path = CommonData.Instance.CurrentFolder ?? string.Empty;
            }
            return ChkDriveSetPath(path, check, ref result, quiet);
        }

        /// <summary>
        /// 指定フォルダのドライブ（フォルダ）の接続確認
        /// </summary>
        public bool ChkDriveSetPath(string path, bool check, ref int result, bool quiet = true)
        {
            // result is reset first, so when check is false the method returns true with result 0
            // and never touches the disk.
            result = 0;
            if (!check)
            {
                return true;
            }
            if (path != string.Empty && Directory.Exists(path))
            {
                return true;
            }
            result = -1;
            if (!quiet)
            {
                MessageBox.Show(ResourceString.Download_NotExist, ResourceString.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return false;
        }

        /// <summary>
        /// フォルダ直下のフォルダ一覧（フルパス、名前順）を取得する
        /// </summary>
        public bool GetAllFolderFromFolder(ref List<string> folderList, string parentFolder)
        {
            // The list is cleared before anything else, so any false return, including one after
            // an exception, leaves it empty.
            folderList.Clear();
            try
            {
                if (!Directory.Exists(parentFolder))
                {
                    return false;
                }
                // Ordinal ordering compares character codes, so for example "B" sorts before "a".
                folderList.AddRange(Directory.GetDirectories(parentFolder).OrderBy(s => s, StringComparer.Ordinal));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// パスのドライブに必要な空き容量があるか
        /// </summary>
        public static bool CheckDiskFreeSpace(string path, ulong requiredBytes)
        {
            try
            {
                string root = Path.GetPathRoot(Path.GetFullPath(path));
                // Among the ready drives whose root begins the full path, the longest root wins,
                // so a root mounted inside another root is chosen over it; if none match, a
                // DriveInfo is built from the path's own root.
                var drive = DriveInfo.GetDrives()
                    .Where(d => d.IsReady && Path.GetFullPath(path).StartsWith(d.RootDirectory.FullName, StringComparison.Ordinal))
                    .OrderByDescending(d => d.RootDirectory.FullName.Length)
                    .FirstOrDefault() ?? new DriveInfo(root);
                // Any exception, for example from an unusable path, falls through to the catch and
                // gives false.
                return (ulong)drive.AvailableFreeSpace >= requiredBytes;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// ワイルドカード（* ?）を使った文字列の一致判定
        /// </summary>
        public static bool FindWithWildCard(string text, string pattern)
        {
            // The pattern is escaped first, then the escaped * and ? are turned back into
            // wildcards, e.g. "a*.wav" becomes "^a.*\.wav$"; Singleline lets * span newlines, and
            // matching is case-sensitive.
            string regex = "^" + Regex.Escape(pattern ?? string.Empty).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return Regex.IsMatch(text ?? string.Empty, regex, RegexOptions.Singleline);
        }

        /// <summary>
        /// 曜日名を取得する（1:日曜 ～ 7:土曜）
        /// </summary>
        public static string GetDayOfWeekName(int dayOfWeek, bool shortName)
        {
            // Shifts the 1-based number onto DayOfWeek: 1 gives (0+7)%7=0, Sunday; 7 gives 6,
            // Saturday; 0 wraps to 6, Saturday.
            string name = ((DayOfWeek)((dayOfWeek - 1 + 7) % 7)).ToString();
            // The short form is the first three letters of the English name, e.g. "Sunday" gives
            // "Sun".
            return shortName ? name.Substring(0, 3) : name;
        }

        /// <summary>
        /// 英数字のみか判定する（allowSymbols:記号も許可）
        /// </summary>
        public static bool IsOnlyAlphanumeric(string text, bool allowSymbols)
        {
            // \x21-\x7E is printable ASCII without the space; because of *, an empty or null
            // string counts as a match.
            return Regex.IsMatch(text ?? string.Empty, allowSymbols ? @"^[\x21-\x7E]*$" : "^[0-9A-Za-z]*$");
        }

        /// <summary>
        /// 文字列の部分取得（開始位置は0から、範囲外は切り詰め）
        /// </summary>
        public static string Mid(string s, int start, int length)
        {
            // A null string, a start at or past the end, or a length of zero or less all give an
            // empty string.
            if (s == null || start >= s.Length || length <= 0)
            {
                return string.Empty;
            }
            start = Math.Max(0, start);
            // A negative start is moved to 0 without shortening the length; e.g. Mid("abcdef", 4,
            // 10) takes Min(10, 2) and returns "ef".
            return s.Substring(start, Math.Min(length, s.Length - start));
        }

        /// <summary>
        /// 文字列の右端から指定文字数を取得する
        /// </summary>
        public static string Right(string s, int length)
        {
            if (s == null || length <= 0)
            {
                return string.Empty;
            }
            // e.g. Right("abcdef", 2) gives "ef", and any length of 6 or more returns the whole
            // string.
            return length >= s.Length ? s : s.Substring(s.Length - length);
        }

        /// <summary>
        /// ネットワーク上のパスか（UNCパス）
        /// </summary>
        public static bool PathIsNetworkPath(string path)
        {
            // Only the two leading separators are checked; the server and share are not contacted.
            return !string.IsNullOrEmpty(path) && (path.StartsWith(@"\\") || path.StartsWith("//"));
        }

        /// <summary>
        /// フォルダが存在するか
        /// </summary>
        public static bool PathIsDirectory(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        /// <summary>
        /// 受信データ（Shift-JIS、NUL以降は無効）を文字列にする
        /// </summary>
        public static string getBytesToStr(byte[] bytes)
        {
            // The first zero byte ends the text, and with none the whole array is used, e.g.
            // {0x41, 0x42, 0, 0x43} gives "AB".
            int length = Array.IndexOf(bytes, (byte)0);
            // Code page 932 is the Windows Japanese Shift-JIS code page.
            return Encoding.GetEncoding(932).GetString(bytes, 0, length < 0 ? bytes.Length : length);
        }

        /// <summary>
        /// コードページエンコーディングの登録（.NET Framework では標準で使えるため処理なし）
        /// </summary>
        public static void initializeCodePagesEncodingProvider()
        {
        }
    }
}
