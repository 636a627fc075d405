namespace VMMAP
{
    /// <summary>
    /// 上書き確認画面専用プレゼンターです。
    /// </summary>
    public class OverwriteConfirmFormPresenter
    {
        /// <summary>
        /// ビュー要素を取り込む変数
        /// </summary>
        private OverwriteConfirmForm view;
        /// <summary>
        /// 流動部を取り込む変数
        /// </summary>
        private OverwriteConfirmFormModel model;

        /// <summary>
        /// コンストラクタです
        /// </summary>
        /// <param name="view">ビュー要素のインスタンス</param>
        /// <param name="model">流動要素のインスタンス</param>
        public OverwriteConfirmFormPresenter(OverwriteConfirmForm view, OverwriteConfirmFormModel model)
        {
            this.view = view;
            this.model = model;
            // Pushes the model's empty defaults to the view right away, so the designer
            // placeholders "title" and "message" are gone before the caller sets real text.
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
            // Every setter updates the model first and then the whole view, so the view always
            // shows the model's current state.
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
        /// 押されたボタンの値を設定する
        /// </summary>
        /// <param name="result">押されたボタンの値</param>
        internal void SetResult(OverwriteConfirmFormModel.OverwriteDialogResult result)
        {
            // Only stores the value. The form closes itself, and the value stays readable through
            // GetResult after the form has closed.
            model.Result = result;
        }

        /// <summary>
        /// ボタンの値をリターンする
        /// </summary>
        public OverwriteConfirmFormModel.OverwriteDialogResult GetResult()
        {
            return model.Result;
        }

        /// <summary>
        /// クエスチョンマークアイコンを取得する
        /// </summary>
        /// <param name="pictureSize">ピクチャボックスの大きさ(Size型)</param>
        /// <returns>クエスチョンマークアイコンを(Image型)</returns>
        public Image GetQuestionIcon(Size pictureSize)
        {
            return model.GetQuestionIcon(pictureSize);
        }
    }
}
