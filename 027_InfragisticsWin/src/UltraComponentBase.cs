using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The base of the components (managers, providers): a <see cref="Component"/> that tells
	/// listeners of its property changes.
	/// </summary>
	[ToolboxItem( false )]
	public abstract class UltraComponentBase : Component
	{
		private static readonly object EVENT_PROPERTYCHANGED = new object();

		/// <summary>Raised when a property of the component changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add { this.Events.AddHandler( EVENT_PROPERTYCHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_PROPERTYCHANGED, value ); }
		}

		/// <summary>Tells the listeners that the property with the given id changed.</summary>
		protected virtual void NotifyPropChange( Enum propId )
		{
			this.OnPropertyChanged( new PropertyChangedEventArgs( new PropChangeInfo( this, propId, null ) ) );
		}

		/// <summary>Tells the listeners that the property with the given id changed because of the trigger (a sub-object's change).</summary>
		protected virtual void NotifyPropChange( Enum propId, PropChangeInfo trigger )
		{
			this.OnPropertyChanged( new PropertyChangedEventArgs( new PropChangeInfo( this, propId, trigger ) ) );
		}

		/// <summary>Called after a property value has been changed: raises PropertyChanged.</summary>
		protected virtual void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			PropertyChangedEventHandler handler = this.Events[ EVENT_PROPERTYCHANGED ] as PropertyChangedEventHandler;
			if ( handler != null )
				handler( this, e );
		}
	}
}
