using System;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Holds the appearance of a property of a control or object: it makes the appearance when it
	/// is first asked for, hooks its changes and passes them on to the owner unchanged, so that
	/// the owner can tell them by <see cref="RootAppearance"/>.
	/// </summary>
	public class AppearanceHolder : SubObjectBase
	{
		#region Private members

		private AppearanceBase appearance = null;
		private AppearancesCollection collection = null;
		private SubObjectPropChangeEventHandler holderListeners = null;
		private SubObjectPropChangeEventHandler appearanceChangedHandler = null;

		#endregion // Private members

		#region SubObjectPropChanged

		/// <summary>
		/// Raised with the appearance's own change notice when a setting of the held appearance changes.
		/// </summary>
		public new event SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add { this.holderListeners = (SubObjectPropChangeEventHandler)Delegate.Combine( this.holderListeners, value ); }
			remove { this.holderListeners = (SubObjectPropChangeEventHandler)Delegate.Remove( this.holderListeners, value ); }
		}

		private void OnAppearanceChanged( PropChangeInfo propChange )
		{
			SubObjectPropChangeEventHandler handler = this.holderListeners;
			if ( null != handler )
				handler( propChange );
		}

		#endregion // SubObjectPropChanged

		#region Properties

		/// <summary>
		/// The held appearance; made (and placed in <see cref="Collection"/>'s reach) on first use.
		/// </summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearance )
					this.SetAppearance( new Appearance() );

				return this.appearance;
			}
			set
			{
				if ( value != this.appearance )
					this.SetAppearance( value );
			}
		}

		/// <summary>True when an appearance is held.</summary>
		public bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		/// <summary>
		/// The appearance whose changes this holder passes on: the held appearance, or the root of
		/// a linked one.
		/// </summary>
		public Appearance RootAppearance
		{
			get
			{
				LinkedAppearance linked = this.appearance as LinkedAppearance;
				if ( null != linked && linked.HasRootAppearance )
					return linked.RootAppearance;

				return this.appearance as Appearance;
			}
		}

		/// <summary>The appearances collection the held appearance may come from.</summary>
		public AppearancesCollection Collection
		{
			get { return this.collection; }
			set { this.collection = value; }
		}

		#endregion // Properties

		#region Methods

		private void SetAppearance( AppearanceBase newAppearance )
		{
			if ( null == this.appearanceChangedHandler )
				this.appearanceChangedHandler = new SubObjectPropChangeEventHandler( this.OnAppearanceChanged );

			if ( null != this.appearance )
			{
				this.appearance.SubObjectPropChanged -= this.appearanceChangedHandler;

				if ( this.appearance.Holder == this )
					this.appearance.Holder = null;
			}

			this.appearance = newAppearance;

			if ( null != this.appearance )
			{
				this.appearance.SubObjectPropChanged += this.appearanceChangedHandler;

				if ( null == this.appearance.Holder )
					this.appearance.Holder = this;
			}
		}

		/// <summary>
		/// True when the held appearance has settings, or is a shared one of the collection.
		/// </summary>
		public new bool ShouldSerialize()
		{
			if ( null == this.appearance )
				return false;

			if ( null != this.collection && this.collection.Contains( this.appearance ) )
				return true;

			return this.appearance.ShouldSerialize();
		}

		/// <summary>Releases the held appearance.</summary>
		public void Reset()
		{
			if ( null != this.appearance )
				this.SetAppearance( null );
		}

		/// <summary>
		/// Takes over the appearance of another holder: a shared appearance of a collection is
		/// shared, any other one is copied.
		/// </summary>
		public void InitializeFrom( AppearanceHolder source )
		{
			if ( null == source || !source.HasAppearance )
			{
				this.Reset();
				return;
			}

			if ( null != source.collection && source.collection.Contains( source.appearance ) )
			{
				this.collection = source.collection;
				this.Appearance = source.appearance;
			}
			else
				this.Appearance = (AppearanceBase)source.appearance.Clone();
		}

		/// <summary>Unhooks the held appearance.</summary>
		protected override void OnDispose()
		{
			this.Reset();
			base.OnDispose();
		}

		#endregion // Methods
	}
}
