using System.Drawing;

namespace Infragistics.Win
{
	// The members of UIElement that the masked edit's elements (075) use.
	public abstract partial class UIElement
	{
		private object primaryContext;

		/// <summary>The object the element stands for (a section, a display character ...).</summary>
		public object PrimaryContext
		{
			get { return this.primaryContext; }
			set { this.primaryContext = value; }
		}

		/// <summary>The rectangle the children are clipped to when ClipChildren is true.</summary>
		protected virtual Rectangle ClipRectChildren
		{
			get { return this.RectInsideBorders; }
		}

		/// <summary>Called when the element lost the mouse capture without a mouse up.</summary>
		protected internal virtual void OnCaptureAborted()
		{
		}

		/// <summary>Lays out the children, for an element of the given control element's tree.</summary>
		public void VerifyChildElements( UIElement controlElement, bool recursive )
		{
			this.VerifyChildElements( recursive );
		}
	}
}
