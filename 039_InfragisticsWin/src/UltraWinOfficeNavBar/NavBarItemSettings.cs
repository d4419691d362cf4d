using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
	/// <summary>The settings of the items of an office navigation bar.</summary>
	public class NavBarItemSettings : SubObjectBase
	{
		private UltraOfficeNavBar navBar;
		private ItemDisplayStyle displayStyle = ItemDisplayStyle.ImageAndText;
		private Infragistics.Win.Peek.PeekCaptionButtonsCollection peekCaptionButtonsRight;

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
				if ( null != this.navBar )
					this.navBar.OnLayoutChanged();
			}
		}

		/// <summary>The buttons the peek of an item shows right of its caption.</summary>
		public Infragistics.Win.Peek.PeekCaptionButtonsCollection PeekCaptionButtonsRight
		{
			get
			{
				if ( null == this.peekCaptionButtonsRight )
					this.peekCaptionButtonsRight = new Infragistics.Win.Peek.PeekCaptionButtonsCollection();
				return this.peekCaptionButtonsRight;
			}
		}
	}
}
