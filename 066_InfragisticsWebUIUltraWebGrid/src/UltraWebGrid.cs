using System.ComponentModel.Design;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The grid control that owns an ImageUrls object; only what ImageUrls and the document exporter call.
	/// </summary>
	public class UltraWebGrid : WebControl
	{
		private readonly RowsCollection rows = new RowsCollection();

		/// <summary>The rows of the grid's top band.</summary>
		public RowsCollection Rows
		{
			get { return rows; }
		}

		/// <summary>Tells the designer, when the grid is sited in one, that the grid changed.</summary>
		internal void RaiseComponentChanged()
		{
			IComponentChangeService service = Site == null ? null : (IComponentChangeService)Site.GetService(typeof(IComponentChangeService));
			if (service != null)
				service.OnComponentChanged(this, null, null, null);
		}
	}
}
