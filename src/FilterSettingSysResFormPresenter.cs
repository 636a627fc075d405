/*
 * Holds the three-option filter state for the dialog in a model and checks that state before the
 * dialog is accepted. Each setter writes one model field and calls the view's Update, which
 * redraws every control from the model. The dialog's OK button calls CheckFilter, then CheckOver,
 * then DeleteDisabled, in that order. GetModel returns the same model object throughout.
 */
using System;
using System.Text;

namespace VMMAP
{
    public class FilterSettingSysResFormPresenter
    {
        private FilterSettingSysResForm view;
        private FilterSettingSysResFormModel model;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="view"></param>
        /// <param name="model"></param>
        public FilterSettingSysResFormPresenter(FilterSettingSysResForm view, FilterSettingSysResFormModel model)
        {
            this.view = view;
            this.model = model;

            this.view.dataChanged += viewDataChanged;

            // Runs inside the form's constructor, before Initialize attaches the control handlers,
            // so this first redraw triggers no presenter calls.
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
            view.Update(model);
        }

        /// <summary> マークの有効無効</summary>
        /// <param name="enable"></param>
        public void SetMarkEnable(bool enable)
        {
            // The enable flag and its value are kept apart; turning the flag off keeps the value
            // until DeleteDisabled.
            model.fMark = enable;
            view.Update(model);
        }

        /// <summary> アナウンス名の有効無効</summary>
        /// <param name="enable"></param>
        public void SetMessageNameEnable(bool enable)
        {
            model.fMessageName = enable;
            view.Update(model);
        }

        /// <summary> アップロードの有効無効</summary>
        /// <param name="enable"></param>
        public void SetUploadEnable(bool enable)
        {
            model.fUpload = enable;
            view.Update(model);
        }

        /// <summary> マーク</summary>
        /// <param name="value"></param>
        public void SetMark(bool value)
        {
            model.fMarkYes = value;
            view.Update(model);
        }

        /// <summary> アップロード</summary>
        /// <param name="value"></param>
        public void SetUpload(bool value)
        {
            model.fUploadYes = value;
            view.Update(model);
        }

        /// <summary> アナウンス名</summary>
        /// <param name="message"></param>
        public void SetMessage(string message)
        {
            // Called on each keystroke; the model takes the text as it is, and no length limit
            // applies until CheckOver.
            model.sMessageName = message;
            view.Update(model);
        }

        /// <summary>
        /// 条件入力チェック
        /// </summary>
        /// <returns></returns>
        public bool CheckFilter()
        {
            // True when at least one of the three enable flags is set. All three off, as in a new
            // model, gives false.
            bool isChecked = false;

            if (model.fMark)
            {
                isChecked = true;
            }

            if (model.fMessageName)
            {
                isChecked = true;
            }

            if (model.fUpload)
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
            //メッセージ名は20バイト以下
            if (model.fMessageName && System.Text.Encoding.GetEncoding(932).GetByteCount(model.sMessageName) > 20)
            {
                // Counted in code page 932 bytes. Twenty half-width characters pass, but 11
                // full-width characters make 22 bytes and fail, even though the text box's
                // 20-character MaxLength allows them. A null name with the flag on throws in
                // GetByteCount.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 有効じゃない項目のデータを削除
        /// </summary>
        public void DeleteDisabled()
        {
            // Disabled options go back to the constructor defaults: mark Yes true, an empty name,
            // and upload Yes false.
            if (!model.fMark)
            {
                model.fMarkYes = true;
            }

            if (!model.fMessageName)
            {
                model.sMessageName = "";
            }

            if (!model.fUpload)
            {
                model.fUploadYes = false;
            }
        }

        /// <summary>
        /// モデルを取得
        /// </summary>
        /// <returns></returns>
        public FilterSettingSysResFormModel GetModel()
        {
            // The live object, not a copy.
            return model;
        }
    }
}
