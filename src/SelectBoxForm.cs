/*
 * Shows two checkbox lists of box numbers, one for answering-machine boxes and one for extension
 * boxes, and downloads the boxes that are checked. The constructor creates a presenter. On Load
 * the form sets up the list columns, wires the select-all and deselect-all buttons, and asks the
 * presenter to fill the lists through Update. Each download button asks for confirmation, gathers
 * the checked box numbers, starts DownloadManager and polls it with DoEvents while copying its
 * counts into a progress form. The mouse and selection handlers stop a double-click from toggling
 * a checkbox and stop rows from staying highlighted.
 */
using VMMAP.Properties;
using VMMAP.Models;
using System.IO;

namespace VMMAP;

/// <summary>
/// ボックス選択
/// </summary>
public partial class SelectBoxForm : Form
{
	/// <summary>
	/// Holds the model whose items Update copies into the two lists, and attaches its own handler
	/// to dataChanged.
	/// </summary>
	private SelectBoxFormPresenter presenter;

	/// <summary>
	/// Raised once at the end of Load, after Initialize has filled the lists.
	/// </summary>
	public event EventHandler dataChanged;
	/// <summary>
	/// Set when a press is a double-click on a row, and cleared by the next ItemCheck so that only
	/// one check change is undone.
	/// </summary>
	private bool doubleClickFlag = false;

	public SelectBoxForm()
	{
		InitializeComponent();

		// The presenter calls Update at once, but its model is still empty at this point, so the
		// rows arrive later when SetInitialValue runs during Load.
		presenter = new SelectBoxFormPresenter(this, new SelectBoxFormModel());
	}

	/// <summary>
	/// 起動時初期化
	/// </summary>
	private void SelectBoxForm_Load(object sender, EventArgs e)
	{
		//各部初期化
		Initialize();

		//データクラスの実行
		dataChanged?.Invoke(sender, e);
	}

