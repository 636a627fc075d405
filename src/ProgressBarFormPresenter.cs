/*
 * Keeps the progress window's state in a ProgressBarFormModel and mirrors each change onto the
 * ProgressBarForm. Every setter writes one model field and then asks the view to redraw. Most
 * setters call the full Update, the Only variants call MaximumUpdate or ValueUpdate, and counter
 * changes rebuild the counter text and call CounterUpdate. Getters read the model, so GetCancel
 * reports a click once SetCancel has stored it. None of these calls use Invoke, so they must run
 * on the thread that owns the form.
 */
namespace VMMAP
{
    /// <summary>
    /// プログレスバー画面専用プレゼンター
    /// </summary>
    public class ProgressBarFormPresenter
    {
        /// <summary>
        /// コントロールの表示を定義
        /// </summary>
        public enum DisplayType
        {
            /// <summary>
            /// 通常
            /// </summary>
            Normal,
            /// <summary>
            /// Cancel表示あり
            /// </summary>
            WithCancel,
            /// <summary>
            /// Cancel表示あり、Counter表示あり
            /// </summary>
            WithCancelAndCount
        }
        /// <summary>
        /// ビュー要素を取り込む変数
        /// </summary>
        private ProgressBarForm view;
        /// <summary>
        /// 流動部を取り込む変数
        /// </summary>
        private ProgressBarFormModel model;

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public ProgressBarFormPresenter(
            ProgressBarForm view,
            ProgressBarFormModel model,
            DisplayType dispType,
            string windowTitle,
            string message,
            bool displayCancel)
        {
            //引数により各変数をセットする
            this.view = view;
            this.model = model;

            // Title and message are stored before SetDisplayType, so the first Update it triggers
            // already shows them.
            model.Title = windowTitle;
            model.Message = message;
            SetDisplayType(dispType);
            // Set after that first render. It only matters once IsCanceled becomes true, and the
            // next Update picks it up.
            model.DisplayCancel = displayCancel;
        }

        /// <summary>
        /// コントロールの表示を変更する
        /// </summary>
        /// <param name="dispType">表示設定のenum値</param>
        /// <returns>実行後Viewにも値を送り、Viewも更新される</returns>
        public void SetDisplayType(DisplayType dispType)
        {
            // Maps the display type to the two visibility flags: WithCancel shows only the cancel
            // button, and WithCancelAndCount shows both the button and the counter.
            switch (dispType)
            {
                case DisplayType.WithCancel:
                    model.CancelVisible = true;
                    model.CounterVisible = false;
                    break;
                case DisplayType.WithCancelAndCount:
                    model.CancelVisible = true;
                    model.CounterVisible = true;
                    break;
                // Normal, and any value outside the enum, hides both.
                default:
                    model.CancelVisible = false;
                    model.CounterVisible = false;
                    break;
            }
            // Also runs during construction, so the view's controls must already exist when the
            // presenter is built.
            view.Update(model);
        }

        /// <summary>
        /// ウィンドウタイトルを変更する
        /// </summary>
        /// <param name="title">ウィンドウタイトル</param>
        /// <returns>実行後Viewにも値を送り、Viewも更新される</returns>
        public void SetWindowTitle(string title)
        {
            model.Title = title;
            view.Update(model);
        }

        /// <summary>
        /// メッセージを更新する
        /// </summary>
        /// <param name="message">表示メッセージ</param>
        /// <returns>実行後Viewにも値を送り、Viewも更新される</returns>
        public void SetDisplayMessage(string message)
        {
            model.Message = message;
            view.Update(model);
        }

        /// <summary>
        /// カウンターの数値を更新する
        /// </summary>
        /// <param name="counterString">カウンターの数値</param>
        /// <returns>実行後Viewにも値を送り、Viewも更新される</returns>
        public void SetCounterString(string counterString)
        {
            // Sets the label text directly. The next SetMaxCounter, SetCurrentCounter or
            // SetCounterValue call rebuilds CounterString and replaces this text.
            model.CounterString = counterString;
            view.Update(model);
        }

        /// <summary>
        /// プログレスを有効にするかどうか
        /// </summary>
        /// <param name="value">有効⇔無効</param>
        public void SetProgressBarEnabled(bool value)
        {
            // Enabled and Visible are separate flags: a disabled bar stays visible, and a hidden
            // one keeps its other settings.
            model.ProgressBarInfo.Enabled = value;
            view.Update(model);
        }

        /// <summary>
        /// プログレスを表示するかどうか
        /// </summary>
        /// <param name="value">表示⇔非表示</param>
        public void SetProgressBarVisible(bool value)
        {
            model.ProgressBarInfo.Visible = value;
            view.Update(model);
        }

        /// <summary>
        /// プログレスバーのスタイル設定
        /// </summary>
        /// <param name="value">Blocks/Continuous/Marquee</param>
        public void SetProgressBarStyle(System.Windows.Forms.ProgressBarStyle value)
        {
            model.ProgressBarInfo.Style = value;
            view.Update(model);
        }

