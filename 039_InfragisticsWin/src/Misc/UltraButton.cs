using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A push button drawn through a button element: its <see cref="Appearance"/>, with the
	/// <see cref="HotTrackAppearance"/> over it while the mouse is over the button and the
	/// <see cref="PressedAppearance"/> while it is pressed; the appearance's image (an image or
	/// an index or key into <see cref="ImageList"/>, drawn at <see cref="ImageSize"/>) beside the
	/// text. Click is raised when the left button is released over the button, or by Enter and
	/// Space (<see cref="PerformClick"/>).
	/// </summary>
	[ToolboxItem( true )]
	[DefaultEvent( "Click" )]
	public partial class UltraButton : UltraControlBase, IButtonControl
	{
		private ButtonControlUIElement controlElement;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder hotTrackAppearanceHolder;
		private AppearanceHolder pressedAppearanceHolder;
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
		private ImageList imageList;
		private Color imageTransparentColor = Color.Empty;
		private bool acceptsFocus = true;
		private Size imageSize = Size.Empty;
		private Size padding = Size.Empty;
		private bool showFocusRect = true;
		private bool showOutline = true;
		private bool useMnemonic = true;
		private DefaultableBoolean useHotTracking = DefaultableBoolean.Default;
		private bool leftButtonDown;
		private DialogResult dialogResult = DialogResult.None;

		/// <summary>Creates a button.</summary>
		public UltraButton()
		{
			// The button raises Click itself, only for a release over it.
			this.SetStyle( ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			UltraLabel.RepaintOnChanges( this, true );
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = this.CreateButtonControlUIElement();
				return this.controlElement;
			}
		}

		/// <summary>Makes the root element; a derived button adds its own elements to it.</summary>
		internal virtual ButtonControlUIElement CreateButtonControlUIElement()
		{
			return new ButtonControlUIElement( this );
		}

		/// <summary>The button's app-styling role, "UltraButton"; its elements take the "Button" role.</summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new UltraControlRole( this, "UltraButton" );
		}

		#region Properties

		/// <summary>The look of the button.</summary>
		public AppearanceBase Appearance
		{
			get { return UltraLabel.GetHolder( ref this.appearanceHolder, this ).Appearance; }
			set { UltraLabel.GetHolder( ref this.appearanceHolder, this ).Appearance = value; this.Invalidate(); }
		}

		/// <summary>The look over <see cref="Appearance"/> while the mouse is over the button.</summary>
		public AppearanceBase HotTrackAppearance
		{
			get { return UltraLabel.GetHolder( ref this.hotTrackAppearanceHolder, this ).Appearance; }
			set { UltraLabel.GetHolder( ref this.hotTrackAppearanceHolder, this ).Appearance = value; this.Invalidate(); }
		}

		/// <summary>The look over the others while the button is pressed.</summary>
		public AppearanceBase PressedAppearance
		{
			get { return UltraLabel.GetHolder( ref this.pressedAppearanceHolder, this ).Appearance; }
			set { UltraLabel.GetHolder( ref this.pressedAppearanceHolder, this ).Appearance = value; this.Invalidate(); }
		}

		/// <summary>The style of the button's borders.</summary>
		[DefaultValue( UIElementButtonStyle.Default )]
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set { this.buttonStyle = value; this.Invalidate(); }
		}

		/// <summary>The colour drawn transparent in the button's image; Empty draws the image as it is.</summary>
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set
			{
				this.imageTransparentColor = value;
				this.Invalidate();
			}
		}

		/// <summary>Whether the button takes the focus when clicked or tabbed to.</summary>
		[DefaultValue( true )]
		public bool AcceptsFocus
		{
			get { return this.acceptsFocus; }
			set
			{
				this.acceptsFocus = value;
				this.SetStyle( ControlStyles.Selectable, value );
			}
		}

		/// <summary>The image list an image index or key of the appearance refers to.</summary>
		[DefaultValue( null )]
		public ImageList ImageList
		{
			get { return this.imageList; }
			set { this.imageList = value; this.Invalidate(); }
		}

		/// <summary>The size the image is drawn at; its own size when empty.</summary>
		public Size ImageSize
		{
			get { return this.imageSize; }
			set { this.imageSize = value; this.Invalidate(); }
		}

		/// <summary>The space between the borders and the image and text.</summary>
		public new Size Padding
		{
			get { return this.padding; }
			set { this.padding = value; this.Invalidate(); }
		}

		/// <summary>Whether a focus rectangle is drawn while the button has the focus.</summary>
		[DefaultValue( true )]
		public bool ShowFocusRect
		{
			get { return this.showFocusRect; }
			set { this.showFocusRect = value; this.Invalidate(); }
		}

		/// <summary>Whether an ampersand in the text underlines the next letter (else it is shown as is).</summary>
		[DefaultValue( true )]
		public bool UseMnemonic
		{
			get { return this.useMnemonic; }
			set { this.useMnemonic = value; this.Invalidate(); }
		}

		/// <summary>Whether the default button is outlined (stored for the designer).</summary>
		[DefaultValue( true )]
		public bool ShowOutline
		{
			get { return this.showOutline; }
			set { this.showOutline = value; }
		}

		/// <summary>Whether <see cref="HotTrackAppearance"/> is used; only False turns it off.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean UseHotTracking
		{
			get { return this.useHotTracking; }
			set { this.useHotTracking = value; this.Invalidate(); }
		}

		internal bool HasAppearance { get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; } }
		internal bool HasHotTrackAppearance { get { return null != this.hotTrackAppearanceHolder && this.hotTrackAppearanceHolder.HasAppearance; } }
		internal bool HasPressedAppearance { get { return null != this.pressedAppearanceHolder && this.pressedAppearanceHolder.HasAppearance; } }

		#endregion Properties

		#region Click

		/// <summary>The result the button's form takes when the button is clicked.</summary>
		[DefaultValue( DialogResult.None )]
		public DialogResult DialogResult
		{
			get { return this.dialogResult; }
			set { this.dialogResult = value; }
		}

		void IButtonControl.NotifyDefault( bool value )
		{
		}

		/// <summary>Gives the form the button's <see cref="DialogResult"/>, then raises Click.</summary>
		protected override void OnClick( EventArgs e )
		{
			Form form = this.FindForm();
			if ( null != form && this.dialogResult != DialogResult.None )
				form.DialogResult = this.dialogResult;

			base.OnClick( e );
		}

		/// <summary>Raises Click when the button is enabled.</summary>
		public void PerformClick()
		{
			if ( this.Enabled && this.Visible )
				this.OnClick( EventArgs.Empty );
		}

		protected override void OnMouseDown( MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Left && this.Enabled )
			{
				// As a WinForms button, no click when the focus can't leave a control whose validation failed.
				this.leftButtonDown = !this.CanFocus || this.Focus();
			}
			base.OnMouseDown( e );
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			bool click = e.Button == MouseButtons.Left && this.leftButtonDown && this.Enabled && this.ClientRectangle.Contains( e.Location );
			if ( e.Button == MouseButtons.Left )
				this.leftButtonDown = false;

			base.OnMouseUp( e );

			if ( click )
				this.OnClick( EventArgs.Empty );
		}

		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( !e.Handled && e.KeyCode == Keys.Enter && e.Modifiers == Keys.None )
			{
				e.Handled = true;
				this.PerformClick();
			}
		}

		protected override void OnKeyUp( KeyEventArgs e )
		{
			base.OnKeyUp( e );
			if ( !e.Handled && e.KeyCode == Keys.Space && e.Modifiers == Keys.None )
			{
				e.Handled = true;
				this.PerformClick();
			}
		}

		#endregion Click

		/// <summary>Paints what is behind the button when its back color is transparent.</summary>
		protected override void OnPaintBackground( PaintEventArgs e )
		{
			if ( !UltraLabel.PaintParentBackground( this, e, this.HasAppearance ? this.Appearance : null, this.InvokePaintBackground, this.InvokePaint ) )
				base.OnPaintBackground( e );
		}

		#region Elements

		/// <summary>The root element; the button element fills it.</summary>
		internal class ButtonControlUIElement : ControlUIElementBase
		{
			private ButtonElement button;

			internal ButtonControlUIElement( UltraButton control ) : base( control, control ) { }

			protected override void PositionChildElements()
			{
				if ( null == this.button )
					this.button = new ButtonElement( this );

				this.ChildElements.Clear();
				this.ChildElements.Add( this.button );
				this.button.Rect = this.Rect;
			}

			// The button element paints all of it, so a transparent appearance stays transparent.
			protected override void DrawBackColor( ref UIElementDrawParams drawParams ) { }
		}

		/// <summary>The button: the appearances for its state, its borders, image and text.</summary>
		private class ButtonElement : ButtonUIElementBase
		{
			internal ButtonElement( UIElement parent ) : base( parent ) { }

			private UltraButton Button
			{
				get { return (UltraButton)this.Control; }
			}

			public override UIElementButtonStyle ButtonStyle
			{
				get { return this.Button.ButtonStyle; }
				set { }
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				UltraButton button = this.Button;
				UIElementButtonState state = this.ButtonState;
				bool over = 0 != ( state & UIElementButtonState.MouseOver );
				bool pressed = over && 0 != ( state & UIElementButtonState.MouseDown );

				// The style set's "Button" role goes before or after the button's own appearances as
				// the role's resolution order says.
				ResolutionOrderInfo order;
				UIRole role = StyleUtilities.GetRole( button.ComponentRole, "Button", out order );
				RoleState roleState = ( pressed ? RoleState.Pressed : RoleState.Normal ) | ( over ? RoleState.HotTracked : RoleState.Normal );
				StyleUtilities.ResolveAppearance( true, order, role, ref appearance, ref requestedProps, roleState );

				if ( order.UseControlInfo )
				{
					if ( pressed && button.HasPressedAppearance )
						button.PressedAppearance.MergeData( ref appearance, ref requestedProps );
					if ( over && button.UseHotTracking != DefaultableBoolean.False && button.HasHotTrackAppearance )
						button.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
					if ( button.HasAppearance )
						button.Appearance.MergeData( ref appearance, ref requestedProps );
				}

				StyleUtilities.ResolveAppearance( false, order, role, ref appearance, ref requestedProps, roleState );
				base.InitAppearance( ref appearance, ref requestedProps );
			}

			protected override void DrawBorders( ref UIElementDrawParams drawParams )
			{
				switch ( this.ButtonStyle )
				{
					case UIElementButtonStyle.Borderless:
					case UIElementButtonStyle.FlatBorderless:
					case UIElementButtonStyle.PopupBorderless:
					case UIElementButtonStyle.PopupSoftBorderless:
						return;
					case UIElementButtonStyle.Flat:
						drawParams.DrawBorders( UIElementBorderStyle.Solid, Border3DSide.All, this.Rect );
						return;
					default:
						base.DrawBorders( ref drawParams );
						return;
				}
			}

			protected override bool DrawsFocusRect
			{
				get { return this.Button.ShowFocusRect; }
			}

			/// <summary>The image (left of the text unless aligned otherwise) and the text in the rest.</summary>
			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				UltraButton button = this.Button;
				AppearanceData app = drawParams.AppearanceData;
				Rectangle rect = this.RectInsideButtonBorders;
				rect.Inflate( -button.Padding.Width, -button.Padding.Height );

				bool pressed = ( this.ButtonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver;
				if ( pressed && this.ButtonStyle != UIElementButtonStyle.Borderless && this.ButtonStyle != UIElementButtonStyle.FlatBorderless )
					rect.Offset( 1, 1 );

				string text = button.Text;
				Image image = app.GetImage( button.ImageList );
				if ( null != image )
				{
					Size size = button.ImageSize.IsEmpty ? image.Size : button.ImageSize;
					HAlign hAlign = app.ImageHAlign;
					if ( hAlign == HAlign.Default )
						hAlign = string.IsNullOrEmpty( text ) ? HAlign.Center : HAlign.Left;
					VAlign vAlign = app.ImageVAlign == VAlign.Default ? VAlign.Middle : app.ImageVAlign;

					int x = hAlign == HAlign.Right ? rect.Right - size.Width : hAlign == HAlign.Center ? rect.X + ( rect.Width - size.Width ) / 2 : rect.X;
					int y = vAlign == VAlign.Bottom ? rect.Bottom - size.Height : vAlign == VAlign.Middle ? rect.Y + ( rect.Height - size.Height ) / 2 : rect.Y;
					if ( !button.ImageTransparentColor.IsEmpty )
					{
						using ( Bitmap transparent = new Bitmap( image ) )
						{
							transparent.MakeTransparent( button.ImageTransparentColor );
							drawParams.DrawImage( transparent, new Rectangle( x, y, size.Width, size.Height ), true );
						}
					}
					else
						drawParams.DrawImage( image, new Rectangle( x, y, size.Width, size.Height ), true );

					if ( hAlign == HAlign.Left )
						rect = Rectangle.FromLTRB( x + size.Width + 2, rect.Top, rect.Right, rect.Bottom );
					else if ( hAlign == HAlign.Right )
						rect = Rectangle.FromLTRB( rect.Left, rect.Top, x - 2, rect.Bottom );
				}

				HAlign textHAlign = app.TextHAlign == HAlign.Default ? HAlign.Center : app.TextHAlign;
				VAlign textVAlign = app.TextVAlign == VAlign.Default ? VAlign.Middle : app.TextVAlign;
				UltraLabel.DrawText( ref drawParams, text, rect, textHAlign, textVAlign, this.Button.WrapText, this.Button.UseMnemonic ? HotkeyPrefix.Show : HotkeyPrefix.None );
			}
		}

		#endregion Elements
	}
}
