/*
 * Builds the rows for the custom view dialog and ticks the boxes the chosen custom view already
 * shows. As in BoxNameChangeFormPresenter, the constructor subscribes an empty handler to
 * dataChanged and calls view.Update with the empty model; the form calls SetInitialValue from its
 * Load handler. SetInitialValue reads the view's disp definition string from VmmApIniFileData and
 * splits it through DisplayMessage.DisassemblyDispFolder into two folder lists. It then scans the
 * RusurokuFolderName and NaisenFolderName roots under the current folder. Each subfolder with an
 * inf.ini gets a row, ticked when its path is in the matching list, and the filled model goes back
 * to the view.
 */
using VMMAP.Models;
using VMMAP.Library;
using VMMAP.Properties;

namespace VMMAP
{
    public class CustomViewFormPresenter
    {
        private CustomViewForm view;
        private CustomViewFormModel model;

        public CustomViewFormPresenter(CustomViewForm view, CustomViewFormModel model)
        {
            this.view = view;
            this.model = model;

            this.view.dataChanged += viewDataChanged;
            this.view.Update(this.model);
        }

        private void viewDataChanged(object? sender, EventArgs e)
        {

        }

        public void SetInitialValue()
        {
            string boxRootFolder;
            string currentFolder = CommonData.Instance.CurrentFolder;
            FileManager fileManager = new();

            // Cleared first so the lists hold only this scan's rows.
            model.itemAns.Clear();
            model.itemExt.Clear();

            //ディスプレイ先のBOX属性を取得
            List<string> listRusurokuFolder = new List<string>();
            List<string> listNaisenFolder = new List<string>();
            string dispDefinition = "";
            // Ids start at 1 and index disp from 0; an id of 0 or less leaves dispDefinition empty, so
            // no box is checked.
            if (0 < this.view.CustomViewId)
            {
                dispDefinition = VmmApIniFileData.instance().disp.disp[this.view.CustomViewId - 1];
            }
            // Fills the two folder lists from dispDefinition; the ticks below compare against them
            // by exact string equality.
            DisplayMessage.DisassemblyDispFolder(ref listRusurokuFolder, ref listNaisenFolder, dispDefinition);

            //留守録
            boxRootFolder = Path.Combine(currentFolder, ResourceString.RusurokuFolderName);
            List<string> folderListRus = new List<string>();
            Utility.Instance.GetAllFolderFromFolder(ref folderListRus, boxRootFolder);
            foreach (string folder in folderListRus)
            {
                if (File.Exists(Path.Combine(folder, "inf.ini")))
                {
                    string folderName = Path.GetFileName(folder);

                    // Text stays empty so the first column shows only the checkbox. The folder
                    // name goes in SubItems[1], which GetAnsStringList reads back.
                    ListViewItem item = new ListViewItem();
                    item.Text = "";
                    // Contains compares whole path strings, so a folder is ticked only when
                    // DisassemblyDispFolder produced exactly the same string as
                    // GetAllFolderFromFolder, including separators and case.
                    if (listRusurokuFolder.Contains(folder))
                    {
                        item.Checked = true;
                    }
                    else
                    {
                        item.Checked = false;
                    }
                    item.SubItems.Add(folderName);
                    model.itemAns.Add(item);
                }
            }

            //内線
            boxRootFolder = Path.Combine(currentFolder, ResourceString.NaisenFolderName);
            List<string> folderListNai = new List<string>();
            Utility.Instance.GetAllFolderFromFolder(ref folderListNai, boxRootFolder);
            foreach (string folder in folderListNai)
            {
                if (File.Exists(Path.Combine(folder, "inf.ini")))
                {
                    string folderName = Path.GetFileName(folder);

                    // Same row layout as the first list; GetExtStringList reads the name back from
                    // SubItems[1].
                    ListViewItem item = new ListViewItem();
                    item.Text = "";
                    if (listNaisenFolder.Contains(folder))
                    {
                        item.Checked = true;
                    }
                    else
                    {
                        item.Checked = false;
                    }
                    item.SubItems.Add(folderName);
                    model.itemExt.Add(item);
                }
            }

            // Sends the rows to the form, whose Update appends them to the list views cleared
            // during Initialize.
            this.view.Update(model);
        }
    }
}