        /// <summary>
        /// プログレスバーのアニメーションの移動速度を要素1ミリ秒で表した値
        /// </summary>
        /// <param name="value">プログレスバーのアニメーションの移動速度を要素1ミリ秒で表した値</param>
        public void SetProgressBarMarqueeAnimationSpeed(int value)
        {
            model.ProgressBarInfo.MarqueeAnimationSpeed = value;
            view.Update(model);
        }

        /// <summary>
        /// プログレスの最大値
        /// </summary>
        /// <param name="value">プログレスの最大値</param>
        public void SetProgressBarMaximum(int value)
        {
            // Goes through the full Update, so the model's Value is checked against the new range
            // before being applied.
            model.ProgressBarInfo.Maximum = value;
            view.Update(model);
        }

        /// <summary>
        /// プログレスの最低値
        /// </summary>
        /// <param name="value">プログレスの最低値</param>
        public void SetProgressBarMinimum(int value)
        {
            model.ProgressBarInfo.Minimum = value;
            view.Update(model);
        }

        /// <summary>
        /// プログレスの増加数
        /// </summary>
        /// <param name="value">プログレスの増加数</param>
        public void SetProgressBarStep(int value)
        {
            model.ProgressBarInfo.Step = value;
            view.Update(model);
        }

        /// <summary>
        /// プログレスの現在値
        /// </summary>
        /// <param name="value">プログレスの現在値</param>
        public void SetProgressBarValue(int value)
        {
            model.ProgressBarInfo.Value = value;
            view.Update(model);
        }

        /// <summary>
        /// プログレスの最大値（最大値のみ更新）
        /// </summary>
        /// <param name="value">プログレスの最大値</param>
        public void SetProgressBarOnlyMaximum(int value)
        {
            // Only the bar's Maximum is redrawn. A negative value is stored in the model but is
            // not applied by MaximumUpdate.
            model.ProgressBarInfo.Maximum = value;
            view.MaximumUpdate(model);
        }

        /// <summary>
        /// プログレスの現在値（現在値のみ更新）
        /// </summary>
        /// <param name="value">プログレスの現在値</param>
        public void SetProgressBarOnlyValue(int value)
        {
            // Redraws only the bar's value, skipping it when it lies outside the model's Minimum
            // to Maximum range.
            model.ProgressBarInfo.Value = value;
            view.ValueUpdate(model);
        }

        /// <summary>
        /// プログレスの最大値Get
        /// </summary>
        /// <returns>プログレスの最大値</returns>
        public int GetProgressBarMaximum()
        {
            return model.ProgressBarInfo.Maximum;
        }

        /// <summary>
        /// プログレスの現在値Get
        /// </summary>
        /// <returns>プログレスの現在値</returns>
        public int GetProgressBarValue()
        {
            // Returns the model's value, which the view's setValue and setFullValue do not update.
            return model.ProgressBarInfo.Value;
        }

        /// <summary>
        /// キャンセルフラグ更新
        /// </summary>
        /// <param name="isCanceled">キャンセルフラグのboolean</param>
        public void SetCancel(bool isCanceled)
        {
            // The view's click handler calls this, and the full Update then swaps in the cancel
            // text if DisplayCancel is set.
            model.IsCanceled = isCanceled;
            view.Update(model);
        }

        /// <summary>
        /// キャンセルフラグ取得
        /// </summary>
        /// <returns>キャンセルフラグのboolean</returns>
        public bool GetCancel()
        {
            // Stays true once set, since nothing here clears it except a SetCancel(false) call.
            return model.IsCanceled;
        }

        /// <summary>
        /// カウンターの最大値を更新する
        /// </summary>
        /// <param name="value">カウンターの最大値</param>
        public void SetMaxCounter(int value)
        {
            // Each counter setter stores its number and then rebuilds the text, so the label shows
            // both stored counts.
            model.MaxCounter = value;
            CounterDisplayUpdate();
        }

        /// <summary>
        /// カウンターの現在値を更新する
        /// </summary>
        /// <param name="value">カウンターの現在値</param>
        public void SetCurrentCounter(int value)
        {
            model.CurrentCounter = value;
            CounterDisplayUpdate();
        }

        /// <summary>
        /// カウンターの値を一括更新する
        /// </summary>
        /// <param name="maxValue">カウンターの最大値</param>
        /// <param name="currentValue">カウンターの現在値</param>
        public void SetCounterValue(int maxValue, int currentValue)
        {
            // Both values are stored before a single rebuild, which gives one redraw instead of
            // two: SetCounterValue(250, 37) shows 37／250.
            model.MaxCounter = maxValue;
            model.CurrentCounter = currentValue;
            CounterDisplayUpdate();
        }

        /// <summary>
        /// カウンターの表示を更新する
        /// </summary>
        private void CounterDisplayUpdate()
        {
            // Rebuilds CounterString from CurrentCounter and MaxCounter, then updates only the
            // counter label; its visibility stays as SetDisplayType left it.
            model.SetCounterString();
            view.CounterUpdate(model);
        }
    }
}
