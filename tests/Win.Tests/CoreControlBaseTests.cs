using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

namespace Win.Tests
{
	public class CoreControlBaseTests
	{
		// A control on UltraControlBase that shows a value in one element; the element takes the
		// control's "Alert" appearance while the alert condition matches the value, else "Normal",
		// and "Base" for whatever those leave unset.
		class ValueControl : UltraControlBase
		{
			public readonly AppearancesCollection Appearances = new AppearancesCollection(null);
			/// <summary>
			/// Alert applies only to values below zero; 0 counts as Normal.
			/// </summary>
			public ICondition AlertCondition = new OperatorCondition(ConditionOperator.LessThan, 0);
			public int Value;
			RootElement root;

			protected override ControlUIElementBase ControlUIElement
			{
				get { return this.root ?? (this.root = new RootElement(this)); }
			}
		}

		class RootElement : ControlUIElementBase
		{
			public RootElement(ValueControl control) : base(control, control) { }

			protected override void PositionChildElements()
			{
				// Keeps the old children aside and clears the collection so ChildElements starts
				// empty. The existing ValueElement is then reused instead of building a new one on
				// every layout.
				var old = this.ChildElements;
				this.childElementsCollection = null;
				var value = (ValueElement)UIElement.ExtractExistingElement(old, typeof(ValueElement), true) ?? new ValueElement(this);
				value.Rect = this.RectInsideBorders;
				this.ChildElements.Add(value);
			}
		}

		class ValueElement : UIElement
		{
			public ValueElement(UIElement parent) : base(parent) { }

			protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				var control = (ValueControl)this.Control;
				// Order matters: the picked appearance merges first. Base supplies only the
				// properties that are still requested afterwards.
				string key = control.AlertCondition.Matches(control.Value, null) ? "Alert" : "Normal";
				control.Appearances[key].MergeData(ref appearance, ref requestedProps);
				control.Appearances["Base"].MergeData(ref appearance, ref requestedProps);
			}
		}

		static Color CenterPixel(Control control)
		{
			using (var bitmap = new Bitmap(control.Width, control.Height))
			{
				control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
				return bitmap.GetPixel(control.Width / 2, control.Height / 2);
			}
		}

		[Fact]
		public void TheControlPaintsThroughItsElementsInTheAppearanceItsConditionPicks()
		{
			using (var form = new Form())
			using (var control = new ValueControl { Size = new Size(60, 40) })
			{
				control.Appearances.Add("Alert").BackColor = Color.Red;
				control.Appearances.Add("Normal").BackColor = Color.Green;
				Infragistics.Win.Appearance baseAppearance = control.Appearances.Add("Base");
				baseAppearance.BackColor = Color.Blue;
				baseAppearance.ForeColor = Color.Yellow;
				form.Controls.Add(control);
				form.Show();

				control.Value = -5;
				Assert.Equal(Color.Red.ToArgb(), CenterPixel(control).ToArgb());

				control.Value = 5;
				control.Invalidate();
				Assert.Equal(Color.Green.ToArgb(), CenterPixel(control).ToArgb());

				// What the picked appearance leaves unset comes from the next one.
				UIElement element = ((IUltraControlElement)control).MainUIElement.ChildElements[0];
				var data = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
				element.ResolveAppearance(ref data, ref flags);
				// The back colour comes from Normal, and the fore colour, which Normal leaves
				// unset, comes from Base.
				Assert.Equal(Color.Green, data.BackColor);
				Assert.Equal(Color.Yellow, data.ForeColor);
			}
		}
	}
}
