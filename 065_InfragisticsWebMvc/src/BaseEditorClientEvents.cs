using System;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Defines common client-side events for the igEditor widgets.
	/// </summary>
	public abstract class BaseEditorClientEvents
	{
		/// <summary>
		/// Name of the Focus event.
		/// </summary>
		public const String Focus = "focus";
		/// <summary>
		/// Name of the Blur event.
		/// </summary>
		public const String Blur = "blur";
		/// <summary>
		/// Name of the MouseDown event.
		/// </summary>
		public const String MouseDown = "mousedown";
		/// <summary>
		/// Name of the MouseUp event.
		/// </summary>
		public const String MouseUp = "mouseup";
		/// <summary>
		/// Name of the MouseMove event.
		/// </summary>
		public const String MouseMove = "mousemove";
		/// <summary>
		/// Name of the MouseOver event.
		/// </summary>
		public const String MouseOver = "mouseover";
		/// <summary>
		/// Name of the MouseOut event.
		/// </summary>
		public const String MouseOut = "mouseout";
		/// <summary>
		/// Name of the KeyDown event.
		/// </summary>
		public const String KeyDown = "keydown";
		/// <summary>
		/// Name of the KeyPress event.
		/// </summary>
		public const String KeyPress = "keypress";
		/// <summary>
		/// Name of the KeyUp event.
		/// </summary>
		public const String KeyUp = "keyup";
		/// <summary>
		/// Name of the ValueChanging event.
		/// </summary>
		public const String ValueChanging = "valueChanging";
		/// <summary>
		/// Name of the ValueChanged event.
		/// </summary>
		public const String ValueChanged = "valueChanged";
		/// <summary>
		/// Name of the Rendering event.
		/// </summary>
		public const String Rendering = "rendering";
		/// <summary>
		/// Name of the Rendered event.
		/// </summary>
		public const String Rendered = "rendered";
	}

	/// <summary>
	/// Defines client-side text-editor events.
	/// </summary>
	public abstract class BaseTextEditorClientEvents : BaseEditorClientEvents
	{
		/// <summary>
		/// Name of the TextChanged event.
		/// </summary>
		public const String TextChanged = "textChanged";
	}
}
