/*
 * Sets up the base dialog as a screen-centered notice with a title and a message. All three button
 * texts are empty, so no Yes, No or extend button is shown. The warning bitmap is stored but stays
 * hidden because enaImgIcon is false, so Load centers the message instead.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VMMAP.Forms.DialogForm
{
    class InstallMsgDlg : InquiryDialogYesNo
    {
        //***** インスタンス、プロパティ
        private Settings settings;

        public InstallMsgDlg()
        {
            settings.strTitle = "インストール開始";
            settings.strMessage = "\n" +
                                    "ダウンロード完了しました。インストールを開始します。";
            settings.moveMessageLocX = 0;
            settings.strBtnYes = string.Empty;
            settings.strBtnNo = string.Empty;
            settings.moveBtnYesNoLocX = 0;
            settings.strBtnExtend = string.Empty;
            settings.enaBtnExtend = false;
            settings.sizeAlignBtnExtend = false;

            settings.imgIcon = System.Drawing.SystemIcons.Warning.ToBitmap();
            settings.enaImgIcon = false;

            this.base_settings = settings;
            StartPosition = FormStartPosition.CenterScreen;

        }
    }
}
