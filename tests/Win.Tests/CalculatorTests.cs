using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Xunit;

namespace Win.Tests
{
	public class CalculatorTests
	{
		class TestCalculator : UltraCalculator
		{
			// A click on the button's element, as the mouse gives it.
			public void Click(string key)
			{
				// The press goes to the middle of the button's element so the hit test lands on
				// that button.
				UIElement element = this.UIElement.GetDescendant(typeof(CalculatorButtonUIElement), this.Buttons[key]);
				Point p = new Point(element.Rect.X + element.Rect.Width / 2, element.Rect.Y + element.Rect.Height / 2);
				var e = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
				this.OnMouseDown(e);
				this.OnMouseUp(e);
			}

			public void Key(Keys key)
			{
				this.OnKeyDown(new KeyEventArgs(key));
			}
		}

		[Fact]
		public void ClickedButtonsComputeTwelvePlusThirtyAndADivisionByZeroShowsTheCalculatorsError()
		{
			using (var form = new Form())
			{
				var calc = new TestCalculator();
				form.Controls.Add(calc);
				form.Show();

				// The clicks enter 12 + 30 =, which gives 42.
				foreach (string key in new[] { "1", "2", "+", "3", "0", "=" })
					calc.Click(key);
				Assert.Equal("42", calc.Text);
				Assert.Equal(42.0, calc.Value);

				// By the keys: 7 / 0 Enter.
				calc.Key(Keys.D7);
				calc.Key(Keys.Divide);
				calc.Key(Keys.D0);
				calc.Key(Keys.Enter);
				// 7 / 0 shows the calculator's divide-by-zero text and sets HasError.
				Assert.Equal(UltraCalculator.DivideByZeroText, calc.Text);
				Assert.True(calc.HasError);

				// Digits do nothing until C clears the error.
				calc.Click("5");
				Assert.Equal(UltraCalculator.DivideByZeroText, calc.Text);
				// Escape clears the error, so the next digit starts a new entry.
				calc.Key(Keys.Escape);
				calc.Click("5");
				Assert.Equal("5", calc.Text);
			}
		}
	}
}
