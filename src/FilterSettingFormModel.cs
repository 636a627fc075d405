using System;

namespace VMMAP
{
    /// <summary>
    /// Filter conditions for the full filter dialog. Each f-prefixed flag switches one condition
    /// on, and its paired value is only meaningful while that flag is true.
    /// </summary>
    public class FilterSettingFormModel
    {
        /// <summary>
        /// 日時準備
        /// </summary>
        public DateTime dateTimeFrom { get; set; }

        /// <summary>
        /// 日時
        /// </summary>
        public DateTime dateTimeTo { get; set; }

        /// <summary>
        /// 日時チェック
        /// </summary>
        public bool fDate { get; set; }

        /// <summary>
        /// タイトルチェック
        /// </summary>
        public bool fTitle { get; set; }

        /// <summary>
        /// 番号チェック
        /// </summary>
        public bool fBoxNumber { get; set; }

        /// <summary>
        /// 名称チェック
        /// </summary>
        public bool fBoxName { get; set; }

        /// <summary>
        /// パートナー番号チェック
        /// </summary>
        public bool fPartnerNumber { get; set; }

        /// <summary>
        /// パートナー名称チェック
        /// </summary>
        public bool fPartnerName { get; set; }

        /// <summary>
        /// 再生（本体）チェック
        /// </summary>
        public bool fPlayMainDevice { get; set; }

        /// <summary>
        /// 再生（あんさんぶるPC）チェック
        /// </summary>
        public bool fPlayPc { get; set; }

        /// <summary>
        /// 保護チェック
        /// </summary>
        public bool fProtection { get; set; }

        /// <summary>
        /// 音声データチェック
        /// </summary>
        public bool fVoiceData { get; set; }

        /// <summary>
        /// マークチェック
        /// </summary>
        public bool fMark { get; set; }

        /// <summary>
        /// メモチェック
        /// </summary>
        public bool fMemo { get; set; }

        /// <summary>
        /// タイトル文字列準備
        /// </summary>
        public string sTitle { get; set; }

        /// <summary>
        /// 番号文字列
        /// </summary>
        public string sBoxNumber { get; set; }

        /// <summary>
        /// 名称文字列
        /// </summary>
        public string sBoxName { get; set; }

        /// <summary>
        /// パートナー番号文字列
        /// </summary>
        public string sPartnerNumber { get; set; }

        /// <summary>
        /// パートナー名称文字列
        /// </summary>
        public string sPartnerName { get; set; }

        /// <summary>
        /// 再生（本体）Yes/No
        /// </summary>
        public bool fPlayMainDevicePlayed { get; set; }

        /// <summary>
        /// 再生（あんさんぶるPC）Yes/No
        /// </summary>
        public bool fPlayPcPlayed { get; set; }

        /// <summary>
        /// 保護Yes/No
        /// </summary>
        public bool fProtectionYes { get; set; }

        /// <summary>
        /// 音声データ
        /// </summary>
        public int iVoiceDataYes { get; set; }

        /// <summary>
        /// マークYes/No
        /// </summary>
        public bool fMarkYes { get; set; }

        /// <summary>
        /// メモ
        /// </summary>
        public string sMemo { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FilterSettingFormModel()
        {
            // Both dates start at today, so an enabled date filter with no edits covers a single
            // day and passes CheckDate.
            dateTimeTo = DateTime.Today;
            dateTimeFrom = DateTime.Today;
            fDate = false;
            fTitle = false;
            fBoxNumber = false;
            fBoxName = false;
            fPartnerNumber = false;
            fPartnerName = false;
            fPlayMainDevice = false;
            fPlayPc = false;
            fProtection = false;
            fVoiceData = false;
            fMark = false;
            fMemo = false;
            // Strings start empty rather than null because the presenter measures them with
            // GetByteCount and Count(), which would throw on null.
            sTitle = "";
            sBoxNumber = "";
            sBoxName = "";
            sPartnerNumber = "";
            sPartnerName = "";
            // These Yes/No defaults are the same values DeleteDisabled writes back for disabled
            // conditions, so a cleaned model matches a fresh one on those fields.
            fPlayMainDevicePlayed = true;
            fPlayPcPlayed = true;
            fProtectionYes = true;
            iVoiceDataYes = 0;
            fMarkYes = true;
            sMemo = "";
        }
        /// <summary>
        /// シャローコピー
        /// </summary>
        /// <returns></returns>
        public FilterSettingFormModel ShallowCopy()
        {
            // MemberwiseClone copies every field. Strings are immutable and the rest are value
            // types, so edits to the copy never reach this instance.
            return (FilterSettingFormModel)this.MemberwiseClone();
        }
    }
}
