namespace VMMAP.Forms.DialogForm
{
    partial class InquiryDialogYesNo
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.BtnYes = new System.Windows.Forms.Button();
            this.BtnNo = new System.Windows.Forms.Button();
            this.BtnExtend = new System.Windows.Forms.Button();
            this.PictIcon = new System.Windows.Forms.PictureBox();
            this.TextMessage = new System.Windows.Forms.Label();
            this.LabelSize = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PictIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnYes
            // 
            this.BtnYes.Location = new System.Drawing.Point(248, 74);
            this.BtnYes.Name = "BtnYes";
            this.BtnYes.Size = new System.Drawing.Size(125, 35);
            this.BtnYes.TabIndex = 0;
            this.BtnYes.UseVisualStyleBackColor = true;
            this.BtnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // BtnNo
            // 
            this.BtnNo.Location = new System.Drawing.Point(389, 74);
            this.BtnNo.Name = "BtnNo";
            this.BtnNo.Size = new System.Drawing.Size(125, 35);
            this.BtnNo.TabIndex = 1;
            this.BtnNo.UseVisualStyleBackColor = true;
            this.BtnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // BtnExtend
            // 
            this.BtnExtend.Location = new System.Drawing.Point(11, 74);
            this.BtnExtend.Name = "BtnExtend";
            this.BtnExtend.Size = new System.Drawing.Size(215, 35);
            this.BtnExtend.TabIndex = 2;
            this.BtnExtend.UseVisualStyleBackColor = true;
            this.BtnExtend.Click += new System.EventHandler(this.btnExtend_Click);
            // 
            // PictIcon
            // 
            this.PictIcon.Location = new System.Drawing.Point(13, 6);
            this.PictIcon.Name = "PictIcon";
            this.PictIcon.Size = new System.Drawing.Size(60, 60);
            this.PictIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictIcon.TabIndex = 3;
            this.PictIcon.TabStop = false;
            // 
            // TextMessage
            // 
            this.TextMessage.AutoSize = true;
            this.TextMessage.Location = new System.Drawing.Point(80, 18);
            this.TextMessage.Name = "TextMessage";
            this.TextMessage.Size = new System.Drawing.Size(420, 48);
            this.TextMessage.TabIndex = 5;
            this.TextMessage.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // LabelSize
            // 
            this.LabelSize.AutoSize = true;
            this.LabelSize.CausesValidation = false;
            this.LabelSize.Location = new System.Drawing.Point(0, 0);
            this.LabelSize.Name = "LabelSize";
            this.LabelSize.Size = new System.Drawing.Size(0, 17);
            this.LabelSize.TabIndex = 6;
            this.LabelSize.Visible = false;
            // 
            // InquiryDialogYesNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 118);
            this.Controls.Add(this.LabelSize);
            this.Controls.Add(this.TextMessage);
            this.Controls.Add(this.PictIcon);
            this.Controls.Add(this.BtnExtend);
            this.Controls.Add(this.BtnNo);
            this.Controls.Add(this.BtnYes);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InquiryDialogYesNo";
            this.Load += new System.EventHandler(this.InquiryDialogYesNo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PictIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BtnYes;
        private System.Windows.Forms.Button BtnNo;
        private System.Windows.Forms.Button BtnExtend;
        private System.Windows.Forms.PictureBox PictIcon;
        private System.Windows.Forms.Label TextMessage;
        private System.Windows.Forms.Label LabelSize;
    }
}
