/*
 * A TextBox whose native window is created from the Windows "SysIPAddress32" IP address control
 * class. It holds its own cloned copy of the shared default font, and it treats the left and right
 * arrow keys as input for the control.
 */
using System.Drawing;
using System.Windows.Forms;
using VMMAP.Models;

namespace VMMAP
{
    /// <summary>
    /// IPTextBoxクラス
    /// </summary>
    internal class IPTextBox : TextBox
    {
        public IPTextBox()
        {
            // prohibit adjust to accessible small font size
            this.Font = CommonData.Instance.DefaultFont;
        }

        public sealed override Font Font
        {
            get => base.Font;
            set => base.Font = (Font)value.Clone();  // disconnect between our control font and ambient properties
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ClassName = "SysIPAddress32";
                return createParams;
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Left and Right are reported as input keys, so the control receives them instead of
            // the form using them for focus navigation.
            return base.IsInputKey(keyData) || keyData == Keys.Left || keyData == Keys.Right;
        }
    }
}
