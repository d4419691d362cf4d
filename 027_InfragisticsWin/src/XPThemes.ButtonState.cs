using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class XPThemes
	{
		/// <summary>
		/// The ControlPaint button state of an element's button state: inactive, pushed while the
		/// mouse is down over it, checked when its state button is down or checked, flat in flat
		/// mode.
		/// </summary>
		public static ButtonState ButtonStateFromElementButtonState( UIElementButtonState buttonState, bool flatMode )
		{
			ButtonState state = ButtonState.Normal;

			if ( ( buttonState & UIElementButtonState.Inactive ) != 0 )
				state |= ButtonState.Inactive;
			else if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
				state |= ButtonState.Pushed;

			if ( ( buttonState & ( UIElementButtonState.StateButtonDown | UIElementButtonState.Checked ) ) != 0 )
				state |= ButtonState.Checked;

			if ( flatMode )
				state |= ButtonState.Flat;

			return state;
		}
	}
}
