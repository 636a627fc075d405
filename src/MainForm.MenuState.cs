/*
 * Recomputes the enabled state of the main form's menu bar, toolbar buttons and context menus from
 * one status code. The method first switches every covered control back on, then applies the
 * limits that depend on CommonData.Instance.LoginStatus, and finally switches off a set chosen by
 * the status. Because of this order, each call starts from the same baseline instead of from
 * whatever the previous call left. Nested entries are reached partly through helper methods and
 * partly by fixed indices into context menus, so the designer order of those menus is part of the
 * contract. A status outside 1 to 8, including 0, leaves only the baseline and the login limits in
 * force.
 */
using VMMAP.Forms;
using VMMAP.Properties;
using VMMAP.Models;
using ArxOne.Ftp;

#pragma warning disable CA1416 // プラットフォームの互換性を検証
namespace VMMAP
{
    /// <summary>
    /// メインフォームクラス
    /// </summary>
    public partial class MainForm : Form
    {
        #region メソッド

        #region フォームコントロール

        /// <summary>
        /// メニューをステータスに従って使用制限をかける
        /// </summary>
        /// <param name="status">SetMenuEnabledで決めた一覧の状態(0～8、0は制限なし)を渡します</param>
        private void SetMenuEnabledByStatus(int status)
        {
            //一旦、有効にする
            MenuStripMain.Enabled = true;
            // Only the top-level entries of MenuStripMain are enumerated here, each handed to
            // SetEnabledToolStripItem with true; submenus and controls that are limited separately
            // are switched back on explicitly below.
            foreach (ToolStripItem item in MenuStripMain.Items)
            {
                // The same helper is called with false in the status branches, so whatever it does
                // to an entry here is what undoes those calls on the next pass.
                SetEnabledToolStripItem(item, true);
            }

            //制限をかける例外１
            ToolStripFolderRelated.Enabled = true;
            // The status branches below work almost entirely by switching items off, so any item a
            // branch disables must be switched back on somewhere in this reset, or it stays off
            // after the status changes.
            ToolStripButtonSelectDownloadFolder.Enabled = true;

            //制限をかける例外２
            ToolStripMenuItemSelectBoxFld.Enabled = true;
            // The box menu's parent and every dropdown child are reset separately, so each child
            // is switched back on directly and does not depend on its parent.
            ToolStripMenuItemAllBoxFld.Enabled = true;
            // The foreach declares its variable as ToolStripMenuItem, so each dropdown entry is
            // cast; every entry must be a ToolStripMenuItem, or the cast throws
            // InvalidCastException.
            foreach (ToolStripMenuItem item in ToolStripMenuItemAllBoxFld.DropDownItems)
            {
                item.Enabled = true;
            }

            //制限をかける例外３
            ToolStripMenuItemSystemResponseMessageFld.Enabled = true;
            // The same cast rule applies: a separator or other non-menu entry in this dropdown
            // would make the loop throw.
            foreach (ToolStripMenuItem item in ToolStripMenuItemSystemResponseMessageFld.DropDownItems)
            {
                item.Enabled = true;
            }

            //制限をかける例外４
            ToolStripMenuItemVoiceMessageFld.Enabled = true;

            //ダウンロードはつねに有効にする
            ToolStripDropDownButtonDownload.Enabled = true;

            //ピン止めはつねに有効にする
            ToolStripButtonPinned.Enabled = true;

            //操作の左側は常に表示
            ToolStripButtonMarkOp.Enabled = true;  //マーク
            // Each toolbar button and each of its dropdown children is listed one by one, so a new
            // operation entry has to be added both here and to every status branch that should
            // disable it.
            ToolStripButtonSaveMessageOp.Enabled = true;  //音声を保存
            ToolStripDropDownButtonCopyOp.Enabled = true;  //コピー
            ToolStripMenuItemCopyExtensionBoxOp.Enabled = true;    //内線BOXへ
            ToolStripMenuItemCopyAnsweringMachineBoxOp.Enabled = true; //応答メッセージBOXへ
            ToolStripDropDownButtonMoveOp.Enabled = true;  //移動
            ToolStripMenuItemMoveExtensionBoxOp.Enabled = true;    //内線BOXへ
            ToolStripMenuItemMoveAnsweringMachineBoxOp.Enabled = true; //応答メッセージBOXへ
            ToolStripDropDownButtonEraseOp.Enabled = true; //削除
            ToolStripMenuItemEraseMainDeviceOnlyOp.Enabled = true; //本体のみ
            ToolStripMenuItemEraseMainDeviceAndPcOp.Enabled = true;    //本体とPC
            ToolStripMenuItemErasePcOnlyOp.Enabled = true;  //PCのみ
            ToolStripButtonPlayOp.Enabled = true;  //再生
            ToolStripButtonAddMessageOp.Enabled = true;  //音声を追加
            ToolStripButtonUploadOp.Enabled = true;  //転送
            ToolStripButtonPropertyOp.Enabled = true;  //プロパティ
            ToolStripButtonExportListOp.Enabled = true;    //エクスポート

            //表示の左側は常に表示
            ToolStripButtonUpdateDisplayDsp.Enabled = true;    //最新に更新
            // The filter controls are reset here; statuses 1, 2, 4, 7 and 8 switch the two
            // only-filter toggles off again, and status 3 leaves them on.
            ToolStripDropDownButtonDisplayFilterDsp.Enabled = true;   //表示フィルタ
            ToolStripMenuItemFilterSettingDsp.Enabled = true;   //設定
            ToolStripMenuItemFilterCancellationDsp.Enabled = true;    //解除
            ToolStripMenuItemFilterUndownloadedOnlyDsp.Enabled = true;    //未DLのみかのトグルボタン
            ToolStripMenuItemFilterUnplayedOnlyDsp.Enabled = true;    //未再生のみかのトグルボタン

            //ダウンロードフォルダコンボボックスのコンテキストメニュー
            ComboBoxDownloadFolder.ContextMenuStrip!.Enabled = true;
            // Only the first two items of the combo box's context menu are touched. The menu must
            // exist, or the null-forgiving access throws NullReferenceException, and it must hold
            // at least two items, or Items[1] throws ArgumentOutOfRangeException. Any further item
            // keeps its current state.
            for (int i = 0; i < 2; i++)
            {
                ComboBoxDownloadFolder.ContextMenuStrip!.Items[i].Enabled = true;
            }

            //すべてのBOXツリーのコンテキストメニュー
            TreeViewSelectBox.ContextMenuStrip!.Enabled = true;
            // Items are passed to SetEnabledToolStripMenuItem as ToolStripItem without filtering,
            // so separators and other non-menu items reach the helper too.
            foreach (ToolStripItem item in TreeViewSelectBox.ContextMenuStrip!.Items)
            {
                SetEnabledToolStripMenuItem(item, true);
            }

            //詳細情報画像のコンテキストメニュー
            ContextRecordingInformationRc.Enabled = true;
            // Every item of the Rc menu is reset, including the odd positions that the status
            // branches never address by index.
            foreach (ToolStripItem item in ContextRecordingInformationRc.Items)
            {
                SetEnabledToolStripMenuItem(item, true);
            }

            //音声情報画像のコンテキストメニュー
            ContextRecordingInformationSr.Enabled = true;
            foreach (ToolStripItem item in ContextRecordingInformationSr.Items)
            {
                SetEnabledToolStripMenuItem(item, true);
            }

            //各削除メニューの逆変数取得
            ToolStripMenuItem? itemBoxDelete = TreeViewSelectBox.ContextMenuStrip!.Items["DeleteCustomBox"] as ToolStripMenuItem;
            // The delete entry and its two children are looked up by Name key. An as-cast gives
            // null when a key is missing or the item has another type, and the ! on itemBoxDelete
            // then throws NullReferenceException, so the designer must keep these names.
            ToolStripMenuItem? forExtensionBox = itemBoxDelete!.DropDownItems["ForExtensionBox"] as ToolStripMenuItem;
            ToolStripMenuItem? forAnsweringMachineBox = itemBoxDelete!.DropDownItems["ForAnsweringMachineBox"] as ToolStripMenuItem;
            // Passed by ref with 1 for the extension-box child and 2 for the answering-machine
            // child; either child may still be null here if its key was not found.
            SetDeleteContextMenu(1, ref forExtensionBox);
            SetDeleteContextMenu(2, ref forAnsweringMachineBox);

            //ログインのタイミングによってメインデバイスの本体のみにするか制御する
            if (!CommonData.Instance.LoginStatus)
            {
                // This block runs after the baseline so that it overrides it, and before the
                // status branches. None of those branches sets these items back to true, so while
                // LoginStatus is false the main-device erase entries stay disabled whatever the
                // status.
                ToolStripMenuItemEraseMainDeviceOnly.Enabled = false;
                ToolStripMenuItemEraseMainDeviceAndPc.Enabled = false;
                ToolStripMenuItemEraseMainDeviceOnlyOp.Enabled = false;
                ToolStripMenuItemEraseMainDeviceAndPcOp.Enabled = false;
                // This entry is reached by position: the fourth item of the Rc menu, then the
                // third entry of its dropdown. The first two children of that entry are disabled
                // to match the two main-device erase items above. If the designer order changes,
                // other entries are disabled, or a failed as-cast makes the ! throw.
                var rcOperationMenu = ContextRecordingInformationRc.Items[3] as ToolStripMenuItem;
                var rcEraseMenu = rcOperationMenu!.DropDownItems[2] as ToolStripMenuItem;
                var rcEraseItems = rcEraseMenu!.DropDownItems;
                rcEraseItems[0].Enabled = false;
                rcEraseItems[1].Enabled = false;
                // In the Sr menu the fourth item's own dropdown holds the entries directly, one
                // level shallower than the Rc path above.
                var srEraseMenu = ContextRecordingInformationSr.Items[3] as ToolStripMenuItem;
                var srEraseItems = srEraseMenu!.DropDownItems;
                srEraseItems[0].Enabled = false;
                srEraseItems[1].Enabled = false;
            }
            else
            {
                // While LoginStatus is true, this is the only extra limit, and no status branch
                // touches ToolStripMenuItemUpdateApplication.
                ToolStripMenuItemUpdateApplication.Enabled = false;
            }

            //ステータスごとの使用制限をかける（以下は各メニュー）
            if (status == 1)
            {
                //ダウンロードフォルダ未選択時のコントロールの状態

                ToolStripMenuItemVoiceMessage.Enabled = false;  //メインメニュー音声メッセージメニュー

                // Status 1 is the broadest restriction. Besides the entries shared with status 2,
                // it also disables the import entries, the pinned button and the combo box and box
                // tree context menus, which no other status turns off.
                ToolStripMenuItemRecordingInformation.Enabled = false;  //詳細情報画像のメインのメニュー
                foreach (ToolStripItem item in ToolStripMenuItemRecordingInformation.DropDownItems)
                {
                    SetEnabledToolStripItem(item, false);
                }
                ToolStripMenuItemDisplayFilter.Enabled = false;  //表示フィルタ
                foreach (ToolStripItem item in ToolStripMenuItemDisplayFilter.DropDownItems)
                {
                    SetEnabledToolStripItem(item, false);
                }
                ToolStripMenuItemMoveDataFromDownload.Enabled = false;  //ダウンロードした音声を取り込むメニュー
                ToolStripMenuItemImportExtensionBoxName.Enabled = false;  //内線BOX名を取り込むメニュー

                ToolStripMenuItemVoiceMessageFld.Enabled = false;  //音声メッセージ

                // The pinned button is reset to on unconditionally above, and only this branch
                // switches it off.
                ToolStripButtonPinned.Enabled = false;  //ピン止め

                ToolStripButtonMarkOp.Enabled = false;  //マーク
                ToolStripButtonSaveMessageOp.Enabled = false;  //音声を保存
                ToolStripDropDownButtonCopyOp.Enabled = false;  //コピー
                ToolStripMenuItemCopyExtensionBoxOp.Enabled = false;    //内線BOXへ
                ToolStripMenuItemCopyAnsweringMachineBoxOp.Enabled = false; //応答メッセージBOXへ
                ToolStripDropDownButtonMoveOp.Enabled = false;  //移動
                ToolStripMenuItemMoveExtensionBoxOp.Enabled = false;    //内線BOXへ
                ToolStripMenuItemMoveAnsweringMachineBoxOp.Enabled = false; //応答メッセージBOXへ
                ToolStripDropDownButtonEraseOp.Enabled = false; //削除
                ToolStripMenuItemEraseMainDeviceOnlyOp.Enabled = false; //本体のみ
                ToolStripMenuItemEraseMainDeviceAndPcOp.Enabled = false;    //本体とPC
                ToolStripMenuItemErasePcOnlyOp.Enabled = false;  //PCのみ
                ToolStripButtonPlayOp.Enabled = false;  //再生
                ToolStripButtonAddMessageOp.Enabled = false;  //音声を追加
                ToolStripButtonUploadOp.Enabled = false;  //転送
                ToolStripButtonPropertyOp.Enabled = false;  //プロパティ
                ToolStripButtonExportListOp.Enabled = false;    //エクスポート

                // The refresh button and the whole display filter dropdown are switched off only
                // in statuses 1 and 2.
                ToolStripButtonUpdateDisplayDsp.Enabled = false;    //最新に更新
                ToolStripDropDownButtonDisplayFilterDsp.Enabled = false;    //表示フィルタ
                ToolStripMenuItemFilterSettingDsp.Enabled = false;  //設定
                ToolStripMenuItemFilterCancellationDsp.Enabled = false; //解除
                ToolStripMenuItemFilterUndownloadedOnlyDsp.Enabled = false; //未DLのみ
                ToolStripMenuItemFilterUnplayedOnlyDsp.Enabled = false; //未再生のみ

                //ダウンロードフォルダコンボボックスのコンテキストメニュー
                ComboBoxDownloadFolder.ContextMenuStrip!.Enabled = false;
                // This mirrors the baseline loop, so the same two-item minimum applies to the
                // combo box context menu.
                for (int i = 0; i < 2; i++)
                {
                    ComboBoxDownloadFolder.ContextMenuStrip!.Items[i].Enabled = false;
                }

                //すべてのBOXツリーのコンテキストメニュー
                TreeViewSelectBox.ContextMenuStrip!.Enabled = false;
                // The box tree's context menu is disabled both as a whole and item by item, and
                // the baseline pass undoes both on the next call.
                foreach (ToolStripItem item in TreeViewSelectBox.ContextMenuStrip!.Items)
                {
                    SetEnabledToolStripMenuItem(item, false);
                }

                //詳細情報画像のコンテキストメニュー
                ContextRecordingInformationRc.Items[0].Enabled = false;  //マーク
                // The Rc menu is addressed only at indices 0, 2, 3, 5, 7, 9 and 11; the positions
                // in between keep the enabled state set by the reset.
                ContextRecordingInformationRc.Items[2].Enabled = false;  //再生
                ContextRecordingInformationRc.Items[3].Enabled = false; //操作
                // The operation submenu at Items[3] has its children disabled as well, so
                // re-enabling only the parent later would still leave its entries off until the
                // next reset pass.
                foreach (ToolStripItem item in (ContextRecordingInformationRc.Items[3] as ToolStripMenuItem)!.DropDownItems)
                {
                    SetEnabledToolStripMenuItem(item, false);
                }
                ContextRecordingInformationRc.Items[5].Enabled = false;  //保存
                ContextRecordingInformationRc.Items[7].Enabled = false; //プロパティ
                ContextRecordingInformationRc.Items[9].Enabled = false; //エクスポート
                // Rc item 11 is disabled only in statuses 1 and 2; status 3, which otherwise
                // disables the same Rc entries, leaves it on.
                ContextRecordingInformationRc.Items[11].Enabled = false;    //音声ダウンロード

                //音声情報画像のコンテキストメニュー
                ContextRecordingInformationSr.Enabled = false;
                foreach (ToolStripItem item in ContextRecordingInformationSr.Items)
                {
                    // Here only ToolStripMenuItem entries reach the helper, while status 2 passes
                    // every item. The Sr parent menu is disabled in both cases.
                    if (item is ToolStripMenuItem toolMenu)
                    {
                        SetEnabledToolStripMenuItem(toolMenu, false);
                    }
                }
            }
            else if (status == 2)
            {
                //一覧に行がない時のコントロールの状態

                ToolStripMenuItemVoiceMessage.Enabled = false;  //メインメニュー音声メッセージメニュー

                // Status 2 repeats status 1 but leaves out the import entries, the pinned button
                // and the combo box and box tree context menus, so those stay at their reset
                // state.
                ToolStripMenuItemRecordingInformation.Enabled = false;  //詳細情報画像のメインのメニュー
                foreach (ToolStripItem item in ToolStripMenuItemRecordingInformation.DropDownItems)
                {
                    SetEnabledToolStripItem(item, false);
                }
                ToolStripMenuItemDisplayFilter.Enabled = false;  //表示フィルタ
                foreach (ToolStripItem item in ToolStripMenuItemDisplayFilter.DropDownItems)
                {
                    SetEnabledToolStripItem(item, false);
                }

                ToolStripMenuItemVoiceMessageFld.Enabled = false;  //音声メッセージ

                ToolStripButtonMarkOp.Enabled = false;  //マーク
                ToolStripButtonSaveMessageOp.Enabled = false;  //音声を保存
                ToolStripDropDownButtonCopyOp.Enabled = false;  //コピー
                ToolStripMenuItemCopyExtensionBoxOp.Enabled = false;    //内線BOXへ
                ToolStripMenuItemCopyAnsweringMachineBoxOp.Enabled = false; //応答メッセージBOXへ
                ToolStripDropDownButtonMoveOp.Enabled = false;  //移動
                ToolStripMenuItemMoveExtensionBoxOp.Enabled = false;    //内線BOXへ
                ToolStripMenuItemMoveAnsweringMachineBoxOp.Enabled = false; //応答メッセージBOXへ
                ToolStripDropDownButtonEraseOp.Enabled = false; //削除
                ToolStripMenuItemEraseMainDeviceOnlyOp.Enabled = false; //本体のみ
                ToolStripMenuItemEraseMainDeviceAndPcOp.Enabled = false;    //本体とPC
                ToolStripMenuItemErasePcOnlyOp.Enabled = false;  //PCのみ
                ToolStripButtonPlayOp.Enabled = false;  //再生
                ToolStripButtonAddMessageOp.Enabled = false;  //音声を追加
                ToolStripButtonUploadOp.Enabled = false;  //転送
                ToolStripButtonPropertyOp.Enabled = false;  //プロパティ
                ToolStripButtonExportListOp.Enabled = false;    //エクスポート

                ToolStripButtonUpdateDisplayDsp.Enabled = false;    //最新に更新
                ToolStripDropDownButtonDisplayFilterDsp.Enabled = false;    //表示フィルタ
                ToolStripMenuItemFilterSettingDsp.Enabled = false;  //設定
                ToolStripMenuItemFilterCancellationDsp.Enabled = false; //解除
                ToolStripMenuItemFilterUndownloadedOnlyDsp.Enabled = false; //未DLのみ
                ToolStripMenuItemFilterUnplayedOnlyDsp.Enabled = false; //未再生のみ

                //詳細情報画像のコンテキストメニュー
                ContextRecordingInformationRc.Items[0].Enabled = false;  //マーク
                ContextRecordingInformationRc.Items[2].Enabled = false;  //再生
                ContextRecordingInformationRc.Items[3].Enabled = false; //操作
                foreach (ToolStripItem item in (ContextRecordingInformationRc.Items[3] as ToolStripMenuItem)!.DropDownItems)
                {
                    SetEnabledToolStripMenuItem(item, false);
                }
                ContextRecordingInformationRc.Items[5].Enabled = false;  //保存
                ContextRecordingInformationRc.Items[7].Enabled = false; //プロパティ
                ContextRecordingInformationRc.Items[9].Enabled = false; //エクスポート
                ContextRecordingInformationRc.Items[11].Enabled = false;    //音声ダウンロード

                //音声情報画像のコンテキストメニュー
                ContextRecordingInformationSr.Enabled = false;
                // Every Sr item, separators included, is passed to the helper, and the parent menu
                // was disabled just before.
                foreach (ToolStripItem item in ContextRecordingInformationSr.Items)
                {
                    SetEnabledToolStripMenuItem(item, false);
                }
            }
            else if (status == 3)
            {
                //留守録・内線メッセージ未選択時のコントロールの状態

                ToolStripMenuItemVoiceMessage.Enabled = false;  //メインメニュー音声メッセージメニュー

                // Status 3 leaves the display filter menus, the export button and the whole Sr
                // context menu at their reset state. It disables the same Rc entries as status 2,
                // except item 11.
                ToolStripMenuItemRecordingInformation.Enabled = false;  //詳細情報画像のメインのメニュー
                foreach (ToolStripItem item in ToolStripMenuItemRecordingInformation.DropDownItems)
                {
                    SetEnabledToolStripItem(item, false);
                }

                ToolStripMenuItemVoiceMessageFld.Enabled = false;  //音声メッセージ

                ToolStripButtonMarkOp.Enabled = false;  //マーク
                ToolStripButtonSaveMessageOp.Enabled = false;  //音声を保存
                ToolStripDropDownButtonCopyOp.Enabled = false;  //コピー
                ToolStripMenuItemCopyExtensionBoxOp.Enabled = false;    //内線BOXへ
                ToolStripMenuItemCopyAnsweringMachineBoxOp.Enabled = false; //応答メッセージBOXへ
                ToolStripDropDownButtonMoveOp.Enabled = false;  //移動
                ToolStripMenuItemMoveExtensionBoxOp.Enabled = false;    //内線BOXへ
                ToolStripMenuItemMoveAnsweringMachineBoxOp.Enabled = false; //応答メッセージBOXへ
                ToolStripDropDownButtonEraseOp.Enabled = false; //削除
                ToolStripMenuItemEraseMainDeviceOnlyOp.Enabled = false; //本体のみ
                ToolStripMenuItemEraseMainDeviceAndPcOp.Enabled = false;    //本体とPC
                ToolStripMenuItemErasePcOnlyOp.Enabled = false;  //PCのみ
                ToolStripButtonPlayOp.Enabled = false;  //再生
                ToolStripButtonAddMessageOp.Enabled = false;  //音声を追加
                ToolStripButtonUploadOp.Enabled = false;  //転送
                ToolStripButtonPropertyOp.Enabled = false;  //プロパティ

                //詳細情報画像のコンテキストメニュー
                ContextRecordingInformationRc.Items[0].Enabled = false;  //マーク
                ContextRecordingInformationRc.Items[2].Enabled = false;  //再生
                ContextRecordingInformationRc.Items[3].Enabled = false; //操作
                foreach (ToolStripItem item in (ContextRecordingInformationRc.Items[3] as ToolStripMenuItem)!.DropDownItems)
                {
                    SetEnabledToolStripMenuItem(item, false);
                }
                ContextRecordingInformationRc.Items[5].Enabled = false;  //保存
                ContextRecordingInformationRc.Items[7].Enabled = false; //プロパティ
                ContextRecordingInformationRc.Items[9].Enabled = false; //エクスポート
            }
            else if (status == 4)
            {
                //応答メッセージ未選択時のコントロールの状態

                ToolStripMenuItemVoiceMessage.Enabled = false;  //メインメニュー音声メッセージメニュー

                // Status 4 leaves the Rc context menu, the export button, the refresh button and
                // the display filter dropdown enabled. It switches off the two only-filter entries
                // both in the main menu and on the toolbar.
                ToolStripMenuItemRecordingInformation.Enabled = false;  //詳細情報画像のメインのメニュー
                foreach (ToolStripItem item in ToolStripMenuItemRecordingInformation.DropDownItems)
                {
                    SetEnabledToolStripItem(item, false);
                }

                // These main-menu only-filter entries are disabled in statuses 4, 7 and 8, always
                // together with their toolbar counterparts.
                ToolStripMenuItemUndownloadedOnly.Enabled = false;  //未DLのみ
                ToolStripMenuItemUnplayedOnly.Enabled = false;  //未再生のみ

                ToolStripMenuItemVoiceMessageFld.Enabled = false;  //音声メッセージ

                ToolStripButtonMarkOp.Enabled = false;  //マーク
                ToolStripButtonSaveMessageOp.Enabled = false;  //音声を保存
                ToolStripDropDownButtonCopyOp.Enabled = false;  //コピー
                ToolStripMenuItemCopyExtensionBoxOp.Enabled = false;    //内線BOXへ
                ToolStripMenuItemCopyAnsweringMachineBoxOp.Enabled = false; //応答メッセージBOXへ
                ToolStripDropDownButtonMoveOp.Enabled = false;  //移動
                ToolStripMenuItemMoveExtensionBoxOp.Enabled = false;    //内線BOXへ
                ToolStripMenuItemMoveAnsweringMachineBoxOp.Enabled = false; //応答メッセージBOXへ
                ToolStripDropDownButtonEraseOp.Enabled = false; //削除
                ToolStripMenuItemEraseMainDeviceOnlyOp.Enabled = false; //本体のみ
                ToolStripMenuItemEraseMainDeviceAndPcOp.Enabled = false;    //本体とPC
                ToolStripMenuItemErasePcOnlyOp.Enabled = false;  //PCのみ
                ToolStripButtonPlayOp.Enabled = false;  //再生
                ToolStripButtonAddMessageOp.Enabled = false;  //音声を追加
                ToolStripButtonUploadOp.Enabled = false;  //転送
                ToolStripButtonPropertyOp.Enabled = false;  //プロパティ

                ToolStripMenuItemFilterUndownloadedOnlyDsp.Enabled = false; //未DLのみかのトグルボタン
                ToolStripMenuItemFilterUnplayedOnlyDsp.Enabled = false; //未再生のみかのトグルボタン

                //音声情報画像のコンテキストメニュー
                foreach (ToolStripItem item in ContextRecordingInformationSr.Items)
                {
                    // Unlike statuses 1 and 2, the Sr menu itself is not disabled here, so it
                    // still opens, with only the entry re-enabled below active.
                    SetEnabledToolStripMenuItem(item, false);
                }
                // The disable-all loop has to come first. This line is the only place in the
                // status branches that sets anything to true, and swapping the two steps would
                // leave item 12 off.
                ContextRecordingInformationSr.Items[12].Enabled = true;    //ダウンロード

            }
            else if (status == 5)
            {
                //音声のある留守録・内線メッセージ選択時のコントロールの状態

                if (TreeViewSelectBox.SelectedNode != null && TreeViewSelectBox.SelectedNode.Parent != null)
                {
                    // The parent is matched by its displayed Text against
                    // ResourceString.CustomBox, so only nodes directly under a node with that text
                    // qualify. A null SelectedNode or a root node skips the test and leaves the
                    // menu enabled.
                    if (TreeViewSelectBox.SelectedNode.Parent.Text == ResourceString.CustomBox)
                    {
                        ToolStripMenuItemVoiceMessage.Enabled = false;  //メインメニュー音声メッセージメニュー
                    }
                }

                // Status 5 is the lightest restriction: only adding and uploading voice are turned
                // off on the menu and toolbar, plus two extra limits that apply under the custom
                // box node.
                ToolStripMenuItemAddMessage.Enabled = false;   //音声を追加
                ToolStripMenuItemUploadToMainDevice.Enabled = false;   //転送

                ToolStripButtonAddMessageOp.Enabled = false;  //音声を追加
                ToolStripButtonUploadOp.Enabled = false;  //転送

                if (TreeViewSelectBox.SelectedNode != null && TreeViewSelectBox.SelectedNode.Parent != null)
                {
                    // This is the same parent test, repeated for the Rc property entry; under a
                    // custom box parent, status 5 disables both the main voice message menu and Rc
                    // item 7.
                    if (TreeViewSelectBox.SelectedNode.Parent.Text == ResourceString.CustomBox)
                    {
                        //詳細情報画像のコンテキストメニュー
                        ContextRecordingInformationRc.Items[7].Enabled = false; //プロパティ
                    }
                }
            }
            else if (status == 6)
            {
                //音声のない留守録・内線メッセージ選択時のコントロールの状態

                if (TreeViewSelectBox.SelectedNode != null && TreeViewSelectBox.SelectedNode.Parent != null)
                {
                    // This is the same custom box test as in status 5, applied to the main voice
                    // message menu.
                    if (TreeViewSelectBox.SelectedNode.Parent.Text == ResourceString.CustomBox)
                    {
                        ToolStripMenuItemVoiceMessage.Enabled = false;  //メインメニュー音声メッセージメニュー
                    }
                }

                // Status 6 disables save, copy, move, play, add and upload on the menu and
                // toolbar, while mark, erase, property and export keep their reset state.
                ToolStripMenuItemSaveMessage.Enabled = false;   //音声を保存
                ToolStripMenuItemCopy.Enabled = false;  //コピー
                // The copy and move dropdown children are disabled one by one alongside their
                // parents, as in statuses 7 and 8.
                foreach (ToolStripItem item in ToolStripMenuItemCopy.DropDownItems)
                {
                    SetEnabledToolStripItem(item, false);
                }
                ToolStripMenuItemMove.Enabled = false;  //移動
                foreach (ToolStripItem item in ToolStripMenuItemMove.DropDownItems)
                {
                    SetEnabledToolStripItem(item, false);
                }
                ToolStripMenuItemPlay.Enabled = false;  //再生
                ToolStripMenuItemAddMessage.Enabled = false;   //音声を追加
                ToolStripMenuItemUploadToMainDevice.Enabled = false;   //転送

                ToolStripButtonSaveMessageOp.Enabled = false;  //音声を保存
                ToolStripDropDownButtonCopyOp.Enabled = false;  //コピー
                ToolStripMenuItemCopyExtensionBoxOp.Enabled = false;    //内線BOXへ
                ToolStripMenuItemCopyAnsweringMachineBoxOp.Enabled = false; //応答メッセージBOXへ
                ToolStripDropDownButtonMoveOp.Enabled = false;  //移動
                ToolStripMenuItemMoveExtensionBoxOp.Enabled = false;    //内線BOXへ
                ToolStripMenuItemMoveAnsweringMachineBoxOp.Enabled = false; //応答メッセージBOXへ
                ToolStripButtonPlayOp.Enabled = false;  //再生
                ToolStripButtonAddMessageOp.Enabled = false;  //音声を追加
                ToolStripButtonUploadOp.Enabled = false;  //転送

                //詳細情報画像のコンテキストメニュー
                ContextRecordingInformationRc.Items[2].Enabled = false;  //再生
                // Only the first two entries of the operation submenu (copy and move) are disabled
                // here; any further entries keep the enabled state set by the reset.
                var operationMenu = ContextRecordingInformationRc.Items[3] as ToolStripMenuItem;
                // The ! on operationMenu throws NullReferenceException if Rc item 3 is not a
                // ToolStripMenuItem. If either dropdown position holds a non-menu item, the helper
                // receives null.
                var copyMenu = operationMenu!.DropDownItems[0] as ToolStripMenuItem;
                SetEnabledToolStripMenuItem(copyMenu, false);
                var moveMenu = operationMenu!.DropDownItems[1] as ToolStripMenuItem;
                SetEnabledToolStripMenuItem(moveMenu, false);
                ContextRecordingInformationRc.Items[5].Enabled = false;  //保存
                // Rc item 7 is disabled only under a custom box parent, the same as in status 5.
                if (TreeViewSelectBox.SelectedNode != null && TreeViewSelectBox.SelectedNode.Parent != null)
                {
                    if (TreeViewSelectBox.SelectedNode.Parent.Text == ResourceString.CustomBox)
                    {
                        ContextRecordingInformationRc.Items[7].Enabled = false; //プロパティ
                    }
                }
            }
            else if (status == 7)
            {
                //音声のある応答メッセージ選択時のコントロールの状態

                ToolStripMenuItemVoiceMessage.Enabled = false;  //メインメニュー音声メッセージメニュー

                // Status 7 turns off copy and move on the menu and toolbar, along with both pairs
                // of only-filter entries. Adding voice and the Sr property entry are limited to
                // single selection.
                ToolStripMenuItemCopy.Enabled = false;  //コピー
                foreach (ToolStripItem item in ToolStripMenuItemCopy.DropDownItems)
                {
                    SetEnabledToolStripItem(item, false);
                }
                ToolStripMenuItemMove.Enabled = false;  //移動
                foreach (ToolStripItem item in ToolStripMenuItemMove.DropDownItems)
                {
                    SetEnabledToolStripItem(item, false);
                }

                // A SelectedRows.Count of 0 or 1 keeps adding voice enabled. With two selected
                // rows, for example, this check disables the menu entry, and the two later checks
                // disable the toolbar button and Sr item 7.
                if (DataGridViewVoiceDataList.SelectedRows.Count > 1)
                {
                    //複数選択のとき
                    ToolStripMenuItemAddMessage.Enabled = false;   //音声を追加
                }

                ToolStripMenuItemUndownloadedOnly.Enabled = false;  //未DLのみ
                ToolStripMenuItemUnplayedOnly.Enabled = false;  //未再生のみ

                ToolStripMenuItemVoiceMessageFld.Enabled = false;  //音声メッセージ

                ToolStripDropDownButtonCopyOp.Enabled = false;  //コピー
                ToolStripMenuItemCopyExtensionBoxOp.Enabled = false;    //内線BOXへ
                ToolStripMenuItemCopyAnsweringMachineBoxOp.Enabled = false; //応答メッセージBOXへ
                ToolStripDropDownButtonMoveOp.Enabled = false;  //移動
                ToolStripMenuItemMoveExtensionBoxOp.Enabled = false;    //内線BOXへ
                ToolStripMenuItemMoveAnsweringMachineBoxOp.Enabled = false; //応答メッセージBOXへ

                ToolStripMenuItemFilterUndownloadedOnlyDsp.Enabled = false; //未DLのみかのトグルボタン
                ToolStripMenuItemFilterUnplayedOnlyDsp.Enabled = false; //未再生のみかのトグルボタン

                if (DataGridViewVoiceDataList.SelectedRows.Count > 1)
                {
                    //複数選択のとき
                    ToolStripButtonAddMessageOp.Enabled = false;  //音声を追加
                }

                if (DataGridViewVoiceDataList.SelectedRows.Count > 1)
                {
                    // Sr item 7 is limited the same way in status 8, and only when more than one
                    // row is selected.
                    ContextRecordingInformationSr.Items[7].Enabled = false;    //プロパティ
                }
            }
            else if (status == 8)
            {
                //音声のない応答メッセージ選択時のコントロールの状態

                ToolStripMenuItemVoiceMessage.Enabled = false;  //メインメニュー音声メッセージメニュー

                // Status 8 disables mark, save, copy, move, erase, play, upload and property on
                // both the menu and the toolbar. Export stays enabled, and adding voice stays
                // enabled only for a single selection.
                ToolStripMenuItemMark.Enabled = false;  //マーク
                ToolStripMenuItemSaveMessage.Enabled = false;   //音声を保存
                ToolStripMenuItemCopy.Enabled = false;  //コピー
                foreach (ToolStripItem item in ToolStripMenuItemCopy.DropDownItems)
                {
                    SetEnabledToolStripItem(item, false);
                }
                ToolStripMenuItemMove.Enabled = false;  //移動
                foreach (ToolStripItem item in ToolStripMenuItemMove.DropDownItems)
                {
                    SetEnabledToolStripItem(item, false);
                }
                ToolStripMenuItemErase.Enabled = false; //削除
                // Every child of the erase menu is switched off here whatever LoginStatus is,
                // unlike other statuses, where only the login rule limits erase entries.
                foreach (ToolStripItem item in ToolStripMenuItemErase.DropDownItems)
                {
                    SetEnabledToolStripItem(item, false);
                }
                ToolStripMenuItemPlay.Enabled = false;  //再生

                if (DataGridViewVoiceDataList.SelectedRows.Count > 1)
                {
                    //複数選択のとき
                    ToolStripMenuItemAddMessage.Enabled = false;   //音声を追加
                }

                // Upload and property are disabled unconditionally here, while in status 7 they
                // keep their reset state.
                ToolStripMenuItemUploadToMainDevice.Enabled = false;   //転送
                ToolStripMenuItemProperty.Enabled = false;  //プロパティ

                ToolStripMenuItemUndownloadedOnly.Enabled = false;  //未DLのみ
                ToolStripMenuItemUnplayedOnly.Enabled = false;  //未再生のみ

                ToolStripMenuItemVoiceMessageFld.Enabled = false;  //音声メッセージ

                // This toolbar list matches the main-menu list above, entry for entry, including
                // the multi-selection check on adding voice.
                ToolStripButtonMarkOp.Enabled = false;  //マーク
                ToolStripButtonSaveMessageOp.Enabled = false;  //音声を保存
                ToolStripDropDownButtonCopyOp.Enabled = false;  //コピー
                ToolStripMenuItemCopyExtensionBoxOp.Enabled = false;    //内線BOXへ
                ToolStripMenuItemCopyAnsweringMachineBoxOp.Enabled = false; //応答メッセージBOXへ
                ToolStripDropDownButtonMoveOp.Enabled = false;  //移動
                ToolStripMenuItemMoveExtensionBoxOp.Enabled = false;    //内線BOXへ
                ToolStripMenuItemMoveAnsweringMachineBoxOp.Enabled = false; //応答メッセージBOXへ

                ToolStripMenuItemFilterUndownloadedOnlyDsp.Enabled = false; //未DLのみかのトグルボタン
                ToolStripMenuItemFilterUnplayedOnlyDsp.Enabled = false; //未再生のみかのトグルボタン

                ToolStripDropDownButtonEraseOp.Enabled = false; //削除
                ToolStripMenuItemEraseMainDeviceOnlyOp.Enabled = false; //本体のみ
                ToolStripMenuItemEraseMainDeviceAndPcOp.Enabled = false;    //本体とPC
                ToolStripMenuItemErasePcOnlyOp.Enabled = false;  //PCのみ
                ToolStripButtonPlayOp.Enabled = false;  //再生

                if (DataGridViewVoiceDataList.SelectedRows.Count > 1)
                {
                    //複数選択のとき
                    ToolStripButtonAddMessageOp.Enabled = false;  //音声を追加
                }

                ToolStripButtonUploadOp.Enabled = false;  //転送
                ToolStripButtonPropertyOp.Enabled = false;  //プロパティ

                //音声情報画像のコンテキストメニュー
                ContextRecordingInformationSr.Items[0].Enabled = false;  //マーク
                ContextRecordingInformationSr.Items[2].Enabled = false; //再生
                // Sr item 3 and its first three dropdown entries are disabled one by one. The cast
                // must succeed, or the ! throws, and the dropdown must hold at least three
                // entries, or indexing throws ArgumentOutOfRangeException.
                ContextRecordingInformationSr.Items[3].Enabled = false;    //削除
                (ContextRecordingInformationSr.Items[3] as ToolStripMenuItem)!.DropDownItems[0].Enabled = false;
                (ContextRecordingInformationSr.Items[3] as ToolStripMenuItem)!.DropDownItems[1].Enabled = false;
                (ContextRecordingInformationSr.Items[3] as ToolStripMenuItem)!.DropDownItems[2].Enabled = false;
                ContextRecordingInformationSr.Items[5].Enabled = false;  //本体へアップロード

                if (DataGridViewVoiceDataList.SelectedRows.Count > 1)
                {
                    //複数選択のとき
                    ContextRecordingInformationSr.Items[7].Enabled = false;    //プロパティ
                }

                // Index 8 here and index 12, which status 4 re-enables, are fixed positions and
                // must match the designer layout.
                ContextRecordingInformationSr.Items[8].Enabled = false;    //保存
                // Sr item 12 is not touched in this branch, so in status 8 it keeps the enabled
                // state from the reset.
                ContextRecordingInformationSr.Items[10].Enabled = false;   //エクスポート
            }

        }

        #endregion フォームコントロール

        #endregion メソッド
    }
}
#pragma warning restore CA1416 // プラットフォームの互換性を検証
