using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Win.Tests
{
	public class CoreUIElementTests
	{
		// A control drawn through a control element with two boxes side by side.
		class BoxesControl : Control, IUltraControl
		{
			public readonly RootElement Root;
			public IUIElementDrawFilter Filter;
			public readonly List<string> ElementEvents = new List<string>();

			public BoxesControl()
			{
				this.Root = new RootElement(this);
				this.BackColor = Color.White;
			}

			protected override void OnPaint(PaintEventArgs e) { this.Root.Draw(e.Graphics, e.ClipRectangle, false, AlphaBlendMode.Default); }
			protected override void OnMouseDown(MouseEventArgs e) { this.Root.ProcessMouseDown(this, e); }
			protected override void OnMouseUp(MouseEventArgs e) { this.Root.ProcessMouseUp(this, e); }
			protected override void OnMouseMove(MouseEventArgs e) { this.Root.ProcessMouseMove(this, e); }
			protected override void OnClick(EventArgs e) { this.Root.ProcessClick(this, e); }
			protected override void OnResize(EventArgs e) { base.OnResize(e); if (this.Root != null) this.Root.ProcessResize(this, e); }

			public bool IsFlatMode { get { return false; } }
			public bool SupportThemes { get { return false; } }
			Cursor IUltraControl.DefaultCursor { get { return Cursors.Default; } }
			public void FireMouseEnterElement(UIElementEventArgs e) { this.ElementEvents.Add("enter " + e.Element.GetType().Name); }
			public void FireMouseLeaveElement(UIElementEventArgs e) { this.ElementEvents.Add("leave " + e.Element.GetType().Name); }
			public IUIElementDrawFilter DrawFilter { get { return this.Filter; } }
			public IUIElementCreationFilter CreationFilter { get { return null; } }
			public IUIElementCursorFilter CursorFilter { get { return null; } }
			public ISelectionManager SelectionManager { get { return null; } }
			public Infragistics.Win.AppStyling.ComponentRole ComponentRole { get { return null; } }
		}

		class RootElement : ControlUIElementBase
		{
			public RootElement(BoxesControl control) : base(control, control) { }

			protected override void PositionChildElements()
			{
				var old = this.ChildElements;
				this.childElementsCollection = null;
				Rectangle r = this.RectInsideBorders;
				var left = (LeftBox)UIElement.ExtractExistingElement(old, typeof(LeftBox), true) ?? new LeftBox(this);
				var right = (RightBox)UIElement.ExtractExistingElement(old, typeof(RightBox), true) ?? new RightBox(this);
				left.Rect = new Rectangle(r.X, r.Y, r.Width / 2, r.Height);
				right.Rect = new Rectangle(r.X + r.Width / 2, r.Y, r.Width - r.Width / 2, r.Height);
				this.ChildElements.Add(left);
				this.ChildElements.Add(right);
			}
		}

		class LeftBox : UIElement
		{
			public int Clicks;
			public LeftBox(UIElement parent) : base(parent) { }
			public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } }
			protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				var own = new AppearanceData { BackColor = Color.Red, BorderColor = Color.Black };
				AppearanceData.Merge(ref appearance, ref own, ref requestedProps);
				base.InitAppearance(ref appearance, ref requestedProps);
			}
			protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
			{
				captureMouseForElement = this;
				return true;
			}
			protected internal override void OnClick() { this.Clicks++; }
		}

		class RightBox : UIElement
		{
			public RightBox(UIElement parent) : base(parent) { }
		}

		class RecordingFilter : IUIElementDrawFilter
		{
			public readonly List<string> Calls = new List<string>();
			public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
			{
				return drawParams.Element is RightBox ? DrawPhase.BeforeDrawBackColor | DrawPhase.AfterDrawBorders : DrawPhase.BeforeDrawElement;
			}
			public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
			{
				this.Calls.Add(drawParams.Element.GetType().Name + " " + drawPhase);
				// The right box's back color is drawn by the filter in blue instead.
				if (drawPhase == DrawPhase.BeforeDrawBackColor)
				{
					drawParams.Graphics.FillRectangle(Brushes.Blue, drawParams.Element.Rect);
					return true;
				}
				return false;
			}
		}

		static Bitmap Paint(BoxesControl control)
		{
			var bitmap = new Bitmap(control.Width, control.Height);
			using (var g = Graphics.FromImage(bitmap))
				control.Root.Draw(g, control.ClientRectangle, false, AlphaBlendMode.Default);
			return bitmap;
		}

		[Fact]
		public void ControlPaintsThroughItsElementsWithTheDrawFilter()
		{
			using (var control = new BoxesControl { Size = new Size(100, 40) })
			{
				var filter = new RecordingFilter();
				control.Filter = filter;

				using (var bitmap = Paint(control))
				{
					// Left box: its own red appearance inside a black border; right box: the filter's blue.
					Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(20, 20).ToArgb());
					Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(0, 20).ToArgb());
					Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(80, 20).ToArgb());
				}

				Assert.Equal(new[] { "RootElement BeforeDrawElement", "LeftBox BeforeDrawElement", "RightBox BeforeDrawBackColor", "RightBox AfterDrawBorders" }, filter.Calls);
			}
		}

		[Fact]
		public void MouseGoesToTheElementUnderItAndAppearanceFallsBackToTheControl()
		{
			using (var control = new BoxesControl { Size = new Size(100, 40), ForeColor = Color.Green })
			{
				control.Root.VerifyChildElements();
				var left = (LeftBox)control.Root.GetDescendant(typeof(LeftBox));
				var right = control.Root.GetDescendant(typeof(RightBox));

				Assert.Same(right, control.Root.ElementFromPoint(new Point(75, 10)));
				Assert.Null(control.Root.ElementFromPoint(new Point(150, 10)));

				// Down on the left box captures the mouse: the click goes to it, not to the right box.
				control.Root.ProcessMouseMove(control, new MouseEventArgs(MouseButtons.None, 0, 75, 10, 0));
				control.Root.ProcessMouseDown(control, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
				control.Root.ProcessMouseUp(control, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
				control.Root.ProcessClick(control, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
				Assert.Equal(1, left.Clicks);
				Assert.Equal(new[] { "enter RootElement", "enter RightBox", "leave RightBox", "enter LeftBox" }, control.ElementEvents);

				// What the box does not set comes from its parents, the control's colors last.
				var appearance = new AppearanceData();
				var requested = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.TextHAlign;
				left.ResolveAppearance(ref appearance, ref requested);
				Assert.Equal(Color.Red, appearance.BackColor);
				Assert.Equal(Color.Green, appearance.ForeColor);
				Assert.Equal(AppearancePropFlags.TextHAlign, requested);
			}
		}

		[Fact]
		public void MergeTakesOnlyRequestedPropertiesThatTheSourceHasSet()
		{
			var target = new AppearanceData { BackColor = Color.Yellow };
			var source = new AppearanceData { BackColor = Color.Red, ForeColor = Color.Blue };
			source.FontData.Bold = DefaultableBoolean.True;
			var requested = AppearancePropFlags.ForeColor | AppearancePropFlags.FontData | AppearancePropFlags.TextVAlign;

			AppearanceData.Merge(ref target, ref source, ref requested);

			Assert.Equal(Color.Yellow, target.BackColor);
			Assert.Equal(Color.Blue, target.ForeColor);
			Assert.Equal(DefaultableBoolean.True, target.FontData.Bold);
			Assert.False(target.HasPropertyBeenSet(AppearancePropFlags.FontName));
			Assert.Equal(AppearancePropFlags.TextVAlign | (AppearancePropFlags.FontData & ~AppearancePropFlags.FontBold), requested);
		}
	
		// A track bar's control element: the key table of 027's TrackBar, a value that actions change.
		class TrackBarElement : ControlUIElementBase
		{
			public int? Value = null;
			public readonly List<TrackBarAction> Performed = new List<TrackBarAction>();
			readonly TrackBarKeyActionMappings mappings = new TrackBarKeyActionMappings();
			public TrackBarElement(Control control) : base(control, null) { }
			protected override KeyActionMappingsBase KeyActionMappings { get { return this.mappings; } }
			protected override long CurrentState { get { return (long)(TrackBarState.Horizontal | (this.Value == null ? TrackBarState.NullValue : 0)); } }
			protected override bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
			{
				var action = (TrackBarAction)actionCode;
				this.Performed.Add(action);
				this.Value = action == TrackBarAction.Last ? 10 : action == TrackBarAction.First ? 0 : this.Value - 1;
				return true;
			}
		}

		[Fact]
		public void KeyDownRunsTheActionsMappedForTheStateOfTheKeyPress()
		{
			using (var control = new Control())
			{
				var element = new TrackBarElement(control);
				var e = new KeyEventArgs(Keys.Left);

				// With no value Left only jumps to the end: the step entry is for a state with a value.
				element.ProcessKeyDown(e);
				Assert.True(e.Handled);
				Assert.Equal(TrackBarAction.Last, Assert.Single(element.Performed));

				element.ProcessKeyDown(new KeyEventArgs(Keys.Left));
				Assert.Equal(9, element.Value);

				var withAlt = new KeyEventArgs(Keys.Left | Keys.Alt);
				element.ProcessKeyDown(withAlt);
				Assert.False(withAlt.Handled);
			}
		}

		// In flat mode (or printing) a 3D button is drawn flat and a Flat button stays flat, keeping its one-pixel border.
		[Fact]
		public void FlatModeDrawsButtonStylesFlatAndKeepsTheFlatBorder()
		{
			Assert.Equal(UIElementButtonStyle.Flat, DrawUtility.AdjustedButtonStyle(UIElementButtonStyle.Button, true));
			UIElementButtonStyle flat = DrawUtility.AdjustedButtonStyle(UIElementButtonStyle.Flat, true);
			Assert.Equal(UIElementButtonStyle.Flat, flat);
			Assert.Equal(1, DrawUtility.CalculateButtonBorderWidths(flat, UIElementButtonState.Normal).Left);
		}
	}
}
