using System;
using System.Windows.Forms;

namespace VMMAP
{
    partial class BoxNameChangeForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.ListViewExtensionBox = new System.Windows.Forms.ListView();
            this.LabelExtensionBox = new System.Windows.Forms.Label();
            this.ListViewAnsweringMachineBox = new System.Windows.Forms.ListView();
            this.LabelAnsweringMachineBox = new System.Windows.Forms.Label();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.TextBoxFolder = new System.Windows.Forms.TextBox();
            this.textBoxExt = new System.Windows.Forms.TextBox();
            this.textBoxAns = new System.Windows.Forms.TextBox();
            this.GroupBoxSelectBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelGuidance
            // 
            this.LabelGuidance.Location = new System.Drawing.Point(23, 18);
            this.LabelGuidance.Name = "LabelGuidance";
            this.LabelGuidance.Size = new System.Drawing.Size(446, 18);
            this.LabelGuidance.TabIndex = 2;
            this.LabelGuidance.Text = "対象フォルダー";
            this.LabelGuidance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GroupBoxSelectBox
            // 
            this.GroupBoxSelectBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxSelectBox.Controls.Add(this.ListViewExtensionBox);
            this.GroupBoxSelectBox.Controls.Add(this.LabelExtensionBox);
            this.GroupBoxSelectBox.Controls.Add(this.ListViewAnsweringMachineBox);
            this.GroupBoxSelectBox.Controls.Add(this.LabelAnsweringMachineBox);
            this.GroupBoxSelectBox.Location = new System.Drawing.Point(24, 76);
            this.GroupBoxSelectBox.Name = "GroupBoxSelectBox";
            this.GroupBoxSelectBox.Size = new System.Drawing.Size(436, 329);
            this.GroupBoxSelectBox.TabIndex = 3;
            this.GroupBoxSelectBox.TabStop = false;
            this.GroupBoxSelectBox.Text = "BOX名編集";
            // 
            // ListViewExtensionBox
            // 
            this.ListViewExtensionBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.ListViewExtensionBox.Location = new System.Drawing.Point(230, 41);
            this.ListViewExtensionBox.Name = "ListViewExtensionBox";
            this.ListViewExtensionBox.Size = new System.Drawing.Size(170, 258);
            this.ListViewExtensionBox.TabIndex = 34;
            this.ListViewExtensionBox.UseCompatibleStateImageBehavior = false;
            this.ListViewExtensionBox.View = System.Windows.Forms.View.Details;
            this.ListViewExtensionBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListViewExtensionBox_ItemCheck);
            this.ListViewExtensionBox.Click += new System.EventHandler(this.ListViewExtensionBox_Click);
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
            // ListViewAnsweringMachineBox
            // 
            this.ListViewAnsweringMachineBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.ListViewAnsweringMachineBox.Location = new System.Drawing.Point(36, 41);
            this.ListViewAnsweringMachineBox.Name = "ListViewAnsweringMachineBox";
            this.ListViewAnsweringMachineBox.Size = new System.Drawing.Size(170, 258);
            this.ListViewAnsweringMachineBox.TabIndex = 4;
            this.ListViewAnsweringMachineBox.UseCompatibleStateImageBehavior = false;
            this.ListViewAnsweringMachineBox.View = System.Windows.Forms.View.Details;
            this.ListViewAnsweringMachineBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListViewAnsweringMachineBox_ItemCheck);
            this.ListViewAnsweringMachineBox.Click += new System.EventHandler(this.ListViewAnsweringMachineBox_Click);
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
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonOK.Location = new System.Drawing.Point(254, 422);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(101, 27);
            this.ButtonOK.TabIndex = 31;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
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
            // TextBoxFolder
            // 
            this.TextBoxFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxFolder.Location = new System.Drawing.Point(23, 39);
            this.TextBoxFolder.Name = "TextBoxFolder";
            this.TextBoxFolder.ReadOnly = true;
            this.TextBoxFolder.Size = new System.Drawing.Size(437, 19);
            this.TextBoxFolder.TabIndex = 33;
            // 
            // textBoxExt
            // 
            this.textBoxExt.Location = new System.Drawing.Point(106, -4);
            this.textBoxExt.MaxLength = 20;
            this.textBoxExt.Name = "textBoxExt";
            this.textBoxExt.Size = new System.Drawing.Size(100, 19);
            this.textBoxExt.TabIndex = 40;
            this.textBoxExt.Visible = false;
            this.textBoxExt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxExt_KeyPress);
            this.textBoxExt.Leave += new System.EventHandler(this.textBoxExt_Leave);
            // 
            // textBoxAns
            // 
            this.textBoxAns.Location = new System.Drawing.Point(0, -4);
            this.textBoxAns.MaxLength = 20;
            this.textBoxAns.Name = "textBoxAns";
            this.textBoxAns.Size = new System.Drawing.Size(100, 19);
            this.textBoxAns.TabIndex = 39;
            this.textBoxAns.Visible = false;
            this.textBoxAns.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAns_KeyPress);
            this.textBoxAns.Leave += new System.EventHandler(this.textBoxAns_Leave);
            // 
            // BoxNameChangeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(484, 461);
            this.Controls.Add(this.textBoxExt);
            this.Controls.Add(this.textBoxAns);
            this.Controls.Add(this.TextBoxFolder);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.GroupBoxSelectBox);
            this.Controls.Add(this.LabelGuidance);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BoxNameChangeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BOX名編集";
            this.Load += new System.EventHandler(this.BoxNameChangeForm_Load);
            this.GroupBoxSelectBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LabelGuidance;
        private System.Windows.Forms.GroupBox GroupBoxSelectBox;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;
        private ListView ListViewAnsweringMachineBox;
        private Label LabelAnsweringMachineBox;
        private ListView ListViewExtensionBox;
        private Label LabelExtensionBox;
        private TextBox TextBoxFolder;
        private TextBox textBoxExt;
        private TextBox textBoxAns;
    }
}
