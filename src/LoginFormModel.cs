/*
 * Holds the login dialog's input values and fixed limits, and copies login settings to and from
 * the VmmApIniFileData singleton through IniLogin. SetDispData reads the INI values and normalizes
 * them for display: the IP is rebuilt as four dotted numeric fields, and the user name and
 * password are cut to 16 characters. FTP login and logout are forwarded to the FtpManager
 * singleton.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VMMAP.Comm;
using VMMAP.Models;
using VMMAP.Properties;

namespace VMMAP
{
    /// <summary>
    /// モデルクラス
    /// </summary>
    public class LoginFormModel
    {
        #region 定数宣言

        private const int RememberInputEnableValue = 1;
        private const int RememberInputDisableValue = 0;

        /// <summary>
        /// ログイン結果
        /// </summary>
        public const int LoginSuccess = 0;
        /// <summary>
        /// LoginForm.AttemptLogin switches on these values of the FtpLogin result.
        /// </summary>
        public const int LoginConnectionFailedError = 1;
        public const int LoginFailedError = 2;
        public const int DeviceNotCompatibleError = 3;

        #endregion

        #region プロパティ

        public string IpAddress { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public bool RememberInput { get; set; }

        /// <summary>
        /// A working copy of the INI login section. GetIniLoginInfo and SetIniLoginInfo copy all
        /// four fields in one direction or the other.
        /// </summary>
        public IniLoginInfo IniLogin { get; set; }

        #endregion

        #region 個別設定パラメータ

        // 注意)個別設定値ではなくロジック処理(定数定義)扱い

        /// <summary>
        /// ユーザー名/パスワード入力文字数　MAX
        /// </summary>
        public int MaxLenUserPassInput { get; } = 16;

        /// <summary>
        /// IPアドレス文字列の要素数　IPアドレスバージョンに依る
        /// </summary>
        public int IpFieldCnt { get; } = 4;

        /// <summary>
        /// IPアドレス文字列の要素の間の文字
        /// </summary>
        public Char IpFieldDlm { get; } = '.';

        /// <summary>
        /// IPアドレス未入力値
        /// </summary>
        public string DefaultIpAddress { get; } = ResourceString.LoginForm_DefaultIpAddressValue;

        /// <summary>
        /// ユーザー名(ログイン)正当リスト
        /// </summary>
        public List<string> UserNameCorrectList { get; } = new List<string>
        {
            ResourceString.LoginUserNameHoshu,
            ResourceString.LoginUserNameSystem
        };

        #endregion

        #region Methods

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoginFormModel()
        {
            // 入力値
            this.IpAddress = "";
            // Empty strings rather than null, so the Length checks and the view's Update work
            // before any INI read.
            this.UserName = "";
            this.Password = "";
            this.RememberInput = false;

            // INI情報
            this.IniLogin = new IniLoginInfo();
        }

        #endregion

        #region INI情報アクセス

        /// <summary>
        /// INIのログイン情報取得
        /// </summary>
        public void GetIniLoginInfo()
        {
            // Pulls the current INI login values into IniLogin, replacing whatever the presenter
            // setters put there.
            this.IniLogin.Ip = VmmApIniFileData.instance().login.ipAddr;
            this.IniLogin.User = VmmApIniFileData.instance().login.user;
            this.IniLogin.Pass = VmmApIniFileData.instance().login.pass;
            this.IniLogin.Check = VmmApIniFileData.instance().login.check;
        }

        /// <summary>
        /// INIのログイン情報設定
        /// </summary>
        public void SetIniLoginInfo()
        {
            // Writes all four fields on every call, so a single presenter setter also rewrites the
            // other three with IniLogin's current values.
            VmmApIniFileData.instance().login.ipAddr = this.IniLogin.Ip;
            VmmApIniFileData.instance().login.user = this.IniLogin.User;
            VmmApIniFileData.instance().login.pass = this.IniLogin.Pass;
            VmmApIniFileData.instance().login.check = this.IniLogin.Check;
        }

        #endregion

        /// <summary>
        /// Update
        /// </summary>
        public void SetDispData()
        {
            // IniLogin情報を最新の状態取得
            this.GetIniLoginInfo();

            // ログインフォームの入力欄表示情報を取得する
            if (this.IniLogin.Ip.Length > 0)
            {
                // The IP is rebuilt only when the stored value splits into exactly IpFieldCnt (4)
                // parts. Otherwise IpAddress becomes "". If the stored IP is empty, IpAddress
                // keeps its previous value.
                string stringIpAddr = "";
                string[] ipSplit = IniLogin.Ip.Split(IpFieldDlm);
                if (ipSplit.Length == IpFieldCnt)
                {
                    for (int i = 0; i < IpFieldCnt; i++)
                    {
                        int ipFieldValue = byte.TryParse(ipSplit[i], out byte fieldByte) ? fieldByte : 0;

                        if (i < IpFieldCnt - 1)
                        {
                            stringIpAddr += (ipFieldValue.ToString() + IpFieldDlm.ToString());
                        }
                        else
                        {
                            stringIpAddr += ipFieldValue.ToString();
                        }
                    }
                }
                this.IpAddress = stringIpAddr ?? "";
            }

            // A stored value longer than 16 characters is cut to its first 16. For example, a
            // 20-character name keeps characters 1 to 16.
            this.UserName = this.IniLogin.User.Length <= MaxLenUserPassInput ? this.IniLogin.User : this.IniLogin.User.Substring(0, MaxLenUserPassInput);
            this.Password = this.IniLogin.Pass.Length <= MaxLenUserPassInput ? this.IniLogin.Pass : this.IniLogin.Pass.Substring(0, MaxLenUserPassInput);

            // This only ever sets RememberInput to true. A false INI flag leaves the model's
            // current value, which is false from the constructor.
            if (IniLogin.Check)
            {
                this.RememberInput = IniLogin.Check;
            }
        }

        /// <summary>
        /// ログイン
        /// </summary>
        /// <returns></returns>
        public int FtpLogin()
        {
            // ログイン
            return FtpManager.instance().FtpLogin();
        }

        /// <summary>
        /// ログアウト
        /// </summary>
        public void FtpLogout()
        {
            // ログアウト
            FtpManager.instance().FtpLogout(true);
        }

        #endregion

        /// <summary>
        /// INIログイン管理クラス
        /// </summary>
        public class IniLoginInfo
        {
            /// <summary>
            /// Mirrors the INI login section's IP, user, password and remember flag.
            /// </summary>
            public string Ip { get; set; }
            public string User { get; set; }
            public string Pass { get; set; }
            public bool Check { get; set; }

            public IniLoginInfo()
            {
                // Empty defaults, so SetDispData's Length checks are valid before the first
                // GetIniLoginInfo.
                this.Ip = "";
                this.User = "";
                this.Pass = "";
                this.Check = false;
            }
        }
    }
}
