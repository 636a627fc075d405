namespace VMMAP
{
    partial class PropertySysResForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LabelFileName = new System.Windows.Forms.Label();
            this.TextBoxFileName = new System.Windows.Forms.TextBox();
            this.TextBoxBoxNumber = new System.Windows.Forms.TextBox();
            this.LabelBoxNumber = new System.Windows.Forms.Label();
            this.TextBoxMessageName = new System.Windows.Forms.TextBox();
            this.LabelMessageName = new System.Windows.Forms.Label();
            this.CheckBoxMark = new System.Windows.Forms.CheckBox();
            this.LabelMark = new System.Windows.Forms.Label();
            this.TextBoxLength = new System.Windows.Forms.TextBox();
            this.LabelLength = new System.Windows.Forms.Label();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.CheckBoxUpload = new System.Windows.Forms.CheckBox();
            this.LabelUpload = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LabelFileName
            // 
            this.LabelFileName.Location = new System.Drawing.Point(12, 20);
            this.LabelFileName.Name = "LabelFileName";
            this.LabelFileName.Size = new System.Drawing.Size(108, 22);
            this.LabelFileName.TabIndex = 1;
            this.LabelFileName.Text = "ファイル名";
            this.LabelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxFileName
            // 
            this.TextBoxFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxFileName.Location = new System.Drawing.Point(124, 20);
            this.TextBoxFileName.Name = "TextBoxFileName";
            this.TextBoxFileName.Size = new System.Drawing.Size(331, 22);
            this.TextBoxFileName.TabIndex = 2;
            // 
            // TextBoxBoxNumber
            // 
            this.TextBoxBoxNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxBoxNumber.Location = new System.Drawing.Point(124, 48);
            this.TextBoxBoxNumber.Name = "TextBoxBoxNumber";
            this.TextBoxBoxNumber.Size = new System.Drawing.Size(331, 22);
            this.TextBoxBoxNumber.TabIndex = 4;
            // 
            // LabelBoxNumber
            // 
            this.LabelBoxNumber.Location = new System.Drawing.Point(12, 48);
            this.LabelBoxNumber.Name = "LabelBoxNumber";
            this.LabelBoxNumber.Size = new System.Drawing.Size(108, 22);
            this.LabelBoxNumber.TabIndex = 3;
            this.LabelBoxNumber.Text = "メッセージ番号";
            this.LabelBoxNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxMessageName
            // 
            this.TextBoxMessageName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxMessageName.Location = new System.Drawing.Point(124, 77);
            this.TextBoxMessageName.MaxLength = 20;
            this.TextBoxMessageName.Name = "TextBoxMessageName";
            this.TextBoxMessageName.Size = new System.Drawing.Size(331, 22);
            this.TextBoxMessageName.TabIndex = 6;
            this.TextBoxMessageName.TextChanged += new System.EventHandler(this.TextBoxMessageName_TextChanged);
            // 
            // LabelMessageName
            // 
            this.LabelMessageName.Location = new System.Drawing.Point(12, 77);
            this.LabelMessageName.Name = "LabelMessageName";
            this.LabelMessageName.Size = new System.Drawing.Size(108, 22);
            this.LabelMessageName.TabIndex = 5;
            this.LabelMessageName.Text = "メッセージ名";
            this.LabelMessageName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CheckBoxMark
            // 
            this.CheckBoxMark.AutoSize = true;
            this.CheckBoxMark.Location = new System.Drawing.Point(124, 109);
            this.CheckBoxMark.Name = "CheckBoxMark";
            this.CheckBoxMark.Size = new System.Drawing.Size(54, 19);
            this.CheckBoxMark.TabIndex = 8;
            this.CheckBoxMark.Text = "あり";
            this.CheckBoxMark.UseVisualStyleBackColor = true;
            this.CheckBoxMark.CheckedChanged += new System.EventHandler(this.CheckBoxMark_CheckedChanged);
            // 
            // LabelMark
            // 
            this.LabelMark.Location = new System.Drawing.Point(12, 108);
            this.LabelMark.Name = "LabelMark";
            this.LabelMark.Size = new System.Drawing.Size(108, 22);
            this.LabelMark.TabIndex = 7;
            this.LabelMark.Text = "マーク";
            this.LabelMark.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxLength
            // 
            this.TextBoxLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxLength.Location = new System.Drawing.Point(124, 164);
            this.TextBoxLength.Name = "TextBoxLength";
            this.TextBoxLength.Size = new System.Drawing.Size(331, 22);
            this.TextBoxLength.TabIndex = 12;
            // 
            // LabelLength
            // 
            this.LabelLength.Location = new System.Drawing.Point(12, 164);
            this.LabelLength.Name = "LabelLength";
            this.LabelLength.Size = new System.Drawing.Size(108, 22);
            this.LabelLength.TabIndex = 11;
            this.LabelLength.Text = "長さ";
            this.LabelLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.Location = new System.Drawing.Point(238, 207);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(101, 27);
            this.ButtonOK.TabIndex = 13;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.Location = new System.Drawing.Point(354, 207);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(101, 27);
            this.ButtonCancel.TabIndex = 14;
            this.ButtonCancel.Text = "キャンセル";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // CheckBoxUpload
            // 
            this.CheckBoxUpload.AutoSize = true;
            this.CheckBoxUpload.Location = new System.Drawing.Point(124, 134);
            this.CheckBoxUpload.Name = "CheckBoxUpload";
            this.CheckBoxUpload.Size = new System.Drawing.Size(59, 19);
            this.CheckBoxUpload.TabIndex = 10;
            this.CheckBoxUpload.Text = "済み";
            this.CheckBoxUpload.UseVisualStyleBackColor = true;
            // 
            // LabelUpload
            // 
            this.LabelUpload.Location = new System.Drawing.Point(12, 135);
            this.LabelUpload.Name = "LabelUpload";
            this.LabelUpload.Size = new System.Drawing.Size(108, 22);
            this.LabelUpload.TabIndex = 9;
            this.LabelUpload.Text = "アップロード";
            this.LabelUpload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PropertySysResForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(467, 241);
            this.Controls.Add(this.CheckBoxUpload);
            this.Controls.Add(this.LabelUpload);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.TextBoxLength);
            this.Controls.Add(this.LabelLength);
            this.Controls.Add(this.CheckBoxMark);
            this.Controls.Add(this.LabelMark);
            this.Controls.Add(this.TextBoxMessageName);
            this.Controls.Add(this.LabelMessageName);
            this.Controls.Add(this.TextBoxBoxNumber);
            this.Controls.Add(this.LabelBoxNumber);
            this.Controls.Add(this.TextBoxFileName);
            this.Controls.Add(this.LabelFileName);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PropertySysResForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "プロパティ";
            this.Load += new System.EventHandler(this.PropertySysResForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label LabelFileName;
        private System.Windows.Forms.TextBox TextBoxFileName;
        private System.Windows.Forms.TextBox TextBoxBoxNumber;
        private System.Windows.Forms.Label LabelBoxNumber;
        private System.Windows.Forms.TextBox TextBoxMessageName;
        private System.Windows.Forms.Label LabelMessageName;
        private System.Windows.Forms.CheckBox CheckBoxMark;
        private System.Windows.Forms.Label LabelMark;
        private System.Windows.Forms.TextBox TextBoxLength;
        private System.Windows.Forms.Label LabelLength;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.CheckBox CheckBoxUpload;
        private System.Windows.Forms.Label LabelUpload;
    }
}
