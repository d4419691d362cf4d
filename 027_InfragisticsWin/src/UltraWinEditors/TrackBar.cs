using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	#region TrackBarKeyActionMapping

	/// <summary>
	/// Represents a key action mapping for the track bar editor.
	/// </summary>
	public class TrackBarKeyActionMapping : KeyActionMappingBase
	{
		
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TrackBarKeyActionMapping"/> class.
		/// </summary>
		/// <param name="keyCode">The key combination for this key action mapping.</param>
		/// <param name="actionCode">The action to performed for this key action mapping.</param>
		/// <param name="stateDisallowed">The states that must not exist on the track bar.</param>
		/// <param name="stateRequired">The states that must be required to exist on the track bar.</param>
		/// <param name="specialKeysDisallowed">The <see cref="SpecialKeys"/> that must not exist.</param>
		/// <param name="specialKeysRequired">The <see cref="SpecialKeys"/> that must exist.</param>
		public TrackBarKeyActionMapping( Keys keyCode, TrackBarAction actionCode, TrackBarState stateDisallowed, TrackBarState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// The action to perform when the key combination is pressed and the action states are correct.
		/// </summary>
		public new TrackBarAction ActionCode
		{
			get
			{
				// The cast is sound only while ActionCode was set from a TrackBarAction, as the
				// constructor and setter do.
				return ( TrackBarAction ) base.ActionCode;
			}

			set
			{
				base.ActionCode = value;
			}
		}

		/// <summary>
		/// The state that exist on the track bar that must not exist for the key to be processed.
		/// </summary>
		public new TrackBarState StateDisallowed
		{
			get
			{
				return (TrackBarState)base.StateDisallowed;
			}
			set
			{
				// The base stores state masks as int here although the constructor passes them as
				// long, so only flags fitting in 32 bits survive a set.
				base.StateDisallowed = (int)value;
			}
		}

		/// <summary>
		/// The state that must exist on the track bar for the key to be processed.
		/// </summary>
		public new TrackBarState StateRequired
		{
			get
			{
				return (TrackBarState)base.StateRequired;
			}
			set
			{
				// Same 32-bit narrowing as StateDisallowed.
				base.StateRequired = (int)value;
			}
		}
		#endregion Properties
	}

	#endregion TrackBarKeyActionMapping

	#region TrackBarKeyActionMappings

	/// <summary>
	/// Represents a collection of <see cref="TrackBarKeyActionMapping"/> objects.
	/// </summary>
	public class TrackBarKeyActionMappings : KeyActionMappingsBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TrackBarKeyActionMappings"/> class.
		/// </summary>
		public TrackBarKeyActionMappings()
			: base( System.Enum.GetValues( typeof( TrackBarAction ) ).Length )
		{
		}
		#endregion

		#region Methods

		#region CreateActionStateMappingsCollection
		/// <summary>
		/// Creates the collection of <b>ActionStateMapping</b> objects.
		/// </summary>
		/// <returns>An <see cref="KeyActionMappingsBase.ActionStateMappingsCollection"/> instance containing 
		/// <see cref="KeyActionMappingsBase.ActionStateMapping"/> objects that identify what states must exist or must
		/// not exist for a particular action to be performed.</returns>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Step actions are refused while the value is null, since there is nothing to step
			// from; First and Last carry no state rules so they can always run, which is what lets
			// an empty track bar jump to an end.
			ActionStateMapping[] actionStates = new ActionStateMapping[] 
			{
				new ActionStateMapping( TrackBarAction.SmallDecrement,	(long)TrackBarState.NullValue ,	0L ),
				new ActionStateMapping( TrackBarAction.SmallIncrement,	(long)TrackBarState.NullValue ,	0L ),
				new ActionStateMapping( TrackBarAction.LargeDecrement,	(long)TrackBarState.NullValue ,	0L ),
				new ActionStateMapping( TrackBarAction.LargeIncrement,	(long)TrackBarState.NullValue ,	0L ),
				new ActionStateMapping( TrackBarAction.First,			0L ,	0L ),
				new ActionStateMapping( TrackBarAction.Last,			0L ,	0L ),
			};
			// The second and third arguments are the disallowed and required state masks, in that
			// order; zero means no constraint.
			return new ActionStateMappingsCollection( actionStates );
		}
		#endregion CreateActionStateMappingsCollection

		#region LoadDefaultMappings
		/// <summary>
		/// Loads the default key action mappings.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Each key appears twice per orientation: the first block requires NullValue and only
			// jumps to an end, the second disallows NullValue and steps the value, so exactly one
			// entry can match whatever the value state. Alt is disallowed on every entry, so Alt
			// with these keys is left unhandled here.
			TrackBarKeyActionMapping[] actionMappings = new TrackBarKeyActionMapping[] 
			                             	{
													// horizontal mappings
			                             		new TrackBarKeyActionMapping( Keys.Left,	TrackBarAction.Last,				(TrackBarState) 0,TrackBarState.Horizontal | TrackBarState.NullValue,	SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Up,		TrackBarAction.Last,				(TrackBarState) 0,TrackBarState.Horizontal | TrackBarState.NullValue,	SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Right,	TrackBarAction.First,				(TrackBarState) 0,TrackBarState.Horizontal | TrackBarState.NullValue,	SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Down,	TrackBarAction.First,				(TrackBarState) 0,TrackBarState.Horizontal | TrackBarState.NullValue,	SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.PageDown,TrackBarAction.First,				(TrackBarState) 0,TrackBarState.Horizontal | TrackBarState.NullValue,	SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.PageUp,	TrackBarAction.Last,				(TrackBarState) 0,TrackBarState.Horizontal | TrackBarState.NullValue,	SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Home,	TrackBarAction.First,				(TrackBarState) 0,TrackBarState.Horizontal | TrackBarState.NullValue,	SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.End,		TrackBarAction.Last,				(TrackBarState) 0,TrackBarState.Horizontal | TrackBarState.NullValue,	SpecialKeys.Alt,	(SpecialKeys) 0 ),

													// vertical mappings
			                             		new TrackBarKeyActionMapping( Keys.Left,	TrackBarAction.First,				(TrackBarState) 0,TrackBarState.Vertical | TrackBarState.NullValue,		SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Up,		TrackBarAction.First,				(TrackBarState) 0,TrackBarState.Vertical | TrackBarState.NullValue,		SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Right,	TrackBarAction.Last,				(TrackBarState) 0,TrackBarState.Vertical | TrackBarState.NullValue,		SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Down,	TrackBarAction.Last,				(TrackBarState) 0,TrackBarState.Vertical | TrackBarState.NullValue,		SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.PageDown,TrackBarAction.Last,				(TrackBarState) 0,TrackBarState.Vertical | TrackBarState.NullValue,		SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.PageUp,	TrackBarAction.First,				(TrackBarState) 0,TrackBarState.Vertical | TrackBarState.NullValue,		SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Home,	TrackBarAction.Last,				(TrackBarState) 0,TrackBarState.Vertical | TrackBarState.NullValue,		SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.End,		TrackBarAction.First,				(TrackBarState) 0,TrackBarState.Vertical | TrackBarState.NullValue,		SpecialKeys.Alt,	(SpecialKeys) 0 ),

													// horizontal mappings
			                             		new TrackBarKeyActionMapping( Keys.Left,	TrackBarAction.SmallDecrement,		TrackBarState.NullValue,TrackBarState.Horizontal,								SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Up,		TrackBarAction.SmallDecrement,		TrackBarState.NullValue,TrackBarState.Horizontal,								SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Right,	TrackBarAction.SmallIncrement,		TrackBarState.NullValue,TrackBarState.Horizontal,								SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Down,	TrackBarAction.SmallIncrement,		TrackBarState.NullValue,TrackBarState.Horizontal,								SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.PageDown,TrackBarAction.LargeIncrement,		TrackBarState.NullValue,TrackBarState.Horizontal,								SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.PageUp,	TrackBarAction.LargeDecrement,		TrackBarState.NullValue,TrackBarState.Horizontal,								SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Home,	TrackBarAction.First,				TrackBarState.NullValue,TrackBarState.Horizontal,								SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.End,		TrackBarAction.Last,				TrackBarState.NullValue,TrackBarState.Horizontal,								SpecialKeys.Alt,	(SpecialKeys) 0 ),

													// vertical mappings
			                             		new TrackBarKeyActionMapping( Keys.Left,	TrackBarAction.SmallIncrement,		TrackBarState.NullValue,TrackBarState.Vertical,									SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Up,		TrackBarAction.SmallIncrement,		TrackBarState.NullValue,TrackBarState.Vertical,									SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Right,	TrackBarAction.SmallDecrement,		TrackBarState.NullValue,TrackBarState.Vertical,									SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Down,	TrackBarAction.SmallDecrement,		TrackBarState.NullValue,TrackBarState.Vertical,									SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.PageDown,TrackBarAction.LargeDecrement,		TrackBarState.NullValue,TrackBarState.Vertical,									SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.PageUp,	TrackBarAction.LargeIncrement,		TrackBarState.NullValue,TrackBarState.Vertical,									SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.Home,	TrackBarAction.Last,				TrackBarState.NullValue,TrackBarState.Vertical,									SpecialKeys.Alt,	(SpecialKeys) 0 ),
			                             		new TrackBarKeyActionMapping( Keys.End,		TrackBarAction.First,				TrackBarState.NullValue,TrackBarState.Vertical,									SpecialKeys.Alt,	(SpecialKeys) 0 ),

			                             	};
			// Entries are added in the listed order, null-value jumps before the steps; reordering
			// keeps the same matches only as long as the state masks stay mutually exclusive.
			foreach ( TrackBarKeyActionMapping keyActionMapping in actionMappings )
			{
				this.Add( keyActionMapping );
			}
		}
		#endregion LoadDefaultMappings

		#endregion Methods

		#region Properties

		#region Item( int index )
		/// <summary>
		/// Returns or sets the <see cref="TrackBarKeyActionMapping"/> at the specified index.
		/// </summary>
		public TrackBarKeyActionMapping this[ int index ]
		{
			get
			{
				// Mappings load lazily, so indexed access must first ensure the defaults are
				// present or index 0 could refer to an empty list.
				this.VerifyMappingsAreLoaded();
				return ( TrackBarKeyActionMapping )this.GetItem( index );
			}
			set
			{
				// Loading must also happen before a set, otherwise the later default load could
				// add entries around the replaced one.
				this.VerifyMappingsAreLoaded();
				// Assigning through List does not check the type, so any KeyActionMapping can be
				// stored, but the getter casts to TrackBarKeyActionMapping.
				this.List[ index ] = value;
			}
		}
		#endregion Item

		#endregion Properties

		#region CopyTo

		/// <summary>
		/// Copies the items of this collection into the specified array.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">The zero-based index in the array at which the first item should be copied.</param>
        public void CopyTo( TrackBarKeyActionMapping[] array, int arrayIndex )
		{
			 // Typed overload so callers can copy into a TrackBarKeyActionMapping array directly.
			 base.CopyTo( array, arrayIndex );
		}
		#endregion CopyTo
	} 
	#endregion TrackBarKeyActionMappings
}
