namespace VMMAP
{
    partial class PropertyForm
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
            LabelFileName = new Label();
            TextBoxFileName = new TextBox();
            TextBoxBoxNumber = new TextBox();
            LabelBoxNumber = new Label();
            TextBoxBoxName = new TextBox();
            LabelBoxName = new Label();
            TextBoxTitle = new TextBox();
            LabelTitle = new Label();
            TextBoxPartnerNumber = new TextBox();
            LabelPartnerNumber = new Label();
            TextBoxPartnerName = new TextBox();
            LabelPartnerName = new Label();
            LabelPlay = new Label();
            CheckBoxPlay = new CheckBox();
            CheckBoxProtection = new CheckBox();
            LabelProtection = new Label();
            CheckBoxMark = new CheckBox();
            LabelMark = new Label();
            LabelMemo = new Label();
            TextBoxMemo = new TextBox();
            TextBoxVoiceData = new TextBox();
            LabelVoiceData = new Label();
            TextBoxRecordingDatetime = new TextBox();
            LabelRecordingDatetime = new Label();
            TextBoxLength = new TextBox();
            LabelLength = new Label();
            ButtonOK = new Button();
            ButtonCancel = new Button();
            PictureBoxVoiceData = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)PictureBoxVoiceData).BeginInit();
            SuspendLayout();
            // 
            // LabelFileName
            // 
            LabelFileName.Location = new Point(12, 20);
            LabelFileName.Name = "LabelFileName";
            LabelFileName.Size = new Size(82, 22);
            LabelFileName.TabIndex = 1;
            LabelFileName.Text = "ファイル名";
            LabelFileName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TextBoxFileName
            // 
            TextBoxFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextBoxFileName.Location = new Point(100, 20);
            TextBoxFileName.Name = "TextBoxFileName";
            TextBoxFileName.Size = new Size(322, 19);
            TextBoxFileName.TabIndex = 2;
            // 
            // TextBoxBoxNumber
            // 
            TextBoxBoxNumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextBoxBoxNumber.Location = new Point(100, 48);
            TextBoxBoxNumber.Name = "TextBoxBoxNumber";
            TextBoxBoxNumber.Size = new Size(322, 19);
            TextBoxBoxNumber.TabIndex = 4;
            // 
            // LabelBoxNumber
            // 
            LabelBoxNumber.Location = new Point(12, 48);
            LabelBoxNumber.Name = "LabelBoxNumber";
            LabelBoxNumber.Size = new Size(82, 22);
            LabelBoxNumber.TabIndex = 3;
            LabelBoxNumber.Text = "BOX番号";
            LabelBoxNumber.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TextBoxBoxName
            // 
            TextBoxBoxName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextBoxBoxName.Location = new Point(100, 77);
            TextBoxBoxName.Name = "TextBoxBoxName";
            TextBoxBoxName.Size = new Size(322, 19);
            TextBoxBoxName.TabIndex = 6;
            // 
            // LabelBoxName
            // 
            LabelBoxName.Location = new Point(12, 77);
            LabelBoxName.Name = "LabelBoxName";
            LabelBoxName.Size = new Size(82, 22);
            LabelBoxName.TabIndex = 5;
            LabelBoxName.Text = "BOX名";
            LabelBoxName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TextBoxTitle
            // 
            TextBoxTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextBoxTitle.Location = new Point(100, 106);
            TextBoxTitle.MaxLength = 40;
            TextBoxTitle.Name = "TextBoxTitle";
            TextBoxTitle.Size = new Size(322, 19);
            TextBoxTitle.TabIndex = 8;
            TextBoxTitle.TextChanged += TextBoxTitle_TextChanged;
            // 
            // LabelTitle
            // 
            LabelTitle.Location = new Point(12, 106);
            LabelTitle.Name = "LabelTitle";
            LabelTitle.Size = new Size(82, 22);
            LabelTitle.TabIndex = 7;
            LabelTitle.Text = "タイトル";
            LabelTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TextBoxPartnerNumber
            // 
            TextBoxPartnerNumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextBoxPartnerNumber.Location = new Point(100, 135);
            TextBoxPartnerNumber.MaxLength = 32;
            TextBoxPartnerNumber.Name = "TextBoxPartnerNumber";
            TextBoxPartnerNumber.Size = new Size(322, 19);
            TextBoxPartnerNumber.TabIndex = 10;
            TextBoxPartnerNumber.TextChanged += TextBoxPartnerNumber_TextChanged;
            // 
            // LabelPartnerNumber
            // 
            LabelPartnerNumber.Location = new Point(12, 135);
            LabelPartnerNumber.Name = "LabelPartnerNumber";
            LabelPartnerNumber.Size = new Size(82, 22);
            LabelPartnerNumber.TabIndex = 9;
            LabelPartnerNumber.Text = "相手番号";
            LabelPartnerNumber.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TextBoxPartnerName
            // 
            TextBoxPartnerName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextBoxPartnerName.Location = new Point(100, 165);
            TextBoxPartnerName.MaxLength = 32;
            TextBoxPartnerName.Name = "TextBoxPartnerName";
            TextBoxPartnerName.Size = new Size(322, 19);
            TextBoxPartnerName.TabIndex = 12;
            TextBoxPartnerName.TextChanged += TextBoxPartnerName_TextChanged;
            // 
            // LabelPartnerName
            // 
            LabelPartnerName.Location = new Point(12, 165);
            LabelPartnerName.Name = "LabelPartnerName";
            LabelPartnerName.Size = new Size(82, 22);
            LabelPartnerName.TabIndex = 11;
            LabelPartnerName.Text = "相手名";
            LabelPartnerName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabelPlay
            // 
            LabelPlay.Location = new Point(12, 195);
            LabelPlay.Name = "LabelPlay";
            LabelPlay.Size = new Size(82, 21);
            LabelPlay.TabIndex = 13;
            LabelPlay.Text = "再生";
            LabelPlay.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CheckBoxPlay
            // 
            CheckBoxPlay.AutoSize = true;
            CheckBoxPlay.Location = new Point(100, 197);
            CheckBoxPlay.Name = "CheckBoxPlay";
            CheckBoxPlay.Size = new Size(48, 16);
            CheckBoxPlay.TabIndex = 14;
            CheckBoxPlay.Text = "済み";
            CheckBoxPlay.UseVisualStyleBackColor = true;
            CheckBoxPlay.CheckedChanged += CheckBoxPlay_CheckedChanged;
            // 
            // CheckBoxProtection
            // 
            CheckBoxProtection.AutoSize = true;
            CheckBoxProtection.Location = new Point(100, 222);
            CheckBoxProtection.Name = "CheckBoxProtection";
            CheckBoxProtection.Size = new Size(44, 16);
            CheckBoxProtection.TabIndex = 16;
            CheckBoxProtection.Text = "あり";
            CheckBoxProtection.UseVisualStyleBackColor = true;
            CheckBoxProtection.CheckedChanged += CheckBoxProtection_CheckedChanged;
            // 
            // LabelProtection
            // 
            LabelProtection.Location = new Point(12, 221);
            LabelProtection.Name = "LabelProtection";
            LabelProtection.Size = new Size(82, 20);
            LabelProtection.TabIndex = 15;
            LabelProtection.Text = "保護";
            LabelProtection.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CheckBoxMark
            // 
            CheckBoxMark.AutoSize = true;
            CheckBoxMark.Location = new Point(100, 246);
            CheckBoxMark.Name = "CheckBoxMark";
            CheckBoxMark.Size = new Size(44, 16);
            CheckBoxMark.TabIndex = 18;
            CheckBoxMark.Text = "あり";
            CheckBoxMark.UseVisualStyleBackColor = true;
            CheckBoxMark.CheckedChanged += CheckBoxMark_CheckedChanged;
            // 
            // LabelMark
            // 
            LabelMark.Location = new Point(12, 247);
            LabelMark.Name = "LabelMark";
            LabelMark.Size = new Size(82, 18);
            LabelMark.TabIndex = 17;
            LabelMark.Text = "マーク";
            LabelMark.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabelMemo
            // 
            LabelMemo.Location = new Point(12, 274);
            LabelMemo.Name = "LabelMemo";
            LabelMemo.Size = new Size(82, 21);
            LabelMemo.TabIndex = 19;
            LabelMemo.Text = "メモ";
            LabelMemo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TextBoxMemo
            // 
            TextBoxMemo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextBoxMemo.Location = new Point(100, 274);
            TextBoxMemo.MaxLength = 80;
            TextBoxMemo.Multiline = true;
            TextBoxMemo.Name = "TextBoxMemo";
            TextBoxMemo.Size = new Size(322, 54);
            TextBoxMemo.TabIndex = 20;
            TextBoxMemo.TextChanged += TextBoxMemo_TextChanged;
            // 
            // TextBoxVoiceData
            // 
            TextBoxVoiceData.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextBoxVoiceData.Location = new Point(100, 337);
            TextBoxVoiceData.Name = "TextBoxVoiceData";
            TextBoxVoiceData.Size = new Size(322, 19);
            TextBoxVoiceData.TabIndex = 22;
            // 
            // LabelVoiceData
            // 
            LabelVoiceData.Location = new Point(12, 337);
            LabelVoiceData.Name = "LabelVoiceData";
            LabelVoiceData.Size = new Size(82, 22);
            LabelVoiceData.TabIndex = 21;
            LabelVoiceData.Text = "音声データ";
            LabelVoiceData.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TextBoxRecordingDatetime
            // 
            TextBoxRecordingDatetime.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextBoxRecordingDatetime.Location = new Point(100, 366);
            TextBoxRecordingDatetime.Name = "TextBoxRecordingDatetime";
            TextBoxRecordingDatetime.Size = new Size(322, 19);
            TextBoxRecordingDatetime.TabIndex = 24;
            // 
            // LabelRecordingDatetime
            // 
            LabelRecordingDatetime.Location = new Point(12, 366);
            LabelRecordingDatetime.Name = "LabelRecordingDatetime";
            LabelRecordingDatetime.Size = new Size(82, 22);
            LabelRecordingDatetime.TabIndex = 23;
            LabelRecordingDatetime.Text = "録音日時";
            LabelRecordingDatetime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TextBoxLength
            // 
            TextBoxLength.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextBoxLength.Location = new Point(100, 394);
            TextBoxLength.Name = "TextBoxLength";
            TextBoxLength.Size = new Size(322, 19);
            TextBoxLength.TabIndex = 26;
            // 
            // LabelLength
            // 
            LabelLength.Location = new Point(12, 394);
            LabelLength.Name = "LabelLength";
            LabelLength.Size = new Size(82, 22);
            LabelLength.TabIndex = 25;
            LabelLength.Text = "長さ";
            LabelLength.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ButtonOK
            // 
            ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ButtonOK.Location = new Point(205, 431);
            ButtonOK.Name = "ButtonOK";
            ButtonOK.Size = new Size(101, 27);
            ButtonOK.TabIndex = 27;
            ButtonOK.Text = "OK";
            ButtonOK.UseVisualStyleBackColor = true;
            ButtonOK.Click += ButtonOK_Click;
            // 
            // ButtonCancel
            // 
            ButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ButtonCancel.Location = new Point(321, 431);
            ButtonCancel.Name = "ButtonCancel";
            ButtonCancel.Size = new Size(101, 27);
            ButtonCancel.TabIndex = 28;
            ButtonCancel.Text = "キャンセル";
            ButtonCancel.UseVisualStyleBackColor = true;
            ButtonCancel.Click += ButtonCancel_Click;
            // 
            // PictureBoxVoiceData
            // 
            PictureBoxVoiceData.Location = new Point(101, 338);
            PictureBoxVoiceData.Name = "PictureBoxVoiceData";
            PictureBoxVoiceData.Size = new Size(17, 17);
            PictureBoxVoiceData.SizeMode = PictureBoxSizeMode.StretchImage;
            PictureBoxVoiceData.TabIndex = 29;
            PictureBoxVoiceData.TabStop = false;
            // 
            // PropertyForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(434, 465);
            Controls.Add(PictureBoxVoiceData);
            Controls.Add(ButtonCancel);
            Controls.Add(ButtonOK);
            Controls.Add(TextBoxLength);
            Controls.Add(LabelLength);
            Controls.Add(TextBoxRecordingDatetime);
            Controls.Add(LabelRecordingDatetime);
            Controls.Add(TextBoxVoiceData);
            Controls.Add(LabelVoiceData);
            Controls.Add(TextBoxMemo);
            Controls.Add(LabelMemo);
            Controls.Add(CheckBoxMark);
            Controls.Add(LabelMark);
            Controls.Add(CheckBoxProtection);
            Controls.Add(LabelProtection);
            Controls.Add(CheckBoxPlay);
            Controls.Add(LabelPlay);
            Controls.Add(TextBoxPartnerName);
            Controls.Add(LabelPartnerName);
            Controls.Add(TextBoxPartnerNumber);
            Controls.Add(LabelPartnerNumber);
            Controls.Add(TextBoxTitle);
            Controls.Add(LabelTitle);
            Controls.Add(TextBoxBoxName);
            Controls.Add(LabelBoxName);
            Controls.Add(TextBoxBoxNumber);
            Controls.Add(LabelBoxNumber);
            Controls.Add(TextBoxFileName);
            Controls.Add(LabelFileName);
            Font = new Font("ＭＳ Ｐゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(3, 2, 3, 2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PropertyForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "プロパティ";
            Load += PropertyForm_Load;
            ((System.ComponentModel.ISupportInitialize)PictureBoxVoiceData).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label LabelFileName;
        private TextBox TextBoxFileName;
        private TextBox TextBoxBoxNumber;
        private Label LabelBoxNumber;
        private TextBox TextBoxBoxName;
        private Label LabelBoxName;
        private TextBox TextBoxTitle;
        private Label LabelTitle;
        private TextBox TextBoxPartnerNumber;
        private Label LabelPartnerNumber;
        private TextBox TextBoxPartnerName;
        private Label LabelPartnerName;
        private Label LabelPlay;
        private CheckBox CheckBoxPlay;
        private CheckBox CheckBoxProtection;
        private Label LabelProtection;
        private CheckBox CheckBoxMark;
        private Label LabelMark;
        private Label LabelMemo;
        private TextBox TextBoxMemo;
        private TextBox TextBoxVoiceData;
        private Label LabelVoiceData;
        private TextBox TextBoxRecordingDatetime;
        private Label LabelRecordingDatetime;
        private TextBox TextBoxLength;
        private Label LabelLength;
        private Button ButtonOK;
        private Button ButtonCancel;
        private PictureBox PictureBoxVoiceData;
    }
}
