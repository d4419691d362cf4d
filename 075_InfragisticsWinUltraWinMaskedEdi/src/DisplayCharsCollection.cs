using System.Resources;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinMaskedEdit
{
/// <summary>
/// DisplayCharsCollection
/// </summary>
/// <remarks>This class is a collection of <see cref="DisplayCharBase"/> objects.</remarks>
public class DisplayCharsCollection : SubObjectsCollectionBase
{
	// section that owns the collection
	//
	private SectionBase section = null;

    internal DisplayCharsCollection() : base() 
		{
		}

	internal DisplayCharsCollection ( SectionBase section ) : base()
	{
		this.section = section;
	}

	#region InitialCapacity
		//
		/// <summary>
		/// Defines how the initial space allocated by this instance of the collection.
		/// </summary>
		/// <value>N/A</value>
		/// <remarks>
		/// <para>This property defines the initial capacity to allocate for this instance of the collection.
		/// Note that this setting doesn't actually allocate any space but only specifies how much space
		/// should be allocated when the collection is empty and items are added. The InitialCapacity
		/// property is a read/write property which allows the user to determine how much space should
		/// be allocated for the collection the first time an item is added. Subclasses that provide
		/// type specific implementations (e.g. UltraGridColumsCollection) can provide a default initial
		/// capacity.</para>
		/// </remarks>
		protected override int InitialCapacity
		{
			// Sized for a typical short section; this only affects first allocation.
			get { return 5; }
		}

		#endregion InitialCapacity

	#region IsReadOnly
		//
		/// <summary>
		/// Determines if the collection is writable.
		/// </summary>
		/// <value>N/A</value>
		/// <remarks>
		/// <para>This property can be overridden by subclass to allow/prevent adding/removing items.</para>
		/// </remarks>
		public override bool IsReadOnly
		{
			// Read-only to outside callers; items are only added through AddInternal.
			get { return true; }
		}

		#endregion IsReadOnly

	#region AddInternal

		/// <summary>
		/// Each item is hooked for change notifications here and unhooked in Clear, so every add
		/// must go through this method.
		/// </summary>
		internal void AddInternal (DisplayCharBase value) 
		{
			// Add it directly to the list.
			//
			this.InternalAdd(value);

			// listen to prop change notifications from our items so we can pass it on
			//
			value.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
		}

		#endregion AddInternal

	#region Indexer(s)
	/// <summary>
	/// Gets the item at the specified index
	/// </summary>
	public DisplayCharBase this [int index] 
	{ 
			get { return this.GetItem(index) as DisplayCharBase; }
	}

	#endregion Indexer(s)
	
	#region OnSubObjectPropChanged
	/// <summary>
	/// Called when the property of a sub object has been changed
	/// </summary>
	/// <param name="info">Gives info about the prop change</param>
	protected override void OnSubObjectPropChanged(PropChangeInfo info)
	{
		// if the source is one of our display chars let the section know about the change
		//
		if (info.Source is DisplayCharBase &&
			this.section != null)
		{
			// A change in any character is raised as a DisplayChar change on the owning section's
			// collection, with the original change info attached.
			this.section.DisplayChars.NotifyPropChange(PropertyIds.DisplayChar, info);
		}
	}

	#endregion OnSubObjectPropChanged
		
	#region Clear

	private void Clear()
	{
		for ( int i = 0; i < this.Count; ++i )
		{
			DisplayCharBase item = this[ i ];

			if ( null != item )
			{
				// Hook-up/unhook the notification.
				//
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}
		}

		// Since we hook the events we should use the
		// InternalClear on the collection otherwise our
		// implemenation of OnDirtyChanged will reject the clear
		//
		this.InternalClear();
	}

	#endregion Clear

	#region OnDispose
	/// <summary>
	/// Called when the component is Disposed
	/// </summary>
	protected override void OnDispose()
	{
		// Handlers are unhooked before base disposal so disposed items hold no references to this
		// collection.
		this.Clear();
		base.OnDispose ();
	}

	#endregion OnDispose

	}
}
