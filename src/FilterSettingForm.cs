namespace VMMAP
{
    /// <summary>
    /// 表示フィルタ設定画面（録音メッセージ）
    /// </summary>
    public partial class FilterSettingForm : Form
    {
        /// <summary>
        /// Loadで発生させる。Presenterがコンストラクタで購読する
        /// </summary>
        public event EventHandler dataChanged;

        public void Update(FilterSettingFormModel model)
        {
            throw new NotImplementedException("Display filters for the message list");
        }
    }
}
