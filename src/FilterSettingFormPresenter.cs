/*
 * Keeps the filter dialog's state in one shared model object and validates that state before the
 * dialog is accepted. The form calls one setter per control. Each setter writes a single model
 * field and then passes the whole model to view.Update, so the controls are always drawn from the
 * model. A group of check methods each return false at the first broken rule. DeleteDisabled then
 * puts every field whose enable flag is off back to its constructor default. GetModel hands out
 * the same model instance the setters have been changing.
 */
using System;
using System.Linq;
using System.Text;

namespace VMMAP
{
    public class FilterSettingFormPresenter
    {
        private FilterSettingForm view;
        /// <summary>
        /// Edited in place and never replaced, so whoever passed this object in sees every change
        /// as soon as a setter runs.
        /// </summary>
        private FilterSettingFormModel model;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="view"></param>
        /// <param name="model"></param>
        public FilterSettingFormPresenter(FilterSettingForm view, FilterSettingFormModel model)
        {
            this.view = view;
            this.model = model;

            // Subscribed before the first Update, so the presenter is already listening when the
            // view raises dataChanged.
            this.view.dataChanged += viewDataChanged;

            // Draws the model's starting values into the view as soon as the presenter exists,
            // before any setter has run.
            view.Update(model);
        }

        /// <summary>
        /// データ受信時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void viewDataChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 初期値設定
        /// </summary>
        public void SetInitialValue()
        {
            // Only redraws; no model field changes here.
            view.Update(model);
        }

        /// <summary>
        /// 日時有効設定
        /// </summary>
        /// <param name="enable"></param>
        public void SetDateEnable(bool enable)
        {
            // The enable flags are kept apart from the values they guard: turning a flag off keeps
            // the typed value until DeleteDisabled clears it.
            model.fDate = enable;
            view.Update(model);
        }

        /// <summary>
        /// タイトル有効設定
        /// </summary>
        /// <param name="enable"></param>
        public void SetTitleEnable(bool enable)
        {
            model.fTitle = enable;
            view.Update(model);
        }

        /// <summary>
        /// 番号有効設定
        /// </summary>
        /// <param name="enable"></param>
        public void SetBoxNumberEnable(bool enable)
        {
            model.fBoxNumber = enable;
            view.Update(model);
        }

        /// <summary>
        /// 名称有効設定
        /// </summary>
        /// <param name="enable"></param>
        public void SetBoxNameEnable(bool enable)
        {
            model.fBoxName = enable;
            view.Update(model);
        }

        /// <summary>
        /// パートナー番号有効設定
        /// </summary>
        /// <param name="enable"></param>
        public void SetPartnerNumberEnable(bool enable)
        {
            model.fPartnerNumber = enable;
            view.Update(model);
        }

        /// <summary>
        /// パートナー名称有効設定
        /// </summary>
        /// <param name="enable"></param>
        public void SetPartnerNameEnable(bool enable)
        {
            model.fPartnerName = enable;
            view.Update(model);
        }

        /// <summary>
        /// 再生（本体）有効設定
        /// </summary>
        /// <param name="enable"></param>
        public void SetPlayMainDeviceEnable(bool enable)
        {
            model.fPlayMainDevice = enable;
            view.Update(model);
        }

        /// <summary>
        /// 再生（あんさんぶるPC）有効設定
        /// </summary>
        /// <param name="enable"></param>
        public void SetPlayPcEnable(bool enable)
        {
            model.fPlayPc = enable;
            view.Update(model);
        }

        /// <summary>
        /// 保護有効設定
        /// </summary>
        /// <param name="enable"></param>
        public void SetProtectionEnable(bool enable)
        {
            model.fProtection = enable;
            view.Update(model);
        }

        /// <summary>
        /// 音声データ有効設定
        /// </summary>
        /// <param name="enable"></param>
        public void SetVoiceDataEnable(bool enable)
        {
            model.fVoiceData = enable;
            view.Update(model);
        }

        /// <summary>
        /// マーク有効設定
        /// </summary>
        /// <param name="enable"></param>
        public void SetMarkEnable(bool enable)
        {
            model.fMark = enable;
            view.Update(model);
        }

        /// <summary>
        /// メモ有効設定
        /// </summary>
        /// <param name="enable"></param>
        public void SetMemoEnable(bool enable)
        {
            model.fMemo = enable;
            view.Update(model);
        }

        /// <summary>
        /// 日時準備設定
        /// </summary>
        /// <param name="dateTimeFrom"></param>
        public void SetDateFrom(string dateTimeFrom)
        {
            // DateTime.Parse reads the text with the current culture. It throws FormatException
            // for text it cannot read and ArgumentNullException for null; in either case the model
            // is not changed and the view is not redrawn.
            model.dateTimeFrom = DateTime.Parse(dateTimeFrom);
            view.Update(model);
        }

