namespace VMMAP
{
    partial class FilterSettingSysResForm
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.GroupBoxDetailedItem = new System.Windows.Forms.GroupBox();
            this.GroupBoxUpload = new System.Windows.Forms.GroupBox();
            this.RadioButtonUploadNo = new System.Windows.Forms.RadioButton();
            this.RadioButtonUploadYes = new System.Windows.Forms.RadioButton();
            this.CheckBoxUpload = new System.Windows.Forms.CheckBox();
            this.TextBoxMessageName = new System.Windows.Forms.TextBox();
            this.CheckBoxMessageName = new System.Windows.Forms.CheckBox();
            this.GroupBoxMark = new System.Windows.Forms.GroupBox();
            this.RadioButtonMarkNo = new System.Windows.Forms.RadioButton();
            this.RadioButtonMarkYes = new System.Windows.Forms.RadioButton();
            this.CheckBoxMark = new System.Windows.Forms.CheckBox();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.GroupBoxDetailedItem.SuspendLayout();
            this.GroupBoxUpload.SuspendLayout();
            this.GroupBoxMark.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxDetailedItem
            // 
            this.GroupBoxDetailedItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxDetailedItem.Controls.Add(this.GroupBoxUpload);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxUpload);
            this.GroupBoxDetailedItem.Controls.Add(this.TextBoxMessageName);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxMessageName);
            this.GroupBoxDetailedItem.Controls.Add(this.GroupBoxMark);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxMark);
            this.GroupBoxDetailedItem.Location = new System.Drawing.Point(12, 12);
            this.GroupBoxDetailedItem.Name = "GroupBoxDetailedItem";
            this.GroupBoxDetailedItem.Size = new System.Drawing.Size(440, 165);
            this.GroupBoxDetailedItem.TabIndex = 0;
            this.GroupBoxDetailedItem.TabStop = false;
            this.GroupBoxDetailedItem.Text = "詳細項目";
            // 
            // GroupBoxUpload
            // 
            this.GroupBoxUpload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxUpload.Controls.Add(this.RadioButtonUploadNo);
            this.GroupBoxUpload.Controls.Add(this.RadioButtonUploadYes);
            this.GroupBoxUpload.Location = new System.Drawing.Point(131, 104);
            this.GroupBoxUpload.Name = "GroupBoxUpload";
            this.GroupBoxUpload.Size = new System.Drawing.Size(296, 39);
            this.GroupBoxUpload.TabIndex = 6;
            this.GroupBoxUpload.TabStop = false;
            // 
            // RadioButtonUploadNo
            // 
            this.RadioButtonUploadNo.AutoSize = true;
            this.RadioButtonUploadNo.Location = new System.Drawing.Point(88, 14);
            this.RadioButtonUploadNo.Name = "RadioButtonUploadNo";
            this.RadioButtonUploadNo.Size = new System.Drawing.Size(35, 16);
            this.RadioButtonUploadNo.TabIndex = 1;
            this.RadioButtonUploadNo.TabStop = true;
            this.RadioButtonUploadNo.Text = "未";
            this.RadioButtonUploadNo.UseVisualStyleBackColor = true;
            // 
            // RadioButtonUploadYes
            // 
            this.RadioButtonUploadYes.AutoSize = true;
            this.RadioButtonUploadYes.Location = new System.Drawing.Point(8, 14);
            this.RadioButtonUploadYes.Name = "RadioButtonUploadYes";
            this.RadioButtonUploadYes.Size = new System.Drawing.Size(47, 16);
            this.RadioButtonUploadYes.TabIndex = 0;
            this.RadioButtonUploadYes.TabStop = true;
            this.RadioButtonUploadYes.Text = "済み";
            this.RadioButtonUploadYes.UseVisualStyleBackColor = true;
            // 
            // CheckBoxUpload
            // 
            this.CheckBoxUpload.AutoSize = true;
            this.CheckBoxUpload.Location = new System.Drawing.Point(18, 118);
            this.CheckBoxUpload.Name = "CheckBoxUpload";
            this.CheckBoxUpload.Size = new System.Drawing.Size(85, 16);
            this.CheckBoxUpload.TabIndex = 45;
            this.CheckBoxUpload.Text = "アップロード";
            this.CheckBoxUpload.UseVisualStyleBackColor = true;
            // 
            // TextBoxMessageName
            // 
            this.TextBoxMessageName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxMessageName.Location = new System.Drawing.Point(131, 74);
            this.TextBoxMessageName.MaxLength = 20;
            this.TextBoxMessageName.Name = "TextBoxMessageName";
            this.TextBoxMessageName.Size = new System.Drawing.Size(296, 19);
            this.TextBoxMessageName.TabIndex = 4;
            // 
            // CheckBoxMessageName
            // 
            this.CheckBoxMessageName.AutoSize = true;
            this.CheckBoxMessageName.Location = new System.Drawing.Point(18, 77);
            this.CheckBoxMessageName.Name = "CheckBoxMessageName";
            this.CheckBoxMessageName.Size = new System.Drawing.Size(88, 16);
            this.CheckBoxMessageName.TabIndex = 3;
            this.CheckBoxMessageName.Text = "メッセージ名";
            this.CheckBoxMessageName.UseVisualStyleBackColor = true;
            // 
            // GroupBoxMark
            // 
            this.GroupBoxMark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxMark.Controls.Add(this.RadioButtonMarkNo);
            this.GroupBoxMark.Controls.Add(this.RadioButtonMarkYes);
            this.GroupBoxMark.Location = new System.Drawing.Point(131, 22);
            this.GroupBoxMark.Name = "GroupBoxMark";
            this.GroupBoxMark.Size = new System.Drawing.Size(296, 39);
            this.GroupBoxMark.TabIndex = 2;
            this.GroupBoxMark.TabStop = false;
            // 
            // RadioButtonMarkNo
            // 
            this.RadioButtonMarkNo.AutoSize = true;
            this.RadioButtonMarkNo.Location = new System.Drawing.Point(88, 14);
            this.RadioButtonMarkNo.Name = "RadioButtonMarkNo";
            this.RadioButtonMarkNo.Size = new System.Drawing.Size(43, 16);
            this.RadioButtonMarkNo.TabIndex = 1;
            this.RadioButtonMarkNo.TabStop = true;
            this.RadioButtonMarkNo.Text = "なし";
            this.RadioButtonMarkNo.UseVisualStyleBackColor = true;
            // 
            // RadioButtonMarkYes
            // 
            this.RadioButtonMarkYes.AutoSize = true;
            this.RadioButtonMarkYes.Location = new System.Drawing.Point(8, 14);
            this.RadioButtonMarkYes.Name = "RadioButtonMarkYes";
            this.RadioButtonMarkYes.Size = new System.Drawing.Size(43, 16);
            this.RadioButtonMarkYes.TabIndex = 0;
            this.RadioButtonMarkYes.TabStop = true;
            this.RadioButtonMarkYes.Text = "あり";
            this.RadioButtonMarkYes.UseVisualStyleBackColor = true;
            // 
            // CheckBoxMark
            // 
            this.CheckBoxMark.AutoSize = true;
            this.CheckBoxMark.Location = new System.Drawing.Point(18, 36);
            this.CheckBoxMark.Name = "CheckBoxMark";
            this.CheckBoxMark.Size = new System.Drawing.Size(57, 16);
            this.CheckBoxMark.TabIndex = 1;
            this.CheckBoxMark.Text = "マーク";
            this.CheckBoxMark.UseVisualStyleBackColor = true;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.Location = new System.Drawing.Point(351, 183);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(101, 27);
            this.ButtonCancel.TabIndex = 30;
            this.ButtonCancel.Text = "キャンセル";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.Location = new System.Drawing.Point(235, 183);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(101, 27);
            this.ButtonOK.TabIndex = 29;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // FilterSettingSysResForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(464, 216);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.GroupBoxDetailedItem);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterSettingSysResForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "フィルター設定";
            this.Load += new System.EventHandler(this.FilterSettingSysResForm_Load);
            this.GroupBoxDetailedItem.ResumeLayout(false);
            this.GroupBoxDetailedItem.PerformLayout();
            this.GroupBoxUpload.ResumeLayout(false);
            this.GroupBoxUpload.PerformLayout();
            this.GroupBoxMark.ResumeLayout(false);
            this.GroupBoxMark.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox GroupBoxDetailedItem;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.TextBox TextBoxMessageName;
        private System.Windows.Forms.CheckBox CheckBoxMessageName;
        private System.Windows.Forms.GroupBox GroupBoxMark;
        private System.Windows.Forms.RadioButton RadioButtonMarkNo;
        private System.Windows.Forms.RadioButton RadioButtonMarkYes;
        private System.Windows.Forms.CheckBox CheckBoxMark;
        private System.Windows.Forms.GroupBox GroupBoxUpload;
        private System.Windows.Forms.RadioButton RadioButtonUploadNo;
        private System.Windows.Forms.RadioButton RadioButtonUploadYes;
        private System.Windows.Forms.CheckBox CheckBoxUpload;
    }
}
