using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The page of an <see cref="UltraTab"/>: a container the tab control shows in its page area
	/// while the tab is selected and hides otherwise.
	/// </summary>
	[ToolboxItem( false )]
	public class UltraTabPageControl : Panel
	{
		private UltraTab tab;

		/// <summary>Creates a page.</summary>
		public UltraTabPageControl()
		{
		}

		/// <summary>The tab whose page this is.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTab Tab
		{
			get { return this.tab; }
			internal set { this.tab = value; }
		}

		/// <summary>The tab control the page is in.</summary>
		[Browsable( false )]
		public UltraTabControl TabControl
		{
			get { return this.Parent as UltraTabControl; }
		}
	}
}
