/*
 * Shows a filter-settings dialog for recorded messages and forwards every user edit to a
 * FilterSettingFormPresenter that owns the model. On Load, Initialize first clears the title box,
 * then hooks change handlers onto the check boxes, the "Yes" and voice-data radio buttons, the
 * text boxes and the date pickers. It then asks the presenter for initial values and finally
 * raises dataChanged. Update pushes a model back into the controls, and because the handlers are
 * already attached, those assignments also flow back into the presenter. OK runs four presenter
 * checks in a fixed order and returns DialogResult.OK only when all of them pass; GetModel then
 * hands the presenter's model to the caller.
 */
using System;
using System.Windows.Forms;
using VMMAP.Properties;

namespace VMMAP
{
    /// <summary>
    /// 表示フィルタ設定画面（録音メッセージ）
    /// </summary>
    public partial class FilterSettingForm : Form
    {
        /// <summary>
        /// Loadで発生させる。Presenterがコンストラクタで購読する
        /// </summary>
        public event EventHandler dataChanged;

        /// <summary>
        /// Created in the constructor, so it exists before Load and before any handler attached in
        /// Initialize can call it.
        /// </summary>
        private FilterSettingFormPresenter presenter;

        /// <summary>
        /// A null model is replaced with a default FilterSettingFormModel, so the presenter always
        /// receives an instance.
        /// </summary>
        public FilterSettingForm(FilterSettingFormModel model)
        {
            InitializeComponent();

            //モデルが無ければ初期値で表示する
            if (model == null)
            {
                presenter = new FilterSettingFormPresenter(this, new FilterSettingFormModel());
            }
            else
            {
                presenter = new FilterSettingFormPresenter(this, model);
            }
        }

        private void FilterSettingForm_Load(object sender, EventArgs e)
        {
            //テキストをクリアしてからイベントを登録し、Presenterで初期値を設定する
            Initialize();

            //Presenterで行いたいデータ受信イベント
            if (dataChanged != null)
            {
                // Raised only after Initialize, so any subscriber runs once the handlers are
                // attached and the initial values are set.
                dataChanged(sender, e);
            }
        }

