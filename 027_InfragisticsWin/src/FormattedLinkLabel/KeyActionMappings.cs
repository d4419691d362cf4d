/*
 * Supplies the default key-to-action table for the FormattedLinkEditor and the per-action state
 * table that goes with it. LoadDefaultMappings builds a fixed array of KeyActionMapping entries
 * and appends each one to the collection held by the base class.
 * CreateActionStateMappingsCollection builds one ActionStateMapping per editor action and wraps
 * them in a new ActionStateMappingsCollection. The typed indexer and CopyTo give
 * KeyActionMapping-typed access to the items the base class stores.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// A list of <see cref="KeyActionMapping"/>s used by the <see cref="FormattedLinkEditor"/>
	/// </summary>
	public class KeyActionMappings : KeyActionMappingsBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public KeyActionMappings()
			: base( 10 )
		{
		}

		/// <summary>
		/// Called to initialize the item collection with a default set of mappings.
		/// </summary>
		public override void LoadDefaultMappings()
		{	
			// Each entry takes a key, an action, two editor-state values and one or two
			// SpecialKeys values, and the same key often appears more than once, told apart only
			// by those extra arguments. For example Keys.Left maps to Left with the single
			// argument SpecialKeys.AltCtrl and to WordLeft with SpecialKeys.Alt then
			// SpecialKeys.Ctrl; Keys.Insert maps to Copy with Shift then Ctrl and to Paste with
			// the two swapped; Keys.Delete maps to both Delete and Cut; Keys.Oemplus maps to
			// ToggleSubscript and ToggleSuperscript. Only Copy, Cut, Undo and Redo pass a fourth
			// argument other than None.
			KeyActionMapping[] keysActions = new KeyActionMapping[]
			{
				new KeyActionMapping( Keys.Left, FormattedLinkEditorAction.Left, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl ),
				new KeyActionMapping( Keys.Right, FormattedLinkEditorAction.Right, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl ),
				new KeyActionMapping( Keys.Left, FormattedLinkEditorAction.WordLeft, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Right, FormattedLinkEditorAction.WordRight, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Up, FormattedLinkEditorAction.Up, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl, SpecialKeys.None ),
				new KeyActionMapping( Keys.Down, FormattedLinkEditorAction.Down, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl ),
				new KeyActionMapping( Keys.Home, FormattedLinkEditorAction.LineBegin, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl ),
				new KeyActionMapping( Keys.End, FormattedLinkEditorAction.LineEnd, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl ),
				new KeyActionMapping( Keys.Home, FormattedLinkEditorAction.DocumentBegin, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.End, FormattedLinkEditorAction.DocumentEnd, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Delete, FormattedLinkEditorAction.Delete, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.All ),
				new KeyActionMapping( Keys.Back, FormattedLinkEditorAction.Backspace, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl ),
				new KeyActionMapping( Keys.Return, FormattedLinkEditorAction.InsertLineBreak, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.All ),
				new KeyActionMapping( Keys.A, FormattedLinkEditorAction.SelectAll, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltShift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.C, FormattedLinkEditorAction.Copy, FormattedLinkEditorState.None, FormattedLinkEditorState.Selected, SpecialKeys.None, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.X, FormattedLinkEditorAction.Cut, FormattedLinkEditorState.None, FormattedLinkEditorState.Selected, SpecialKeys.None, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.V, FormattedLinkEditorAction.Paste, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.None, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Z, FormattedLinkEditorAction.Undo, FormattedLinkEditorState.None, FormattedLinkEditorState.CanUndo, SpecialKeys.AltShift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Y, FormattedLinkEditorAction.Redo, FormattedLinkEditorState.None, FormattedLinkEditorState.CanRedo, SpecialKeys.AltShift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Insert, FormattedLinkEditorAction.Copy, FormattedLinkEditorState.None, FormattedLinkEditorState.Selected, SpecialKeys.Shift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Insert, FormattedLinkEditorAction.Paste, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.Ctrl, SpecialKeys.Shift ),
				new KeyActionMapping( Keys.Delete, FormattedLinkEditorAction.Cut, FormattedLinkEditorState.None, FormattedLinkEditorState.Selected, SpecialKeys.Ctrl, SpecialKeys.Shift ),
				new KeyActionMapping( Keys.B, FormattedLinkEditorAction.ToggleBold, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltShift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.I, FormattedLinkEditorAction.ToggleItalics, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltShift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.U, FormattedLinkEditorAction.ToggleUnderline, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltShift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Oemplus, FormattedLinkEditorAction.ToggleSubscript, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltShift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Oemplus, FormattedLinkEditorAction.ToggleSuperscript, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.Alt, SpecialKeys.ShiftCtrl ),
				new KeyActionMapping( Keys.PageUp, FormattedLinkEditorAction.PageUp, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl ),
				new KeyActionMapping( Keys.PageDown, FormattedLinkEditorAction.PageDown, FormattedLinkEditorState.None, FormattedLinkEditorState.None, SpecialKeys.AltCtrl ),
			};

			// Entries are appended in array order, so if the collection was empty beforehand the
			// indexer returns these 29 mappings at positions 0 through 28 in the order written
			// above. Reordering the array therefore changes which index holds which mapping.
			for ( int i = 0; i < keysActions.Length; i++ )
				this.Add( keysActions[i] );
		}

		/// <summary>
		/// Returns the <see cref="KeyActionMapping"/> at the specified index.
		/// </summary>
		public KeyActionMapping this[ int index ]
		{
			// Reads through the base class's GetItem and casts, so an item that is not a
			// KeyActionMapping makes the cast throw InvalidCastException.
			get { return (KeyActionMapping)this.GetItem( index ); }
			// Writes straight into the base List rather than going through Add, replacing the item
			// at that index in place.
			set { this.List[ index ] = value; }
		}

		/// <summary>
		/// Copies the items to the specified array.
		/// </summary>
		/// <param name="array">Destination array</param>
		/// <param name="arrayIndex">Destination index</param>
		public void CopyTo( KeyActionMapping[] array, int arrayIndex )
		{
			// Forwards to the base CopyTo; the typed signature only narrows the array type callers
			// can pass.
			base.CopyTo( array, arrayIndex );
		}

		/// <summary>
		/// Creates the collection of editor states that are applicable to a particular action.
		/// </summary>
		/// <returns>The collection of editor states applicable to actions.</returns>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// One entry per action: the first two values are 0 for every action, and the third is
			// 0 except for Copy and Cut (1), Undo (2) and Redo (4), the same actions whose key
			// mappings above name Selected, CanUndo or CanRedo as their fourth argument.
			// ToggleStrikeout and the SetBold, SetItalics, SetStrikeout and SetUnderline actions
			// have entries here but no default key in LoadDefaultMappings.
			ActionStateMapping[] mappings = new ActionStateMapping[]
			{
				new ActionStateMapping( FormattedLinkEditorAction.Backspace, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.Copy, 0, 1 ),
				new ActionStateMapping( FormattedLinkEditorAction.Cut, 0, 1 ),
				new ActionStateMapping( FormattedLinkEditorAction.Delete, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.DocumentBegin, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.DocumentEnd, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.Down, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.Left, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.LineBegin, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.LineEnd, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.PageDown, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.PageUp, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.Paste, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.Redo, 0, 4 ),
				new ActionStateMapping( FormattedLinkEditorAction.Right, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.ToggleBold, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.ToggleItalics, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.ToggleUnderline, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.Undo, 0, 2 ),
				new ActionStateMapping( FormattedLinkEditorAction.Up, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.WordLeft, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.WordRight, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.InsertLineBreak, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.SelectAll, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.ToggleStrikeout, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.ToggleSubscript, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.ToggleSuperscript, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.SetBoldFalse, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.SetBoldTrue, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.SetItalicsFalse, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.SetItalicsTrue, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.SetStrikeoutFalse, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.SetStrikeoutTrue, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.SetUnderlineFalse, 0, 0 ),
				new ActionStateMapping( FormattedLinkEditorAction.SetUnderlineTrue, 0, 0 )
			};

			// A new collection is built from these 35 entries on every call, so no state is shared
			// between callers.
			return new ActionStateMappingsCollection( mappings );
		}
	}
}