        /// <summary>
        /// 日時設定
        /// </summary>
        /// <param name="dateTimeTo"></param>
        public void SetDateTo(string dateTimeTo)
        {
            // Same parsing rules as SetDateFrom. Nothing here compares the end date with the
            // start; CheckDate does that.
            model.dateTimeTo = DateTime.Parse(dateTimeTo);
            view.Update(model);
        }

        /// <summary>
        /// タイトル設定
        /// </summary>
        /// <param name="text"></param>
        public void SetTitle(string text)
        {
            // Text is stored exactly as given, with no length check; byte limits are applied only
            // later by CheckOver.
            model.sTitle = text;
            view.Update(model);
        }

        /// <summary>
        /// 番号設定
        /// </summary>
        /// <param name="text"></param>
        public void SetBoxNumber(string text)
        {
            model.sBoxNumber = text;
            view.Update(model);
        }

        /// <summary>
        /// 名称設定
        /// </summary>
        /// <param name="text"></param>
        public void SetBoxName(string text)
        {
            model.sBoxName = text;
            view.Update(model);
        }

        /// <summary>
        /// パートナー番号設定
        /// </summary>
        /// <param name="text"></param>
        public void SetPartnerNumber(string text)
        {
            model.sPartnerNumber = text;
            view.Update(model);
        }

        /// <summary>
        /// パートナー名称設定
        /// </summary>
        /// <param name="text"></param>
        public void SetPartnerName(string text)
        {
            model.sPartnerName = text;
            view.Update(model);
        }

        /// <summary>
        /// 再生（本体）設定
        /// </summary>
        /// <param name="value"></param>
        public void SetPlayMainDevice(bool value)
        {
            // Independent of fPlayMainDevice. The value only matters while that flag is on, and
            // DeleteDisabled resets it to true otherwise.
            model.fPlayMainDevicePlayed = value;
            view.Update(model);
        }

        /// <summary>
        /// 再生（あんさんぶるPC）設定
        /// </summary>
        /// <param name="value"></param>
        public void SetPlayPc(bool value)
        {
            model.fPlayPcPlayed = value;
            view.Update(model);
        }

        /// <summary>
        /// 保護設定
        /// </summary>
        /// <param name="value"></param>
        public void SetProtection(bool value)
        {
            model.fProtectionYes = value;
            view.Update(model);
        }

        /// <summary>
        /// 音声データ設定
        /// </summary>
        /// <param name="value"></param>
        public void SetVoiceData(int value)
        {
            // An int rather than a bool; any value is accepted here, and DeleteDisabled resets it
            // to 0 when fVoiceData is off.
            model.iVoiceDataYes = value;
            view.Update(model);
        }

        /// <summary>
        /// マーク設定
        /// </summary>
        /// <param name="value"></param>
        public void SetMark(bool value)
        {
            model.fMarkYes = value;
            view.Update(model);
        }

        /// <summary>
        /// メモ設定
        /// </summary>
        /// <param name="text"></param>
        public void SetMemo(string text)
        {
            model.sMemo = text;
            view.Update(model);
        }

        /// <summary>
        /// 条件入力チェック
        /// </summary>
        /// <returns></returns>
        public bool CheckFilter()
        {
            // Becomes true as soon as any one of the twelve enable flags is set, so the result is
            // the OR of all of them. With every flag off, as after the model constructor, it stays
            // false.
            bool isChecked = false;

            if(model.fDate)
            {
                isChecked = true;
            }

            if (model.fTitle)
            {
                isChecked = true;
            }

            if (model.fBoxNumber)
            {
                isChecked = true;
            }

            if (model.fBoxName)
            {
                isChecked = true;
            }

            if (model.fPartnerNumber)
            {
                isChecked = true;
            }

            if (model.fPartnerName)
            {
                isChecked = true;
            }

            if (model.fPlayMainDevice)
            {
                isChecked = true;
            }

            if (model.fPlayPc)
            {
                isChecked = true;
            }

            if (model.fProtection)
            {
                isChecked = true;
            }

            if (model.fVoiceData)
            {
                isChecked = true;
            }

            if (model.fMark)
            {
                isChecked = true;
            }

            if (model.fMemo)
            {
                isChecked = true;
            }

            return isChecked;
        }

