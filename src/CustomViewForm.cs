/*
 * Dialog that lets the user tick which boxes a numbered custom view shows, in two checkbox list
 * views side by side. The constructor builds the controls, sets the title from CustomViewId and
 * creates a CustomViewFormPresenter, whose own constructor calls Update with an empty model. On
 * Load, Initialize clears both lists, adds their columns, wires the select-all and deselect-all
 * buttons and asks the presenter to fill the model, which comes back through Update. After an OK
 * close, callers read the ticked folder names through GetAnsStringList and GetExtStringList. The
 * mouse, check and selection handlers keep double-clicks from changing ticks and keep rows from
 * staying selected.
 */
using System.ComponentModel;
using VMMAP.Library;
using VMMAP.Properties;

namespace VMMAP
{
    public class CustomViewForm : Form
    {
        private CustomViewFormPresenter presenter;
        public event EventHandler? dataChanged;
        /// <summary>
        /// Custom view number shown in the title. The presenter uses it to read entry CustomViewId
        /// - 1 of the disp settings, so 1 means the first view.
        /// </summary>
        public int CustomViewId { get; set; }

        /// <summary>
        /// Set by ListView_MouseDown when a double-click lands on a row, and consumed by the next
        /// ItemCheck.
        /// </summary>
        private bool doubleClickFlag = false;

        #region メンバ
        private IContainer? components;
        private Label LabelGuidance;
        private GroupBox GroupBoxSelectBox;
        private Button ButtonOK;
        private Button ButtonCancel;
        private ListView ListViewAnsweringMachineBox;
        private Label LabelAnsweringMachineBox;
        private Button ButtonAnsweringMachineBoxDeselectAll;
        private Button ButtonAnsweringMachineBoxSelectAll;
        private Button ButtonExtensionBoxDeselectAll;
        private Button ButtonExtensionBoxSelectAll;
        private ListView ListViewExtensionBox;
        private Label LabelExtensionBox;
        #endregion
        public CustomViewForm(int viewId)
        {
            this.InitializeComponent();
            CustomViewId = viewId;
            // Replaces the fixed title set in InitializeComponent; for example, an id of 2 gives
            // CustomView + "2" + CustomViewEdit.
            this.Text = ResourceString.CustomView + CustomViewId.ToString() + ResourceString.CustomViewEdit;
            // Has to come after InitializeComponent, because the presenter's constructor calls
            // Update, which adds items to both list views.
            presenter = new CustomViewFormPresenter(this, new CustomViewFormModel());
        }

