/*
 * A property dialog for one recorded message shows its file name, box number, message name,
 * length, mark and upload state, and lets only the message name and mark be edited. On Load the
 * presenter reads the file's status record and pushes it to the form; edits raise dataChanged,
 * which the presenter copies into the model. OK runs UpdateInfo, which validates, confirms, writes
 * the record and message name, then renames the audio file and its .vminf companion with the
 * current time, closing the dialog only on success.
 */
using VMMAP.Models;
using VMMAP.Library;

namespace VMMAP
{
    public partial class PropertySysResForm : Form
    {
        private PropertySysResFormPresenter presenter;
        public PropertySysResForm(string path)
        {
            // InitializeComponent must run first, because the presenter constructor calls Update,
            // which writes into the designer-created controls.
            InitializeComponent();

            // Presenter に View と Model のインスタンスを渡す
            this.presenter = new PropertySysResFormPresenter(this, new PropertySysResFormModel(path));
        }

        private void PropertySysResForm_Load(object sender, EventArgs e)
        {
            // The form itself is the sender here, so the presenter's type checks skip it and the
            // model is not changed.
            Initialize();
            // dataChangedをPresenter側で購読できるように。
            if (dataChanged != null) dataChanged(sender, e);
        }

        /// <summary>
        /// OKボタンが押されたときの処理
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e) {
            // 更新して、正常だったら閉じる
            if (!presenter.UpdateInfo()) return;
            // Setting DialogResult closes a form shown as a modal dialog; a false result from
            // UpdateInfo keeps it open for correction.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        //キャンセルボタンが押されたときの処理　
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Initialize() {
            presenter.SetInitialValue();
        }

        /// <summary>
        /// 表示情報を更新
        /// </summary>
        public void Update(PropertySysResFormModel model)
        {
            // Setting TextBoxMessageName.Text and CheckBoxMark.Checked can raise their change
            // events, which feed the same values back into the model through the presenter.
            TextBoxFileName.Text = model.FileName;             // ファイル名
            TextBoxBoxNumber.Text = model.BoxNumber;    // ボックス番号
            TextBoxMessageName.Text = model.MessageName; // 発信者通知名
            TextBoxLength.Text = model.Length;  // 録音時間秒数
            CheckBoxMark.Checked = model.Mark;  // マーク状態
            CheckBoxUpload.Checked = model.Upload;  //アップロード状態
            // SetInitialValue sets all four flags false, so these controls only display; the
            // message name box and mark check box have no flag and stay editable.
            TextBoxFileName.Enabled = model.fFileName;
            TextBoxBoxNumber.Enabled = model.fBoxNumber;
            TextBoxLength.Enabled = model.fLength;
            this.CheckBoxUpload.Enabled = model.fUpload;

        }

        /// <summary>
        /// Forwards every change to dataChanged; the presenter picks out the field by the sender's
        /// Name.
        /// </summary>
        private void TextBoxMessageName_TextChanged(object sender, EventArgs e)
        {
            if (dataChanged != null)
            {
                dataChanged(sender, e);
            }
        }

        private void CheckBoxMark_CheckedChanged(object sender, EventArgs e)
        {
            if (dataChanged != null)
            {
                dataChanged(sender, e);
            }
        }

        //編集エリアが変更されたときに発生するイベント
        public event EventHandler dataChanged;
    }
    /// <summary>
    /// State shared by form and presenter: display strings, the file path, the full status record
    /// and enable flags for the read-only controls.
    /// </summary>
    public class PropertySysResFormModel {
        public string FileName { get; set; }
        public string BoxNumber { get; set; }
        public string MessageName { get; set; }
        public string Length { get; set; }
        public bool Mark { get; set; }
        public bool Upload { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// Holds the whole record read at load, so UpdateInfo writes back unedited fields as they
        /// were read.
        /// </summary>
        internal FileStatusInfo Info { get; set; }
        public bool fFileName { get; set; }
        public bool fBoxNumber { get; set; }
        public bool fLength { get; set; }
        public bool fUpload { get; set; }

        public PropertySysResFormModel(string path) {
            this.Path = path;
            this.Info = new FileStatusInfo();
            FileName = "";
            BoxNumber = "";
            MessageName = "";
            Length = "";
            Mark = false;
            Upload = false;
            fFileName = false;
            fBoxNumber = false;
            fLength = false;
            fUpload = false;
        }
    }
    public class PropertySysResFormPresenter {
        // private fields
        private PropertySysResForm view;
        private PropertySysResFormModel model;

        public PropertySysResFormPresenter(PropertySysResForm view, PropertySysResFormModel model) {
            this.view = view;
            this.model = model;

            this.view.dataChanged += new EventHandler(this.viewDataChanged);
            view.Update(model);
        }
        /// <summary>
        /// Only TextBoxMessageName and CheckBoxMark change the model; the names must match the
        /// designer's Name values.
        /// </summary>
        private void viewDataChanged(Object? sender, EventArgs e) {
            if (sender != null) {
                if (sender as TextBox != null) {
                    TextBox tb = (TextBox)sender;
                    if (tb.Name == "TextBoxMessageName") model.MessageName = tb.Text;
                }

                if (sender as CheckBox != null) {
                    CheckBox cb = (CheckBox)sender;
                    if (cb.Name == "CheckBoxMark") model.Mark = cb.Checked;
                }
            }
        }

