using System.Drawing;

namespace Infragistics.Win
{
	public abstract partial class UIElement
	{
		/// <summary>The shape of the element; its rectangle here.</summary>
		public virtual Region Region
		{
			get { return new Region( this.Rect ); }
		}

		/// <summary>The part of the element's rectangle that its parents leave visible.</summary>
		public Rectangle ClipRect
		{
			get
			{
				Rectangle rect = this.Rect;
				for ( UIElement parent = this.Parent; null != parent && !rect.IsEmpty; parent = parent.Parent )
					rect.Intersect( parent.Rect );

				return rect;
			}
		}

		/// <summary>Called when the element and its children have been drawn.</summary>
		protected virtual void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
		}
	}
}
