using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Shows a colour as a swatch with its name, beside a drop-down button. The button (or F4, or
	/// Alt+Down) drops down a palette of colour swatches under the control; clicking a swatch
	/// picks its colour (<see cref="ColorChanged"/> is raised) and closes the palette, as does
	/// Escape or clicking the button again.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraColorPicker : UltraControlBase
	{
		/// <summary>The palette's colours, row by row.</summary>
		internal static readonly Color[] PaletteColors = new Color[]
		{
			Color.Black, Color.Brown, Color.Olive, Color.DarkGreen, Color.Teal, Color.Navy, Color.Indigo, Color.DimGray,
			Color.DarkRed, Color.Orange, Color.OliveDrab, Color.Green, Color.DarkCyan, Color.Blue, Color.SlateBlue, Color.Gray,
			Color.Red, Color.SandyBrown, Color.YellowGreen, Color.SeaGreen, Color.MediumTurquoise, Color.RoyalBlue, Color.Purple, Color.DarkGray,
			Color.Magenta, Color.Gold, Color.Yellow, Color.Lime, Color.Cyan, Color.DeepSkyBlue, Color.Plum, Color.Silver,
			Color.Pink, Color.Tan, Color.LightYellow, Color.LightGreen, Color.LightCyan, Color.LightSkyBlue, Color.Lavender, Color.White,
		};

		/// <summary>
		/// 40 colours in 8 columns make 5 rows.
		/// </summary>
		internal const int PaletteColumns = 8;

		private ColorPickerUIElement controlElement;
		private Color color = Color.Black;
		private ColorPaletteForm palette;

		/// <summary>Raised when the colour changes.</summary>
		public event EventHandler ColorChanged;

		/// <summary>Raised after the palette has dropped down.</summary>
		public event EventHandler AfterDropDown;

		/// <summary>Raised after the palette has closed up.</summary>
		public event EventHandler AfterCloseUp;

		/// <summary>Creates a colour picker showing black.</summary>
		public UltraColorPicker()
		{
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.Size = new Size( 120, 21 );
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new ColorPickerUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The colour picked.</summary>
		public Color Color
		{
			get { return this.color; }
			set
			{
				// Assigning the same colour neither repaints nor raises ColorChanged.
				if ( this.color == value )
					return;

				this.color = value;
				this.DirtyElement();
				// The event is raised after the element is marked for relayout, so handlers see
				// the new colour drawn.
				this.OnColorChanged( EventArgs.Empty );
			}
		}

		/// <summary>True while the palette is dropped down.</summary>
		public bool IsDroppedDown
		{
			get { return null != this.palette; }
		}

		/// <summary>The palette's window while it is dropped down.</summary>
		internal ColorPaletteForm Palette
		{
			get { return this.palette; }
		}

		/// <summary>Drops the palette down under the control.</summary>
		public void DropDown()
		{
			// Does nothing while the palette is already open or the control is disabled.
			if ( null != this.palette || !this.Enabled )
				return;

			this.palette = new ColorPaletteForm( this );
			// The palette's top-left corner sits at the control's bottom-left, in screen
			// coordinates.
			Point location = this.PointToScreen( new Point( 0, this.Height ) );
			this.palette.Location = location;
			this.palette.Show( this.FindForm() );
			this.DirtyElement();

			if ( null != this.AfterDropDown )
				this.AfterDropDown( this, EventArgs.Empty );
		}

		/// <summary>Closes the palette.</summary>
		public void CloseUp()
		{
			ColorPaletteForm closing = this.palette;
			if ( null == closing )
				return;

			// The field is cleared before Close, so IsDroppedDown is already false while closing
			// and a second CloseUp returns early.
			this.palette = null;
			closing.Close();
			closing.Dispose();
			this.DirtyElement();

			if ( null != this.AfterCloseUp )
				this.AfterCloseUp( this, EventArgs.Empty );
		}

		/// <summary>A swatch of the palette was clicked: its colour is picked and the palette closes.</summary>
		internal void PickColor( Color color )
		{
			// Closing comes first, so AfterCloseUp is raised before ColorChanged and handlers see
			// the palette closed.
			this.CloseUp();
			this.Color = color;
		}

		/// <summary>Raises <see cref="ColorChanged"/>.</summary>
		protected virtual void OnColorChanged( EventArgs e )
		{
			if ( null != this.ColorChanged )
				this.ColorChanged( this, e );
		}

		/// <summary>F4 and Alt+Down drop the palette down or close it; Escape closes it.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( e.Handled )
				return;

			if ( e.KeyCode == Keys.F4 || ( e.KeyCode == Keys.Down && e.Alt ) )
			{
				if ( this.IsDroppedDown )
					this.CloseUp();
				else
					this.DropDown();
				e.Handled = true;
			}
			else if ( e.KeyCode == Keys.Escape && this.IsDroppedDown )
			{
				this.CloseUp();
				e.Handled = true;
			}
		}

		protected override void Dispose( bool disposing )
		{
			// The palette window is closed and disposed with the control.
			if ( disposing )
				this.CloseUp();

			base.Dispose( disposing );
		}

		private void DirtyElement()
		{
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();
		}

		/// <summary>The name shown for a colour: its name, or its red, green and blue values.</summary>
		internal static string GetColorText( Color color )
		{
			if ( color.IsEmpty )
				return string.Empty;

			if ( color.IsNamedColor )
				return color.Name;

			// FromArgb(ToArgb()) keeps only the value, so an unnamed colour equal to a palette
			// colour gets its name. For example, FromArgb(255, 0, 0) shows "Red".
			Color known = Color.FromArgb( color.ToArgb() );
			foreach ( Color paletteColor in PaletteColors )
			{
				if ( paletteColor.ToArgb() == known.ToArgb() )
					return paletteColor.Name;
			}

			// Alpha is not shown. For example, a colour with R 12, G 34, B 56 shows "12, 34, 56".
			return string.Format( "{0}, {1}, {2}", color.R, color.G, color.B );
		}

		/// <summary>The picker's element: the swatch, the colour's name and the drop-down button.</summary>
		internal class ColorPickerUIElement : ControlUIElementBase
		{
			internal ColorPickerUIElement( UltraColorPicker picker ) : base( picker, picker )
			{
			}

			internal UltraColorPicker Picker
			{
				get { return (UltraColorPicker)this.Control; }
			}

			public override UIElementBorderStyle BorderStyle
			{
				get { return UIElementBorderStyle.Solid; }
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = this.Picker.Enabled ? SystemColors.Window : SystemColors.Control;
					// The flag is cleared so the base does not override this back colour.
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				base.InitAppearance( ref appearance, ref requestedProps );
			}

			protected override void PositionChildElements()
			{
				// Old children are reused by type; whatever is left in oldElements is disposed at
				// the end.
				System.Collections.ArrayList oldElements = new System.Collections.ArrayList( this.ChildElements );
				this.ChildElements.Clear();

				Rectangle rect = this.RectInsideBorders;
				int buttonWidth = Math.Min( SystemInformation.VerticalScrollBarWidth, rect.Width );
				// Leaves 2 pixels above and below the swatch and never goes below 0.
				int swatchSize = Math.Max( 0, rect.Height - 4 );

				ColorSwatchUIElement swatch = (ColorSwatchUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ColorSwatchUIElement ), true );
				if ( null == swatch )
					swatch = new ColorSwatchUIElement( this, Color.Empty );
				swatch.Color = this.Picker.Color;
				// The swatch is 1.5 times its height wide, capped so it fits before the button. An
				// inner height of 19 gives a swatch 15 high and 22 wide.
				swatch.Rect = new Rectangle( rect.X + 2, rect.Y + 2, Math.Min( swatchSize * 3 / 2, Math.Max( 0, rect.Width - buttonWidth - 4 ) ), swatchSize );
				this.ChildElements.Add( swatch );

				TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true );
				if ( null == text )
					text = new TextUIElement( this, string.Empty );
				text.Text = UltraColorPicker.GetColorText( this.Picker.Color );
				text.TextHAlign = HAlign.Left;
				// The text starts 4 pixels right of the swatch and ends at the button.
				int textLeft = swatch.Rect.Right + 4;
				text.Rect = new Rectangle( textLeft, rect.Y, Math.Max( 0, rect.Right - buttonWidth - textLeft ), rect.Height );
				this.ChildElements.Add( text );

				ColorPickerDropDownButtonUIElement button = (ColorPickerDropDownButtonUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ColorPickerDropDownButtonUIElement ), true );
				if ( null == button )
					button = new ColorPickerDropDownButtonUIElement( this );
				button.Rect = new Rectangle( rect.Right - buttonWidth, rect.Y, buttonWidth, rect.Height );
				this.ChildElements.Add( button );

				foreach ( UIElement element in oldElements )
					element.Dispose();
			}
		}

		/// <summary>The picker's drop-down button: pressing it drops the palette down or closes it.</summary>
		internal class ColorPickerDropDownButtonUIElement : UIElement
		{
			internal ColorPickerDropDownButtonUIElement( UIElement parent ) : base( parent )
			{
			}

			private UltraColorPicker Picker
			{
				get { return (UltraColorPicker)this.Control; }
			}

			protected override void DrawBackColor( ref UIElementDrawParams drawParams )
			{
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				// The button draws pushed while the palette is open.
				ButtonState state = !this.Enabled ? ButtonState.Inactive : this.Picker.IsDroppedDown ? ButtonState.Pushed : ButtonState.Normal;
				ControlPaint.DrawComboButton( drawParams.Graphics, this.Rect, state );
			}

			protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
			{
				// Only the left button toggles the palette.
				if ( e.Button != MouseButtons.Left )
					return false;

				UltraColorPicker picker = this.Picker;
				if ( picker.IsDroppedDown )
					picker.CloseUp();
				else
					picker.DropDown();
				return true;
			}
		}
	}

	/// <summary>A rectangle filled with a colour and outlined; in the palette it picks its colour when clicked.</summary>
	internal class ColorSwatchUIElement : UIElement
	{
		private Color color;

		internal ColorSwatchUIElement( UIElement parent, Color color ) : base( parent )
		{
			this.color = color;
		}

		internal Color Color
		{
			get { return this.color; }
			set { this.color = value; }
		}

		private ColorPaletteForm Palette
		{
			get { return this.Control as ColorPaletteForm; }
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			if ( !this.color.IsEmpty )
			{
				using ( Brush brush = new SolidBrush( this.color ) )
					drawParams.Graphics.FillRectangle( brush, rect );
			}

			// The highlight outline appears only on palette swatches under the mouse; the picker's
			// own swatch has no Palette.
			bool hot = null != this.Palette && this.IsMouseOver;
			using ( Pen pen = new Pen( hot ? SystemColors.Highlight : SystemColors.ControlDark ) )
				drawParams.Graphics.DrawRectangle( pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Only palette swatches take a left press.
			return null != this.Palette && e.Button == MouseButtons.Left;
		}

		protected override void OnMouseEnter()
		{
			// Repaints so the outline switches between highlight and normal.
			this.Invalidate();
		}

		protected override void OnMouseLeave()
		{
			this.Invalidate();
		}

		protected internal override void OnClick()
		{
			ColorPaletteForm palette = this.Palette;
			// In the picker the swatch has no palette, so clicking it does nothing.
			if ( null != palette )
				palette.Picker.PickColor( this.color );
		}
	}

	/// <summary>The borderless window of the dropped-down palette: a grid of colour swatches.</summary>
	internal class ColorPaletteForm : Form
	{
		internal const int SwatchSize = 18;
		internal const int SwatchSpacing = 2;

		private readonly UltraColorPicker picker;
		private readonly ColorPaletteUIElement mainElement;

		internal ColorPaletteForm( UltraColorPicker picker )
		{
			this.picker = picker;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			// KeyPreview lets the form see Escape even if a child control has focus.
			this.KeyPreview = true;
			this.BackColor = SystemColors.Window;
			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true );
			// Rows round up: (40 + 7) / 8 = 5.
			int rows = ( UltraColorPicker.PaletteColors.Length + UltraColorPicker.PaletteColumns - 1 ) / UltraColorPicker.PaletteColumns;
			// Each swatch takes 20 pixels, and 2 more are added twice: 8 * 20 + 4 = 164 wide and 5
			// * 20 + 4 = 104 high.
			this.ClientSize = new Size( UltraColorPicker.PaletteColumns * ( SwatchSize + SwatchSpacing ) + SwatchSpacing + 2, rows * ( SwatchSize + SwatchSpacing ) + SwatchSpacing + 2 );
			this.mainElement = new ColorPaletteUIElement( this );
		}

		internal UltraColorPicker Picker
		{
			get { return this.picker; }
		}

		internal ColorPaletteUIElement MainElement
		{
			get { return this.mainElement; }
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			// The element tree paints the whole palette.
			this.mainElement.Draw( e.Graphics, e.ClipRectangle, false, AlphaBlendMode.Optimized );
		}

		protected override void OnMouseDown( MouseEventArgs e )
		{
			// Mouse events go to the element tree so swatches get their hover and click.
			this.mainElement.ProcessMouseDown( this, e );
			base.OnMouseDown( e );
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			this.mainElement.ProcessMouseMove( this, e );
			base.OnMouseMove( e );
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			this.mainElement.ProcessMouseUp( this, e );
			base.OnMouseUp( e );
		}

		protected override void OnMouseLeave( EventArgs e )
		{
			this.mainElement.ProcessMouseLeave( this, e );
			base.OnMouseLeave( e );
		}

		protected override void OnClick( EventArgs e )
		{
			this.mainElement.ProcessClick( this, e );
			base.OnClick( e );
		}

		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			// Closing goes through the picker so its state and events stay in step.
			if ( !e.Handled && e.KeyCode == Keys.Escape )
				this.picker.CloseUp();
		}
	}

	/// <summary>The palette's root element: a swatch per colour, row by row.</summary>
	internal class ColorPaletteUIElement : ControlUIElementBase
	{
		internal ColorPaletteUIElement( ColorPaletteForm form ) : base( form, null )
		{
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		protected override void PositionChildElements()
		{
			System.Collections.ArrayList oldElements = new System.Collections.ArrayList( this.ChildElements );
			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;
			int step = ColorPaletteForm.SwatchSize + ColorPaletteForm.SwatchSpacing;
			Color[] colors = UltraColorPicker.PaletteColors;
			for ( int i = 0; i < colors.Length; i++ )
			{
				ColorSwatchUIElement swatch = (ColorSwatchUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ColorSwatchUIElement ), true );
				if ( null == swatch )
					swatch = new ColorSwatchUIElement( this, colors[ i ] );
				swatch.Color = colors[ i ];
				int column = i % UltraColorPicker.PaletteColumns, row = i / UltraColorPicker.PaletteColumns;
				// Swatch i sits in column i % 8 and row i / 8. Swatch 9 is at 2 + 20 = 22 pixels
				// right and down from the inner rectangle.
				swatch.Rect = new Rectangle( rect.X + ColorPaletteForm.SwatchSpacing + column * step, rect.Y + ColorPaletteForm.SwatchSpacing + row * step, ColorPaletteForm.SwatchSize, ColorPaletteForm.SwatchSize );
				this.ChildElements.Add( swatch );
			}

			foreach ( UIElement element in oldElements )
				element.Dispose();
		}
	}
}
