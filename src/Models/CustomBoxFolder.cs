/*
 * Creates and deletes custom box folders under two box roots inside
 * CommonData.Instance.CurrentFolder, named by ResourceString.NaisenFolderName and
 * ResourceString.RusurokuFolderName. FolderType picks the root: Ext selects the first, and any
 * other value selects the second. CreateCustomBox and DeleteCustomBox store their outcome in
 * Result on the single instance and also return it. ShowResultDisplay shows the message for that
 * stored outcome, so it must be called after the operation it reports and before another operation
 * replaces Result. NewFolderName proposes a default name that is free under both roots.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using VMMAP.Library;
using VMMAP.Properties;

namespace VMMAP.Models
{
    /// <summary>
    /// カスタムボックスフォルダ
    /// </summary>
    internal class CustomBoxFolder
    {
        //
        // カスタムボックスフォルダ用

        // フォルダ選択
        public enum FolderType
        {
            Ext = 0, //0
            Ans,     //1
        }
        //
        // 操作結果
        public enum ResultType
        {
            /// <summary>
            /// None is the initial value of Result, so calling ShowResultDisplay before any
            /// operation shows nothing, just as for Success.
            /// </summary>
            None,
            Success,
            ErrorNotInput,
            ErrorInputValue,
            ErrorInputDigits,
            ErrorAlreadyExists,
            ErrorNoInformation,
            ErrorCreate,
            ErrorDelete,
        }
        //
        // 初期フォルダ名
        public const string InitFolderName = "新規フォルダー";


        // シングルトンインスタンスを作成
        private static readonly CustomBoxFolder instance = new CustomBoxFolder();

        private CustomBoxFolder()
        {
        }

        /// <summary>
        /// シングルトンインスタンスを取得
        /// </summary>
        public static CustomBoxFolder Instance
        {
            get
            {
                return instance;
            }
        }
        //
        // 操作結果
        private ResultType Result { get; set; }

        /// <summary>
        /// 新規フォルダ名を生成する
        /// </summary>
        /// <returns></returns>
        public static string NewFolderName()
        {
            // The loop tries the initial name first, then the same name with (1), (2) and so on.
            // On each pass the name checked is the one built on the pass before, so if the base
            // name and (1) exist, the third pass checks (2) and returns it if free.
            string newFolderName = InitFolderName;
            bool folderExists = false;
            int createCount = 0;

            while (true)
            {
                // フォルダIDを判定
                folderExists = false;

                //
                // カウンタを更新
                createCount++;

                //
                // 使用可能フォルダのパスを取得する（既存チェック用）
                string naisenBoxPath = Path.Combine(Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.NaisenFolderName), newFolderName);
                // A name counts as taken if it exists under either root, so the proposal is free
                // in both.
                string rusurokuBoxPath = Path.Combine(Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.RusurokuFolderName), newFolderName);

                //
                // フォルダの存在チェック
                if (Utility.PathIsDirectory(naisenBoxPath) || Utility.PathIsDirectory(rusurokuBoxPath))
                {
                    folderExists = true;
                }

                //
                // 存在しなければ終了する
                if (!folderExists)
                {
                    break;
                }

                //
                // フォルダ名を更新
                newFolderName = "新規フォルダー(" + createCount.ToString() + ")";
            }
            return newFolderName;
        }

        /// <summary>
        /// カスタムボックス作成
        /// </summary>
        /// <param name="fldType">ディレクトリ種別</param>
        /// <param name="boxName">作成する名称</param>
        /// <returns>処理結果</returns>
        public ResultType CreateCustomBox(FolderType fldType, string boxName)
        {
            //
            // 名称の入力チェック
            //
            Result = ResultType.ErrorNotInput;
            // Result is set to each check's error before that check, so an early return carries
            // the matching code, and a run that passes every check overwrites it.
            if (boxName == null || boxName == string.Empty)
            {
                return Result;
            }

            //
            // 名称の入力文字数チェック
            //
            Result = ResultType.ErrorInputDigits;
            // The limit is 20 bytes in code page 932, not 20 characters: 20 ASCII letters pass, 21
            // fail, and a character encoded as two bytes counts twice.
            if (Encoding.GetEncoding(932).GetByteCount(boxName) > 20)
            {
                return Result;
            }

            //
            // 入力値チェック
            //
            Result = ResultType.ErrorInputValue;
            // Any character from Path.GetInvalidFileNameChars, such as a path separator, rejects
            // the name.
            if (boxName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return Result;
            }

            //
            // 使用可能フォルダのパスを取得する（既存チェック用）
            string naisenBoxPath = Path.Combine(Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.NaisenFolderName), boxName);
            string rusurokuBoxPath = Path.Combine(Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.RusurokuFolderName), boxName);

            //
            // フォルダの重複チェック
            //
            Result = ResultType.ErrorAlreadyExists;
            // The duplicate check covers both roots even though only one folder is created, so the
            // same name cannot be used in both.
            if (Utility.PathIsDirectory(naisenBoxPath) || Utility.PathIsDirectory(rusurokuBoxPath))
            {
                return Result;
            }

            Result = ResultType.ErrorCreate;
            try
            {
                string dir = string.Empty;

                if (fldType == FolderType.Ext)
                {
                    dir = naisenBoxPath;
                }
                else
                {
                    dir = rusurokuBoxPath;
                }

                // 指定したフォルダを作成する。
                System.IO.Directory.CreateDirectory(dir);

                // フォルダ中に情報ファイルを作成（inf.ini）
                //【inf.ini】
                //  [INF]
                //  MAKE=1                //カスタムボックス作成
                //  NAME = (ボックス名)   //カスタムボックス表示上の任意ネーミング
                //  AutoDel = 0           //自動削除0：オフ 1：オン
                //
                // inf.iniを作成して書き込み
                string iniFileName = Path.Combine(dir, "inf.ini");
                // The ini is written through IniFileRw after the directory exists. If any step
                // throws, the method returns ErrorCreate, and a directory created before the
                // failure is left in place.
                IniFileRw.WritePrivateProfileString("INF", "MAKE", "1", iniFileName);
                IniFileRw.WritePrivateProfileString("INF", "NAME", boxName, iniFileName);
                IniFileRw.WritePrivateProfileString("INF", "AutoDel", "0", iniFileName);
            }
            catch
            {
                return Result;
            }
            Result = ResultType.Success;
            return Result;
        }

        /// <summary>
        /// カスタムボックス削除
        /// </summary>
        /// <param name="fldType">ディレクトリ種別</param>
        /// <param name="boxName">削除する名称</param>
        /// <returns>処理結果</returns>
        public ResultType DeleteCustomBox(FolderType fldType, string boxName)
        {
            // No existence check is made. DeleteFolder returns without error for a path that is
            // not a directory, so deleting a missing box reports Success.
            Result = ResultType.ErrorDelete;
            try
            {
                //
                // 指定したフォルダを削除する。
                string dir = string.Empty;
                if (fldType == FolderType.Ext)
                {
                    dir = Path.Combine(Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.NaisenFolderName), boxName);
                }
                else
                {
                    dir = Path.Combine(Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.RusurokuFolderName), boxName);
                }
                DeleteFolder(dir);
            }
            catch
            {
                return Result;
            }
            Result = ResultType.Success;
            return Result;
        }

        /// <summary>
        /// ディレクトリを削除
        /// </summary>
        /// <param name="targetDirPath">削除するディレクトリ</param>
        private void DeleteFolder(string targetDirPath)
        {
            try
            {
                if (!Utility.PathIsDirectory(targetDirPath))
                {
                    return;
                }
                // Files are set to Normal first because File.Delete throws on read-only files.
                // Subfolders are emptied recursively so that the final non-recursive
                // Directory.Delete meets an empty folder.
                string[] files = Directory.GetFiles(targetDirPath);
                for (int i = 0; i < files.Length; i++)
                {
                    File.SetAttributes(files[i], FileAttributes.Normal);
                    File.Delete(files[i]);
                }

                string[] dirs = Directory.GetDirectories(targetDirPath);
                for (int j = 0; j < dirs.Length; j++)
                {
                    // Recursion goes depth-first, so the deepest folders are deleted before their
                    // parents.
                    DeleteFolder(dirs[j]);
                }

                // 指定したフォルダを削除する
                System.IO.Directory.Delete(targetDirPath, false);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception carrying only the message, at every
                // recursion level, and DeleteCustomBox maps it to ErrorDelete. Files removed
                // before the failure stay removed.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 結果表示
        /// </summary>
        /// <param name="frm">メッセージボックスの親フォーム</param>
        public void ShowResultDisplay(Form frm)
        {
            // Success and None fall to default and show nothing. ErrorNotInput uses an information
            // icon, and the other errors use a warning icon.
            switch (this.Result)
            {
                case ResultType.ErrorNotInput:
                    MessageBox.Show(
                        ResourceString.CustomBoxFolder_ErrorNotInput,
                        ResourceString.CustomBoxFolder_ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    break;

                case ResultType.ErrorInputValue:
                    MessageBox.Show(
                        ResourceString.CustomBoxFolder_ErrorInputValue,
                        ResourceString.CustomBoxFolder_ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    break;

                case ResultType.ErrorInputDigits:
                    MessageBox.Show(
                        ResourceString.CustomBoxFolder_ErrorInputDigits,
                        ResourceString.CustomBoxFolder_ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    break;

                case ResultType.ErrorAlreadyExists:
                    MessageBox.Show(
                        ResourceString.CustomBoxFolder_ErrorAlreadyExists,
                        ResourceString.CustomBoxFolder_ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    break;

                case ResultType.ErrorCreate:
                    MessageBox.Show(
                        ResourceString.CustomBoxFolder_ErrorCreate,
                        ResourceString.CustomBoxFolder_ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    break;

                case ResultType.ErrorDelete:
                    MessageBox.Show(
                        ResourceString.CustomBoxFolder_ErrorDelete,
                        ResourceString.CustomBoxFolder_ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    break;

                default:
                    // 何もメッセージを表示しない
                    break;
            }
        }
    }
}
