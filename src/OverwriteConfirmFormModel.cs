/*
 * Holds the overwrite dialog's title, message and chosen result, and builds its icon image.
 * GetQuestionIcon first tries to extract icon index 23 from Shell32Path through ExtractIconEx and
 * DestroyIcon. If that yields null, it draws SystemIcons.Question onto a bitmap of the requested
 * size instead. Any exception during extraction comes back as null rather than propagating, which
 * is what lets the fallback run.
 */
using System.Runtime.InteropServices;

namespace VMMAP
{
    /// <summary>
    /// データ構造クラス
    /// </summary>
    public class OverwriteConfirmFormModel
    {
        /// <summary>
        /// ウィンドウタイトル
        /// </summary>
        public string Title { set; get; } = "";
        /// <summary>
        /// 表示画像パス(アイコン等)
        /// </summary>
        public const string Shell32Path = @"C:\Windows\System32\Shell32.dll";
        /// <summary>
        /// 表示メッセージ
        /// </summary>
        public string Message { set; get; } = "";
        /// <summary>
        /// ダイアログの戻り値
        /// </summary>
        public OverwriteDialogResult Result { set; get; }

        /// <summary>
        /// ダイアログのパラメーター
        /// </summary>
        public enum OverwriteDialogResult
        {
            /// <summary>
            /// Listed first, so it is the default value of Result: a dialog closed without any
            /// button handler running reports Cancel.
            /// </summary>
            Cancel,
            Yes,
            No,
            OverwriteAll,
        }

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public OverwriteConfirmFormModel()
        { }

        /// <summary>
        /// クエスチョンマークアイコンを取得する
        /// </summary>
        /// <param name="pictureSize">ピクチャボックスの大きさ(Image型)</param>
        /// <returns>クエスチョンマークアイコンImage型変数</returns>
        public Image GetQuestionIcon(Size pictureSize)
        {
            //Dllファイルから？マークを作成する
            return GetIconImage(23)
                ?? QuestionIconDraw(pictureSize);
        }

        /// <summary>
        /// クエスチョンマーク画像を作成し返します
        /// </summary>
        /// <param name="pictureSize">ピクチャボックスの大きさ(Size型)</param>
        /// <returns>クエスチョンマーク画像(Image型)</returns>
        private Image QuestionIconDraw(Size pictureSize)
        {
            // Sized to the caller's picture box. The system icon is drawn at its own size from the
            // top-left corner, and any remaining area is left untouched.
            Bitmap bitmap = new Bitmap(pictureSize.Width, pictureSize.Height);
            Graphics g = Graphics.FromImage(bitmap);
            g.DrawIcon(SystemIcons.Question, 0, 0);
            // The Graphics is released once drawing is done, while the bitmap itself goes back to
            // the caller, who then owns it.
            g.Dispose();
            return bitmap;
        }

        /// <summary>
        /// 指定したアイコンのファイルパスと、アイコンのインデックスを指定して、アイコンimage型を生成して返す
        /// </summary>
        /// <param name="iconIndex">アイコンのインデックス</param>
        /// <returns>生成したアイコンimage型を返す</returns>
        private Image? GetIconImage(int iconIndex)
        {
            Icon? icon = GetIconFromExeDll(Shell32Path, iconIndex, true);
            // ToBitmap produces a separate Bitmap, so the Icon can be disposed before the image is
            // returned.
            if (icon != null) { Image image = icon.ToBitmap(); icon.Dispose(); return image; }
            else { return null; }
        }

        /// <summary>
        /// 指定したアイコンファイルパス、アイコンのインデックスを指定して、アイコンを作成して返す
        /// </summary>
        /// <param name="path">Dllファイルパス(デフォルト: shell32.dll)</param>
        /// <param name="iconIndex">アイコンのインデックス</param>
        /// <param name="isLarge">32x32on true, 16x16on false</param>
        /// <returns>生成したアイコンimage型を返す(失敗時はnull)</returns>
        private static Icon? GetIconFromExeDll(string path, int iconIndex, bool isLarge)
        {
            Icon? icon;
            try
            {
                //ハンドル値取得
                Icon[] icons = new Icon[2];
                IntPtr largeIcon;
                IntPtr smallIcon;
                // Asks for one icon at iconIndex; a large and a small handle both come back, and
                // the returned count is not read.
                ExtractIconEx(path, iconIndex, out largeIcon, out smallIcon, 1);

                // ハンドル値から Icon オブジェクトを作成する
                icons[0] = (Icon)Icon.FromHandle(largeIcon).Clone();
                // FromHandle does not take ownership of a native handle, so each one is cloned
                // into an Icon that owns its own copy before the handles are destroyed below.
                icons[1] = (Icon)Icon.FromHandle(smallIcon).Clone();

                // ハンドルの破棄
                DestroyIcon(largeIcon);
                // Both extracted handles are released here, and the clones remain valid.
                DestroyIcon(smallIcon);

                // アイコンの返却
                if (isLarge) { icon = icons[0]; icons[1].Dispose(); }
                else { icon = icons[1]; icons[0].Dispose(); }
            }
            catch (Exception)
            {
                // Any failure during extraction or conversion becomes null, which GetQuestionIcon
                // turns into the drawn fallback.
                icon = null;
            }
            return icon;
        }

        /// <summary>
        /// ファイルからアイコンを取り出す
        /// </summary>
        /// <param name="lpszFile">ファイル名</param>
        /// <param name="index">取り出すアイコンのインデックス</param>
        /// <param name="phiconLarge">大きい方のアイコンのハンドル</param>
        /// <param name="phiconSmall">小さい方のアイコンのハンドル</param>
        /// <param name="nIcons">取り出したいアイコンの個数</param>
        /// <returns>取り出したアイコンの個数</returns>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern int ExtractIconEx([MarshalAs(UnmanagedType.LPTStr)] string lpszFile, int index, out System.IntPtr phiconLarge, out System.IntPtr phiconSmall, int nIcons);

        /// <summary>
        /// 渡されたIconのハンドルを破棄する
        /// </summary>
        /// <param name="hIcon">アイコンのハンドル</param>
        /// <returns>成功? or not</returns>
        [DllImport("User32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);
    }
}
