using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// The main element of an <see cref="UltraFormDockArea"/>: the part of the form's frame the
	/// area covers, drawn with the manager's dock area appearance. The top area holds the caption
	/// (the form's text and its close button); an area on the outer edge of a sizable form holds
	/// the resize strip.
	/// </summary>
	public class UltraFormDockAreaUIElement : ControlUIElementBase
	{
		private readonly UltraFormDockArea dockArea;
		private readonly bool isPopupArea;

		/// <summary>Creates the main element of the dock area.</summary>
		public UltraFormDockAreaUIElement( UltraFormDockArea dockArea, bool isPopupArea )
			: base( dockArea, dockArea )
		{
			this.dockArea = dockArea;
			this.isPopupArea = isPopupArea;
		}

		/// <summary>The dock area.</summary>
		public UltraFormDockArea DockArea
		{
			get { return this.dockArea; }
		}

		/// <summary>The manager's dock area appearance (caption, border and the form's colours).</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraFormManager manager = this.dockArea.FormManager;
			if ( null != manager )
				manager.ResolveDockAreaAppearance( this.dockArea, ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>Lays out the resize strip and the caption area.</summary>
		protected override void PositionChildElements()
		{
			ArrayList oldElements = null != this.childElementsCollection ? new ArrayList( this.childElementsCollection ) : null;
			if ( null != this.childElementsCollection )
				this.childElementsCollection.Clear();

			UltraFormManager manager = this.dockArea.FormManager;
			if ( null == manager || this.isPopupArea )
				return;

			Rectangle rect = this.Rect;

			if ( this.dockArea.ContainsResizingArea && manager.FormStyleSettings.FormDisplayStyleResolved == UltraWinToolbars.FormDisplayStyle.RoundedSizable )
			{
				int extent = Math.Max( 1, Math.Min( manager.RoundedFormBorderWidth, this.dockArea.IsVertical ? rect.Width : rect.Height ) );
				Rectangle resizeRect;
				switch ( this.dockArea.DockedPosition )
				{
					case DockedPosition.Left:
						resizeRect = new Rectangle( rect.Left, rect.Top, extent, rect.Height );
						break;
					case DockedPosition.Right:
						resizeRect = new Rectangle( rect.Right - extent, rect.Top, extent, rect.Height );
						break;
					case DockedPosition.Bottom:
						resizeRect = new Rectangle( rect.Left, rect.Bottom - extent, rect.Width, extent );
						break;
					default:
						resizeRect = new Rectangle( rect.Left, rect.Top, rect.Width, extent );
						break;
				}

				UltraFormDockAreaResizeUIElement resize = (UltraFormDockAreaResizeUIElement)UIElement.ExtractExistingElement( oldElements, typeof( UltraFormDockAreaResizeUIElement ), true );
				if ( null == resize )
					resize = new UltraFormDockAreaResizeUIElement( this, this.dockArea.DockedPosition );

				resize.Rect = resizeRect;
				this.ChildElements.Add( resize );

				if ( this.dockArea.DockedPosition == DockedPosition.Top )
					rect = Rectangle.FromLTRB( rect.Left, resizeRect.Bottom, rect.Right, rect.Bottom );
			}

			if ( this.dockArea.IsUltraFormAreaVisibleInDockArea )
			{
				int height = Math.Min( rect.Height, manager.FormStyleSettings.Metrics.UltraFormAreaAreaHeight );

				UltraFormCaptionAreaUIElement caption = (UltraFormCaptionAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof( UltraFormCaptionAreaUIElement ), true );
				if ( null == caption )
					caption = new UltraFormCaptionAreaUIElement( this, manager );

				caption.Rect = new Rectangle( rect.Left, rect.Bottom - height, rect.Width, height );
				this.ChildElements.Add( caption );
			}
		}

		/// <summary>Redraws the resize strips.</summary>
		internal void InvalidateResizeAreas()
		{
			if ( null == this.childElementsCollection )
				return;

			foreach ( UIElement element in this.childElementsCollection )
			{
				if ( element is UltraFormDockAreaResizeUIElement )
					element.Invalidate();
			}
		}
	}

	/// <summary>
	/// The strip along the outer edge of a sizable form by which it is resized: it shows the
	/// sizing cursor and answers the matching Win32 hit test code, so that on Windows the system
	/// resizes the form when it is dragged.
	/// </summary>
	public class UltraFormDockAreaResizeUIElement : UIElement
	{
		private readonly DockedPosition position;

		/// <summary>Creates the strip of the dock area at the given side.</summary>
		public UltraFormDockAreaResizeUIElement( UIElement parent, DockedPosition position )
			: base( parent )
		{
			this.position = position;
		}

		/// <summary>The sizing cursor of the side.</summary>
		public override Cursor Cursor
		{
			get
			{
				switch ( this.position )
				{
					case DockedPosition.Left:
					case DockedPosition.Right:
						return Cursors.SizeWE;
					default:
						return Cursors.SizeNS;
				}
			}
		}

		/// <summary>HTLEFT, HTRIGHT, HTTOP or HTBOTTOM.</summary>
		public override int GetNonClientHitTestCode( Point point )
		{
			switch ( this.position )
			{
				case DockedPosition.Left:
					return NativeWindowMethods.HITTEST_LEFT;
				case DockedPosition.Right:
					return NativeWindowMethods.HITTEST_RIGHT;
				case DockedPosition.Bottom:
					return NativeWindowMethods.HITTEST_BOTTOM;
				default:
					return NativeWindowMethods.HITTEST_TOP;
			}
		}
	}

	/// <summary>
	/// The caption of a form drawn by the form manager: the form's text and its close button, in
	/// the caption appearance (the active one while the form is active).
	/// </summary>
	public class UltraFormCaptionAreaUIElement : UIElement
	{
		private readonly UltraFormManager manager;

		/// <summary>Creates the caption area of the manager's form.</summary>
		public UltraFormCaptionAreaUIElement( UIElement parent, UltraFormManager manager )
			: base( parent )
		{
			this.manager = manager;
		}

		/// <summary>The caption area appearance, the active one first while the form is active.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			FormStyleSettings settings = this.manager.FormStyleSettings;
			if ( this.manager.DrawCaptionAsActive && settings.HasCaptionAreaActiveAppearance )
				settings.CaptionAreaActiveAppearance.MergeData( ref appearance, ref requestedProps );

			if ( settings.HasCaptionAreaAppearance )
				settings.CaptionAreaAppearance.MergeData( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>HTCAPTION: dragging the caption moves the form.</summary>
		public override int GetNonClientHitTestCode( Point point )
		{
			return NativeWindowMethods.HITTEST_CAPTION;
		}

		/// <summary>The text on the left, the close button on the right.</summary>
		protected override void PositionChildElements()
		{
			ArrayList oldElements = null != this.childElementsCollection ? new ArrayList( this.childElementsCollection ) : null;
			if ( null != this.childElementsCollection )
				this.childElementsCollection.Clear();

			Rectangle rect = this.Rect;
			Form form = this.manager.Form;
			int right = rect.Right;

			if ( null != form && form.ControlBox )
			{
				Size buttonSize = FormStyleSettings.UltraFormMetrics.CaptionButtonSize;
				UltraFormCaptionButtonUIElement close = (UltraFormCaptionButtonUIElement)UIElement.ExtractExistingElement( oldElements, typeof( UltraFormCaptionButtonUIElement ), true );
				if ( null == close )
					close = new UltraFormCaptionButtonUIElement( this, this.manager, SystemButtonId.Close );

				close.Rect = new Rectangle( rect.Right - buttonSize.Width - 4, rect.Top + ( rect.Height - buttonSize.Height ) / 2, buttonSize.Width, buttonSize.Height );
				this.ChildElements.Add( close );
				right = close.Rect.Left - 2;
			}

			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true );
			if ( null == text )
				text = new TextUIElement( this, string.Empty );

			text.Text = null != form ? form.Text : string.Empty;
			text.Rect = Rectangle.FromLTRB( rect.Left + 6, rect.Top, Math.Max( rect.Left + 6, right ), rect.Bottom );
			this.ChildElements.Add( text );
		}
	}

	/// <summary>
	/// A caption button of the form drawn by the form manager; the close button closes the form.
	/// </summary>
	public class UltraFormCaptionButtonUIElement : ButtonUIElementBase
	{
		private readonly UltraFormManager manager;
		private readonly SystemButtonId buttonId;

		/// <summary>Creates the caption button.</summary>
		public UltraFormCaptionButtonUIElement( UIElement parent, UltraFormManager manager, SystemButtonId buttonId )
			: base( parent )
		{
			this.manager = manager;
			this.buttonId = buttonId;
		}

		/// <summary>The button.</summary>
		public SystemButtonId ButtonId
		{
			get { return this.buttonId; }
		}

		/// <summary>The button's appearance through the manager (its settings, then the style's defaults).</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UIElementButtonState state = this.ButtonState;
			this.manager.ResolveCaptionButtonAppearance( ref appearance, ref requestedProps, null,
				0 != ( state & UIElementButtonState.MouseOver ),
				0 != ( state & UIElementButtonState.MouseDown ),
				false, false, this.ButtonStyle, (int)this.buttonId, null );
		}

		/// <summary>The button's image.</summary>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			Image image = this.manager.GetCaptionButtonImage( this.buttonId, false );
			if ( null == image )
				return;

			Rectangle rect = this.Rect;
			drawParams.Graphics.DrawImage( image, rect.Left + ( rect.Width - image.Width ) / 2, rect.Top + ( rect.Height - image.Height ) / 2, image.Width, image.Height );
		}

		/// <summary>The close button closes the form.</summary>
		protected internal override void OnClick()
		{
			if ( this.buttonId == SystemButtonId.Close )
				this.manager.CloseForm();

			this.FireClickEvent();
		}
	}
}
