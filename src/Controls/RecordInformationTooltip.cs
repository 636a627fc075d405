/*
 * Draws a fixed-size tooltip that shows a four-line legend instead of any caption text. The
 * constructor turns on owner drawing and hooks the popup and draw events. OnPopup fixes the box at
 * 288 by 76 pixels, and OnDraw paints a white background, a border, the optional 16-pixel icons
 * and each TooltipLineList entry in order. SetTooltipControl attaches the tooltip to a control and
 * enables it, and ClearTooltipControl disables it again.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VMMAP.Controls
{
    class RecordInformationTooltip : ToolTip
    {
        // 余白パラメータ
        private const int _DEF_MARGIN = 4;

        // 強制上書きするフォント
        public Font DisplayFont { get; set; } = null;
        // デフォルトフォント
        private Font _defaultFont = new Font("MS PGothic", 9, FontStyle.Regular, GraphicsUnit.Point);

        // 表示文言
        private List<TooltipLineElement> TooltipLineList = new List<TooltipLineElement>
        {
            new TooltipLineElement {
                // Entries are drawn top to bottom in list order; the first two carry an icon, and
                // the last two are text only, starting at the left margin.
                HeaderImage = VMMAP.Properties.ResourceImage.MessageBubbleOK,
                LineString = "：" + VMMAP.Properties.ResourceString.WithAudioData + "（" +VMMAP.Properties.ResourceString.PlayedOnMainDevice + "）"
            },
            new TooltipLineElement {
                HeaderImage = VMMAP.Properties.ResourceImage.MessageBubble,
                LineString = "：" + VMMAP.Properties.ResourceString.WithAudioData
            },
            new TooltipLineElement {
                HeaderImage = null,
                LineString = VMMAP.Properties.ResourceString.BlueText + "：" + VMMAP.Properties.ResourceString.Unplayed
            },
            new TooltipLineElement {
                HeaderImage = null,
                LineString = VMMAP.Properties.ResourceString.GrayText + "：" + VMMAP.Properties.ResourceString.MainDeviceDataDeleted
            },
        };

        // 画像の設定を行った構造体
        class TooltipLineElement
        {
            /// <summary>
            /// When null, no icon is drawn and the text starts at x 4 instead of x 18.
            /// </summary>
            public Image HeaderImage { get; set; }
            public string LineString { get; set; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RecordInformationTooltip()
        {
            // 描画イベント
            OwnerDraw = true;
            // The Draw event is raised only while OwnerDraw is true, so both handlers depend on
            // the assignment above.
            Popup += new PopupEventHandler(OnPopup);
            Draw += new DrawToolTipEventHandler(OnDraw);
        }

        /// <summary>
        /// 対象コントロールの設定
        /// </summary>
        /// <param name="ctrl"></param>
        public void SetTooltipControl(Control ctrl)
        {
            Active = true;
            // A single space gives the control a non-empty caption so the popup is raised; the
            // caption itself is never painted, because OnDraw draws only TooltipLineList.
            SetToolTip(ctrl, " ");
        }

        /// <summary>
        /// 対象コントロールの設定を削除
        /// </summary>
        public void ClearTooltipControl()
        {
            // Disables the whole tooltip rather than unlinking the control; a later
            // SetTooltipControl call turns it back on.
            Active = false;
        }

        /// <summary>
        /// ポップアップ時のイベント
        /// </summary>
        /// <param name="sender">イベント起因要素</param> 
        /// <param name="e">イベント起因パラメータ</param> 
        void OnPopup(object sender, PopupEventArgs e)
        {
            // サイズ指定
            e.ToolTipSize = new Size(288, 76);
        }

        /// <summary>
        /// 描画時のイベント
        /// </summary>
        /// <param name="sender">イベント起因要素</param> 
        /// <param name="e">イベント起因パラメータ</param> 
        void OnDraw(object sender, DrawToolTipEventArgs e)
        {
            // フォントが未定義の場合にはデフォルト定義
            if (DisplayFont == null)
            {
                // Written to the public property, so the default stays in use for later draws
                // unless a caller sets another font.
                DisplayFont = _defaultFont;
            }

            // 描画パラメータ
            Graphics g = e.Graphics;
            Pen borderPen = new Pen(SystemColors.ControlDark, 2);

            // 「多少」大きめの矩形
            g.FillRectangle(Brushes.White, e.Bounds);
            g.DrawRectangle(borderPen, e.Bounds);

            // 項目単位で設定
            for (int i = 0; i < TooltipLineList.Count; i++)
            {
                // ヘッダ記号の描画有無で調整
                int posStrX = (_DEF_MARGIN);

                // 該当項目構造体
                TooltipLineElement line = TooltipLineList[i];

                // ヘッダ画像の処理
                if (line.HeaderImage != null)
                {
                    // The icon uses fixed coordinates that are not offset by e.Bounds, and it
                    // steps 18 pixels per row, so row 1 sits at y 22.
                    g.DrawImage(line.HeaderImage, _DEF_MARGIN, _DEF_MARGIN + i * (18), 16, 16);// ヘッダ画像を描画
                    posStrX = (18);
                }

                // 文字列を描画
                Font font = new Font(DisplayFont, FontStyle.Regular);
                // Text rows step 16 pixels from a top offset of two margins, so row 0 starts at
                // e.Bounds.Y + 8 and row 3 at e.Bounds.Y + 56.
                g.DrawString(line.LineString,
                             font,
                             Brushes.Black,
                             new PointF(e.Bounds.X + posStrX, e.Bounds.Y + _DEF_MARGIN + i * (16) + _DEF_MARGIN));
                // Each row makes and releases its own regular-style copy of DisplayFont, leaving
                // DisplayFont itself alive.
                font.Dispose();

            }
            // 線の削除
            borderPen.Dispose();
        }
    }
}
