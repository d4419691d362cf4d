using System;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The named appearances of a control, which its objects' appearance properties can share.
	/// </summary>
	public class AppearancesCollection : KeyedSubObjectsCollectionBase
	{
		private object owner;

		/// <summary>Initializes a new collection for the owner.</summary>
		public AppearancesCollection( object owner )
		{
			this.owner = owner;
		}

		/// <summary>The object that owns this collection.</summary>
		public object Owner
		{
			get { return this.owner; }
		}

		/// <summary>The starting capacity.</summary>
		protected override int InitialCapacity
		{
			get { return 5; }
		}

		/// <summary>False: appearances can be added and removed.</summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>Enumerates the appearances.</summary>
		public new AppearanceEnumerator GetEnumerator()
		{
			return new AppearanceEnumerator( this );
		}

		/// <summary>The appearance at the index.</summary>
		public AppearanceBase this[ int index ]
		{
			get { return (AppearanceBase)this.GetItem( index ); }
		}

		/// <summary>The appearance with the key.</summary>
		public AppearanceBase this[ string key ]
		{
			get { return (AppearanceBase)this.GetItem( key ); }
		}

		/// <summary>Adds a new appearance with the key, and returns it.</summary>
		public Appearance Add( string key )
		{
			Appearance appearance = new Appearance( key );
			this.Add( appearance );
			return appearance;
		}

		/// <summary>Adds the appearance, and returns its index.</summary>
		public int Add( AppearanceBase appearance )
		{
			if ( null == appearance )
				throw new ArgumentNullException( "appearance" );

			int index = this.InternalAdd( appearance );
			appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange( AppearancePropIds.Reset );
			return index;
		}

		/// <summary>Removes the appearance.</summary>
		public void Remove( AppearanceBase appearance )
		{
			if ( !this.Contains( appearance ) )
				return;

			appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove( appearance );
			this.NotifyPropChange( AppearancePropIds.Reset );
		}

		/// <summary>Removes every appearance.</summary>
		public void Clear()
		{
			foreach ( AppearanceBase appearance in this.All )
				appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalClear();
			this.NotifyPropChange( AppearancePropIds.Reset );
		}

		/// <summary>Passes a change of one of the appearances on to the listeners.</summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( AppearancePropIds.Reset, propChange );
		}
	}
}
