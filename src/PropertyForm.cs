/*
 * Shows one file's properties in a fixed-size dialog and passes edits through a presenter created
 * in the constructor. On load the presenter supplies the initial values. Update copies a model's
 * text fields, a voice-data code, the three flags and per-field enable flags onto the controls.
 * The load handler and every edit handler re-raise dataChanged with the original sender and
 * arguments. Because Update assigns Text and Checked, it can also raise dataChanged whenever a
 * value differs. OK accepts only when the presenter's update succeeds; Cancel closes without
 * calling it.
 */
using VMMAP.Properties;

namespace VMMAP
{
    /// <summary>
    /// プロパティフォームのクラス
    /// </summary>
    public partial class PropertyForm : Form
    {
        /// <summary>
        /// プレゼンター
        /// </summary>
        private PropertyFormPresenter presenter;

        /// <summary>
        /// データ変更時のイベント
        /// </summary>
        public event EventHandler dataChanged;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="path">ファイルのパス</param>
        public PropertyForm(string path)
        {
            // InitializeComponent runs first so every control exists before the presenter is given
            // this form.
            InitializeComponent();
            // The presenter receives this form and a second object created from the path through a
            // target-typed new; the form keeps no other reference to the path.
            presenter = new(this, new(path));
        }

        /// <summary>
        /// フォーム読み込み時
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント発生時のデータ</param>
        private void PropertyForm_Load(object sender, EventArgs e)
        {
            // dataChanged is raised once here after SetInitialValue returns, whether or not
            // anything was edited, so listeners are notified on first display.
            Initialize();
            if (dataChanged != null)
            {
                dataChanged(sender, e);
            }
        }

        /// <summary>
        /// OKボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント発生時のデータ</param>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // When UpdateInfo returns false, the dialog stays open with DialogResult unchanged,
            // and the user can edit and press OK again.
            if (!presenter.UpdateInfo())
            {
                return;
            }
            // Assigning DialogResult closes a form shown with ShowDialog and returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// キャンセルボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント発生時のデータ</param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form this way leaves DialogResult as Cancel, so the caller sees no
            // OK and UpdateInfo is never called.
            Close();
        }

        /// <summary>
        /// プロパティフォームの初期化
        /// </summary>
        private void Initialize()
        {
            presenter.SetInitialValue();
        }

        /// <summary>
        /// Overwrites every control from the model. The Title, PartnerNumber, PartnerName and Memo
        /// assignments and the three Checked assignments fire their change handlers when the new
        /// value differs, so each differing field raises dataChanged.
        /// </summary>
        public void Update(PropertyFormModel model)
        {
            // テキストボックスの表示を更新
            TextBoxFileName.Text = model.FileName;
            TextBoxBoxNumber.Text = model.BoxNumber;
            TextBoxBoxName.Text = model.BoxName;
            // The designer's MaxLength limits (40 here, 32 for both partner boxes, 80 for the
            // memo) constrain typing only; text assigned from the model is shown in full.
            TextBoxTitle.Text = model.Title;
            TextBoxPartnerNumber.Text = model.PartnerNumber;
            TextBoxPartnerName.Text = model.PartnerName;
            TextBoxMemo.Text = model.Memo;
            // 音声データの表示を更新
            if (model.VoiceData == "0")
            {
                // Code "0" shows "なし" in the text box and clears and hides the icon.
                TextBoxVoiceData.Text = "なし";
                PictureBoxVoiceData.Image = null;
                PictureBoxVoiceData.Visible = false;
            }
            else if (model.VoiceData == "1")
            {
                TextBoxVoiceData.Text = "";
                // For the other handled codes, the text is blanked so the 17×17 icon, which sits
                // over the text box's left edge, is what shows. "1" and "7" use MessageBubbleOK,
                // while "2" and "3" use MessageBubble. Any unlisted code leaves the previous text
                // and image in place.
                var bmp = VMMAP.Properties.ResourceImage.MessageBubbleOK;
                // The parameterless MakeTransparent makes the colour of the bitmap's bottom-left
                // pixel transparent throughout the image.
                bmp.MakeTransparent();
                PictureBoxVoiceData.Image = bmp;
            }
            else if (model.VoiceData == "2")
            {
                TextBoxVoiceData.Text = "";
                var bmp = VMMAP.Properties.ResourceImage.MessageBubble;
                bmp.MakeTransparent();
                PictureBoxVoiceData.Image = bmp;
            }
            else if (model.VoiceData == "3")
            {
                TextBoxVoiceData.Text = "";
                var bmp = VMMAP.Properties.ResourceImage.MessageBubble;
                bmp.MakeTransparent();
                PictureBoxVoiceData.Image = bmp;
            }
            else if (model.VoiceData == "7")
            {
                TextBoxVoiceData.Text = "";
                var bmp = VMMAP.Properties.ResourceImage.MessageBubbleOK;
                bmp.MakeTransparent();
                PictureBoxVoiceData.Image = bmp;
            }
            // The recording date/time and length are copied as strings, with no parsing or
            // formatting.
            TextBoxRecordingDatetime.Text = model.RecordingDatetime;
            TextBoxLength.Text = model.Length;
            // Assigning a Checked value the box already has raises no CheckedChanged, so only
            // flags that differ notify listeners.
            CheckBoxPlay.Checked = model.Play;
            CheckBoxProtection.Checked = model.Protection;
            CheckBoxMark.Checked = model.Mark;
            // 非活性の更新
            TextBoxFileName.Enabled = model.fFileName;
            // Only the file name, box number, box name, voice data, recording date/time and length
            // boxes follow the model's enable flags; the editable fields and checkboxes keep their
            // designer state.
            TextBoxBoxNumber.Enabled = model.fBoxNumber;
            TextBoxBoxName.Enabled = model.fBoxName;
            TextBoxVoiceData.Enabled = model.fVoiceData;
            TextBoxRecordingDatetime.Enabled = model.fRecordingDatetime;
            TextBoxLength.Enabled = model.fLength;
        }

