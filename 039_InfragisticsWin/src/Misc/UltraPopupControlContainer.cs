using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Shows its <see cref="PopupControl"/> as a drop down (a <see cref="ToolStripDropDown"/>
	/// hosting it) below the control that asks, and closes it when asked or when the user clicks
	/// elsewhere.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraPopupControlContainer : Component, IPopupItem
	{
		private Control popupControl;
		private ToolStripDropDown dropDown;

		/// <summary>Creates a popup container.</summary>
		public UltraPopupControlContainer()
		{
		}

		/// <summary>Creates a popup container in the container (disposed with it).</summary>
		public UltraPopupControlContainer( IContainer container )
			: this()
		{
			if ( null != container )
				container.Add( this );
		}

		/// <summary>The control shown as the popup.</summary>
		[DefaultValue( null )]
		public Control PopupControl
		{
			get { return this.popupControl; }
			set
			{
				if ( this.IsDisplayed )
					this.Close();
				this.popupControl = value;
			}
		}

		/// <summary>True while the popup shows.</summary>
		[Browsable( false )]
		public bool IsDisplayed
		{
			get { return null != this.dropDown && this.dropDown.Visible; }
		}

		/// <summary>Shows the popup control at the screen point.</summary>
		public void Show( Control owner, Point screenLocation )
		{
			if ( null == this.popupControl )
				return;

			if ( null == this.dropDown )
			{
				this.dropDown = new ToolStripDropDown();
				this.dropDown.Padding = Padding.Empty;
			}

			this.dropDown.Items.Clear();
			ToolStripControlHost host = new ToolStripControlHost( this.popupControl );
			host.Margin = Padding.Empty;
			host.Padding = Padding.Empty;
			host.AutoSize = false;
			host.Size = this.popupControl.Size;
			this.dropDown.Items.Add( host );
			this.dropDown.Show( screenLocation );
		}

		/// <summary>Closes the popup.</summary>
		public void Close()
		{
			if ( null != this.dropDown )
			{
				this.dropDown.Close();
				Infragistics.Win.Utilities.ReleaseKeyboardCapture( this.dropDown );
			}
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.dropDown )
			{
				this.Close();
				this.dropDown.Items.Clear();
				this.dropDown.Dispose();
				this.dropDown = null;
			}
			base.Dispose( disposing );
		}
	}
}
