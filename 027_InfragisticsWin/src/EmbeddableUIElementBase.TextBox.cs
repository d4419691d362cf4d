using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract partial class EmbeddableUIElementBase
	{
		/// <summary>The element's resolved appearance, for an edit control (text box) that shows the element's value.</summary>
		internal void InitAppearanceInternal( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// A mouse button went down on the element or on the edit control over it: raises the element's MouseDown
		/// (isButton: the press is on one of the editor's buttons); returns whether a handler ate the message.
		/// </summary>
		internal bool RaiseMouseDownEvent( UIElement element, MouseEventArgs e, bool isButton )
		{
			return this.RaiseMouseDown( new EmbeddableMouseDownEventArgs( this, isButton, e ) );
		}

		/// <summary>A mouse button went up on the element or on the edit control over it; returns whether the message was eaten.</summary>
		internal bool RaiseMouseUpEvent( UIElement element, MouseEventArgs e, bool adjustableArea )
		{
			return false;
		}
	}

	/// <summary>
	/// The mouse entering and leaving an edit control shown over an element, passed to the element as if the
	/// mouse entered or left it (the element's own notifications are protected).
	/// </summary>
	internal static class EmbeddedControlMouseNotifications
	{
		/// <summary>The mouse entered the edit control over the element.</summary>
		internal static void OnMouseEnter( this UIElement element )
		{
			element.InternalMouseEnter();
		}

		/// <summary>The mouse left the edit control over the element.</summary>
		internal static void OnMouseLeave( this UIElement element )
		{
			element.InternalMouseLeave();
		}
	}
}
