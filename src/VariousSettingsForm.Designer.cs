namespace VMMAP
{
    partial class VariousSettingsForm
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
            this.GroupBoxAutoDelete = new System.Windows.Forms.GroupBox();
            this.LabelAnsweringMachineBox = new System.Windows.Forms.Label();
            this.ListViewAnsweringMachineBox = new System.Windows.Forms.ListView();
            this.ColumnHeaderAnsCheck = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderAnsBox = new System.Windows.Forms.ColumnHeader();
            this.LabelExtensionBox = new System.Windows.Forms.Label();
            this.ListViewExtensionBox = new System.Windows.Forms.ListView();
            this.ColumnHeaderExtCheck = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderExtBox = new System.Windows.Forms.ColumnHeader();
            this.GroupBoxAlwaysDownload = new System.Windows.Forms.GroupBox();
            this.CheckBoxAlwaysDownload = new System.Windows.Forms.CheckBox();
            this.LabelUpperLimit = new System.Windows.Forms.Label();
            this.ComboBoxUpperLimit = new System.Windows.Forms.ComboBox();
            this.LabelAlwaysDownloadFolder = new System.Windows.Forms.Label();
            this.TextBoxAlwaysDownloadFolder = new System.Windows.Forms.TextBox();
            this.ButtonAlwaysDownloadFolder = new System.Windows.Forms.Button();
            this.GroupBoxAutoBackup = new System.Windows.Forms.GroupBox();
            this.LabelBakHindo = new System.Windows.Forms.Label();
            this.ComboBoxBakHindo = new System.Windows.Forms.ComboBox();
            this.LabelBakWk = new System.Windows.Forms.Label();
            this.ComboBoxBakWk = new System.Windows.Forms.ComboBox();
            this.LabelBakDd = new System.Windows.Forms.Label();
            this.ComboBoxBakDd = new System.Windows.Forms.ComboBox();
            this.LabelBakTime = new System.Windows.Forms.Label();
            this.DateTimePickerBakTime = new System.Windows.Forms.DateTimePicker();
            this.LabelBakTiming = new System.Windows.Forms.Label();
            this.ComboBoxBakTiming = new System.Windows.Forms.ComboBox();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.FolderBrowserDialogAlwaysDownload = new System.Windows.Forms.FolderBrowserDialog();
            this.GroupBoxAutoDelete.SuspendLayout();
            this.GroupBoxAlwaysDownload.SuspendLayout();
            this.GroupBoxAutoBackup.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxAutoDelete
            // 
            this.GroupBoxAutoDelete.Controls.Add(this.ListViewExtensionBox);
            this.GroupBoxAutoDelete.Controls.Add(this.LabelExtensionBox);
            this.GroupBoxAutoDelete.Controls.Add(this.ListViewAnsweringMachineBox);
            this.GroupBoxAutoDelete.Controls.Add(this.LabelAnsweringMachineBox);
            this.GroupBoxAutoDelete.Location = new System.Drawing.Point(12, 12);
            this.GroupBoxAutoDelete.Name = "GroupBoxAutoDelete";
            this.GroupBoxAutoDelete.Size = new System.Drawing.Size(456, 172);
            this.GroupBoxAutoDelete.TabIndex = 0;
            this.GroupBoxAutoDelete.TabStop = false;
            this.GroupBoxAutoDelete.Text = "ダウンロード後に本体から自動削除するボックス";
            // 
            // LabelAnsweringMachineBox
            // 
            this.LabelAnsweringMachineBox.AutoSize = true;
            this.LabelAnsweringMachineBox.Location = new System.Drawing.Point(15, 22);
            this.LabelAnsweringMachineBox.Name = "LabelAnsweringMachineBox";
            this.LabelAnsweringMachineBox.Size = new System.Drawing.Size(77, 12);
            this.LabelAnsweringMachineBox.TabIndex = 0;
            this.LabelAnsweringMachineBox.Text = "留守録ボックス";
            // 
            // ListViewAnsweringMachineBox
            // 
            this.ListViewAnsweringMachineBox.CheckBoxes = true;
            this.ListViewAnsweringMachineBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeaderAnsCheck,
            this.ColumnHeaderAnsBox});
            this.ListViewAnsweringMachineBox.FullRowSelect = true;
            this.ListViewAnsweringMachineBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ListViewAnsweringMachineBox.HideSelection = false;
            this.ListViewAnsweringMachineBox.Location = new System.Drawing.Point(15, 40);
            this.ListViewAnsweringMachineBox.MultiSelect = false;
            this.ListViewAnsweringMachineBox.Name = "ListViewAnsweringMachineBox";
            this.ListViewAnsweringMachineBox.Size = new System.Drawing.Size(205, 118);
            this.ListViewAnsweringMachineBox.TabIndex = 1;
            this.ListViewAnsweringMachineBox.UseCompatibleStateImageBehavior = false;
            this.ListViewAnsweringMachineBox.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeaderAnsCheck
            // 
            this.ColumnHeaderAnsCheck.Text = "削除";
            this.ColumnHeaderAnsCheck.Width = 40;
            // 
            // ColumnHeaderAnsBox
            // 
            this.ColumnHeaderAnsBox.Text = "ボックス";
            this.ColumnHeaderAnsBox.Width = 140;
            // 
            // LabelExtensionBox
            // 
            this.LabelExtensionBox.AutoSize = true;
            this.LabelExtensionBox.Location = new System.Drawing.Point(236, 22);
            this.LabelExtensionBox.Name = "LabelExtensionBox";
            this.LabelExtensionBox.Size = new System.Drawing.Size(65, 12);
            this.LabelExtensionBox.TabIndex = 2;
            this.LabelExtensionBox.Text = "内線ボックス";
            // 
            // ListViewExtensionBox
            // 
            this.ListViewExtensionBox.CheckBoxes = true;
            this.ListViewExtensionBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeaderExtCheck,
            this.ColumnHeaderExtBox});
            this.ListViewExtensionBox.FullRowSelect = true;
            this.ListViewExtensionBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ListViewExtensionBox.HideSelection = false;
            this.ListViewExtensionBox.Location = new System.Drawing.Point(236, 40);
            this.ListViewExtensionBox.MultiSelect = false;
            this.ListViewExtensionBox.Name = "ListViewExtensionBox";
            this.ListViewExtensionBox.Size = new System.Drawing.Size(205, 118);
            this.ListViewExtensionBox.TabIndex = 3;
            this.ListViewExtensionBox.UseCompatibleStateImageBehavior = false;
            this.ListViewExtensionBox.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeaderExtCheck
            // 
            this.ColumnHeaderExtCheck.Text = "削除";
            this.ColumnHeaderExtCheck.Width = 40;
            // 
            // ColumnHeaderExtBox
            // 
            this.ColumnHeaderExtBox.Text = "ボックス";
            this.ColumnHeaderExtBox.Width = 140;
            // 
            // GroupBoxAlwaysDownload
            // 
            this.GroupBoxAlwaysDownload.Controls.Add(this.ButtonAlwaysDownloadFolder);
            this.GroupBoxAlwaysDownload.Controls.Add(this.TextBoxAlwaysDownloadFolder);
            this.GroupBoxAlwaysDownload.Controls.Add(this.LabelAlwaysDownloadFolder);
            this.GroupBoxAlwaysDownload.Controls.Add(this.ComboBoxUpperLimit);
            this.GroupBoxAlwaysDownload.Controls.Add(this.LabelUpperLimit);
            this.GroupBoxAlwaysDownload.Controls.Add(this.CheckBoxAlwaysDownload);
            this.GroupBoxAlwaysDownload.Location = new System.Drawing.Point(12, 192);
            this.GroupBoxAlwaysDownload.Name = "GroupBoxAlwaysDownload";
            this.GroupBoxAlwaysDownload.Size = new System.Drawing.Size(456, 112);
            this.GroupBoxAlwaysDownload.TabIndex = 1;
            this.GroupBoxAlwaysDownload.TabStop = false;
            this.GroupBoxAlwaysDownload.Text = "事前ダウンロード";
            // 
            // CheckBoxAlwaysDownload
            // 
            this.CheckBoxAlwaysDownload.AutoSize = true;
            this.CheckBoxAlwaysDownload.Location = new System.Drawing.Point(15, 22);
            this.CheckBoxAlwaysDownload.Name = "CheckBoxAlwaysDownload";
            this.CheckBoxAlwaysDownload.Size = new System.Drawing.Size(220, 16);
            this.CheckBoxAlwaysDownload.TabIndex = 0;
            this.CheckBoxAlwaysDownload.Text = "新しい録音を事前にダウンロードする";
            this.CheckBoxAlwaysDownload.UseVisualStyleBackColor = true;
            // 
            // LabelUpperLimit
            // 
            this.LabelUpperLimit.AutoSize = true;
            this.LabelUpperLimit.Location = new System.Drawing.Point(33, 50);
            this.LabelUpperLimit.Name = "LabelUpperLimit";
            this.LabelUpperLimit.Size = new System.Drawing.Size(101, 12);
            this.LabelUpperLimit.TabIndex = 1;
            this.LabelUpperLimit.Text = "音声ファイルの上限";
            // 
            // ComboBoxUpperLimit
            // 
            this.ComboBoxUpperLimit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxUpperLimit.Items.AddRange(new object[] {
            "20000件",
            "10000件",
            "5000件"});
            this.ComboBoxUpperLimit.Location = new System.Drawing.Point(150, 46);
            this.ComboBoxUpperLimit.Name = "ComboBoxUpperLimit";
            this.ComboBoxUpperLimit.Size = new System.Drawing.Size(100, 20);
            this.ComboBoxUpperLimit.TabIndex = 2;
            // 
            // LabelAlwaysDownloadFolder
            // 
            this.LabelAlwaysDownloadFolder.AutoSize = true;
            this.LabelAlwaysDownloadFolder.Location = new System.Drawing.Point(33, 80);
            this.LabelAlwaysDownloadFolder.Name = "LabelAlwaysDownloadFolder";
            this.LabelAlwaysDownloadFolder.Size = new System.Drawing.Size(77, 12);
            this.LabelAlwaysDownloadFolder.TabIndex = 3;
            this.LabelAlwaysDownloadFolder.Text = "ダウンロード先";
            // 
            // TextBoxAlwaysDownloadFolder
            // 
            this.TextBoxAlwaysDownloadFolder.Location = new System.Drawing.Point(150, 76);
            this.TextBoxAlwaysDownloadFolder.Name = "TextBoxAlwaysDownloadFolder";
            this.TextBoxAlwaysDownloadFolder.Size = new System.Drawing.Size(205, 19);
            this.TextBoxAlwaysDownloadFolder.TabIndex = 4;
            // 
            // ButtonAlwaysDownloadFolder
            // 
            this.ButtonAlwaysDownloadFolder.Location = new System.Drawing.Point(361, 74);
            this.ButtonAlwaysDownloadFolder.Name = "ButtonAlwaysDownloadFolder";
            this.ButtonAlwaysDownloadFolder.Size = new System.Drawing.Size(80, 23);
            this.ButtonAlwaysDownloadFolder.TabIndex = 5;
            this.ButtonAlwaysDownloadFolder.Text = "参照...";
            this.ButtonAlwaysDownloadFolder.UseVisualStyleBackColor = true;
            this.ButtonAlwaysDownloadFolder.Click += new System.EventHandler(this.ButtonAlwaysDownloadFolder_Click);
            // 
            // GroupBoxAutoBackup
            // 
            this.GroupBoxAutoBackup.Controls.Add(this.ComboBoxBakTiming);
            this.GroupBoxAutoBackup.Controls.Add(this.LabelBakTiming);
            this.GroupBoxAutoBackup.Controls.Add(this.DateTimePickerBakTime);
            this.GroupBoxAutoBackup.Controls.Add(this.LabelBakTime);
            this.GroupBoxAutoBackup.Controls.Add(this.ComboBoxBakDd);
            this.GroupBoxAutoBackup.Controls.Add(this.LabelBakDd);
            this.GroupBoxAutoBackup.Controls.Add(this.ComboBoxBakWk);
            this.GroupBoxAutoBackup.Controls.Add(this.LabelBakWk);
            this.GroupBoxAutoBackup.Controls.Add(this.ComboBoxBakHindo);
            this.GroupBoxAutoBackup.Controls.Add(this.LabelBakHindo);
            this.GroupBoxAutoBackup.Location = new System.Drawing.Point(12, 312);
            this.GroupBoxAutoBackup.Name = "GroupBoxAutoBackup";
            this.GroupBoxAutoBackup.Size = new System.Drawing.Size(456, 140);
            this.GroupBoxAutoBackup.TabIndex = 2;
            this.GroupBoxAutoBackup.TabStop = false;
            this.GroupBoxAutoBackup.Text = "自動バックアップ";
            // 
            // LabelBakHindo
            // 
            this.LabelBakHindo.AutoSize = true;
            this.LabelBakHindo.Location = new System.Drawing.Point(15, 25);
            this.LabelBakHindo.Name = "LabelBakHindo";
            this.LabelBakHindo.Size = new System.Drawing.Size(29, 12);
            this.LabelBakHindo.TabIndex = 0;
            this.LabelBakHindo.Text = "頻度";
            // 
            // ComboBoxBakHindo
            // 
            this.ComboBoxBakHindo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBakHindo.Items.AddRange(new object[] {
            "しない",
            "毎日",
            "毎週",
            "毎月"});
            this.ComboBoxBakHindo.Location = new System.Drawing.Point(150, 21);
            this.ComboBoxBakHindo.Name = "ComboBoxBakHindo";
            this.ComboBoxBakHindo.Size = new System.Drawing.Size(100, 20);
            this.ComboBoxBakHindo.TabIndex = 1;
            // 
            // LabelBakWk
            // 
            this.LabelBakWk.AutoSize = true;
            this.LabelBakWk.Location = new System.Drawing.Point(15, 53);
            this.LabelBakWk.Name = "LabelBakWk";
            this.LabelBakWk.Size = new System.Drawing.Size(89, 12);
            this.LabelBakWk.TabIndex = 2;
            this.LabelBakWk.Text = "曜日（毎週）";
            // 
            // ComboBoxBakWk
            // 
            this.ComboBoxBakWk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBakWk.Location = new System.Drawing.Point(150, 49);
            this.ComboBoxBakWk.Name = "ComboBoxBakWk";
            this.ComboBoxBakWk.Size = new System.Drawing.Size(100, 20);
            this.ComboBoxBakWk.TabIndex = 3;
            // 
            // LabelBakDd
            // 
            this.LabelBakDd.AutoSize = true;
            this.LabelBakDd.Location = new System.Drawing.Point(270, 53);
            this.LabelBakDd.Name = "LabelBakDd";
            this.LabelBakDd.Size = new System.Drawing.Size(77, 12);
            this.LabelBakDd.TabIndex = 4;
            this.LabelBakDd.Text = "日（毎月）";
            // 
            // ComboBoxBakDd
            // 
            this.ComboBoxBakDd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBakDd.Location = new System.Drawing.Point(361, 49);
            this.ComboBoxBakDd.Name = "ComboBoxBakDd";
            this.ComboBoxBakDd.Size = new System.Drawing.Size(80, 20);
            this.ComboBoxBakDd.TabIndex = 5;
            // 
            // LabelBakTime
            // 
            this.LabelBakTime.AutoSize = true;
            this.LabelBakTime.Location = new System.Drawing.Point(15, 81);
            this.LabelBakTime.Name = "LabelBakTime";
            this.LabelBakTime.Size = new System.Drawing.Size(29, 12);
            this.LabelBakTime.TabIndex = 6;
            this.LabelBakTime.Text = "時刻";
            // 
            // DateTimePickerBakTime
            // 
            this.DateTimePickerBakTime.CustomFormat = "HH:mm";
            this.DateTimePickerBakTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePickerBakTime.Location = new System.Drawing.Point(150, 77);
            this.DateTimePickerBakTime.Name = "DateTimePickerBakTime";
            this.DateTimePickerBakTime.ShowUpDown = true;
            this.DateTimePickerBakTime.Size = new System.Drawing.Size(100, 19);
            this.DateTimePickerBakTime.TabIndex = 7;
            // 
            // LabelBakTiming
            // 
            this.LabelBakTiming.AutoSize = true;
            this.LabelBakTiming.Location = new System.Drawing.Point(15, 109);
            this.LabelBakTiming.Name = "LabelBakTiming";
            this.LabelBakTiming.Size = new System.Drawing.Size(89, 12);
            this.LabelBakTiming.TabIndex = 8;
            this.LabelBakTiming.Text = "フォルダの分け方";
            // 
            // ComboBoxBakTiming
            // 
            this.ComboBoxBakTiming.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBakTiming.Items.AddRange(new object[] {
            "月ごと",
            "年ごと",
            "まとめて一つ",
            "日ごと"});
            this.ComboBoxBakTiming.Location = new System.Drawing.Point(150, 105);
            this.ComboBoxBakTiming.Name = "ComboBoxBakTiming";
            this.ComboBoxBakTiming.Size = new System.Drawing.Size(100, 20);
            this.ComboBoxBakTiming.TabIndex = 9;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(251, 462);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(101, 27);
            this.ButtonOK.TabIndex = 3;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(367, 462);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(101, 27);
            this.ButtonCancel.TabIndex = 4;
            this.ButtonCancel.Text = "キャンセル";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // VariousSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(480, 501);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.GroupBoxAutoBackup);
            this.Controls.Add(this.GroupBoxAlwaysDownload);
            this.Controls.Add(this.GroupBoxAutoDelete);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VariousSettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "各種設定";
            this.Load += new System.EventHandler(this.VariousSettingsForm_Load);
            this.GroupBoxAutoDelete.ResumeLayout(false);
            this.GroupBoxAutoDelete.PerformLayout();
            this.GroupBoxAlwaysDownload.ResumeLayout(false);
            this.GroupBoxAlwaysDownload.PerformLayout();
            this.GroupBoxAutoBackup.ResumeLayout(false);
            this.GroupBoxAutoBackup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox GroupBoxAutoDelete;
        private System.Windows.Forms.Label LabelAnsweringMachineBox;
        private System.Windows.Forms.ListView ListViewAnsweringMachineBox;
        private System.Windows.Forms.ColumnHeader ColumnHeaderAnsCheck;
        private System.Windows.Forms.ColumnHeader ColumnHeaderAnsBox;
        private System.Windows.Forms.Label LabelExtensionBox;
        private System.Windows.Forms.ListView ListViewExtensionBox;
        private System.Windows.Forms.ColumnHeader ColumnHeaderExtCheck;
        private System.Windows.Forms.ColumnHeader ColumnHeaderExtBox;
        private System.Windows.Forms.GroupBox GroupBoxAlwaysDownload;
        private System.Windows.Forms.CheckBox CheckBoxAlwaysDownload;
        private System.Windows.Forms.Label LabelUpperLimit;
        private System.Windows.Forms.ComboBox ComboBoxUpperLimit;
        private System.Windows.Forms.Label LabelAlwaysDownloadFolder;
        private System.Windows.Forms.TextBox TextBoxAlwaysDownloadFolder;
        private System.Windows.Forms.Button ButtonAlwaysDownloadFolder;
        private System.Windows.Forms.GroupBox GroupBoxAutoBackup;
        private System.Windows.Forms.Label LabelBakHindo;
        private System.Windows.Forms.ComboBox ComboBoxBakHindo;
        private System.Windows.Forms.Label LabelBakWk;
        private System.Windows.Forms.ComboBox ComboBoxBakWk;
        private System.Windows.Forms.Label LabelBakDd;
        private System.Windows.Forms.ComboBox ComboBoxBakDd;
        private System.Windows.Forms.Label LabelBakTime;
        private System.Windows.Forms.DateTimePicker DateTimePickerBakTime;
        private System.Windows.Forms.Label LabelBakTiming;
        private System.Windows.Forms.ComboBox ComboBoxBakTiming;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialogAlwaysDownload;
    }
}