        /// <summary>
        /// タイトルのテキストが変更時
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント発生時のデータ</param>
        private void TextBoxTitle_TextChanged(object sender, EventArgs e)
        {
            // Each edit handler forwards sender and arguments unchanged; with no subscribers, the
            // null check makes it do nothing.
            if (dataChanged != null)
            {
                dataChanged(sender, e);
            }
        }

        /// <summary>
        /// 相手番号のテキストが変更時
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント発生時のデータ</param>
        private void TextBoxPartnerNumber_TextChanged(object sender, EventArgs e)
        {
            if (dataChanged != null)
            {
                dataChanged(sender, e);
            }
        }

        /// <summary>
        /// 相手名のテキストが変更時
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント発生時のデータ</param>
        private void TextBoxPartnerName_TextChanged(object sender, EventArgs e)
        {
            if (dataChanged != null)
            {
                dataChanged(sender, e);
            }
        }

        /// <summary>
        /// 再生のチェックが変更時
        /// </summary>
        /// <param name="sender">イベント発信元</param>
        /// <param name="e">イベントで変更されたデータ</param>
        private void CheckBoxPlay_CheckedChanged(object sender, EventArgs e)
        {
            if (dataChanged != null)
            {
                dataChanged(sender, e);
            }
        }

        /// <summary>
        /// 保護のチェックが変更時
        /// </summary>
        /// <param name="sender">イベント発信元</param>
        /// <param name="e">イベントで変更されたデータ</param>
        private void CheckBoxProtection_CheckedChanged(object sender, EventArgs e)
        {
            if (dataChanged != null)
            {
                dataChanged(sender, e);
            }
        }

        /// <summary>
        /// マークのチェックが変更した時
        /// </summary>
        /// <param name="sender">イベント発信元</param>
        /// <param name="e">イベントで変更されたデータ</param>
        private void CheckBoxMark_CheckedChanged(object sender, EventArgs e)
        {
            if (dataChanged != null)
            {
                dataChanged(sender, e);
            }
        }

        /// <summary>
        /// メモが変更した時
        /// </summary>
        /// <param name="sender">イベント発信元</param>
        /// <param name="e">イベントで変更されたデータ</param>
        private void TextBoxMemo_TextChanged(object sender, EventArgs e)
        {
            if (dataChanged != null)
            {
                dataChanged(sender, e);
            }
        }
    }
}
