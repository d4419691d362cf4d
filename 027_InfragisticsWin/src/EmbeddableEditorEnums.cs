using System;

namespace Infragistics.Win
{
	/// <summary>The way a value travels between an editor, its owner and the display.</summary>
	public enum ConversionDirection
	{
		/// <summary>From the owner's value to the editor's value.</summary>
		OwnerToEditor,
		/// <summary>From the editor's value to the owner's value.</summary>
		EditorToOwner,
		/// <summary>From the editor's value to the text it displays.</summary>
		EditorToDisplay,
		/// <summary>From the displayed text to the editor's value.</summary>
		DisplayToEditor
	}

	/// <summary>The part of an embeddable editor an owner resolves an appearance for.</summary>
	public enum EmbeddableEditorArea
	{
		/// <summary>The editor as a whole.</summary>
		Default,
		/// <summary>The editor's text.</summary>
		Text,
		/// <summary>The null text shown for an empty value.</summary>
		NullText,
		/// <summary>The editor's buttons.</summary>
		Button,
		/// <summary>The editor's drop down.</summary>
		DropDown,
		/// <summary>The mask prompt characters.</summary>
		Prompt,
		/// <summary>The mask literals.</summary>
		MaskLiterals,
		/// <summary>A custom area.</summary>
		Custom,
		/// <summary>A custom element.</summary>
		CustomElement,
		/// <summary>A grid cell.</summary>
		Cell,
		/// <summary>The literals of a mask (as the grid's cells ask for them).</summary>
		Lit
	}

	/// <summary>How a toggle editor shows its state.</summary>
	public enum EditCheckStyle
	{
		/// <summary>The default style (a check box).</summary>
		Standard,
		/// <summary>A check box.</summary>
		Check,
		/// <summary>A push button that stays down while checked.</summary>
		Button,
		/// <summary>A radio button.</summary>
		RadioButton
	}

	/// <summary>The properties of the check editors that send change notifications.</summary>
	public enum CheckEditorPropertyIds
	{
		/// <summary>An appearance.</summary>
		Appearance,
		/// <summary>CheckedAppearance.</summary>
		CheckedAppearance,
		/// <summary>HotTrackingAppearance.</summary>
		HotTrackingAppearance,
		/// <summary>IndeterminateAppearance.</summary>
		IndeterminateAppearance
	}
}
