using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Touch
{
	/// <summary>What a gesture at a point acts on: the scroll bars it pans, the gestures taken and the element containing the point.</summary>
	public class GestureInfo
	{
		private ScrollBarInfo horizontalScrollBar;
		private ScrollBarInfo verticalScrollBar;
		private GestureModes gestureModes;
		private UIElement containerElement;

		/// <summary>Creates the info.</summary>
		public GestureInfo( ScrollBarInfo horizontalScrollBar, ScrollBarInfo verticalScrollBar, GestureModes gestureModes, UIElement containerElement )
		{
			this.horizontalScrollBar = horizontalScrollBar;
			this.verticalScrollBar = verticalScrollBar;
			this.gestureModes = gestureModes;
			this.containerElement = containerElement;
		}

		/// <summary>The scroll bar a horizontal pan scrolls, or null.</summary>
		public ScrollBarInfo HorizontalScrollBar { get { return this.horizontalScrollBar; } }

		/// <summary>The scroll bar a vertical pan scrolls, or null.</summary>
		public ScrollBarInfo VerticalScrollBar { get { return this.verticalScrollBar; } }

		/// <summary>The gestures taken.</summary>
		public GestureModes GestureModes { get { return this.gestureModes; } }

		/// <summary>The element containing the point, or null.</summary>
		public UIElement ContainerElement { get { return this.containerElement; } }

		/// <summary>Whether a gesture may start on the element: not on a scroll bar, which takes the touch itself.</summary>
		public static bool CanStartGesture( UIElement element )
		{
			return !( element is ScrollBarUIElement );
		}
	}
}
