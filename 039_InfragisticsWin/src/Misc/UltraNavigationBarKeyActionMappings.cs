/*
 * Holds the keyboard mappings of the navigation bar, passing 50 to the base constructor.
 * LoadDefaultMappings fills the collection with a fixed table of default entries. Each entry gives
 * a key, an action, the states that block it, the states it requires, the modifier keys that block
 * it and the modifier keys it requires, where 0 means none are required. The entries split into
 * location-button navigation, navigation in the expanded location list, and edit-mode and
 * previous-locations dropdown handling. Every public accessor calls VerifyMappingsAreLoaded before
 * it touches the list, and the nested enumerator exposes Current as a typed mapping.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A collection of <see cref="UltraNavigationBarKeyActionMapping"/> objects.
	/// </summary>
	public class UltraNavigationBarKeyActionMappings : KeyActionMappingsBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraNavigationBarKeyActionMappings"/> collection.
		/// </summary>
		public UltraNavigationBarKeyActionMappings() : base( 50 )
		{
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region LoadDefaultMappings

		/// <summary>
		/// Loads the default action mappings into the collection.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			#region Build arrays of New Key Mappings

			// As an example, the first entry makes Right without Shift activate the first location
			// when nothing is being edited, active or expanded. The second entry wraps Right from
			// the last location button back to the first. Left mirrors both entries to reach the
			// last location. Right moves to the next location, and Left to the previous one, when
			// a location is active and not at the end covered by a wrap entry. The Previous entry
			// disallows every modifier, while most others disallow only Shift.
			UltraNavigationBarKeyActionMapping[] newDefaultMapping = new UltraNavigationBarKeyActionMapping[]
				{
					new UltraNavigationBarKeyActionMapping( Keys.Right, UltraNavigationBarAction.ActivateFirstLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationActive | UltraNavigationBarStates.LocationExpanded,
					UltraNavigationBarStates.None, SpecialKeys.Shift, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Right, UltraNavigationBarAction.ActivateFirstLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.FirstLocationButtonActive,
					UltraNavigationBarStates.LastLocationButtonActive, SpecialKeys.Shift, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Left, UltraNavigationBarAction.ActivateLastLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationActive | UltraNavigationBarStates.LocationExpanded,
					UltraNavigationBarStates.None, SpecialKeys.Shift, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Left, UltraNavigationBarAction.ActivateLastLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.LastLocationButtonActive,
					UltraNavigationBarStates.FirstLocationButtonActive, SpecialKeys.Shift, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Right, UltraNavigationBarAction.ActivateNextLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.LastLocationButtonActive,
					UltraNavigationBarStates.LocationActive, SpecialKeys.Shift, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Left, UltraNavigationBarAction.ActivatePreviousLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.FirstLocationButtonActive,
					UltraNavigationBarStates.LocationActive, SpecialKeys.All, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Down, UltraNavigationBarAction.ActivateFirstLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationActive,
					UltraNavigationBarStates.LocationExpanded, SpecialKeys.Shift, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Down, UltraNavigationBarAction.ActivateFirstLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.FirstLocationListItemActive, 
					UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.LastLocationListItemActive, SpecialKeys.Shift, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Up, UltraNavigationBarAction.ActivateLastLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationActive,
					UltraNavigationBarStates.LocationExpanded, SpecialKeys.Shift, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Up, UltraNavigationBarAction.ActivateLastLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LastLocationListItemActive, 
					UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.FirstLocationListItemActive, SpecialKeys.Shift, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Down, UltraNavigationBarAction.ActivateNextLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LastLocationListItemActive,
					UltraNavigationBarStates.LocationActive | UltraNavigationBarStates.LocationExpanded, SpecialKeys.Shift, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Up, UltraNavigationBarAction.ActivatePreviousLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.FirstLocationListItemActive,
					UltraNavigationBarStates.LocationActive | UltraNavigationBarStates.LocationExpanded, SpecialKeys.Shift, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Enter, UltraNavigationBarAction.SelectActiveLocation, 
					UltraNavigationBarStates.InEditMode, UltraNavigationBarStates.LocationActive, SpecialKeys.All, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Down, UltraNavigationBarAction.ExpandActiveLocation, 
					UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded, 
					UltraNavigationBarStates.ActiveLocationHasDropDownButton, SpecialKeys.Shift, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Escape, UltraNavigationBarAction.CloseLocationsDropDownList, 
					UltraNavigationBarStates.InEditMode, UltraNavigationBarStates.LocationExpanded, SpecialKeys.All, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Enter, UltraNavigationBarAction.CloseLocationsDropDownList, 
					UltraNavigationBarStates.InEditMode, UltraNavigationBarStates.LocationExpanded, SpecialKeys.All, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Escape, UltraNavigationBarAction.ClosePreviousLocationsDropDownList, 
					UltraNavigationBarStates.None, UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.PreviousLocationsDropDownVisible, SpecialKeys.All, 0 ),

                    // Like a combo box, F4 closes and opens the dropdown of previous locations.
                    // 
					new UltraNavigationBarKeyActionMapping( Keys.F4, UltraNavigationBarAction.ClosePreviousLocationsDropDownList, 
					UltraNavigationBarStates.None, UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.PreviousLocationsDropDownVisible, SpecialKeys.All, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.F4, UltraNavigationBarAction.OpenPreviousLocationsDropDownList, 
					UltraNavigationBarStates.PreviousLocationsDropDownVisible, UltraNavigationBarStates.None, SpecialKeys.All, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Escape, UltraNavigationBarAction.ExitEditModeCancel, 
					UltraNavigationBarStates.PreviousLocationsDropDownVisible, UltraNavigationBarStates.InEditMode, SpecialKeys.All, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Enter, UltraNavigationBarAction.ExitEditModeCommit, 
					UltraNavigationBarStates.None, UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.EditorHasText, SpecialKeys.All, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.PageUp, UltraNavigationBarAction.PageUp, 
					UltraNavigationBarStates.InEditMode,
					UltraNavigationBarStates.LocationExpanded, SpecialKeys.All, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.PageDown, UltraNavigationBarAction.PageDown, 
					UltraNavigationBarStates.InEditMode,
					UltraNavigationBarStates.LocationExpanded, SpecialKeys.All, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.Home, UltraNavigationBarAction.ActivateFirstLocation, 
					UltraNavigationBarStates.InEditMode,
					UltraNavigationBarStates.LocationExpanded, SpecialKeys.All, 0 ),

					new UltraNavigationBarKeyActionMapping( Keys.End, UltraNavigationBarAction.ActivateLastLocation, 
					UltraNavigationBarStates.InEditMode,
					UltraNavigationBarStates.LocationExpanded, SpecialKeys.All, 0 )

				};
			#endregion //Build arrays of New Key Mappings

			// Entries are added in table order. In the expanded list, Down and Up wrap between the
			// first and last list items, and Home, End, PageUp and PageDown apply only while a
			// list is expanded. Escape closes the previous-locations dropdown while it is visible
			// in edit mode, and cancels edit mode only when it is hidden. F4 opens or closes that
			// dropdown, and Enter commits an edit only when the editor has text.
			for ( int i = 0; i < newDefaultMapping.Length; i++ )
				this.Add( newDefaultMapping[i] );
		}
		#endregion //LoadDefaultMappings

		#region CreateActionStateMappingsCollection

		/// <summary>
		/// Returns the states and flags associated with each of the actions.
		/// </summary>
		/// <returns>A collection of actions and the states and flags associated with them.</returns>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// These four navigation actions serve both the location buttons and the expanded list,
			// so they add no state restriction; the key mappings decide when each applies.
			return new ActionStateMappingsCollection(
				new ActionStateMapping[] 
				{ 
					new ActionStateMapping( UltraNavigationBarAction.ActivateFirstLocation, 0, 0 ),
					new ActionStateMapping( UltraNavigationBarAction.ActivateLastLocation, 0, 0 ),
					new ActionStateMapping( UltraNavigationBarAction.ActivateNextLocation, 0, 0 ),
					new ActionStateMapping( UltraNavigationBarAction.ActivatePreviousLocation, 0, 0 ) 
				} );			
		}		
		#endregion //CreateActionStateMappingsCollection

		#endregion //Base Class Overrides

		#region Public Properties

		#region this[ int index ]
		/// <summary>
		/// Gets a <see cref="UltraNavigationBarKeyActionMapping"/> at a particular index in the collection.
		/// </summary>
		public UltraNavigationBarKeyActionMapping this[ int index ]
		{
			// Returns null instead of throwing when the item at the index is not an
			// UltraNavigationBarKeyActionMapping.
			get
			{
				// The call comes before any read, so the list is examined only after
				// VerifyMappingsAreLoaded has run.
				this.VerifyMappingsAreLoaded();
				// GetItem performs the indexed lookup, and the as cast gives null for items of
				// another type.
				return this.GetItem( index ) as UltraNavigationBarKeyActionMapping;

			}
			// The setter writes straight into the underlying List and stores the value as given,
			// including null.
			set
			{
				// This runs before the write, so the index refers to the list as it stands after
				// VerifyMappingsAreLoaded.
				this.VerifyMappingsAreLoaded();
				// This replaces an existing position rather than inserting.
				this.List[index] = value;
			}
		}
		#endregion // this[ int index ]

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator that can iterate through the <see cref="UltraNavigationBarKeyActionMappings"/>.
		/// </summary>
		/// <returns>UltraNavigationBarKeyActionMappingEnumerator with which to iterate through the collection.</returns>
		public UltraNavigationBarKeyActionMappingEnumerator GetEnumerator()
		{
			// Because this runs before enumeration starts, iteration covers the list as
			// VerifyMappingsAreLoaded leaves it.
			this.VerifyMappingsAreLoaded();
			// The enumerator is given this collection and walks it through the shared disposable
			// enumerator base.
			return new UltraNavigationBarKeyActionMappingEnumerator( this );
		}

		#endregion //GetEnumerator

		#endregion //Public Properties

		#region Public Methods

		#region CopyTo
		/// <summary>
		/// Copies the <see cref=" UltraNavigationBarKeyActionMapping"/> elements of this UltraNavigationBarKeyActionMappings collection to the specified one-dimensional Array instance at the specified index.
		/// </summary>
		/// <param name="array">A one-dimensional <see cref="UltraNavigationBarKeyActionMapping">Array UltraNavigationBarKeyActionMappings</see> that is the destination of the <see cref="UltraNavigationBarKeyActionMapping"/> elements copied from this UltraNavigationBarKeyActionMappings collection. The Array must have zero-based indexing.</param> 
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo( UltraNavigationBarKeyActionMapping[] array, int index )
		{
			// This follows the same rule as the indexer and the enumerator, so a copy reflects the
			// list after VerifyMappingsAreLoaded.
			this.VerifyMappingsAreLoaded();
			// The base copy does the work; the typed array parameter only narrows what callers may
			// pass.
			base.CopyTo( array, index );
		}
		#endregion //CopyTo

		#endregion //Public Methods

		#region UltraNavigationBarKeyActionMappingEnumerator Class

		/// <summary>
		/// Enumerator that allows for iteration through a <see cref="UltraNavigationBarKeyActionMappings"/>.
		/// </summary>
		public class UltraNavigationBarKeyActionMappingEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new UltraNavigationBarKeyActionMappingEnumerator.
			/// </summary>
			/// <param name="mappings"></param>
			public UltraNavigationBarKeyActionMappingEnumerator( UltraNavigationBarKeyActionMappings mappings )
				: base( mappings )
			{
			}

			/// <summary>
			/// Gets the current <see cref="UltraNavigationBarKeyActionMapping"/> in the collection.
			/// </summary>
			public UltraNavigationBarKeyActionMapping Current
			{
				// The typed Current wraps the untyped IEnumerator.Current from the base
				// enumerator.
				get
				{
					// The cast throws InvalidCastException if the collection holds an item that is
					// not an UltraNavigationBarKeyActionMapping.
					return (UltraNavigationBarKeyActionMapping)((IEnumerator)this).Current;
				}
			}
		}

		#endregion //UltraNavigationBarKeyActionMappingEnumerator Class

	}
}
