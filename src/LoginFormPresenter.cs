/*
 * Mediates between LoginForm and LoginFormModel. The view calls it for limits and reference
 * values, and to store each input. Every setter updates the model property and IniLogin together,
 * then writes IniLogin to the INI singleton. ClearSettings runs when the view closes and blanks
 * the stored credentials unless remember is set. FTP login and logout pass straight through to the
 * model.
 */
using System.Collections.Generic;
using VMMAP.Models;
using VMMAP.Properties;

namespace VMMAP
{
    /// <summary>
    /// プレゼンタークラス
    /// </summary>
    public class LoginFormPresenter
    {
        #region メンバ変数

        /// <summary>
        /// Both references are set once in the constructor and used for the presenter's lifetime.
        /// </summary>
        private LoginForm view;
        private LoginFormModel model;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="view">画面クラス</param>
        /// <param name="model">モデルクラス</param>
        public LoginFormPresenter(LoginForm view, LoginFormModel model)
        {
            this.view = view;
            this.model = model;

            // Calls back into the view during construction. LoginForm runs InitializeComponent
            // before creating the presenter, so the controls exist here.
            this.view.Update(model);
        }

        /// <summary>
        /// 初期表示データ設定
        /// </summary>
        public void SetInitialDispData()
        {
            // 編集情報
            this.model.SetDispData();

            // 画面更新
            this.view.Update(model);
        }

        #region STビュー制御

        #region ビューModel制御

        /// <summary>
        /// IPアドレス未入力値を返す
        /// </summary>
        /// <returns></returns>
        public string GetDefaultIpAddress()
        {
            // The view compares the entered IP to this text to decide that no IP was entered.
            return this.model.DefaultIpAddress;
        }

        /// <summary>
        /// ユーザー名/パスワード入力文字数　MAX値を返す
        /// </summary>
        /// <returns></returns>
        public int GetMaxLenUserPassInput()
        {
            return this.model.MaxLenUserPassInput;
        }

        /// <summary>
        /// ユーザー名(ログイン)正当リスト値を返す
        /// </summary>
        /// <returns></returns>
        public List<string> GetUserNameCorrectList()
        {
            // Returns the model's own list instance, which the view searches with Contains.
            return this.model.UserNameCorrectList;
        }

        #endregion

        #region ビューModel情報設定

        /// <summary>
        /// IPアドレスを設定する
        /// </summary>
        /// <param name="value"></param>
        public void SetIpAddress(string value)
        {
            this.model.IpAddress = value;
            this.model.IniLogin.Ip = value;
            // The model value, the INI mirror and the INI singleton all change together on each
            // call.
            this.model.SetIniLoginInfo();
        }

        /// <summary>
        /// ユーザー名を設定する
        /// </summary>
        /// <param name="value"></param>
        public void SetUserName(string value)
        {
            this.model.UserName = value;
            this.model.IniLogin.User = value;
            this.model.SetIniLoginInfo();
        }

        /// <summary>
        /// パスワードを設定する
        /// </summary>
        /// <param name="value"></param>
        public void SetPassword(string value)
        {
            this.model.Password = value;
            this.model.IniLogin.Pass = value;
            this.model.SetIniLoginInfo();
        }

        /// <summary>
        /// 記憶するもしくは記憶しない設定をする
        /// </summary>
        /// <param name="value"></param>
        public void SetRememberInput(bool value)
        {
            this.model.RememberInput = value;
            this.model.IniLogin.Check = value;
            // The checkbox state reaches the model only through this call, which SaveInputValue
            // makes on a login attempt.
            this.model.SetIniLoginInfo();
        }

        #endregion

        #endregion STビュー制御

        #region ビュー External連携

        /// <summary>
        /// ビューからの終了時の設定クリア
        /// </summary>
        public void ClearSettings()
        {
            // 入力された情報を保存しない場合は、記録しているすべての情報(IP/ユーザー名/パスワード)を削除する
            if (!this.model.RememberInput)
            {
                // Only the IP, user and password are blanked; Check is left as it is.
                // RememberInput here is the checkbox state at the last login attempt, or the INI
                // value loaded at start if no attempt was made. When it is true, nothing is
                // changed.
                this.model.IniLogin.Ip = "";
                this.model.IniLogin.User = "";
                this.model.IniLogin.Pass = "";
                this.model.SetIniLoginInfo();
            }
        }

        /// <summary>
        /// ログイン
        /// </summary>
        /// <returns></returns>
        public int FtpLogin()
        {
            // ログイン
            return this.model.FtpLogin();
        }

        /// <summary>
        /// ログアウト
        /// </summary>
        public void FtpLogout()
        {
            // ログアウト
            this.model.FtpLogout();
        }

        #endregion ビュー External連携
    }
}
