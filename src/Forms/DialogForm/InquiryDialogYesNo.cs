/*
 * Shows a configurable question dialog whose button texts, message, icon and layout all come from
 * a Settings value. The public constructor takes the settings directly, while the protected one
 * lets a subclass assign base_settings afterwards. The settings must be in place before the form
 * loads, because InquiryDialogYesNo_Load reads them to hide, label, move and resize the controls.
 * Each of the three buttons closes the form with its own DialogResult: Yes, No, or Abort for the
 * extend button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VMMAP.Forms.DialogForm
{
    public partial class InquiryDialogYesNo : Form
    {
        //***** インスタンス、プロパティ

        public struct Settings
        {
            public string strTitle;
            /// <summary>
            /// An empty text hides that control; a null string is not equal to string.Empty, so it
            /// leaves the control shown.
            /// </summary>
            public string strBtnYes;
            public string strBtnNo;
            /// <summary>
            /// Horizontal shift for the Yes and No buttons, applied only when strBtnExtend is
            /// empty.
            /// </summary>
            public int moveBtnYesNoLocX;
            public string strBtnExtend;
            public bool enaBtnExtend;
            /// <summary>
            /// When true, the extend button takes the Yes button's size and sits one Yes-to-No gap
            /// to the left of Yes; otherwise it gets the designer size and position.
            /// </summary>
            public bool sizeAlignBtnExtend;
            public string strMessage;
            public int moveMessageLocX;
            public System.Drawing.Image imgIcon;
            public bool enaImgIcon;
        }
        private Settings _settings;
        protected Settings base_settings
        {
            get
            {
                return _settings;
            }

            set
            {
                _settings = value;
            }
        }

        /// <summary>
        /// The designer size is captured in the constructors and restored on Load, so any growth
        /// for a long message starts from the same base.
        /// </summary>
        private Size FormSize;

        //***** コンストラクタ、デストラクタ

        protected InquiryDialogYesNo()
        {
            InitializeComponent();
            FormSize.Width = this.Width;
            FormSize.Height = this.Height;
        }

        /// <summary>
        // 初回期化処理
        /// </summary>
        /// <param name="settings">表示情報を設定</param>
        public InquiryDialogYesNo(Settings settings)
        {
            InitializeComponent();
            FormSize.Width = this.Width;
            FormSize.Height = this.Height;
            base_settings = settings;
        }

        //***** イベントハンドラ
        private void btnYes_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            Close();
        }
        private void btnNo_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            Close();
        }

        private void btnExtend_Click(object sender, EventArgs e)
        {
            // The extend button reports Abort, which is how a caller tells it apart from Yes and
            // No.
            this.DialogResult = DialogResult.Abort;
            Close();
        }

        private void InquiryDialogYesNo_Load(object sender, EventArgs e)
        {
            this.Text = _settings.strTitle;
            this.Width = FormSize.Width;
            this.Height = FormSize.Height;

            // YESボタン
            if (_settings.strBtnYes != string.Empty)
            {
                this.BtnYes.Enabled = true;
                this.BtnYes.Visible = true;
                this.BtnYes.Text = _settings.strBtnYes;
                // 拡張ボタンが無しで
                if(_settings.strBtnExtend == string.Empty
                    && _settings.moveBtnYesNoLocX != 0)
                {
                    // With a moveBtnYesNoLocX of -100, Yes moves from x 248 to 148, and No moves
                    // from 389 to 289.
                    Point loc = this.BtnYes.Location;
                    loc.X = loc.X + _settings.moveBtnYesNoLocX;
                    this.BtnYes.Location = loc;
                }
            }
            else
            {
                this.BtnYes.Enabled = false;
                this.BtnYes.Visible = false;
            }
            // NOボタン
            if (_settings.strBtnNo != string.Empty)
            {
                this.BtnNo.Enabled = true;
                this.BtnNo.Visible = true;
                this.BtnNo.Text = _settings.strBtnNo;

                if (_settings.strBtnExtend == string.Empty
                    && _settings.moveBtnYesNoLocX != 0)
                {
                    Point loc = this.BtnNo.Location;
                    loc.X = loc.X + _settings.moveBtnYesNoLocX;
                    this.BtnNo.Location = loc;
                }
            }
            else
            {
                this.BtnNo.Enabled = false;
                this.BtnNo.Visible = false;
            }

            // 拡張ボタン
            if (_settings.strBtnExtend != string.Empty)
            {
                // The hidden auto-sized LabelSize measures the text, and its width becomes the
                // button width until the alignment step below sets the size again.
                this.LabelSize.Text = _settings.strBtnExtend;
                this.BtnExtend.Width = this.LabelSize.Width;
                this.BtnExtend.Enabled = _settings.enaBtnExtend;
                this.BtnExtend.Visible = true;
                this.BtnExtend.Text = _settings.strBtnExtend;
            }
            else
            {
                this.BtnExtend.Enabled = _settings.enaBtnExtend;
                this.BtnExtend.Visible = false;
            }
            if(_settings.sizeAlignBtnExtend == true)
            {
                this.BtnExtend.Size = this.BtnYes.Size;
                Point BtnYesPoint = this.BtnYes.Location;
                Point BtnNoPoint = this.BtnNo.Location;
                // Mirrors the Yes-to-No gap to the left of Yes: with positions 248 and 389 the gap
                // is 141, so the extend button lands at x 107.
                BtnYesPoint.X = BtnYesPoint.X - (BtnNoPoint.X - BtnYesPoint.X);
                this.BtnExtend.Location = BtnYesPoint;
            }
            else
            {
                this.BtnExtend.Size = new System.Drawing.Size(215, 35);
                this.BtnExtend.Location = new System.Drawing.Point(11, 74);
            }

            // サイズなどの設定
            if (_settings.strMessage != string.Empty)
            {
                this.TextMessage.Enabled = true;
                this.TextMessage.Visible = true;
                this.TextMessage.Text = _settings.strMessage;
                // Two lines make LabelSize as tall as a two-line text, and only the message height
                // beyond that grows the form.
                this.LabelSize.Text = "Ａ\nＢ";
                if (this.TextMessage.Height > this.LabelSize.Height)
                {
                    // Say the message is 68 pixels high and the reference is 34: the form grows by
                    // 34, and all three buttons move from y 74 to 108.
                    int sizediff = this.TextMessage.Height - this.LabelSize.Height;
                    this.Height = this.Height + sizediff;
                    Point loc = this.BtnYes.Location;
                    loc.Y = loc.Y + sizediff;
                    this.BtnYes.Location = loc;
                    loc = this.BtnNo.Location;
                    loc.Y = loc.Y + sizediff;
                    this.BtnNo.Location = loc;
                    loc = this.BtnExtend.Location;
                    loc.Y = loc.Y + sizediff;
                    this.BtnExtend.Location = loc;
                }

                if( _settings.moveMessageLocX != 0)
                {
                    Point loc = this.TextMessage.Location;
                    loc.X = loc.X + _settings.moveMessageLocX;
                    this.TextMessage.Location = loc;
                }
            }
            else
            {
                this.TextMessage.Enabled = false;
                this.TextMessage.Visible = false;
            }

            this.PictIcon.Enabled = true;
            this.PictIcon.Visible = true;
            if (_settings.enaImgIcon == true)
            {
                this.PictIcon.Enabled = true;
                this.PictIcon.Visible = true;
                this.PictIcon.Image = _settings.imgIcon;
            }
            else
            {
                this.PictIcon.Enabled = false;
                this.PictIcon.Visible = false;

                Size currentSize = this.Size;
                Size StrSize = this.TextMessage.Size;
                int diff = currentSize.Width - StrSize.Width;
                Point TextMessageLoc = this.TextMessage.Location;
                // Centers the message across the outer form width, borders included, and replaces
                // any moveMessageLocX shift; for a 548-pixel form and a 420-pixel message, x
                // becomes 64.
                TextMessageLoc.X = (diff / 2);
                this.TextMessage.Location = TextMessageLoc;

            }

        }
    }
}
