/*
 * A ListView for a child collection. The key constructor replaces the default model with a
 * ListViewChildLayoutModel that records the key naming the child collection.
 */
namespace Infragistics.Web.Mvc.Mobile
{
	public class ListViewChildLayout<T> : ListView<T>, IListViewChildLayout<T>
		where T : class
	{
		public ListViewChildLayout()
			: base()
		{
		}

		public ListViewChildLayout(string key)
			: base()
		{
			Model = new ListViewChildLayoutModel();
			( (ListViewChildLayoutModel)Model ).Key = key;
		}

		public IListViewChildLayout<T> Key(string key)
		{
			( (ListViewChildLayoutModel)Model ).Key = key;
			return this;
		}
	}
}
