/*
 * Shows a four-way overwrite question and records which button was pressed. The constructor builds
 * a presenter over a fresh model. The presenter pushes the title and message back through Update.
 * Each button stores its choice through presenter.SetResult before closing, so callers read the
 * choice with presenter.GetResult once the form has closed. On load the form centres itself on its
 * owner, which must be set before it is shown, then fetches its icon through the presenter and
 * replaces the placeholder button captions with resource strings.
 */
using VMMAP.Properties;

namespace VMMAP
{
    /// <summary>
    /// ファイルの上書きについての確認画面
    /// </summary>
    public partial class OverwriteConfirmForm : Form
    {
        public OverwriteConfirmFormPresenter presenter;

        /// <summary>
        /// OverwriteConfirmForm のインスタンスを初期化します。
        /// </summary>
        public OverwriteConfirmForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the presenter's constructor calls Update at
            // once, and Update writes to LabelMessage.
            presenter = new OverwriteConfirmFormPresenter(this, new OverwriteConfirmFormModel());
        }

        /// <summary>
        /// 初期データ読み込み
        /// </summary>
        private void OverwriteConfirmForm_Load(object sender, EventArgs e)
        {
            //親フォームの中央に移動
            this.Location = new Point(
                (this.Owner.Location.X) + (this.Owner.Width - this.Width) / 2,
                (this.Owner.Location.Y) + (this.Owner.Height - this.Height) / 2);

            SetIcon();
            //ボタンテキスト設定
            ButtonYes.Text = ResourceString.OverwriteConfirmForm_ButtonYes;
            ButtonNo.Text = ResourceString.OverwriteConfirmForm_ButtonNo;
            ButtonCancel.Text = ResourceString.OverwriteConfirmForm_ButtonCancel;
            ButtonOverwriteAll.Text = ResourceString.OverwriteConfirmForm_ButtonOverwriteAll;
        }

        /// <summary>
        /// アイコンの表示
        /// </summary>
        private void SetIcon()
        {
            //icon
            PictureBoxIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            // The box's own size is passed so that a drawn fallback image matches it, while
            // StretchImage scales a fixed-size extracted icon to fit the box.
            PictureBoxIcon.Image = presenter.GetQuestionIcon(
                new Size(PictureBoxIcon.Width, PictureBoxIcon.Height));
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="model">変更後のデータ</param>
        public void Update(OverwriteConfirmFormModel model)
        {
            this.Text = model.Title;
            LabelMessage.Text = model.Message;
            // Forces an immediate repaint rather than waiting for the next paint message.
            this.Refresh();
        }

        /// <summary>
        /// 「はい」ボタンをクリックしたとき
        /// </summary>
        private void ButtonYes_Click(object sender, EventArgs e)
        {
            presenter.SetResult(OverwriteConfirmFormModel.OverwriteDialogResult.Yes);
            // The result is stored before closing, so it is already in the model when the caller
            // regains control.
            Close();
        }

        /// <summary>
        /// 「いいえ」ボタンをクリックしたとき
        /// </summary>
        private void ButtonNo_Click(object sender, EventArgs e)
        {
            presenter.SetResult(OverwriteConfirmFormModel.OverwriteDialogResult.No);
            Close();
        }

        /// <summary>
        /// 「キャンセル」ボタンをクリックしたとき
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            presenter.SetResult(OverwriteConfirmFormModel.OverwriteDialogResult.Cancel);
            Close();
        }

        /// <summary>
        /// 「全て上書き」ボタンをクリックしたとき
        /// </summary>
        private void ButtonOverwriteAll_Click(object sender, EventArgs e)
        {
            presenter.SetResult(OverwriteConfirmFormModel.OverwriteDialogResult.OverwriteAll);
            Close();
        }
    }
}
