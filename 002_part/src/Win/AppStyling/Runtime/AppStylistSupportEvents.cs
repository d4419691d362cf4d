using System;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>What <see cref="AppStylistSupport.PromptToSave"/> did about the unsaved changes.</summary>
	public enum PromptToSaveResult
	{
		/// <summary>The library had no unsaved changes, so nothing was asked.</summary>
		NotDirty,
		/// <summary>The user chose to save and the library was saved.</summary>
		Saved,
		/// <summary>The user chose not to save: the changes may be dropped.</summary>
		Discard,
		/// <summary>The user cancelled (or the save did not happen): the library must stay open.</summary>
		Cancel,
	}

	/// <summary>Handles <see cref="AppStylistSupport.StyleLibraryOpened"/>.</summary>
	public delegate void StyleLibraryOpenedEventHandler( object sender, StyleLibraryOpenedEventArgs e );

	/// <summary>The file a style library was opened from.</summary>
	public class StyleLibraryOpenedEventArgs : EventArgs
	{
		private readonly string fileName;

		/// <summary>Creates the arguments for the file.</summary>
		public StyleLibraryOpenedEventArgs( string fileName ) { this.fileName = fileName; }

		/// <summary>The file's full name.</summary>
		public string FileName { get { return this.fileName; } }
	}

	/// <summary>Handles <see cref="AppStylistSupport.StyleLibrarySaved"/>.</summary>
	public delegate void StyleLibrarySavedEventHandler( object sender, StyleLibrarySavedEventArgs e );

	/// <summary>The file a style library was saved to.</summary>
	public class StyleLibrarySavedEventArgs : EventArgs
	{
		private readonly string fileName;

		/// <summary>Creates the arguments for the file.</summary>
		public StyleLibrarySavedEventArgs( string fileName ) { this.fileName = fileName; }

		/// <summary>The file's full name.</summary>
		public string FileName { get { return this.fileName; } }
	}

	/// <summary>Handles <see cref="AppStylistSupport.NewStyleSetCreated"/>.</summary>
	public delegate void NewStyleSetCreatedEventHandler( object sender, NewStyleSetCreatedEventArgs e );

	/// <summary>The style set that was created.</summary>
	public class NewStyleSetCreatedEventArgs : EventArgs
	{
		private readonly string styleSetName;

		/// <summary>Creates the arguments for the style set.</summary>
		public NewStyleSetCreatedEventArgs( string styleSetName ) { this.styleSetName = styleSetName; }

		/// <summary>The new style set's name.</summary>
		public string StyleSetName { get { return this.styleSetName; } }

		/// <summary>Whether the new style set uses the operating system's themes; false turns them off for it.</summary>
		public bool UseThemes { get; set; } = true;
	}
}
