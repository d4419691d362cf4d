/*
 * Supplies the tree's built-in keyboard table and the per-action state rules that decide whether
 * an action may run. LoadDefaultMappings appends a fixed array of key-to-action entries, each
 * guarded by tree states that block it or are needed for it, and by modifier keys that block it or
 * are needed for it. CreateActionStateMappingsCollection builds a separate, key-independent list
 * that pairs each action code with two state masks. IsActionAllowed scans the ActionStateMappings
 * collection to test a state value against every entry for one action. The indexer, the
 * enumerator, CopyTo and IsActionAllowed each call VerifyMappingsAreLoaded before they touch any
 * items.
 */
using System;

namespace Infragistics.Win.UltraWinTree
{
	#region TreeKeyActionMapping Subclasses

    /// <summary>
    /// A collection class that represents an ordered collection of 
    /// <see cref="TreeKeyActionMapping"/> objects. These objects define the default keyboard
    /// behavior of the tree.
	/// </summary>
	/// <seealso cref="TreeKeyActionMapping"/>
    /// <seealso cref="TreeKeyActionMappings.LoadDefaultMappings">TreeKeyActionMappings.LoadDefaultMappings Method</seealso>
	public class TreeKeyActionMappings : KeyActionMappingsBase
	{
		#region Constructor

        /// <summary>
        /// Constructor for the TreeKeyActionMappings class.
        /// </summary>
        public TreeKeyActionMappings() : base(75)
		{
		}

		#endregion // Constructor

		#region LoadDefaultMappings Implementation

        /// <summary>
        /// Loads the default mappings for this object.
        /// </summary>
        public override void LoadDefaultMappings()
		{
			// Each entry takes a key, an action, the states that block it, the states it needs,
			// the modifiers that block it and the modifiers it needs, as the NoFocusRect pairs
			// show: the NoSelect moves list NoFocusRect as blocking and the scroll entries list it
			// as needed. Trace of Left with no modifiers: on a collapsed child node the first Left
			// entry, which needs NodeChild and is blocked by NodeExpanded, applies and moves to
			// the parent. On an expanded node NodeExpanded blocks that entry, and the Alt-blocked
			// CollapseNode entry, which needs NodeExpanded, applies instead.
			TreeKeyActionMapping[] mappings = new TreeKeyActionMapping[]
			{
				// Navigation

				// Expand some nodes.
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Right, UltraTreeAction.NextNode,
					UltraTreeState.InEdit | UltraTreeState.NodeExpandable | UltraTreeState.ActiveCell,
					UltraTreeState.NodeHasChildren,
					SpecialKeys.AltCtrl, 0),
				// Collapse some nodes.
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Left, UltraTreeAction.ParentNode, 
					UltraTreeState.InEdit | UltraTreeState.NodeExpanded | UltraTreeState.ActiveCell,
					UltraTreeState.NodeChild,
					SpecialKeys.AltCtrl, 0),

				// Path keys.
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Up, UltraTreeAction.PrevNode, 
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					0,
					SpecialKeys.AltCtrl, 0),
                new TreeKeyActionMapping(System.Windows.Forms.Keys.Down, UltraTreeAction.NextNode,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					0,
					SpecialKeys.AltCtrl, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Home, UltraTreeAction.FirstNode,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					0,
					SpecialKeys.AltCtrl, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.End, UltraTreeAction.LastNode,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					0,
					SpecialKeys.AltCtrl, 0),

