/*
 * Rows the presenter builds for the answering-machine and extension lists.
 */
namespace VMMAP;

public class SelectBoxFormModel
{
	public List<ListViewItem> itemAns { get; set; }
	public List<ListViewItem> itemExt { get; set; }

	public SelectBoxFormModel()
	{
		itemAns = [];
		itemExt = [];
	}
}
