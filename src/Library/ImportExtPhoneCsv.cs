/*
 * Imports extension box names from a CSV file on a background task and keeps the progress and
 * result in one shared instance. ImportCsv resets the state and starts ExecuteTask. The caller
 * polls IsRunning and the counters, can set CancelInstruction, and afterwards calls
 * ShowResultDisplay. RunImport collects the box folders under the naisen folder of the current
 * download folder, leaving out PC-made boxes. It then writes each valid name into that box's
 * inf.ini through FileManager.WriteBoxName.
 */
using System.Text;
using VMMAP.Models;
using VMMAP.Properties;

namespace VMMAP.Library
{
    /// <summary>
    /// 内線BOX名のCSV取り込み
    /// </summary>
    /// <remarks>
    /// CSVは1行に「BOX番号,BOX名」（Shift-JIS）。現在のダウンロードフォルダの naisen\(BOX番号) の inf.ini にBOX名を書き込む。
    /// 空行は読み飛ばし、項目数の違う行・該当する内線BOXがない行・BOX名が20バイトを超える行は取り込めない行として結果に表示する。
    /// </remarks>
    internal class ImportExtPhoneCsv
    {
        /// <summary>
        /// The constructor is private, so all callers share this instance and its result fields
        /// between ImportCsv and ShowResultDisplay.
        /// </summary>
        private static readonly ImportExtPhoneCsv instance = new ImportExtPhoneCsv();

        //ファイルを読み込めなかった
        private bool readError = false;

        //取り込んだ件数
        private int importCount = 0;

        //取り込めなかった行（行番号）
        private readonly List<int> errorLines = new List<int>();

        private ImportExtPhoneCsv()
        {
        }

        public static ImportExtPhoneCsv Instance
        {
            get
            {
                return instance;
            }
        }

        public bool IsRunning { get; set; }
        public bool CancelInstruction { get; set; }
        public int ImportCsvTotalCount { get; set; }
        public int ImportCsvCurrentCount { get; set; }

        /// <summary>
        /// ほかのアプリケーションがファイルを開いているか
        /// </summary>
        public static bool IsFileLocked(string path)
        {
            try
            {
                // Opening with FileShare.None fails while another handle is open. Any IOException,
                // including not-found errors, gives true.
                using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// 取り込みの開始（取り込みは別スレッドで行い、呼出元は IsRunning を監視する）
        /// </summary>
        public void ImportCsv(string path)
        {
            // Results from a previous import are cleared before the task starts, so
            // ShowResultDisplay reports only this run.
            IsRunning = true;
            CancelInstruction = false;
            ImportCsvTotalCount = 0;
            ImportCsvCurrentCount = 0;
            readError = false;
            importCount = 0;
            errorLines.Clear();

            Task.Run(() =>
            {
                ExecuteTask(path);
            });
        }

        private void ExecuteTask(string path)
        {
            try
            {
                //
                // 呼出サスペンド
                CommonData.Instance.WaitSuspend();
                RunImport(path);
            }
            catch
            {
                readError = true;
            }
            finally
            {
                // This cleanup runs on success and on error. IsRunning is cleared last, so a
                // poller sees the shared flags already reset.
                CommonData.Instance.CancelFlgAd = 0;
                //
                // Exec実行中断
                CommonData.Instance.SetExecFlgOh(false);
                IsRunning = false;
            }
        }

        /// <summary>
        /// 取り込み実行
        /// </summary>
        private void RunImport(string path)
        {
            // The whole file is read at once as code page 932 before any box is written.
            string[] lines = File.ReadAllLines(path, Encoding.GetEncoding(932));
            var fileManager = new FileManager();

            //内線BOXのフォルダ（PCで作成したカスタムボックスを除く）
            var boxFolders = new List<string>();
            Utility.Instance.GetAllFolderFromFolder(ref boxFolders, Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.NaisenFolderName));
            // Only folders with result 1 are removed, so folders without inf.ini, device boxes and
            // folders that gave an error all stay.
            boxFolders = boxFolders.Where(folder => fileManager.IsPcMakeFolder(folder) != 1).ToList();

            ImportCsvTotalCount = lines.Length;
            // Cancel is checked before each line. Names written before the cancel stay written.
            for (int i = 0; i < lines.Length && !CancelInstruction; i++)
            {
                // Progress is set before the checks, so blank and rejected lines also advance the
                // counter.
                ImportCsvCurrentCount = i + 1;
                if (lines[i].Trim() == string.Empty)
                {
                    continue;
                }

                //BOX番号,BOX名
                string[] items = lines[i].Split(',');
                // The first item is trimmed and compared with the folder name. For example,
                // "101,Sales" gives items ["101","Sales"] and matches the folder naisen\101.
                string boxFolder = boxFolders.Find(folder => Path.GetFileName(folder) == items[0].Trim());
                // Checking Length first keeps items[1] from being read on a line without a comma.
                // "101,A,B" has three items and is rejected. In Shift-JIS, 11 full-width
                // characters take 22 bytes and are rejected, while 10 take 20 and pass.
                if (items.Length != 2 || boxFolder == null || Encoding.GetEncoding(932).GetByteCount(items[1].Trim()) > 20)
                {
                    errorLines.Add(i + 1);
                    continue;
                }

                fileManager.WriteBoxName(boxFolder, items[1].Trim());
                importCount++;
            }
        }

        /// <summary>
        /// 結果表示（キャンセル時は表示しない）
        /// </summary>
        public void ShowResultDisplay(Form owner)
        {
            if (CancelInstruction)
            {
                return;
            }
            if (readError)
            {
                MessageBox.Show(owner, ResourceString.ImportExtPhoneCsv_CannotReadFileText, ResourceString.ImportExtPhoneCsv_CannotReadFileTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (errorLines.Count > 0)
            {
                // The message shows the imported count and the rejected line numbers joined with
                // "、".
                MessageBox.Show(owner, string.Format(ResourceString.ImportExtPhoneCsv_ErrorImport, importCount, string.Join("、", errorLines)), ResourceString.ImportExtPhoneCsv_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show(owner, string.Format(ResourceString.ImportExtPhoneCsv_ImportCompleteText, importCount), ResourceString.ImportExtPhoneCsv_ImportCompleteTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
