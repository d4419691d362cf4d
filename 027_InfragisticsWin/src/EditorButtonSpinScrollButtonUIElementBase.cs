using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An arrow of a spin button of an editor: a press spins its spin button once, and held down
	/// spins again after the spin button's initial delay and then at each auto-repeat delay; it is
	/// drawn as a button with an arrow, dimmed when the spin is not allowed.
	/// </summary>
	public abstract class EditorButtonSpinScrollButtonUIElementBase : SpinScrollButtonUIElement
	{
		private int autoRepeatDelay;
		private int initialDelay;
		private Timer repeatTimer;

		/// <summary>Creates the arrow of the kind in the spin button.</summary>
		protected EditorButtonSpinScrollButtonUIElementBase( SpinButtonUIElement parent, ScrollButton direction, int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType )
			: base( parent, direction, buttonType )
		{
			this.autoRepeatDelay = autoRepeatDelay;
			this.initialDelay = initialDelay;
		}

		/// <summary>Creates an arrow stepping to the next or previous item in the spin button.</summary>
		protected EditorButtonSpinScrollButtonUIElementBase( SpinButtonUIElement parent, ScrollButton direction, int autoRepeatDelay, int initialDelay )
			: this( parent, direction, autoRepeatDelay, initialDelay, SpinButtonTypes.NextOrPreviousItem )
		{
		}

		/// <summary>The style the arrow's border is drawn in.</summary>
		protected virtual UIElementButtonStyle GetButtonStyle()
		{
			return UIElementButtonStyle.Default;
		}

		/// <summary>The style the arrow's border is drawn in (see GetButtonStyle).</summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get { return this.GetButtonStyle(); }
			set { }
		}

		private SpinButtonUIElement SpinButton
		{
			get { return this.Parent as SpinButtonUIElement; }
		}

		/// <summary>A left press spins once and starts the auto-repeat.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( !base.OnMouseDown( e, adjustableArea, ref captureMouseForElement ) )
				return false;

			SpinButtonUIElement spinButton = this.SpinButton;
			if ( null != spinButton && spinButton.PerformSpin( this.Direction ) )
			{
				this.StopRepeat();
				this.repeatTimer = new Timer();
				this.repeatTimer.Interval = System.Math.Max( 1, this.initialDelay );
				this.repeatTimer.Tick += new System.EventHandler( this.OnRepeatTick );
				this.repeatTimer.Start();
			}
			return true;
		}

		/// <summary>Letting the button go stops the auto-repeat.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			this.StopRepeat();
			return base.OnMouseUp( e );
		}

		// Spins again while the arrow is held down with the mouse over it.
		private void OnRepeatTick( object sender, System.EventArgs e )
		{
			this.repeatTimer.Interval = System.Math.Max( 1, this.autoRepeatDelay );
			if ( ( this.ButtonState & UIElementButtonState.MouseDownAndOver ) != UIElementButtonState.MouseDownAndOver )
				return;

			SpinButtonUIElement spinButton = this.SpinButton;
			if ( null == spinButton || !spinButton.PerformSpin( this.Direction ) )
				this.StopRepeat();
		}

		private void StopRepeat()
		{
			if ( null == this.repeatTimer )
				return;

			this.repeatTimer.Stop();
			this.repeatTimer.Dispose();
			this.repeatTimer = null;
		}

		/// <summary>Draws the arrow, dimmed when the spin is not allowed.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			if ( rect.Width < 5 || rect.Height < 4 )
				return;

			SpinButtonUIElement spinButton = this.SpinButton;
			bool enabled = null == spinButton || spinButton.CanSpinInternal( this.Direction );
			int size = System.Math.Max( 3, System.Math.Min( rect.Width - 4, rect.Height * 2 - 4 ) );
			int cx = rect.X + rect.Width / 2;
			int cy = rect.Y + rect.Height / 2;
			Point[] arrow;
			switch ( this.Direction )
			{
				case ScrollButton.Up:
					arrow = new Point[] { new Point( cx - size / 2, cy + size / 4 ), new Point( cx + size / 2, cy + size / 4 ), new Point( cx, cy - size / 4 ) };
					break;
				case ScrollButton.Left:
					arrow = new Point[] { new Point( cx + size / 4, cy - size / 2 ), new Point( cx + size / 4, cy + size / 2 ), new Point( cx - size / 4, cy ) };
					break;
				case ScrollButton.Right:
					arrow = new Point[] { new Point( cx - size / 4, cy - size / 2 ), new Point( cx - size / 4, cy + size / 2 ), new Point( cx + size / 4, cy ) };
					break;
				default:
					arrow = new Point[] { new Point( cx - size / 2, cy - size / 4 ), new Point( cx + size / 2, cy - size / 4 ), new Point( cx, cy + size / 4 ) };
					break;
			}

			Color color = enabled ? drawParams.AppearanceData.ForeColor : SystemColors.GrayText;
			if ( color.IsEmpty )
				color = SystemColors.ControlText;
			using ( Brush brush = new SolidBrush( color ) )
				drawParams.Graphics.FillPolygon( brush, arrow );
		}
	}
}
