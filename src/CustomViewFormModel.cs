/*
 * Holds the two row lists, itemAns and itemExt, that the presenter fills and CustomViewForm.Update
 * copies into its two list views.
 */
namespace VMMAP
{
    public class CustomViewFormModel
    {
        public List<ListViewItem> itemAns { get; set; }
        public List<ListViewItem> itemExt { get; set; }

        public CustomViewFormModel()
        {
            itemAns = new List<ListViewItem>();
            itemExt = new List<ListViewItem>();
        }
    }
}
