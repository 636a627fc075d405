/*
 * Fills a BoxNameChangeFormModel with one row per box folder and hands it to the view. The
 * constructor subscribes an empty handler to the view's dataChanged event and calls view.Update
 * with the model as it stands, so nothing appears until SetInitialValue runs. SetInitialValue
 * scans the subfolders of two roots under CommonData.Instance.CurrentFolder, RusurokuFolderName
 * into itemAns and NaisenFolderName into itemExt. It keeps only the folders that hold an inf.ini
 * and reads each one's box name through FileManager.ReadBoxName.
 */
using VMMAP.Models;
using VMMAP.Library;
using VMMAP.Properties;

namespace VMMAP
{
    public class BoxNameChangeFormPresenter
    {
        private BoxNameChangeForm view;
        private BoxNameChangeFormModel model;

        public BoxNameChangeFormPresenter(BoxNameChangeForm view, BoxNameChangeFormModel model)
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

            // Both lists are cleared first so that calling this again rebuilds them instead of
            // adding to the old rows.
            model.itemAns.Clear();
            model.itemExt.Clear();

            //留守録
            boxRootFolder = Path.Combine(currentFolder, ResourceString.RusurokuFolderName);
            List<string> folderListRus = new List<string>();
            Utility.Instance.GetAllFolderFromFolder(ref folderListRus, boxRootFolder);
            foreach (string folder in folderListRus)
            {
                if (File.Exists(Path.Combine(folder, "inf.ini")))
                {
                    string boxName = "";

                    fileManager.ReadBoxName(folder, ref boxName);
                    string folderName = Path.GetFileName(folder);

                    // Each row shows the folder name as its text and the box name as its one
                    // subitem. With UseItemStyleForSubItems off, subitems keep their own colours
                    // instead of following the Gainsboro row. boxName stays empty if ReadBoxName
                    // leaves it unchanged.
                    ListViewItem item = new ListViewItem();
                    item.Text = folderName;
                    item.Checked = false;
                    item.UseItemStyleForSubItems = false;
                    item.BackColor = Color.Gainsboro;
                    item.SubItems.Add(boxName);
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
                    string boxName = "";

                    fileManager.ReadBoxName(folder, ref boxName);
                    string folderName = Path.GetFileName(folder);

                    ListViewItem item = new ListViewItem();
                    item.Text = folderName;
                    item.Checked = false;
                    item.UseItemStyleForSubItems = false;
                    item.BackColor = Color.Gainsboro;
                    item.SubItems.Add(boxName);
                    model.itemExt.Add(item);
                }
            }
   
            // Pushes the filled model to the view; until now the view has only seen the empty
            // model passed in the constructor.
            this.view.Update(model);
        }
    }
}
