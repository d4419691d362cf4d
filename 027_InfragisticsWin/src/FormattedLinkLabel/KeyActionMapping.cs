using System;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>A key mapping of the formatted link editor.</summary>
	public class KeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// With this overload, no special keys are required.
		/// </summary>
		public KeyActionMapping( Keys keyCode, FormattedLinkEditorAction actionCode, FormattedLinkEditorState stateDisallowed, FormattedLinkEditorState stateRequired, SpecialKeys specialKeysDisallowed )
			: this( keyCode, actionCode, stateDisallowed, stateRequired, specialKeysDisallowed, SpecialKeys.None )
		{
		}

		public KeyActionMapping( Keys keyCode, FormattedLinkEditorAction actionCode, FormattedLinkEditorState stateDisallowed, FormattedLinkEditorState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		/// <summary>
		/// These hide the base members. Code holding a KeyActionMappingBase reference gets the
		/// base's untyped values.
		/// </summary>
		public new FormattedLinkEditorAction ActionCode
		{
			get { return (FormattedLinkEditorAction)base.ActionCode; }
			set { base.ActionCode = value; }
		}

		public new FormattedLinkEditorState StateDisallowed
		{
			get { return (FormattedLinkEditorState)base.StateDisallowed; }
			set { base.StateDisallowed = (long)value; }
		}

		public new FormattedLinkEditorState StateRequired
		{
			get { return (FormattedLinkEditorState)base.StateRequired; }
			set { base.StateRequired = (long)value; }
		}
	}

	/// <summary>The actions of the formatted link editor.</summary>
	public enum FormattedLinkEditorAction
	{
		/// <summary>
		/// Values are positional from 0. Inserting a member renumbers every later action.
		/// </summary>
		Left,
		Right,
		WordLeft,
		WordRight,
		Up,
		Down,
		LineBegin,
		LineEnd,
		DocumentBegin,
		DocumentEnd,
		PageUp,
		PageDown,
		Delete,
		Backspace,
		InsertLineBreak,
		SelectAll,
		Copy,
		Cut,
		Paste,
		Undo,
		Redo,
		ToggleBold,
		ToggleItalics,
		ToggleUnderline,
		ToggleStrikeout,
		ToggleSubscript,
		ToggleSuperscript,
		SetBoldTrue,
		SetBoldFalse,
		SetItalicsTrue,
		SetItalicsFalse,
		SetUnderlineTrue,
		SetUnderlineFalse,
		SetStrikeoutTrue,
		SetStrikeoutFalse,
	}

	/// <summary>The states of the formatted link editor (the action state table uses 1, 2 and 4).</summary>
	[Flags]
	public enum FormattedLinkEditorState
	{
		/// <summary>
		/// Mappings can combine states. Selected with CanRedo is 5.
		/// </summary>
		None = 0,
		Selected = 1,
		CanUndo = 2,
		CanRedo = 4,
	}
}
