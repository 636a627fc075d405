/*
 * Connects a property dialog to its model: the constructor subscribes to the view's dataChanged
 * event and shows the model, and each edit event copies the named control's value into the model.
 * SetInitialValue reads one file's status record through FileManager, fills the model from it and
 * refreshes the view. UpdateInfo validates the edited fields, asks for confirmation, copies them
 * into the stored record and writes it back, returning false on any rejection or failure.
 */
using VMMAP.Models;
using VMMAP.Library;

namespace VMMAP
{
    // Presenter
    public class PropertyFormPresenter {

        // private fields
        private PropertyForm view;
        private PropertyFormModel model;

        /// <summary>
        /// The first Update shows the model as passed in; the file's own values arrive only when
        /// SetInitialValue runs.
        /// </summary>
        public PropertyFormPresenter(PropertyForm view, PropertyFormModel model) {
            this.view = view;
            this.model = model;

            this.view.dataChanged += new EventHandler(this.viewDataChanged);
            view.Update(model);
        }

        /// <summary>
        /// Routes an edit by the sender's control Name, so these strings must match the Name values
        /// of the view's controls; a sender that is neither a TextBox nor a CheckBox, or has an
        /// unlisted name, leaves the model unchanged.
        /// </summary>
        private void viewDataChanged(Object? sender , EventArgs e) {
            if (sender != null) {
                if (sender as TextBox != null) {
                    TextBox tb = (TextBox)sender;
                    if (tb.Name == "TextBoxTitle") model.Title = tb.Text;
                    else if(tb.Name == "TextBoxPartnerNumber") model.PartnerNumber = tb.Text;
                    else if (tb.Name == "TextBoxPartnerName") model.PartnerName = tb.Text;
                    else if (tb.Name == "TextBoxMemo") model.Memo = tb.Text;
                }
                if (sender as CheckBox != null) {
                    CheckBox cb = (CheckBox)sender;
                    if (cb.Name == "CheckBoxPlay") model.Play = cb.Checked;
                    else if (cb.Name == "CheckBoxProtection") model.Protection = cb.Checked;
                    else if (cb.Name == "CheckBoxMark") model.Mark = cb.Checked;
                }
            }
        }

        /// <summary>
        /// フォームオープン時の初期値を設定
        /// </summary>
        public void SetInitialValue(){
            // A new FileManager and an empty record are made on every call, and ReadInfoOne fills
            // the record by ref for the file at model.Path.
            FileManager fileManager = new FileManager();
            FileStatusInfo statusInfo = new FileStatusInfo();
            fileManager.ReadInfoOne(model.Path, ref statusInfo);

            // The whole record is kept so UpdateInfo can write it back with only the edited fields
            // changed.
            model.Info = statusInfo;
            model.FileName = Path.GetFileName(model.Path);             // ファイル名
            model.BoxNumber = statusInfo.file_info.sts_szBoxNo;     // ボックス番号
            model.BoxName = statusInfo.file_info.sts_szBoxName;    // ボックス名
            model.Title = statusInfo.file_info.sts_szTitle;     // タイトル
            model.PartnerNumber = statusInfo.file_info.sts_szCalled_Num;   // 発信者通知番号
            model.PartnerName = statusInfo.file_info.sts_szCalled_Name; // 発信者通知名
            model.Memo = statusInfo.file_info.sts_szMemo;
            model.VoiceData = statusInfo.file_info.sts_nDown.ToString();  // 音声データのダウンロード状態
            model.RecordingDatetime = statusInfo.file_info.sts_szDate;  //録音日-時間
            model.Length = statusInfo.file_info.sts_szRecTime;  // 録音時間秒数
            // Any nonzero byte counts as set, so 0x00 gives false and 0x01 or 0x80 gives true.
            model.Play = (statusInfo.file_info.sts_bPlay == 0) ? false : true;    //既読状態
            model.Protection = (statusInfo.file_info.sts_bProtect == 0) ? false : true;  // プロテクト状態
            model.Mark = (statusInfo.file_info.sts_bFlg == 0) ? false : true;  // マーク状態
            // These flags are reset to false on every load, whatever the record holds.
            model.fFileName = false;
            model.fBoxNumber = false;
            model.fBoxName = false;
            model.fVoiceData = false;
            model.fRecordingDatetime = false;
            model.fLength = false;

            view.Update(model);
            return;  // success
        }

        /// <summary>
        /// DBの情報を更新(modelデータベースへ書き込む)
        /// </summary>
        public bool UpdateInfo() {
            FileManager fileManager = new FileManager();

            // Every check below runs even after one fails, so a single error box covers several
            // bad fields.
            bool success = true;

            // 入力チェック
            if (model.Title.Contains(',')) success = false;
            if (model.PartnerNumber.Contains(',')) success = false;
            if (model.PartnerName.Contains(',')) success = false;
            if (model.Memo.Contains(',')) success = false;

            // Lengths are counted in code page 932 bytes, not characters: ASCII takes one byte and
            // full-width characters two, so 20 full-width characters (40 bytes) pass the title
            // limit and 21 (42 bytes) fail.
            if (System.Text.Encoding.GetEncoding(932).GetByteCount(model.Title) > 40) success = false;
            if (System.Text.Encoding.GetEncoding(932).GetByteCount(model.PartnerNumber) > 32) success = false;
            if (System.Text.Encoding.GetEncoding(932).GetByteCount(model.PartnerName) > 32) success = false;
            if (System.Text.Encoding.GetEncoding(932).GetByteCount(model.Memo) > 80) success = false;


            if (!success) {
                System.Windows.Forms.MessageBox.Show(VMMAP.Properties.ResourceString.Property_InputError,
                        VMMAP.Properties.ResourceString.Error,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                // Nothing has been written yet, so rejected input leaves the record untouched.
                return false;
            }

            // メッセージを出して、OKだったら処理続行する
            if (System.Windows.Forms.MessageBox.Show(VMMAP.Properties.ResourceString.Property_ConfirmMsg,
                    VMMAP.Properties.ResourceString.Property_ConfirmTitle,
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) {

                //処理中止
                return false;
            }

            //書き込み前の準備
            model.Info.file_info.sts_szTitle = model.Title;
            // Only the editable fields are copied in; box number, box name, date and recording
            // time keep the values read at load.
            model.Info.file_info.sts_szCalled_Num = model.PartnerNumber;
            model.Info.file_info.sts_szCalled_Name = model.PartnerName;
            model.Info.file_info.sts_bPlay = (byte)(model.Play ? 1 : 0);
            model.Info.file_info.sts_bProtect = (byte)(model.Protection ? 1 : 0);
            // Same mark rule as the system-response dialog: setting keeps all bits, clearing
            // writes 0 as the mark button does, since the list shows any nonzero byte as marked.
            if(model.Mark)
                model.Info.file_info.sts_bFlg |= 0x01;
            else
                model.Info.file_info.sts_bFlg = 0;
            model.Info.file_info.sts_szMemo = model.Memo;

            // The record goes into a local because a property cannot be passed as a ref argument.
            FileStatusInfo info = model.Info;
            // A failed write shows the same input-error message as a validation failure.
            if(fileManager.UpdateInfo(model.Path, ref info) == false) {
                System.Windows.Forms.MessageBox.Show(VMMAP.Properties.ResourceString.Property_InputError,
                        VMMAP.Properties.ResourceString.Error,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }
    }
}