				// Expand and collapse
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Right, UltraTreeAction.ExpandNode,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.NodeExpandable,
					SpecialKeys.Alt, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Left, UltraTreeAction.CollapseNode,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.NodeExpanded,
					SpecialKeys.Alt, 0),

				// Page scrolling.
				new TreeKeyActionMapping(System.Windows.Forms.Keys.PageUp, UltraTreeAction.PageUp,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					0,
					SpecialKeys.AltCtrl, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.PageDown, UltraTreeAction.PageDown,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					0,
					SpecialKeys.AltCtrl, 0),

				// Edit Mode. NOTE: Do not use InEdit state to signify Cell in Edit Mode.
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Escape, UltraTreeAction.ExitEditMode,
					UltraTreeState.CellInEditMode,
					UltraTreeState.InEdit,
					SpecialKeys.Alt, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Enter, UltraTreeAction.ExitEditModeAndSave,
					UltraTreeState.CellInEditMode,
					UltraTreeState.InEdit,
					SpecialKeys.AltCtrl, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.F2, UltraTreeAction.EnterEditMode,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell, 0,
					SpecialKeys.Alt, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.F2, UltraTreeAction.ExitEditModeAndSave,
					UltraTreeState.CellInEditMode,
					UltraTreeState.InEdit,
					SpecialKeys.Alt, 0),

				// Keypad shortcuts.
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Multiply, UltraTreeAction.ExpandAllNode,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					0,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Add, UltraTreeAction.ExpandNode,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.NodeExpandable,
					SpecialKeys.Alt, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Subtract, UltraTreeAction.CollapseNode,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.NodeExpanded,
					SpecialKeys.Alt, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Back, UltraTreeAction.ParentNode,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.NodeChild,
					SpecialKeys.AltCtrl, 0),

				// Selecting

				new TreeKeyActionMapping(System.Windows.Forms.Keys.Space, UltraTreeAction.ToggleSelection,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell, 0,
					SpecialKeys.Alt, SpecialKeys.Ctrl),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Space, UltraTreeAction.ClearAllSelectedNodes,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell, 0,
					SpecialKeys.AltCtrl, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Space, UltraTreeAction.SelectActiveNode,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell, 0,
					SpecialKeys.AltCtrl, 0),

				// Checkbox and OptionButton support.

				new TreeKeyActionMapping(System.Windows.Forms.Keys.Space, UltraTreeAction.ToggleCheckbox,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.IsCheckbox,
					SpecialKeys.AltCtrl, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Space, UltraTreeAction.CheckOptionButton,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.IsOptionButton,
					SpecialKeys.AltCtrl, 0),

				// Deleting.
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Delete, UltraTreeAction.DeleteNodes,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					0,
					SpecialKeys.AltCtrl, 0),

                // Mappings that require the ctrl key, used in MultiSelectExtended mode.
				// Expand and collapse
                new TreeKeyActionMapping(System.Windows.Forms.Keys.Right, UltraTreeAction.ExpandNode,
                    UltraTreeState.InEdit | UltraTreeState.ActiveCell,
                    UltraTreeState.NodeExpandable,
                    SpecialKeys.Alt, SpecialKeys.Ctrl),
                new TreeKeyActionMapping(System.Windows.Forms.Keys.Left, UltraTreeAction.CollapseNode,
                    UltraTreeState.InEdit | UltraTreeState.ActiveCell,
                    UltraTreeState.NodeExpanded,
                    SpecialKeys.Alt, SpecialKeys.Ctrl),

				// Navigation
				// Select no node.
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Up, UltraTreeAction.PrevNodeNoSelect, 
					UltraTreeState.InEdit | UltraTreeState.ActiveCell | UltraTreeState.NoFocusRect,
					0,
                    SpecialKeys.Alt, SpecialKeys.Ctrl),
                new TreeKeyActionMapping(System.Windows.Forms.Keys.Down, UltraTreeAction.NextNodeNoSelect,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell | UltraTreeState.NoFocusRect,
					0,
                    SpecialKeys.Alt, SpecialKeys.Ctrl),
                new TreeKeyActionMapping(System.Windows.Forms.Keys.Home, UltraTreeAction.FirstNodeNoSelect,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell | UltraTreeState.NoFocusRect,
					0,
                    SpecialKeys.Alt, SpecialKeys.Ctrl),
                new TreeKeyActionMapping(System.Windows.Forms.Keys.End, UltraTreeAction.LastNodeNoSelect,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell | UltraTreeState.NoFocusRect,
					0,
                    SpecialKeys.Alt, SpecialKeys.Ctrl),
                new TreeKeyActionMapping(System.Windows.Forms.Keys.PageUp, UltraTreeAction.PageUpNoSelect,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell | UltraTreeState.NoFocusRect,
					0,
                    SpecialKeys.Alt, SpecialKeys.Ctrl),
                new TreeKeyActionMapping(System.Windows.Forms.Keys.PageDown, UltraTreeAction.PageDownNoSelect,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell | UltraTreeState.NoFocusRect,
					0,
                    SpecialKeys.Alt, SpecialKeys.Ctrl),

				// Scrolling (no movement). These require the No Focus Rect state.
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Up, UltraTreeAction.ScrollUp,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.NoFocusRect,
                    SpecialKeys.Alt, SpecialKeys.Ctrl),
                new TreeKeyActionMapping(System.Windows.Forms.Keys.Down, UltraTreeAction.ScrollDown,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.NoFocusRect,
                    SpecialKeys.Alt, SpecialKeys.Ctrl),
                new TreeKeyActionMapping(System.Windows.Forms.Keys.Home, UltraTreeAction.ScrollTop,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.NoFocusRect,
                    SpecialKeys.Alt, SpecialKeys.Ctrl),
                new TreeKeyActionMapping(System.Windows.Forms.Keys.End, UltraTreeAction.ScrollBottom,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.NoFocusRect,
                    SpecialKeys.Alt, SpecialKeys.Ctrl),
                new TreeKeyActionMapping(System.Windows.Forms.Keys.PageUp, UltraTreeAction.ScrollPageUp,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.NoFocusRect,
                    SpecialKeys.Alt, SpecialKeys.Ctrl),
                new TreeKeyActionMapping(System.Windows.Forms.Keys.PageDown, UltraTreeAction.ScrollPageDown,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.NoFocusRect,
                    SpecialKeys.Alt, SpecialKeys.Ctrl),

				new TreeKeyActionMapping(System.Windows.Forms.Keys.X, UltraTreeAction.Cut,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.AllowCut,
					SpecialKeys.AltShift, SpecialKeys.Ctrl),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.C, UltraTreeAction.Copy,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.AllowCopy,
					SpecialKeys.AltShift, SpecialKeys.Ctrl),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.V, UltraTreeAction.Paste,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.AllowPaste,
					SpecialKeys.AltShift, SpecialKeys.Ctrl),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Delete, UltraTreeAction.Cut,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.AllowCut,
					SpecialKeys.AltCtrl, SpecialKeys.Shift),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Insert, UltraTreeAction.Copy,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.AllowCopy,
					SpecialKeys.AltShift, SpecialKeys.Ctrl),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Insert, UltraTreeAction.Paste,
					UltraTreeState.InEdit | UltraTreeState.ActiveCell,
					UltraTreeState.AllowPaste,
					SpecialKeys.AltCtrl, SpecialKeys.Shift),

				new TreeKeyActionMapping(System.Windows.Forms.Keys.Left, UltraTreeAction.NoAction,
					UltraTreeState.InEdit | UltraTreeState.NodeChild | UltraTreeState.NodeExpanded | UltraTreeState.ActiveCell,
					0,
					SpecialKeys.AltCtrl, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Right, UltraTreeAction.NoAction,
					UltraTreeState.InEdit | UltraTreeState.NodeHasChildren | UltraTreeState.ActiveCell,
					0,
					SpecialKeys.AltCtrl, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Left, UltraTreeAction.ParentNode,
					UltraTreeState.InEdit | UltraTreeState.NodeHasChildren | UltraTreeState.ActiveCell,
					UltraTreeState.NodeChild | UltraTreeState.NodeExpanded,
					SpecialKeys.AltCtrl, 0),

				//  Arrows, home and end are routed to the cell actions, so that they
				//  work with cells as well as with nodes.
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Right, UltraTreeAction.NextNode,
					UltraTreeState.CellInEditMode | UltraTreeState.NextNodeDisplaysCells, 
					UltraTreeState.ActiveCell | UltraTreeState.ActiveCellIsInLastLogicalColumn,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Down, UltraTreeAction.NextNode,
					UltraTreeState.CellInEditMode | UltraTreeState.NextNodeDisplaysCells, 
					UltraTreeState.ActiveCell | UltraTreeState.ActiveCellIsOnLastLogicalRow,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Left, UltraTreeAction.PrevNode,
					UltraTreeState.CellInEditMode | UltraTreeState.PreviousNodeDisplaysCells, 
					UltraTreeState.ActiveCell | UltraTreeState.ActiveCellIsInFirstLogicalColumn,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Up, UltraTreeAction.PrevNode,
					UltraTreeState.CellInEditMode | UltraTreeState.PreviousNodeDisplaysCells, 
					UltraTreeState.ActiveCell | UltraTreeState.ActiveCellIsOnFirstLogicalRow,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Home, UltraTreeAction.FirstCellInNode,
					UltraTreeState.CellInEditMode | UltraTreeState.FirstCellActive, 
					UltraTreeState.ActiveCell,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.End, UltraTreeAction.LastCellInNode,
					UltraTreeState.CellInEditMode | UltraTreeState.LastCellActive, 
					UltraTreeState.ActiveCell,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Home, UltraTreeAction.FirstCellInNodesCollection,
					UltraTreeState.CellInEditMode, 
					UltraTreeState.FirstCellActive,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.End, UltraTreeAction.LastCellInNodesCollection,
					UltraTreeState.CellInEditMode, 
					UltraTreeState.LastCellActive,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Home, UltraTreeAction.FirstCellInTree,
					UltraTreeState.CellInEditMode, 
					UltraTreeState.ActiveCell,
					SpecialKeys.AltShift, SpecialKeys.Ctrl),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.End, UltraTreeAction.LastCellInTree,
					UltraTreeState.CellInEditMode, 
					UltraTreeState.ActiveCell,
					SpecialKeys.AltShift, SpecialKeys.Ctrl),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.End, UltraTreeAction.LastCellInTree,
					UltraTreeState.CellInEditMode, 
					UltraTreeState.ActiveCell,
					SpecialKeys.AltShift, SpecialKeys.Ctrl),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Right, UltraTreeAction.NextCell,
					UltraTreeState.CellInEditMode, 
					UltraTreeState.ActiveCell,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Left, UltraTreeAction.PreviousCell,
					UltraTreeState.CellInEditMode, 
					UltraTreeState.ActiveCell,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Up, UltraTreeAction.AboveCell,
					UltraTreeState.CellInEditMode, 
					UltraTreeState.ActiveCell,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Down, UltraTreeAction.BelowCell,
					UltraTreeState.CellInEditMode, 
					UltraTreeState.ActiveCell,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.F2, UltraTreeAction.EnterEditModeOnCell,
					UltraTreeState.CellInEditMode, 
					UltraTreeState.ActiveCell,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.F2, UltraTreeAction.ExitEditModeOnCellSaveChanges,
					0, 
					UltraTreeState.ActiveCell | UltraTreeState.CellInEditMode,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Escape, UltraTreeAction.UndoCellEdit,
					0, 
					UltraTreeState.ActiveCell | UltraTreeState.CellInEditMode,
					SpecialKeys.All, 0),

				new TreeKeyActionMapping(System.Windows.Forms.Keys.Escape, UltraTreeAction.UndoNodeEdit,
					UltraTreeState.CellInEditMode | UltraTreeState.InEdit, 
					UltraTreeState.HasNodeChangesPending,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Tab, UltraTreeAction.SelectNextControl,
					UltraTreeState.TabKeyNavigatesToNextControl | UltraTreeState.TabKeyNavigatesToNextCell, 
					UltraTreeState.LastCellActive | UltraTreeState.LastNodeActive,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Tab, UltraTreeAction.SelectPreviousControl,
					UltraTreeState.TabKeyNavigatesToNextControl | UltraTreeState.TabKeyNavigatesToNextCell, 
					UltraTreeState.FirstCellActive | UltraTreeState.FirstNodeActive,
					SpecialKeys.AltCtrl, SpecialKeys.Shift),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Tab, UltraTreeAction.NextCellEnterEditMode,
					0, 
					UltraTreeState.ActiveCell,
					SpecialKeys.All, 0),
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Tab, UltraTreeAction.PreviousCellEnterEditMode,
					0, 
					UltraTreeState.ActiveCell,
					SpecialKeys.AltCtrl, SpecialKeys.Shift),

				new TreeKeyActionMapping(System.Windows.Forms.Keys.Space, UltraTreeAction.DeactivateCell,
					UltraTreeState.CellInEditMode, 
					UltraTreeState.ActiveCell,
					SpecialKeys.AltShift, SpecialKeys.Ctrl) ,
				new TreeKeyActionMapping(System.Windows.Forms.Keys.Space, UltraTreeAction.FirstCellInNode,
					UltraTreeState.ActiveCell, 
					UltraTreeState.ActiveNodeDisplaysCells,
					SpecialKeys.AltShift, SpecialKeys.Ctrl) 
			};

			// Entries are appended in array order, so the collection's order is the listing above.
			// Several keys, among them Space, Left, Home, F2 and Tab, appear in more than one
			// entry and are told apart only by their state and modifier arguments. Nothing in this
			// method removes items that are already present before it adds these.
			for (int i = 0; i < mappings.Length; i++)
			{
				this.Add(mappings[i]);
			}
		}
		#endregion // LoadDefaultMappings Implementation
		
		#region Indexer
        
        /// <summary>
        /// Returns or sets the <see cref="TreeKeyActionMapping"/> associated with the specified index.
        /// </summary>
        public new TreeKeyActionMapping this[int index]
        {
            // The getter and the setter both call VerifyMappingsAreLoaded first, so indexed access
            // goes through the same check as enumeration, CopyTo and IsActionAllowed. Because it
            // is declared with new, this indexer hides the base one only for callers that hold a
            // TreeKeyActionMappings reference; through a KeyActionMappingsBase reference the base
            // indexer runs instead.
            get 
            {
                this.VerifyMappingsAreLoaded();        

                // The explicit cast throws InvalidCastException if the stored item is not a
                // TreeKeyActionMapping; a null item passes through as null.
                return (TreeKeyActionMapping)this.GetItem(index);
            }
            set 
            {
                this.VerifyMappingsAreLoaded();
                // Writes straight into the underlying List at the given position and replaces the
                // item held there. The declared type limits value to a TreeKeyActionMapping or
                // null at compile time, and no other check is made here.
                this.List[index] = value; 
            }
        }
		#endregion //Indexer

		#region IEnumerable Implementation

        /// <summary>
        /// Returns a strongly-typed enumerator for the collection.
        /// </summary>
        public TreeKeyActionMappingEnumerator GetEnumerator()
        {
            // Because this public GetEnumerator returns the typed enumerator, a foreach over a
            // TreeKeyActionMappings variable binds to it and reads the typed Current, so the loop
            // gets TreeKeyActionMapping items without a cast of its own.
            this.VerifyMappingsAreLoaded();
            // A fresh enumerator is built on each call, with this collection passed to the base
            // enumerator as its source.
            return new TreeKeyActionMappingEnumerator(this);
        }

		#endregion // IEnumerable Implementation
    
        #region CopyTo

        /// <summary>
        /// Copies the elements of this collection to an array, starting at a particular index.
        /// </summary>
        /// <param name="array">The destination array.</param>
        /// <param name="index">The index in the array at which copying begins.</param>
        public void CopyTo(TreeKeyActionMapping[] array, int index)
        {
            // The same check runs before the base copy. The typed array parameter makes callers
            // supply a TreeKeyActionMapping array, and no bounds or space checks are made here
            // before the call.
            this.VerifyMappingsAreLoaded();
            base.CopyTo(array, index);
        }
        #endregion // CopyTo
        
        #region CreateActionStateMappingsCollection

        /// <summary>
        /// Creates an <see cref="KeyActionMappingsBase.ActionStateMappingsCollection"/> object containing all of the mappings
        /// of UltraTreeActions to state information appropriate for calculating derived mappings and updating the 
        /// action-state passed in the <see cref="PerformActionContext"/> when a UI event occurs.
        /// </summary>
        protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
            // Each entry pairs an action code with two state masks, written in the same order as
            // the state pair of the key entries, and for most actions the masks match those key
            // entries. Some action codes have several entries: ExpandNode three, CollapseNode
            // three, and NextNode, ParentNode and FirstCellInNode two each. Because
            // IsActionAllowed allows an action when any one of its entries matches, identical
            // repeats do not change the result, while differing ones, such as the two NextNode
            // entries, widen the set of states in which the action may run. Cut, Copy and Paste
            // pass 0L first, so only their second mask constrains them.
            return new KeyActionMappingsBase.ActionStateMappingsCollection(new KeyActionMappingsBase.ActionStateMapping[]
            {
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.NextNode, 
                    (long)UltraTreeState.NodeExpandable, 
                    (long)UltraTreeState.NodeHasChildren),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ParentNode, 
                    (long)UltraTreeState.NodeExpanded, 
                    (long)UltraTreeState.NodeChild),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PrevNode, 
                    (long)UltraTreeState.InEdit, 0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.NextNode, 
                    (long)UltraTreeState.InEdit, 0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.FirstNode, 
                    (long)UltraTreeState.InEdit, 0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.LastNode, 
                    (long)UltraTreeState.InEdit, 0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ExpandNode, 
                    (long)UltraTreeState.InEdit, (long)UltraTreeState.NodeExpandable),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.CollapseNode, 
                    (long)UltraTreeState.InEdit, (long)UltraTreeState.NodeExpanded),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PageUp, 
                    (long)UltraTreeState.InEdit, 0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PageDown, 
                    (long)UltraTreeState.InEdit, 0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ExitEditMode, 
                    0L, (long)UltraTreeState.InEdit),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ExitEditModeAndSave, 
                    0L, (long)UltraTreeState.InEdit),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.EnterEditMode, 
                    (long)UltraTreeState.InEdit, 0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ExpandAllNode, 
                    (long)UltraTreeState.InEdit, 0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ExpandNode, 
                    (long)UltraTreeState.InEdit, (long)UltraTreeState.NodeExpandable),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.CollapseNode, 
                    (long)UltraTreeState.InEdit, (long)UltraTreeState.NodeExpanded),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ParentNode, 
                    (long)UltraTreeState.InEdit, (long)UltraTreeState.NodeChild),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ToggleSelection, 
                    (long)UltraTreeState.InEdit | (long)UltraTreeState.ActiveCell, 
                    0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ClearAllSelectedNodes, 
                    (long)UltraTreeState.InEdit, 0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.SelectActiveNode, 
                    (long)UltraTreeState.InEdit, 0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ToggleCheckbox, 
                    (long)UltraTreeState.InEdit, (long)UltraTreeState.IsCheckbox),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.CheckOptionButton,
                    (long)UltraTreeState.InEdit, (long)UltraTreeState.IsOptionButton),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.DeleteNodes, 
                    (long)UltraTreeState.InEdit, 0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ExpandNode, 
                    (long)UltraTreeState.InEdit, 
                    (long)UltraTreeState.NodeExpandable),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.CollapseNode, 
                    (long)UltraTreeState.InEdit, 
                    (long)UltraTreeState.NodeExpanded),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PrevNodeNoSelect, 
                    (long)UltraTreeState.InEdit | (long)UltraTreeState.NoFocusRect, 
                    0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.NextNodeNoSelect,
                    (long)UltraTreeState.InEdit | (long)UltraTreeState.NoFocusRect, 
                    0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.FirstNodeNoSelect, 
                    (long)UltraTreeState.InEdit | (long)UltraTreeState.NoFocusRect, 
                    0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.LastNodeNoSelect, 
                    (long)UltraTreeState.InEdit | (long)UltraTreeState.NoFocusRect, 
                    0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PageUpNoSelect, 
                    (long)UltraTreeState.InEdit | (long)UltraTreeState.NoFocusRect, 
                    0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PageDownNoSelect, 
                    (long)UltraTreeState.InEdit | (long)UltraTreeState.NoFocusRect, 
                    0L),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ScrollUp, 
                    (long)UltraTreeState.InEdit, (long)UltraTreeState.NoFocusRect),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ScrollDown, 
                    (long)UltraTreeState.InEdit, (long)UltraTreeState.NoFocusRect),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ScrollTop, 
                    (long)UltraTreeState.InEdit, (long)UltraTreeState.NoFocusRect),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ScrollBottom, 
                    (long)UltraTreeState.InEdit, (long)UltraTreeState.NoFocusRect),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ScrollPageUp, 
                    (long)UltraTreeState.InEdit, (long)UltraTreeState.NoFocusRect),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ScrollPageDown, 
                    (long)UltraTreeState.InEdit, (long)UltraTreeState.NoFocusRect),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.Cut, 
                    0L, (long)UltraTreeState.AllowCut),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.Copy, 
                    0L, (long)UltraTreeState.AllowCopy),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.Paste, 
                    0L, (long)UltraTreeState.AllowPaste),
               
                // Cell
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.NextCell, 
                    (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell), 
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PreviousCell, 
                    (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell), 
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.FirstCellInNode, 
                    (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell), 
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.LastCellInNode, 
                    (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell), 
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.FirstCellInNodesCollection, 
                    (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.FirstCellActive), 
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.LastCellInNodesCollection, 
                    (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.LastCellActive),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.FirstCellInTree, 
                    (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell), 
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.LastCellInTree, 
                    (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell), 
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.AboveCell, 
                    (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell), 
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.BelowCell,
                    (long)UltraTreeState.CellInEditMode, 
                    (long)UltraTreeState.ActiveCell),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.EnterEditModeOnCell, 
                    (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell), 
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.ExitEditModeOnCellSaveChanges,
                    0L, (long)UltraTreeState.ActiveCell | (long)UltraTreeState.CellInEditMode), 
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.UndoCellEdit,
                    0L, (long)UltraTreeState.ActiveCell | (long)UltraTreeState.CellInEditMode), 
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.UndoNodeEdit,
                    (long)UltraTreeState.InEdit | (long)UltraTreeState.CellInEditMode,
                    0L), 

                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.SelectNextControl,
                    (long)UltraTreeState.TabKeyNavigatesToNextControl | (long)UltraTreeState.TabKeyNavigatesToNextCell,
                    (long)UltraTreeState.LastCellActive | (long)UltraTreeState.LastNodeActive),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.SelectPreviousControl,
                    (long)UltraTreeState.TabKeyNavigatesToNextControl | (long)UltraTreeState.TabKeyNavigatesToNextCell,
                    (long)UltraTreeState.FirstCellActive | (long)UltraTreeState.FirstNodeActive),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.NextCellEnterEditMode,
                    (long)UltraTreeState.TabKeyNavigatesToNextCell,
                    (long)UltraTreeState.ActiveCell),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.PreviousCellEnterEditMode,
                    (long)UltraTreeState.TabKeyNavigatesToNextCell,
                    (long)UltraTreeState.ActiveCell),
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.DeactivateCell, 
                    (long)UltraTreeState.CellInEditMode, (long)UltraTreeState.ActiveCell), 
                new KeyActionMappingsBase.ActionStateMapping(UltraTreeAction.FirstCellInNode,
                    (long)UltraTreeState.ActiveCell, (long)UltraTreeState.ActiveNodeDisplaysCells)        
            });
        }
        #endregion // CreateActionStateMappingsCollection

        #region IsActionAllowed

        /// <summary>
        /// True when one of the action's state entries allows it: an action listed more than once
        /// (NextNode for Right and for Down) runs in the states of either entry.
        /// </summary>
        public override bool IsActionAllowed(Enum actionCode, long currentState)
        {
            // The check runs before ActionStateMappings is read, matching the other public members
            // of this class.
            this.VerifyMappingsAreLoaded();

            // Tells apart an action that has no entries, which is allowed, from one that has
            // entries but none that match, which is refused.
            bool listed = false;
            // Every entry is visited rather than looked up, since one action code can own several
            // entries and any one of them may allow the action. The loop stops at the first entry
            // that matches.
            foreach (KeyActionMappingsBase.ActionStateMapping mapping in this.ActionStateMappings)
            {
                // The static object.Equals handles null on either side, and Enum.Equals also
                // compares the enum type, so a code from another enum with the same numeric value
                // does not match.
                if (!Equals(mapping.ActionCode, actionCode))
                    continue;
                listed = true;
                // Every required bit must be set and no disallowed bit may be set. Example:
                // StateRequired 0b0100, StateDisallowed 0b0001, currentState 0b0110. Then 0110 &
                // 0100 = 0100, which equals the required mask, and 0110 & 0001 = 0, so this
                // returns true. With currentState 0b0111, 0111 & 0001 = 0001, so this entry fails
                // and the loop moves on. An entry with both masks zero matches any state, since
                // both tests reduce to 0 == 0.
                if ((currentState & mapping.StateRequired) == mapping.StateRequired && (currentState & mapping.StateDisallowed) == 0)
                    return true;
            }
            // Reached only when no entry matched. An action absent from the table, such as
            // NoAction, which CreateActionStateMappingsCollection never lists, gives true for any
            // state, while a listed action whose entries all failed gives false.
            return !listed;
        }

        #endregion // IsActionAllowed

        #region TreeKeyActionMappingEnumerator
        /// <summary>Strongly-typed <see cref="System.Collections.IEnumerator"/> implementation class for the iteration of <see cref="TreeKeyActionMapping"/>.
        /// </summary>
        public class TreeKeyActionMappingEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
        {
            /// <summary>
            /// Initializes a new enumerator over the specified mappings.
            /// </summary>
            /// <param name="mappings">The mappings to enumerate.</param>
            public TreeKeyActionMappingEnumerator(TreeKeyActionMappings mappings) : base(mappings) { }

            /// <summary>
            /// Current item in the enumeration.
            /// </summary>
            public TreeKeyActionMapping Current
            {
                // Reads through the non-generic IEnumerator.Current and casts the result, so each
                // read checks the item type and throws InvalidCastException for an item that is
                // not a TreeKeyActionMapping.
                get { return (TreeKeyActionMapping)((System.Collections.IEnumerator)this).Current; }
            }
        }
        #endregion // TreeKeyActionMappingEnumerator
    }
	#endregion // TreeKeyActionMappings Subclasses
    
}
