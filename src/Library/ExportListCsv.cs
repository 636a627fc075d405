/*
 * Writes the rows of a list grid to a CSV file on a background task and keeps the progress and
 * result in one shared instance that the caller polls. ExportCsv resets the counters, sets
 * IsRunning and starts WriteCsv on Task.Run with only the visible columns. The caller watches
 * ExportCsvCurrentCount against ExportCsvTotalCount and can set CancelInstruction to stop the
 * export. Once IsRunning turns false, the caller calls ShowResultDisplay. WriteCsv writes a header
 * row of column texts and then one line per row, passing each cell through CellText and then
 * CsvField.
 */
using System.Text;
using VMMAP.Properties;

namespace VMMAP.Library
{
    /// <summary>
    /// 一覧のCSV出力
    /// </summary>
    internal class ExportListCsv
    {
        /// <summary>
        /// The constructor is private, so every caller shares this one instance and its status
        /// properties.
        /// </summary>
        private static readonly ExportListCsv instance = new ExportListCsv();

        /// <summary>
        /// 出力する列（一覧の列の表示順・名前・見出し・表示有無）
        /// </summary>
        public class CsvColumn
        {
            public int Index { get; set; }
            public string Name { get; set; }
            public string Text { get; set; }
            public bool Visible { get; set; }
        }

        private ExportListCsv()
        {
        }

        public static ExportListCsv Instance
        {
            get
            {
                return instance;
            }
        }

        //
        // 出力の実行状態
        public bool IsRunning { get; set; }
        //
        // 出力の中断指示
        public bool CancelInstruction { get; set; }
        //
        // 出力する行数
        public int ExportCsvTotalCount { get; set; }
        //
        // 出力済みの行数
        public int ExportCsvCurrentCount { get; set; }
        //
        // 出力結果（true=完了）
        public bool ExportResult { get; set; }

        /// <summary>
        /// CSV出力の開始（表示する列を表示順に、見出し行と1行ずつの情報を書く）
        /// </summary>
        /// <param name="path">出力ファイルのパス</param>
        /// <param name="rows">出力する行（表示中の行）</param>
        /// <param name="columns">一覧の列（表示順）</param>
        public void ExportCsv(string path, List<DataGridViewRow> rows, IEnumerable<CsvColumn> columns)
        {
            // The state is reset before IsRunning is set, so a poller that sees IsRunning true
            // already reads the counts for this export.
            this.CancelInstruction = false;
            this.ExportResult = false;
            this.ExportCsvTotalCount = rows.Count;
            this.ExportCsvCurrentCount = 0;
            this.IsRunning = true;
            // 出力処理を並列処理で実行する
            Task.Run(() =>
            {
                try
                {
                    // The Visible filter runs inside the task. Any exception, such as a column
                    // Name with no matching grid cell, becomes a false result.
                    ExportResult = WriteCsv(path, rows, columns.Where(c => c.Visible).ToList());
                }
                catch
                {
                    ExportResult = false;
                }
                finally
                {
                    // This runs on success, failure or cancel, so a caller polling IsRunning is
                    // released in every case.
                    IsRunning = false;
                }
            });
        }

        /// <summary>
        /// CSVファイルの書き込み（Shift-JIS、CRLF）
        /// </summary>
        private bool WriteCsv(string path, List<DataGridViewRow> rows, List<CsvColumn> columns)
        {
            // The second argument false overwrites any existing file at the path instead of
            // appending to it.
            using (var writer = new StreamWriter(path, false, Encoding.GetEncoding(932)))
            {
                writer.NewLine = "\r\n";
                writer.WriteLine(string.Join(",", columns.Select(c => CsvField(c.Text))));
                foreach (DataGridViewRow row in rows)
                {
                    if (this.CancelInstruction)
                    {
                        break;
                    }
                    // Cells are looked up by column Name, and values are written in the order of
                    // the filtered column list.
                    writer.WriteLine(string.Join(",", columns.Select(c => CsvField(CellText(row.Cells[c.Name].Value)))));
                    // Only data rows are counted, not the header. After a cancel, the count stays
                    // below ExportCsvTotalCount.
                    ExportCsvCurrentCount++;
                }
            }
            // 中断した場合は途中までのファイルを残さない
            if (this.CancelInstruction)
            {
                // The using block has already closed the writer at this point, so the partial file
                // can be deleted.
                File.Delete(path);
                return false;
            }
            return true;
        }

        /// <summary>
        /// セルの値を文字列にする。画像の列（取込・再生・保護）と、空白1文字で設定を表すマークの列は、設定ありを"1"にする
        /// </summary>
        private static string CellText(object value)
        {
            // For example, " " becomes "1", "abc" stays "abc", null or DBNull becomes "", and any
            // non-string value such as an image becomes "1".
            if (value is string text)
            {
                return text == " " ? "1" : text;
            }
            return (value == null || value == DBNull.Value) ? "" : "1";
        }

        /// <summary>
        /// カンマ・ダブルクォート・改行を含む値はダブルクォートで囲む
        /// </summary>
        private static string CsvField(string text)
        {
            // For example, a"b,c becomes "a""b,c": the inner quote is doubled and the whole field
            // is wrapped. A value without these characters is returned unchanged.
            if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + text.Replace("\"", "\"\"") + "\"";
            }
            return text;
        }

        /// <summary>
        /// 出力結果の表示（中断した場合は表示しない）
        /// </summary>
        /// <param name="owner">メッセージボックスの親フォーム</param>
        public void ShowResultDisplay(Form owner)
        {
            // The cancel check comes first because a cancelled export also leaves ExportResult
            // false. Without it, a cancel would show the error message.
            if (this.CancelInstruction)
            {
                return;
            }
            if (this.ExportResult)
            {
                MessageBoxEx.Show(owner, ResourceString.ExportListCsv_ExportCompleteText, ResourceString.ExportListCsv_ExportCompleteTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(owner, ResourceString.ExportListCsv_ErrorExport, ResourceString.ExportListCsv_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
