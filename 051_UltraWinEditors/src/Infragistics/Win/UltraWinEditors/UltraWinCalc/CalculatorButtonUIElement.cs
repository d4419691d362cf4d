using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// A button of an <see cref="UltraCalculator"/>: draws the button's label in its resolved appearance and
	/// pushes the button when the left mouse button is let go over it.
	/// </summary>
	public class CalculatorButtonUIElement : ButtonUIElementBase
	{
		private CalculatorButton button;

		/// <summary>Creates the element of the button.</summary>
		public CalculatorButtonUIElement( UIElement parent, CalculatorButton button )
			: base( parent )
		{
			this.button = button;
		}

		/// <summary>The button shown.</summary>
		public CalculatorButton Button { get { return this.button; } }

		/// <summary>The calculator the button is on.</summary>
		public UltraCalculator UltraCalculator { get { return (UltraCalculator)this.Control; } }

		/// <summary>The role of the button's type in the calculator's style.</summary>
		public override UIRole UIRole
		{
			get
			{
				StyleUtils.Role role;
				switch ( this.button.Type )
				{
					case CalculatorButtonType.Numeric: role = StyleUtils.Role.UltraCalculatorButtonNumeric; break;
					case CalculatorButtonType.Operator: role = StyleUtils.Role.UltraCalculatorButtonOperator; break;
					case CalculatorButtonType.OperatorImmediateAction: role = StyleUtils.Role.UltraCalculatorButtonImmediateAction; break;
					case CalculatorButtonType.OperatorPerformPendingCalculations: role = StyleUtils.Role.UltraCalculatorButtonPendingCalculations; break;
					default: role = StyleUtils.Role.UltraCalculatorButtonAction; break;
				}
				return StyleUtils.GetRole( this.UltraCalculator, role );
			}
		}

		/// <summary>The button is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.button ) )
				return this.button;

			return base.GetContext( type, checkParentElementContexts );
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.IsMouseOver && this.button.HasHotTrackingAppearance )
				this.button.ResolveHotTrackingAppearance( this, ref appearance, ref requestedProps );

			this.button.ResolveAppearance( this, ref appearance, ref requestedProps );
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.ForeColor | AppearancePropFlags.FontData;
			this.InitAppearance( ref appearance, ref flags );

			Font font = appearance.CreateFont( this.Control.Font );
			try
			{
				TextRenderer.DrawText( drawParams.Graphics, this.button.Text, font, this.RectInsideButtonBorders, appearance.ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine );
			}
			finally
			{
				font.Dispose();
			}
		}

		/// <summary>The left button let go over the element pushes the calculator button.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			bool push = this.leftButtonDown && this.Rect.Contains( e.Location );
			bool handled = base.OnMouseUp( e );
			if ( push )
				this.UltraCalculator.PushButton( this.button );
			return handled;
		}
	}
}
