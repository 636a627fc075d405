/*
 * Handles the display-filter menu: it opens the filter dialog that matches the current list,
 * clears the filter, and toggles the undownloaded-only and unplayed-only shortcuts. The condition
 * from the dialog is stored both as the last edited one and as the active one, and then the grid
 * is filtered again. FilterSettingFlag shows whether a filter is in effect, and the toggles read
 * it after filtering to decide their check marks.
 */
namespace VMMAP
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 表示フィルタ：設定
        /// </summary>
        private void ToolStripMenuItemFilterSetting_Click(object sender, EventArgs e)
        {
            // 画面はモデルを直接書き換えるので複製を渡す。絞り込み中はその条件、解除後は前回の入力（なければ初期値）で開く
            if (RecordingInformationListFlag == RecordingInformationType.RecordingMessage)
            {
                var model = (FilterSettingFlag ? FilterNowFindInfo : FilterEditFindInfo)?.ShallowCopy() ?? new FilterSettingFormModel();
                using (var form = new FilterSettingForm(model))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        FilterEditFindInfo = form.GetModel();
                        FilterFindInfo = FilterEditFindInfo;
                        // A condition set in the dialog replaces either shortcut, so both check
                        // marks are cleared.
                        SetFilterOnlyChecked(false, false);
                        // The return value of the filter call is discarded.
                        _ = FilterSetDataGridViewVoiceDataList(FilterFindInfo, true);
                    }
                }
            }
            else
            {
                var model = (FilterSettingFlag ? FilterNowFindInfoS : FilterEditFindInfoS)?.ShallowCopy() ?? new FilterSettingSysResFormModel();
                using (var form = new FilterSettingSysResForm(model))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        FilterEditFindInfoS = form.GetModel();
                        FilterFindInfoS = FilterEditFindInfoS;
                        // This list type has no shortcut marks, so their check state is left as it
                        // is.
                        _ = FilterSetDataGridViewVoiceDataListS(FilterFindInfoS);
                    }
                }
            }
        }

        /// <summary>
        /// 表示フィルタ：解除
        /// </summary>
        private void ToolStripMenuItemFilterCancellation_Click(object sender, EventArgs e)
        {
            FilterSettingCancellation();
            // Clearing the filter clears both marks, whichever shortcut set them.
            SetFilterOnlyChecked(false, false);
        }

        /// <summary>
        /// 表示フィルタ：未ダウンロードのみ（トグル）
        /// </summary>
        private void ToolStripMenuItemUndownloadedOnly_Click(object sender, EventArgs e)
        {
            if (ToolStripMenuItemUndownloadedOnly.Checked)
            {
                // Clicking a toggle that is already checked clears the filter instead of applying
                // it again.
                ToolStripMenuItemFilterCancellation_Click(sender, e);
                return;
            }
            FilterSettingUndownloadedOnly();
            // 該当なしで絞り込めなかったときはチェックしない
            SetFilterOnlyChecked(FilterSettingFlag, false);
        }

        /// <summary>
        /// 表示フィルタ：未再生のみ（トグル）
        /// </summary>
        private void ToolStripMenuItemUnplayedOnly_Click(object sender, EventArgs e)
        {
            if (ToolStripMenuItemUnplayedOnly.Checked)
            {
                ToolStripMenuItemFilterCancellation_Click(sender, e);
                return;
            }
            FilterSettingUnplayedOnly();
            // Only the unplayed mark is set, and only if filtering left FilterSettingFlag true.
            SetFilterOnlyChecked(false, FilterSettingFlag);
        }

        /// <summary>
        /// 表示フィルタのメニューを開く時（一覧の切り替え等で絞り込みが外れていればチェックも外す）
        /// </summary>
        private void ToolStripMenuItemDisplayFilter_DropDownOpening(object sender, EventArgs e)
        {
            // Marks can stay checked after the filter has been dropped elsewhere, so they are
            // cleared just before the menu is shown.
            if (!FilterSettingFlag)
            {
                SetFilterOnlyChecked(false, false);
            }
        }

        /// <summary>
        /// 未ダウンロードのみ・未再生のみのチェック（メインメニューとツールバーの両方）
        /// </summary>
        private void SetFilterOnlyChecked(bool undownloaded, bool unplayed)
        {
            // Each shortcut has a main-menu item and a toolbar item, and both are set together so
            // they always agree.
            ToolStripMenuItemUndownloadedOnly.Checked = undownloaded;
            ToolStripMenuItemFilterUndownloadedOnlyDsp.Checked = undownloaded;
            ToolStripMenuItemUnplayedOnly.Checked = unplayed;
            ToolStripMenuItemFilterUnplayedOnlyDsp.Checked = unplayed;
        }
    }
}
