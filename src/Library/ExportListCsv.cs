namespace VMMAP.Library
{
    /// <summary>
    /// 一覧のCSV出力
    /// </summary>
    internal class ExportListCsv
    {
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

        public bool IsRunning { get; set; }
        public bool CancelInstruction { get; set; }
        public int ExportCsvTotalCount { get; set; }
        public int ExportCsvCurrentCount { get; set; }

        public void ExportCsv(string path, List<DataGridViewRow> rows, IEnumerable<CsvColumn> columns)
        {
            throw new NotImplementedException("Work on downloaded messages: mark, play, properties, save to a folder, copy and move to other boxes, export the list");
        }

        public void ShowResultDisplay(Form owner)
        {
            throw new NotImplementedException("Work on downloaded messages: mark, play, properties, save to a folder, copy and move to other boxes, export the list");
        }
    }
}
