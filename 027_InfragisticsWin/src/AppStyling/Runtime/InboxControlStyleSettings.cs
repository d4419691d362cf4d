namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// The application styling settings an <see cref="InboxControlStyler"/> keeps for one inbox
	/// (standard Windows Forms) control.
	/// </summary>
	public class InboxControlStyleSettings
	{
		private DefaultableBoolean useAppStyling;
		private string styleLibraryName = string.Empty;

		/// <summary>Creates the settings.</summary>
		/// <param name="useAppStyling">Whether the control is styled; Default follows the styler.</param>
		public InboxControlStyleSettings( DefaultableBoolean useAppStyling )
		{
			this.useAppStyling = useAppStyling;
		}

		/// <summary>Creates the settings with the style library the control uses.</summary>
		/// <param name="styleLibraryName">The style library; empty follows the styler's default.</param>
		/// <param name="useAppStyling">Whether the control is styled; Default follows the styler.</param>
		public InboxControlStyleSettings( string styleLibraryName, DefaultableBoolean useAppStyling ) : this( useAppStyling )
		{
			this.StyleLibraryName = styleLibraryName;
		}

		/// <summary>The style library the control uses; empty follows the styler's default.</summary>
		public string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set { this.styleLibraryName = null == value ? string.Empty : value; }
		}

		/// <summary>Whether the control is styled; Default follows the styler.</summary>
		public DefaultableBoolean UseAppStyling
		{
			get { return this.useAppStyling; }
		}
	}
}
