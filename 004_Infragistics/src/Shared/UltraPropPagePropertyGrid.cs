using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>
	/// The property grid of a property page: it takes the site of the component it edits, so type editors
	/// find the designer's services, and resets the selected property as the designer does.
	/// </summary>
	[ToolboxItem( false )]
	public class UltraPropPagePropertyGrid : PropertyGrid
	{
		/// <summary>Edits in the component's design context: its site becomes the grid's.</summary>
		public void Initialize( IComponent component )
		{
			this.Site = null != component ? component.Site : null;
		}

		/// <summary>Resets the selected property to its default value, raising PropertyValueChanged.</summary>
		public void ResetSelectedPropertyWithEvents()
		{
			GridItem item = this.SelectedGridItem;
			if ( null == item || null == item.PropertyDescriptor || null == item.Parent )
				return;

			object component = item.Parent.Value ?? this.SelectedObject;
			PropertyDescriptor property = item.PropertyDescriptor;
			if ( null == component || !property.CanResetValue( component ) )
				return;

			object oldValue = property.GetValue( component );
			property.ResetValue( component );
			this.Refresh();
			this.OnPropertyValueChanged( new PropertyValueChangedEventArgs( item, oldValue ) );
		}
	}
}
