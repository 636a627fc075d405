/*
 * Builds one row for each suitable box folder under the current folder and pushes the rows to the
 * form. The constructor attaches to the form's dataChanged event and calls Update with the
 * still-empty model. SetInitialValue is called from the form's Initialize; it rebuilds both lists
 * and calls Update again.
 */
using VMMAP.Library;
using VMMAP.Models;
using VMMAP.Properties;

namespace VMMAP;

public class SelectBoxFormPresenter
{
	private SelectBoxForm view;
	private SelectBoxFormModel model;

	public SelectBoxFormPresenter(SelectBoxForm view, SelectBoxFormModel model)
	{
		this.view = view;
		this.model = model;
		// viewに定義した dataChanged に対して viewDataChanged というメソッドを結びつける
		this.view.dataChanged += new EventHandler(viewDataChanged);
		// viewを更新する
		view.Update(model);
	}

	private void viewDataChanged(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// 初期値取得
	/// </summary>
	public void SetInitialValue()
	{
		string rusurokuFolder;
		string naisenFolder;
		var currentFolder = CommonData.Instance.CurrentFolder;
		var fileManager = new FileManager();

		// Clear
		model.itemAns.Clear();
		// Cleared first so that a repeated call does not leave duplicate rows in the model.
		model.itemExt.Clear();

		// 留守録のボックス番号から取得
		rusurokuFolder = Path.Combine(currentFolder, ResourceString.RusurokuFolderName);
		List<string> ansFolderList = [];
		// Collects the folders under rusurokuFolder. A folder becomes a row only if it holds
		// inf.ini and IsPcMakeFolder does not return 1.
		Utility.Instance.GetAllFolderFromFolder(ref ansFolderList, rusurokuFolder);
		foreach (var folder in ansFolderList)
		{
			var infoPath = Path.Combine(folder, "inf.ini");
			if (!File.Exists(infoPath))
			{
				continue;
			}
			if (fileManager.IsPcMakeFolder(folder) == 1)
			{
				continue;
			}
			var folderName = Path.GetFileName(folder);
			// Text stays empty for the check column, and the folder name becomes sub-item 1, which
			// the form reads back as the box number when it downloads.
			ListViewItem addItem = new()
			{
				Text = "",
				Checked = false
			};
			addItem.SubItems.Add(folderName);
			model.itemAns.Add(addItem);
		}

		// 内線のボックス番号から取得
		naisenFolder = Path.Combine(currentFolder, ResourceString.NaisenFolderName);
		List<string> extFolderList = [];
		// Applies the same inf.ini and IsPcMakeFolder filtering to the folders under naisenFolder
		// and adds the rows to itemExt.
		Utility.Instance.GetAllFolderFromFolder(ref extFolderList, naisenFolder);
		foreach (var folder in extFolderList)
		{
			string infoPath = Path.Combine(folder, "inf.ini");
			if (!File.Exists(infoPath))
			{
				continue;
			}
			if (fileManager.IsPcMakeFolder(folder) == 1)
			{
				continue;
			}
			var folderName = Path.GetFileName(folder);
			ListViewItem addItem = new()
			{
				Text = "",
				Checked = false
			};
			addItem.SubItems.Add(folderName);
			model.itemExt.Add(addItem);
		}

		//viewに対して値を表示させる
		view.Update(model);
	}
}
