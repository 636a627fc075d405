/*
 * Displays a progress window whose message, bar, counter label and cancel button mirror a
 * ProgressBarFormModel held by a presenter. The presenter owns the model and calls back into
 * Update, or into the narrower MaximumUpdate, ValueUpdate and CounterUpdate, whenever a field
 * changes. The cancel button reports back through presenter.SetCancel. The setMax, setValue,
 * setFullValue and setVisible methods instead write the controls directly and marshal to the UI
 * thread with Invoke. They leave the model untouched, so a later Update puts the model's values
 * back. On load the form centres on its owner, which must be set beforehand.
 */
using VMMAP.Properties;

namespace VMMAP
{
    /// <summary>
    /// プログレスバーで進捗状況を表示する画面
    /// </summary>
    public partial class ProgressBarForm : Form
    {
        public ProgressBarFormPresenter presenter;

        /// <summary>
        /// ProgressBarForm のインスタンスを初期化します。
        /// </summary>
        public ProgressBarForm(ProgressBarFormPresenter.DisplayType dispType = ProgressBarFormPresenter.DisplayType.Normal,
            string windowTitle = "",
            string message = "",
            bool displayCancel = false)
        {
            // Runs first because the presenter's constructor renders the model into these controls
            // through SetDisplayType.
            InitializeComponent();

            //Modelで、データ構造クラスのインスタンスを生成する
            //Presenterで、データ構造クラスをアタッチして、データ生成ができるプレゼンターインスタンス化する
            presenter = new ProgressBarFormPresenter(this, new ProgressBarFormModel(), dispType, windowTitle, message, displayCancel);
        }

        /// <summary>
        /// 初期データ読み込み
        /// </summary>
        private void ProgressBarForm_Load(object sender, EventArgs e)
        {
            //親フォームの中央に移動
            this.Location = new Point(
                (this.Owner.Location.X) + (this.Owner.Width - this.Width) / 2,
                (this.Owner.Location.Y) + (this.Owner.Height - this.Height) / 2);

            //ボタンテキスト設定
            ButtonCancel.Text = ResourceString.ProgressBarForm_ButtonCancel;
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="model">変更後のデータ</param>
        public void Update(ProgressBarFormModel model)
        {
            //Viewに与えられるModel(データ構造クラス)によって、Viewの動作が決定する
            this.Text = model.Title;

            //タイトルとメッセージ、DisplayCancelの考慮
            if (model.DisplayCancel && model.IsCanceled)
            {
                // Once the model is cancelled with DisplayCancel on, its message is replaced by
                // the resource cancel text and the button is disabled so it cannot be pressed
                // again.
                LabelMessage.Text = ResourceString.ProgressBarForm_DisplayCancel;
                ButtonCancel.Enabled = false;
            }
            else
            {
                LabelMessage.Text = model.Message;
                ButtonCancel.Enabled = true;
            }

            //プログレスバー
            ProgressBarControl.Enabled = model.ProgressBarInfo.Enabled;
            ProgressBarControl.Visible = model.ProgressBarInfo.Visible;
            // Each bar property is assigned only when it differs, so repeated Update calls leave
            // an unchanged bar alone.
            if (!ProgressBarControl.Style.Equals(model.ProgressBarInfo.Style))
                ProgressBarControl.Style = model.ProgressBarInfo.Style;
            if (!ProgressBarControl.MarqueeAnimationSpeed.Equals(model.ProgressBarInfo.MarqueeAnimationSpeed))
                ProgressBarControl.MarqueeAnimationSpeed = model.ProgressBarInfo.MarqueeAnimationSpeed;
            // The range is applied before Value, so the value check below and the control both see
            // the new bounds.
            if (!ProgressBarControl.Maximum.Equals(model.ProgressBarInfo.Maximum))
                ProgressBarControl.Maximum = model.ProgressBarInfo.Maximum;
            if (!ProgressBarControl.Minimum.Equals(model.ProgressBarInfo.Minimum))
                ProgressBarControl.Minimum = model.ProgressBarInfo.Minimum;
            if (!ProgressBarControl.Step.Equals(model.ProgressBarInfo.Step))
                ProgressBarControl.Step = model.ProgressBarInfo.Step;
            // A value outside the model's range is skipped and the bar keeps its old value. For
            // example, Minimum 0, Maximum 10 and Value 12 change nothing.
            if(model.ProgressBarInfo.Value >= model.ProgressBarInfo.Minimum && model.ProgressBarInfo.Value <= model.ProgressBarInfo.Maximum)
            { //合理的な値であるなら、プログレスバーに値を適用する
                if (!ProgressBarControl.Value.Equals(model.ProgressBarInfo.Value)) 
                    ProgressBarControl.Value = model.ProgressBarInfo.Value;
            }

            //中止ボタン
            ButtonCancel.Visible = model.CancelVisible;
            
            //カウンター
            LabelCounter.Visible = model.CounterVisible;
            // The text is written even while the label is hidden, so it is current when the
            // counter is made visible.
            LabelCounter.Text = model.CounterString;
            this.Refresh();
        }

        /// <summary>
        /// データ更新（Maximumのみ）
        /// </summary>
        /// <param name="model">Maximumのみ変更したデータ</param>
        public void MaximumUpdate(ProgressBarFormModel model)
        {
            // A negative maximum is ignored and the bar keeps its previous Maximum; Value and all
            // other settings are not touched.
            if (model.ProgressBarInfo.Maximum >= 0)
            {
                ProgressBarControl.Maximum = model.ProgressBarInfo.Maximum;
            }

            this.Refresh();
        }

        /// <summary>
        /// データ更新（Valueのみ）
        /// </summary>
        /// <param name="model">Valueのみ変更したデータ</param>
        public void ValueUpdate(ProgressBarFormModel model)
        {
            //プログレスバー
            //合理的な値であるなら、プログレスバーに値を適用する
            if (model.ProgressBarInfo.Value >= model.ProgressBarInfo.Minimum &&
                model.ProgressBarInfo.Value <= model.ProgressBarInfo.Maximum)
            {
                // The bounds are taken from the model, not from the control, so they must match
                // what was last applied to the bar.
                ProgressBarControl.Value = model.ProgressBarInfo.Value;
            }

            this.Refresh();
        }

        /// <summary>
        /// データ更新（Counterのみ）
        /// </summary>
        /// <param name="model">CounterStringのみ変更したデータ</param>
        public void CounterUpdate(ProgressBarFormModel model)
        {
            // Only the text changes; visibility still follows the last full Update.
            LabelCounter.Text = model.CounterString;
            this.Refresh();
        }

        /// <summary>
        /// 「中止」ボタンをクリックしたとき
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // 中止ボタンが押されると true に設定される
            presenter.SetCancel(true);
        }

