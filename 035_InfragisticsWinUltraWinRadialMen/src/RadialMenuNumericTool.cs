using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>
	/// A tool that holds a number between <see cref="MinValue"/> and <see cref="MaxValue"/>.
	/// Clicking it opens its value arc: the ring around the centre, clockwise from the top, stands
	/// for the range, and the angle clicked or dragged to sets the value (in steps of
	/// <see cref="SmallChange"/>). The centre shows the tool's image and text with the value below.
	/// </summary>
	public class RadialMenuNumericTool : RadialMenuTool
	{
		private double value;
		private double minValue;
		private double maxValue = 100;
		private double smallChange = 1;
		private AppearanceHolder valueAppearanceHolder;

		/// <summary>Raised when the value changes.</summary>
		public event EventHandler ValueChanged;

		public RadialMenuNumericTool( string key ) : base( key )
		{
		}

		/// <summary>The tool's value, kept within the range.</summary>
		public double Value
		{
			get { return this.value; }
			set
			{
				double newValue = Math.Max( this.minValue, Math.Min( this.maxValue, value ) );
				if ( newValue == this.value )
					return;

				this.value = newValue;
				this.Dirty();

				if ( null != this.ValueChanged )
					this.ValueChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>The value at the top of the arc.</summary>
		public double MinValue
		{
			get { return this.minValue; }
			set
			{
				if ( value > this.maxValue )
					throw new ArgumentOutOfRangeException( "value" );

				this.minValue = value;
				this.Value = this.value;
			}
		}

		/// <summary>The value at the end of the arc, a full turn from the top.</summary>
		public double MaxValue
		{
			get { return this.maxValue; }
			set
			{
				if ( value < this.minValue )
					throw new ArgumentOutOfRangeException( "value" );

				this.maxValue = value;
				this.Value = this.value;
			}
		}

		/// <summary>The step the arc sets the value in (0: any value).</summary>
		public double SmallChange
		{
			get { return this.smallChange; }
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				this.smallChange = value;
			}
		}

		/// <summary>The look of the value shown in the centre of the arc.</summary>
		public AppearanceBase ValueAppearance
		{
			get { return this.ValueAppearanceHolder.Appearance; }
			set
			{
				this.ValueAppearanceHolder.Appearance = value;
				this.Dirty();
			}
		}

		private AppearanceHolder ValueAppearanceHolder
		{
			get
			{
				if ( null == this.valueAppearanceHolder )
				{
					this.valueAppearanceHolder = new AppearanceHolder();
					this.valueAppearanceHolder.SubObjectPropChanged += delegate( Infragistics.Shared.PropChangeInfo propChange ) { this.Dirty(); };
				}

				return this.valueAppearanceHolder;
			}
		}

		/// <summary>
		/// Resolves the value's look: the <see cref="ValueAppearance"/>'s settings, then a bold font
		/// centred in the value's area.
		/// </summary>
		internal void ResolveValueAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.valueAppearanceHolder && this.valueAppearanceHolder.HasAppearance )
				this.valueAppearanceHolder.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( 0 != ( requestedProps & AppearancePropFlags.FontBold ) )
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
		}

		/// <summary>The share of the range the value stands at, 0 to 1.</summary>
		internal double Fraction
		{
			get { return this.maxValue > this.minValue ? ( this.value - this.minValue ) / ( this.maxValue - this.minValue ) : 0; }
		}

		/// <summary>Sets the value the angle (degrees clockwise from the top) stands for on the arc.</summary>
		internal void SetValueFromAngle( double degrees )
		{
			double fraction = ( ( degrees % 360 ) + 360 ) % 360 / 360;
			double newValue = this.minValue + fraction * ( this.maxValue - this.minValue );
			if ( this.smallChange > 0 )
				newValue = this.minValue + Math.Round( ( newValue - this.minValue ) / this.smallChange ) * this.smallChange;

			this.Value = newValue;
		}
	}
}