	/// <summary>
	/// 録音情報と音声情報
	/// </summary>
	private void ButtonRecordingInfoAndVoiceMessage_Click(object sender, EventArgs e)
	{
		List<string> answeringBox = [];
		List<string> extensionBox = [];


		// The confirmation shows the last segment of the current folder, and it is asked before
		// the empty-selection check.
		var res = MessageBox.Show(Path.GetFileName(CommonData.Instance.CurrentFolder) + ResourceString.Download_Question, ResourceString.Download_Confirm
			, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		if (res != DialogResult.Yes)
		{
			return;
		}
		// If nothing is checked in either list, no download starts and the form stays open.
		if (ListViewAnsweringMachineBox.CheckedItems.Count == 0 && ListViewExtensionBox.CheckedItems.Count == 0)
		{
			MessageBox.Show(ResourceString.Download_NoSelect, ResourceString.Error
				, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}

		// Sub-item 0 is the empty check column, so the box number is read from sub-item 1, the
		// BOX番号 column.
		foreach (ListViewItem item in ListViewAnsweringMachineBox.CheckedItems)
		{
			answeringBox.Add(item.SubItems[1].Text);
		}
		foreach (ListViewItem item in ListViewExtensionBox.CheckedItems)
		{
			extensionBox.Add(item.SubItems[1].Text);
		}

		//DL中画面を表示して閉じれないようにする
		Enabled = false;
		// The progress form is shown modeless so this method keeps running, and this form is
		// disabled so it cannot be clicked or closed during the download.
		var form = new ProgressBarForm(ProgressBarFormPresenter.DisplayType.WithCancel
			, ResourceString.Download_DownloadingTitle
			, ResourceString.Download_DownloadingMsgFile, true);
		form.StartPosition = FormStartPosition.CenterParent;
		form.Show(this);

		// This handler passes DownloadKind.VoiceInfo, and the recording-info-only handler passes
		// Info; the rest of the two handlers is the same.
		DownloadManager.Instance.GetCheckedBoxFile(answeringBox, extensionBox
			, DownloadManager.DownloadKind.VoiceInfo);
		// The loop busy-waits until the manager stops. DoEvents keeps the progress form painting
		// and its cancel button responsive, and both the maximum and the value are read again on
		// each pass.
		while (DownloadManager.Instance.IsRunning)
		{
			if (form.presenter.GetCancel())
			{
				// Cancelling only sets the shared flag, and the loop keeps polling until IsRunning
				// becomes false.
				CommonData.Instance.CancelFlg = 1;
			}
			form.presenter.SetProgressBarOnlyMaximum(DownloadManager.Instance.DownloadTotalCount);
			form.presenter.SetProgressBarOnlyValue(DownloadManager.Instance.DownloadCurrentCount);
			Application.DoEvents();
		}

		TopMost = true;//これをしないと途中で閉じない。画面が重なる。
		TopMost = false;
		form.Close();
		form.Dispose();//すべてのリソースを解放

		//ダウンロードファイル結果で格納
		DownloadManager.Instance.ShowResultDisplay(this);

		// Set only after ShowResultDisplay returns, and then the form is enabled again.
		DialogResult = DialogResult.OK;
		Enabled = true;
	}

	/// <summary>
	/// 録音情報のみ
	/// </summary>
	private void ButtonRecordingInformationOnly_Click(object sender, EventArgs e)
	{
		List<string> answeringBox = [];
		List<string> extensionBox = [];

		var res = MessageBox.Show(Path.GetFileName(CommonData.Instance.CurrentFolder) + ResourceString.Download_Question, ResourceString.Download_Confirm
			, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		if (res != DialogResult.Yes)
		{
			return;
		}
		if (ListViewAnsweringMachineBox.CheckedItems.Count == 0 && ListViewExtensionBox.CheckedItems.Count == 0)
		{
			MessageBox.Show(ResourceString.Download_NoSelect, ResourceString.Error
				, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}

		foreach (ListViewItem item in ListViewAnsweringMachineBox.CheckedItems)
		{
			answeringBox.Add(item.SubItems[1].Text);
		}
		foreach (ListViewItem item in ListViewExtensionBox.CheckedItems)
		{
			extensionBox.Add(item.SubItems[1].Text);
		}

		//DL中画面を表示して閉じれないようにする
		Enabled = false;
		var form = new ProgressBarForm(ProgressBarFormPresenter.DisplayType.WithCancel
			, ResourceString.Download_DownloadingTitle
			, ResourceString.Download_DownloadingMsgFile, true);
		form.StartPosition = FormStartPosition.CenterParent;
		form.Show(this);

		// DownloadKind.Info is the only difference from ButtonRecordingInfoAndVoiceMessage_Click.
		DownloadManager.Instance.GetCheckedBoxFile(answeringBox, extensionBox,
			DownloadManager.DownloadKind.Info);
		while (DownloadManager.Instance.IsRunning)
		{
			if (form.presenter.GetCancel())
			{
				CommonData.Instance.CancelFlg = 1;
			}
			form.presenter.SetProgressBarOnlyMaximum(DownloadManager.Instance.DownloadTotalCount);
			form.presenter.SetProgressBarOnlyValue(DownloadManager.Instance.DownloadCurrentCount);
			Application.DoEvents();
		}

		TopMost = true;//これをしないと途中で閉じない。画面が重なる。
		TopMost = false;
		form.Close();
		form.Dispose();//すべてのリソースを解放

		//ダウンロードファイル結果で格納
		DownloadManager.Instance.ShowResultDisplay(this);

		DialogResult = DialogResult.OK;
		Enabled = true;
	}

	/// <summary>
	/// キャンセル
	/// </summary>
	private void ButtonCancel_Click(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// 全て選択を押した時
	/// </summary>
	private void ButtonSelectAll_Click(object? sender, EventArgs e)
	{
		// Both select-all buttons share this handler, and SelectAllBox tells them apart by name.
		if (sender != null)
		{
			SelectAllBox((Button)sender);
		}
	}

	/// <summary>
	/// 全て解除を押した時
	/// </summary>
	private void ButtonDeselectAll_Click(object? sender, EventArgs e)
	{
		if (sender != null)
		{
			DeselectAllBox((Button)sender);
		}
	}

	/// <summary>
	/// 各部初期化
	/// </summary>
	private void Initialize()
	{
		//リストビュー初期化
		InitializeListView(ref ListViewAnsweringMachineBox);
		// This must run before SetInitialValue, because it clears the items and Update only
		// appends. Calling Initialize a second time would add the two columns again.
		InitializeListView(ref ListViewExtensionBox);
		//イベント登録
		ButtonAnsweringMachineBoxSelectAll.Click += new EventHandler(ButtonSelectAll_Click);
		// These are wired here and not in the designer, and each pair of buttons shares one
		// handler.
		ButtonExtensionBoxSelectAll.Click += new EventHandler(ButtonSelectAll_Click);
		ButtonAnsweringMachineBoxDeselectAll.Click += new EventHandler(ButtonDeselectAll_Click);
		ButtonExtensionBoxDeselectAll.Click += new EventHandler(ButtonDeselectAll_Click);
		// 初期値設定
		presenter.SetInitialValue();
	}

	/// <summary>
	/// リストビュー初期化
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
	/// 全て選択を押した時
	/// </summary>
	private void SelectAllBox(Button btn)
	{
		// Buttons are matched by Name, and a button that matches neither name does nothing.
		if (btn.Name == ButtonAnsweringMachineBoxSelectAll.Name)
		{
			SetCheckBoxValue(ref ListViewAnsweringMachineBox, true);
		}
		else if (btn.Name == ButtonExtensionBoxSelectAll.Name)
		{
			SetCheckBoxValue(ref ListViewExtensionBox, true);
		}
	}

	/// <summary>
	/// 全て解除を押した時
	/// </summary>
	private void DeselectAllBox(Button btn)
	{
		if (btn.Name == ButtonAnsweringMachineBoxDeselectAll.Name)
		{
			SetCheckBoxValue(ref ListViewAnsweringMachineBox, false);
		}
		else if (btn.Name == ButtonExtensionBoxDeselectAll.Name)
		{
			SetCheckBoxValue(ref ListViewExtensionBox, false);
		}
	}

	/// <summary>
	/// CheckBoxの値を設定する
	/// </summary>
	private void SetCheckBoxValue(ref ListView listV, bool value)
	{
		// Each Checked assignment raises ItemCheck, so ListView_ItemCheck also runs for these
		// changes.
		foreach (var item in listV.Items)
		{
			if (item is not null)
			{
				((ListViewItem)item).Checked = value;
			}
		}
	}

	/// <summary>
	/// Appends the model's items without clearing the lists, so it relies on InitializeListView
	/// having emptied them first.
	/// </summary>
	public void Update(SelectBoxFormModel model)
	{
		foreach (var item in model.itemAns)
		{
			ListViewAnsweringMachineBox.Items.Add(item);
		}
		foreach (var item in model.itemExt)
		{
			ListViewExtensionBox.Items.Add(item);
		}
	}

	/// <summary>
	/// A double-click on a row also toggles its checkbox. This records whether the press was a
	/// double-click on a row so that ListView_ItemCheck can undo that toggle.
	/// </summary>
	private void ListView_MouseDown(object sender, MouseEventArgs e)
	{
		// Clicks of 2 or more count as a double-click only when the press hits a row. A press on
		// empty space clears the flag.
		if (2 <= e.Clicks && ((ListView)sender).GetItemAt(e.X, e.Y) != null)
		{
			// ダブルクリックの場合
			doubleClickFlag = true;
		}
		else
		{
			// シングルクリックの場合
			doubleClickFlag = false;
		}
	}


	private void ListView_ItemCheck(object sender, ItemCheckEventArgs e)
	{
		// Copying CurrentValue into NewValue cancels the toggle caused by the double-click, and
		// clearing the flag lets later single clicks check rows normally.
		if (doubleClickFlag)
		{
			// ダブルクリックの場合、ChecBox の変更をキャンセル
			e.NewValue = e.CurrentValue;
			doubleClickFlag = false;
		}
	}

	private void ListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
	{
		// Each selection is undone at once, so no row stays highlighted and only the checkboxes
		// show what is chosen.
		if (e.IsSelected)
		{
			// ListViewItem の選択を解除
			e.Item.Selected = false;
		}
	}
}
