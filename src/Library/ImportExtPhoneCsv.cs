namespace VMMAP.Library
{
    /// <summary>
    /// 内線BOX名のCSV取り込み
    /// </summary>
    internal class ImportExtPhoneCsv
    {
        private static readonly ImportExtPhoneCsv instance = new ImportExtPhoneCsv();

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

        public static bool IsFileLocked(string path)
        {
            throw new NotImplementedException("Boxes: rename, custom boxes, custom views, import extension box names, move the downloaded data");
        }

        public void ImportCsv(string path)
        {
            throw new NotImplementedException("Boxes: rename, custom boxes, custom views, import extension box names, move the downloaded data");
        }

        public void ShowResultDisplay(Form owner)
        {
            throw new NotImplementedException("Boxes: rename, custom boxes, custom views, import extension box names, move the downloaded data");
        }
    }
}
