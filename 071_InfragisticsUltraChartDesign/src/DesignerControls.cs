using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Render;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Design
{
	/// <summary>A heading (<see cref="Text1"/>, bold) over a line of explanation (<see cref="Text2"/>).</summary>
	public class NewLabelControl : Control
	{
		/// <summary>
		/// Both texts start empty and the setters turn null into empty, so OnPaint always has a
		/// string to draw.
		/// </summary>
		private string text1 = string.Empty, text2 = string.Empty;

		public NewLabelControl()
		{
			// ResizeRedraw is needed because Text2 wraps to the control's width, so a resize has
			// to repaint it. Double buffering keeps the repaint from flickering.
			this.SetStyle( ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true );
		}

		public string Text1
		{
			get { return this.text1; }
			set { this.text1 = value ?? string.Empty; this.Invalidate(); }
		}

		public string Text2
		{
			get { return this.text2; }
			set { this.text2 = value ?? string.Empty; this.Invalidate(); }
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			// The font and brush are created on every paint and disposed when it ends.
			using ( Font bold = new Font( this.Font, FontStyle.Bold ) )
			using ( Brush brush = new SolidBrush( this.ForeColor ) )
			{
				e.Graphics.DrawString( this.text1, bold, brush, 2, 2 );
				// Text2 starts below the heading: the 2-pixel top margin, the bold line's height,
				// then a 2-pixel gap. For example, a bold height of 15 puts it at 19.
				int top = bold.Height + 4;
				// Text2 wraps inside a 2-pixel margin on the left and right, and fills the height
				// left under the heading.
				e.Graphics.DrawString( this.text2, this.Font, brush, new RectangleF( 2, top, this.Width - 4, this.Height - top ) );
			}
		}
	}

	/// <summary>A list box inside a rounded border; <see cref="L"/> is the list.</summary>
	public class RoundBorderListBox : Control
	{
		private readonly ListBox list = new ListBox();

		public RoundBorderListBox()
		{
			this.list.BorderStyle = BorderStyle.None;
			// With IntegralHeight off, the docked list fills its area exactly instead of shrinking
			// to a whole number of rows.
			this.list.IntegralHeight = false;
			this.list.Dock = DockStyle.Fill;
			// The padding keeps the docked list inside the rounded border that OnPaint draws.
			this.Padding = new Padding( 4 );
			this.Controls.Add( this.list );
		}

		public ListBox L
		{
			get { return this.list; }
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			// The minus 1 keeps the right and bottom edges of the border inside the control.
			Box box = new Box( new Rectangle( 0, 0, this.Width - 1, this.Height - 1 ) );
			box.Roundness = 4;
			box.PE.Fill = this.list.BackColor;
			box.PE.Stroke = SystemColors.ControlDark;
			IFGGraphics2D render = new IFGGraphics2D();
			render.G = e.Graphics;
			render.Draw( box );
		}
	}

	/// <summary>A group of controls on a rounded panel filled as <see cref="PE"/> says.</summary>
	public class RoundRectGroupBox : Panel
	{
		private readonly Box box = new Box( Rectangle.Empty );

		public RoundRectGroupBox()
		{
			this.box.Roundness = 5;
			this.box.PE.Fill = Color.White;
			this.box.PE.Stroke = SystemColors.ControlDark;
			this.SetStyle( ControlStyles.ResizeRedraw, true );
		}

		public PaintElement PE
		{
			get { return this.box.PE; }
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			// The box is sized again on every paint. Because ResizeRedraw is set, the border
			// follows the panel's size.
			this.box.rect = new Rectangle( 0, 0, this.Width - 1, this.Height - 1 );
			IFGGraphics2D render = new IFGGraphics2D();
			render.G = e.Graphics;
			render.Draw( this.box );
		}
	}

	/// <summary>A text box in a rounded border; <see cref="TextBox"/> is the box.</summary>
	public class RoundRectTextBox : Control
	{
		private readonly TextBox textBox = new TextBox();

		public RoundRectTextBox()
		{
			this.textBox.BorderStyle = BorderStyle.None;
			this.textBox.Dock = DockStyle.Fill;
			this.Padding = new Padding( 4 );
			this.Controls.Add( this.textBox );
		}

		public TextBox TextBox
		{
			get { return this.textBox; }
		}
	}

	/// <summary>
	/// Edits the text of a chart title (<see cref="SelectedObject"/>, a TitleAppearance) in a text
	/// box on a bar filled as <see cref="PE"/> says.
	/// </summary>
	public class TitleWithFont : Control
	{
		private readonly TextBox textBox = new TextBox();
		private TitleAppearance title;
		private PaintElement pe = new PaintElement();

		public TitleWithFont()
		{
			// The text box sits at the bottom, and OnPaint fills the whole area above it.
			this.textBox.Dock = DockStyle.Bottom;
			this.textBox.TextChanged += this.OnTextBoxTextChanged;
			this.Controls.Add( this.textBox );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
		}

		public object SelectedObject
		{
			get { return this.title; }
			set
			{
				// The value must be a TitleAppearance. The title is stored before the box's text
				// is set, so the TextChanged that follows writes the same text back to this title.
				this.title = (TitleAppearance)value;
				this.textBox.Text = this.title.Text;
			}
		}

		public PaintElement PE
		{
			get { return this.pe; }
			set { this.pe = value; this.Invalidate(); }
		}

		private void OnTextBoxTextChanged( object sender, System.EventArgs e )
		{
			// Until SelectedObject is set, edits stay in the box only.
			if ( null != this.title )
				this.title.Text = this.textBox.Text;
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			Rectangle bar = new Rectangle( 0, 0, this.Width, this.textBox.Top );
			// The brush made from PE for the bar is disposed once the fill is done.
			using ( Brush brush = this.pe.CreateBrush( bar ) )
				e.Graphics.FillRectangle( brush, bar );
		}
	}
}
