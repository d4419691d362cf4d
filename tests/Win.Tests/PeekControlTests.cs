using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Peek;
using Xunit;

namespace Win.Tests
{
	public class PeekControlTests
	{
		/// <summary>
		/// A peek owner around one control; it counts how many times the peek reports itself
		/// closed.
		/// </summary>
		class ItemOwner : IPeekOwner
		{
			public Control Item;
			public Control ContentControl = new Panel { Size = new Size(200, 100) };
			public PeekCaptionButtonsCollection Left = new PeekCaptionButtonsCollection();
			public PeekCaptionButtonsCollection Right = new PeekCaptionButtonsCollection();
			public PeekLocation Location = PeekLocation.AboveItem;
			public int Closed;
			public Control Owner => this.Item;
			public string Caption => "Inbox";
			public Control Content => this.ContentControl;
			public PeekCaptionButtonsCollection CaptionButtonsLeft => this.Left;
			public PeekCaptionButtonsCollection CaptionButtonsRight => this.Right;
			public Padding CaptionMargin => new Padding(4);
			public Padding ContentMargin => new Padding(4);
			public PeekLocation PreferredLocation => this.Location;
			/// <summary>
			/// The item's client area in screen coordinates, which the peek's placement is checked
			/// against.
			/// </summary>
			public Rectangle ExclusionRect => this.Item.RectangleToScreen(this.Item.ClientRectangle);
			public int AutoHideDelay => 0;
			public UIElementButtonStyle ButtonStyle => UIElementButtonStyle.Default;
			public event EventHandler UpdatePeek { add { } remove { } }
			public void OnPeekClosed() { this.Closed++; }
			public void ResolvePeekAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole uiRole) { }
			public void ResolvePeekCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole uiRole) { }
		}

		/// <summary>
		/// Control's protected WndProc, so a message reaches the control's own handling without a
		/// real pointer.
		/// </summary>
		static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

		static void Send(Control control, int msg, IntPtr wParam, Point point)
		{
			// The point goes into lParam with Y in the high word and X in the low word: (30, 12)
			// gives 0x000C001E. Masking X keeps a negative X out of the high word.
			wndProc.Invoke(control, new object[] { Message.Create(control.Handle, msg, wParam, (IntPtr)((point.Y << 16) | (point.X & 0xFFFF))) });
			// Lets anything the handler posted run before the next assert.
			Application.DoEvents();
		}

		[Fact]
		public void APeekDropsDownAboveItsItemWithCaptionAndContentAndClosesForItsOwner()
		{
			// The form starts 300 pixels down, leaving room above the item for the peek.
			using (var form = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 300, 400, 200) })
			using (var peek = new PeekControl())
			{
				var owner = new ItemOwner { Item = new Button { Bounds = new Rectangle(150, 60, 40, 20) } };
				var pin = new PeekCaptionEditorButton { Text = "Pin" };
				owner.Right.Add(pin);
				int clicks = 0;
				// The handler closes the peek itself, so OnPeekClosed must run exactly once, from
				// within the click.
				pin.Click += (sender, e) => { clicks++; Assert.Same(pin, e.Button); peek.HidePeek(); };
				form.Controls.Add(owner.Item);
				form.Show();
				Application.DoEvents();

				peek.ShowPeek(owner);
				Application.DoEvents();

				Rectangle item = owner.ExclusionRect;
				Form dropDown = peek.FindForm();
				Assert.IsType<DropDownManager.DropDownForm>(dropDown);
				Assert.Same(peek, DropDownManager.GetCurrentDropDownControl(owner.Item));
				// Above the item, centred on it; the content's size plus margins, a caption row and room for the tail.
				Assert.Equal(item.Top, dropDown.Bounds.Bottom);
				// Centring uses integer division, so an odd difference in widths rounds toward
				// zero.
				Assert.Equal(item.X + (item.Width - dropDown.Width) / 2, dropDown.Left);
				// With caption height h: 100 of content, 4 + 4 of content margin, 4 + 4 of caption
				// margin and two tail sizes of 11, giving 138 + h.
				Assert.Equal(owner.ContentControl.Height + 8 + 8 + 2 * 11 + peek.CaptionRect.Height, peek.Height);

				// The caption text is laid out in the caption rect above the content, which is hosted in the content rect.
				peek.Refresh();
				UIElement main = ((IUltraControlElement)peek).MainUIElement;
				// Builds the element tree after the paint, so the caption and button elements can
				// be found.
				main.VerifyChildElements(false);
				var caption = main.ChildElements.OfType<FormattedLinkEmbeddableUIElement>().Single();
				Assert.True(peek.CaptionRect.Contains(caption.Rect));
				Assert.Equal("Inbox", caption.Owner.GetValue(caption.OwnerContext));
				Assert.Same(peek.ContentPanel, owner.ContentControl.Parent);
				Assert.True(peek.ContentRect.Top >= peek.CaptionRect.Bottom);
				Assert.Equal(peek.ContentRect, peek.ContentPanel.Bounds);

				// The caption button sits at the caption's right; a click on it raises its Click, whose handler closes the peek.
				var button = main.ChildElements.OfType<PeekCaptionButtonUIElement>().Single();
				Assert.Equal(peek.CaptionRect.Right, button.Rect.Right);
				Assert.True(caption.Rect.Right <= button.Rect.Left);
				Point at = new Point(button.Rect.X + button.Rect.Width / 2, button.Rect.Y + button.Rect.Height / 2);
				// WM_LBUTTONDOWN with MK_LBUTTON, then WM_LBUTTONUP, both at the button's centre.
				Send(peek, 0x0201, (IntPtr)1, at);
				Send(peek, 0x0202, IntPtr.Zero, at);
				Assert.Equal(1, clicks);
				Assert.Equal(1, owner.Closed);
				Assert.False(DropDownManager.IsDropDownControl(peek));
			}
		}

		[Fact]
		public void APeekAskedBelowAnItemWithNoRoomBelowOpensAboveItWithItsTailDown()
		{
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			// The form ends 20 pixels above the bottom of the working area, too little room for a
			// peek below the item.
			using (var form = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, area.Bottom - 120, 400, 100) })
			using (var peek = new PeekControl())
			{
				var owner = new ItemOwner { Item = new Button { Bounds = new Rectangle(150, 20, 40, 20) }, Location = PeekLocation.BelowItem };
				form.Controls.Add(owner.Item);
				form.Show();
				Application.DoEvents();

				peek.ShowPeek(owner);
				Application.DoEvents();

				Rectangle item = owner.ExclusionRect;
				Assert.Equal(item.Top, peek.FindForm().Bounds.Bottom);
				// The outline's tail points down at the item, below the body (which ends one tail size above the bottom).
				Assert.True(peek.RenderPath.GetBounds().Bottom > peek.Height - 11);
				// Closed here, while the form and the peek still exist.
				peek.HidePeek();
			}
		}
	}
}
