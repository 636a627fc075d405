/*
 * Presenter for MoveFolderAdForm. Callers set the dialog's title and message through it. Each
 * setter stores the value in the model and pushes the whole model back to the view. Icon requests
 * are forwarded to the model.
 */
using System.Drawing;

namespace VMMAP
{
    /// <summary>
    /// MoveFolderAdForm プレゼンター MVP:Presenter
    /// </summary>
    public class MoveFolderAdFormPresenter
    {
        // ------------------------------------------------------------------------------
        // Member Var
        // ------------------------------------------------------------------------------
        private MoveFolderAdForm view;                    // View
        /// <summary>
        /// The single model instance, created by the form and passed in with the view.
        /// </summary>
        private MoveFolderAdFormModel model;              // MVP:Model

        // ------------------------------------------------------------------------------
        // Constructor
        // ------------------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="view">画面クラス</param>
        /// <param name="model">モデルクラス</param>
        public MoveFolderAdFormPresenter(MoveFolderAdForm view, MoveFolderAdFormModel model)
        {
            this.view = view;
            this.model = model;
            // Pushes the model's empty title and message to the view as soon as the presenter
            // exists.
            this.view.Update(model);
        }

        // ------------------------------------------------------------------------------
        // External/Data Set
        // ------------------------------------------------------------------------------
        #region External/Data Set

        /// <summary>
        /// ウインドウタイトルを設定する
        /// </summary>
        /// <param name="title"></param>
        public void SetWindowTitle(string title)
        {
            this.model.Title = title;
            // Update rewrites both title and message from the model, so earlier values set through
            // the presenter are kept.
            this.view.Update(this.model);
        }

        /// <summary>
        /// 説明を設定する
        /// </summary>
        /// <param name="message"></param>
        public void SetDisplayMessage(string message)
        {
            this.model.Message = message;
            this.view.Update(this.model);
        }

        #endregion
        // ------------------------------------------------------------------------------
        // External/Get Data
        // ------------------------------------------------------------------------------
        #region External/Get Data

        /// <summary>
        /// 情報メッセージアイコンを返す
        /// </summary>
        /// <param name="pictureSize"></param>
        /// <returns></returns>
        public System.Drawing.Image GetInformationIcon(Size pictureSize)
        {
            // Returns either the Shell32 icon bitmap or a fallback bitmap sized to pictureSize.
            return this.model.GetInformationIcon(pictureSize);
        }

        #endregion
    }
}
