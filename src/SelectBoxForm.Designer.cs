namespace VMMAP;

partial class SelectBoxForm
{
	/// <summary>
	/// 必要なデザイナー変数です。
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// 使用中のリソースをすべてクリーンアップします。
	/// </summary>
	/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
		this.LabelGuidance = new System.Windows.Forms.Label();
		this.GroupBoxSelectBox = new System.Windows.Forms.GroupBox();
		this.ButtonExtensionBoxDeselectAll = new System.Windows.Forms.Button();
		this.ButtonExtensionBoxSelectAll = new System.Windows.Forms.Button();
		this.ListViewExtensionBox = new System.Windows.Forms.ListView();
		this.LabelExtensionBox = new System.Windows.Forms.Label();
		this.ButtonAnsweringMachineBoxDeselectAll = new System.Windows.Forms.Button();
		this.ButtonAnsweringMachineBoxSelectAll = new System.Windows.Forms.Button();
		this.ListViewAnsweringMachineBox = new System.Windows.Forms.ListView();
		this.LabelAnsweringMachineBox = new System.Windows.Forms.Label();
		this.ButtonRecordingInfoAndVoiceMessage = new System.Windows.Forms.Button();
		this.ButtonRecordingInformationOnly = new System.Windows.Forms.Button();
		this.ButtonCancel = new System.Windows.Forms.Button();
		this.GroupBoxSelectBox.SuspendLayout();
		this.SuspendLayout();
		// 
		// LabelGuidance
		// 
		this.LabelGuidance.Location = new System.Drawing.Point(23, 18);
		this.LabelGuidance.Name = "LabelGuidance";
		this.LabelGuidance.Size = new System.Drawing.Size(446, 18);
		this.LabelGuidance.TabIndex = 2;
		this.LabelGuidance.Text = "ダウンロードするBOXを選択して、ダウンロードしてください。";
		this.LabelGuidance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// GroupBoxSelectBox
		// 
		this.GroupBoxSelectBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		this.GroupBoxSelectBox.Controls.Add(this.ButtonExtensionBoxDeselectAll);
		this.GroupBoxSelectBox.Controls.Add(this.ButtonExtensionBoxSelectAll);
		this.GroupBoxSelectBox.Controls.Add(this.ListViewExtensionBox);
		this.GroupBoxSelectBox.Controls.Add(this.LabelExtensionBox);
		this.GroupBoxSelectBox.Controls.Add(this.ButtonAnsweringMachineBoxDeselectAll);
		this.GroupBoxSelectBox.Controls.Add(this.ButtonAnsweringMachineBoxSelectAll);
		this.GroupBoxSelectBox.Controls.Add(this.ListViewAnsweringMachineBox);
		this.GroupBoxSelectBox.Controls.Add(this.LabelAnsweringMachineBox);
		this.GroupBoxSelectBox.Location = new System.Drawing.Point(24, 39);
		this.GroupBoxSelectBox.Name = "GroupBoxSelectBox";
		this.GroupBoxSelectBox.Size = new System.Drawing.Size(436, 366);
		this.GroupBoxSelectBox.TabIndex = 3;
		this.GroupBoxSelectBox.TabStop = false;
		this.GroupBoxSelectBox.Text = "ボックス選択";
		// 
		// ButtonExtensionBoxDeselectAll
		// 
		this.ButtonExtensionBoxDeselectAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.ButtonExtensionBoxDeselectAll.Location = new System.Drawing.Point(258, 333);
		this.ButtonExtensionBoxDeselectAll.Name = "ButtonExtensionBoxDeselectAll";
		this.ButtonExtensionBoxDeselectAll.Size = new System.Drawing.Size(114, 27);
		this.ButtonExtensionBoxDeselectAll.TabIndex = 36;
		this.ButtonExtensionBoxDeselectAll.Text = "すべて解除";
		this.ButtonExtensionBoxDeselectAll.UseVisualStyleBackColor = true;
		// 
		// ButtonExtensionBoxSelectAll
		// 
		this.ButtonExtensionBoxSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.ButtonExtensionBoxSelectAll.Location = new System.Drawing.Point(258, 300);
		this.ButtonExtensionBoxSelectAll.Name = "ButtonExtensionBoxSelectAll";
		this.ButtonExtensionBoxSelectAll.Size = new System.Drawing.Size(114, 27);
		this.ButtonExtensionBoxSelectAll.TabIndex = 35;
		this.ButtonExtensionBoxSelectAll.Text = "すべて選択";
		this.ButtonExtensionBoxSelectAll.UseVisualStyleBackColor = true;
		// 
		// ListViewExtensionBox
		// 
		this.ListViewExtensionBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
		this.ListViewExtensionBox.Location = new System.Drawing.Point(230, 41);
		this.ListViewExtensionBox.Name = "ListViewExtensionBox";
		this.ListViewExtensionBox.Size = new System.Drawing.Size(170, 253);
		this.ListViewExtensionBox.TabIndex = 34;
		this.ListViewExtensionBox.UseCompatibleStateImageBehavior = false;
		this.ListViewExtensionBox.View = System.Windows.Forms.View.Details;
		this.ListViewExtensionBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListView_ItemCheck);
		this.ListViewExtensionBox.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ListView_ItemSelectionChanged);
		this.ListViewExtensionBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseDown);
		// 
		// LabelExtensionBox
		// 
		this.LabelExtensionBox.Location = new System.Drawing.Point(230, 20);
		this.LabelExtensionBox.Name = "LabelExtensionBox";
		this.LabelExtensionBox.Size = new System.Drawing.Size(170, 18);
		this.LabelExtensionBox.TabIndex = 33;
		this.LabelExtensionBox.Text = "内線BOX";
		this.LabelExtensionBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// ButtonAnsweringMachineBoxDeselectAll
		// 
		this.ButtonAnsweringMachineBoxDeselectAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.ButtonAnsweringMachineBoxDeselectAll.Location = new System.Drawing.Point(64, 333);
		this.ButtonAnsweringMachineBoxDeselectAll.Name = "ButtonAnsweringMachineBoxDeselectAll";
		this.ButtonAnsweringMachineBoxDeselectAll.Size = new System.Drawing.Size(114, 27);
		this.ButtonAnsweringMachineBoxDeselectAll.TabIndex = 32;
		this.ButtonAnsweringMachineBoxDeselectAll.Text = "すべて解除";
		this.ButtonAnsweringMachineBoxDeselectAll.UseVisualStyleBackColor = true;
		// 
		// ButtonAnsweringMachineBoxSelectAll
		// 
		this.ButtonAnsweringMachineBoxSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.ButtonAnsweringMachineBoxSelectAll.Location = new System.Drawing.Point(64, 300);
		this.ButtonAnsweringMachineBoxSelectAll.Name = "ButtonAnsweringMachineBoxSelectAll";
		this.ButtonAnsweringMachineBoxSelectAll.Size = new System.Drawing.Size(114, 27);
		this.ButtonAnsweringMachineBoxSelectAll.TabIndex = 31;
		this.ButtonAnsweringMachineBoxSelectAll.Text = "すべて選択";
		this.ButtonAnsweringMachineBoxSelectAll.UseVisualStyleBackColor = true;
		// 
		// ListViewAnsweringMachineBox
		// 
		this.ListViewAnsweringMachineBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
		this.ListViewAnsweringMachineBox.Location = new System.Drawing.Point(36, 41);
		this.ListViewAnsweringMachineBox.Name = "ListViewAnsweringMachineBox";
		this.ListViewAnsweringMachineBox.Size = new System.Drawing.Size(170, 253);
		this.ListViewAnsweringMachineBox.TabIndex = 4;
		this.ListViewAnsweringMachineBox.UseCompatibleStateImageBehavior = false;
		this.ListViewAnsweringMachineBox.View = System.Windows.Forms.View.Details;
		this.ListViewAnsweringMachineBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListView_ItemCheck);
		this.ListViewAnsweringMachineBox.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ListView_ItemSelectionChanged);
		this.ListViewAnsweringMachineBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseDown);
		// 
		// LabelAnsweringMachineBox
		// 
		this.LabelAnsweringMachineBox.Location = new System.Drawing.Point(36, 20);
		this.LabelAnsweringMachineBox.Name = "LabelAnsweringMachineBox";
		this.LabelAnsweringMachineBox.Size = new System.Drawing.Size(170, 18);
		this.LabelAnsweringMachineBox.TabIndex = 3;
		this.LabelAnsweringMachineBox.Text = "留守録BOX";
		this.LabelAnsweringMachineBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// ButtonRecordingInfoAndVoiceMessage
		// 
		this.ButtonRecordingInfoAndVoiceMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.ButtonRecordingInfoAndVoiceMessage.Location = new System.Drawing.Point(23, 422);
		this.ButtonRecordingInfoAndVoiceMessage.Name = "ButtonRecordingInfoAndVoiceMessage";
		this.ButtonRecordingInfoAndVoiceMessage.Size = new System.Drawing.Size(195, 27);
		this.ButtonRecordingInfoAndVoiceMessage.TabIndex = 30;
		this.ButtonRecordingInfoAndVoiceMessage.Text = "録音情報と音声メッセージ";
		this.ButtonRecordingInfoAndVoiceMessage.UseVisualStyleBackColor = true;
		this.ButtonRecordingInfoAndVoiceMessage.Click += new System.EventHandler(this.ButtonRecordingInfoAndVoiceMessage_Click);
		// 
		// ButtonRecordingInformationOnly
		// 
		this.ButtonRecordingInformationOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.ButtonRecordingInformationOnly.Location = new System.Drawing.Point(224, 422);
		this.ButtonRecordingInformationOnly.Name = "ButtonRecordingInformationOnly";
		this.ButtonRecordingInformationOnly.Size = new System.Drawing.Size(131, 27);
		this.ButtonRecordingInformationOnly.TabIndex = 31;
		this.ButtonRecordingInformationOnly.Text = "録音情報のみ";
		this.ButtonRecordingInformationOnly.UseVisualStyleBackColor = true;
		this.ButtonRecordingInformationOnly.Click += new System.EventHandler(this.ButtonRecordingInformationOnly_Click);
		// 
		// ButtonCancel
		// 
		this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.ButtonCancel.Location = new System.Drawing.Point(359, 422);
		this.ButtonCancel.Name = "ButtonCancel";
		this.ButtonCancel.Size = new System.Drawing.Size(101, 27);
		this.ButtonCancel.TabIndex = 32;
		this.ButtonCancel.Text = "キャンセル";
		this.ButtonCancel.UseVisualStyleBackColor = true;
		this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
		// 
		// SelectBoxForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.ClientSize = new System.Drawing.Size(484, 461);
		this.Controls.Add(this.ButtonCancel);
		this.Controls.Add(this.ButtonRecordingInformationOnly);
		this.Controls.Add(this.ButtonRecordingInfoAndVoiceMessage);
		this.Controls.Add(this.GroupBoxSelectBox);
		this.Controls.Add(this.LabelGuidance);
		this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SelectBoxForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "ボックス選択";
		this.Load += new System.EventHandler(this.SelectBoxForm_Load);
		this.GroupBoxSelectBox.ResumeLayout(false);
		this.ResumeLayout(false);

	}

	#endregion

	private System.Windows.Forms.Label LabelGuidance;
	private System.Windows.Forms.GroupBox GroupBoxSelectBox;
	private System.Windows.Forms.Button ButtonRecordingInfoAndVoiceMessage;
	private System.Windows.Forms.Button ButtonRecordingInformationOnly;
	private System.Windows.Forms.Button ButtonCancel;
	private System.Windows.Forms.ListView ListViewAnsweringMachineBox;
	private System.Windows.Forms.Label LabelAnsweringMachineBox;
	private System.Windows.Forms.Button ButtonAnsweringMachineBoxDeselectAll;
	private System.Windows.Forms.Button ButtonAnsweringMachineBoxSelectAll;
	private System.Windows.Forms.Button ButtonExtensionBoxDeselectAll;
	private System.Windows.Forms.Button ButtonExtensionBoxSelectAll;
	private System.Windows.Forms.ListView ListViewExtensionBox;
	private System.Windows.Forms.Label LabelExtensionBox;
}
