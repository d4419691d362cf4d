using System;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.AppStylistSupport
{
	/// <summary>
	/// The editor of the library's settings for one Office look: the colour scheme the library
	/// is made for (Office 2007 and 2010; the Office 2013 look has no colour schemes in this
	/// code, so its editor shows none).
	/// </summary>
	public class OfficePropertiesEditor : UserControl
	{
		private readonly Infragistics.Win.AppStyling.Runtime.AppStylistSupport support;
		private readonly int officeVersion;
		private readonly Label label = new Label();
		private readonly ComboBox schemes = new ComboBox();
		private bool filling;

		internal OfficePropertiesEditor( Infragistics.Win.AppStyling.Runtime.AppStylistSupport support, int officeVersion )
		{
			this.support = support;
			this.officeVersion = officeVersion;

			this.label.Dock = DockStyle.Top;
			this.label.Text = "Office " + officeVersion + " colour scheme";
			this.schemes.Dock = DockStyle.Top;
			this.schemes.DropDownStyle = ComboBoxStyle.DropDownList;
			this.schemes.SelectedIndexChanged += new EventHandler( this.OnSchemeChanged );

			Type schemeType = this.SchemeType;
			if ( null != schemeType )
			{
				foreach ( object scheme in Enum.GetValues( schemeType ) )
					this.schemes.Items.Add( scheme );
			}
			else
				this.label.Text = "Office " + officeVersion + ": no colour schemes";

			this.Controls.Add( this.schemes );
			this.Controls.Add( this.label );
			this.Height = this.label.Height + this.schemes.Height;
			this.Enabled = false;
		}

		private Type SchemeType
		{
			get
			{
				switch ( this.officeVersion )
				{
					case 2007: return typeof( Office2007ColorScheme );
					case 2010: return typeof( Office2010ColorScheme );
					default: return null;
				}
			}
		}

		/// <summary>The colour scheme chosen; null for a look without schemes or without a library.</summary>
		public object ColorScheme
		{
			get { return this.schemes.SelectedItem; }
			set { this.schemes.SelectedItem = value; }
		}

		/// <summary>Shows the edited library's scheme.</summary>
		internal void RefreshLibrary()
		{
			ApplicationStyleLibrary library = this.support.StyleLibrary;
			this.filling = true;
			try
			{
				this.Enabled = null != library && null != this.SchemeType;
				if ( null == library )
					this.schemes.SelectedIndex = -1;
				else if ( this.officeVersion == 2007 )
					this.schemes.SelectedItem = library.Office2007ColorScheme;
				else if ( this.officeVersion == 2010 )
					this.schemes.SelectedItem = library.Office2010ColorScheme;
			}
			finally
			{
				this.filling = false;
			}
		}

		private void OnSchemeChanged( object sender, EventArgs e )
		{
			ApplicationStyleLibrary library = this.support.StyleLibrary;
			if ( this.filling || null == library || this.schemes.SelectedIndex < 0 )
				return;

			if ( this.officeVersion == 2007 )
				library.Office2007ColorScheme = (Office2007ColorScheme)this.schemes.SelectedItem;
			else
				library.Office2010ColorScheme = (Office2010ColorScheme)this.schemes.SelectedItem;

			this.support.OnStyleChanged();
		}
	}
}
