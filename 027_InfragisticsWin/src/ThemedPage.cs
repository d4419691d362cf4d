using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{

    /// <summary>
    /// Represents a themed page button.
    /// </summary>
    public class ThemedPage : ThemeItemBase
    {
		internal ThemedPage() : base( "PAGE" ) { }

        /// <summary>
		/// Draws a themed page arrow button.
        /// </summary>
        /// <param name="orientation">The orientation of the arrow's parent.</param>
        /// <param name="upLeft">True if this is the arrow that points upLeft.</param>
        /// <param name="buttonState">The state of the button.</param>
        /// <param name="drawParams">A reference to the parameter object indicating from where and to what the painting should be done.</param>
        /// <param name="rect">The bounds for the drawing.</param>
        /// <param name="clipRect">The clipping rectangle for drawing</param>
		public bool DrawThemedPageArrow( Orientation orientation, bool upLeft, UIElementButtonState buttonState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
        {
			int partId;

			// Vertical and horizontal parents use separate part numbers, each with its own up/left
			// and down/right arrow.
			if ( orientation == Orientation.Vertical )
				partId = upLeft ? 1 : 2;
			else
				partId = upLeft ? 3 : 4;

			int stateId;

			// Disabled is checked first so an inactive button never shows hover or pressed states.
			if ( ( buttonState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive )
				stateId = 4;
			else if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
				stateId = 3;
			else if ( ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
				stateId = 2;
			else
				stateId = 1;

			return this.DrawThemeBackground( ref drawParams, partId, stateId, rect, clipRect );
        }
    }
}
