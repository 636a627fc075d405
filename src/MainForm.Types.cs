/*
 * Nested types for the main form: a record tying a name to a list row and its display position,
 * Win32-style point, rectangle and window placement structures, and two private enums naming
 * choices within the form.
 */
using System;
using System.Windows.Forms;

namespace VMMAP
{
    public partial class MainForm : Form
    {
        //並び順を変更したときは該当箇所に変更を加える　⇒　SimpleVoiceMemoPlayerForm.UpdateSelectedItemList(int newIndex)
        internal class ItemListItem
        {
            //ListViewの行番号と一致
            public int Index;

            //削除時の表示位置　
            public int DisplayIndex;

            //fileFTPInfoが条件つきで削除されたときの名前
            public string Name = "";

            /// <summary>
            /// Stores the three values unchanged; nothing checks that Index and DisplayIndex agree.
            /// </summary>
            public ItemListItem(string name, int index, int displayIndex)
            {
                Name = name;
                Index = index;
                DisplayIndex = displayIndex;
            }
        }

        /// <summary>
        /// Two ints in the order of the Win32 POINT structure, which WINDOWPLACEMENT embeds.
        /// </summary>
        [Serializable]
        public struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }
        }

        /// <summary>
        /// Four ints in Win32 RECT order: left, top, right, bottom; width is Right minus Left.
        /// </summary>
        [Serializable]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }
        }

        private enum RecordingInformationType
        {
            None,
            SystemResponseMessage,
            RecordingMessage,
        }

        private enum RunDownloadKind
        {
            InformationOnly,
            InformationAndVoiceMessage,
            SystemResponseMessage,
            SelectedMessage
        }

        /// <summary>
        /// Fields follow the Win32 WINDOWPLACEMENT layout, with nested POINT and RECT values;
        /// Serializable lets a placement be stored and restored through serialization.
        /// </summary>
        [Serializable]
        public struct WINDOWPLACEMENT
        {
            public int length;
            public int flags;
            public int showCmd;
            public POINT ptMinPosition;
            public POINT ptMaxPosition;
            public RECT rcNormalPosition;
        }
    }
}
