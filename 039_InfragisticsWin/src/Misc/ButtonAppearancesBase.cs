/*
 * Stores the normal, hot-track and pressed appearances of a navigation bar button sub-object in a
 * lazily allocated array of AppearanceHolder slots. GetAppearance and SetAppearance allocate the
 * array and holder on demand, hook SubObjectPropChangeHandler, and link the holder to the
 * control's Appearances collection once the owner can supply the control. When an appearance
 * changes, OnSubObjectPropChanged maps the changed root appearance back to a property id and
 * forwards it through NotifyPropChange. For serialization, only slots that report ShouldSerialize
 * are written, plus Tag. The deserialization constructor rebuilds the holders from those entries
 * but leaves the owner null, and InitOwner is expected to supply it afterwards.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// This class represents the base class of auto-generated sub-classes providing 'Button' properties.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
    public class ButtonAppearancesBase : SubObjectBase
    {
		/// <summary>
		/// Slot indexes into appearanceHolder: 0 is the normal appearance, 1 is hot-track and 2 is
		/// pressed. OnSubObjectPropChanged, serialization and deserialization all address the slots
		/// through these constants.
		/// </summary>
		internal static readonly int BUTTON_APPEARANCE_INDEX = 0;
		internal static readonly int BUTTON_HOTTRACK_APPEARANCE_INDEX = 1;
		internal static readonly int BUTTON_PRESSED_APPEARANCE_INDEX = 2;

		/// <summary>
		/// ResetHelper and ShouldSerializeHelper loop up to this fixed count, while allocation and
		/// bounds checks use the virtual AppearancePropertyCount. Per-index methods silently skip
		/// any index at or above the virtual count.
		/// </summary>
		internal static readonly int APPEARANCE_PROPERTY_COUNT = 3;

        #region Member Variables

        #region Appearances

        /// <summary>
        /// Array holding AppearanceHolder instances for the specific Appearance properties.
        /// </summary>
        protected AppearanceHolder[] appearanceHolder = null;

        #endregion // Appearances

		/// <summary>
		/// The object that owns us
		/// </summary>
		private ISubObjectOwner owner;

        #endregion // Member Variables

		#region Constructor

		/// <summary>
		/// The owner is required here because Control and SetCollection reach the navigation bar
		/// through it. The deserialization constructor is the path that starts with no owner.
		/// </summary>
		internal ButtonAppearancesBase(ISubObjectOwner owner)
		{
			if (owner == null)
				throw new System.ArgumentNullException("owner");

			this.owner = owner;
		}

		#endregion // Constructor

		#region Protected/Internal methods

		#region AppearancePropId

		/// <summary>
		/// This is virtual so a subclass can report changes to its normal appearance under its own
		/// property id. OnSubObjectPropChanged passes the value to NotifyPropChange.
		/// </summary>
		internal virtual NavigationBarPropertyIds AppearancePropId
		{
			get { return NavigationBarPropertyIds.Appearance; }
		}

		#endregion // AppearancePropId

		#region HotTrackAppearancePropId

		/// <summary>
		/// This is the id reported when the hot-track slot (index 1) changes; subclasses may
		/// override it.
		/// </summary>
		internal virtual NavigationBarPropertyIds HotTrackAppearancePropId
		{
			get { return NavigationBarPropertyIds.HotTrackAppearance; }
		}

		#endregion // HotTrackAppearancePropId

		#region PressedAppearancePropId

		/// <summary>
		/// This is the id reported when the pressed slot (index 2) changes; subclasses may override
		/// it.
		/// </summary>
		internal virtual NavigationBarPropertyIds PressedAppearancePropId
		{
			get { return NavigationBarPropertyIds.PressedAppearance; }
		}

		#endregion // PressedAppearancePropId

		#region Control

		internal UltraNavigationBar Control
		{
			// Yields null while no owner is set, for example on a deserialized instance before
			// InitOwner runs.
			get { return this.owner == null ? null : this.owner.Control; }
		}

		#endregion //Control

		#region AppearancePropertyCount

        /// <summary>
		/// Returns the number of appearance properties.
		/// </summary>
		protected internal virtual int AppearancePropertyCount
		{
			// The first Get or Set call allocates the holder array with this length, and every
			// per-index method checks its bounds against it.
			get { return ButtonAppearancesBase.APPEARANCE_PROPERTY_COUNT; }
		}
		#endregion // AppearancePropertyCount

		#region Owner

		internal ISubObjectOwner Owner
		{
			get { return this.owner; }
		}

		#endregion //Owner

		#region InitOwner
		internal void InitOwner(ISubObjectOwner owner)
		{
			// The assert flags a second call; the method is meant to give an owner to an instance
			// that has none yet, such as one built by the deserialization constructor.
			Debug.Assert(this.owner == null);

			this.owner = owner;
		}
		#endregion //InitOwner

		#endregion // Protected/Internal methods

        #region Overrides
		
		#region OnSubObjectPropChanged

		/// <summary>
		/// Notification that a property of a sub object has changed.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Undefined remains when the change came from none of the three holders, and such
			// changes are not forwarded.
			NavigationBarPropertyIds propId = NavigationBarPropertyIds.Undefined;

			if (this.appearanceHolder != null)
			{
				// The change source is compared with each slot's RootAppearance in order, and the
				// first match picks the property id. Null slots are skipped, so a partly filled
				// array is handled.
				if (this.appearanceHolder[ButtonAppearancesBase.BUTTON_APPEARANCE_INDEX] != null &&
					propChange.Source == this.appearanceHolder[ButtonAppearancesBase.BUTTON_APPEARANCE_INDEX].RootAppearance)
                    propId = this.AppearancePropId;
				
				else if (this.appearanceHolder[ButtonAppearancesBase.BUTTON_HOTTRACK_APPEARANCE_INDEX] != null &&
					propChange.Source == this.appearanceHolder[ButtonAppearancesBase.BUTTON_HOTTRACK_APPEARANCE_INDEX].RootAppearance)
                    propId = this.HotTrackAppearancePropId;
				
				else if (this.appearanceHolder[ButtonAppearancesBase.BUTTON_PRESSED_APPEARANCE_INDEX] != null &&
					propChange.Source == this.appearanceHolder[ButtonAppearancesBase.BUTTON_PRESSED_APPEARANCE_INDEX].RootAppearance)
                    propId = this.PressedAppearancePropId;

			}

			// Only changes traced to a known slot reach NotifyPropChange.
			if (propId != NavigationBarPropertyIds.Undefined)
                this.NotifyPropChange(propId, propChange);
		}
		#endregion //OnSubObjectPropChanged

        #region OnDispose

		/// <summary>
		/// Method called from the Dispose method to release resources
		/// </summary>
		protected override void OnDispose()
		{
			// Releases the appearances and unhooks their change handlers as part of disposal.
			this.DisposeAppearances();
		}
        #endregion //OnDispose

		#endregion //Overrides

		#region Methods

		#region Internal

		
		#region ResetHelper

		/// <summary>
		/// Every slot is reset. ResetAppearance ignores slots that were never created, so this
		/// allocates nothing.
		/// </summary>
		internal void ResetHelper()
		{

			// Reset Appearances
			for (int i = 0; i < ButtonAppearancesBase.APPEARANCE_PROPERTY_COUNT; i++)
				this.ResetAppearance(i);
		}

		#endregion // ResetHelper

		#region ShouldSerializeHelper

		/// <summary>
		/// Returns true as soon as any slot needs serializing. An object with no allocated holders
		/// yields false.
		/// </summary>
		internal bool ShouldSerializeHelper()
		{
			for (int i = 0; i < ButtonAppearancesBase.APPEARANCE_PROPERTY_COUNT; i++)
			{
				if (this.GetShouldSerializeAppearance(i))
					return true;
			}
			
			// return false at the end, no need to check all situations above
			return false;
		}

		#endregion // ShouldSerializeHelper

		#region ToString

		/// <summary>
		/// Returns a string representation of this object. In this case, return an empty string.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString()
		{
			return string.Empty;
		}

		#endregion // ToString
		
		#region Appearance Methods

		/// <summary>
		/// An out-of-range index returns null instead of throwing; with a count of 3, index 3 gives
		/// null. Otherwise, reading a slot allocates the array and the holder, so a plain get
		/// creates the appearance.
		/// </summary>
		internal AppearanceBase GetAppearance(int index)
		{
			int count = this.AppearancePropertyCount;

			if (index < 0 || index >= count)
				return null;

            // This allocates only on the first call, and an existing array keeps its length.
            this.CreateAppearanceHolderArray(count);

			if (this.appearanceHolder[index] == null)
			{
				this.appearanceHolder[index] = new AppearanceHolder();
                // The subscription routes edits of this appearance into OnSubObjectPropChanged.
                this.appearanceHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// The collection is linked on every access because the control may not have been
			// reachable when the holder was created.
			this.SetCollection(this.appearanceHolder[index]);

			return this.appearanceHolder[index].Appearance;
		}

		/// <summary>
		/// Returns true only when the stored appearance was replaced. It returns false for an
		/// out-of-range index or when the same value is already set.
		/// </summary>
		internal bool SetAppearance(int index, AppearanceBase value)
		{
			int count = this.AppearancePropertyCount;

			if (index < 0 || index >= count)
				return false;

			this.CreateAppearanceHolderArray(count);

			if (this.appearanceHolder[index] == null)
			{
				this.appearanceHolder[index] = new AppearanceHolder();
                this.appearanceHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			else
			{
                // Removing and then adding the handler leaves exactly one subscription, including
                // on holders restored by deserialization, which were never subscribed.
                this.appearanceHolder[index].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.appearanceHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

            this.SetCollection(this.appearanceHolder[index]);

            // Assignment happens only for a different value, which lets callers skip change
            // notification when nothing changed.
            if (value != this.appearanceHolder[index].Appearance)
            {
                this.appearanceHolder[index].Appearance = value;
                return true;
            }

            return false;
		}

        /// <summary>
        /// Allocates only if no array exists; a later call with another count keeps the existing
        /// array.
        /// </summary>
        internal void CreateAppearanceHolderArray(int propertyCount)
        {
            if (this.appearanceHolder == null)
                appearanceHolder = new AppearanceHolder[propertyCount];
        }

		/// <summary>
		/// This is a pure query that never allocates. It is false when the index is out of range,
		/// the array or holder is missing, or the holder has no appearance.
		/// </summary>
		internal bool GetHasAppearance(int index)
		{
			int count = this.AppearancePropertyCount;

			if (index < 0 || index >= count)
				return false;

			return this.appearanceHolder != null && 
				this.appearanceHolder[index] != null && this.appearanceHolder[index].HasAppearance;
		}

		/// <summary>
		/// Requires an existing appearance first, so the holder is never dereferenced when it is
		/// null or empty.
		/// </summary>
		internal bool GetShouldSerializeAppearance(int index)
		{
			int count = this.AppearancePropertyCount;

			if (index < 0 || index >= count)
				return false;

			return this.GetHasAppearance(index) && this.appearanceHolder[index].ShouldSerialize();
		}

        /// <summary>
        /// Does nothing for out-of-range indexes or for slots with no appearance, so resetting
        /// never creates holders.
        /// </summary>
        internal void ResetAppearance(int index)
		{
			int count = this.AppearancePropertyCount;

			if (index < 0 || index >= count)
				return;

			if (this.GetHasAppearance(index))
				this.appearanceHolder[index].Reset();
		}

        /// <summary>
        /// The control's Appearances collection is assigned only when the holder has none and the
        /// owner's control is available. Otherwise the holder stays unlinked until a later call.
        /// </summary>
        private void SetCollection(AppearanceHolder appearanceHolder)
        {
            if (appearanceHolder != null && appearanceHolder.Collection == null)
            {
                UltraNavigationBar ctl = this.owner == null ? null : this.owner.Control;

				if (ctl != null)
					appearanceHolder.Collection = ctl.Appearances;
            }
        }

        #endregion // Appearance Methods
		
		#region DisposeAppearances

		/// <summary>
		/// Each existing holder is unhooked, its appearance is disposed if present, and the slot is
		/// set to null. A later GetAppearance then builds a fresh holder in that slot.
		/// </summary>
		internal void DisposeAppearances()
		{
			if (this.appearanceHolder != null)
			{
				int count = this.AppearancePropertyCount;

				for (int i = 0; i < count; i++)
				{
					AppearanceHolder holder = this.appearanceHolder[i];

					if (holder != null)
					{
                        holder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

						if (holder.HasAppearance)
							holder.Appearance.Dispose();

						this.appearanceHolder[i] = null;
					}
				}
			}
		}

		#endregion //DisposeAppearances

		#endregion // Internal

		#region ISerializable Related

		#region GetObjectDataHelper

		/// <summary>
		/// Writes each slot under the entry names that the deserialization constructor matches, and
		/// only when GetShouldSerializeAppearance is true for that slot. Tag is always passed to
		/// SerializeTag last.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		protected void GetObjectDataHelper(SerializationInfo info, StreamingContext context)
		{
			#region Serialize Appearance

			if (this.GetShouldSerializeAppearance(ButtonAppearancesBase.BUTTON_APPEARANCE_INDEX))
				Utils.SerializeProperty(info, "Appearance", this.appearanceHolder[ButtonAppearancesBase.BUTTON_APPEARANCE_INDEX]);

				#endregion // Serialize Appearance

			#region Serialize HotTrackAppearance

			if (this.GetShouldSerializeAppearance(ButtonAppearancesBase.BUTTON_HOTTRACK_APPEARANCE_INDEX))
				Utils.SerializeProperty(info, "HotTrackAppearance", this.appearanceHolder[ButtonAppearancesBase.BUTTON_HOTTRACK_APPEARANCE_INDEX]);

			#endregion // Serialize HotTrackAppearance

			#region Serialize PressedAppearance

			if (this.GetShouldSerializeAppearance(ButtonAppearancesBase.BUTTON_PRESSED_APPEARANCE_INDEX))
				Utils.SerializeProperty(info, "PressedAppearance", this.appearanceHolder[ButtonAppearancesBase.BUTTON_PRESSED_APPEARANCE_INDEX]);

			#endregion // Serialize PressedAppearance

			this.SerializeTag(info);
		}
		#endregion // GetObjectDataHelper

		#region DeserializationConstructor

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
        protected ButtonAppearancesBase(SerializationInfo info, StreamingContext context)
        {
			// The count comes from the virtual property so that the restored array matches the
			// size used elsewhere. Entries with unrecognized names are ignored.
			int appearanceCount = this.AppearancePropertyCount;
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
            
			while (enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;

				switch (entry.Name)
				{
					#region Appearances

					case "Appearance":
                        this.CreateAppearanceHolderArray(appearanceCount);
						// A holder restored this way has no change subscription and no collection.
						// SetAppearance adds the subscription, and GetAppearance or SetAppearance
						// links the collection through SetCollection later.
						appearanceHolder[ButtonAppearancesBase.BUTTON_APPEARANCE_INDEX] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
				
					case "HotTrackAppearance":
                        this.CreateAppearanceHolderArray(appearanceCount);
						appearanceHolder[ButtonAppearancesBase.BUTTON_HOTTRACK_APPEARANCE_INDEX] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
				
					case "PressedAppearance":
                        this.CreateAppearanceHolderArray(appearanceCount);
						appearanceHolder[ButtonAppearancesBase.BUTTON_PRESSED_APPEARANCE_INDEX] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;

					#endregion // Appearances

					// Tag restoration is delegated to DeserializeTag, which pairs with
					// SerializeTag in GetObjectDataHelper.
					case "Tag":
						this.DeserializeTag(entry);
						break;
				}
			}

        }

		#endregion // DeserializationConstructor

		#endregion // ISerializable Related

		#endregion //Methods
    }
}