        /// <summary>
        /// フォームオープン時の初期値を設定
        /// </summary>
        public void SetInitialValue() {

            FileManager fileManager = new FileManager();
            FileStatusInfo statusInfo = new FileStatusInfo();
            fileManager.ReadInfoOne(model.Path, ref statusInfo);

            model.Info = statusInfo;
            model.FileName = Path.GetFileName(model.Path);             // ファイル名
            model.BoxNumber = statusInfo.file_info.sts_szBoxNo;     // ボックス番号
            // The message name shown and edited here is sts_szCalled_Name, the same field
            // UpdateInfo writes back.
            model.MessageName = statusInfo.file_info.sts_szCalled_Name; // 発信者通知名
            model.Length = statusInfo.file_info.sts_szRecTime;  // 録音時間秒数
            model.Mark = (statusInfo.file_info.sts_bFlg == 0) ? false : true;  // マーク状態
            // Both flags treat any nonzero byte as set; Upload comes from sts_bPlay and, unlike
            // Mark, is never written back by UpdateInfo.
            model.Upload = (statusInfo.file_info.sts_bPlay == 0) ? false : true;  // アップロード状態
            model.fFileName = false;
            model.fBoxNumber = false;
            model.fLength = false;
            model.fUpload = false;

            view.Update(model);
            return;  // success
        }

        /// <summary>
        /// DBの情報を更新(modelデータベースへ書き込む)
        /// </summary>
        public bool UpdateInfo() {
            // Each check below returns at its first failure, so only one error box appears.
            FileManager fileManager = new FileManager();

            // 入力チェック
            if (model.MessageName.Contains(',')) {
                System.Windows.Forms.MessageBox.Show(VMMAP.Properties.ResourceString.Property_InputError,
                        VMMAP.Properties.ResourceString.Error,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            // The limit is in code page 932 bytes: 10 full-width characters (20 bytes) pass and 11
            // (22 bytes) fail, while 20 ASCII characters pass; MaxLength of 20 counts characters,
            // so this byte check is what rejects longer full-width names.
            if (System.Text.Encoding.GetEncoding(932).GetByteCount(model.MessageName) > 20) {
                System.Windows.Forms.MessageBox.Show(VMMAP.Properties.ResourceString.Property_InputError,
                        VMMAP.Properties.ResourceString.Error,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            // メッセージを出して、OKだったら処理続行する
            if (System.Windows.Forms.MessageBox.Show(VMMAP.Properties.ResourceString.Property_ConfirmMsg,
                    VMMAP.Properties.ResourceString.Property_ConfirmTitle,
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) {

                //処理中止
                return false;
            }

            //書き込み前の準備
            model.Info.file_info.sts_szCalled_Name = model.MessageName;
            // Setting the mark ORs in bit 0 and keeps the other bits. Clearing writes 0 as the
            // mark button does, since the list shows any nonzero byte as marked. Example: 0x83
            // becomes 0 when cleared and stays 0x83 when set.
            if(model.Mark)
                model.Info.file_info.sts_bFlg |= 0x01;
            else
                model.Info.file_info.sts_bFlg = 0;

            //書き込み
            VMMAP.Models.FileStatusInfo model_Info = model.Info;
            // Both writes run even if the first fails, since each is a separate statement; the
            // rename follows only when both succeed.
            bool infoUpdated = fileManager.UpdateInfo(model.Path, ref model_Info);
            bool msgNameUpdated = fileManager.UpdateMsgNm(model.Path, ref model_Info);

            //ファイル名の日時変更（現在日時に変更）
            if (infoUpdated && msgNameUpdated != false)
            {
                DateTime dt = DateTime.Now;
                // The new name keeps all but the last 30 characters of the path, appends a
                // yyyyMMddHHmm stamp, an underscore and the day name, then the old path's last 14
                // characters. DayOfWeek counts Sunday as 0, so Sunday passes 1 and Saturday 7. A
                // path shorter than 30 characters makes Substring throw here, outside the try.
                string newPath = model.Path.Substring(0, model.Path.Length - 30) + dt.ToString("yyyyMMddHHmm") + "_" + Utility.GetDayOfWeekName((int)dt.DayOfWeek + 1, true) + model.Path.Substring(model.Path.Length - 14, 14);

                //aacファイルを置き換える
                try
                {
                    // Paths without .aac skip both moves yet still reach the true return.
                    if (model.Path.Contains(".aac"))
                    {
                        // The audio file is moved before its .vminf companion. If the second move
                        // fails, the catch below moves the audio back to its old name.
                        System.IO.File.Move(model.Path, newPath);
                        string oldvminfPath = model.Path.Replace(".aac", ".vminf");
                        string newvminfPath = newPath.Replace(".aac", ".vminf");
                        //vminfファイルを置き換える
                        System.IO.File.Move(oldvminfPath, newvminfPath);
                    }
                }
                catch
                {
                    // Undoes the audio move only when it happened, that is, the new file exists
                    // and the old one is gone; the record and message-name writes already made
                    // stay in place.
                    if (System.IO.File.Exists(newPath) && !System.IO.File.Exists(model.Path)) System.IO.File.Move(newPath, model.Path);
                    System.Windows.Forms.MessageBox.Show(VMMAP.Properties.ResourceString.Property_InputError,
                            VMMAP.Properties.ResourceString.Error,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }
            }
            else {
                // Reached when either write reported failure, so no file is renamed.
                System.Windows.Forms.MessageBox.Show(VMMAP.Properties.ResourceString.Property_InputError,
                        VMMAP.Properties.ResourceString.Error,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

                // True lets ButtonOK_Click set DialogResult and close the form.
                return true;
        }
    }

}
