/*
 * Shows a three-option filter dialog (mark, message name, upload) that sends every control change
 * to its presenter and redraws itself from the presenter's model. The constructor builds the
 * presenter, which draws the model once before any control handlers exist. On Load, Initialize
 * attaches the handlers and draws again. After that, a change event reaches ChangeChecked or the
 * text handler, the presenter writes the model and calls Update, and Update sets the controls back
 * from the model. OK validates through the presenter and resets disabled fields before closing.
 */
using System;
using System.Windows.Forms;
using VMMAP.Properties;

namespace VMMAP
{
    public partial class FilterSettingSysResForm : Form
    {
        /// <summary>
        /// Raised once from Load; the presenter subscribes to it in its constructor.
        /// </summary>
        public event EventHandler dataChanged;

        private FilterSettingSysResFormPresenter presenter;

        public string FilterString { get; set; } = string.Empty;

        public FilterSettingSysResForm(FilterSettingSysResFormModel model)
        {
            InitializeComponent();

            // A null model is replaced by a new default one, so GetModel never returns null.
            if (model == null)
            {
                presenter = new FilterSettingSysResFormPresenter(this, new FilterSettingSysResFormModel());
            }
            else
            {
                // The passed model is edited in place, so the caller's object changes even if the
                // dialog is later cancelled.
                presenter = new FilterSettingSysResFormPresenter(this, model);
            }
        }

        private void FilterSettingSysResForm_Load(object sender, EventArgs e)
        {
            // Initialize clears the text before it attaches the handlers, and then fills the
            // controls through the presenter.
            Initialize();

            //Presenterで行いたいデータ受信イベント
            if (dataChanged != null)
            {
                // Raised after Initialize, so the controls already show the model when subscribers
                // run.
                dataChanged(sender, e);
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            //条件が入力されているかどうかチェック
            if (!presenter.CheckFilter())
            {
                //条件未入力メッセージ
                MessageBox.Show(ResourceString.Filter_NoSelect, ResourceString.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning here leaves the dialog open with DialogResult unset, so the user can
                // correct the input.
                return;
            }

            //入力された文字長のチェック
            if (!presenter.CheckOver())
            {
                //入力エラー
                MessageBox.Show(ResourceString.Filter_InputError, ResourceString.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Runs only after both checks pass, so a rejected OK keeps any values typed into
            // disabled fields.
            presenter.DeleteDisabled();

            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal dialog this way returns DialogResult.Cancel, but the model keeps any
            // edits already made.
            Close();
        }

        /// <summary>
        /// チェックボックスが変更になった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                //チェックボックス指定
                CheckBox cb = (CheckBox)sender;

                // The control's Name decides which model field changes; the cast expects only
                // check boxes to be wired to this handler.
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
            if (sender != null)
            {
                //ラジオボタン指定
                RadioButton rb = (RadioButton)sender;

                // Only the Yes buttons are wired up. Clicking a No button unchecks its Yes sibling
                // in the same group box, and that change carries the false value.
                ChangeChecked(rb.Name, rb.Checked);
            }
        }

        /// <summary>
        /// メッセージ名が変更になった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxMessageName_TextChanged(object sender, EventArgs e)
        {
            // Fires on every keystroke. The presenter's Update sets the text to the same value,
            // which raises no further TextChanged, so this does not loop.
            presenter.SetMessage(TextBoxMessageName.Text);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // Cleared while no TextChanged handler is attached, so an empty name is not written
            // into the model; SetInitialValue below puts the model's name back.
            TextBoxMessageName.Text = string.Empty;


            //チェックボックスにイベントを登録
            CheckBoxMark.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
            CheckBoxMessageName.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
            CheckBoxUpload.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);

            //ラジオボタンにイベントを登録
            RadioButtonMarkYes.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
            RadioButtonUploadYes.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);

            //テキストボックスにイベントを登録
            TextBoxMessageName.TextChanged += new EventHandler(TextBoxMessageName_TextChanged);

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

            //マーク
            if (checkBoxName == CheckBoxMark.Name)
            {
                // Names are compared with the designer's control names. Each match returns, and an
                // unknown name changes nothing.
                presenter.SetMarkEnable(checkedValue);
                return;
            }

            //名前
            if (checkBoxName == CheckBoxMessageName.Name)
            {
                presenter.SetMessageNameEnable(checkedValue);
                return;
            }

            //アップロード
            if (checkBoxName == CheckBoxUpload.Name)
            {
                presenter.SetUploadEnable(checkedValue);
                return;
            }

            //マーク付き/なし
            if (checkBoxName == RadioButtonMarkYes.Name)
            {
                // checkedValue is true when Yes is selected and false when No is.
                presenter.SetMark(checkedValue);
                return;
            }

            //アップロード:済み/未
            if (checkBoxName == RadioButtonUploadYes.Name)
            {
                presenter.SetUpload(checkedValue);
                return;
            }
        }

        /// <summary>
        /// 画面を更新する
        /// </summary>
        /// <param name="model"></param>
        public void Update(FilterSettingSysResFormModel model)
        {
            //チェックボックス
            CheckBoxMark.Checked = model.fMark;
            // Setting Checked raises CheckedChanged only when the value changes. The handler then
            // writes the same value back and calls Update again, which finds the controls already
            // matching and stops.
            CheckBoxMessageName.Checked = model.fMessageName;
            CheckBoxUpload.Checked = model.fUpload;

            //コントロールの有効無効
            GroupBoxMark.Enabled = model.fMark;
            TextBoxMessageName.Enabled = model.fMessageName;
            // A disabled group box also disables its radio buttons, so a value can be chosen only
            // while the matching check box is on.
            GroupBoxUpload.Enabled = model.fUpload;

            //ラジオボタン.
            RadioButtonMarkYes.Checked = model.fMarkYes;
            // Both buttons of each pair are set explicitly from the one flag.
            RadioButtonMarkNo.Checked = !model.fMarkYes;
            TextBoxMessageName.Text = model.sMessageName;
            RadioButtonUploadYes.Checked = model.fUploadYes;
            RadioButtonUploadNo.Checked = !model.fUploadYes;
        }

        public FilterSettingSysResFormModel GetModel()
        {
            // The presenter's live model: the object passed to the constructor, or the default one
            // created when that was null.
            return presenter.GetModel();
        }
    }
}