        /// <summary>
        /// Fills the lists before raising dataChanged, so any subscriber sees populated rows; the
        /// presenter's subscribed handler does nothing.
        /// </summary>
        private void CustomViewForm_Load(object? sender, EventArgs e)
        {
            this.Initialize();
            if (dataChanged != null)
            {
                dataChanged(sender, e);
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
        /// </summary>
        private void ButtonOK_Click(object? sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closing a modal form this way makes ShowDialog return Cancel.
        /// </summary>
        private void ButtonCancel_Click(object? sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shared by both select-all buttons; the sender tells which list to tick.
        /// </summary>
        private void ButtonSelectAll_Click(object? sender, EventArgs e)
        {
            if (sender != null)
            {
                this.SelectAllBox((Button)sender);
            }
        }

        private void ButtonDeselectAll_Click(object? sender, EventArgs e)
        {
            if (sender != null)
            {
                this.DeselectAllBox((Button)sender);
            }
        }

        /// <summary>
        /// Runs once from Load; a second run would add the columns and the button handlers again.
        /// </summary>
        private void Initialize()
        {
            this.InitializeListView(ref ListViewAnsweringMachineBox);
            this.InitializeListView(ref ListViewExtensionBox);
            this.ButtonAnsweringMachineBoxSelectAll.Click += ButtonSelectAll_Click;
            this.ButtonExtensionBoxSelectAll.Click += ButtonSelectAll_Click;
            this.ButtonAnsweringMachineBoxDeselectAll.Click += ButtonDeselectAll_Click;
            this.ButtonExtensionBoxDeselectAll.Click += ButtonDeselectAll_Click;
            this.presenter.SetInitialValue();
        }
        /// <summary>
        /// The first column, 50 pixels wide, holds the checkbox and an empty text. The second holds
        /// the folder name that the presenter stores in SubItems[1].
        /// </summary>
        private void InitializeListView(ref ListView listV)
        {
            listV.Items.Clear();
            listV.View = View.Details;
            listV.CheckBoxes = true;
            listV.Columns.Add("選択", 50, HorizontalAlignment.Center);
            listV.Columns.Add("BOX番号", 90, HorizontalAlignment.Center);
        }

        /// <summary>
        /// Buttons are matched by Name against the two select-all buttons; any other button does
        /// nothing.
        /// </summary>
        private void SelectAllBox(Button btn)
        {
            if (btn.Name == ButtonAnsweringMachineBoxSelectAll.Name)
            {
                SetCheckBoxValue(ref this.ListViewAnsweringMachineBox, true);
            }
            else if (btn.Name == ButtonExtensionBoxSelectAll.Name)
            {
                SetCheckBoxValue(ref this.ListViewExtensionBox, true);
            }
        }
        private void DeselectAllBox(Button btn)
        {
            if (btn.Name == ButtonAnsweringMachineBoxDeselectAll.Name)
            {
                SetCheckBoxValue(ref this.ListViewAnsweringMachineBox, false);
            }
            else if (btn.Name == ButtonExtensionBoxDeselectAll.Name)
            {
                SetCheckBoxValue(ref this.ListViewExtensionBox, false);
            }
        }

        private void SetCheckBoxValue(ref ListView listV, bool value)
        {
            foreach (var item in listV.Items)
            {
                if (item != null)
                {
                    ((ListViewItem)item).Checked = value;
                }
            }
        }

        /// <summary>
        /// Appends the model's items without clearing first, so each call adds rows. The
        /// constructor's call adds nothing because the model starts empty; the rows come from the
        /// call at the end of SetInitialValue.
        /// </summary>
        public void Update(CustomViewFormModel model)
        {
            foreach (ListViewItem item in model.itemAns)
            {
                ListViewAnsweringMachineBox.Items.Add(item);
            }
            foreach (ListViewItem item in model.itemExt)
            {
                ListViewExtensionBox.Items.Add(item);
            }
        }

        /// <summary>
        /// Returns the folder names (SubItems[1]) of the ticked rows in list order, or an empty
        /// list when nothing is ticked. For example, rows 101, 102 and 103 with only 102 ticked
        /// give ["102"].
        /// </summary>
        public List<string> GetAnsStringList()
        {
            List<string> ansNames = new List<string>();
            foreach (ListViewItem item in ListViewAnsweringMachineBox.CheckedItems)
            {
                ansNames.Add(item.SubItems[1].Text);
            }

            return ansNames;
        }

        public List<string> GetExtStringList()
        {
            List<string> extNames = new List<string>();
            foreach (ListViewItem item in ListViewExtensionBox.CheckedItems)
            {
                extNames.Add(item.SubItems[1].Text);
            }

            return extNames;
        }

        private void ListView_MouseDown(object? sender, MouseEventArgs e)
        {
            // Clicks of 2 or more on a row mark a double click, which the ListView would otherwise
            // also treat as a check toggle; on empty space nothing toggles, so no flag is set.
            if (2 <= e.Clicks && ((ListView)sender).GetItemAt(e.X, e.Y) != null)
            {
                this.doubleClickFlag = true;
            }
            else
            {
                this.doubleClickFlag = false;
            }
        }

        /// <summary>
        /// Cancels the toggle a double-click on a row would cause by setting the new value back to
        /// the current one. It then clears the flag, so only that one change is blocked.
        /// </summary>
        private void ListView_ItemCheck(object? sender, ItemCheckEventArgs e)
        {
            if (this.doubleClickFlag)
            {
                e.NewValue = e.CurrentValue;
                this.doubleClickFlag = false;
            }
        }

        /// <summary>
        /// Drops any selection at once, so rows never stay highlighted and only the checkboxes mark
        /// a choice.
        /// </summary>
        private void ListView_ItemSelectionChanged(object? sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                e.Item.Selected = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Both list views share the same ItemCheck, ItemSelectionChanged and
        /// MouseDown handlers, and the title set here is replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            LabelGuidance = new System.Windows.Forms.Label();
            GroupBoxSelectBox = new System.Windows.Forms.GroupBox();
            ButtonExtensionBoxDeselectAll = new System.Windows.Forms.Button();
            ButtonExtensionBoxSelectAll = new System.Windows.Forms.Button();
            ListViewExtensionBox = new System.Windows.Forms.ListView();
            LabelExtensionBox = new System.Windows.Forms.Label();
            ButtonAnsweringMachineBoxDeselectAll = new System.Windows.Forms.Button();
            ButtonAnsweringMachineBoxSelectAll = new System.Windows.Forms.Button();
            ListViewAnsweringMachineBox = new System.Windows.Forms.ListView();
            LabelAnsweringMachineBox = new System.Windows.Forms.Label();
            ButtonOK = new System.Windows.Forms.Button();
            ButtonCancel = new System.Windows.Forms.Button();
            GroupBoxSelectBox.SuspendLayout();
            SuspendLayout();
            LabelGuidance.Location = new System.Drawing.Point(23, 18);
            LabelGuidance.Name = "LabelGuidance";
            LabelGuidance.Size = new System.Drawing.Size(446, 18);
            LabelGuidance.TabIndex = 2;
            LabelGuidance.Text = "表示させたいBOXを選択してください";
            LabelGuidance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            GroupBoxSelectBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GroupBoxSelectBox.Controls.Add(this.ButtonExtensionBoxDeselectAll);
            GroupBoxSelectBox.Controls.Add(this.ButtonExtensionBoxSelectAll);
            GroupBoxSelectBox.Controls.Add(this.ListViewExtensionBox);
            GroupBoxSelectBox.Controls.Add(this.LabelExtensionBox);
            GroupBoxSelectBox.Controls.Add(this.ButtonAnsweringMachineBoxDeselectAll);
            GroupBoxSelectBox.Controls.Add(this.ButtonAnsweringMachineBoxSelectAll);
            GroupBoxSelectBox.Controls.Add(this.ListViewAnsweringMachineBox);
            GroupBoxSelectBox.Controls.Add(this.LabelAnsweringMachineBox);
            GroupBoxSelectBox.Location = new System.Drawing.Point(24, 39);
            GroupBoxSelectBox.Name = "GroupBoxSelectBox";
            GroupBoxSelectBox.Size = new System.Drawing.Size(436, 366);
            GroupBoxSelectBox.TabIndex = 3;
            GroupBoxSelectBox.TabStop = false;
            GroupBoxSelectBox.Text = "ボックス選択";
            ButtonExtensionBoxDeselectAll.Anchor = AnchorStyles.Bottom;
            ButtonExtensionBoxDeselectAll.Location = new System.Drawing.Point(258, 333);
            ButtonExtensionBoxDeselectAll.Name = "ButtonExtensionBoxDeselectAll";
            ButtonExtensionBoxDeselectAll.Size = new System.Drawing.Size(114, 27);
            ButtonExtensionBoxDeselectAll.TabIndex = 36;
            ButtonExtensionBoxDeselectAll.Text = "すべて解除";
            ButtonExtensionBoxDeselectAll.UseVisualStyleBackColor = true;
            ButtonExtensionBoxSelectAll.Anchor = AnchorStyles.Bottom;
            ButtonExtensionBoxSelectAll.Location = new System.Drawing.Point(258, 300);
            ButtonExtensionBoxSelectAll.Name = "ButtonExtensionBoxSelectAll";
            ButtonExtensionBoxSelectAll.Size = new System.Drawing.Size(114, 27);
            ButtonExtensionBoxSelectAll.TabIndex = 35;
            ButtonExtensionBoxSelectAll.Text = "すべて選択";
            ButtonExtensionBoxSelectAll.UseVisualStyleBackColor = true;
            ListViewExtensionBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            ListViewExtensionBox.Location = new System.Drawing.Point(230, 41);
            ListViewExtensionBox.Name = "ListViewExtensionBox";
            ListViewExtensionBox.Size = new System.Drawing.Size(170, 253);
            ListViewExtensionBox.TabIndex = 34;
            ListViewExtensionBox.UseCompatibleStateImageBehavior = false;
            ListViewExtensionBox.View = System.Windows.Forms.View.Details;
            ListViewExtensionBox.ItemCheck += new ItemCheckEventHandler(ListView_ItemCheck);
            ListViewExtensionBox.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(ListView_ItemSelectionChanged);
            ListViewExtensionBox.MouseDown += new System.Windows.Forms.MouseEventHandler(ListView_MouseDown);
            LabelExtensionBox.Location = new System.Drawing.Point(230, 20);
            LabelExtensionBox.Name = "LabelExtensionBox";
            LabelExtensionBox.Size = new System.Drawing.Size(170, 18);
            LabelExtensionBox.TabIndex = 33;
            LabelExtensionBox.Text = "内線BOX";
            LabelExtensionBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ButtonAnsweringMachineBoxDeselectAll.Anchor = AnchorStyles.Bottom;
            ButtonAnsweringMachineBoxDeselectAll.Location = new System.Drawing.Point(64, 333);
            ButtonAnsweringMachineBoxDeselectAll.Name = "ButtonAnsweringMachineBoxDeselectAll";
            ButtonAnsweringMachineBoxDeselectAll.Size = new System.Drawing.Size(114, 27);
            ButtonAnsweringMachineBoxDeselectAll.TabIndex = 32;
            ButtonAnsweringMachineBoxDeselectAll.Text = "すべて解除";
            ButtonAnsweringMachineBoxDeselectAll.UseVisualStyleBackColor = true;
            ButtonAnsweringMachineBoxSelectAll.Anchor = AnchorStyles.Bottom;
            ButtonAnsweringMachineBoxSelectAll.Location = new System.Drawing.Point(64, 300);
            ButtonAnsweringMachineBoxSelectAll.Name = "ButtonAnsweringMachineBoxSelectAll";
            ButtonAnsweringMachineBoxSelectAll.Size = new System.Drawing.Size(114, 27);
            ButtonAnsweringMachineBoxSelectAll.TabIndex = 31;
            ButtonAnsweringMachineBoxSelectAll.Text = "すべて選択";
            ButtonAnsweringMachineBoxSelectAll.UseVisualStyleBackColor = true;
            ListViewAnsweringMachineBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            ListViewAnsweringMachineBox.Location = new System.Drawing.Point(36, 41);
            ListViewAnsweringMachineBox.Name = "ListViewAnsweringMachineBox";
            ListViewAnsweringMachineBox.Size = new System.Drawing.Size(170, 253);
            ListViewAnsweringMachineBox.TabIndex = 4;
            ListViewAnsweringMachineBox.UseCompatibleStateImageBehavior = false;
            ListViewAnsweringMachineBox.View = System.Windows.Forms.View.Details;
            ListViewAnsweringMachineBox.ItemCheck += new ItemCheckEventHandler(ListView_ItemCheck);
            ListViewAnsweringMachineBox.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(ListView_ItemSelectionChanged);
            ListViewAnsweringMachineBox.MouseDown += new System.Windows.Forms.MouseEventHandler(ListView_MouseDown);
            LabelAnsweringMachineBox.Location = new System.Drawing.Point(36, 20);
            LabelAnsweringMachineBox.Name = "LabelAnsweringMachineBox";
            LabelAnsweringMachineBox.Size = new System.Drawing.Size(170, 18);
            LabelAnsweringMachineBox.TabIndex = 3;
            LabelAnsweringMachineBox.Text = "留守録BOX";
            LabelAnsweringMachineBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ButtonOK.Location = new System.Drawing.Point(254, 422);
            ButtonOK.Name = "ButtonOK";
            ButtonOK.Size = new System.Drawing.Size(101, 27);
            ButtonOK.TabIndex = 31;
            ButtonOK.Text = "OK";
            ButtonOK.UseVisualStyleBackColor = true;
            ButtonOK.Click += new System.EventHandler(ButtonOK_Click);
            ButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ButtonCancel.Location = new System.Drawing.Point(359, 422);
            ButtonCancel.Name = "ButtonCancel";
            ButtonCancel.Size = new System.Drawing.Size(101, 27);
            ButtonCancel.TabIndex = 32;
            ButtonCancel.Text = "キャンセル";
            ButtonCancel.UseVisualStyleBackColor = true;
            ButtonCancel.Click += new System.EventHandler(ButtonCancel_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(484, 461);
            Controls.Add(ButtonCancel);
            Controls.Add(ButtonOK);
            Controls.Add(GroupBoxSelectBox);
            Controls.Add(LabelGuidance);
            Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Margin = new Padding(3, 2, 3, 2);
            MaximizeBox = false;
            MinimizeBox = false;
            base.Name = "CustomViewForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "カスタムビュー1の編集";
            base.Load += new System.EventHandler(CustomViewForm_Load);
            GroupBoxSelectBox.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
