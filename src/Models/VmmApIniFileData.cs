/*
 * Holds the application's settings in memory and moves them to and from one INI file, one section
 * at a time. A single shared instance, reached through instance(), owns sixteen nested section
 * objects. Each section object keeps a back-reference to that instance and uses its GetIniValue
 * and SetIniValue helpers, which pass the section and key constants declared here, plus the stored
 * file name, to IniFileRw. Callers set the file name with SetIniFileName first, then call
 * GetIniFileReadAll to fill every section or SetIniFileWriteAll to save them; with no name set,
 * both return without touching the file. Reading clamps out-of-range numbers to defaults and, for
 * files that lack the selected-folder list, derives the first selected folder from the older
 * folder entries.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using VMMAP.Library;

namespace VMMAP.Models
{
	/// <summary>
	/// Singleton: with the constructor private and one static instance, every caller shares the
	/// same section objects, so a field changed anywhere is what the next SetIniFileWriteAll saves.
	/// </summary>
	internal class VmmApIniFileData
	{       
        /// <summary>
        /// Default passed for window positions, so a missing entry reads back as -9999 instead of a
        /// plausible coordinate such as 0.
        /// </summary>
        public const int nNoEntry = -9999;

        // SectionのString定義
        public const string szLoginSection = "LOGIN";
        public const string szIPadrEntry = "IP";
        public const string szUserEntry = "USER";
        public const string szPassEntry = "PASS";
        public const string szCheckEntry = "CHECK";

        public const string szFolderSection = "FOLDER";
        public const string szFolderEntry = "FOLDER";
        public const string szInitEntry = "INIT";
        public const string szNextFolder = "NEXTFOLDER";
        public const string szNextFolderName = "NEXTFOLDERNAME";
        public const string szChange = "CHANGE";
        public const string szFolderAlways = "FOLDER_ALWAYS";

        public const string szDispSection = "DISP";
        public const string szNumEntry = "NUM";
        /// <summary>
        /// Also used as a key prefix: DISP_INFO appends the 1-based slot number to build DISP1 to
        /// DISP4, the same strings as the four constants below.
        /// </summary>
        public const string szDispEntry = "DISP";
        public const string szDisp1Entry = "DISP1";
        public const string szDisp2Entry = "DISP2";
        public const string szDisp3Entry = "DISP3";
        public const string szDisp4Entry = "DISP4";
        /// <summary>
        /// COLUM and DELCOLUM are prefixes for the numbered keys COLUM1 to COLUM13 and DELCOLUM1 to
        /// DELCOLUM13.
        /// </summary>
        public const string szColumEntry = "COLUM";
        public const string szDelColumEntry = "DELCOLUM";
        public const string szInfoAlready = "INFO_ALREADY";
        public const string szBoxKind = "BOXKIND";
        public const string szBoxName = "BOXNAME";
        /// <summary>
        /// Prefix for SELFLDPATHLST1 to SELFLDPATHLST11; the first of these also serves as the
        /// format marker that checkVersion1000 looks up.
        /// </summary>
        public const string szSelectFolderList = "SELFLDPATHLST";
        /// <summary>
        /// Used bare as the key for dsp_data.folderName and, with 1 to 4 appended, as the key for
        /// the per-slot folder names.
        /// </summary>
        public const string szFolderNmEntry = "FOLDERNAME";
        public const string szFolderNmAlways = "FOLDERNAME_ALWAYS";

        public const string szExportSection = "EXPORT";
        /// <summary>
        /// The same key names appear under EXPORT and IMPORT; they stay apart because each is read
        /// and written with its own section name.
        /// </summary>
        public const string szExPathEntry = "PATH";
        public const string szExNameEntry = "Name";

        public const string szImportSection = "IMPORT";
        public const string szImPathEntry = "PATH";
        public const string szImNameEntry = "Name";

        public const string szWindowSection = "Window";
        public const string szLeftPosEntry = "Left";
        public const string szRightPosEntry = "Right";
        public const string szTopPosEntry = "Top";
        public const string szBotmPosEntry = "Bottom";
        public const string szTitleEntry = "Title";

        public const string szCodecSection = "CODEC";
        public const string szSysAddFolderEntry = "SYSADDFOLDER";
        public const string szLevelWavOrEntry = "LEVELRVWAVOR";
        public const string szLevelWmaOrEntry = "LEVELRVWMAOR";
        public const string szLevelOrWavEntry = "LEVELRVORWAV";

        public const string szBakUpSection = "BACKUP";
        public const string szHindoEntry = "HINDO";
        public const string szYoubiEntry = "YOUBI";
        public const string szHiEntry = "HI";
        public const string szJikokuHHEntry = "JIKOKUHH";
        public const string szJikokuMMEntry = "JIKOKUMM";
        public const string szZenkaiBiEntry = "ZENKAIBI";
        public const string szZenkaiKaEntry = "ZENKAIKA";
        public const string szYoteibiEntry = "YOTEIBI";
        public const string szRetryCntEntry = "RETRYCNT";
        public const string szRetryWaitEntry = "RETRYWAIT";
        public const string szTimingEntry = "TIMING";

        public const string szBakUpInfSection = "BACKUPINF";
        public const string szYflagEntry = "YFLAG";
        public const string szSflagEntry = "SFLAG";
        public const string szKanryoubiEntry = "KANRYOUBI";

        public const string szDownloadSection = "Download";
        public const string szAlwaysEntry = "Always";
        public const string szMaxCountEntry = "MaxCount";

        public const string szVolumeSection = "VOLUME";
        public const string szVolSetEntry = "VOLSET";
        public const string szVolValEntry = "VOLSET_VALUE";
        public const string szVolMuteEntry = "MUTE_SET";

        /// <summary>
        /// These two sections have no fixed key constants: RUSUROKU_INFO and NAISEN_INFO use
        /// zero-padded box numbers as key names.
        /// </summary>
        public const string szRusurokuSection = "rusuroku";
        public const string szNaisenSection = "naisen";

        public const string szDebugSection = "DEBUG";
        public const string szVisibleInVerEntry = "VISIBLE_IN_VER";

        public const string szWavSaveSection = "WavSave";
        public const string szWsEnable = "Enable";
        public const string szWsPath = "Path";

        public const string szVersionSection = "VERSION";
        public const string szFileVersion = "FILE_VER";
        public const string szAssemblyVersion = "ASSEMBLY_VER";

        public const string szUpdateSection = "UPDATE";
        public const string szUrlEntry = "URL";

        /// <summary>
        /// One object per section, each created in the private constructor and bound to this
        /// instance.
        /// </summary>
        public LOGIN_INFO login;
        public DISP_INFO disp;
        public EXPORT_INFO export;
        public IMPORT_INFO import;
        public WINDOW_INFO window;
        public FOLDER_INFO folder;
        public CODEC_INFO codec;
        public BACKUP_INFO backup;
        public DOWNLOAD_INFO download;
        public VOLUME_INFO volume;
        public RUSUROKU_INFO rusuroku;
        public NAISEN_INFO naisen;
        public DEBUG_INFO debug;
        public WAVSAVE_INFO wav;
        public VERSION_INFO ver;
        public UPDATE_INFO update;

        /// <summary>
        /// Read-only section: it has no writeIniFile, so SetIniFileWriteAll leaves the DEBUG entry
        /// as the file already has it.
        /// </summary>
        public class DEBUG_INFO
        {
            public bool visibleInternalVersion;
            VmmApIniFileData ini;

            public DEBUG_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                visibleInternalVersion = false;
            }
            public void readIniFile()
            {
                uint visible = ini.GetIniValue(VmmApIniFileData.szDebugSection, VmmApIniFileData.szVisibleInVerEntry, 0);
                // Only the exact value 1 turns the flag on; an absent entry reads as 0, and any
                // other number also gives false.
                this.visibleInternalVersion = (visible == 1);
            }
        }
        /// <summary>
        /// Records which build last saved the file: readIniFile loads the stored strings, and
        /// writeIniFile replaces them with the running assembly's file and assembly versions.
        /// </summary>
        public class VERSION_INFO
        {
            public string assemblyVersion;
            public string fileVersion;
            VmmApIniFileData ini;

            public VERSION_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                this.assemblyVersion = string.Empty;
                this.fileVersion = string.Empty;
            }
            public void readIniFile()
            {
                fileVersion = ini.GetIniValue(szVersionSection, szFileVersion, string.Empty);
                assemblyVersion = ini.GetIniValue(szVersionSection, szAssemblyVersion, string.Empty);
            }
            public void writeIniFile()
            {
                //アセンブリバージョンの取得
                string? asmFileVer = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
                // Each version is written only when the runtime reports one, so a null leaves the
                // previous value in the file.
                if (asmFileVer != null)
                {
                    ini.SetIniValue(szVersionSection, szFileVersion, asmFileVer);
                }
                Version? asmVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                if (asmVer != null)
                {
                    ini.SetIniValue(szVersionSection, szAssemblyVersion, asmVer.ToString());
                }
            }
        }
        public class UPDATE_INFO
        {
            public string url;      // 更新用インストーラの配布元アドレス
            VmmApIniFileData ini;

            public UPDATE_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                this.url = string.Empty;
            }
            public void readIniFile()
            {
                url = ini.GetIniValue(szUpdateSection, szUrlEntry, string.Empty);
            }
            public void writeIniFile()
            {
                ini.SetIniValue(szUpdateSection, szUrlEntry, url);
            }
        }
        /// <summary>
        /// Login settings. The password is held in plain text in memory but is stored encrypted
        /// with the Windows data-protection API, scoped to the current user, and Base64-encoded.
        /// </summary>
        public class LOGIN_INFO
        {
            public string ipAddr;
            public string user;
            public string pass;
            public bool check;
            VmmApIniFileData ini;
            
            public LOGIN_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                ipAddr = string.Empty; 
                user = string.Empty;
                pass = string.Empty; 
                check = false;  
            }

            public void readIniFile()
            {
                ipAddr = ini.GetIniValue(szLoginSection, szIPadrEntry, string.Empty);
                user = ini.GetIniValue(szLoginSection, szUserEntry, string.Empty);
                pass = ini.GetIniValue(szLoginSection, szPassEntry, string.Empty);
                try
                {
                    // 保護して保存したパスワードを戻す（保護していない以前の値は読んだまま使う）
                    pass = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(pass), null, DataProtectionScope.CurrentUser));
                }
                catch (Exception)
                {
                }
                uint loginCheckInfo = ini.GetIniValue(szLoginSection, szCheckEntry, 0);
                // Only 1 counts as checked; a missing entry defaults to 0.
                check = (loginCheckInfo == 1);
            }
            public void writeIniFile()
            {
                ini.SetIniValue(szLoginSection, szIPadrEntry, ipAddr);
                ini.SetIniValue(szLoginSection, szUserEntry, user);
                // パスワードはユーザー単位で保護してBase64で保存する
                ini.SetIniValue(szLoginSection, szPassEntry, pass == string.Empty ? string.Empty : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(pass), null, DataProtectionScope.CurrentUser)));
                ini.SetIniValue(szLoginSection, szCheckEntry, check ? 1 : 0);
            }
        }

        /// <summary>
        /// Display settings: four display slots with matching folder names, two sets of thirteen
        /// column names (COLUM and DELCOLUM), eleven selected-folder paths, and the folder names
        /// kept in dsp_data.
        /// </summary>
        public class DISP_INFO
        {
            /// <summary>
            /// Sizes of the numbered key families. writeIniFile pads each list to these counts with
            /// empty strings and writes exactly this many keys.
            /// </summary>
            public const int DISP_NUM_MAX = 4;
            public const int COLUM_NUM_MAX = 13;
            public const int SEL_FOLDER_MAX = 11;
            /// <summary>
            /// Marker column; when it is absent from both column lists after reading, readIniFile
            /// shifts colum.
            /// </summary>
            const string strFlagColumn = "ﾌﾗｸﾞ";

            public int num;
            public List<string> folder;
            public List<string> disp;
            public List<string> colum;
            public List<string> delColum;
            public int infoAlready;

            public List<string>  selFolder;
            public string boxKind;
            public string boxName;
            public DISP_DATA dsp_data;

            string[] defColum = { "取込", "再生/未再生", "保護/非保護", "BOX番号", "相手番号", "相手名称", "日時", "録音時間", "ファイル名", string.Empty, string.Empty, string.Empty, string.Empty };
            string[] defDelColum = { "BOX名称", "タイトル", "メモ", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            VmmApIniFileData ini;

            public DISP_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                this.num = 0;
                this.folder = new List<string>();
                this.disp = new List<string>();
                this.colum = new List<string>();
                this.delColum = new List<string>();
                this.infoAlready = 0;
                this.boxKind = "";
                this.boxName = "";
                this.selFolder = new List<string>();
                this.dsp_data = new DISP_DATA();
            }

            /// <summary>
            /// Entries are appended to the existing lists, not cleared first. The mapping from
            /// index i to key i+1 (for example disp[0] holding DISP1) therefore holds when the
            /// lists start empty, as they do after construction.
            /// </summary>
            public void readIniFile()
            {
                num = (int)ini.GetIniValue(szDispSection, szNumEntry, 0);
                // GetIniValue returns uint, and a value above int.MaxValue turns negative after
                // the cast in the default unchecked context; this line clamps any negative result
                // to 0.
                num = (num < 0) ?  0 : num;

                for (int i = 0; i < DISP_NUM_MAX; i++)
                {
                    // Keys are the prefix plus the 1-based index: i = 0 gives DISP1 and
                    // FOLDERNAME1.
                    string key = szDispEntry + (i + 1);
                    string work = ini.GetIniValue(szDispSection, key, string.Empty);
                    disp.Add(work);

                    key = szFolderNmEntry + (i + 1);
                    work = ini.GetIniValue(szDispSection, key, string.Empty);
                    folder.Add(work);
                }
                for (int i = 0; i < COLUM_NUM_MAX; i++)
                {
                    string key = szColumEntry + (i + 1);
                    string work = ini.GetIniValue(szDispSection, key, string.Empty);
                    colum.Add(work);

                    key = szDelColumEntry + (i + 1);
                    work = ini.GetIniValue(szDispSection, key, string.Empty);
                    delColum.Add(work);
                }
                // When neither list contains the marker, colum is shifted right by one: the marker
                // goes to index 0 and the last entry is dropped, keeping thirteen items. For
                // example, [A, B, …, M] becomes [marker, A, …, L].
                int checkSpaceCol = colum.IndexOf(strFlagColumn);
                int checkSpaceDelCol = delColum.IndexOf(strFlagColumn);
                if ( checkSpaceCol < 0 && checkSpaceDelCol < 0 )
                {
                    // ｽﾍﾟｰｽの列以外は、全て＋１してる列が戻ってきてるので戻す。このままだとマニュアル画面表示が合わない
                    colum.Insert(0, strFlagColumn);
                    // Keeps the count at COLUM_NUM_MAX; the value read from COLUM13 is discarded
                    // in this case.
                    colum.RemoveAt(colum.Count - 1);
                }

                infoAlready = (int)ini.GetIniValue(szDispSection, szInfoAlready, 0);
                boxKind = ini.GetIniValue(szDispSection, szBoxKind, string.Empty);
                boxName = ini.GetIniValue(szDispSection, szBoxName, string.Empty);

                for (int i = 0; i < SEL_FOLDER_MAX; i++)
                {
                    string key = szSelectFolderList + (i + 1);
                    string work = ini.GetIniValue(szDispSection, key, string.Empty);
                    selFolder.Add(work);
                }
                // The bare FOLDERNAME key, distinct from FOLDERNAME1 to FOLDERNAME4 read above,
                // fills dsp_data.
                dsp_data.folderName = ini.GetIniValue(szDispSection, szFolderNmEntry, string.Empty);
                dsp_data.folderNameAlways = ini.GetIniValue(szDispSection, szFolderNmAlways, string.Empty);
            }
            /// <summary>
            /// Writes from the current fields, padding short lists with empty strings so every
            /// numbered key is written; entries beyond the maximum counts are not saved. It reads
            /// ini.folder.change, so FOLDER_INFO.change must be set before saving.
            /// </summary>
            public void writeIniFile()
            {
                // In that case the in-memory num and disp are reset as well (num becomes 0 and
                // disp four empty slots), and FOLDERNAME takes the pending folder.nextFolderName
                // instead of dsp_data.folderName.
                if (ini.folder.change)  // 親フォルダ変更時は空で書く 
                {
                    ini.SetIniValue(szDispSection, szFolderNmEntry, ini.folder.nextFolderName);
                    num = 0;
                    disp.Clear();
                    for (int i = 0; i < DISP_NUM_MAX; i++)
                    {
                        disp.Add(string.Empty);
                    }
                }
                else
                {
                    ini.SetIniValue(szDispSection, szFolderNmEntry, dsp_data.folderName);
                }
                // folderNameAlways is written whether or not the folder changed.
                ini.SetIniValue(szDispSection, szFolderNmAlways, dsp_data.folderNameAlways);

                ini.SetIniValue(szDispSection, szNumEntry, num);
                for (int i = 0; i < DISP_NUM_MAX; i++)
                {
                    string key = szDispEntry + (i + 1);
                    // A count below i + 1 means slot i is missing, and adding an empty string
                    // makes disp[i] valid; for example, a two-item list gains items at i = 2 and i
                    // = 3.
                    if (disp.Count < ( i + 1 )) 
                    {
                        disp.Add(string.Empty);
                    }
                    ini.SetIniValue(szDispSection, key, disp[i]);

                    key = szFolderNmEntry + (i + 1);
                    if (folder.Count < (i + 1))
                    {
                        folder.Add(string.Empty);
                    }
                    ini.SetIniValue(szDispSection, key, folder[i]);
                }
                ini.SetIniValue(szDispSection, szInfoAlready, infoAlready);
                ini.SetIniValue(szDispSection, szBoxKind, boxKind);
                ini.SetIniValue(szDispSection, szBoxName, boxName);
                // Column lists are written as held, without undoing the marker shift made in
                // readIniFile. The marker therefore lands in COLUM1, and the next read finds it
                // and does not shift again.
                for (int i = 0; i < COLUM_NUM_MAX; i++)
                {
                    string key = szColumEntry + (i + 1);
                    if (colum.Count < (i + 1))
                    {
                        colum.Add(string.Empty);
                    }
                    ini.SetIniValue(szDispSection, key, colum[i]);
                }
                for (int i = 0; i < COLUM_NUM_MAX; i++)
                {
                    string key = szDelColumEntry + (i + 1);
                    if (delColum.Count < (i + 1))
                    {
                        delColum.Add(string.Empty);
                    }
                    ini.SetIniValue(szDispSection, key, delColum[i]);
                }
                // Selected-folder paths are padded and written the same way, eleven keys in all.
                for (int i = 0; i < SEL_FOLDER_MAX; i++)
                {
                    string key = szSelectFolderList + (i + 1);
                    if (selFolder.Count < (i + 1))
                    {
                        selFolder.Add(string.Empty);
                    }
                    ini.SetIniValue(szDispSection, key, selFolder[i]);
                }
            }
        }

        /// <summary>
        /// Plain holder; DISP_INFO fills folderName and folderNameAlways from the FOLDERNAME and
        /// FOLDERNAME_ALWAYS keys.
        /// </summary>
        public class DISP_DATA
        {
            public string folderName;
            public string nextFolderName;
            public string folderNameAlways;
            public DISP_DATA()
            {
                this.folderName = string.Empty;
                this.nextFolderName = string.Empty;
                this.folderNameAlways = string.Empty;
            }
        }

        public class EXPORT_INFO
        {
            public string exPath;
            public string exName;
            VmmApIniFileData ini;

            public EXPORT_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                this.exPath = string.Empty;
                this.exName = string.Empty;
            }
            public void readIniFile()
            {
                exPath = ini.GetIniValue(szExportSection, szExPathEntry, string.Empty);
                exName = ini.GetIniValue(szExportSection, szExNameEntry, string.Empty);
            }
            public void writeIniFile()
            {
                ini.SetIniValue(szExportSection, szExPathEntry, exPath);
                ini.SetIniValue(szExportSection, szExNameEntry, exName);
            }
        }

        public class IMPORT_INFO
        {
            public string imPath;
            public string imName;
            VmmApIniFileData ini;

            public IMPORT_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                this.imPath = string.Empty;
                this.imName = string.Empty;
            }
            public void readIniFile()
            {
                imPath = ini.GetIniValue(szImportSection, szImPathEntry, string.Empty);
                imName = ini.GetIniValue(szImportSection, szImNameEntry, string.Empty);
            }
            public void writeIniFile()
            {
                ini.SetIniValue(szImportSection, szImPathEntry, imPath);
                ini.SetIniValue(szImportSection, szImNameEntry, imName);
            }
        }

        /// <summary>
        /// The constructor's zeros apply only until readIniFile runs; after that, a missing edge
        /// holds nNoEntry rather than 0.
        /// </summary>
        public class WINDOW_INFO
        {
            public int left;
            public int right;
            public int top;
            public int bottom;
            VmmApIniFileData ini;

            public int invalid = nNoEntry;

            public WINDOW_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                this.left = 0;
                this.right = 0;
                this.top = 0;
                this.bottom = 0;
            }
            public void readIniFile()
            {
                // If the lookup hands back the -9999 default reinterpreted as uint, the int cast
                // restores -9999 in the default unchecked context.
                left = (int)ini.GetIniValue(szWindowSection, szLeftPosEntry, invalid);
                right = (int)ini.GetIniValue(szWindowSection, szRightPosEntry, invalid);
                top = (int)ini.GetIniValue(szWindowSection, szTopPosEntry, invalid);
                bottom = (int)ini.GetIniValue(szWindowSection, szBotmPosEntry, invalid);
            }
            public void writeIniFile()
            {
                // Whatever the fields hold, including -9999 from a missing entry, is written back
                // as decimal text.
                ini.SetIniValue(szWindowSection, szLeftPosEntry, left);
                ini.SetIniValue(szWindowSection, szRightPosEntry, right);
                ini.SetIniValue(szWindowSection, szTopPosEntry, top);
                ini.SetIniValue(szWindowSection, szBotmPosEntry, bottom);
            }
        }

        /// <summary>
        /// Base folder, pending next folder and the change flag; change also decides what
        /// DISP_INFO.writeIniFile saves for FOLDERNAME and the display slots.
        /// </summary>
        public class FOLDER_INFO
        {
            public string folder;
            public int init;
            public string nextFolder;
            public string nextFolderName;
            public bool change;
            public string folderAlways;
            VmmApIniFileData ini;

            public FOLDER_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                this.folder = string.Empty;
                this.init = 0;
                this.nextFolder = string.Empty;
                this.nextFolderName = string.Empty;
                this.change = false;
                this.folderAlways = string.Empty;
            }
            public void readIniFile()
            {
                folder = ini.GetIniValue(szFolderSection, szFolderEntry, string.Empty);
                init = (int)ini.GetIniValue(szFolderSection, szInitEntry, 0);
                // A negative init is clamped to 0.
                init = (init < 0) ? 0 : init;
                nextFolder = ini.GetIniValue(szFolderSection, szNextFolder, string.Empty);
                nextFolderName = ini.GetIniValue(szFolderSection, szNextFolderName, string.Empty);
                int chg = (int)ini.GetIniValue(szFolderSection, szChange, 0);
				// Only the value 1 marks a pending change.
				change = (chg == 1);
                folderAlways = ini.GetIniValue(szFolderSection, szFolderAlways, string.Empty);
            }
            public void writeIniFile()
            {
                // Works on a copy, so the in-memory folder keeps its original form. A non-empty
                // path gains one trailing backslash: C:\rec becomes C:\rec\, while C:\rec\ is left
                // alone.
                string fld = folder ; 
                if ( fld != string.Empty && !fld.EndsWith(@"\")) 
                {
                    fld += @"\";
                }

                // While a change is pending, the FOLDER entry is saved empty, and CHANGE is still
                // saved as 1, so the next read sees the change again.
                if (change) 
                {
                    fld = string.Empty;
                };
                ini.SetIniValue(szFolderSection, szFolderEntry, fld);
                ini.SetIniValue(szFolderSection, szInitEntry, init);
                ini.SetIniValue(szFolderSection, szNextFolder, nextFolder);
                ini.SetIniValue(szFolderSection, szNextFolderName, nextFolderName);
                ini.SetIniValue(szFolderSection, szChange, change ? 1 : 0);

                // FOLDER_ALWAYS follows the same backslash rule but is never blanked by change.
                fld = folderAlways;
                if (fld != string.Empty && !fld.EndsWith(@"\"))
                {
                    fld += @"\";
                }
                ini.SetIniValue(szFolderSection, szFolderAlways, fld);
            }
        }

        public class CODEC_INFO
        {
            public string sysAddFolder;
            VmmApIniFileData ini;

            public CODEC_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                this.sysAddFolder = string.Empty;
            }
            public void readIniFile()
            {
                sysAddFolder = ini.GetIniValue(szCodecSection, szSysAddFolderEntry, string.Empty);
            }
            public void writeIniFile()
            {
                ini.SetIniValue(szCodecSection, szSysAddFolderEntry, sysAddFolder);
            }
        }

        /// <summary>
        /// Backup schedule and retry settings; readIniFile supplies defaults and lower bounds, and
        /// writeIniFile saves the fields unchanged.
        /// </summary>
        public class BACKUP_INFO
        {
            public int hindo;
            public int youbi;
            public int hi;
            public int jikokuhh;
            public int jikokumm;
            public string zenkaibi;
            public int zenkaika;
            public string yoteibi;
            public int backUpRetryCnt;
            public int backUpRetryWait;
            public int timing;
            VmmApIniFileData ini;

            public BACKUP_INFO(VmmApIniFileData ini) 
            {
                this.ini = ini;
                this.hindo = 0;
                this.youbi = 0;
                this.hi = 0;
                this.jikokuhh = 0;
                this.jikokumm = 0;
                this.zenkaibi = string.Empty;
                this.zenkaika = 0;
                this.yoteibi = string.Empty;
                this.backUpRetryCnt = 0;
                this.backUpRetryWait = 0;
                this.timing = 0;
            }
            public void readIniFile()
            {
                hindo = (int)ini.GetIniValue(szBakUpSection, szHindoEntry, 0);
                hindo = (hindo < 0) ? 0 : hindo ;
                youbi = (int)ini.GetIniValue(szBakUpSection, szYoubiEntry, 0);
                youbi = (youbi < 0) ? 0 : youbi;
                // hi defaults to 1, and a negative value also falls back to 1, unlike the fields
                // above that fall back to 0; a stored 0 stays 0.
                hi = (int)ini.GetIniValue(szBakUpSection, szHiEntry, 1);
                hi = (hi < 0) ? 1 : hi; 
                jikokuhh = (int)ini.GetIniValue(szBakUpSection, szJikokuHHEntry, 0);
                jikokuhh = (jikokuhh < 0) ? 0 : jikokuhh;
                jikokumm = (int)ini.GetIniValue(szBakUpSection, szJikokuMMEntry, 0);
                jikokumm = (jikokumm < 0) ? 0 : jikokumm;
                zenkaibi = ini.GetIniValue(szBakUpSection, szZenkaiBiEntry, string.Empty);
                zenkaika = (int)ini.GetIniValue(szBakUpSection, szZenkaiKaEntry, 0);
                zenkaika = (zenkaika < 0) ? 0 : zenkaika;
                yoteibi = ini.GetIniValue(szBakUpSection, szYoteibiEntry, string.Empty);
                // A missing entry gives 3, and a stored 0 or negative value becomes 1, so the
                // count is at least 1.
                backUpRetryCnt = (int)ini.GetIniValue(szBakUpSection, szRetryCntEntry, 3);
                backUpRetryCnt = (backUpRetryCnt < 1) ? 1 : backUpRetryCnt;
                // The wait defaults to 60000 and is raised to at least 10000; for example, a
                // stored 5000 reads as 10000.
                backUpRetryWait = (int)ini.GetIniValue(szBakUpSection, szRetryWaitEntry, 60000);
                backUpRetryWait = (backUpRetryWait < 10000) ? 10000 : backUpRetryWait;
                timing = (int)ini.GetIniValue(szBakUpSection, szTimingEntry, 0);
                timing = (timing < 0) ? 0 : timing;

				// 毎週・毎月では日ごとのフォルダは選べないので月ごとに戻す
                if ( hindo == 2 || hindo == 3 )
                {
                    if ( timing == 3 )
                    {
                        timing = 0;
                    }
                }

            }
            /// <summary>
            /// No clamping here: values that callers set outside the ranges above are stored as
            /// given and corrected on the next read.
            /// </summary>
            public void writeIniFile()
            {
                ini.SetIniValue(szBakUpSection, szHindoEntry, hindo);
                ini.SetIniValue(szBakUpSection, szYoubiEntry, youbi);
                ini.SetIniValue(szBakUpSection, szHiEntry, hi);
                ini.SetIniValue(szBakUpSection, szJikokuHHEntry, jikokuhh);
                ini.SetIniValue(szBakUpSection, szJikokuMMEntry, jikokumm);
                ini.SetIniValue(szBakUpSection, szZenkaiBiEntry, zenkaibi);
                ini.SetIniValue(szBakUpSection, szZenkaiKaEntry, zenkaika);
                ini.SetIniValue(szBakUpSection, szYoteibiEntry, yoteibi);
                ini.SetIniValue(szBakUpSection, szRetryCntEntry, backUpRetryCnt);
                ini.SetIniValue(szBakUpSection, szRetryWaitEntry, backUpRetryWait);
                ini.SetIniValue(szBakUpSection, szTimingEntry, timing);
            }
        }

        public class DOWNLOAD_INFO
        {
            public bool always;
            public int maxCount;
            VmmApIniFileData ini;

            public DOWNLOAD_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                this.always = false;
                this.maxCount = 0;
            }
            public void readIniFile()
            {
                int value = (int)ini.GetIniValue(szDownloadSection, szAlwaysEntry, 0);
                // Only 1 turns always on.
                always = (value == 1);
                value = (int)ini.GetIniValue(szDownloadSection, szMaxCountEntry, 1);
                // maxCount is limited to 1 to 3; a missing entry and any value outside that range,
                // such as 0 or 5, yield 1.
                if (value < 1 || value > 3)
                {
                    value = 1;
                }
                maxCount = value;
            }
            public void writeIniFile()
            {
                ini.SetIniValue(szDownloadSection, szAlwaysEntry, always ? 1 : 0);
                ini.SetIniValue(szDownloadSection, szMaxCountEntry, maxCount);
            }
        }

        public class VOLUME_INFO
        {
            public bool change;
            public bool mute;
            public int volume;
            VmmApIniFileData ini;

            public VOLUME_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                this.change = false;
                this.mute = false; 
                // 50 is the default both before reading and for a missing or negative stored
                // value.
                this.volume = 50;
            }
            public void readIniFile()
            {
                int value = (int)ini.GetIniValue(szVolumeSection, szVolSetEntry, 0);
                change = (value == 1);
                value = (int)ini.GetIniValue(szVolumeSection, szVolMuteEntry, 0);
                mute = (value == 1);
                volume = (int)ini.GetIniValue(szVolumeSection, szVolValEntry, 50);
                // Only negatives are replaced; there is no upper bound here, so a stored 150 stays
                // 150.
                volume = (volume < 0) ? 50 : volume;
            }
            public void writeIniFile()
            {
                ini.SetIniValue(szVolumeSection, szVolSetEntry, change ? 1 : 0);
                ini.SetIniValue(szVolumeSection, szVolMuteEntry, mute ? 1 : 0);
                ini.SetIniValue(szVolumeSection, szVolValEntry, volume);
            }
        }

        /// <summary>
        /// Per-box on/off flags keyed by two-digit box numbers 01 to 99. A box with no valid entry
        /// is absent from the dictionary rather than false.
        /// </summary>
        public class RUSUROKU_INFO
        {
            public const int RUSUROKU_BOX_MIN = 1;
            public const int RUSUROKU_BOX_MAX = 99;

            public Dictionary<string, bool> boxes;
            VmmApIniFileData ini;

            public RUSUROKU_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                this.boxes = new Dictionary<string, bool>();
            }

            public void readIniFile()
            {
                for ( int i = RUSUROKU_BOX_MIN ; i <= RUSUROKU_BOX_MAX ; i++ )
                {
                    string key = i.ToString("00");
                    // 1000 is a default outside 0 and 1, so a missing entry or any other number is
                    // skipped; i = 7 looks up key 07.
                    uint value = ini.GetIniValue(szRusurokuSection, key, 1000 );
                    if ( value == 0 || value == 1)
                    {
                        // Dictionary.Add throws on an existing key, so readIniFile may run only
                        // once per instance: a repeat meets the keys already added.
                        this.boxes.Add( key, value == 1 );
                    }
                }
            }
            public void writeIniFile()
            {
                // Only boxes present in the dictionary are written. An empty dictionary leaves the
                // section untouched, and entries removed from the dictionary are not deleted from
                // the file.
                if (this.boxes == null || this.boxes.Count <= 0 )
                {
                    return;
                }
                foreach (KeyValuePair<string, bool> pair in this.boxes)
                {
                    ini.SetIniValue(szRusurokuSection, pair.Key, pair.Value ? 1 : 0);
                }
            }
        }
        /// <summary>
        /// Same scheme as RUSUROKU_INFO for box numbers 101 to 999 with three-digit keys, so a read
        /// performs 899 lookups.
        /// </summary>
        public class NAISEN_INFO
        {
            public const int NAISEN_BOX_MIN = 101;
            public const int NAISEN_BOX_MAX = 999;

            public Dictionary<string, bool> boxes;
            VmmApIniFileData ini;

            public NAISEN_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                this.boxes = new Dictionary<string, bool>();
            }
            public void readIniFile()
            {
                for (int i = NAISEN_BOX_MIN; i <= NAISEN_BOX_MAX; i++)
                {
                    // i = 101 gives key 101; the 000 format pads only numbers below 100, which
                    // this range never reaches.
                    string key = i.ToString("000");
                    uint value = ini.GetIniValue(szNaisenSection, key, 1000);
                    if (value == 0 || value == 1)
                    {
                        // The same once-per-instance rule applies, since Add throws on a repeated
                        // key.
                        this.boxes.Add(key, value == 1);
                    }
                }
            }
            public void writeIniFile()
            {
                if (this.boxes == null || this.boxes.Count <= 0)
                {
                    return;
                }
                foreach (KeyValuePair<string, bool> pair in this.boxes)
                {
                    ini.SetIniValue(szNaisenSection, pair.Key, pair.Value ? 1 : 0);
                }
            }
        }

        public class WAVSAVE_INFO
        {
            public bool wsEnable;
            public string wsPath;
            VmmApIniFileData ini;
            public WAVSAVE_INFO(VmmApIniFileData ini)
            {
                this.ini = ini;
                this.wsEnable = false;
                this.wsPath = string.Empty;
            }
            public void readIniFile()
            {
                int enable = (int)ini.GetIniValue(szWavSaveSection, szWsEnable, 0);
                // Only 1 enables saving; the path is kept regardless of the flag.
                wsEnable = (enable == 1);
                wsPath = ini.GetIniValue(szWavSaveSection, szWsPath, string.Empty);
            }
            public void writeIniFile()
            {
                ini.SetIniValue(szWavSaveSection, szWsEnable, wsEnable ? 1 : 0);
                ini.SetIniValue(szWavSaveSection, szWsPath, wsPath);
            }
        }

        /// <summary>
        /// Created during type initialization. The constructor only builds empty sections, so
        /// nothing is read until a file name is set and GetIniFileReadAll runs.
        /// </summary>
        private static VmmApIniFileData _instance = new VmmApIniFileData();

        public static VmmApIniFileData instance()
        {
            return _instance;
        }
        /// <summary>
        /// Private, so outside code goes through instance(). Passing this lets each section reach
        /// the shared GetIniValue and SetIniValue helpers and the file name.
        /// </summary>
        private VmmApIniFileData()
        {
            iniFileName = string.Empty;
            login = new LOGIN_INFO(this);
            disp = new DISP_INFO(this);
            export = new EXPORT_INFO(this);
            import = new IMPORT_INFO(this);
            window = new WINDOW_INFO(this);
            folder = new FOLDER_INFO(this);
            codec = new CODEC_INFO(this);
            backup = new BACKUP_INFO(this);
            download = new DOWNLOAD_INFO(this);
            volume = new VOLUME_INFO(this);
            rusuroku = new RUSUROKU_INFO(this);
            naisen = new NAISEN_INFO(this);
            debug = new DEBUG_INFO(this);
            wav = new WAVSAVE_INFO(this);
            ver = new VERSION_INFO(this);
            update = new UPDATE_INFO(this);
        }

        /// <summary>
        /// Empty until SetIniFileName is called; both bulk methods treat an empty name as no file
        /// and do nothing.
        /// </summary>
        string iniFileName;

        /// <summary>
        /// Stores the path only; no file is opened or read here.
        /// </summary>
        public void SetIniFileName(string iniFileName)
        {
            this.iniFileName = iniFileName;
        }

        /// <summary>
        /// Sentinel default: getting it back from the SELFLDPATHLST1 lookup means the lookup fell
        /// back to the default, which checkVersion1000 takes as an older-format file.
        /// </summary>
        const string szVersion1000 = "NOTFOUND";
        bool isVersion1000;

        /// <summary>
        /// Sets isVersion1000 only when SELFLDPATHLST1 comes back equal to the sentinel; the flag
        /// is reset to false first on each call.
        /// </summary>
        private void checkVersion1000()
        {
            isVersion1000 = false;
            string SelectFolderList1 = VmmApIniFileData.szSelectFolderList + "1";
            if (GetIniValue(szDispSection, SelectFolderList1, szVersion1000) == szVersion1000)
            {
                isVersion1000 = true;
            }
        }
        /// <summary>
        /// Runs only for older-format files, after disp and folder are read. It fills only
        /// selFolder[0], which readIniFile guarantees exists, and changes memory only, so the
        /// result reaches the file on the next SetIniFileWriteAll.
        /// </summary>
        private void convV1iniToV2ini()
        {
            // 新規選択フォルダにｾｯﾄ
            if( disp.selFolder[0] == string.Empty )
            {
                // Paths are joined by plain concatenation, relying on folder.folder already ending
                // in a backslash as FOLDER_INFO.writeIniFile stores it; for example, C:\rec\ plus
                // box1 gives C:\rec\box1.
                if (folder.folder != string.Empty && disp.dsp_data.folderName != string.Empty)
                {
                    disp.selFolder[0] = folder.folder + disp.dsp_data.folderName;
                }
                // With init 1, a complete next-folder pair overrides the value set above; with any
                // other init, the next-folder fields are cleared.
                if (folder.init == 1)
                {
                    if (folder.nextFolder != string.Empty && folder.nextFolderName != string.Empty)
                    {
                        disp.selFolder[0] = folder.nextFolder + folder.nextFolderName;
                    }
                }
                else
                {
                    folder.nextFolder = string.Empty;
                    folder.nextFolderName = string.Empty;
                }
            }
        }

        /// <summary>
        /// checkVersion1000 runs first and the conversion last, because convV1iniToV2ini needs the
        /// disp and folder values loaded in between.
        /// </summary>
        public void GetIniFileReadAll()
        {
			if (iniFileName == string.Empty)  return;
            checkVersion1000();
            login.readIniFile();
            disp.readIniFile();
            export.readIniFile();
            import.readIniFile();
            window.readIniFile();
            folder.readIniFile();
            codec.readIniFile();
            backup.readIniFile();
            download.readIniFile();
            volume.readIniFile();
            rusuroku.readIniFile();
            naisen.readIniFile();
            debug.readIniFile();
            wav.readIniFile();
            ver.readIniFile();
            update.readIniFile();
            if (isVersion1000)
            {
                convV1iniToV2ini();
            }
        }

        /// <summary>
        /// Saves every section except DEBUG, which has no writer. Each section writes only its own
        /// keys, so DISP still sees folder.change from memory even though FOLDER is written after
        /// it; isVersion1000 plays no part here.
        /// </summary>
        public void SetIniFileWriteAll()
        {
            if (iniFileName == string.Empty)  return;
            login.writeIniFile();
			disp.writeIniFile();
			export.writeIniFile();
			import.writeIniFile();
			window.writeIniFile();
			folder.writeIniFile();
			codec.writeIniFile();
			backup.writeIniFile();
			download.writeIniFile();
			volume.writeIniFile();
            rusuroku.writeIniFile();
            naisen.writeIniFile();
            wav.writeIniFile();
            ver.writeIniFile();
            update.writeIniFile();
        }

        /// <summary>
        /// Reads a string through a 1024-character StringBuilder whose capacity is passed as the
        /// buffer size. def is returned when the key is absent, which the sentinel check in
        /// checkVersion1000 relies on.
        /// </summary>
        public string GetIniValue(string section, string key, string def)
        {
            StringBuilder sb = new StringBuilder(1024);
            IniFileRw.GetPrivateProfileString(section, key, def, sb, (uint)sb.Capacity, iniFileName);
            return sb.ToString();
        }

        /// <summary>
        /// Integer read returning uint; callers cast the result to int and clamp it, and the
        /// default they pass often doubles as the absent value.
        /// </summary>
        public uint GetIniValue(string section, string key, int def)
        {
            return IniFileRw.GetPrivateProfileInt(section, key, def, iniFileName);
        }

        /// <summary>
        /// The writer's return value is passed through, and none of the callers in this class check
        /// it.
        /// </summary>
        public uint SetIniValue(string section, string key, string val )
        {
            return IniFileRw.WritePrivateProfileString(section, key, val, iniFileName);
        }

        /// <summary>
        /// Numbers are stored as decimal text via ToString, so -9999, for example, is written as
        /// the text -9999.
        /// </summary>
        public uint SetIniValue(string section, string key, int val)
        {
            return IniFileRw.WritePrivateProfileString(section, key, val.ToString(), iniFileName);
        }
	}	
}
