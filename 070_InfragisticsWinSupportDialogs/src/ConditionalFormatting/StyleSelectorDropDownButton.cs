using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	/// <summary>
	/// The button that shows the style of a condition and, when clicked, drops down the
	/// <see cref="StyleSelectorDropDown"/>; the style picked there becomes its
	/// <see cref="SelectedStyle"/>.
	/// </summary>
	internal class StyleSelectorDropDownButton : UltraButton
	{
		private StyleAppearancesManager styleAppearancesManager;
		private StyleSelectorDropDown dropDown;
		private AppearanceBase selectedStyle;

		/// <summary>A button whose styles come from the manager.</summary>
		internal StyleSelectorDropDownButton( StyleAppearancesManager styleAppearancesManager )
		{
			this.styleAppearancesManager = styleAppearancesManager;
		}

		/// <summary>Whether a style is selected.</summary>
		internal bool HasSelectedStyle
		{
			get { return null != this.selectedStyle; }
		}

		/// <summary>The selected style (a preset's appearance or a custom one); null for none.</summary>
		internal AppearanceBase SelectedStyle
		{
			get { return this.selectedStyle; }
			set
			{
				this.selectedStyle = value;
				this.Appearance = null != value ? (AppearanceBase)value.Clone() : new Appearance();
				if ( null != this.SelectedStyleChanged )
					this.SelectedStyleChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>Whether the drop-down is open.</summary>
		internal bool IsDroppedDown
		{
			get { return null != this.dropDown && DropDownManager.GetCurrentDropDownControl( this ) == this.dropDown; }
		}

		/// <summary>The drop-down (made on first use).</summary>
		internal StyleSelectorDropDown DropDownControl
		{
			get
			{
				if ( null == this.dropDown )
				{
					this.dropDown = new StyleSelectorDropDown( this.styleAppearancesManager );
					this.dropDown.Owner = this;
					this.dropDown.SelectedStyleChanged += new StyleSelectorDropDown.SelectedStyleChangedEventHandler( this.OnDropDownSelectedStyleChanged );
				}
				return this.dropDown;
			}
		}

		/// <summary>Raised when the selected style changes.</summary>
		internal event EventHandler SelectedStyleChanged;

		/// <summary>Opens the drop-down below the button.</summary>
		internal void DropDown()
		{
			StyleSelectorDropDown control = this.DropDownControl;
			Rectangle screen = this.RectangleToScreen( this.ClientRectangle );
			DropDownManager.DropDown( this, control, null, null, screen, control.Size, new Point( screen.Left, screen.Bottom ), true );
		}

		/// <summary>Closes the drop-down.</summary>
		internal void CloseUp()
		{
			if ( this.IsDroppedDown )
				DropDownManager.CloseDropDown( this );
		}

		/// <summary>A click opens the drop-down, or closes it when open.</summary>
		protected override void OnClick( EventArgs e )
		{
			base.OnClick( e );
			if ( this.IsDroppedDown )
				this.CloseUp();
			else
				this.DropDown();
		}

		private void OnDropDownSelectedStyleChanged( object sender, EventArgs e )
		{
			object style = this.dropDown.SelectedStyle;
			if ( style is DefaultStyle )
				this.SelectedStyle = this.styleAppearancesManager.GetDefaultAppearance( (DefaultStyle)style );
			else
				this.SelectedStyle = style as AppearanceBase;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.dropDown )
			{
				this.CloseUp();
				this.dropDown.Dispose();
				this.dropDown = null;
			}
			base.Dispose( disposing );
		}
	}
}
