namespace Infragistics.Win.AppStyling
{
	public partial class ComponentRole
	{
		/// <summary>
		/// The style set the component takes its look from: its StyleSetName's in the library of
		/// its StyleLibraryName (else the library's default); null when app styling is off or no
		/// such library is loaded.
		/// </summary>
		public StyleSet StyleSet
		{
			get
			{
				if ( !this.enabled )
					return null;

				ApplicationStyleLibrary library = StyleManager.GetLibrary( this.styleLibraryName );
				return null != library ? library.ResolveStyleSet( this.styleSetName ) : null;
			}
		}

		/// <summary>The name of the style set the component takes its look from (the library's default when
		/// StyleSetName is empty); StyleSetName when no such style set is loaded.</summary>
		public string StyleSetNameResolved
		{
			get
			{
				StyleSet styleSet = this.StyleSet;
				return null != styleSet ? styleSet.Name : this.styleSetName;
			}
		}

		/// <summary>The style set's settings for this component role; null when there are none.</summary>
		public ComponentRoleSettings ComponentRoleSettings
		{
			get
			{
				StyleSet styleSet = this.StyleSet;
				return null != styleSet ? styleSet.GetComponentRole( this.name, false ) : null;
			}
		}

		/// <summary>The library the component takes its look from; null when app styling is off or none is loaded.</summary>
		internal ApplicationStyleLibrary StyleLibrary
		{
			get { return this.enabled ? StyleManager.GetLibrary( this.styleLibraryName ) : null; }
		}
	}
}
