/*
 * Builds the right-click menu of the box-selection tree and handles custom-view editing for the
 * voice data list. SetContextMenuRecInfo wires each custom-view sub-item to a numbered handler,
 * which forwards a slot number from 1 to 4 to CustomViewSetting or ClearCustomViewSetting. Both
 * routines write slot customViewNumber - 1 of the shared ini display array. They then clear the
 * filter and the sort-column cache and rebuild the list through ChangeInformationList for the
 * tree's selected node. SetMenuEnabled turns the folder, grid and selected-row state into a status
 * code and passes it to SetMenuEnabledByStatus.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using VMMAP.Properties;
using VMMAP.Models;
using System.Collections.Generic;
using System.Net.Http.Headers;

namespace VMMAP
{
    public partial class MainForm : Form
    {
        #region メソッド        
        /// <summary>右クリックメニュー（留守録）情報の設定処理</summary>
        private void SetContextMenuRecInfo()
        {
            // Reuses the designer's ContextSelectBox and empties it first, so a repeated call
            // rebuilds the menu rather than appending a second set of items.
            ContextMenuStrip contextMenuStrip = ContextSelectBox;
            // Both margins are turned off, so the items show only their text, without the blank
            // image and check columns.
            contextMenuStrip.ShowImageMargin = false;
            contextMenuStrip.ShowCheckMargin = false;
            contextMenuStrip.Items.Clear();
            // Each of the seven positions is one top-level entry. Positions 0 and 1 are the
            // custom-view edit and clear menus, 2 and 5 are separators, 3 and 4 are the create and
            // delete box menus, and 6 is the rename entry.
            for (int i = 0; i <= 6; i++)
            {
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
                // A separator is created on every pass, but it is added only at positions 2 and 5
                // and is discarded on the others.
                ToolStripSeparator separator = new ToolStripSeparator();
                switch (i)
                {
                //カスタム表示
                case 0:
                case 1:
                {
                    // Sub-item names are built from this parent name, for example
                    // "EditingCustomViewCustom1" or "ClearCustomViewCustom3", so the two sub-menus
                    // never share an item name.
                    toolStripMenuItem.Name = ((i == 0) ? "EditingCustomView" : "ClearCustomView");
                    toolStripMenuItem.Text = ((i == 0) ? ResourceString.EditingCustomView : ResourceString.ClearCustomView);
                    int j = 0;
                    // There are four sub-items, one per custom-view slot. The handler wired to
                    // sub-item j passes j + 1 on, and that matches index j of the ini display
                    // array.
                    while (j < 4)
                    {
                        ToolStripMenuItem customViewItem = new ToolStripMenuItem();
                        string parentName = toolStripMenuItem.Name;
                        switch (j)
                        {
                        case 0:
                            customViewItem.Name = parentName + "Custom1";
                            customViewItem.Text = ResourceString.Custom1;
                            if (i == 0)
                            {
                                customViewItem.Click += EditingCustomView1_Click;
                            }
                            else
                            {
                                customViewItem.Click += ClearCustomView1_Click;
                            }
                            break;
                        case 1:
                            customViewItem.Name = parentName + "Custom2";
                            customViewItem.Text = ResourceString.Custom2;
                            if (i == 0)
                            {
                                customViewItem.Click += EditingCustomView2_Click;
                            }
                            else
                            {
                                customViewItem.Click += ClearCustomView2_Click;
                            }
                            break;
                        case 2:
                            customViewItem.Name = parentName + "Custom3";
                            customViewItem.Text = ResourceString.Custom3;
                            if (i == 0)
                            {
                                customViewItem.Click += EditingCustomView3_Click;
                            }
                            else
                            {
                                customViewItem.Click += ClearCustomView3_Click;
                            }
                            break;
                        case 3:
                            customViewItem.Name = parentName + "Custom4";
                            customViewItem.Text = ResourceString.Custom4;
                            if (i == 0)
                            {
                                customViewItem.Click += EditingCustomView4_Click;
                            }
                            else
                            {
                                customViewItem.Click += ClearCustomView4_Click;
                            }
                            break;
                        }
                        toolStripMenuItem.DropDownItems.Add(customViewItem);
                        j++;
                    }
                    break;
                }
                //区切り線
                case 2:
                    // Only the separator is added at this position, so this named menu item never
                    // reaches the strip.
                    toolStripMenuItem.Name = "Layer1-" + i.ToString();
                    break;
                //BOXの設定
                case 3:
                case 4:
                {
                    toolStripMenuItem.Name = ((i == 3) ? "CreatingCustomBox" : "DeleteCustomBox");
                    toolStripMenuItem.Text = ((i == 3) ? ResourceString.CreatingCustomBox : ResourceString.DeleteCustomBox);
                    int j = 0;
                    while (j < 2)
                    {
                        ToolStripMenuItem boxKindItem = new ToolStripMenuItem();
                        switch (j)
                        {
                        case 0:
                        case 1:
                            // The create and delete sub-menus hold the same two kinds, with the
                            // extension box first and the answering-machine box second.
                            boxKindItem.Name = ((j == 0) ? "ForExtensionBox" : "ForAnsweringMachineBox");
                            boxKindItem.Text = ((j == 0) ? ResourceString.ForExtensionBox : ResourceString.ForAnsweringMachineBox);
                            if (i == 3)
                            {
                                if (j == 0)
                                {
                                    boxKindItem.Click += ContextMenuStripMenu_CreateExtMenuClick;
                                }
                                else
                                {
                                    boxKindItem.Click += ContextMenuStripMenu_CreateAnsMenuClick;
                                }
                            }
                            else if(i == 4)
                            {
                                if (j== 0)
                                {
                                    // In the delete menu, SetDeleteContextMenu fills the sub-item
                                    // by kind number: 1 for the extension-box entry and 2 for the
                                    // answering-machine entry.
                                    SetDeleteContextMenu(1, ref boxKindItem);
                                }
                                else
                                {
                                    SetDeleteContextMenu(2, ref boxKindItem);
                                }
                            }
                            break;
                        }
                        toolStripMenuItem.DropDownItems.Add(boxKindItem);
                        j++;
                    }
                        contextMenuStrip.Items.Add(toolStripMenuItem);
                        break;
                    }
                //区切り線
                case 5:
                    toolStripMenuItem.Name = "Layer1-" + i.ToString();
                    break;
                //BOX名の変更
                case 6:
                    toolStripMenuItem.Name = "ChangeBoxName";
                    toolStripMenuItem.Text = ResourceString.ChangeBoxName;
                    toolStripMenuItem.Click += ChangeBoxName_Click;
                    contextMenuStrip.Items.Add(toolStripMenuItem);
                    break;
                }
                // Positions 2 and 5 add their separator here, and every other position adds its
                // menu item.
                if (i == 2 || i == 5)
                {
                    contextMenuStrip.Items.Add(separator);
                }
                else
                {
                    contextMenuStrip.Items.Add(toolStripMenuItem);
                }
            }
            // Attaching the strip to the tree makes it open on a right-click over the box list.
            TreeViewSelectBox.ContextMenuStrip = ContextSelectBox;                        
            return;
        }

        private void TreeViewSelectBox_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // TreeViewAction.Unknown means the selection was set from code rather than by mouse or
            // keyboard. Such selections reload the list only while label editing is enabled.
            if (e.Action != TreeViewAction.Unknown || TreeViewSelectBox.LabelEdit)
            {
                //フィルター解除
                DeleteFilterEdit();

                //DataGridの列表示位置を表示リストの順番にするためキャッシュをクリアする。
                DataGridViewOldSortColumnIndex = -1;

                // The list is rebuilt for the newly selected node with a third argument of false,
                // whereas both custom-view paths pass true.
                ChangeInformationList(((TreeView)sender).SelectedNode, false, false);
            }
            else if (!ComboBoxDownloadFolderInitial && !TreeViewSelectBoxChanging)
            {
                // A selection set from code while neither ComboBoxDownloadFolderInitial nor
                // TreeViewSelectBoxChanging is set gets undone, so no node stays highlighted
                // without its list having been loaded.
                TreeViewSelectBox.SelectedNode = null;                
            }
        }

        /// <summary>
        /// Each of the eight handlers below only forwards its slot number, from 1 to 4, to the
        /// shared edit or clear routine.
        /// </summary>
        private void EditingCustomView1_Click(object sender, EventArgs e)
        {
            CustomViewSetting(1);
        }

        private void EditingCustomView2_Click(object sender, EventArgs e)
        {
            CustomViewSetting(2);
        }
        private void EditingCustomView3_Click(object sender, EventArgs e)
        {
            CustomViewSetting(3);
        }
        private void EditingCustomView4_Click(object sender, EventArgs e)
        {
            CustomViewSetting(4);
        }

        private void ClearCustomView1_Click(object sender, EventArgs e)
        {
            ClearCustomViewSetting(1);
        }

        private void ClearCustomView2_Click(object sender, EventArgs e)
        {
            ClearCustomViewSetting(2);
        }
        private void ClearCustomView3_Click(object sender, EventArgs e)
        {
            ClearCustomViewSetting(3);
        }
        private void ClearCustomView4_Click(object sender, EventArgs e)
        {
            ClearCustomViewSetting(4);
        }

        /// <summary>
        /// カスタムビューの設定を削除
        /// </summary>
        private void ClearCustomViewSetting(int customViewNumber)
        {
            // 削除の確認
            if (MessageBox.Show(ResourceString.ClearConfirmText, ResourceString.ClearConfirmTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                //カスタムビューの設定を削除
                VmmApIniFileData.instance().disp.disp[customViewNumber - 1] = "";

                // The filter is dropped before the rebuild, so the list for the cleared view
                // starts out unfiltered.
                DeleteFilterEdit();

                // ColumnDisplayIndexChanging is raised just before ChangeInformationList and
                // lowered right after it, so it is set only while the rebuild runs.
                ColumnDisplayIndexChanging = true;

                //DataGridの列表示位置を表示リストの順番にするためキャッシュをクリアする。
                DataGridViewOldSortColumnIndex = -1;
                ChangeInformationList(TreeViewSelectBox.SelectedNode, false, true);

                ColumnDisplayIndexChanging = false;

                // The grid status line is refreshed with the system-response variant for that list
                // type and with the general variant for any other type.
                if (RecordingInformationListFlag == RecordingInformationType.SystemResponseMessage)
                {
                    DisplayMessage.Instance.SetGridStatusS(ref DataGridViewVoiceDataList);
                }
                else
                {
                    DisplayMessage.Instance.SetGridStatus(ref DataGridViewVoiceDataList);
                }
            }
        }


        /// <summary>
        /// カスタムビュー設定処理
        /// </summary>
        private void CustomViewSetting(int customViewNumber)
        {
            //カスタムビュー設定画面
            using (CustomViewForm customViewForm = new CustomViewForm(customViewNumber))
            {
                //OKボタンが押された場合
                if (customViewForm.ShowDialog() == DialogResult.OK)
                {
                    // The display text lists answering-machine boxes first and extension boxes
                    // second, separated by a comma and two spaces. For example, ans ["001","082"]
                    // and ext ["100"] give "留守録BOX：001,082,  内線BOX：100", ext alone gives
                    // "内線BOX：100", and two empty lists leave "".
                    String disp;

                    //カスタムビュー設定の作成
                    List<string> ansName = customViewForm.GetAnsStringList();
                    // Both lists come from the dialog after OK was pressed; if the dialog is
                    // cancelled, nothing in the ini data or the list changes.
                    List<string> extName = customViewForm.GetExtStringList();
                    disp = "";
                    if (ansName.Count > 0)
                    {
                        //留守録BOX:001,082
                        disp = "留守録BOX：" + string.Join(",", ansName);
                        if (extName.Count > 0)
                        {
                            disp += ",  ";
                        }
                    }
                    if (extName.Count > 0)
                    {
                        //内線BOX:100,201
                        disp = disp + "内線BOX：" + string.Join(",", extName);
                    }

                    // The customViewNumber > 0 check keeps customViewNumber - 1 from going negative.
                    // The handlers above only ever pass 1 to 4.
                    if (customViewNumber > 0)
                    {
                        VmmApIniFileData.instance().disp.disp[customViewNumber - 1] = disp;        //ファイルには保存していない（ini設定保存時に保存する）
                    }

                    //選択BOXの更新
                    //1行目の表示（ルートのノードの名前、子ノードの名前を連結したもの）
                    String boxKindName="";
                    // With no selected node, both names stay empty. A root node supplies its own
                    // text for both names, and a child node supplies its parent's text as the kind
                    // and its own text as the name.
                    String boxName="";

                    if (TreeViewSelectBox.SelectedNode != null)
                    {
                        if (TreeViewSelectBox.SelectedNode.Parent == null)
                        {
                            boxKindName = TreeViewSelectBox.SelectedNode.Text;
                            boxName = TreeViewSelectBox.SelectedNode.Text;
                        }
                        else
                        {
                            boxKindName = TreeViewSelectBox.SelectedNode.Parent.Text;
                            boxName = TreeViewSelectBox.SelectedNode.Text;
                        }
                    }

                    // As in ClearCustomViewSetting, the filter and the sort cache are reset before
                    // the list is rebuilt with a third argument of true, so the new view's columns
                    // take effect.
                    DeleteFilterEdit();
                    //テキストボックスの更新
                    DisplayMessage.Instance.SetSelectBox(ref TextBoxSelectBox, boxKindName, boxName, LabelSize);
                    // ソート情報を初期化しておく
                    DataGridViewOldSortColumnIndex = -1;
                    
                    ChangeInformationList(TreeViewSelectBox.SelectedNode, false, true);
                }

            }
        }

        private void ChangeBoxName_Click(object sender, EventArgs e)
        {
            ChangeBoxName();
        }

        /// <summary>メニューの有効／無効 設定処理</summary>
        /// <remarks>
        /// リストの大分類項目の状態によって、メニューの状態を更新するメソッド（このメソッドではContextMenu制御用定数を渡すだけ）
        /// 別メソッドを実行して状態を反映する。
        /// </remarks>
        private void SetMenuEnabled()
        {
            //ContextMenu制御用変数の設定
            int sts = 0;
            // The checks run in order and the first match sets sts, and a blank folder string
            // counts the same as no selection. An empty grid therefore yields 2 even with no rows
            // selected. With rows selected and a list type that is neither recording nor system
            // response, sts stays 0.
            if ((ComboBoxDownloadFolder.SelectedItem == null) || ((string)ComboBoxDownloadFolder.SelectedItem == ""))
            {
                //ダウンロード元ボックスが選択されていない
                sts = 1;
            }
            else if (DataGridViewVoiceDataList.Rows.Count == 0)
            {
                //データグリッドビューの行なし
                sts = 2;
            }
            else if ( (DataGridViewVoiceDataList.SelectedRows.Count == 0) && (RecordingInformationListFlag == RecordingInformationType.RecordingMessage))
            {
                //データグリッドビューの行が非選択
                sts = 3;
            }
            else if ((DataGridViewVoiceDataList.SelectedRows.Count == 0) && (RecordingInformationListFlag == RecordingInformationType.SystemResponseMessage))
            {
                //データグリッドビューの行が非選択
                sts = 4;
            }
            else if (RecordingInformationListFlag == RecordingInformationType.RecordingMessage && CheckExistMessageRc() == true)
            {
                // With rows selected, codes 5 and 6 split recording lists on whether any selected
                // row passes CheckExistMessageRc. Codes 7 and 8 do the same for system-response
                // lists with CheckExistMessageSr.
                sts = 5;
            }
            else if (RecordingInformationListFlag == RecordingInformationType.RecordingMessage && CheckExistMessageRc() == false)
            {
                sts = 6;
            }
            else if (RecordingInformationListFlag == RecordingInformationType.SystemResponseMessage && CheckExistMessageSr() == true)
            {
                sts = 7;
            }
            else if (RecordingInformationListFlag == RecordingInformationType.SystemResponseMessage && CheckExistMessageSr() == false)
            {
                sts = 8;
            }

            //メニューの状態を更新する
            SetMenuEnabledByStatus(sts);

        }

        /// <summary>
        /// Returns true as soon as one selected row has a value in column 1 and a storage type of
        /// "1", "2", "3" or "7" in column 14. It returns false for other list types, when no rows
        /// are selected, or when no row qualifies.
        /// </summary>
        private bool CheckExistMessageRc()
        {
            bool retVal = false;
            if (RecordingInformationListFlag == RecordingInformationType.RecordingMessage)
            {
                int columnFileType = 1;
                int columnStorageType = 14;
                // SelectedRows is walked in the grid's own order, and the loop stops at the first
                // matching row.
                foreach (DataGridViewRow dataGridViewRow in DataGridViewVoiceDataList.SelectedRows)
                {
                    // A cell holding DBNull.Value in column 1 makes the row be skipped without its
                    // storage type being read.
                    if (dataGridViewRow.Cells[columnFileType].Value != DBNull.Value)
                    {
                        if ((string)dataGridViewRow.Cells[columnStorageType].Value == "1" ||
                            (string)dataGridViewRow.Cells[columnStorageType].Value == "2" ||
                            (string)dataGridViewRow.Cells[columnStorageType].Value == "3" ||
                            (string)dataGridViewRow.Cells[columnStorageType].Value == "7")
                        {
                            retVal = true;
                            break;
                        }
                    }
                }

            }

            return retVal;
        }

        /// <summary>
        /// Returns true as soon as a selected row's column 5 differs from the empty string. It
        /// returns false with no selected rows or for a list that is not system response.
        /// </summary>
        private bool CheckExistMessageSr()
        {
            bool retVal = false;
            if (RecordingInformationListFlag == RecordingInformationType.SystemResponseMessage)
            {
                int columnIndex = 5;
                foreach (DataGridViewRow dataGridViewRow in DataGridViewVoiceDataList.SelectedRows)
                {
                    // A null cell value is not equal to "", so it also counts as a match.
                    if ((string)dataGridViewRow.Cells[columnIndex].Value != "")
                    {
                        retVal = true;
                        break;
                    }
                }

            }
            return retVal;
        }

        #endregion

    }   
}
