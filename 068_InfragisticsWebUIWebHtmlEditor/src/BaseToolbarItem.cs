using System.ComponentModel;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Represents an item on the <see cref="Toolbar"/> control
	/// </summary>
	[ToolboxItem(false)]
	public class BaseToolbarItem : BaseChildControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseToolbarItem"/> class.
		/// </summary>
		public BaseToolbarItem()
		{
		}
	}
}
