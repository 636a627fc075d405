namespace VMMAP
{
    partial class LoginForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelIpAddress = new System.Windows.Forms.Label();
            this.LabelUserName = new System.Windows.Forms.Label();
            this.TextBoxUserName = new System.Windows.Forms.TextBox();
            this.LabelPassword = new System.Windows.Forms.Label();
            this.TextBoxPassword = new System.Windows.Forms.TextBox();
            this.CheckBoxRememberInput = new System.Windows.Forms.CheckBox();
            this.ButtonLogin = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabelIpAddress
            // 
            this.LabelIpAddress.Location = new System.Drawing.Point(10, 14);
            this.LabelIpAddress.Name = "LabelIpAddress";
            this.LabelIpAddress.Size = new System.Drawing.Size(160, 18);
            this.LabelIpAddress.TabIndex = 0;
            this.LabelIpAddress.Text = "主装置のIPアドレス：";
            this.LabelIpAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LabelUserName
            // 
            this.LabelUserName.Location = new System.Drawing.Point(10, 44);
            this.LabelUserName.Name = "LabelUserName";
            this.LabelUserName.Size = new System.Drawing.Size(160, 18);
            this.LabelUserName.TabIndex = 2;
            this.LabelUserName.Text = "ユーザー名：";
            this.LabelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TextBoxUserName
            // 
            this.TextBoxUserName.Location = new System.Drawing.Point(172, 44);
            this.TextBoxUserName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TextBoxUserName.Name = "TextBoxUserName";
            this.TextBoxUserName.Size = new System.Drawing.Size(220, 19);
            this.TextBoxUserName.TabIndex = 3;
            // 
            // LabelPassword
            // 
            this.LabelPassword.Location = new System.Drawing.Point(10, 73);
            this.LabelPassword.Name = "LabelPassword";
            this.LabelPassword.Size = new System.Drawing.Size(160, 18);
            this.LabelPassword.TabIndex = 4;
            this.LabelPassword.Text = "パスワード：";
            this.LabelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TextBoxPassword
            // 
            this.TextBoxPassword.Location = new System.Drawing.Point(172, 74);
            this.TextBoxPassword.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TextBoxPassword.Name = "TextBoxPassword";
            this.TextBoxPassword.PasswordChar = '●';
            this.TextBoxPassword.Size = new System.Drawing.Size(220, 19);
            this.TextBoxPassword.TabIndex = 5;
            // 
            // CheckBoxRememberInput
            // 
            this.CheckBoxRememberInput.AutoSize = true;
            this.CheckBoxRememberInput.Location = new System.Drawing.Point(93, 106);
            this.CheckBoxRememberInput.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.CheckBoxRememberInput.Name = "CheckBoxRememberInput";
            this.CheckBoxRememberInput.Size = new System.Drawing.Size(250, 16);
            this.CheckBoxRememberInput.TabIndex = 6;
            this.CheckBoxRememberInput.Text = "アドレス、ユーザー名、パスワードを記憶する";
            this.CheckBoxRememberInput.UseVisualStyleBackColor = true;
            // 
            // ButtonLogin
            // 
            this.ButtonLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonLogin.Location = new System.Drawing.Point(177, 137);
            this.ButtonLogin.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.ButtonLogin.Name = "ButtonLogin";
            this.ButtonLogin.Size = new System.Drawing.Size(103, 27);
            this.ButtonLogin.TabIndex = 7;
            this.ButtonLogin.Text = "ログイン";
            this.ButtonLogin.UseVisualStyleBackColor = true;
            this.ButtonLogin.Click += new System.EventHandler(this.ButtonLogin_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.Location = new System.Drawing.Point(299, 137);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(103, 27);
            this.ButtonCancel.TabIndex = 8;
            this.ButtonCancel.Text = "キャンセル";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // LoginForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(418, 171);
            this.ControlBox = false;
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonLogin);
            this.Controls.Add(this.CheckBoxRememberInput);
            this.Controls.Add(this.TextBoxPassword);
            this.Controls.Add(this.LabelPassword);
            this.Controls.Add(this.TextBoxUserName);
            this.Controls.Add(this.LabelUserName);
            this.Controls.Add(this.LabelIpAddress);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ログイン";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginForm_FormClosing);
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label LabelIpAddress;
        private System.Windows.Forms.Label LabelUserName;
        private System.Windows.Forms.TextBox TextBoxUserName;
        private System.Windows.Forms.Label LabelPassword;
        private System.Windows.Forms.TextBox TextBoxPassword;
        private System.Windows.Forms.CheckBox CheckBoxRememberInput;
        private System.Windows.Forms.Button ButtonLogin;
        private System.Windows.Forms.Button ButtonCancel;
    }
}
