/*
 * Holds the title and message for the informational dialog, and supplies its icon. The icon is
 * taken from index 277 of the system Shell32 library through the native ExtractIconEx and
 * DestroyIcon calls. If extraction fails, it falls back to the standard Information icon drawn
 * onto a blank bitmap of the requested size.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;

namespace VMMAP
{
    /// <summary>
    /// MoveFolderAdForm モデル
    /// </summary>
    public class MoveFolderAdFormModel
    {
        /// <summary>
        /// MoveFolderAdForm uses this as its auto-close timer interval (10 minutes).
        /// </summary>
        public const int AutoOkTimerInterval = 600000;   // 10分
        public const string Shell32Path = @"C:\Windows\System32\Shell32.dll";  // 情報アイコン取得元

        #region プロパティ

        //********** フォーム要素
        //Title Text
        public string Title { get; set; } = "";

        //Label Text;
        public string Message { get; set; } = "";

        /// <summary>
        /// Returns native handles for the large and small versions of the icon at the given index.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern int ExtractIconEx([MarshalAs(UnmanagedType.LPTStr)] string file, int index, out IntPtr largeIconHandle, out IntPtr smallIconHandle, int icons);

        [DllImport("User32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        #endregion プロパティ
        #region Methods

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MoveFolderAdFormModel()
        {
        }

        /// <summary>
        /// 情報アイコンを返す
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Image GetInformationIcon(Size pictureSize)
        {
            // A null result means extraction failed, which triggers the fallback bitmap.
            Image information = this.GetIconImage(277);
            if (information == null)
            {
                // The system icon is drawn at its own size at the top-left corner. It is not
                // scaled to pictureSize; stretching comes from the PictureBox.
                var image = new Bitmap(pictureSize.Width, pictureSize.Height);
                var graphicsObject = Graphics.FromImage(image);
                graphicsObject.DrawIcon(SystemIcons.Information, 0, 0);
                graphicsObject.Dispose();

                information = image;
            }

            return information;
        }
        private Image GetIconImage(int iconIndex)
        {
            // Shell32.dllからアイコンを取得する
            Icon icon = GetIconFromExeDll(Shell32Path, iconIndex, true);
            if (icon != null)
            {
                // The bitmap is an independent image, so the icon can be disposed right away.
                Image image = icon.ToBitmap();
                icon.Dispose();
                return image;
            }

            return null;
        }

        private static Icon GetIconFromExeDll(string path, int iconIndex, bool isLarge)
        {
            try
            {
                // Both handles are cloned into managed Icons, so the native handles can be freed
                // with DestroyIcon. One icon is kept and the other disposed. Any exception on
                // these steps, for example from a zero handle, yields null.
                var icons = new Icon[2];
                var largeIconHandle = IntPtr.Zero;
                var smallIconHandle = IntPtr.Zero;

                ExtractIconEx(path, iconIndex, out largeIconHandle, out smallIconHandle, 1);
                icons[0] = (Icon)Icon.FromHandle(largeIconHandle).Clone();
                icons[1] = (Icon)Icon.FromHandle(smallIconHandle).Clone();
                DestroyIcon(largeIconHandle);
                DestroyIcon(smallIconHandle);

                (isLarge ? icons[1] : icons[0]).Dispose();
                // isLarge true returns the large icon. GetIconImage always passes true.
                return isLarge ? icons[0] : icons[1];
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion Methods
    }
}
