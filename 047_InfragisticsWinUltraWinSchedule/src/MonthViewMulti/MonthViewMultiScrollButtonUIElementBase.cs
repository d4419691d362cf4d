namespace Infragistics.Win.UltraWinSchedule
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// A scroll button of a multi-month view: a left or right button that scrolls the months when
	/// clicked while enabled.
	/// </summary>
	public abstract class MonthViewMultiScrollButtonUIElementBase : ButtonUIElementBase
	{
		private ScrollButton scrollButtonType;
		private bool enabled = true;

		/// <summary>The button's accessible object, made once and kept.</summary>
		protected AccessibleObject accessibleObject;

		/// <summary>Creates the button for the given direction.</summary>
		protected MonthViewMultiScrollButtonUIElementBase( UIElement parent, ScrollButton scrollButtonType ) : base( parent )
		{
			this.scrollButtonType = scrollButtonType;
		}

		/// <summary>Sets the button up after it is made; derived buttons add their own set-up.</summary>
		public virtual void Initialize( )
		{
		}

		/// <summary>The direction the button scrolls: left (back) or right (forward).</summary>
		public ScrollButton ScrollButtonType
		{
			get { return this.scrollButtonType; }
		}

		/// <summary>The month view the button scrolls.</summary>
		public UltraMonthViewMultiBase MonthViewMulti
		{
			get { return null != this.ControlElement ? this.ControlElement.UltraControl as UltraMonthViewMultiBase : null; }
		}

		/// <summary>True while the button can scroll further (and the view is enabled).</summary>
		public new bool Enabled
		{
			get { return this.enabled && base.Enabled; }
			set
			{
				if ( value == this.enabled )
					return;

				this.enabled = value;
				this.Invalidate( );
			}
		}

		/// <summary>True when a click would be taken: the button is enabled and the view shows its scroll buttons.</summary>
		public bool CanClickButton
		{
			get { return this.Enabled && null != this.MonthViewMulti && this.MonthViewMulti.ScrollButtonsVisibleResolved; }
		}

		/// <summary>The role of the button among the view's app-styling roles.</summary>
		internal abstract MonthViewMultiBaseApplicationStylingRole ApplicationStylingRole { get; }

		/// <summary>The app-styling role of the button.</summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraMonthViewMultiBase view = this.MonthViewMulti;
				UltraMonthViewMultiBaseRole role = null != view ? view.ComponentRole as UltraMonthViewMultiBaseRole : null;
				return null != role ? role.GetRole( this.ApplicationStylingRole ) : null;
			}
		}

		/// <summary>Drops the pressed state, as when the button is disabled while pressed.</summary>
		protected void ResetCaptureFlags( )
		{
			this.leftButtonDown = false;
			this.Invalidate( );
		}

		/// <summary>Scrolls the view.</summary>
		protected abstract void OnButtonClick( );

		/// <summary>A click scrolls when the button can be clicked.</summary>
		protected internal override void OnClick( )
		{
			if ( this.CanClickButton )
				this.OnButtonClick( );
		}

		/// <summary>Takes the mouse only while the button is enabled.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( ! this.Enabled )
				return true;

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>The button's borders: raised, sunken while pressed.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return ( this.ButtonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver ? UIElementBorderStyle.Inset : UIElementBorderStyle.Raised; }
		}

		/// <summary>Draws the button's arrow, grey when it is disabled.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;
			rect.Inflate( -rect.Width / 4, -rect.Height / 4 );
			Color color = this.Enabled ? drawParams.AppearanceData.ForeColor : drawParams.AppearanceData.ForeColorDisabled;
			if ( color.IsEmpty )
				color = this.Enabled ? SystemColors.ControlText : SystemColors.GrayText;

			int midY = rect.Top + rect.Height / 2;
			Point[] points = this.scrollButtonType == ScrollButton.Left
				? new Point[] { new Point( rect.Left, midY ), new Point( rect.Right, rect.Top ), new Point( rect.Right, rect.Bottom ) }
				: new Point[] { new Point( rect.Right, midY ), new Point( rect.Left, rect.Top ), new Point( rect.Left, rect.Bottom ) };

			using ( SolidBrush brush = new SolidBrush( color ) )
				drawParams.Graphics.FillPolygon( brush, points );
		}
	}

	/// <summary>
	/// A base class for header elements (month headers ...): drawn with the header's appearance.
	/// </summary>
	public abstract class HeaderUIElementBase : UIElement
	{
		private bool hotTrackingEnabled;
		private bool selected;

		/// <summary>Creates the header; hotTrackingEnabled and selected pick its hot-tracked and selected looks.</summary>
		protected HeaderUIElementBase( UIElement parent, bool hotTrackingEnabled, bool selected ) : base( parent )
		{
			this.hotTrackingEnabled = hotTrackingEnabled;
			this.selected = selected;
		}

		/// <summary>True when the header draws hot-tracked while the mouse is over it.</summary>
		protected bool HotTrackingEnabled
		{
			get { return this.hotTrackingEnabled; }
		}

		/// <summary>The rectangle inside the borders as drawn (the layout is drawn unscaled here).</summary>
		protected Rectangle DrawingRectInsideBorders
		{
			get { return this.RectInsideBorders; }
		}

		/// <summary>True when the header draws selected.</summary>
		protected bool Selected
		{
			get { return this.selected; }
		}
	}

	/// <summary>
	/// A text element whose look comes from the control that provides it (a popup ...).
	/// </summary>
	public class DependentTextUIElement : TextUIElement
	{
		private object provider;

		/// <summary>Creates the element for the given provider.</summary>
		public DependentTextUIElement( UIElement parent, object provider ) : base( parent, string.Empty )
		{
			this.provider = provider;
		}

		/// <summary>The control or object that provides the element.</summary>
		public object Provider
		{
			get { return this.provider; }
		}

		/// <summary>True when the point (in control coordinates) is in the element.</summary>
		public bool PointInElement( Point point )
		{
			return this.Rect.Contains( point );
		}
	}
}
