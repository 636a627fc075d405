namespace VMMAP
{
    partial class FilterSettingForm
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
            this.CheckBoxDate = new System.Windows.Forms.CheckBox();
            this.DateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.LabelDateTo = new System.Windows.Forms.Label();
            this.DateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.CheckBoxTitle = new System.Windows.Forms.CheckBox();
            this.TextBoxTitle = new System.Windows.Forms.TextBox();
            this.CheckBoxBoxNumber = new System.Windows.Forms.CheckBox();
            this.TextBoxBoxNumber = new System.Windows.Forms.TextBox();
            this.CheckBoxBoxName = new System.Windows.Forms.CheckBox();
            this.TextBoxBoxName = new System.Windows.Forms.TextBox();
            this.CheckBoxPartnerNumber = new System.Windows.Forms.CheckBox();
            this.TextBoxPartnerNumber = new System.Windows.Forms.TextBox();
            this.CheckBoxPartnerName = new System.Windows.Forms.CheckBox();
            this.TextBoxPartnerName = new System.Windows.Forms.TextBox();
            this.CheckBoxPlayMainDevice = new System.Windows.Forms.CheckBox();
            this.GroupBoxPlayMainDevice = new System.Windows.Forms.GroupBox();
            this.RadioButtonPlayMainDeviceYes = new System.Windows.Forms.RadioButton();
            this.RadioButtonPlayMainDeviceNo = new System.Windows.Forms.RadioButton();
            this.CheckBoxPlayPc = new System.Windows.Forms.CheckBox();
            this.GroupBoxPlayPc = new System.Windows.Forms.GroupBox();
            this.RadioButtonPlayPcYes = new System.Windows.Forms.RadioButton();
            this.RadioButtonPlayPcNo = new System.Windows.Forms.RadioButton();
            this.CheckBoxProtection = new System.Windows.Forms.CheckBox();
            this.GroupBoxProtection = new System.Windows.Forms.GroupBox();
            this.RadioButtonProtectionYes = new System.Windows.Forms.RadioButton();
            this.RadioButtonProtectionNo = new System.Windows.Forms.RadioButton();
            this.CheckBoxVoiceData = new System.Windows.Forms.CheckBox();
            this.GroupBoxVoiceData = new System.Windows.Forms.GroupBox();
            this.RadioButtonVoiceDataDownloaded = new System.Windows.Forms.RadioButton();
            this.RadioButtonVoiceDataUndownloaded = new System.Windows.Forms.RadioButton();
            this.RadioButtonVoiceDataDeleted = new System.Windows.Forms.RadioButton();
            this.CheckBoxMark = new System.Windows.Forms.CheckBox();
            this.GroupBoxMark = new System.Windows.Forms.GroupBox();
            this.RadioButtonMarkYes = new System.Windows.Forms.RadioButton();
            this.RadioButtonMarkNo = new System.Windows.Forms.RadioButton();
            this.CheckBoxMemo = new System.Windows.Forms.CheckBox();
            this.TextBoxMemo = new System.Windows.Forms.TextBox();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.GroupBoxDetailedItem.SuspendLayout();
            this.GroupBoxPlayMainDevice.SuspendLayout();
            this.GroupBoxPlayPc.SuspendLayout();
            this.GroupBoxProtection.SuspendLayout();
            this.GroupBoxVoiceData.SuspendLayout();
            this.GroupBoxMark.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxDetailedItem
            // 
            this.GroupBoxDetailedItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxDetailedItem.Controls.Add(this.TextBoxMemo);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxMemo);
            this.GroupBoxDetailedItem.Controls.Add(this.GroupBoxMark);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxMark);
            this.GroupBoxDetailedItem.Controls.Add(this.GroupBoxVoiceData);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxVoiceData);
            this.GroupBoxDetailedItem.Controls.Add(this.GroupBoxProtection);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxProtection);
            this.GroupBoxDetailedItem.Controls.Add(this.GroupBoxPlayPc);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxPlayPc);
            this.GroupBoxDetailedItem.Controls.Add(this.GroupBoxPlayMainDevice);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxPlayMainDevice);
            this.GroupBoxDetailedItem.Controls.Add(this.TextBoxPartnerName);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxPartnerName);
            this.GroupBoxDetailedItem.Controls.Add(this.TextBoxPartnerNumber);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxPartnerNumber);
            this.GroupBoxDetailedItem.Controls.Add(this.TextBoxBoxName);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxBoxName);
            this.GroupBoxDetailedItem.Controls.Add(this.TextBoxBoxNumber);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxBoxNumber);
            this.GroupBoxDetailedItem.Controls.Add(this.TextBoxTitle);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxTitle);
            this.GroupBoxDetailedItem.Controls.Add(this.DateTimePickerTo);
            this.GroupBoxDetailedItem.Controls.Add(this.LabelDateTo);
            this.GroupBoxDetailedItem.Controls.Add(this.DateTimePickerFrom);
            this.GroupBoxDetailedItem.Controls.Add(this.CheckBoxDate);
            this.GroupBoxDetailedItem.Location = new System.Drawing.Point(12, 12);
            this.GroupBoxDetailedItem.Name = "GroupBoxDetailedItem";
            this.GroupBoxDetailedItem.Size = new System.Drawing.Size(440, 455);
            this.GroupBoxDetailedItem.TabIndex = 0;
            this.GroupBoxDetailedItem.TabStop = false;
            this.GroupBoxDetailedItem.Text = "詳細項目";
            // 
            // CheckBoxDate
            // 
            this.CheckBoxDate.AutoSize = true;
            this.CheckBoxDate.Location = new System.Drawing.Point(18, 25);
            this.CheckBoxDate.Name = "CheckBoxDate";
            this.CheckBoxDate.Size = new System.Drawing.Size(48, 16);
            this.CheckBoxDate.TabIndex = 0;
            this.CheckBoxDate.Text = "日時";
            this.CheckBoxDate.UseVisualStyleBackColor = true;
            // 
            // DateTimePickerFrom
            // 
            this.DateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateTimePickerFrom.Location = new System.Drawing.Point(131, 22);
            this.DateTimePickerFrom.Name = "DateTimePickerFrom";
            this.DateTimePickerFrom.Size = new System.Drawing.Size(130, 19);
            this.DateTimePickerFrom.TabIndex = 1;
            // 
            // LabelDateTo
            // 
            this.LabelDateTo.AutoSize = true;
            this.LabelDateTo.Location = new System.Drawing.Point(273, 26);
            this.LabelDateTo.Name = "LabelDateTo";
            this.LabelDateTo.Size = new System.Drawing.Size(17, 12);
            this.LabelDateTo.TabIndex = 2;
            this.LabelDateTo.Text = "～";
            // 
            // DateTimePickerTo
            // 
            this.DateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateTimePickerTo.Location = new System.Drawing.Point(297, 22);
            this.DateTimePickerTo.Name = "DateTimePickerTo";
            this.DateTimePickerTo.Size = new System.Drawing.Size(130, 19);
            this.DateTimePickerTo.TabIndex = 3;
            // 
            // CheckBoxTitle
            // 
            this.CheckBoxTitle.AutoSize = true;
            this.CheckBoxTitle.Location = new System.Drawing.Point(18, 55);
            this.CheckBoxTitle.Name = "CheckBoxTitle";
            this.CheckBoxTitle.Size = new System.Drawing.Size(66, 16);
            this.CheckBoxTitle.TabIndex = 4;
            this.CheckBoxTitle.Text = "タイトル";
            this.CheckBoxTitle.UseVisualStyleBackColor = true;
            // 
            // TextBoxTitle
            // 
            this.TextBoxTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxTitle.Location = new System.Drawing.Point(131, 52);
            this.TextBoxTitle.MaxLength = 40;
            this.TextBoxTitle.Name = "TextBoxTitle";
            this.TextBoxTitle.Size = new System.Drawing.Size(296, 19);
            this.TextBoxTitle.TabIndex = 5;
            // 
            // CheckBoxBoxNumber
            // 
            this.CheckBoxBoxNumber.AutoSize = true;
            this.CheckBoxBoxNumber.Location = new System.Drawing.Point(18, 85);
            this.CheckBoxBoxNumber.Name = "CheckBoxBoxNumber";
            this.CheckBoxBoxNumber.Size = new System.Drawing.Size(66, 16);
            this.CheckBoxBoxNumber.TabIndex = 6;
            this.CheckBoxBoxNumber.Text = "BOX番号";
            this.CheckBoxBoxNumber.UseVisualStyleBackColor = true;
            // 
            // TextBoxBoxNumber
            // 
            this.TextBoxBoxNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxBoxNumber.Location = new System.Drawing.Point(131, 82);
            this.TextBoxBoxNumber.MaxLength = 4;
            this.TextBoxBoxNumber.Name = "TextBoxBoxNumber";
            this.TextBoxBoxNumber.Size = new System.Drawing.Size(296, 19);
            this.TextBoxBoxNumber.TabIndex = 7;
            // 
            // CheckBoxBoxName
            // 
            this.CheckBoxBoxName.AutoSize = true;
            this.CheckBoxBoxName.Location = new System.Drawing.Point(18, 115);
            this.CheckBoxBoxName.Name = "CheckBoxBoxName";
            this.CheckBoxBoxName.Size = new System.Drawing.Size(66, 16);
            this.CheckBoxBoxName.TabIndex = 8;
            this.CheckBoxBoxName.Text = "BOX名称";
            this.CheckBoxBoxName.UseVisualStyleBackColor = true;
            // 
            // TextBoxBoxName
            // 
            this.TextBoxBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxBoxName.Location = new System.Drawing.Point(131, 112);
            this.TextBoxBoxName.MaxLength = 20;
            this.TextBoxBoxName.Name = "TextBoxBoxName";
            this.TextBoxBoxName.Size = new System.Drawing.Size(296, 19);
            this.TextBoxBoxName.TabIndex = 9;
            // 
            // CheckBoxPartnerNumber
            // 
            this.CheckBoxPartnerNumber.AutoSize = true;
            this.CheckBoxPartnerNumber.Location = new System.Drawing.Point(18, 145);
            this.CheckBoxPartnerNumber.Name = "CheckBoxPartnerNumber";
            this.CheckBoxPartnerNumber.Size = new System.Drawing.Size(72, 16);
            this.CheckBoxPartnerNumber.TabIndex = 10;
            this.CheckBoxPartnerNumber.Text = "相手番号";
            this.CheckBoxPartnerNumber.UseVisualStyleBackColor = true;
            // 
            // TextBoxPartnerNumber
            // 
            this.TextBoxPartnerNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxPartnerNumber.Location = new System.Drawing.Point(131, 142);
            this.TextBoxPartnerNumber.MaxLength = 32;
            this.TextBoxPartnerNumber.Name = "TextBoxPartnerNumber";
            this.TextBoxPartnerNumber.Size = new System.Drawing.Size(296, 19);
            this.TextBoxPartnerNumber.TabIndex = 11;
            // 
            // CheckBoxPartnerName
            // 
            this.CheckBoxPartnerName.AutoSize = true;
            this.CheckBoxPartnerName.Location = new System.Drawing.Point(18, 175);
            this.CheckBoxPartnerName.Name = "CheckBoxPartnerName";
            this.CheckBoxPartnerName.Size = new System.Drawing.Size(72, 16);
            this.CheckBoxPartnerName.TabIndex = 12;
            this.CheckBoxPartnerName.Text = "相手名称";
            this.CheckBoxPartnerName.UseVisualStyleBackColor = true;
            // 
            // TextBoxPartnerName
            // 
            this.TextBoxPartnerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxPartnerName.Location = new System.Drawing.Point(131, 172);
            this.TextBoxPartnerName.MaxLength = 32;
            this.TextBoxPartnerName.Name = "TextBoxPartnerName";
            this.TextBoxPartnerName.Size = new System.Drawing.Size(296, 19);
            this.TextBoxPartnerName.TabIndex = 13;
            // 
            // CheckBoxPlayMainDevice
            // 
            this.CheckBoxPlayMainDevice.AutoSize = true;
            this.CheckBoxPlayMainDevice.Location = new System.Drawing.Point(18, 216);
            this.CheckBoxPlayMainDevice.Name = "CheckBoxPlayMainDevice";
            this.CheckBoxPlayMainDevice.Size = new System.Drawing.Size(90, 16);
            this.CheckBoxPlayMainDevice.TabIndex = 14;
            this.CheckBoxPlayMainDevice.Text = "再生（本体）";
            this.CheckBoxPlayMainDevice.UseVisualStyleBackColor = true;
            // 
            // GroupBoxPlayMainDevice
            // 
            this.GroupBoxPlayMainDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxPlayMainDevice.Controls.Add(this.RadioButtonPlayMainDeviceNo);
            this.GroupBoxPlayMainDevice.Controls.Add(this.RadioButtonPlayMainDeviceYes);
            this.GroupBoxPlayMainDevice.Location = new System.Drawing.Point(131, 202);
            this.GroupBoxPlayMainDevice.Name = "GroupBoxPlayMainDevice";
            this.GroupBoxPlayMainDevice.Size = new System.Drawing.Size(296, 39);
            this.GroupBoxPlayMainDevice.TabIndex = 15;
            this.GroupBoxPlayMainDevice.TabStop = false;
            // 
            // RadioButtonPlayMainDeviceYes
            // 
            this.RadioButtonPlayMainDeviceYes.AutoSize = true;
            this.RadioButtonPlayMainDeviceYes.Location = new System.Drawing.Point(8, 14);
            this.RadioButtonPlayMainDeviceYes.Name = "RadioButtonPlayMainDeviceYes";
            this.RadioButtonPlayMainDeviceYes.Size = new System.Drawing.Size(47, 16);
            this.RadioButtonPlayMainDeviceYes.TabIndex = 0;
            this.RadioButtonPlayMainDeviceYes.TabStop = true;
            this.RadioButtonPlayMainDeviceYes.Text = "済み";
            this.RadioButtonPlayMainDeviceYes.UseVisualStyleBackColor = true;
            // 
            // RadioButtonPlayMainDeviceNo
            // 
            this.RadioButtonPlayMainDeviceNo.AutoSize = true;
            this.RadioButtonPlayMainDeviceNo.Location = new System.Drawing.Point(88, 14);
            this.RadioButtonPlayMainDeviceNo.Name = "RadioButtonPlayMainDeviceNo";
            this.RadioButtonPlayMainDeviceNo.Size = new System.Drawing.Size(35, 16);
            this.RadioButtonPlayMainDeviceNo.TabIndex = 1;
            this.RadioButtonPlayMainDeviceNo.TabStop = true;
            this.RadioButtonPlayMainDeviceNo.Text = "未";
            this.RadioButtonPlayMainDeviceNo.UseVisualStyleBackColor = true;
            // 
            // CheckBoxPlayPc
            // 
            this.CheckBoxPlayPc.AutoSize = true;
            this.CheckBoxPlayPc.Location = new System.Drawing.Point(18, 258);
            this.CheckBoxPlayPc.Name = "CheckBoxPlayPc";
            this.CheckBoxPlayPc.Size = new System.Drawing.Size(84, 16);
            this.CheckBoxPlayPc.TabIndex = 16;
            this.CheckBoxPlayPc.Text = "再生（PC）";
            this.CheckBoxPlayPc.UseVisualStyleBackColor = true;
            // 
            // GroupBoxPlayPc
            // 
            this.GroupBoxPlayPc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxPlayPc.Controls.Add(this.RadioButtonPlayPcNo);
            this.GroupBoxPlayPc.Controls.Add(this.RadioButtonPlayPcYes);
            this.GroupBoxPlayPc.Location = new System.Drawing.Point(131, 244);
            this.GroupBoxPlayPc.Name = "GroupBoxPlayPc";
            this.GroupBoxPlayPc.Size = new System.Drawing.Size(296, 39);
            this.GroupBoxPlayPc.TabIndex = 17;
            this.GroupBoxPlayPc.TabStop = false;
            // 
            // RadioButtonPlayPcYes
            // 
            this.RadioButtonPlayPcYes.AutoSize = true;
            this.RadioButtonPlayPcYes.Location = new System.Drawing.Point(8, 14);
            this.RadioButtonPlayPcYes.Name = "RadioButtonPlayPcYes";
            this.RadioButtonPlayPcYes.Size = new System.Drawing.Size(47, 16);
            this.RadioButtonPlayPcYes.TabIndex = 0;
            this.RadioButtonPlayPcYes.TabStop = true;
            this.RadioButtonPlayPcYes.Text = "済み";
            this.RadioButtonPlayPcYes.UseVisualStyleBackColor = true;
            // 
            // RadioButtonPlayPcNo
            // 
            this.RadioButtonPlayPcNo.AutoSize = true;
            this.RadioButtonPlayPcNo.Location = new System.Drawing.Point(88, 14);
            this.RadioButtonPlayPcNo.Name = "RadioButtonPlayPcNo";
            this.RadioButtonPlayPcNo.Size = new System.Drawing.Size(35, 16);
            this.RadioButtonPlayPcNo.TabIndex = 1;
            this.RadioButtonPlayPcNo.TabStop = true;
            this.RadioButtonPlayPcNo.Text = "未";
            this.RadioButtonPlayPcNo.UseVisualStyleBackColor = true;
            // 
            // CheckBoxProtection
            // 
            this.CheckBoxProtection.AutoSize = true;
            this.CheckBoxProtection.Location = new System.Drawing.Point(18, 300);
            this.CheckBoxProtection.Name = "CheckBoxProtection";
            this.CheckBoxProtection.Size = new System.Drawing.Size(48, 16);
            this.CheckBoxProtection.TabIndex = 18;
            this.CheckBoxProtection.Text = "保護";
            this.CheckBoxProtection.UseVisualStyleBackColor = true;
            // 
            // GroupBoxProtection
            // 
            this.GroupBoxProtection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxProtection.Controls.Add(this.RadioButtonProtectionNo);
            this.GroupBoxProtection.Controls.Add(this.RadioButtonProtectionYes);
            this.GroupBoxProtection.Location = new System.Drawing.Point(131, 286);
            this.GroupBoxProtection.Name = "GroupBoxProtection";
            this.GroupBoxProtection.Size = new System.Drawing.Size(296, 39);
            this.GroupBoxProtection.TabIndex = 19;
            this.GroupBoxProtection.TabStop = false;
            // 
            // RadioButtonProtectionYes
            // 
            this.RadioButtonProtectionYes.AutoSize = true;
            this.RadioButtonProtectionYes.Location = new System.Drawing.Point(8, 14);
            this.RadioButtonProtectionYes.Name = "RadioButtonProtectionYes";
            this.RadioButtonProtectionYes.Size = new System.Drawing.Size(43, 16);
            this.RadioButtonProtectionYes.TabIndex = 0;
            this.RadioButtonProtectionYes.TabStop = true;
            this.RadioButtonProtectionYes.Text = "あり";
            this.RadioButtonProtectionYes.UseVisualStyleBackColor = true;
            // 
            // RadioButtonProtectionNo
            // 
            this.RadioButtonProtectionNo.AutoSize = true;
            this.RadioButtonProtectionNo.Location = new System.Drawing.Point(88, 14);
            this.RadioButtonProtectionNo.Name = "RadioButtonProtectionNo";
            this.RadioButtonProtectionNo.Size = new System.Drawing.Size(43, 16);
            this.RadioButtonProtectionNo.TabIndex = 1;
            this.RadioButtonProtectionNo.TabStop = true;
            this.RadioButtonProtectionNo.Text = "なし";
            this.RadioButtonProtectionNo.UseVisualStyleBackColor = true;
            // 
            // CheckBoxVoiceData
            // 
            this.CheckBoxVoiceData.AutoSize = true;
            this.CheckBoxVoiceData.Location = new System.Drawing.Point(18, 342);
            this.CheckBoxVoiceData.Name = "CheckBoxVoiceData";
            this.CheckBoxVoiceData.Size = new System.Drawing.Size(78, 16);
            this.CheckBoxVoiceData.TabIndex = 20;
            this.CheckBoxVoiceData.Text = "音声データ";
            this.CheckBoxVoiceData.UseVisualStyleBackColor = true;
            // 
            // GroupBoxVoiceData
            // 
            this.GroupBoxVoiceData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxVoiceData.Controls.Add(this.RadioButtonVoiceDataDeleted);
            this.GroupBoxVoiceData.Controls.Add(this.RadioButtonVoiceDataUndownloaded);
            this.GroupBoxVoiceData.Controls.Add(this.RadioButtonVoiceDataDownloaded);
            this.GroupBoxVoiceData.Location = new System.Drawing.Point(131, 328);
            this.GroupBoxVoiceData.Name = "GroupBoxVoiceData";
            this.GroupBoxVoiceData.Size = new System.Drawing.Size(296, 39);
            this.GroupBoxVoiceData.TabIndex = 21;
            this.GroupBoxVoiceData.TabStop = false;
            // 
            // RadioButtonVoiceDataDownloaded
            // 
            this.RadioButtonVoiceDataDownloaded.AutoSize = true;
            this.RadioButtonVoiceDataDownloaded.Location = new System.Drawing.Point(8, 14);
            this.RadioButtonVoiceDataDownloaded.Name = "RadioButtonVoiceDataDownloaded";
            this.RadioButtonVoiceDataDownloaded.Size = new System.Drawing.Size(107, 16);
            this.RadioButtonVoiceDataDownloaded.TabIndex = 0;
            this.RadioButtonVoiceDataDownloaded.TabStop = true;
            this.RadioButtonVoiceDataDownloaded.Text = "ダウンロード済み";
            this.RadioButtonVoiceDataDownloaded.UseVisualStyleBackColor = true;
            // 
            // RadioButtonVoiceDataUndownloaded
            // 
            this.RadioButtonVoiceDataUndownloaded.AutoSize = true;
            this.RadioButtonVoiceDataUndownloaded.Location = new System.Drawing.Point(126, 14);
            this.RadioButtonVoiceDataUndownloaded.Name = "RadioButtonVoiceDataUndownloaded";
            this.RadioButtonVoiceDataUndownloaded.Size = new System.Drawing.Size(95, 16);
            this.RadioButtonVoiceDataUndownloaded.TabIndex = 1;
            this.RadioButtonVoiceDataUndownloaded.TabStop = true;
            this.RadioButtonVoiceDataUndownloaded.Text = "未ダウンロード";
            this.RadioButtonVoiceDataUndownloaded.UseVisualStyleBackColor = true;
            // 
            // RadioButtonVoiceDataDeleted
            // 
            this.RadioButtonVoiceDataDeleted.AutoSize = true;
            this.RadioButtonVoiceDataDeleted.Location = new System.Drawing.Point(232, 14);
            this.RadioButtonVoiceDataDeleted.Name = "RadioButtonVoiceDataDeleted";
            this.RadioButtonVoiceDataDeleted.Size = new System.Drawing.Size(59, 16);
            this.RadioButtonVoiceDataDeleted.TabIndex = 2;
            this.RadioButtonVoiceDataDeleted.TabStop = true;
            this.RadioButtonVoiceDataDeleted.Text = "削除済み";
            this.RadioButtonVoiceDataDeleted.UseVisualStyleBackColor = true;
            // 
            // CheckBoxMark
            // 
            this.CheckBoxMark.AutoSize = true;
            this.CheckBoxMark.Location = new System.Drawing.Point(18, 384);
            this.CheckBoxMark.Name = "CheckBoxMark";
            this.CheckBoxMark.Size = new System.Drawing.Size(57, 16);
            this.CheckBoxMark.TabIndex = 22;
            this.CheckBoxMark.Text = "マーク";
            this.CheckBoxMark.UseVisualStyleBackColor = true;
            // 
            // GroupBoxMark
            // 
            this.GroupBoxMark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxMark.Controls.Add(this.RadioButtonMarkNo);
            this.GroupBoxMark.Controls.Add(this.RadioButtonMarkYes);
            this.GroupBoxMark.Location = new System.Drawing.Point(131, 370);
            this.GroupBoxMark.Name = "GroupBoxMark";
            this.GroupBoxMark.Size = new System.Drawing.Size(296, 39);
            this.GroupBoxMark.TabIndex = 23;
            this.GroupBoxMark.TabStop = false;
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
            // CheckBoxMemo
            // 
            this.CheckBoxMemo.AutoSize = true;
            this.CheckBoxMemo.Location = new System.Drawing.Point(18, 425);
            this.CheckBoxMemo.Name = "CheckBoxMemo";
            this.CheckBoxMemo.Size = new System.Drawing.Size(48, 16);
            this.CheckBoxMemo.TabIndex = 24;
            this.CheckBoxMemo.Text = "メモ";
            this.CheckBoxMemo.UseVisualStyleBackColor = true;
            // 
            // TextBoxMemo
            // 
            this.TextBoxMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxMemo.Location = new System.Drawing.Point(131, 422);
            this.TextBoxMemo.MaxLength = 40;
            this.TextBoxMemo.Name = "TextBoxMemo";
            this.TextBoxMemo.Size = new System.Drawing.Size(296, 19);
            this.TextBoxMemo.TabIndex = 25;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.Location = new System.Drawing.Point(351, 473);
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
            this.ButtonOK.Location = new System.Drawing.Point(235, 473);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(101, 27);
            this.ButtonOK.TabIndex = 29;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // FilterSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(464, 506);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.GroupBoxDetailedItem);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterSettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "フィルター設定";
            this.Load += new System.EventHandler(this.FilterSettingForm_Load);
            this.GroupBoxDetailedItem.ResumeLayout(false);
            this.GroupBoxDetailedItem.PerformLayout();
            this.GroupBoxPlayMainDevice.ResumeLayout(false);
            this.GroupBoxPlayMainDevice.PerformLayout();
            this.GroupBoxPlayPc.ResumeLayout(false);
            this.GroupBoxPlayPc.PerformLayout();
            this.GroupBoxProtection.ResumeLayout(false);
            this.GroupBoxProtection.PerformLayout();
            this.GroupBoxVoiceData.ResumeLayout(false);
            this.GroupBoxVoiceData.PerformLayout();
            this.GroupBoxMark.ResumeLayout(false);
            this.GroupBoxMark.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox GroupBoxDetailedItem;
        private System.Windows.Forms.CheckBox CheckBoxDate;
        private System.Windows.Forms.DateTimePicker DateTimePickerFrom;
        private System.Windows.Forms.Label LabelDateTo;
        private System.Windows.Forms.DateTimePicker DateTimePickerTo;
        private System.Windows.Forms.CheckBox CheckBoxTitle;
        private System.Windows.Forms.TextBox TextBoxTitle;
        private System.Windows.Forms.CheckBox CheckBoxBoxNumber;
        private System.Windows.Forms.TextBox TextBoxBoxNumber;
        private System.Windows.Forms.CheckBox CheckBoxBoxName;
        private System.Windows.Forms.TextBox TextBoxBoxName;
        private System.Windows.Forms.CheckBox CheckBoxPartnerNumber;
        private System.Windows.Forms.TextBox TextBoxPartnerNumber;
        private System.Windows.Forms.CheckBox CheckBoxPartnerName;
        private System.Windows.Forms.TextBox TextBoxPartnerName;
        private System.Windows.Forms.CheckBox CheckBoxPlayMainDevice;
        private System.Windows.Forms.GroupBox GroupBoxPlayMainDevice;
        private System.Windows.Forms.RadioButton RadioButtonPlayMainDeviceYes;
        private System.Windows.Forms.RadioButton RadioButtonPlayMainDeviceNo;
        private System.Windows.Forms.CheckBox CheckBoxPlayPc;
        private System.Windows.Forms.GroupBox GroupBoxPlayPc;
        private System.Windows.Forms.RadioButton RadioButtonPlayPcYes;
        private System.Windows.Forms.RadioButton RadioButtonPlayPcNo;
        private System.Windows.Forms.CheckBox CheckBoxProtection;
        private System.Windows.Forms.GroupBox GroupBoxProtection;
        private System.Windows.Forms.RadioButton RadioButtonProtectionYes;
        private System.Windows.Forms.RadioButton RadioButtonProtectionNo;
        private System.Windows.Forms.CheckBox CheckBoxVoiceData;
        private System.Windows.Forms.GroupBox GroupBoxVoiceData;
        private System.Windows.Forms.RadioButton RadioButtonVoiceDataDownloaded;
        private System.Windows.Forms.RadioButton RadioButtonVoiceDataUndownloaded;
        private System.Windows.Forms.RadioButton RadioButtonVoiceDataDeleted;
        private System.Windows.Forms.CheckBox CheckBoxMark;
        private System.Windows.Forms.GroupBox GroupBoxMark;
        private System.Windows.Forms.RadioButton RadioButtonMarkYes;
        private System.Windows.Forms.RadioButton RadioButtonMarkNo;
        private System.Windows.Forms.CheckBox CheckBoxMemo;
        private System.Windows.Forms.TextBox TextBoxMemo;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.Button ButtonOK;
    }
}