        /// <summary>
        /// 文字列の長さチェック
        /// </summary>
        /// <returns></returns>
        public bool CheckOver()
        {
            //タイトルは40バイト以下
            if (model.fTitle && System.Text.Encoding.GetEncoding(932).GetByteCount(model.sTitle) > 40)
            {
                // Limits are counted in bytes of code page 932 (Shift_JIS), where ASCII and
                // half-width katakana take one byte and most Japanese characters take two. For
                // example, 20 full-width characters make 40 bytes and pass, while 21 make 42 and
                // fail.
                return false;
            }

            //番号は4バイト以下
            if (model.fBoxNumber && System.Text.Encoding.GetEncoding(932).GetByteCount(model.sBoxNumber) > 4)
            {
                // Four bytes allow four half-width digits but only two full-width ones. Only
                // enabled fields are measured, and a field whose flag is on must not hold null,
                // since GetByteCount throws on a null string.
                return false;
            }

            //名称は20バイト以下
            if (model.fBoxName && System.Text.Encoding.GetEncoding(932).GetByteCount(model.sBoxName) > 20)
            {
                return false;
            }

            //パートナー番号は32バイト以下
            if (model.fPartnerNumber && System.Text.Encoding.GetEncoding(932).GetByteCount(model.sPartnerNumber) > 32)
            {
                return false;
            }

            //パートナー名称は32バイト以下
            if (model.fPartnerName && System.Text.Encoding.GetEncoding(932).GetByteCount(model.sPartnerName) > 32)
            {
                return false;
            }

            //メモは40バイト以下
            if (model.fMemo && System.Text.Encoding.GetEncoding(932).GetByteCount(model.sMemo) > 40)
            {
                return false;
            }

            // Reached only when every enabled string is within its limit. Disabled fields are
            // never measured, so an over-long value in a disabled field still passes.
            return true;
        }

        /// <summary>
        /// 日時チェック
        /// </summary>
        /// <returns></returns>
        public bool CheckDate()
        {
            //フィルタ設定していないときは何もチェックしないので成功する
            if (!model.fDate)
            {
                // With the date filter off the dates are not compared, so any pair passes.
                return true;
            }

            //文字列比較用の日時を作る
            string dateFrom = model.dateTimeFrom.ToString("yyyy/MM/dd");
            // Formatting to yyyy/MM/dd drops the time of day and zero-pads each part, giving both
            // strings the same fixed layout. Comparing them character by character therefore gives
            // the same order as comparing the dates. The / becomes the current culture's date
            // separator, which is the same in both strings.
            string dateTo = model.dateTimeTo.ToString("yyyy/MM/dd");

            //開始時刻より終了時刻が大きければOK
            if (string.Compare(dateFrom, dateTo) > 0)
            {
                // A start after the end fails. For example, a start on the 10th and an end on the
                // 9th of the same month compare greater than 0 and return false. Equal days
                // compare as 0 and pass, so a one-day range is allowed.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 文字コードのみのチェック
        /// </summary>
        /// <returns></returns>
        public bool CheckCharacterKind()
        {
            //番号のチェック
            if (model.fBoxNumber &&
                System.Text.Encoding.GetEncoding(932).GetByteCount(model.sBoxNumber)
                != model.sBoxNumber.Count())
            {
                // Byte count equals character count only when every character takes one byte in
                // code page 932. So 12 is 2 bytes for 2 characters and passes, while full-width １２
                // is 4 bytes for 2 characters and fails. An empty string passes because 0 equals
                // 0.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 有効じゃない項目のデータを削除
        /// </summary>
        public void DeleteDisabled()
        {
            // Each disabled field goes back to the value the model constructor gives it, so the
            // accepted result carries no leftover input from unchecked options. The view is not
            // redrawn here.
            if (!model.fDate)
            {
                // DateTime.Today is read at call time, so the reset dates are the day of this
                // call, not the day the model was built.
                model.dateTimeTo = DateTime.Today;
                model.dateTimeFrom = DateTime.Today;
            }

            if (!model.fTitle)
            {
                model.sTitle = "";
            }

            if (!model.fBoxNumber)
            {
                model.sBoxNumber = "";
            }

            if (!model.fBoxName)
            {
                model.sBoxName = "";
            }

            if (!model.fPartnerNumber)
            {
                model.sPartnerNumber = "";
            }

            if (!model.fPartnerName)
            {
                model.sPartnerName = "";
            }

            if (!model.fPlayMainDevice)
            {
                // Reset to true, the constructor's default for this flag.
                model.fPlayMainDevicePlayed = true;
            }

            if (!model.fPlayPc)
            {
                model.fPlayPcPlayed = true;
            }

            if (!model.fProtection)
            {
                model.fProtectionYes = true;
            }

            if (!model.fVoiceData)
            {
                // 0 is the constructor's default for this int field.
                model.iVoiceDataYes = 0;
            }

            if (!model.fMark)
            {
                model.fMarkYes = true;
            }

            if (!model.fMemo)
            {
                model.sMemo = "";
            }
        }

        /// <summary>
        /// モデルを取得
        /// </summary>
        /// <returns></returns>
        public FilterSettingFormModel GetModel()
        {
            // Returns the live model, not a copy, so later setter calls keep changing the object
            // the caller holds; the model's ShallowCopy gives a separate copy.
            return model;
        }
    }
}
