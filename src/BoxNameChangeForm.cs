/*
 * Lets the user retype the name column of two list views of boxes, then applies those names as
 * folder moves under the shown folder's "rusuroku" and "naisen" subfolders. Load builds the
 * columns, asks the presenter for the initial values (rows arrive through Update) and parents the
 * two hidden text boxes to the list views. That lets a click on a name cell lay a text box over
 * the cell, and Leave writes the text back. OK copies the rows and validates them with
 * CheckEditBoxName. After the user confirms, it starts EditBoxName on a pool thread and polls
 * IsRunning, EditTotalCount and EditCurrentCount to drive a progress form.
 */
using VMMAP.Models;
using VMMAP.Library;
using VMMAP.Properties;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Threading.Tasks;
using System.IO;

namespace VMMAP
{
    public partial class BoxNameChangeForm : Form
    {
        /// <summary>
        /// Built in the constructor with a fresh model; Initialize calls it after the columns
        /// exist.
        /// </summary>
        private BoxNameChangeFormPresenter presenter;

        // 編集用ListView内での親の行、１回目のクリック箇所⇒ListView内の何行目に表示されているか
        private ListViewItem CurrentRow;

        // 編集用ListView内での親の列、２回目のクリック箇所⇒ListView内の何列に表示されているか
        private ListViewItem.ListViewSubItem CurrentColumn;

        /// <summary>
        /// -1 while no row is chosen for editing; otherwise the row's position in its own ListView.
        /// </summary>
        private int CurrentRowIndex
        {
            get { return (CurrentRow != null ? CurrentRow.Index : -1); }
        }

        /// <summary>
        /// Position of CurrentColumn among its row's subitems, or -1 when either is unset;
        /// ListBoxClick opens the editor only when this is 1, the name column.
        /// </summary>
        private int CurrentColumnIndex
        {
            get { return (CurrentColumn != null && CurrentRow != null ? CurrentRow.SubItems.IndexOf(CurrentColumn) : -1); }
        }

        /// <summary>
        /// Set at the start of RunEditBoxName to the number of rows in both lists; the polling loop
        /// in ButtonOK_Click uses it as the progress maximum.
        /// </summary>
        public int EditTotalCount { get; set; }

        /// <summary>
        /// Rows finished so far; after the worker stops, ButtonOK_Click compares it with
        /// EditTotalCount to tell a full rename from an interrupted one.
        /// </summary>
        public int EditCurrentCount { get; set; }

        /// <summary>
        /// EditBoxName sets it true before the worker starts, and the finally block in
        /// ExecuteTaskEditBoxName clears it; ButtonOK_Click loops while it is true.
        /// </summary>
        public bool IsRunning { get; set; }

        // The download folder, read from TextBoxFolder on the UI thread before the rename runs on a
        // pool thread.
        private string EditFolder;

        /// <summary>
        /// Raised once from Load after the lists are initialized, passing Load's own sender and
        /// arguments; nothing is raised when no handler is attached.
        /// </summary>
        public event EventHandler dataChanged;//イベントハンドラを登録

        /// <summary>
        /// The presenter is created after InitializeComponent, so the controls exist before it
        /// receives the form.
        /// </summary>
        public BoxNameChangeForm()
        {
            InitializeComponent();

            presenter = new BoxNameChangeFormPresenter(this, new BoxNameChangeFormModel());
        }

        private void BoxNameChangeForm_Load(object sender, EventArgs e)
        {
            Initialize();
            if (dataChanged != null)
            {
                dataChanged(sender, e);
            }

            // Each edit box becomes a child of its list view, so its Bounds are in list view
            // client coordinates. ListBoxClick copies subitem bounds into it, and those are in the
            // same coordinates.
            textBoxAns.BorderStyle = BorderStyle.FixedSingle;
            textBoxAns.Visible = false;
            textBoxAns.Parent = ListViewAnsweringMachineBox;

            textBoxExt.BorderStyle = BorderStyle.FixedSingle;
            textBoxExt.Visible = false;
            textBoxExt.Parent = ListViewExtensionBox;

            // CheckEditBoxName and EditBoxName build every old and new path from this text.
            TextBoxFolder.Text = CommonData.Instance.CurrentFolder;
        }

