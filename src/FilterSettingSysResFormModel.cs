namespace VMMAP
{
    /// <summary>
    /// Conditions for the mark, message name and upload filter dialog. Each value is meaningful
    /// only while its enable flag is true.
    /// </summary>
    public class FilterSettingSysResFormModel
    {
        /// <summary>
        /// マークチェック
        /// </summary>
        public bool fMark { get; set; }

        /// <summary>
        /// メッセージ名チェック
        /// </summary>
        public bool fMessageName { get; set; }

        /// <summary>
        /// アップロードチェック
        /// </summary>
        public bool fUpload { get; set; }

        /// <summary>
        /// マークがあるかどうか
        /// </summary>
        public bool fMarkYes { get; set; }

        /// <summary>
        /// メッセージ名文字列
        /// </summary>
        public string sMessageName { get; set; }

        /// <summary>
        /// アップロード済かどうか
        /// </summary>
        public bool fUploadYes { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FilterSettingSysResFormModel()
        {
            fMark = false;
            fMessageName = false;
            fUpload = false;
            // Mark defaults to "yes" and upload to "not done". DeleteDisabled restores these same
            // values for disabled conditions.
            fMarkYes = true;
            sMessageName = "";
            // Unlike fMarkYes, this default is false, so the No radio button starts selected.
            fUploadYes = false;
        }
        /// <summary>
        /// シャローコピー
        /// </summary>
        /// <returns></returns>
        public FilterSettingSysResFormModel ShallowCopy()
        {
            // Every field is a value type or an immutable string, so the copy is fully
            // independent.
            return (FilterSettingSysResFormModel)this.MemberwiseClone();
        }
    }
}
