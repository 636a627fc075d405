/*
 * Shows and edits three groups of settings (which boxes are auto-deleted, pre-download with an
 * upper limit and a folder, and the auto-backup schedule), forwarding each control change to the
 * presenter built in the constructor. On Load it fills the weekday and day lists, hooks the
 * control events, asks the presenter for initial values, and then raises dataChanged. The
 * presenter pushes model state back through Update, CreateBoxInfo and the other public methods. OK
 * validates through the presenter and then saves in a fixed order before setting DialogResult.
 */
using System;
using System.Windows.Forms;
using VMMAP.Properties;

namespace VMMAP
{
    /// <summary>
    /// 各種設定画面
    /// </summary>
    public partial class VariousSettingsForm : Form
    {
        /// <summary>
        /// Loadで発生させる。Presenterがコンストラクタで購読する
        /// </summary>
        public event EventHandler dataChanged;

        private VariousSettingsFormPresenter presenter;

        /// <summary>
        /// 自動バックアップ頻度（0:しない 1:毎日 2:毎週 3:毎月）
        /// </summary>
        private const int BakHindoWeekly = 2;
        /// <summary>
        /// These values are compared with ComboBoxBakHindo.SelectedIndex and model.nBakHindo, so
        /// the items of that combo box must stay in this order.
        /// </summary>
        private const int BakHindoMonthly = 3;

        /// <summary>
        /// 自動バックアップのフォルダの分け方（0:月ごと 1:年ごと 2:まとめる 3:日ごと）
        /// </summary>
        private const int BakTimingMonthly = 0;
        /// <summary>
        /// These values are compared with ComboBoxBakTiming.SelectedIndex, so that combo box's item
        /// order must match.
        /// </summary>
        private const int BakTimingDaily = 3;

        public VariousSettingsForm()
        {
            InitializeComponent();

            // The presenter is created after InitializeComponent, so the controls already exist
            // when it receives the view, and it is ready before Load calls into it.
            presenter = new VariousSettingsFormPresenter(this, new VariousSettingsFormModel());
        }

