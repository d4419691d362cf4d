namespace Infragistics.Win.UIActionNotification
{
	/// <summary>
	/// How a change was asked for: by code, or by the user through the mouse or the keyboard.
	/// </summary>
	public enum UIAction
	{
		/// <summary>Asked for by code.</summary>
		None,

		/// <summary>Asked for with the mouse.</summary>
		Mouse,

		/// <summary>Asked for with the keyboard.</summary>
		Keyboard,

		/// <summary>Asked for by code, the asker not known.</summary>
		Unknown,

		/// <summary>Asked for with a scroll bar.</summary>
		Scroll,

		/// <summary>Asked for with a vertical scroll bar.</summary>
		VertScroll,

		/// <summary>Asked for with the mouse wheel.</summary>
		Wheel,

		/// <summary>Asked for with the mouse wheel over a scrollable area.</summary>
		MouseWheelScroll,

		/// <summary>Asked for by dragging past the edge of an area.</summary>
		DragScroll,

		/// <summary>Asked for by the keyboard, and the focus rectangle shows.</summary>
		SetFocusRect,
	}
}
