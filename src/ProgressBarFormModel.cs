namespace VMMAP
{
    /// <summary>
    /// データ構造クラスです
    /// </summary>
    public class ProgressBarFormModel
    {
        /// <summary>
        /// ウィンドウタイトル
        /// </summary>
        public string Title { set; get; } = "";
        /// <summary>
        /// 表示メッセージ
        /// </summary>
        public string Message { set; get; } = "";
        /// <summary>
        /// カウンター表示の有無
        /// </summary>
        public bool CounterVisible { set; get; } = false;
        /// <summary>
        /// Cancelボタン表示
        /// </summary>
        public bool CancelVisible { set; get; } = false;
        /// <summary>
        /// カウンターの最大値
        /// </summary>
        public int MaxCounter { set; get; } = 0;
        /// <summary>
        /// カウンターの現在値
        /// </summary>
        public int CurrentCounter { set; get; } = 0;
        /// <summary>
        /// カウンター表示
        /// </summary>
        public string CounterString { set; get; } = "";
        /// <summary>
        /// 処理中断の確認
        /// </summary>
        public bool IsCanceled { set; get; } = false;
        /// <summary>
        /// 中断時に中断メッセージへ切り替えるかどうか
        /// </summary>
        public bool DisplayCancel { set; get; } = false;
        /// <summary>
        /// プログレスバーの情報構造
        /// </summary>
        public ProgBarInfo ProgressBarInfo { set; get; } = new ProgBarInfo();

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public ProgressBarFormModel()
        {
        }

        /// <summary>
        /// カウンターを表示する文字列を作成する（“XXXXX／YYYYY”）
        /// </summary>
        public void SetCounterString()
        {
            // With CurrentCounter 3 and MaxCounter 12 this gives "3／12", using a full-width slash
            // and no padding. The string is not rebuilt automatically when the counters change;
            // the presenter calls this after setting them.
            CounterString = string.Format("{0}／{1}",
                CurrentCounter,
                MaxCounter);
        }

        /// <summary>
        /// プログレスバー用
        /// </summary>
        public class ProgBarInfo
        {
            /// <summary>
            /// プログレスの最低値
            /// </summary>
            public int Minimum { set; get; } = 0;
            /// <summary>
            /// プログレスの現在値
            /// </summary>
            public int Value { set; get; } = 0;
            /// <summary>
            /// プログレスを表示するかどうか(表示⇔非表示)
            /// </summary>
            public bool Visible { set; get; } = true;
            /// <summary>
            /// プログレスを有効にするかどうか(有効⇔無効)
            /// </summary>
            public bool Enabled { set; get; } = true;
            /// <summary>
            /// プログレスバーのスタイル設定(Blocks/Continuous/Marquee)
            /// </summary>
            public System.Windows.Forms.ProgressBarStyle Style { set; get; } = System.Windows.Forms.ProgressBarStyle.Continuous;
            /// <summary>
            /// プログレスバーのアニメーションの移動速度を要素1ミリ秒で表した値
            /// </summary>
            public int MarqueeAnimationSpeed { set; get; } = 100;
            /// <summary>
            /// プログレスの最大値
            /// </summary>
            public int Maximum { set; get; } = 10;
            /// <summary>
            /// プログレスの増加数(Performstepメソッドを呼び出す時の増加値)
            /// </summary>
            public int Step { set; get; } = 1;

            /// <summary>
            /// コンストラクタです
            /// </summary>
            public ProgBarInfo()
            { }
        }
    }
}
