using System;

namespace Infragistics.Win
{
	// The members of UIElement that the navigation bar's elements (039) use.
	public abstract partial class UIElement
	{
		/// <summary>
		/// Whether GetDescendant looks below this element for a descendant with one of the contexts;
		/// an element whose subtree cannot hold them returns false.
		/// </summary>
		protected virtual bool ContinueDescendantSearch( Type type, object[] contexts )
		{
			return true;
		}

		/// <summary>The tool tip style the element's tool tips use when none is set.</summary>
		protected virtual ToolTipDisplayStyle DefaultToolTipDisplayStyle
		{
			get { return ToolTipDisplayStyle.Standard; }
		}

		/// <summary>Whether the element scrolls vertically while the middle button pans.</summary>
		protected virtual bool SupportsVerticalMousePanning
		{
			get { return false; }
		}

		/// <summary>Scrolls the element vertically by delta pixels while panning.</summary>
		protected virtual void OnMousePanVertical( int delta )
		{
		}
	}
}
