namespace Infragistics.WebUI.WebHtmlEditor
{
	using System;

	/// <summary>
	/// Event data naming the toolbar item concerned. The item is stored without a null check.
	/// </summary>
	public class ToolbarEventArgs: EventArgs
	{
		private BaseChildControl item;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="item">Toolbar item the event concerns</param>
		public ToolbarEventArgs(BaseChildControl item)
		{
			this.item = item;
		}

		/// <summary>
		/// Item
		/// </summary>
		public BaseChildControl Item
		{
			get { return this.item; }
		}
	}
}
