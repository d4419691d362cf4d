using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling
{
	public static partial class StyleManager
	{
		private static readonly Dictionary<string, ApplicationStyleLibrary> libraries = new Dictionary<string, ApplicationStyleLibrary>( StringComparer.OrdinalIgnoreCase );
		private static int version;
		private static bool designerDefaultStyleSetNameEnabled;

		/// <summary>Raised after a style library is loaded, changed or removed.</summary>
		public static event StyleChangedEventHandler StyleChanged;

		/// <summary>Loads the style library file as the application's library (the one components with no StyleLibraryName use).</summary>
		public static void Load( string fileName )
		{
			Load( ApplicationStyleLibrary.Load( fileName ), string.Empty );
		}

		/// <summary>Loads the style library file under the given library name.</summary>
		public static void Load( string fileName, string styleLibraryName )
		{
			Load( ApplicationStyleLibrary.Load( fileName ), styleLibraryName );
		}

		/// <summary>Loads the style library from a stream as the application's library.</summary>
		public static void Load( Stream stream )
		{
			Load( ApplicationStyleLibrary.Load( stream ), string.Empty );
		}

		/// <summary>Loads the library as the application's library.</summary>
		public static void Load( ApplicationStyleLibrary library )
		{
			Load( library, string.Empty );
		}

		/// <summary>
		/// Loads the library under the given name (empty for the application's), replacing one of
		/// that name; loading the same library again makes its changes show.
		/// </summary>
		public static void Load( ApplicationStyleLibrary library, string styleLibraryName )
		{
			styleLibraryName = styleLibraryName ?? string.Empty;
			libraries[ styleLibraryName ] = library;
			OnStyleChanged( styleLibraryName );
		}

		/// <summary>Removes the application's library: components take their own appearances again.</summary>
		public static void Reset()
		{
			Reset( string.Empty );
		}

		/// <summary>Removes the library of the given name.</summary>
		public static void Reset( string styleLibraryName )
		{
			if ( libraries.Remove( styleLibraryName ?? string.Empty ) )
				OnStyleChanged( styleLibraryName ?? string.Empty );
		}

		/// <summary>The library loaded under the name (empty for the application's); null when none is.</summary>
		public static ApplicationStyleLibrary GetLibrary( string styleLibraryName )
		{
			ApplicationStyleLibrary library;
			libraries.TryGetValue( styleLibraryName ?? string.Empty, out library );
			return library;
		}

		/// <summary>
		/// Makes components that name no style set use their library's designer default style set
		/// (when it has one) instead of its default style set.
		/// </summary>
		public static void EnableDesignerDefaultStyleSetName()
		{
			if ( designerDefaultStyleSetNameEnabled )
				return;

			designerDefaultStyleSetNameEnabled = true;
			OnStyleChanged( string.Empty );
		}

		/// <summary>True after <see cref="EnableDesignerDefaultStyleSetName"/>.</summary>
		internal static bool DesignerDefaultStyleSetNameEnabled
		{
			get { return designerDefaultStyleSetNameEnabled; }
		}

		/// <summary>Changes with every load, change or removal of a library, so resolved values are known to be stale.</summary>
		internal static int Version
		{
			get { return version; }
		}

		/// <summary>Marks resolved values stale, redraws the open forms' controls and raises <see cref="StyleChanged"/>.</summary>
		internal static void OnStyleChanged( string styleLibraryName )
		{
			version++;

			foreach ( Form form in new List<Form>( EnumerateOpenForms() ) )
				RefreshControl( form );

			StyleChangedEventHandler handler = StyleChanged;
			if ( null != handler )
				handler( null, new StyleChangedEventArgs( styleLibraryName ) );
		}

		private static IEnumerable<Form> EnumerateOpenForms()
		{
			foreach ( Form form in Application.OpenForms )
				yield return form;
		}

		internal static void RefreshControl( Control control )
		{
			UltraControlBase ultraControl = control as UltraControlBase;
			if ( null != ultraControl )
			{
				ultraControl.OnAppStyleChanged();
				ControlUIElementBase element = ( (IUltraControlElement)ultraControl ).MainUIElement;
				if ( null != element )
					element.DirtyChildElements();
				ultraControl.Invalidate();
			}

			foreach ( Control child in control.Controls )
				RefreshControl( child );
		}
	}
}
