using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The element a RadioButtonEditor shows an owner's value with: a radio button and text.</summary>
	public class EmbeddableRadioButtonUIElement : EmbeddableToggleUIElementBase
	{
		/// <summary>Creates the element under parentElement for the owner's context.</summary>
		public EmbeddableRadioButtonUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		/// <summary>Draws a radio button in the state.</summary>
		protected override void DrawGlyph( Graphics graphics, Rectangle glyphRect, CheckState checkState )
		{
			ButtonState state = checkState == CheckState.Unchecked ? ButtonState.Normal
				: checkState == CheckState.Checked ? ButtonState.Checked : ButtonState.Checked | ButtonState.Inactive;
			ControlPaint.DrawRadioButton( graphics, glyphRect, state );
		}
	}
}
