/*
 * A small informational dialog that shows an icon, a title and a message, and closes with OK when
 * its button is clicked or when a timer fires. The title and message are set through its
 * presenter. On Load, it centers itself on Owner, so it must be shown with an owner. It then
 * fetches the icon and starts the timer with the model's 600000 ms interval. Both the button and
 * the timer go through OkProcess, so the dialog result is OK either way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VMMAP
{
    public partial class MoveFolderAdForm : Form
    {
        // ------------------------------------------------------------------------------
        // Member Var
        // ------------------------------------------------------------------------------
        public MoveFolderAdFormPresenter presenter;     // MVP:Presenter

        // ------------------------------------------------------------------------------
        // Methods
        // ------------------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MoveFolderAdForm() : base()
        {
            InitializeComponent();
            // The presenter constructor pushes an empty model, replacing the designer's
            // placeholder title and message. Callers then use SetWindowTitle and
            // SetDisplayMessage.
            this.presenter = new MoveFolderAdFormPresenter(this, new MoveFolderAdFormModel());
        }

        /// <summary>
        /// ロード時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveFolderAdForm_Load(object sender, EventArgs e)
        {
            // 親ウインドウの中央に配置されるよう画面位置を調整する
            this.Location = new Point(Owner.Location.X + (Owner.Width - this.Width) / 2
                ,Owner.Location.Y + (Owner.Height - this.Height) / 2);

            // アイコンを設定する
            this.SetIcon();

            // タイマーを開始(10分で自動的にOKボタン処理で終了)
            TimerAutoOk.Interval = VMMAP.MoveFolderAdFormModel.AutoOkTimerInterval;
            // 600000 ms is 10 minutes. The first Tick calls OkProcess, which closes the form, so
            // the timer acts once.
            TimerAutoOk.Start();
        }

        /// <summary>
        /// アイコンを設定する
        /// </summary>
        private void SetIcon()
        {
            // アイコンを設定する
            this.PictureBoxIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            // The PictureBox size (36×36 in the designer) is used only when the model falls back
            // to drawing a bitmap.
            this.PictureBoxIcon.Image = this.presenter.GetInformationIcon(new Size(this.PictureBoxIcon.Width, this.PictureBoxIcon.Height));
        }

        /// <summary>
        /// Update　STビュー制御
        /// </summary>
        /// <param name="model"></param>
        public void Update(MoveFolderAdFormModel model)
        {
            // フォームタイトル
            this.Text = model.Title;

            // 文言
            LabelMessage.Text = model.Message;
        }

        /// <summary>
        /// OKボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            OkProcess();
        }

        /// <summary>
        /// 10分のタイムアウトでOKボタン処理を実行して終了する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimerAutoOk_Tick(object sender, EventArgs e)
        {
            this.OkProcess();
        }

        /// <summary>
        /// OKの処理をまとめた
        /// </summary>
        private void OkProcess()
        {
            // Close==×ボタンで終了時にDialogResult(何かしら)が設定されない問題への対応
            this.DialogResult = DialogResult.OK;
            // DialogResult is set before Close, so ShowDialog returns OK for both the button and
            // the timeout.
            this.Close();
        }
    }
}
