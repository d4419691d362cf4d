using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>An element holding the scroll arrows (SpinScrollButtonUIElement) of a spin button.</summary>
	public abstract partial class SpinButtonUIElement : UIElement
	{
		/// <summary>Creates the element in parent.</summary>
		protected SpinButtonUIElement( UIElement parent ) : base( parent )
		{
		}
	}

	/// <summary>One arrow of a spin button: its direction and the kind of step it takes.</summary>
	public abstract class SpinScrollButtonUIElement : ButtonUIElementBase
	{
		private ScrollButton direction;
		private SpinButtonTypes spinButtonType;

		/// <summary>Creates the arrow in parent.</summary>
		protected SpinScrollButtonUIElement( UIElement parent, ScrollButton direction, SpinButtonTypes spinButtonType ) : base( parent )
		{
			this.direction = direction;
			this.spinButtonType = spinButtonType;
		}

		/// <summary>The way the arrow points.</summary>
		public ScrollButton Direction { get { return this.direction; } }

		/// <summary>The kind of step the arrow takes (item, page, first/last).</summary>
		public SpinButtonTypes SpinButtonType { get { return this.spinButtonType; } }
	}
}