        private void VariousSettingsForm_Load(object sender, EventArgs e)
        {
            // Initialize runs before dataChanged, so the choice lists are filled and the handlers
            // hooked before the presenter reacts to the event.
            Initialize();

            //Presenterで行いたいデータ受信イベント
            if (dataChanged != null)
            {
                dataChanged(sender, e);
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            //選択肢（曜日、日付）
            ComboBoxBakWk.Items.AddRange(presenter.GetWeekStringList().ToArray());
            // Item i of the day list stands for day i+1: SetBakDd adds 1 and AutoBackupUpdate
            // subtracts 1.
            ComboBoxBakDd.Items.AddRange(presenter.GetDayOfMonth().ToArray());

            //イベントを登録
            ListViewAnsweringMachineBox.ItemChecked += new ItemCheckedEventHandler(ListViewBox_ItemChecked);
            // Both list views share one handler, which tells them apart by sender.
            ListViewExtensionBox.ItemChecked += new ItemCheckedEventHandler(ListViewBox_ItemChecked);
            // These handlers are registered before SetInitialValue, so any control value set from
            // then on raises them and is sent back to the presenter setters.
            CheckBoxAlwaysDownload.CheckedChanged += new EventHandler(CheckBoxAlwaysDownload_CheckedChanged);
            ComboBoxBakHindo.SelectedIndexChanged += new EventHandler(ComboBoxBak_SelectedIndexChanged);
            ComboBoxBakWk.SelectedIndexChanged += new EventHandler(ComboBoxBak_SelectedIndexChanged);
            ComboBoxBakDd.SelectedIndexChanged += new EventHandler(ComboBoxBak_SelectedIndexChanged);
            ComboBoxBakTiming.SelectedIndexChanged += new EventHandler(ComboBoxBak_SelectedIndexChanged);
            DateTimePickerBakTime.ValueChanged += new EventHandler(DateTimePickerBakTime_ValueChanged);

            //初期値設定
            presenter.SetInitialValue();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            bool alwaysDownload = CheckBoxAlwaysDownload.Checked;
            //上限は選択肢の順（1:20000 2:10000 3:5000）
            int upperLimit = ComboBoxUpperLimit.SelectedIndex + 1;
            string downloadPath = TextBoxAlwaysDownloadFolder.Text;

            //自動削除の確認、事前ダウンロードの入力チェック
            if (!presenter.AutoDeleteJudgeOk())
            {
                // Returning leaves the dialog open and unchanged, so the user can correct the
                // input and press OK again.
                return;
            }
            if (!presenter.AlwaysDownloadJudgeOk(alwaysDownload, upperLimit, downloadPath))
            {
                return;
            }

            //自動削除はダウンロードの前に保存する（事前ダウンロードで自動削除するため）
            presenter.SaveAutoDeleteInfo();

            //事前ダウンロードを有効にしたフォルダをダウンロードする（保存済みの設定と比べるため保存の前に行う）
            if (!presenter.RunDownloadFolder(alwaysDownload, upperLimit, downloadPath))
            {
                // If the download fails, the auto-delete settings stay saved, while the
                // pre-download and backup settings are not saved.
                return;
            }
            presenter.SaveAlwaysDownloadInfo(alwaysDownload, upperLimit, downloadPath);

            presenter.SaveAutoBackupInfo();

            // When the form is shown modally, setting DialogResult closes it and returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form this way reports DialogResult.Cancel, and nothing is saved.
            Close();
        }

        /// <summary>
        /// 事前ダウンロード先フォルダの選択
        /// </summary>
        private void ButtonAlwaysDownloadFolder_Click(object sender, EventArgs e)
        {
            //入力済みのパスがあればそこから、なければ既定のフォルダから選択する
            if (TextBoxAlwaysDownloadFolder.Text != string.Empty)
            {
                // The typed text is passed through the presenter before it becomes the dialog's
                // starting folder.
                FolderBrowserDialogAlwaysDownload.SelectedPath = presenter.ConvertAlwaysDownloadPath(TextBoxAlwaysDownloadFolder.Text);
            }
            else
            {
                FolderBrowserDialogAlwaysDownload.SelectedPath = presenter.GetAlwaysDownloadInitFolder();
            }
            if (FolderBrowserDialogAlwaysDownload.ShowDialog(this) == DialogResult.OK)
            {
                // The text box is overwritten only when the user confirms, so cancelling keeps the
                // previous path.
                TextBoxAlwaysDownloadFolder.Text = FolderBrowserDialogAlwaysDownload.SelectedPath;
            }
        }

        /// <summary>
        /// ボックスのチェックが変更になった時
        /// </summary>
        private void ListViewBox_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Any sender other than the answering machine list is treated as the extension list.
            string type = sender == ListViewAnsweringMachineBox ? ResourceString.RusurokuFolderName : ResourceString.NaisenFolderName;
            // The row index matches the order of model.itemAns or model.itemExt, because
            // CreateBoxInfo adds those items in list order.
            presenter.SetBoxItemChecked(type, e.Item.Index, e.Item.Checked);
        }

        private void CheckBoxAlwaysDownload_CheckedChanged(object sender, EventArgs e)
        {
            //上限とフォルダは事前ダウンロードするときだけ指定する
            ComboBoxUpperLimit.Enabled = CheckBoxAlwaysDownload.Checked;
            TextBoxAlwaysDownloadFolder.Enabled = CheckBoxAlwaysDownload.Checked;
            ButtonAlwaysDownloadFolder.Enabled = CheckBoxAlwaysDownload.Checked;
        }

        /// <summary>
        /// 自動バックアップの選択が変更になった時
        /// </summary>
        private void ComboBoxBak_SelectedIndexChanged(object sender, EventArgs e)
        {
            //毎週・毎月では日ごとのフォルダは選べない（設定ファイルの読み込みでも月ごとに戻される）
            int hindo = ComboBoxBakHindo.SelectedIndex;
            // For example, weekly (2) with daily folders (3) resets the folder choice to 0.
            // Setting it raises this handler again with ComboBoxBakTiming as sender, which stores
            // 0 through SetBakTiming; the inner call no longer sees 3, so it does not loop.
            if ((hindo == BakHindoWeekly || hindo == BakHindoMonthly) && ComboBoxBakTiming.SelectedIndex == BakTimingDaily)
            {
                ComboBoxBakTiming.SelectedIndex = BakTimingMonthly;
            }

            // Each branch forwards only the value of the control that changed.
            if (sender == ComboBoxBakHindo)
            {
                presenter.SetBakHindo(hindo);
                SetBakEnabled(hindo);
            }
            else if (sender == ComboBoxBakWk) presenter.SetBakWk(ComboBoxBakWk.SelectedIndex);
            else if (sender == ComboBoxBakDd) presenter.SetBakDd(ComboBoxBakDd.SelectedIndex + 1);
            else if (sender == ComboBoxBakTiming) presenter.SetBakTiming(ComboBoxBakTiming.SelectedIndex);
        }

