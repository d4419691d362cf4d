using System;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.AppStylistSupport
{
	/// <summary>
	/// The drop down of the edited library's style sets; choosing one selects it for editing, and
	/// choosing its last entry adds a style set.
	/// </summary>
	public class StyleSetListDropDown : ComboBox
	{
		private readonly Infragistics.Win.AppStyling.Runtime.AppStylistSupport support;
		private readonly NewStyleSetEntry newStyleSetEntry = new NewStyleSetEntry();
		private bool refreshing;

		internal StyleSetListDropDown( Infragistics.Win.AppStyling.Runtime.AppStylistSupport support )
		{
			this.support = support;
			this.DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>Lists the library's style sets again and shows the selected one.</summary>
		public void RefreshStyleSets()
		{
			this.refreshing = true;
			try
			{
				this.Items.Clear();
				if ( null != this.support.StyleLibrary )
				{
					foreach ( StyleSet styleSet in this.support.StyleLibrary.StyleSets )
						this.Items.Add( styleSet.Name );
					this.Items.Add( this.newStyleSetEntry );
				}

				this.SelectStyleSet( this.support.SelectedStyleSetName );
			}
			finally
			{
				this.refreshing = false;
			}
		}

		internal void SelectStyleSet( string name )
		{
			int index = this.Items.IndexOf( name );
			if ( index != this.SelectedIndex )
				this.SelectedIndex = index;
		}

		/// <summary>Selects the chosen style set in the engine; the last entry asks for a new one (none added keeps the selected one).</summary>
		protected override void OnSelectedIndexChanged( EventArgs e )
		{
			base.OnSelectedIndexChanged( e );

			if ( !this.refreshing && this.SelectedIndex >= 0 )
			{
				if ( this.SelectedItem != this.newStyleSetEntry )
					this.support.SelectedStyleSetName = (string)this.SelectedItem;
				else if ( !this.support.AddStyleSet() )
					this.SelectStyleSet( this.support.SelectedStyleSetName );
			}
		}

		/// <summary>The entry that adds a style set; no style set name equals it.</summary>
		private class NewStyleSetEntry
		{
			public override string ToString()
			{
				return "New Style Set...";
			}
		}
	}
}
