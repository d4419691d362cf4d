using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The spinning of a spin button: two arrows (up over down, or down left of up when horizontal)
	/// made by <see cref="CreateSpinScrollButton"/>; a press on an arrow spins once and, held down,
	/// again after the initial delay and then at each auto-repeat delay, while <see cref="CanSpin"/>
	/// allows it.
	/// </summary>
	public abstract partial class SpinButtonUIElement
	{
		private Orientation orientation = Orientation.Vertical;
		private int autoRepeatDelay = 50;
		private int initialDelay = 300;
		private bool alwaysDrawHorizontalInTouchMode;
		private SpinScrollButtonUIElement upButton;
		private SpinScrollButtonUIElement downButton;

		/// <summary>Creates the spin button in parent with the arrows laid out in the orientation.</summary>
		protected SpinButtonUIElement( Orientation orientation, UIElement parent, int autoRepeatDelay, int initialDelay )
			: base( parent )
		{
			this.orientation = orientation;
			this.autoRepeatDelay = autoRepeatDelay;
			this.initialDelay = initialDelay;
		}

		/// <summary>How the arrows are laid out.</summary>
		public Orientation Orientation
		{
			get { return this.orientation; }
		}

		/// <summary>Whether the arrows are laid side by side when the control is in touch mode.</summary>
		public bool AlwaysDrawHorizontalInTouchMode
		{
			get { return this.alwaysDrawHorizontalInTouchMode; }
			set { this.alwaysDrawHorizontalInTouchMode = value; }
		}

		/// <summary>The time between the spins of an arrow held down.</summary>
		public int AutoRepeatDelay
		{
			get { return this.autoRepeatDelay; }
		}

		/// <summary>The time an arrow is held down before it spins again.</summary>
		public int InitialDelay
		{
			get { return this.initialDelay; }
		}

		/// <summary>Spins in the direction (the arrow's click).</summary>
		protected virtual void SpinButtonClick( ScrollButton direction )
		{
		}

		/// <summary>Whether a spin in the direction is allowed: when the control is enabled.</summary>
		protected virtual bool CanSpin( ScrollButton direction )
		{
			Control control = this.Control;
			return null == control || control.Enabled;
		}

		/// <summary>The style the arrows are drawn in.</summary>
		protected virtual UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.Default; }
		}

		/// <summary>Makes an arrow of the spin button; null makes none.</summary>
		protected virtual SpinScrollButtonUIElement CreateSpinScrollButton( ScrollButton direction, int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType )
		{
			return null;
		}

		/// <summary>Spins in the direction when it is allowed; true when it spun.</summary>
		internal bool PerformSpin( ScrollButton direction )
		{
			if ( !this.CanSpin( direction ) )
				return false;

			this.SpinButtonClick( direction );
			return true;
		}

		/// <summary>Whether a spin in the direction is allowed.</summary>
		internal bool CanSpinInternal( ScrollButton direction )
		{
			return this.CanSpin( direction );
		}

		/// <summary>Lays the up and down arrows out in the element.</summary>
		protected override void PositionChildElements()
		{
			if ( null == this.upButton )
				this.upButton = this.CreateSpinScrollButton( ScrollButton.Up, this.autoRepeatDelay, this.initialDelay, SpinButtonTypes.NextOrPreviousItem );
			if ( null == this.downButton )
				this.downButton = this.CreateSpinScrollButton( ScrollButton.Down, this.autoRepeatDelay, this.initialDelay, SpinButtonTypes.NextOrPreviousItem );

			this.ChildElements.Clear();
			Rectangle rect = this.Rect;
			Rectangle upRect, downRect;

			if ( this.orientation == Orientation.Vertical )
			{
				int half = rect.Height / 2;
				upRect = new Rectangle( rect.X, rect.Y, rect.Width, half );
				downRect = new Rectangle( rect.X, rect.Y + half, rect.Width, rect.Height - half );
			}
			else
			{
				int half = rect.Width / 2;
				downRect = new Rectangle( rect.X, rect.Y, half, rect.Height );
				upRect = new Rectangle( rect.X + half, rect.Y, rect.Width - half, rect.Height );
			}

			if ( null != this.upButton )
			{
				this.upButton.Rect = upRect;
				this.ChildElements.Add( this.upButton );
			}

			if ( null != this.downButton )
			{
				this.downButton.Rect = downRect;
				this.ChildElements.Add( this.downButton );
			}
		}
	}
}
