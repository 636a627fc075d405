/*
 * Handles the files in a download folder. inf.ini holds the box name and the PC-made flag and is
 * read through IniFileRw. Each .vminf file holds the record bytes of a FileStatusInfo and sits
 * beside an .aac voice file with the same base name. CreateCoFile writes a request that lists the
 * wanted names. ReadCoFile parses the device's response: it turns each .vminf text entry into a
 * record through ToFileStatusInfo, writes the voice bytes that follow, and rewrites the record.
 * Before calling ReadCoFile with bak true, call SetList so that bakFolders maps each file to its
 * destination folder.
 */
using VMMAP.Models;

namespace VMMAP.Library
{
    /// <summary>
    /// ダウンロードフォルダ内のファイル操作（inf.ini、.vminf 録音情報、co ファイル）
    /// </summary>
    internal class FileManager
    {
        /// <summary>
        /// This counter is static, so it is shared by all instances. Starting from a random value
        /// in 0 to 9999 varies the request file extensions between runs.
        /// </summary>
        private static int coFileCount = new Random().Next(10000);
        private static readonly System.Text.Encoding ShiftJis = System.Text.Encoding.GetEncoding(932);
        /// <summary>
        /// Maps a file name with the .vmdat extension to its backup destination folder. SetList
        /// fills it, and ReadCoFile reads it only when bak is true.
        /// </summary>
        private readonly Dictionary<string, string> bakFolders = new Dictionary<string, string>();
        private const string DataExtension = ".vmdat";
        private const string InfFileName = "inf.ini";
        private const string InfSection = "INF";
        private const string InfoExtension = ".vminf";
        private const string VoiceExtension = ".aac";

