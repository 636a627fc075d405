using VMMAP.Models;

namespace VMMAP.Library
{
    /// <summary>
    /// ダウンロードフォルダ内のファイル操作（inf.ini、.vminf 録音情報、co ファイル）
    /// </summary>
    internal class FileManager
    {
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
        /// フォルダ内の全録音情報を読み込む
        /// </summary>
        /// <returns>読み込んだ件数、-1:エラー</returns>
        public int ReadInfoAll(string folder, ref List<FileStatusInfo> infos)
        {
            try
            {
                foreach (string file in Directory.GetFiles(folder, "*" + InfoExtension).OrderBy(s => s, StringComparer.Ordinal))
                {
                    var info = new FileStatusInfo();
                    if (ReadInfoOne(file, ref info))
                    {
                        infos.Add(info);
                    }
                }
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
                string infoPath = Path.ChangeExtension(path, InfoExtension);
                if (!info.file_info.setDataBytes(File.ReadAllBytes(infoPath)))
                {
                    return false;
                }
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
            string[] parts = boxPath.Trim('/', '\\').Split('/', '\\');
            if (parts.Length < 2)
            {
                return false;
            }
            var ini = VmmApIniFileData.instance();
            var boxes = parts[0] == Properties.ResourceString.RusurokuFolderName ? ini.rusuroku.boxes
                : parts[0] == Properties.ResourceString.NaisenFolderName ? ini.naisen.boxes : null;
            return boxes != null && boxes.TryGetValue(parts[1], out bool autoDel) && autoDel;
        }

        /// <summary>
        /// co ファイル（ダウンロード要求）を削除する
        /// </summary>
        public void DeleteCoFile(string cofile)
        {
            try
            {
                if (File.Exists(cofile))
                {
                    File.Delete(cofile);
                }
            }
            catch (Exception)
            {
            }
        }

        public int IsFolderDLOnly(string path)
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public string CreateCoFile(string pathApp, List<string> fileNames, bool dat)
        {
            throw new NotImplementedException("Download messages from the unit into the download folder");
        }

        public int ReadCoFile(string pathApp, string cofile, ref List<string> resultFileNames, bool dat = false, bool outou = false, bool bak = false)
        {
            throw new NotImplementedException("Download messages from the unit into the download folder");
        }

        public void SetList(List<string> fileNames, List<string> destFolders)
        {
            throw new NotImplementedException("Download messages from the unit into the download folder");
        }

        public int OutouFileSerch(string pathApp, string fileName, ref string returnPath)
        {
            throw new NotImplementedException("Download messages from the unit into the download folder");
        }
    }
}
