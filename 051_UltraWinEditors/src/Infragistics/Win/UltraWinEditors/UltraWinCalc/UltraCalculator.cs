using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// A calculator: a display over the buttons of <see cref="Buttons"/>. Pushing a button (a click, its
	/// key code, or <see cref="PushButton"/>) enters a digit, sets an operator, does the pending
	/// calculation or acts on the entry or the memory; the display shows the entry or the result, or the
	/// calculator's error text when a calculation can't be done (a division by zero).
	/// </summary>
	[LicenseProvider( typeof( UltraLicenseProvider ) ), UltraLicense( "UltraCalculator" )]
	[DefaultProperty( "Buttons" ), DefaultEvent( "ValueChanged" )]
	public class UltraCalculator : UltraControlBase, IUltraLicensedComponent, ISupportInitialize
	{
		/// <summary>The text shown for a division by zero.</summary>
		public const string DivideByZeroText = "Cannot divide by zero";

		/// <summary>The text shown for a calculation with no result (square root of a negative number).</summary>
		public const string InvalidInputText = "Invalid input";

		// The indexes of the custom buttons C1 to C8 in the button table: they are not shown.
		private const int FirstCustomButton = 24;
		private const int LastCustomButton = 31;

		private UltraLicense license;
		private CalculatorButtonCollection buttons;
		private CalculatorUIElement controlElement;
		private AppearanceBase buttonAppearance;

		private string entry = "0";
		private double accumulator;
		private string pendingOperator;
		private bool newEntry = true;
		private double memory;
		private bool error;

		/// <summary>Raised when the shown value changed.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Creates a calculator with its 35 buttons.</summary>
		public UltraCalculator()
		{
			try
			{
				// A missing license file is tolerated, leaving the license null.
				this.license = LicenseManager.Validate( this.GetType(), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.buttons = new CalculatorButtonCollection( this );
			for ( int i = 0; i < 35; i++ )
			{
				CalculatorButton button = new CalculatorButton( i );
				button.Key = button.Text;
				this.buttons.Add( button );
			}

			this.SetStyle( ControlStyles.Selectable, true );
			this.Size = new Size( 220, 190 );
		}

		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new CalculatorUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The control's main element.</summary>
		[Browsable( false )]
		public UIElement UIElement { get { return this.ControlUIElement; } }

		/// <summary>The calculator's buttons.</summary>
		public CalculatorButtonCollection Buttons { get { return this.buttons; } }

		/// <summary>The look of every button (a button's own Appearance comes first).</summary>
		public AppearanceBase ButtonAppearance
		{
			get { return AppearanceProperty.Get( ref this.buttonAppearance, this.OnAppearancePropChanged ); }
			set { AppearanceProperty.Set( ref this.buttonAppearance, value, this.OnAppearancePropChanged ); }
		}

		/// <summary>The text of the display: the entry, the result or the error text.</summary>
		[Browsable( false )]
		public override string Text
		{
			get { return this.entry; }
			set { }
		}

		/// <summary>The value shown; 0 while an error is shown.</summary>
		[Browsable( false )]
		public double Value
		{
			get { return this.error ? 0 : Parse( this.entry ); }
		}

		/// <summary>Whether an error is shown (cleared by C or CE).</summary>
		[Browsable( false )]
		public bool HasError { get { return this.error; } }

		/// <summary>Whether the button is shown: it is visible and no custom button.</summary>
		public bool IsButtonVisible( CalculatorButton button )
		{
			return button.Visible && ( button.Index < FirstCustomButton || button.Index > LastCustomButton );
		}

		/// <summary>Does what the button does, as when it is clicked.</summary>
		public void PushButton( CalculatorButton button )
		{
			string id = button.Index >= 0 ? CalculatorButton.GetBasicInitInfoFromIndex( button.Index ).Text : button.Key;
			string before = this.entry;

			if ( this.error && "C" != id && "CE" != id )
				return;

			switch ( button.Type )
			{
				case CalculatorButtonType.Numeric:
					this.EnterDigit( id );
					break;
				case CalculatorButtonType.Operator:
					this.PerformPending();
					if ( !this.error )
						this.pendingOperator = id;
					break;
				case CalculatorButtonType.OperatorPerformPendingCalculations:
					this.PerformPending();
					this.pendingOperator = null;
					break;
				case CalculatorButtonType.OperatorImmediateAction:
					this.PerformImmediate( id );
					break;
				case CalculatorButtonType.ActionButton:
					this.PerformAction( id );
					break;
			}

			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();
			this.Invalidate();

			if ( before != this.entry )
				this.OnValueChanged( EventArgs.Empty );
		}

		/// <summary>Raises <see cref="ValueChanged"/>.</summary>
		protected virtual void OnValueChanged( EventArgs e )
		{
			EventHandler handler = this.ValueChanged;
			if ( null != handler )
				handler( this, e );
		}

		private void EnterDigit( string digit )
		{
			if ( this.newEntry )
			{
				this.entry = "0";
				this.newEntry = false;
			}

			if ( "." == digit )
			{
				if ( this.entry.IndexOf( '.' ) < 0 )
					this.entry += ".";
			}
			else
				this.entry = "0" == this.entry ? digit : this.entry + digit;
		}

		// The pending operator with the accumulator and the shown value; the result is shown.
		private void PerformPending()
		{
			double value = Parse( this.entry );
			if ( null == this.pendingOperator || this.newEntry && null == this.pendingOperator )
				this.accumulator = value;
			else
			{
				switch ( this.pendingOperator )
				{
					case "+": this.accumulator += value; break;
					case "-": this.accumulator -= value; break;
					case "*": this.accumulator *= value; break;
					case "/":
						if ( 0 == value )
						{
							this.ShowError( DivideByZeroText );
							return;
						}
						this.accumulator /= value;
						break;
				}
			}
			this.ShowResult( this.accumulator );
		}

		private void PerformImmediate( string id )
		{
			double value = Parse( this.entry );
			switch ( id )
			{
				case "+/-":
					value = -value;
					break;
				case "sqrt":
					if ( value < 0 )
					{
						this.ShowError( InvalidInputText );
						return;
					}
					value = Math.Sqrt( value );
					break;
				case "%":
					value = this.accumulator * value / 100;
					break;
				case "1/x":
					if ( 0 == value )
					{
						this.ShowError( DivideByZeroText );
						return;
					}
					value = 1 / value;
					break;
			}
			this.ShowResult( value );
		}

		private void PerformAction( string id )
		{
			switch ( id )
			{
				case "C":
					this.accumulator = 0;
					this.pendingOperator = null;
					this.error = false;
					this.ShowResult( 0 );
					break;
				case "CE":
					this.error = false;
					this.ShowResult( 0 );
					break;
				case "Backspace":
					if ( !this.newEntry )
					{
						this.entry = this.entry.Length > 1 ? this.entry.Substring( 0, this.entry.Length - 1 ) : "0";
						if ( "-" == this.entry )
							this.entry = "0";
					}
					break;
				case "MC": this.memory = 0; break;
				case "MR": this.ShowResult( this.memory ); break;
				case "MS": this.memory = Parse( this.entry ); this.newEntry = true; break;
				case "M+": this.memory += Parse( this.entry ); this.newEntry = true; break;
			}
		}

		private void ShowResult( double value )
		{
			this.entry = value.ToString( "R", CultureInfo.InvariantCulture );
			this.newEntry = true;
		}

		private void ShowError( string text )
		{
			this.entry = text;
			this.error = true;
			this.pendingOperator = null;
			this.newEntry = true;
		}

		private static double Parse( string text )
		{
			double value;
			return double.TryParse( text, NumberStyles.Float, CultureInfo.InvariantCulture, out value ) ? value : 0;
		}

		/// <summary>The shown button whose key code (or alternate key code) is the key.</summary>
		private CalculatorButton FindButton( Keys keyData )
		{
			foreach ( CalculatorButton button in this.buttons )
			{
				if ( this.IsButtonVisible( button ) && ( button.KeyCode == keyData || Keys.None != button.KeyCodeAlternate && button.KeyCodeAlternate == keyData ) )
					return button;
			}
			return null;
		}

		/// <summary>The keys of the buttons are input keys.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			return null != this.FindButton( keyData ) || base.IsInputKey( keyData );
		}

		/// <summary>A key pushes the button it is the key code of.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( e.Handled )
				return;

			CalculatorButton button = this.FindButton( e.KeyData );
			if ( null != button )
			{
				this.PushButton( button );
				e.Handled = true;
			}
		}

		/// <summary>The calculator's ButtonAppearance for a button.</summary>
		internal void ResolveButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool hotTracking )
		{
			if ( null != this.buttonAppearance )
				this.buttonAppearance.MergeData( ref appearance, ref requestedProps );
		}

		/// <summary>The colours a button has where nothing else sets them.</summary>
		internal void ResolveButtonAppearanceDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && appearance.BackColor.IsEmpty )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		/// <summary>The calculator has no hot-tracking appearance of its own for the buttons.</summary>
		internal void ResolveHotTrackingAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		/// <summary>The accessible object of the button next to the given one in the direction; null at an edge.</summary>
		internal AccessibleObject NavigateChildren( AccessibleNavigation navdir, CalculatorButton button )
		{
			CalculatorButton found = null;
			if ( AccessibleNavigation.Next == navdir || AccessibleNavigation.Previous == navdir )
			{
				int step = AccessibleNavigation.Next == navdir ? 1 : -1;
				for ( int i = this.buttons.IndexOf( button ) + step; i >= 0 && i < this.buttons.Count && null == found; i += step )
				{
					if ( this.IsButtonVisible( this.buttons[ i ] ) )
						found = this.buttons[ i ];
				}
			}
			else
			{
				UIElement from = this.UIElement.GetDescendant( typeof( CalculatorButtonUIElement ), button );
				if ( null == from )
					return null;

				Point center = new Point( from.Rect.X + from.Rect.Width / 2, from.Rect.Y + from.Rect.Height / 2 );
				int best = int.MaxValue;
				foreach ( UIElement element in this.UIElement.ChildElements )
				{
					CalculatorButtonUIElement other = element as CalculatorButtonUIElement;
					if ( null == other || other == from )
						continue;

					Rectangle r = other.Rect;
					int distance;
					switch ( navdir )
					{
						case AccessibleNavigation.Up: distance = r.Bottom <= from.Rect.Top && r.Left <= center.X && center.X < r.Right ? from.Rect.Top - r.Bottom : -1; break;
						case AccessibleNavigation.Down: distance = r.Top >= from.Rect.Bottom && r.Left <= center.X && center.X < r.Right ? r.Top - from.Rect.Bottom : -1; break;
						case AccessibleNavigation.Left: distance = r.Right <= from.Rect.Left && r.Top <= center.Y && center.Y < r.Bottom ? from.Rect.Left - r.Right : -1; break;
						default: distance = r.Left >= from.Rect.Right && r.Top <= center.Y && center.Y < r.Bottom ? r.Left - from.Rect.Right : -1; break;
					}
					if ( distance >= 0 && distance < best )
					{
						best = distance;
						found = other.Button;
					}
				}
			}
			return null != found ? found.AccessibilityObject : null;
		}

		internal void OnButtonPropChanged( PropChangeInfo propChange )
		{
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();
			this.Invalidate();
		}

		private void OnAppearancePropChanged( PropChangeInfo propChange )
		{
			this.OnButtonPropChanged( propChange );
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		/// <summary>
		/// The root element of a calculator: the display on top, then Backspace, CE and C, then the memory,
		/// digit and operator buttons in six columns of four.
		/// </summary>
		internal class CalculatorUIElement : ControlUIElementBase
		{
			internal CalculatorUIElement( UltraCalculator calculator )
				: base( calculator, calculator )
			{
			}

			private UltraCalculator Calculator { get { return (UltraCalculator)this.Control; } }

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && appearance.BackColor.IsEmpty )
				{
					appearance.BackColor = this.Control.BackColor;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

			protected override void PositionChildElements()
			{
				this.ChildElements.Clear();

				UltraCalculator calculator = this.Calculator;
				Rectangle rect = this.RectInsideBorders;
				rect.Inflate( -3, -3 );
				int displayHeight = calculator.Font.Height + 8;

				CalculatorDisplayUIElement display = new CalculatorDisplayUIElement( this );
				display.Rect = new Rectangle( rect.X, rect.Y, rect.Width, displayHeight );
				this.ChildElements.Add( display );

				int top = rect.Y + displayHeight + 4;
				int rowHeight = Math.Max( 1, ( rect.Bottom - top ) / 5 );
				int columnWidth = Math.Max( 1, rect.Width / 6 );

				// Backspace, CE and C: two columns each.
				for ( int i = 0; i < 3; i++ )
					this.AddButton( calculator.Buttons[ 32 + i ], new Rectangle( rect.X + i * 2 * columnWidth, top, 2 * columnWidth - 2, rowHeight - 2 ) );

				// The first 24 buttons of the table, four to a column.
				for ( int index = 0; index < FirstCustomButton; index++ )
				{
					int column = index / 4;
					int row = index % 4 + 1;
					this.AddButton( calculator.Buttons[ index ], new Rectangle( rect.X + column * columnWidth, top + row * rowHeight, columnWidth - 2, rowHeight - 2 ) );
				}
			}

			private void AddButton( CalculatorButton button, Rectangle rect )
			{
				if ( !this.Calculator.IsButtonVisible( button ) )
					return;

				CalculatorButtonUIElement element = new CalculatorButtonUIElement( this, button );
				element.Rect = rect;
				this.ChildElements.Add( element );
			}
		}

		/// <summary>The display of a calculator: the entry, result or error text, right aligned in a sunken box.</summary>
		internal class CalculatorDisplayUIElement : UIElement
		{
			internal CalculatorDisplayUIElement( UIElement parent )
				: base( parent )
			{
			}

			public override UIElementBorderStyle BorderStyle
			{
				get { return UIElementBorderStyle.Inset; }
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && appearance.BackColor.IsEmpty )
				{
					appearance.BackColor = SystemColors.Window;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				Rectangle rect = this.RectInsideBorders;
				rect.Inflate( -2, 0 );
				TextRenderer.DrawText( drawParams.Graphics, this.Control.Text, this.Control.Font, rect, SystemColors.WindowText,
					TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine );
			}
		}
	}
}