        /// <summary>
        /// PCで作成したフォルダ（カスタムボックス）か判定する
        /// </summary>
        /// <returns>1:PC作成 0:inf.iniなし 2:本体のボックス -1:エラー</returns>
        public int IsPcMakeFolder(string folder)
        {
            try
            {
                string ini = Path.Combine(folder, InfFileName);
                if (!File.Exists(ini))
                {
                    return 0;
                }
                // The default is 0, so a missing MAKE key and any value other than 1 both give 2.
                return IniFileRw.GetPrivateProfileInt(InfSection, "MAKE", 0, ini) == 1 ? 1 : 2;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// ボックス名を読み込む（未設定は空文字）
        /// </summary>
        public void ReadBoxName(string folder, ref string boxName)
        {
            var sb = new System.Text.StringBuilder(256);
            // The 256-character buffer limits the name read back to 255 characters, because
            // GetPrivateProfileString reserves one place.
            IniFileRw.GetPrivateProfileString(InfSection, "NAME", "", sb, (uint)sb.Capacity, Path.Combine(folder, InfFileName));
            boxName = sb.ToString();
        }

        /// <summary>
        /// ボックス名を書き込む
        /// </summary>
        public void WriteBoxName(string folder, string boxName)
        {
            IniFileRw.WritePrivateProfileString(InfSection, "NAME", boxName, Path.Combine(folder, InfFileName));
        }

        /// <summary>
        /// フォルダ内のメッセージ数（録音情報ファイル数）
        /// </summary>
        public long GetFileCount(string folder)
        {
            // Only .vminf files are counted, so a voice file without its record is not counted. A
            // missing folder gives 0.
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*" + InfoExtension).Length : 0;
        }

        /// <summary>
        /// ボックス内のメッセージ数（録音情報ファイル数）
        /// </summary>
        public long GetDatFileCount(string folder)
        {
            return GetFileCount(folder);
        }

        /// <summary>
        /// フォルダ内の全録音情報を読み込む（フォルダがなければ0件）
        /// </summary>
        /// <returns>読み込んだ件数、-1:エラー</returns>
        public int ReadInfoAll(string folder, ref List<FileStatusInfo> infos)
        {
            try
            {
                if (!Directory.Exists(folder))
                {
                    return 0;
                }
                // Ordinal sorting gives a stable order regardless of how the file system lists
                // files. Files that ReadInfoOne rejects are skipped without an error.
                foreach (string file in Directory.GetFiles(folder, "*" + InfoExtension).OrderBy(s => s, StringComparer.Ordinal))
                {
                    var info = new FileStatusInfo();
                    if (ReadInfoOne(file, ref info))
                    {
                        infos.Add(info);
                    }
                }
                // The result is the size of the caller's list, so it includes any items the list
                // held before the call.
                return infos.Count;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// 1件の録音情報を読み込む（path は .aac または .vminf）。ファイル名は現在の音声ファイルのパスにする
        /// </summary>
        public bool ReadInfoOne(string path, ref FileStatusInfo info)
        {
            try
            {
                // Both an .aac path and a .vminf path map to the same record file.
                string infoPath = Path.ChangeExtension(path, InfoExtension);
                // The result is false when setDataBytes rejects the bytes read from the file.
                if (!info.file_info.setDataBytes(File.ReadAllBytes(infoPath)))
                {
                    return false;
                }
                // The stored name is replaced with the .aac path beside the record, so a record
                // that was copied or renamed points to its own voice file.
                info.file_info.sts_szFileNm = Path.ChangeExtension(infoPath, VoiceExtension);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 録音情報を書き込む（path は .aac または .vminf）
        /// </summary>
        public bool UpdateInfo(string path, ref FileStatusInfo info)
        {
            try
            {
                // The whole record is rewritten from getDataBytes. A missing .vminf is created.
                File.WriteAllBytes(Path.ChangeExtension(path, InfoExtension), info.file_info.getDataBytes());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// システム応答メッセージのメッセージ名を書き込む
        /// </summary>
        public bool UpdateMsgNm(string path, ref FileStatusInfo info)
        {
            // Only sts_szCalled_Name is copied onto the stored record, so the other fields in the
            // caller's info are not written.
            var stored = new FileStatusInfo();
            if (!ReadInfoOne(path, ref stored))
            {
                return false;
            }
            stored.file_info.sts_szCalled_Name = info.file_info.sts_szCalled_Name;
            return UpdateInfo(path, ref stored);
        }

        /// <summary>
        /// ファイルが存在するか
        /// </summary>
        public bool FindFile(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// ダウンロード後に自動削除するボックスか（"rusuroku/01"、"/naisen/101" の形式）
        /// </summary>
        public bool IsAutoDel(string boxPath)
        {
            // For example, "/naisen/101" is trimmed and split into two parts. The first part is
            // compared with the folder names from resources, and the second is used as the box
            // key.
            string[] parts = boxPath.Trim('/', '\\').Split('/', '\\');
            if (parts.Length < 2)
            {
                return false;
            }
            var ini = VmmApIniFileData.instance();
            var boxes = parts[0] == Properties.ResourceString.RusurokuFolderName ? ini.rusuroku.boxes
                : parts[0] == Properties.ResourceString.NaisenFolderName ? ini.naisen.boxes : null;
            // An unknown top folder or an unknown box gives false.
            return boxes != null && boxes.TryGetValue(parts[1], out bool autoDel) && autoDel;
        }

        /// <summary>
        /// co ファイル（ダウンロード要求）を削除する
        /// </summary>
        public void DeleteCoFile(string cofile)
        {
            try
            {
                // Exceptions are swallowed, so a file that cannot be deleted does not stop the
                // caller.
                if (File.Exists(cofile))
                {
                    File.Delete(cofile);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 事前ダウンロードのフォルダをダウンロードする必要があるか
        /// </summary>
        /// <returns>-1:フォルダにアクセスできない 1:ダウンロード済み（以後は常時ダウンロードで更新する） 0:ダウンロードする</returns>
        public int IsFolderDLOnly(string path)
        {
            if (!Directory.Exists(path))
            {
                return -1;
            }
            //録音のボックスのフォルダがあればダウンロード済み
            if (Directory.Exists(Path.Combine(path, Properties.ResourceString.RusurokuFolderName)) ||
                Directory.Exists(Path.Combine(path, Properties.ResourceString.NaisenFolderName)))
            {
                // Once a box folder exists, this folder is treated as downloaded and is not
                // fetched again here.
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// ダウンロード要求（co ファイル）を作成する。1行に1つのファイル名（Shift-JIS）
        /// </summary>
        /// <param name="pathApp">作成するフォルダ</param>
        /// <param name="fileNames">要求するメッセージのファイル名</param>
        /// <param name="dat">true:音声（.vmdat）と録音情報 false:録音情報（.vminf）のみ</param>
        /// <returns>作成したファイルのパス、失敗時は空文字</returns>
        /// <remarks>ファイル名の末尾5文字（拡張子）は要求ごとに変え、本体の応答ファイルの取得に使う</remarks>
        public string CreateCoFile(string pathApp, List<string> fileNames, bool dat)
        {
            try
            {
                coFileCount = (coFileCount + 1) % 10000;
                // The name is the current time down to milliseconds, then ".c" and the four-digit
                // counter. For example, counter 41 gives ".c0041", and after 9999 the counter
                // wraps to ".c0000".
                string cofile = Path.Combine(pathApp, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".c" + coFileCount.ToString("0000"));
                // For example, "abc.aac" is listed as "abc.vmdat" when dat is true, and as
                // "abc.vminf" otherwise.
                var lines = fileNames.Select(name => Path.ChangeExtension(name, dat ? DataExtension : InfoExtension));
                // Every name, including the last, is followed by CRLF.
                File.WriteAllText(cofile, string.Join("\r\n", lines) + "\r\n", ShiftJis);
                return cofile;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 本体の応答（co ファイル）を録音情報と音声ファイルにする
        /// </summary>
        /// <remarks>
        /// 応答は要求したファイルごとに「名前\t長さ\r\n」とその内容（.vmdat の前にその .vminf）、
        /// 本体にないファイルは長さ -1、最後に「END\r\n」。
        /// 本体の .vminf は「項目=値」の行（Shift-JIS）で、PCの録音情報（FileStatusInfo）に変換する。
        /// </remarks>
        /// <param name="pathApp">保存先フォルダ</param>
        /// <param name="cofile">応答ファイル</param>
        /// <param name="resultFileNames">保存した録音情報ファイル</param>
        /// <param name="dat">音声を含む</param>
        /// <param name="outou">システム応答メッセージ</param>
        /// <param name="bak">バックアップ（保存先はSetListの指定）</param>
        /// <returns>保存したメッセージ数、-1:保存エラー、-4:容量不足</returns>
        public int ReadCoFile(string pathApp, string cofile, ref List<string> resultFileNames, bool dat = false, bool outou = false, bool bak = false)
        {
            byte[] response;
            try
            {
                // If the response cannot be read, nothing has been written yet.
                response = File.ReadAllBytes(cofile);
            }
            catch (Exception)
            {
                return -1;
            }
            // Entries are keyed by the target .vminf path and hold the record and its played flag.
            // This lets the .vmdat entry that follows update the same record.
            var infos = new Dictionary<string, (FileStatusInfo info, bool played)>();
            int count = 0;
            int pos = 0;
            while (pos < response.Length)
            {
                // Each header ends with CRLF. When no CRLF is left, parsing stops and the count so
                // far is returned.
                int lineEnd = IndexOfCrLf(response, pos);
                if (lineEnd < 0)
                {
                    break;
                }
                string[] header = ShiftJis.GetString(response, pos, lineEnd - pos).Split('\t');
                pos = lineEnd + 2;
                // The "END" line has no tab, so it ends the loop here. A header with a non-numeric
                // length also ends it.
                if (header.Length < 2 || !int.TryParse(header[1], out int length))
                {
                    break;
                }
                // A length of -1 means the file is not on the device. No content follows, so pos
                // already points to the next header.
                if (length < 0)
                {
                    continue;
                }
                string name = Path.GetFileName(header[0]);
                // When bak is set, the folder is looked up by the .vmdat form of the name, and
                // pathApp is used if no folder is listed for it.
                string folder = bak && bakFolders.TryGetValue(Path.ChangeExtension(name, DataExtension), out string bakFolder) ? bakFolder : pathApp;
                string infoPath = Path.Combine(folder, Path.ChangeExtension(name, InfoExtension));
                try
                {
                    // The free space needed is the content length plus 4096 bytes. Returning -4
                    // leaves the files already written in place.
                    if (!Utility.CheckDiskFreeSpace(folder, (ulong)length + 4096))
                    {
                        return -4;
                    }
                    // Only .vminf entries are added to resultFileNames and counted. For system
                    // response messages, files with the same number are deleted first.
                    if (Path.GetExtension(name) == InfoExtension)
                    {
                        if (outou)
                        {
                            DeleteOtherOutouFiles(folder, Path.GetFileNameWithoutExtension(name));
                        }
                        infos[infoPath] = ToFileStatusInfo(ShiftJis.GetString(response, pos, length), infoPath, outou);
                        resultFileNames?.Add(infoPath);
                        count++;
                    }
                    else if (infos.ContainsKey(infoPath))
                    {
                        // The voice bytes are saved as .aac, and only when their .vminf came
                        // earlier in the same response.
                        using (var voice = new FileStream(Path.ChangeExtension(infoPath, VoiceExtension), FileMode.Create))
                        {
                            voice.Write(response, pos, length);
                        }
                        // 音声あり（1:本体で再生済み 2:本体で未再生）
                        infos[infoPath].info.file_info.sts_nDown = (byte)(infos[infoPath].played ? 1 : 2);
                    }
                    else
                    {
                        // Data with no preceding record is skipped. The continue also skips the
                        // record write below.
                        pos += length;
                        continue;
                    }
                    // The record is written after its info entry and again after its voice entry,
                    // so the sts_nDown value set for the voice is saved.
                    File.WriteAllBytes(infoPath, infos[infoPath].info.file_info.getDataBytes());
                }
                catch (IOException)
                {
                    return -1;
                }
                catch (UnauthorizedAccessException)
                {
                    return -1;
                }
                // This moves past the content bytes to the next header.
                pos += length;
            }
            return count;
        }

        /// <summary>
        /// バックアップで保存するファイル（.vmdat の名前）とその保存先フォルダ
        /// </summary>
        public void SetList(List<string> fileNames, List<string> destFolders)
        {
            // The map is rebuilt on each call. Pairs are matched by index, extra items in the
            // longer list are ignored, and a repeated name keeps the last folder.
            bakFolders.Clear();
            for (int i = 0; i < fileNames.Count && i < destFolders.Count; i++)
            {
                bakFolders[Path.GetFileName(fileNames[i])] = destFolders[i];
            }
        }

        /// <summary>
        /// システム応答メッセージがダウンロード済みか（名前の日時は名前の変更で変わるため、末尾10文字で照合する）
        /// </summary>
        /// <returns>0:ダウンロード済み -1:フォルダにアクセスできない 1:未ダウンロード</returns>
        public int OutouFileSearch(string pathApp, string fileName, ref string returnPath)
        {
            try
            {
                // The name tail is taken through Utility.Right, and any .vminf whose name ends
                // with it matches.
                string tail = Utility.Right(Path.GetFileNameWithoutExtension(fileName), 10);
                foreach (string infoPath in Directory.GetFiles(pathApp, "*" + tail + InfoExtension))
                {
                    // A record without its .aac file does not count as downloaded.
                    if (File.Exists(Path.ChangeExtension(infoPath, VoiceExtension)))
                    {
                        returnPath = Path.ChangeExtension(infoPath, VoiceExtension);
                        return 0;
                    }
                }
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        private static int IndexOfCrLf(byte[] data, int start)
        {
            // The bound i + 1 < Length keeps the pair inside the array, so a CR in the last byte
            // is not a match.
            for (int i = start; i + 1 < data.Length; i++)
            {
                if (data[i] == '\r' && data[i + 1] == '\n')
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 本体の録音情報（項目=値）をPCの録音情報にする。既にある録音情報のPCでの設定（マーク・再生・タイトル・メモ）は残す
        /// </summary>
        private (FileStatusInfo info, bool played) ToFileStatusInfo(string record, string infoPath, bool outou)
        {
            // Lines without '=' are dropped. The key is the text before the first '=' and the
            // value is everything after it, so "NAME=A=B" gives NAME and "A=B". A repeated key
            // makes ToDictionary throw ArgumentException.
            var values = record.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Where(line => line.Contains('='))
                .ToDictionary(line => line.Substring(0, line.IndexOf('=')), line => line.Substring(line.IndexOf('=') + 1));
            string Value(string key) => values.TryGetValue(key, out string value) ? value : string.Empty;

            var info = new FileStatusInfo();
            // Reading the existing record keeps the PC-side settings. If it is missing or
            // unreadable, a fresh record is used.
            if (!File.Exists(infoPath) || !ReadInfoOne(infoPath, ref info))
            {
                info = new FileStatusInfo();
            }
            string boxName = "";
            // The box name in inf.ini takes precedence over the device's BOXNAME value.
            ReadBoxName(Path.GetDirectoryName(infoPath), ref boxName);
            info.file_info.sts_bProtect = (byte)(Value("PROTECT") == "1" ? 1 : 0);
            info.file_info.sts_szBoxNo = Value("BOXNO");
            info.file_info.sts_szBoxName = boxName != "" ? boxName : Value("BOXNAME");
            info.file_info.sts_szCalled_Num = Value("NUMBER");
            info.file_info.sts_szCalled_Name = Value("NAME");
            info.file_info.sts_szDate = Value("DATE");
            info.file_info.sts_szRecTime = Value("LENGTH");
            info.file_info.sts_szFileNm = Path.ChangeExtension(infoPath, VoiceExtension);
            if (outou)
            {
                // 本体から取得したシステム応答メッセージは本体に転送済み
                info.file_info.sts_bPlay = 1;
            }
            // The played flag is returned apart from the record so that ReadCoFile can set
            // sts_nDown when the voice entry arrives.
            return (info, Value("PLAYED") == "1");
        }

        /// <summary>
        /// 同じ番号の古いシステム応答メッセージを削除する（本体では番号ごとに1つ）
        /// </summary>
        private static void DeleteOtherOutouFiles(string folder, string baseName)
        {
            // The number is the three characters that Utility.Mid takes from position 17. The
            // .vminf and .aac files of other names with the same number are deleted, and the
            // current name is kept.
            string slot = Utility.Mid(baseName, 17, 3);
            foreach (string file in Directory.GetFiles(folder))
            {
                string other = Path.GetFileNameWithoutExtension(file);
                if (other != baseName && Utility.Mid(other, 17, 3) == slot && (Path.GetExtension(file) == InfoExtension || Path.GetExtension(file) == VoiceExtension))
                {
                    File.Delete(file);
                }
            }
        }
    }
}
