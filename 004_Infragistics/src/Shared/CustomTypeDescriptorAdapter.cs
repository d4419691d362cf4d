using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Shows an object to a property grid with only the properties <see cref="ShouldIncludeProperty"/>
	/// keeps, their values passed through <see cref="WrapPropertyValue"/> (so nested objects can be shown
	/// through an adapter too).
	/// </summary>
	public abstract class CustomTypeDescriptorAdapter : ICustomTypeDescriptor
	{
		/// <summary>The object shown.</summary>
		protected object component;

		/// <summary>Shows the object.</summary>
		protected CustomTypeDescriptorAdapter( object component )
		{
			this.component = component;
		}

		/// <summary>The object shown.</summary>
		public object Component
		{
			get { return this.component; }
		}

		/// <summary>Whether the property is shown (all are by default).</summary>
		protected virtual bool ShouldIncludeProperty( PropertyDescriptor propertyDescriptor, Attribute[] attributes )
		{
			return true;
		}

		/// <summary>The value shown for a property's value (the value itself by default).</summary>
		protected virtual object WrapPropertyValue( object value )
		{
			return value;
		}

		/// <summary>Two adapters are equal when they show the same object.</summary>
		public override bool Equals( object obj )
		{
			CustomTypeDescriptorAdapter other = obj as CustomTypeDescriptorAdapter;
			return null != other && other.GetType() == this.GetType() && Equals( other.component, this.component );
		}

		public override int GetHashCode()
		{
			return null != this.component ? this.component.GetHashCode() : 0;
		}

		public override string ToString()
		{
			return null != this.component ? this.component.ToString() : string.Empty;
		}

		AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes( this.component ); }
		string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName( this.component ); }
		string ICustomTypeDescriptor.GetComponentName() { return TypeDescriptor.GetComponentName( this.component ); }
		TypeConverter ICustomTypeDescriptor.GetConverter() { return TypeDescriptor.GetConverter( this.component ); }
		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent( this.component ); }
		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty( this.component ); }
		object ICustomTypeDescriptor.GetEditor( Type editorBaseType ) { return TypeDescriptor.GetEditor( this.component, editorBaseType ); }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents( this.component ); }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents( Attribute[] attributes ) { return TypeDescriptor.GetEvents( this.component, attributes ); }
		object ICustomTypeDescriptor.GetPropertyOwner( PropertyDescriptor pd ) { return this; }

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return ( (ICustomTypeDescriptor)this ).GetProperties( null );
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties( Attribute[] attributes )
		{
			List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
			foreach ( PropertyDescriptor property in TypeDescriptor.GetProperties( this.component, attributes ) )
			{
				if ( this.ShouldIncludeProperty( property, attributes ) )
					properties.Add( new AdapterPropertyDescriptor( this, property ) );
			}
			return new PropertyDescriptorCollection( properties.ToArray() );
		}

		// A property of the shown object, read and written on it, its value shown through WrapPropertyValue.
		private class AdapterPropertyDescriptor : PropertyDescriptor
		{
			private CustomTypeDescriptorAdapter adapter;
			private PropertyDescriptor property;

			internal AdapterPropertyDescriptor( CustomTypeDescriptorAdapter adapter, PropertyDescriptor property )
				: base( property )
			{
				this.adapter = adapter;
				this.property = property;
			}

			public override Type ComponentType { get { return typeof( CustomTypeDescriptorAdapter ); } }
			public override bool IsReadOnly { get { return this.property.IsReadOnly; } }
			public override Type PropertyType { get { return this.property.PropertyType; } }
			public override bool CanResetValue( object component ) { return this.property.CanResetValue( this.adapter.component ); }
			public override object GetValue( object component ) { return this.adapter.WrapPropertyValue( this.property.GetValue( this.adapter.component ) ); }
			public override void ResetValue( object component ) { this.property.ResetValue( this.adapter.component ); }
			public override void SetValue( object component, object value ) { this.property.SetValue( this.adapter.component, value ); }
			public override bool ShouldSerializeValue( object component ) { return this.property.ShouldSerializeValue( this.adapter.component ); }
		}
	}
}
