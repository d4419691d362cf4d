using System;
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling
{
	/// <summary>The kinds of element roles a component asks its role for.</summary>
	public enum UIRoleType
	{
		/// <summary>The activity indicator's own area.</summary>
		ActivityIndicator,
	}

	public partial class ComponentRole
	{
		private Dictionary<Enum, object> cachedPropertyValues;
		private int cachedPropertyVersion;

		/// <summary>The role of one of the component's elements, by its type.</summary>
		public UIRole GetRole( UIRoleType roleType )
		{
			return this.GetRole( roleType.ToString() );
		}

		/// <summary>
		/// The style set's value of the component's property, converted to the type of the
		/// component's property of that name; null when the style set gives none.
		/// </summary>
		public object GetProperty( string propertyName )
		{
			ComponentRoleSettings settings = this.ComponentRoleSettings;
			string text;
			if ( null == settings || !settings.Properties.TryGetValue( propertyName, out text ) )
				return null;

			System.Reflection.PropertyInfo property = null != this.component ? this.component.GetType().GetProperty( propertyName ) : null;
			return null != property ? System.ComponentModel.TypeDescriptor.GetConverter( property.PropertyType ).ConvertFromInvariantString( text ) : text;
		}

		/// <summary>Forgets the resolved values cached so far.</summary>
		public void ClearCachedPropertyValues()
		{
			if ( null != this.cachedPropertyValues )
				this.cachedPropertyValues.Clear();
		}

		/// <summary>
		/// The resolved value cached under <paramref name="propertyId"/>; false when there is none, or
		/// when the role's settings changed after it was cached.
		/// </summary>
		public bool GetCachedProperty( Enum propertyId, out object value )
		{
			value = null;

			if ( null == this.cachedPropertyValues )
				return false;

			if ( this.cachedPropertyVersion != this.Version )
			{
				this.cachedPropertyValues.Clear();
				return false;
			}

			return this.cachedPropertyValues.TryGetValue( propertyId, out value );
		}

		/// <summary>
		/// Resolves the style's and the control's values in the role's resolution order and caches
		/// the result under <paramref name="propertyId"/>.
		/// </summary>
		public object CachePropertyValue( object styleValue, object controlValue, object defaultValue, object fallback, Enum propertyId )
		{
			object value = StyleUtilities.CalculateResolvedValue( this, styleValue, controlValue, defaultValue, fallback );

			if ( null == this.cachedPropertyValues || this.cachedPropertyVersion != this.Version )
			{
				this.cachedPropertyValues = new Dictionary<Enum, object>();
				this.cachedPropertyVersion = this.Version;
			}

			this.cachedPropertyValues[ propertyId ] = value;
			return value;
		}
	}

	public static partial class StyleUtilities
	{
		/// <summary>
		/// Resolves in the role's resolution order; a style value of null (no style set) counts as unset.
		/// </summary>
		public static object CalculateResolvedValue( ComponentRole role, object styleValue, object controlValue, object defaultValue, object fallback )
		{
			ResolutionOrder order = null != role ? role.ResolutionOrder : ResolutionOrder.Default;
			return CalculateResolvedValue( order, styleValue ?? defaultValue, controlValue, defaultValue, fallback );
		}
	}

	public partial class UIRole
	{
		/// <summary>The style set's border style for the role; Default with no style set loaded.</summary>
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				UIRoleSettings settings = this.Settings;
				return null != settings ? settings.BorderStyle : UIElementBorderStyle.Default;
			}
		}
	}
}
