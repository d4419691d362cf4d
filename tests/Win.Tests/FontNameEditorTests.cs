using System;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

namespace Win.Tests
{
	public class FontNameEditorTests
	{
		// A control that shows a font name through a FontNameEditor, as a toolbar's font box does.
		class FontHost : UltraControlBase
		{
			public readonly FontNameEditor Editor;
			public readonly HostOwner Owner;
			public object Value;
			public HostElement Root;

			public FontHost()
			{
				this.Owner = new HostOwner(this);
				this.Editor = new FontNameEditor(this.Owner);
				// The editor's value is copied back to Value on every change, and the owner reads
				// Value, so a picked font becomes the shown value.
				this.Editor.ValueChanged += (s, e) => this.Value = this.Editor.Value;
			}

			protected override ControlUIElementBase ControlUIElement
			{
				// Built once on first use and kept in Root, which the owner reads.
				get { return this.Root ?? (this.Root = new HostElement(this)); }
			}
		}

		class HostElement : ControlUIElementBase
		{
			public EmbeddableUIElementBase EditorElement;

			public HostElement(FontHost host) : base(host, host) { }

			protected override void PositionChildElements()
			{
				var host = (FontHost)this.Control;
				// The children are rebuilt on each pass, with the last editor element handed back
				// in.
				this.ChildElements.Clear();
				this.EditorElement = host.Editor.GetEmbeddableElement(this, host.Owner, null, this.EditorElement);
				this.EditorElement.Rect = this.RectInsideBorders;
				this.ChildElements.Add(this.EditorElement);
			}
		}

		class HostOwner : EmbeddableEditorOwnerBase
		{
			readonly FontHost host;
			public HostOwner(FontHost host) { this.host = host; }
			public override object GetValue(object ownerContext) { return this.host.Value; }
			public override Control GetControl(object ownerContext) { return this.host; }
			/// <summary>
			/// Reads Root directly, so it needs ControlUIElement to have been built first.
			/// </summary>
			public override EmbeddableUIElementBase GetEditorElement(object ownerContext) { return this.host.Root.EditorElement; }
		}

		static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

		static void Click(Control control, Point point)
		{
			// Y goes in the high 16 bits and X in the low 16. With the point (174, 11) the result
			// is 0x000B00AE.
			IntPtr lParam = (IntPtr)((point.Y << 16) | (point.X & 0xFFFF));
			foreach (int msg in new[] { 0x0200, 0x0201, 0x0202 })
				wndProc.Invoke(control, new object[] { Message.Create(control.Handle, msg, msg == 0x0201 ? (IntPtr)1 : IntPtr.Zero, lParam) });
			Application.DoEvents();
		}

		[Fact]
		public void DropDownListsTheInstalledFontsAndAClickedOneIsTheValue()
		{
			// Sorted by name, the order the assertion below expects the list in. At least two
			// names are needed so the second row can be clicked.
			string[] installed = new InstalledFontCollection().Families.Select(f => f.Name).OrderBy(n => n).ToArray();
			Assert.True(installed.Length >= 2);
			using (var form = new Form())
			{
				var host = new FontHost { Bounds = new Rectangle(10, 10, 180, 22), Value = installed[0] };
				form.Controls.Add(host);
				form.Show();
				Application.DoEvents();

				// A click six pixels in from the right edge at mid-height must drop the list down.
				Click(host, new Point(host.Width - 6, host.Height / 2));
				Assert.True(host.Editor.IsDroppedDown);
				Assert.Equal(installed, host.Editor.InternalValueList.ValueListItems.Cast<ValueListItem>().Select(i => i.DisplayText).ToArray());

				// The rows are drawn in their own fonts through the editor's DrawValueListItem handler.
				Control list = DropDownManager.GetCurrentDropDownControl(host);
				list.Refresh();
				int rowHeight = host.Editor.InternalValueList.ItemHeight;
				Assert.True(rowHeight > 0);

				// This is the middle of the second row below a one-pixel top offset. With
				// rowHeight 16 it is y = 25, so installed[1] is picked.
				Click(list, new Point(30, 1 + rowHeight + rowHeight / 2));
				Assert.False(host.Editor.IsDroppedDown);
				Assert.Equal(installed[1], host.Editor.CurrentEditText);
				Assert.Equal(installed[1], host.Value);

				// The font picked comes back first in the list (the most recently used), then all fonts.
				Click(host, new Point(host.Width - 6, host.Height / 2));
				Assert.True(host.Editor.IsDroppedDown);
				list = DropDownManager.GetCurrentDropDownControl(host);
				var rows = (ValueListDropDownUIElement)((IUltraControlElement)list).MainUIElement;
				rows.VerifyChildElements(true);
				ValueListItemUIElement first = (ValueListItemUIElement)rows.GetDescendant(typeof(ValueListItemUIElement));
				Assert.Equal(installed[1], first.ValueListItem.DisplayText);
				host.Editor.CloseUp();
			}
		}
	}
}
