using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
	/// <summary>The settings of the items of an office navigation bar.</summary>
	public class NavBarItemSettings : SubObjectBase
	{
		private UltraOfficeNavBar navBar;
		private ItemDisplayStyle displayStyle = ItemDisplayStyle.ImageAndText;

		internal NavBarItemSettings( UltraOfficeNavBar navBar )
		{
			this.navBar = navBar;
		}

		/// <summary>What the items show: their image and text, the image only or the text only.</summary>
		public ItemDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set
			{
				if ( this.displayStyle == value )
					return;
				this.displayStyle = value;
				this.navBar.OnLayoutChanged();
			}
		}
	}
}
