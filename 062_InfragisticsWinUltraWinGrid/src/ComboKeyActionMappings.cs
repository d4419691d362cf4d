/*
 * Holds the combo control's table that maps keys to actions, built on KeyActionMappingsBase.
 * LoadDefaultMappings appends the standard entries, including special-key conditions.
 * InternalLoadAllActions instead clears the collection and refills it with a smaller table that
 * sets no special-key conditions. The typed indexer, GetEnumerator and CopyTo each call
 * VerifyMappingsAreLoaded before touching the list, so every typed access passes through that
 * check first. CreateActionStateMappingsCollection supplies the base class with a state mask for
 * each listed action.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    #region ComboKeyActionMappings Class

	/// <summary>
	/// Collection of ComboKeyActionMapping objects.
	/// </summary>
    public class ComboKeyActionMappings: Infragistics.Win.KeyActionMappingsBase
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
		public ComboKeyActionMappings( )
            :
			base( 75 )
        {
        }

        #endregion Constructor

        #region LoadActions

        internal void InternalLoadAllActions()
        {
			// Each entry reads: key, action, states that must be absent, states that must be
			// present, then two special-key masks. Both special-key masks are 0 here, so modifier
			// keys play no part. The two Keys.Up entries differ only in which column holds Row.
			// With a row present, Up moves to the previous row; without one, it goes to the first
			// row.
			ComboKeyActionMapping[] mappings = new ComboKeyActionMapping[]
            {
                #region GridKeyActionMappingConstructor

                new ComboKeyActionMapping(Keys.Up         , UltraComboAction.PrevRow        , 0                              , UltraComboState.Row          , 0, 0 ),
                new ComboKeyActionMapping(Keys.Down       , UltraComboAction.NextRow        , 0                              , UltraComboState.Row          , 0, 0 ),
                new ComboKeyActionMapping(Keys.Up         , UltraComboAction.FirstRow       , UltraComboState.Row            , 0                            , 0, 0 ),
                new ComboKeyActionMapping(Keys.Right      , UltraComboAction.FirstRow       , UltraComboState.Row | UltraComboState.HasEdit, 0              , 0, 0 ),
                new ComboKeyActionMapping(Keys.Home       , UltraComboAction.FirstRow       , 0                              , UltraComboState.IsDroppedDown, 0, 0 ),
                new ComboKeyActionMapping(Keys.End        , UltraComboAction.LastRow        , 0                              , UltraComboState.IsDroppedDown, 0, 0 ),
                new ComboKeyActionMapping(Keys.Right      , UltraComboAction.NextRow        , UltraComboState.HasEdit        , UltraComboState.Row          , 0, 0 ),
                new ComboKeyActionMapping(Keys.Left       , UltraComboAction.PrevRow        , UltraComboState.HasEdit        , UltraComboState.Row          , 0, 0 ),
                new ComboKeyActionMapping(Keys.PageUp     , UltraComboAction.PageUp         , 0                              , UltraComboState.Row          , 0, 0 ),
                new ComboKeyActionMapping(Keys.PageDown   , UltraComboAction.PageDown       , 0                              , UltraComboState.Row          , 0, 0 ),
                new ComboKeyActionMapping(Keys.Escape     , UltraComboAction.CloseDropdown  , 0                              , UltraComboState.IsDroppedDown, 0, 0 ),
                new ComboKeyActionMapping(Keys.F4         , UltraComboAction.ToggleDropdown , 0                              , 0                            , 0, 0 )
                #endregion GridKeyActionMappingConstructor
            };

            // Clearing first means a second call replaces the table instead of appending a
            // duplicate set of entries.
            this.Clear();
            for (int i = 0; i < mappings.Length; ++i)
            {
                this.Add(mappings[i]);
            }
        }
		#endregion LoadActions

		#region LoadDefaultMappings
		/// <summary>
		/// Loads the default mappings.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// The columns are in the same order as in InternalLoadAllActions. The fifth column
			// holds modifiers that must not be down and the sixth holds modifiers that must be
			// down. Nearly every entry puts Alt in the fifth column, which leaves Alt+Up and
			// Alt+Down to the last two entries: they require Alt and toggle the dropdown. Home and
			// End also exclude Ctrl. Up, Down, PageUp and PageDown do not navigate rows while
			// ValueProvidedByCheckedItemList is set. The two Enter entries differ only in their
			// required state: IsDroppedDownInSuggestMode commits the suggestion, while
			// IsDroppedDown closes the list.
			ComboKeyActionMapping[] mappings = new ComboKeyActionMapping[]
            {
                #region GridKeyActionMappingConstructor

                new ComboKeyActionMapping(Keys.Up         , UltraComboAction.PrevRow        , UltraComboState.ValueProvidedByCheckedItemList        , UltraComboState.Row  , SpecialKeys.Alt, 0 ),
                new ComboKeyActionMapping(Keys.Down       , UltraComboAction.NextRow        , UltraComboState.ValueProvidedByCheckedItemList        , UltraComboState.Row  , SpecialKeys.Alt, 0 ),
                new ComboKeyActionMapping(Keys.Up         , UltraComboAction.FirstRow       , UltraComboState.Row            , 0 , SpecialKeys.Alt, 0 ),
				new ComboKeyActionMapping(Keys.Down       , UltraComboAction.FirstRow       , UltraComboState.Row            , 0 , SpecialKeys.Alt, 0 ),
                new ComboKeyActionMapping(Keys.Right      , UltraComboAction.FirstRow       , UltraComboState.Row | UltraComboState.HasEdit, 0 , SpecialKeys.Alt, 0 ),
				new ComboKeyActionMapping(Keys.Left       , UltraComboAction.FirstRow       , UltraComboState.Row | UltraComboState.HasEdit, 0 , SpecialKeys.Alt, 0 ),
                new ComboKeyActionMapping(Keys.Home       , UltraComboAction.FirstRow       , 0        , UltraComboState.IsDroppedDown, SpecialKeys.Alt | SpecialKeys.Ctrl, 0 ),
                new ComboKeyActionMapping(Keys.End        , UltraComboAction.LastRow        , 0        , UltraComboState.IsDroppedDown, SpecialKeys.Alt | SpecialKeys.Ctrl, 0 ),
                new ComboKeyActionMapping(Keys.Right      , UltraComboAction.NextRow        , UltraComboState.HasEdit        , UltraComboState.Row , SpecialKeys.Alt, 0 ),
                new ComboKeyActionMapping(Keys.Left       , UltraComboAction.PrevRow        , UltraComboState.HasEdit        , UltraComboState.Row , SpecialKeys.Alt, 0 ),
                new ComboKeyActionMapping(Keys.PageUp     , UltraComboAction.PageUp         , UltraComboState.ValueProvidedByCheckedItemList        , UltraComboState.Row  , SpecialKeys.Alt, 0 ),
                new ComboKeyActionMapping(Keys.PageDown   , UltraComboAction.PageDown       , UltraComboState.ValueProvidedByCheckedItemList        , UltraComboState.Row  , SpecialKeys.Alt, 0 ),
                new ComboKeyActionMapping(Keys.Escape     , UltraComboAction.CloseDropdown  , 0        , UltraComboState.IsDroppedDown, SpecialKeys.Alt, 0 ),
                new ComboKeyActionMapping(Keys.Enter      , UltraComboAction.CommitSelectionForSuggestMode, 0 , UltraComboState.IsDroppedDownInSuggestMode, SpecialKeys.Alt, 0 ),
                new ComboKeyActionMapping(Keys.Enter      , UltraComboAction.CloseDropdown  , 0        , UltraComboState.IsDroppedDown, SpecialKeys.Alt, 0 ),
				new ComboKeyActionMapping(Keys.F4         , UltraComboAction.ToggleDropdown , 0        , 0       , SpecialKeys.Alt, 0 ),
				new ComboKeyActionMapping(Keys.Up         , UltraComboAction.ToggleDropdown, 0        , 0 , 0, SpecialKeys.Alt ),
				new ComboKeyActionMapping(Keys.Down       , UltraComboAction.ToggleDropdown, 0        , 0 , 0, SpecialKeys.Alt )
                #endregion GridKeyActionMappingConstructor
            };

			// Entries are appended to whatever the collection already holds, because unlike
			// InternalLoadAllActions this method does not call Clear first.
			for (int i = 0; i < mappings.Length; ++i)
				this.Add(mappings[i]);
		}
		#endregion LoadDefaultMappings

		#region Indexer override
		/// <summary>
		/// Indexer override. Accesses the item at the specified index position in the collection.
		/// </summary>
		public new ComboKeyActionMapping this[int index]
		{
			get
			{
				// The base-class check runs before every read, so any filling it performs happens
				// before GetItem indexes the list.
				this.VerifyMappingsAreLoaded();

				return (ComboKeyActionMapping)this.GetItem( index );
			}

			set
			{
				// The same check runs before a write, so an assignment lands in the loaded list
				// rather than in a list that is filled afterwards.
				this.VerifyMappingsAreLoaded();

				// The setter writes straight into List; the only type restriction is the
				// ComboKeyActionMapping type of the value.
				this.List[index] = value;
			}
		}
		#endregion Indexer override

		#region GetEnumerator method override
		/// <summary>
		/// Returns an enumerator.
		/// </summary>
		/// <returns></returns>
		public new ComboKeyActionMappingEnumerator GetEnumerator()
		{
			// The check runs when the enumerator is created, so enumeration starts over the loaded
			// contents.
			this.VerifyMappingsAreLoaded();

			return new ComboKeyActionMappingEnumerator(this);
		}

		#endregion Enumerator

		#region CopyTo override
		/// <summary>
		/// Copies the elements of the ComboKeyActionMappings to an array.
		/// </summary>
		/// <param name="array">The arrayobject that is the destination of the objects copied from the ComboKeyActionMappings </param>
		/// <param name="index">Index int where copying begins.</param>
		public new void CopyTo( ComboKeyActionMapping[] array, int index )
		{
			this.VerifyMappingsAreLoaded();

			// After the check, the copy itself is left to the base implementation, which uses the
			// same destination array and start index.
			base.CopyTo( array, index );
		}
		#endregion CopyTo override

		#region CreateActionStateMappingsCollection override
		/// <summary>
		/// Creates a new instance of the ActionStateMappingsCollection.
		/// </summary>
		/// <returns></returns>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			//Each enum state 'value' is a mask  we simply bitwise-OR all allowed states
			return 
				 new KeyActionMappingsBase.ActionStateMappingsCollection( new KeyActionMappingsBase.ActionStateMapping[]
                {
                    new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.PrevRow        , 0       , (Int64)UltraComboState.Row ),
                    new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.NextRow        , 0       , (Int64)UltraComboState.Row ),
                    new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.FirstRow       , 0       , 0       ),
                    new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.LastRow        , 0       , 0       ),
                    new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.PageUp         , 0       , (Int64)UltraComboState.Row ),
                    new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.PageDown       , 0       , (Int64)UltraComboState.Row ),
                    new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.CloseDropdown  , 0       , (Int64)UltraComboState.IsDroppedDown ),
                    new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.ToggleDropdown , 0       , 0 )
                } );
		}
		#endregion CreateActionStateMappingsCollection override

		#region ComboKeyActionMappingEnumerator Class

		/// <summary>
		/// Strongly typed enumerator for the 'ComboKeyActionMapping' class.
		/// </summary>
		public class ComboKeyActionMappingEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>Constructor. Accepts an ComboKeyActionMappings instance.</summary>
			public ComboKeyActionMappingEnumerator( ComboKeyActionMappings mappings ) : base( mappings ) { }

			/// <summary>Gets the ComboKeyActionMapping at the current position of the enumerator.</summary>
			new public ComboKeyActionMapping Current
			{
				// This property hides the inherited Current, so the cast to IEnumerator is what
				// reaches the base implementation. Its untyped result is then cast to
				// ComboKeyActionMapping.
				get { return (ComboKeyActionMapping)((IEnumerator)(this)).Current; }
			}
		}
		#endregion Enumerator Class
	}
    #endregion ComboKeyActionMappings Class
}
