using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The appearance property of a control kept in a field: an appearance is made on first use,
	/// and the control's change handler moves along to the appearance set.
	/// </summary>
	internal static class AppearanceProperty
	{
		/// <summary>The appearance in the field; on first use a new one is set.</summary>
		internal static AppearanceBase Get( ref AppearanceBase field, SubObjectPropChangeEventHandler changed )
		{
			if ( null == field )
				AppearanceProperty.Set( ref field, new Appearance(), changed );
			return field;
		}

		/// <summary>
		/// Puts another appearance in the field: the handler leaves the old one, hooks the new one
		/// and is called for the change.
		/// </summary>
		internal static void Set( ref AppearanceBase field, AppearanceBase value, SubObjectPropChangeEventHandler changed )
		{
			if ( field == value )
				return;

			if ( null != field )
				field.SubObjectPropChanged -= changed;
			field = value;
			if ( null != field )
				field.SubObjectPropChanged += changed;
			changed( null );
		}
	}
}