        /// <summary>
        /// The checks run in order and the first failure shows its warning and returns, leaving the
        /// dialog open; the length and half-width checks share the same message text.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            //条件が入力されているかどうかチェック
            if (!presenter.CheckFilter())
            {
                //条件未入力メッセージ
                MessageBox.Show(ResourceString.Filter_NoSelect, ResourceString.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //入力された文字長のチェック
            if (!presenter.CheckOver())
            {
                //入力エラー
                MessageBox.Show(ResourceString.Filter_InputError, ResourceString.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //日時の範囲のチェック
            if (!presenter.CheckDate())
            {
                //日付入力エラー
                MessageBox.Show(ResourceString.Filter_InputDateError, ResourceString.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //番号は半角のみ
            if (!presenter.CheckCharacterKind())
            {
                //入力エラー
                MessageBox.Show(ResourceString.Filter_InputError, ResourceString.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Reached only after all four checks pass, just before the OK result is set.
            presenter.DeleteDisabled();

            // Assigning DialogResult on a modal form closes it, and the caller reads the result
            // through GetModel.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Close on a modal form leaves DialogResult as Cancel, which is how the caller tells the
        /// two outcomes apart.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            //モデルは編集済みなので、呼び出し元はキャンセル時に使わないこと
            Close();
        }

        /// <summary>
        /// チェックボックスが変更になった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The cast assumes the handler is attached only to CheckBox controls, which Initialize
            // guarantees.
            if (sender != null)
            {
                //チェックボックス指定
                CheckBox cb = (CheckBox)sender;

                // Controls are matched by their Name string, so renaming a control in the designer
                // silently breaks the mapping in ChangeChecked.
                ChangeChecked(cb.Name, cb.Checked);
            }
        }

        /// <summary>
        /// ラジオボタンが変更になった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Radio buttons reuse ChangeChecked, so their names share one lookup with the check
            // box names.
            if (sender != null)
            {
                //ラジオボタン指定
                RadioButton rb = (RadioButton)sender;

                // Fires both for the button being selected (true) and for the one being cleared
                // (false); ChangeChecked decides which of those matter.
                ChangeChecked(rb.Name, rb.Checked);
            }
        }

        /// <summary>
        /// テキストボックスが変更になった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // Matching is by reference, and a sender that is none of the six text boxes changes
            // nothing.
            if (sender == TextBoxTitle) presenter.SetTitle(TextBoxTitle.Text);
            else if (sender == TextBoxBoxNumber) presenter.SetBoxNumber(TextBoxBoxNumber.Text);
            else if (sender == TextBoxBoxName) presenter.SetBoxName(TextBoxBoxName.Text);
            else if (sender == TextBoxPartnerNumber) presenter.SetPartnerNumber(TextBoxPartnerNumber.Text);
            else if (sender == TextBoxPartnerName) presenter.SetPartnerName(TextBoxPartnerName.Text);
            else if (sender == TextBoxMemo) presenter.SetMemo(TextBoxMemo.Text);
        }

        /// <summary>
        /// 日時が変更になった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Any sender other than DateTimePickerFrom is treated as the "To" picker.
            // DateTime.ToString() formats with the current culture, so the presenter receives a
            // culture-dependent string.
            if (sender == DateTimePickerFrom) presenter.SetDateFrom(DateTimePickerFrom.Value.ToString());
            else presenter.SetDateTo(DateTimePickerTo.Value.ToString());
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            //イベント登録前なのでモデルには反映されない（下の初期値設定で戻る）
            TextBoxTitle.Text = string.Empty;

            //チェックボックスにイベントを登録
            foreach (CheckBox cb in new[] { CheckBoxDate, CheckBoxTitle, CheckBoxBoxNumber, CheckBoxBoxName, CheckBoxPartnerNumber, CheckBoxPartnerName,
                CheckBoxPlayMainDevice, CheckBoxPlayPc, CheckBoxProtection, CheckBoxVoiceData, CheckBoxMark, CheckBoxMemo })
            {
                // The handlers are attached in Load rather than in the constructor. If Initialize
                // ran twice, every handler would be attached twice and each change would reach the
                // presenter twice.
                cb.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
            }

            //ラジオボタンにイベントを登録（あり/なしはありのみ、音声データは3つとも）
            foreach (RadioButton rb in new[] { RadioButtonPlayMainDeviceYes, RadioButtonPlayPcYes, RadioButtonProtectionYes, RadioButtonMarkYes,
                RadioButtonVoiceDataDownloaded, RadioButtonVoiceDataUndownloaded, RadioButtonVoiceDataDeleted })
            {
                // The "No" buttons are not hooked. Because they share a group with the "Yes"
                // button, selecting "No" clears "Yes", which fires this handler with false.
                rb.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
            }

            //テキストボックスにイベントを登録
            foreach (TextBox tb in new[] { TextBoxTitle, TextBoxBoxNumber, TextBoxBoxName, TextBoxPartnerNumber, TextBoxPartnerName, TextBoxMemo })
            {
                // TextBoxTitle was cleared above before this line, so that clearing did not reach
                // the presenter.
                tb.TextChanged += new EventHandler(TextBox_TextChanged);
            }

            //日時にイベントを登録
            DateTimePickerFrom.ValueChanged += new EventHandler(DateTimePicker_ValueChanged);
            // Both pickers share one handler, which tells them apart by sender.
            DateTimePickerTo.ValueChanged += new EventHandler(DateTimePicker_ValueChanged);

            //初期値設定
            presenter.SetInitialValue();
        }

        /// <summary>
        /// チェックボックスの変更
        /// </summary>
        /// <param name="checkBoxName"></param>
        /// <param name="checkedValue"></param>
        private void ChangeChecked(string checkBoxName, bool checkedValue)
        {
            //有効無効
            if (checkBoxName == CheckBoxDate.Name) presenter.SetDateEnable(checkedValue);
            else if (checkBoxName == CheckBoxTitle.Name) presenter.SetTitleEnable(checkedValue);
            else if (checkBoxName == CheckBoxBoxNumber.Name) presenter.SetBoxNumberEnable(checkedValue);
            else if (checkBoxName == CheckBoxBoxName.Name) presenter.SetBoxNameEnable(checkedValue);
            else if (checkBoxName == CheckBoxPartnerNumber.Name) presenter.SetPartnerNumberEnable(checkedValue);
            else if (checkBoxName == CheckBoxPartnerName.Name) presenter.SetPartnerNameEnable(checkedValue);
            else if (checkBoxName == CheckBoxPlayMainDevice.Name) presenter.SetPlayMainDeviceEnable(checkedValue);
            else if (checkBoxName == CheckBoxPlayPc.Name) presenter.SetPlayPcEnable(checkedValue);
            else if (checkBoxName == CheckBoxProtection.Name) presenter.SetProtectionEnable(checkedValue);
            else if (checkBoxName == CheckBoxVoiceData.Name) presenter.SetVoiceDataEnable(checkedValue);
            else if (checkBoxName == CheckBoxMark.Name) presenter.SetMarkEnable(checkedValue);
            else if (checkBoxName == CheckBoxMemo.Name) presenter.SetMemoEnable(checkedValue);
            //あり/なし、済み/未
            else if (checkBoxName == RadioButtonPlayMainDeviceYes.Name) presenter.SetPlayMainDevice(checkedValue);
            else if (checkBoxName == RadioButtonPlayPcYes.Name) presenter.SetPlayPc(checkedValue);
            else if (checkBoxName == RadioButtonProtectionYes.Name) presenter.SetProtection(checkedValue);
            else if (checkBoxName == RadioButtonMarkYes.Name) presenter.SetMark(checkedValue);
            //音声データ（0:ダウンロード済み 1:未ダウンロード 2:削除済み）。外れた側は無視する
            else if (checkedValue && checkBoxName == RadioButtonVoiceDataDownloaded.Name) presenter.SetVoiceData(0);
            else if (checkedValue && checkBoxName == RadioButtonVoiceDataUndownloaded.Name) presenter.SetVoiceData(1);
            else if (checkedValue && checkBoxName == RadioButtonVoiceDataDeleted.Name) presenter.SetVoiceData(2);
        }

        /// <summary>
        /// 画面を更新する
        /// </summary>
        /// <param name="model"></param>
        public void Update(FilterSettingFormModel model)
        {
            //チェックボックス
            CheckBoxDate.Checked = model.fDate;
            // Each assignment that changes a value fires CheckBox_CheckedChanged, so the presenter
            // receives the matching Set...Enable call while the screen is refreshed.
            CheckBoxTitle.Checked = model.fTitle;
            CheckBoxBoxNumber.Checked = model.fBoxNumber;
            CheckBoxBoxName.Checked = model.fBoxName;
            CheckBoxPartnerNumber.Checked = model.fPartnerNumber;
            CheckBoxPartnerName.Checked = model.fPartnerName;
            CheckBoxPlayMainDevice.Checked = model.fPlayMainDevice;
            CheckBoxPlayPc.Checked = model.fPlayPc;
            CheckBoxProtection.Checked = model.fProtection;
            CheckBoxVoiceData.Checked = model.fVoiceData;
            CheckBoxMark.Checked = model.fMark;
            CheckBoxMemo.Checked = model.fMemo;

            //コントロールの有効無効
            DateTimePickerFrom.Enabled = model.fDate;
            // Both pickers follow the single date flag, so the "from" and "to" dates are enabled
            // or disabled together.
            DateTimePickerTo.Enabled = model.fDate;
            TextBoxTitle.Enabled = model.fTitle;
            TextBoxBoxNumber.Enabled = model.fBoxNumber;
            TextBoxBoxName.Enabled = model.fBoxName;
            TextBoxPartnerNumber.Enabled = model.fPartnerNumber;
            TextBoxPartnerName.Enabled = model.fPartnerName;
            // The radio-button options are enabled through their group boxes, so one flag covers
            // both choices in each group.
            GroupBoxPlayMainDevice.Enabled = model.fPlayMainDevice;
            GroupBoxPlayPc.Enabled = model.fPlayPc;
            GroupBoxProtection.Enabled = model.fProtection;
            GroupBoxVoiceData.Enabled = model.fVoiceData;
            GroupBoxMark.Enabled = model.fMark;
            TextBoxMemo.Enabled = model.fMemo;

            //日時・文字列（同じ値の代入では変更イベントは起きない）
            DateTimePickerFrom.Value = model.dateTimeFrom;
            // Setting Value fires DateTimePicker_ValueChanged whenever it differs, which sends the
            // date back to the presenter as a string.
            DateTimePickerTo.Value = model.dateTimeTo;
            TextBoxTitle.Text = model.sTitle;
            TextBoxBoxNumber.Text = model.sBoxNumber;
            TextBoxBoxName.Text = model.sBoxName;
            TextBoxPartnerNumber.Text = model.sPartnerNumber;
            TextBoxPartnerName.Text = model.sPartnerName;
            TextBoxMemo.Text = model.sMemo;

            //ラジオボタン
            RadioButtonPlayMainDeviceYes.Checked = model.fPlayMainDevicePlayed;
            // Setting No after Yes keeps each pair consistent. For example, when
            // fPlayMainDevicePlayed is false, Yes is set to false (its handler sends false to the
            // presenter) and then No becomes true.
            RadioButtonPlayMainDeviceNo.Checked = !model.fPlayMainDevicePlayed;
            RadioButtonPlayPcYes.Checked = model.fPlayPcPlayed;
            RadioButtonPlayPcNo.Checked = !model.fPlayPcPlayed;
            RadioButtonProtectionYes.Checked = model.fProtectionYes;
            RadioButtonProtectionNo.Checked = !model.fProtectionYes;
            // Exactly one of the three is checked when iVoiceDataYes is 0, 1 or 2. For example,
            // with a value of 1 only Undownloaded fires with true, so SetVoiceData(1) is called;
            // with any other value none of the three is checked.
            RadioButtonVoiceDataDownloaded.Checked = model.iVoiceDataYes == 0;
            RadioButtonVoiceDataUndownloaded.Checked = model.iVoiceDataYes == 1;
            RadioButtonVoiceDataDeleted.Checked = model.iVoiceDataYes == 2;
            RadioButtonMarkYes.Checked = model.fMarkYes;
            RadioButtonMarkNo.Checked = !model.fMarkYes;
        }

        /// <summary>
        /// Read after the dialog closes with OK. After Cancel the model may already hold edits, as
        /// the cancel handler notes.
        /// </summary>
        public FilterSettingFormModel GetModel()
        {
            return presenter.GetModel();
        }
    }
}
