/*
 * A login dialog that collects an IP address, a user name and a password, then attempts an FTP
 * login through LoginFormPresenter. The constructor builds the designer controls and then the
 * presenter, which immediately pushes an empty model into the view. On Load, the form adds the IP
 * control, localizes its texts, loads the stored INI values into the inputs and focuses the IP
 * field. A login click runs save, validate, login and then maps the result code to success or an
 * error message. On close, the presenter blanks the stored credentials unless "remember" was on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VMMAP.Models;
using VMMAP.Properties;

namespace VMMAP
{
    /// <summary>
    /// LoginForm
    /// </summary>
    public partial class LoginForm : Form
    {
        // ------------------------------------------------------------------------------
        // Member Var
        // ------------------------------------------------------------------------------
        private LoginFormPresenter presenter;
        /// <summary>
        /// Created here rather than in the designer. The field initializer runs before the
        /// constructor body, so the control already exists when the presenter's constructor calls
        /// Update. It is placed on the form only later, in FormControls.
        /// </summary>
        private IPTextBox ipText = new IPTextBox();

        // ------------------------------------------------------------------------------
        // Member Methods
        // ------------------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoginForm() : base()
        {
            InitializeComponent();
            // The presenter constructor calls Update with a fresh model, so every input starts
            // empty. The stored values arrive in Initialize during Load.
            this.presenter = new LoginFormPresenter(this, new LoginFormModel());
        }

        /// <summary>
        /// ロード時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            this.Initialize();
        }

        /// <summary>
        /// 終了時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including Cancel and the close caused by setting DialogResult
            // after a successful login. When remember is off, this erases the values that
            // SaveInputValue wrote into the INI login data.
            this.presenter.ClearSettings();
        }

        /// <summary>
        /// キャンセルボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ログインボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonLogin_Click(object sender, EventArgs e)
        {
            this.AttemptLogin();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        private void Initialize()
        {
            // Control setup runs first, so ipText is on the form before SetInitialDispData shows
            // the INI values in it. Focus is set last.
            this.FormControls();
            this.presenter.SetInitialDispData();

            // 初期フォーカス制御
            this.ipText.Focus();
        }

        /// <summary>
        /// FormControls
        /// </summary>
        private void FormControls()
        {
            this.ImeMode = ImeMode.Off;

            // IPアドレス入力テキストボックスは特別に制御する
            this.ipText.Width = 150;
            // BringToFront keeps the runtime-added control above the designer controls. The next
            // line aligns its left edge with the user name box and its top with the IP label.
            Controls.Add(this.ipText);
            this.ipText.Location = new System.Drawing.Point(this.TextBoxUserName.Left, this.LabelIpAddress.Top);
            this.ipText.BringToFront();

            // IPアドレス入力フォームのタブ位置を指定する
            foreach (Control control in this.Controls)
            {
                // The exact type match finds ipText, the only IPTextBox added. TabIndex 1 places
                // it between LabelIpAddress (0) and LabelUserName (2).
                if (control.GetType() == typeof(IPTextBox))
                {
                    control.TabIndex = 1;
                    break;
                }
            }

            // フォームタイトル
            this.Text = ResourceString.LoginForm_FormTitle;

            // ラベル
            this.LabelIpAddress.Text = ResourceString.LoginForm_IpAddress + "：";
            this.LabelUserName.Text = ResourceString.LoginForm_UserName + "：";
            this.LabelPassword.Text = ResourceString.LoginForm_Password + "：";

            // 記憶するチェックボックスラベル
            this.CheckBoxRememberInput.Text = ResourceString.LoginForm_RememberInput;

            // ログインボタンラベル
            this.ButtonLogin.Text = ResourceString.LoginForm_ButtonLogin;

            // キャンセルボタンラベル
            this.ButtonCancel.Text = ResourceString.LoginForm_ButtonCancel;

            // テキストボックス
            this.TextBoxUserName.MaxLength = this.presenter.GetMaxLenUserPassInput();
            // The maximum length comes from the model (16). The IME is disabled so typed input
            // suits the alphanumeric-only checks in CheckInputValue.
            this.TextBoxUserName.ImeMode = ImeMode.Disable;

            this.TextBoxPassword.MaxLength = this.presenter.GetMaxLenUserPassInput();
            this.TextBoxPassword.ImeMode = ImeMode.Disable;
            this.TextBoxPassword.PasswordChar = '●';

            // Enterキーでログインボタンが押下される
            this.AcceptButton = this.ButtonLogin;
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="model"></param>
        public void Update(LoginFormModel model)
        {
            // Called by the presenter from its constructor and again after SetInitialDispData. It
            // overwrites all four inputs from the model.
            this.ipText.Text = model.IpAddress;
            this.TextBoxUserName.Text = model.UserName;
            this.TextBoxPassword.Text = model.Password;
            this.CheckBoxRememberInput.Checked = model.RememberInput;
        }

        /// <summary>
        /// ログインを試行する
        /// </summary>
        private void AttemptLogin()
        {
            // 入力値を保存する
            this.SaveInputValue();

            // 入力値をチェックする
            if (!this.CheckInputValue())
            {
                // Input that fails validation has already been written to the INI login data by
                // SaveInputValue, but no login is attempted.
                return;
            }

            // ログイン
            int loginRet = this.presenter.FtpLogin();
            // The result codes are the LoginFormModel constants. Each failure code logs out before
            // showing its message. Any other value leaves the dialog open with no message.
            switch (loginRet)
            {
                case LoginFormModel.LoginSuccess:
                    Models.CommonData.Instance.LoginStatus = true;
                    // Setting DialogResult on a modal form closes it, which raises FormClosing and
                    // therefore ClearSettings.
                    this.DialogResult = DialogResult.OK;
                    break;
                case LoginFormModel.LoginConnectionFailedError:
                    this.presenter.FtpLogout();
                    this.ShowErrorDialogCommon(ResourceString.LoginForm_ErrorConnectionFailed);
                    break;
                case LoginFormModel.LoginFailedError:
                    this.presenter.FtpLogout();
                    this.ShowErrorDialogCommon(ResourceString.LoginForm_ErrorIncorrectPassword);
                    break;
                case LoginFormModel.DeviceNotCompatibleError:
                    this.presenter.FtpLogout();
                    this.ShowErrorDialogCommon(ResourceString.LoginForm_ErrorDeviceNotCompatible);
                    break;
                default:
                    // do nothing
                    break;
            }
        }

        /// <summary>
        /// 入力された情報を保存する
        /// </summary>
        private void SaveInputValue()
        {
            // Each presenter setter writes both the model property and IniLogin, then pushes all
            // INI login fields. A click therefore performs four such writes in a row.
            this.presenter.SetIpAddress(this.ipText.Text);
            this.presenter.SetUserName(this.TextBoxUserName.Text);
            this.presenter.SetPassword(this.TextBoxPassword.Text);
            this.presenter.SetRememberInput(this.CheckBoxRememberInput.Checked);
        }

        /// <summary>
        /// 入力値をチェックする
        /// </summary>
        /// <returns>bool,true:チェックOK</returns>
        private bool CheckInputValue()
        {
            // 必須項目のチェック
            if ((this.ipText.Text == "") || (this.ipText.Text == this.presenter.GetDefaultIpAddress()))
            {
                // An empty IP, or one equal to the model's DefaultIpAddress text, counts as not
                // entered. The checks run in order, and the first failure shows one message and
                // returns false.
                this.ShowErrorDialogCommon(ResourceString.LoginForm_ErrorNoInputIpAddress);

                return false;
            }
            if (this.TextBoxUserName.Text.Length <= 0)
            {
                this.ShowErrorDialogCommon(ResourceString.LoginForm_ErrorNoInputUserName);

                return false;
            }
            if (this.TextBoxPassword.Text.Length <= 0)
            {
                this.ShowErrorDialogCommon(ResourceString.LoginForm_ErrorNoInputPassword);

                return false;
            }

            // ユーザー名の正当性のチェック
            if ((!VMMAP.Library.Utility.IsOnlyAlphanumeric(this.TextBoxUserName.Text, false))
                  || (!this.presenter.GetUserNameCorrectList().Contains(this.TextBoxUserName.Text)))
            {
                // The name must be alphanumeric and must also exactly match an entry in
                // UserNameCorrectList. List.Contains uses case-sensitive string equality.
                this.ShowErrorDialogCommon(ResourceString.LoginForm_ErrorIncorrectUserName);

                return false;
            }

            // パスワードの正当性のチェック
            if (!VMMAP.Library.Utility.IsOnlyAlphanumeric(this.TextBoxPassword.Text, false))
            {
                // Only the character set is checked here. The message is the same one AttemptLogin
                // shows for LoginFailedError.
                this.ShowErrorDialogCommon(ResourceString.LoginForm_ErrorIncorrectPassword);

                return false;
            }

            return true;
        }

        /// <summary>
        /// エラーメッセージの共通ダイアログ
        /// </summary>
        /// <param name="message">表示するメッセージ</param>
        /// <param name="title">ダイアログのタイトル。タイトル文字列が無い場合は省略可</param>
        /// <param name="icon">アイコンの種類</param>
        /// <returns>ダイアログ戻り値</returns>
        private DialogResult ShowErrorDialogCommon(string message, string title = "", MessageBoxIcon icon = MessageBoxIcon.Warning)
        {
            // タイトル文字列の指定が無い場合は、エラータイトルを使用する
            string inputTitle = title;
            // An empty title falls back to the form's error title.
            if (title == "")
            {
                inputTitle = ResourceString.LoginForm_ErrorTitle;
            }

            MessageBoxEx.Show(this, message, inputTitle, MessageBoxButtons.OK, icon);

            // Returns OK whatever the message box returned.
            return DialogResult.OK;
        }
    }
}
