namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// The application styling settings an <see cref="InboxControlStyler"/> keeps for one inbox
	/// (standard Windows Forms) control.
	/// </summary>
	public class InboxControlStyleSettings
	{
		private DefaultableBoolean useAppStyling;

		/// <summary>Creates the settings.</summary>
		/// <param name="useAppStyling">Whether the control is styled; Default follows the styler.</param>
		public InboxControlStyleSettings( DefaultableBoolean useAppStyling )
		{
			this.useAppStyling = useAppStyling;
		}

		/// <summary>Whether the control is styled; Default follows the styler.</summary>
		public DefaultableBoolean UseAppStyling
		{
			get { return this.useAppStyling; }
		}
	}
}