        /// <summary>
        /// Order matters: the rows are copied, validated and confirmed, then renamed while this
        /// method pumps messages so the progress form keeps updating.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // Snapshot of the row references, in display order, handed to both the check and the
            // rename.
            List<ListViewItem> ansRows = new List<ListViewItem>();
            List<ListViewItem> extRows = new List<ListViewItem>();
            foreach (ListViewItem item in ListViewAnsweringMachineBox.Items)
            {
                ansRows.Add(item);
            }
            foreach (ListViewItem item in ListViewExtensionBox.Items)
            {
                extRows.Add(item);
            }

            // One failed rule anywhere rejects the whole edit; nothing has been moved at this
            // point.
            if (!CheckEditBoxName(ansRows, extRows))
            {
                MessageBox.Show(VMMAP.Properties.ResourceString.BoxNameChange_InputError,
                    VMMAP.Properties.ResourceString.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Answering No sets DialogResult to Cancel, which closes the dialog when it was shown
            // with ShowDialog, without renaming anything.
            if (MessageBox.Show(VMMAP.Properties.ResourceString.BoxNameChange_ConfirmMsg,
                VMMAP.Properties.ResourceString.BoxNameChange_ConfirmTitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            // The progress form is shown modeless, with this dialog as owner, because the loop
            // below must keep running on the UI thread.
            var progressBar = new ProgressBarForm(
                ProgressBarFormPresenter.DisplayType.Normal,
                VMMAP.Properties.ResourceString.EditBoxName_PrgTitle,
                VMMAP.Properties.ResourceString.EditBoxName_PrgMsg,
                false);

            progressBar.StartPosition = FormStartPosition.CenterParent;
            progressBar.Show(this);

            // Returns at once, with IsRunning already true, so the loop below cannot end before
            // the worker has started.
            EditBoxName(ansRows, extRows);

            // Each pass pushes the current counters to the bar and lets DoEvents handle pending
            // messages; the loop ends when the worker's finally block clears IsRunning.
            while (IsRunning)
            {
                progressBar.presenter.SetProgressBarOnlyMaximum(EditTotalCount);
                progressBar.presenter.SetProgressBarOnlyValue(EditCurrentCount);

                Application.DoEvents();
            }

            // いろんな記事に「フォームのアクティブ化及びフォーカスの設定」系の
            // 対処方法が載ってるけど、ここで対応を不要にする参考コードを残しておく
            TopMost = true;
            TopMost = false;
            progressBar.Close();
            progressBar.Dispose();

            // A rename stopped by an error has counted fewer rows than it was given. The dialog
            // still ends with OK, so that the main form reloads the boxes renamed before the error.
            if (EditCurrentCount < EditTotalCount)
            {
                MessageBox.Show(VMMAP.Properties.ResourceString.FolderMove_Failed,
                    VMMAP.Properties.ResourceString.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show(VMMAP.Properties.ResourceString.EditBoxName_CompleteMsg,
                    VMMAP.Properties.ResourceString.EditBoxName_CompleteTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes without touching any folder; the names typed into the list views are discarded
        /// with the form.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Columns are added before the presenter runs, so the rows it supplies land in an already
        /// configured two-column view.
        /// </summary>
        private void Initialize()
        {
            InitializeListView(ref ListViewAnsweringMachineBox);
            InitializeListView(ref ListViewExtensionBox);

            presenter.SetInitialValue();
        }

        /// <summary>
        /// リストビューの列を初期化する
        /// </summary>
        private void InitializeListView(ref ListView listV)
        {
            // Only items are cleared, not columns, so each view must pass through here exactly
            // once to end up with two columns.
            listV.Items.Clear();
            listV.View = View.Details;
            listV.Columns.Add("BOX番号", 60, HorizontalAlignment.Center);
            listV.Columns.Add("BOX名", 90, HorizontalAlignment.Center);
            listV.FullRowSelect = true;
        }

        /// <summary>
        /// Appends rather than replaces. Each item's Text is the box number, and SubItems[1] holds
        /// the name that the edit, check and rename code read.
        /// </summary>
        public void Update(BoxNameChangeFormModel model)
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
        private void ListViewAnsweringMachineBox_Click(object sender, EventArgs e)
        {
            ListBoxClick(ref ListViewAnsweringMachineBox, ref textBoxAns);
        }
        private void ListViewExtensionBox_Click(object sender, EventArgs e)
        {
            ListBoxClick(ref ListViewExtensionBox, ref textBoxExt);
        }

        /// <summary>
        /// Each click first resets the edit target, so a click that misses a row or a cell leaves
        /// both CurrentRow and CurrentColumn null.
        /// </summary>
        private void ListBoxClick(ref ListView listView, ref TextBox textBox)
        {
            CurrentRow = null;
            CurrentColumn = null;

            // Click carries no coordinates, so the cursor position is taken and converted to the
            // list view's client space for the hit tests.
            Point ptClickedPoint = listView.PointToClient(System.Windows.Forms.Cursor.Position);
            ListViewItem row = listView.HitTest(ptClickedPoint).Item;
            if (row != null)
            {
                // The row is taken only when its own bounds contain the point; any other click
                // opens no editor.
                if (row.Bounds.Contains(ptClickedPoint))
                {
                    CurrentRow = row;
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }

            ListViewItem.ListViewSubItem col = CurrentRow.GetSubItemAt(ptClickedPoint.X, ptClickedPoint.Y);
            if (col != null)
            {
                if (col.Bounds.Contains(ptClickedPoint))
                {
                    CurrentColumn = col;
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }

            //BOX名以外は全て編集対象から外す。
            if (CurrentColumnIndex != 1) return;

            // The cell rectangle is clipped to the visible client area, so a partly scrolled cell
            // gets an editor no larger than what shows. It is then raised one pixel; for example,
            // a cell at Y 40 gets an editor at Y 39.
            Rectangle itemRect = CurrentColumn.Bounds;
            itemRect.Intersect(listView.ClientRectangle);
            itemRect.Y -= 1;

            textBox.Bounds = itemRect;
            // The editor starts with the cell's current text; Leave later copies its text back
            // into this same subitem.
            textBox.Text = CurrentColumn.Text;
            textBox.Visible = true;
            textBox.BringToFront();
            textBox.Focus();
        }

        private void ListViewAnsweringMachineBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ItemCheckDisable(ref ListViewAnsweringMachineBox, e);
        }

        private void ListViewExtensionBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ItemCheckDisable(ref ListViewExtensionBox, e);
        }

        /// <summary>
        /// When the click behind a check change lands on the name cell (subitem 1), the new value
        /// is reset to the current one. That way, clicking a name to edit it leaves the row's check
        /// state as it was.
        /// </summary>
        private void ItemCheckDisable(ref ListView listView, ItemCheckEventArgs e)
        {
            Point ptClickedPoint = listView.PointToClient(System.Windows.Forms.Cursor.Position);
            ListViewItem item = listView.Items[e.Index];
            ListViewItem.ListViewSubItem col = item.GetSubItemAt(ptClickedPoint.X, ptClickedPoint.Y);
            if (col != null)
            {
                if (col.Bounds.Contains(ptClickedPoint))
                {
                    int index = item.SubItems.IndexOf(col);
                    if (index == 1)
                    {
                        e.NewValue = e.CurrentValue;
                    }
                }
            }
        }

        /// <summary>
        /// Commits the edit by copying the text into the chosen cell, even when it is unchanged,
        /// and hides the editor; with no cell chosen, it returns and the editor stays as it is.
        /// </summary>
        private void textBoxAns_Leave(object sender, EventArgs e)
        {
            if (CurrentColumn == null) return;
            CurrentColumn.Text = textBoxAns.Text;
            textBoxAns.Visible = false;
        }
        private void textBoxExt_Leave(object sender, EventArgs e)
        {
            if (CurrentColumn == null) return;
            CurrentColumn.Text = textBoxExt.Text;
            textBoxExt.Visible = false;
        }
        private void textBoxAns_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBoxKeyPress(ref ListViewAnsweringMachineBox, ref textBoxAns, ref e);
        }
        private void textBoxExt_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBoxKeyPress(ref ListViewExtensionBox, ref textBoxExt, ref e);
        }

        /// <summary>
        /// Enter and Escape both end editing by moving focus to the list view, which raises the
        /// text box's Leave and commits its content; Handled keeps the key from reaching the text
        /// box.
        /// </summary>
        private void TextBoxKeyPress(ref ListView listView, ref TextBox textBox, ref KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)Keys.Return:
                    listView.Focus();
                    e.Handled = true;
                    break;
                case (char)Keys.Escape:  //「キャセル」で編集前に戻る
                    // The cell's text is copied back into the editor, so the Leave that follows
                    // rewrites the original value. For example, cell "A", typed "B", then Escape
                    // gives editor "A", then cell "A".
                    textBox.Text = "";
                    if (CurrentColumn != null)
                    {
                        textBox.Text = CurrentColumn.Text;
                    }
                    listView.Focus();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Must run on the UI thread because it reads TextBoxFolder. It sets IsRunning before
        /// handing the lists to a pool thread and returns without waiting.
        /// </summary>
        public void EditBoxName(List<ListViewItem> ans, List<ListViewItem> ext)
        {
            IsRunning = true;
            EditFolder = TextBoxFolder.Text;
            Task.Run(() => { ExecuteTaskEditBoxName(ans, ext); });
        }
        private void ExecuteTaskEditBoxName(List<ListViewItem> ans, List<ListViewItem> ext)
        {
            try
            {
                Task task = new Task(() =>
                {
                    RunEditBoxName(ans, ext);
                });
                // RunSynchronously runs the rename on the current pool thread and keeps its
                // exception in the task; Wait throws it into the catch here, and IsRunning is
                // always reset.
                task.RunSynchronously();
                task.Wait();
            }
            catch
            {
                // The rows counted so far tell ButtonOK_Click that the rename stopped.
            }
            finally
            {
                IsRunning = false;
            }
        }
        /// <summary>
        /// Works on whichever thread calls it; both counters are reset first, so the polling loop
        /// sees the new maximum and a zero value.
        /// </summary>
        public void RunEditBoxName(List<ListViewItem> ans, List<ListViewItem> ext)
        {
            var fileManager = new FileManager();
            EditTotalCount = ans.Count + ext.Count;
            EditCurrentCount = 0;
            if (ans.Count > 0)
            {
                foreach (ListViewItem row in ans)
                {
                    // Column 0 names the current folder and SubItems[1] the new name; with
                    // EditFolder "data", a row "101" renamed "Sales" maps data\rusuroku\101 to
                    // data\rusuroku\Sales.
                    string oldname = row.Text;
                    string newname = row.SubItems[1].Text;
                    string oldDirectory = Path.Combine(EditFolder, "rusuroku", oldname);

                    // When IsPcMakeFolder reports 1, the folder itself is moved and the name is
                    // written into the moved folder; an empty or unchanged name skips both. Any
                    // other result leaves the folder in place and calls only WriteBoxName on it,
                    // even for an empty name.
                    if (fileManager.IsPcMakeFolder(oldDirectory) == 1)
                    {
                        string newDirectory = Path.Combine(EditFolder, "rusuroku", newname);
                        if (newname != "" && oldDirectory != newDirectory)
                        {
                            // Directory.Move throws when the target already exists;
                            // CheckEditBoxName rejects names of existing folders beforehand, and a
                            // throw here stops all remaining rows.
                            Directory.Move(oldDirectory, newDirectory);
                            fileManager.WriteBoxName(newDirectory, newname);
                        }
                    }
                    else
                    {
                        fileManager.WriteBoxName(oldDirectory, newname);
                    }

                    // Counted once per row whether or not anything changed, so the progress value
                    // reaches EditTotalCount unless a row throws, which ButtonOK_Click reports.
                    EditCurrentCount++;
                }
            }
            // Extension rows follow the same rules under the "naisen" subfolder and keep adding to
            // the same counter.
            if (ext.Count > 0)
            {
                foreach (ListViewItem row in ext)
                {
                    string oldname = row.Text;
                    string newname = row.SubItems[1].Text;
                    string oldDirectory = Path.Combine(EditFolder, "naisen", oldname);
                    if (fileManager.IsPcMakeFolder(oldDirectory) == 1)
                    {
                        string newDirectory = Path.Combine(EditFolder, "naisen", newname);
                        if (newname != "" && oldDirectory != newDirectory)
                        {
                            Directory.Move(oldDirectory, newDirectory);
                            fileManager.WriteBoxName(newDirectory, newname);
                        }
                    }
                    else
                    {
                        fileManager.WriteBoxName(oldDirectory, newname);
                    }

                    EditCurrentCount++;
                }
            }
        }

        /// <summary>
        /// Returns false if any rule fails. The length rule applies to every row; the name,
        /// existence and duplicate rules apply only to rows whose folder IsPcMakeFolder reports as
        /// 1.
        /// </summary>
        public bool CheckEditBoxName(List<ListViewItem> ans, List<ListViewItem> ext)
        {
            bool bRet = true;
            var fileManager = new FileManager();
            if (ans.Count > 0)
            {
                foreach (ListViewItem row in ans)
                {
                    string newname = row.SubItems[1].Text;
                    // Code page 932 counts ASCII characters as one byte and most full-width
                    // characters as two, so 20 ASCII or 10 full-width characters pass; 11
                    // full-width characters are 22 bytes and fail.
                    if (System.Text.Encoding.GetEncoding(932).GetByteCount(newname) > 20)
                    {
                        bRet = false;
                    };
                }
            }
            if (ext.Count > 0)
            {
                foreach (ListViewItem row in ext)
                {
                    string newname = row.SubItems[1].Text;
                    if (System.Text.Encoding.GetEncoding(932).GetByteCount(newname) > 20)
                    {
                        bRet = false;
                    };
                }
            }
            // Holds every new name accepted so far, across both box kinds, so that two rows
            // renamed to the same name are rejected before any folder is moved.
            var newNames = new List<string>();
            if (ans.Count > 0)
            {
                foreach (ListViewItem row in ans)
                {
                    string oldname = row.Text;
                    string newname = row.SubItems[1].Text;
                    string oldDirectory = Path.Combine(TextBoxFolder.Text, "rusuroku", oldname);

                    if (fileManager.IsPcMakeFolder(oldDirectory) == 1)
                    {
                        // Any character not allowed in a file name fails the row, before the empty
                        // and unchanged cases are set aside.
                        var invalids = System.IO.Path.GetInvalidFileNameChars();
                        if (newname.IndexOfAny(invalids) >= 0)
                        {
                            bRet = false;
                            // break only leaves this list's loop; the false result stands whatever
                            // the extension pass finds.
                            break;
                        }
                        string newDirectory = Path.Combine(TextBoxFolder.Text, "rusuroku", newname);
                        if (newname != "" && oldDirectory != newDirectory)
                        {
                            // A name already used by a folder in either subfolder of the current
                            // folder is rejected, whichever kind of box is being renamed.
                            string extDirectory = Path.Combine(Path.Combine(CommonData.Instance.CurrentFolder, VMMAP.Properties.ResourceString.NaisenFolderName), newname);
                            string ansDirectory = Path.Combine(Path.Combine(CommonData.Instance.CurrentFolder, VMMAP.Properties.ResourceString.RusurokuFolderName), newname);
                            if (Utility.PathIsDirectory(extDirectory) ||
                                Utility.PathIsDirectory(ansDirectory))
                            {
                                bRet = false;
                                break;
                            }
                            if (newNames.Contains(newname))
                            {
                                bRet = false;
                                break;
                            }
                            else
                            {
                                newNames.Add(newname);
                            }
                        }
                    }
                }
            }
            if (ext.Count > 0)
            {
                foreach (ListViewItem row in ext)
                {
                    string oldname = row.Text;
                    string newname = row.SubItems[1].Text;
                    string oldDirectory = Path.Combine(TextBoxFolder.Text, "naisen", oldname);
                    if (fileManager.IsPcMakeFolder(oldDirectory) == 1)
                    {
                        var invalids = System.IO.Path.GetInvalidFileNameChars();
                        if (newname.IndexOfAny(invalids) >= 0)
                        {
                            bRet = false;
                            break;
                        }
                        string newDirectory = Path.Combine(TextBoxFolder.Text, "naisen", newname);
                        if (newname != "" && oldDirectory != newDirectory)
                        {
                            string extDirectory = Path.Combine(Path.Combine(CommonData.Instance.CurrentFolder, VMMAP.Properties.ResourceString.NaisenFolderName), newname);
                            string ansDirectory = Path.Combine(Path.Combine(CommonData.Instance.CurrentFolder, VMMAP.Properties.ResourceString.RusurokuFolderName), newname);
                            if (Utility.PathIsDirectory(extDirectory) ||
                                Utility.PathIsDirectory(ansDirectory))
                            {
                                bRet = false;
                                break;
                            }
                            // Example: an answering row and an extension row both renamed "Sales"
                            // pass separately, but the extension row finds "Sales" here and fails.
                            if (newNames.Contains(newname))
                            {
                                bRet = false;
                                break;
                            }
                            else
                            {
                                newNames.Add(newname);
                            }
                        }
                    }
                }
            }

            return bRet;
        }
    }

    /// <summary>
    /// Carries the rows handed to Update: itemAns fills ListViewAnsweringMachineBox and itemExt
    /// fills ListViewExtensionBox; both start as empty lists.
    /// </summary>
    public class BoxNameChangeFormModel
    {
        public List<ListViewItem> itemAns { get; set; }
        public List<ListViewItem> itemExt { get; set; }

        public BoxNameChangeFormModel()
        {
            itemAns = new List<ListViewItem>();
            itemExt = new List<ListViewItem>();
        }
    }
}
