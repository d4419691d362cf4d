using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>An arrow of a spin editor button.</summary>
	public abstract class EditorButtonSpinScrollButtonUIElement : SpinScrollButtonUIElement
	{
		/// <summary>Creates the arrow in parent.</summary>
		protected EditorButtonSpinScrollButtonUIElement( UIElement parent, ScrollButton direction, SpinButtonTypes spinButtonType )
			: base( parent, direction, spinButtonType )
		{
		}
	}
}