        private void DateTimePickerBakTime_ValueChanged(object sender, EventArgs e)
        {
            // The full Value is passed, date part included.
            presenter.SetBakHHMM(DateTimePickerBakTime.Value);
        }

        /// <summary>
        /// 頻度に応じて曜日・日付・時刻・フォルダの分け方を有効にする
        /// </summary>
        private void SetBakEnabled(int hindo)
        {
            // Hindo 0 disables all four controls; 1 (daily) enables only the time and folder
            // choice; 2 also enables the weekday; 3 also enables the day of month.
            ComboBoxBakWk.Enabled = hindo == BakHindoWeekly;
            ComboBoxBakDd.Enabled = hindo == BakHindoMonthly;
            DateTimePickerBakTime.Enabled = hindo != 0;
            ComboBoxBakTiming.Enabled = hindo != 0;
        }

        /// <summary>
        /// 画面を更新する
        /// </summary>
        public void Update(VariousSettingsFormModel model)
        {
            // The box lists themselves are not rebuilt here; only CreateBoxInfo replaces them.
            BoxInfoEnabled(model);
            AlwaysDownloadUpdate(model);
            AutoBackupUpdate(model);
        }

        /// <summary>
        /// 自動削除するボックスの一覧を作る（チェックの変更はPresenterに渡す）
        /// </summary>
        public void CreateBoxInfo(VariousSettingsFormModel model)
        {
            // The lists are cleared first, so repeated calls replace the rows instead of adding
            // duplicates.
            ListViewAnsweringMachineBox.Items.Clear();
            ListViewExtensionBox.Items.Clear();
            ListViewAnsweringMachineBox.Items.AddRange(model.itemAns.ToArray());
            ListViewExtensionBox.Items.AddRange(model.itemExt.ToArray());
        }

        public void BoxInfoEnabled(VariousSettingsFormModel model)
        {
            ListViewAnsweringMachineBox.Enabled = model.AutoDeleteBoxInfoEnabled;
            ListViewExtensionBox.Enabled = model.AutoDeleteBoxInfoEnabled;
        }

        public void AlwaysDownloadUpdate(VariousSettingsFormModel model)
        {
            CheckBoxAlwaysDownload.Checked = model.AlwaysDownload;
            // This is the inverse of the mapping in ButtonOK_Click: limit 1 selects index 0.
            ComboBoxUpperLimit.SelectedIndex = model.AlwaysDownloadUpperLimit - 1;
            TextBoxAlwaysDownloadFolder.Text = model.AlwaysDownloadPath;
            // The handler is called directly because CheckedChanged is raised only when the value
            // actually changes, and the enabled states must be refreshed even when Checked already
            // matches.
            CheckBoxAlwaysDownload_CheckedChanged(CheckBoxAlwaysDownload, EventArgs.Empty);
        }

        public void AutoBackupUpdate(VariousSettingsFormModel model)
        {
            // Setting SelectedIndex to a new value raises ComboBoxBak_SelectedIndexChanged, which
            // writes the value back to the presenter.
            ComboBoxBakHindo.SelectedIndex = model.nBakHindo;
            ComboBoxBakWk.SelectedIndex = model.nBakWk;
            // For example, nBakDd 1 selects index 0.
            ComboBoxBakDd.SelectedIndex = model.nBakDd - 1;
            // For example, nBakHH 2 and nBakmm 30 give 02:30 today.
            DateTimePickerBakTime.Value = DateTime.Today.AddHours(model.nBakHH).AddMinutes(model.nBakmm);
            ComboBoxBakTiming.SelectedIndex = model.nTiming;
            // SetBakEnabled is called explicitly because no SelectedIndexChanged fires when the
            // frequency index is already the same.
            SetBakEnabled(model.nBakHindo);
        }

        public void ShowErrorNoBoxes(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Unlike ShowMessageBox, this discards the button the user pressed.
            MessageBoxEx.Show(this, text, caption, buttons, icon);
        }

        public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBoxEx.Show(this, text, caption, buttons, icon);
        }
    }
}
