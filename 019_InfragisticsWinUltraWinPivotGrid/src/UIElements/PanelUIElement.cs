using System.Drawing;

namespace Infragistics.Win.UltraWinPivotGrid.UIElements
{
	/// <summary>
	/// The element of a pivot grid panel (the filter selector's): its children and appearance
	/// come from the delegates its owner gives.
	/// </summary>
	public class PanelUIElement : ControlUIElementBase
	{
		/// <summary>Lays out the children of the element within the bounds; recycled holds the previous children.</summary>
		internal delegate void PositionElementsDelegate( UIElement element, UltraPivotGrid pivotGrid, Rectangle bounds, UIElementsCollection recycled );

		/// <summary>Resolves the element's appearance.</summary>
		internal delegate void InitAppearanceDelegate( ref AppearanceData appearance, ref AppearancePropFlags flags, Internal.UIStates state );

		private readonly InitAppearanceDelegate initAppearance;
		private readonly PositionElementsDelegate positionElements;

		internal PanelUIElement( Internal.SimplePanel panel, InitAppearanceDelegate initAppearance, PositionElementsDelegate positionElements )
			: base( panel, panel )
		{
			this.initAppearance = initAppearance;
			this.positionElements = positionElements;
		}

		/// <summary>The owner's appearance, then the control colour.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.initAppearance != null )
				this.initAppearance( ref appearance, ref requestedProps, Internal.UIStates.Normal );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The owner's children.</summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection recycled = this.ChildElements;
			this.ChildElements.Clear();
			if ( this.positionElements != null )
				this.positionElements( this, ( (Internal.SimplePanel)this.Control ).PivotGrid, this.RectInsideBorders, recycled );
		}
	}

	/// <summary>
	/// A spinning busy indicator: eight dots round a circle, the bright one moving on at each
	/// Advance.
	/// </summary>
	public class BusyIndicatorUIElement : UIElement
	{
		private const int Dots = 8;
		private int frame;

		internal BusyIndicatorUIElement( UIElement parent, UltraPivotGrid pivotGrid )
			: base( parent )
		{
		}

		/// <summary>The size the indicator takes.</summary>
		internal static Size IdealSize { get { return new Size( 32, 32 ); } }

		/// <summary>Moves the bright dot on one place; a reset starts again from the top.</summary>
		internal void Advance( bool reset )
		{
			this.frame = reset ? 0 : ( this.frame + 1 ) % Dots;
		}

		/// <summary>The dots.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle r = this.Rect;
			int dot = System.Math.Max( 2, r.Width / 6 );
			float radius = ( System.Math.Min( r.Width, r.Height ) - dot ) / 2f;
			PointF centre = new PointF( r.Left + r.Width / 2f, r.Top + r.Height / 2f );
			for ( int i = 0; i < Dots; i++ )
			{
				double angle = 2 * System.Math.PI * i / Dots - System.Math.PI / 2;
				float x = centre.X + (float)( radius * System.Math.Cos( angle ) ) - dot / 2f;
				float y = centre.Y + (float)( radius * System.Math.Sin( angle ) ) - dot / 2f;
				using ( Brush brush = new SolidBrush( i == this.frame ? SystemColors.Highlight : SystemColors.ControlDark ) )
					drawParams.Graphics.FillEllipse( brush, x, y, dot, dot );
			}
		}
	}

	/// <summary>
	/// The filter selector's OK or Cancel button: a click gives the selector its dialog result.
	/// </summary>
	public class FilterSelectorButtonUIElement : UIElement
	{
		private readonly System.Windows.Forms.DialogResult result;
		private bool enabled = true;

		internal FilterSelectorButtonUIElement( UIElement parent, System.Windows.Forms.DialogResult result )
			: base( parent )
		{
			this.result = result;
		}

		/// <summary>The dialog result the button gives.</summary>
		public System.Windows.Forms.DialogResult DialogResult { get { return this.result; } }

		/// <summary>False while the button takes no click (drawn grey).</summary>
		public new bool Enabled
		{
			get { return this.enabled && base.Enabled; }
			set { this.enabled = value; }
		}

		/// <summary>A raised button.</summary>
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Raised; } }

		/// <summary>The control colours, grey text when disabled.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = this.Enabled ? SystemColors.ControlText : SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The button's text.</summary>
		protected override void PositionChildElements()
		{
			PivotGridHeaderUIElement.PositionText( this, this.result.ToString(), HAlign.Center, this.RectInsideBorders );
		}

		/// <summary>A left click, while enabled, gives the selector the button's result.</summary>
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != System.Windows.Forms.MouseButtons.Left || !this.Enabled )
				return false;

			System.Windows.Forms.Control panel = this.Control;
			FilterSelector.FilterSelector selector = panel == null ? null : panel.Parent as FilterSelector.FilterSelector;
			if ( selector != null )
				selector.OnButtonClick( this.result );
			return true;
		}
	}
}
