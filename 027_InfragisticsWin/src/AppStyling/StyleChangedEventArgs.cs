using System;

namespace Infragistics.Win.AppStyling
{
	/// <summary>Handles <see cref="StyleManager.StyleChanged"/>.</summary>
	public delegate void StyleChangedEventHandler( object sender, StyleChangedEventArgs e );

	/// <summary>The library that was loaded, changed or removed.</summary>
	public class StyleChangedEventArgs : EventArgs
	{
		private readonly string styleLibraryName;

		/// <summary>Creates the arguments for the library of the given name.</summary>
		public StyleChangedEventArgs( string styleLibraryName )
		{
			this.styleLibraryName = styleLibraryName;
		}

		/// <summary>The library's name; empty for the application's.</summary>
		public string StyleLibraryName { get { return this.styleLibraryName; } }
	}
}