        /// <summary>
        /// 最大値を設定する
        /// </summary>
        /// <param name="value">最大値</param>
        public void setMax(int value)
        {
            // When called from a worker thread, the write is queued to the form's thread with
            // Invoke, which blocks until it has run; on the UI thread it is applied directly.
            if (ProgressBarControl.InvokeRequired)
            {
                this.Invoke(new System.Action(() =>
                {
                    ProgressBarControl.Maximum = value;
                    // Only the marshalled branch forces a repaint.
                    Refresh();
                }));
            }
            else
            {
                ProgressBarControl.Maximum = value;
            }
        }

        /// <summary>
        /// 値を設定する
        /// </summary>
        /// <param name="value">値</param>
        public void setValue(int value)
        {
            if (ProgressBarControl.InvokeRequired)
            {
                this.Invoke(new System.Action(() =>
                {
                    // The value is clamped to the current Maximum only: with Maximum 100, a value
                    // of 130 is shown as 100.
                    if (value > ProgressBarControl.Maximum)
                        value = ProgressBarControl.Maximum;
                    ProgressBarControl.Value = value;
                    Refresh();
                }));
            }
            else
            {
                if (value > ProgressBarControl.Maximum)
                    value = ProgressBarControl.Maximum;
                ProgressBarControl.Value = value;
            }
        }

        /// <summary>
        /// 値を最大値にする
        /// </summary>
        public void setFullValue()
        {
            if (ProgressBarControl.InvokeRequired)
            {
                this.Invoke(new System.Action(() =>
                {
                    // Fills the bar up to whatever Maximum the control holds now, which may differ
                    // from the model's Maximum after setMax.
                    ProgressBarControl.Value = ProgressBarControl.Maximum;
                    Refresh();
                }));
            }
            else
            {
                ProgressBarControl.Value = ProgressBarControl.Maximum;
            }
        }

        /// <summary>
        /// 非表示状態の設定
        /// </summary>
        /// <param name="visible">表示するかどうか</param>
        public void setVisible(bool visible)
        {
            // Thread affinity is tested on the bar, but the property changed is the form's own
            // Visible.
            if (ProgressBarControl.InvokeRequired)
            {
                this.Invoke(new System.Action(() =>
                {
                    Visible = visible;
                    Refresh();
                }));
            }
            else
            {
                Visible = visible;
            }
        }
    }
}
