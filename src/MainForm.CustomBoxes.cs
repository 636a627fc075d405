/*
 * Creates custom boxes in two steps. A menu click stores the box type, sets the CommonData
 * custom-box flag, adds a node with a generated name under the custom-box parent and starts label
 * editing. When editing ends, the edit is cancelled and CreateCustomBox is posted to run
 * afterwards; it creates the folder, clears the flag and editing, and rebuilds the tree. Deleting
 * asks first, then rebuilds the tree and restores the selection by name through UpdateBoxTree,
 * which refreshes the grid and menus once.
 */
using VMMAP.Models;
using VMMAP.Properties;

namespace VMMAP
{
    public partial class MainForm : Form
    {
        //作成中のカスタムボックスの種類
        private CustomBoxFolder.FolderType CreatingCustomBoxType = CustomBoxFolder.FolderType.Ext;

        /// <summary>
        /// Each menu item only chooses which box type the shared creation flow builds.
        /// </summary>
        private void ContextMenuStripMenu_CreateExtMenuClick(object sender, EventArgs e)
        {
            CreateCustomBoxNode(CustomBoxFolder.FolderType.Ext);
        }

        private void ContextMenuStripMenu_CreateAnsMenuClick(object sender, EventArgs e)
        {
            CreateCustomBoxNode(CustomBoxFolder.FolderType.Ans);
        }

        /// <summary>
        /// カスタムボックスのノードを新規フォルダ名で追加して名前の編集を始める（フォルダは編集後に作成する）
        /// </summary>
        private void CreateCustomBoxNode(CustomBoxFolder.FolderType type)
        {
            // The type is kept in a field because CreateCustomBox reads it later, after the label
            // edit has ended.
            CreatingCustomBoxType = type;
            CommonData.Instance.SetCustomBoxFlg(true);

            string name = CustomBoxFolder.NewFolderName();
            // The name is both the key and the text, so UpdateBoxTree can later find the node by
            // name.
            TreeNode node = TreeViewSelectBox.Nodes[ResourceString.CustomBox].Nodes.Add(name, name);

            //ラベル編集中はコードからの選択も選択として扱われる
            TreeViewSelectBox.LabelEdit = true;
            TreeViewSelectBox.SelectedNode = node;
            // Nothing is created on disk yet; that waits for AfterLabelEdit.
            node.BeginEdit();
        }

        /// <summary>
        /// カスタムボックス名の編集終了（編集しなかったときは新規フォルダ名で作成する）
        /// </summary>
        private void TreeViewSelectBox_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the text was left unchanged or the edit was cancelled, and the
            // generated name is then used.
            string name = e.Label ?? e.Node.Text;

            //ツリーは作成後に作り直すため、編集中のノードには反映しない
            e.CancelEdit = true;
            // BeginInvoke runs the creation after this event handler returns, so the tree is not
            // rebuilt while the node is still being edited.
            BeginInvoke(new Action(() => CreateCustomBox(name)));
        }

        /// <summary>
        /// カスタムボックスを作成してツリー・一覧・メニューを更新する
        /// </summary>
        private void CreateCustomBox(string name)
        {
            // Only Success selects the new box; any other result passes an empty name, which
            // leaves nothing selected.
            CustomBoxFolder.ResultType result = CustomBoxFolder.Instance.CreateCustomBox(CreatingCustomBoxType, name);
            CustomBoxFolder.Instance.ShowResultDisplay(this);

            // Editing and the flag are reset whatever the result was.
            TreeViewSelectBox.LabelEdit = false;
            CommonData.Instance.SetCustomBoxFlg(false);

            //作成したボックスを選択する
            UpdateBoxTree(ResourceString.CustomBox, result == CustomBoxFolder.ResultType.Success ? name : "");
        }

        /// <summary>
        /// カスタムボックスの削除（メニューのTagに種類 1:内線BOX用 2:留守録BOX用、Textにボックス名）
        /// </summary>
        private void DeleteCustomBoxMenu_Click(object sender, EventArgs e)
        {
            var item = (ToolStripMenuItem)sender;
            if (MessageBox.Show(ResourceString.CustomBoxFolder_ConfirmDeleteText, ResourceString.CustomBoxFolder_ConfirmDeleteTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Tag 1 picks the extension box type, and any other Tag value picks the answering box
            // type.
            CustomBoxFolder.Instance.DeleteCustomBox((int)item.Tag == 1 ? CustomBoxFolder.FolderType.Ext : CustomBoxFolder.FolderType.Ans, item.Text);
            CustomBoxFolder.Instance.ShowResultDisplay(this);

            //選択中のボックスが残っていれば選択を戻す
            TreeNode node = TreeViewSelectBox.SelectedNode;
            // A top-level node has no parent, so null searches the root nodes; if the selected
            // node was the deleted box, its name is no longer found and nothing is selected.
            UpdateBoxTree(node?.Parent?.Name, node?.Name ?? "");
        }

        /// <summary>
        /// ツリーを作り直して指定したノード（親ノード名・ノード名、なければ未選択）を選択し、一覧とボックスのメニューを更新する
        /// </summary>
        private void UpdateBoxTree(string parentName, string nodeName)
        {
            DisplayMessage.Instance.SetTreeList(ref TreeViewSelectBox);

            // An unknown parent name gives null nodes, so SelectedNode becomes null.
            TreeNodeCollection nodes = parentName == null ? TreeViewSelectBox.Nodes : TreeViewSelectBox.Nodes[parentName]?.Nodes;
            // The flag keeps the tree's selection handler from refreshing the grid;
            // ChangeInformationList below refreshes it once.
            TreeViewSelectBoxChanging = true;
            TreeViewSelectBox.SelectedNode = nodes?[nodeName];
            TreeViewSelectBoxChanging = false;

            ChangeInformationList(TreeViewSelectBox.SelectedNode, true, true);
            ChangeDeleteContextMenu();
            ChangeCopyMoveMenu();
        }

        private void ToolStripMenuItemImportExtensionBoxName_Click(object sender, EventArgs e)
        {
            SelectImportExtensionBoxNameFile();
        }

        private void ToolStripMenuItemMoveDataFromDownload_Click(object sender, EventArgs e)
        {
            MoveDataFromDownload();
        }
    }
}
