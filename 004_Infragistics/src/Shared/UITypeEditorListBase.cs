using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Shared
{
	/// <summary>
	/// A type editor that offers a drop-down list: a derived editor gives the items (and the one standing
	/// for the current value) and turns the item picked (by a click or Enter) into the new value.
	/// </summary>
	public abstract class UITypeEditorListBase : UITypeEditor
	{
		/// <summary>The items of the list; null when there is nothing to offer. currentEntry is set to the item of the value.</summary>
		protected abstract object[] GetListItems( ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry );

		/// <summary>The value for the item picked.</summary>
		protected abstract object ValidateEditItem( ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry );

		/// <summary>The value is picked from a drop-down list.</summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>Shows the list in the editor service's drop-down; the item picked gives the new value.</summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			IWindowsFormsEditorService editorService = null != provider ? provider.GetService( typeof( IWindowsFormsEditorService ) ) as IWindowsFormsEditorService : null;
			if ( null == editorService )
				return value;

			object currentEntry = null;
			object[] items = this.GetListItems( context, provider, value, ref currentEntry );
			if ( null == items )
				return value;

			bool picked = false;
			using ( ListBox list = new ListBox() )
			{
				list.BorderStyle = BorderStyle.None;
				list.Items.AddRange( items );
				if ( null != currentEntry )
					list.SelectedItem = currentEntry;
				list.Height = Math.Min( list.PreferredHeight, list.ItemHeight * 12 );

				list.Click += delegate
				{
					picked = true;
					editorService.CloseDropDown();
				};
				list.KeyDown += delegate( object sender, KeyEventArgs e )
				{
					if ( Keys.Enter == e.KeyCode || Keys.Return == e.KeyCode )
					{
						picked = true;
						editorService.CloseDropDown();
					}
				};

				editorService.DropDownControl( list );

				if ( picked && null != list.SelectedItem )
					return this.ValidateEditItem( context, provider, value, list.SelectedItem );
			}
			return value;
		}
	}
}
