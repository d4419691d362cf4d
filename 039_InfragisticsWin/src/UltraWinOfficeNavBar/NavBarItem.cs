using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
	/// <summary>
	/// An item of an office navigation bar: its text and image, shown as the bar's
	/// <see cref="NavBarItemSettings.DisplayStyle"/> says; a click on it selects it.
	/// </summary>
	public class NavBarItem : KeyedSubObjectBase
	{
		private string text = string.Empty;
		private Image image;
		private string peekCaption;
		private Control peekContent;
		internal UltraOfficeNavBar navBar;

		/// <summary>Creates an item.</summary>
		public NavBarItem()
		{
		}

		/// <summary>Creates an item with the key.</summary>
		public NavBarItem( string key ) : base( key )
		{
		}

		/// <summary>The item's text.</summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = null == value ? string.Empty : value;
				this.OnLayoutChanged();
			}
		}

		/// <summary>The item's image.</summary>
		public Image Image
		{
			get { return this.image; }
			set
			{
				this.image = value;
				this.OnLayoutChanged();
			}
		}

		/// <summary>The caption of the item's peek (the preview of its content).</summary>
		public string PeekCaption
		{
			get { return this.peekCaption; }
			set { this.peekCaption = value; }
		}

		/// <summary>The control the item's peek shows.</summary>
		public Control PeekContent
		{
			get { return this.peekContent; }
			set { this.peekContent = value; }
		}

		/// <summary>The item's own settings (its peek's caption buttons).</summary>
		public NavBarItemSettings Settings
		{
			get
			{
				if ( null == this.settings )
					this.settings = new NavBarItemSettings( null );
				return this.settings;
			}
		}

		private NavBarItemSettings settings;

		/// <summary>The navigation bar holding the item.</summary>
		public UltraOfficeNavBar NavBar
		{
			get { return this.navBar; }
		}

		/// <summary>Whether the item is the bar's selected item.</summary>
		public bool IsSelected
		{
			get { return null != this.navBar && this.navBar.SelectedItem == this; }
		}

		private void OnLayoutChanged()
		{
			if ( null != this.navBar )
				this.navBar.OnLayoutChanged();
		}

		/// <summary>The item's text.</summary>
		public override string ToString()
		{
			return this.text;
		}
	}
}
