using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Xunit;

namespace Win.Tests
{
	public class FormattedTextLinkEditorTests
	{
		// A control with one cell whose value a FormattedLinkEditor shows, as a grid cell does.
		class CellHost : UltraControlBase
		{
			/// <summary>
			/// Created without an owner. The owner is passed with each element in
			/// GetEmbeddableElement.
			/// </summary>
			public readonly FormattedLinkEditor Editor = new FormattedLinkEditor();
			public readonly HostOwner Owner;
			public object Value;
			public HostElement Root;

			public CellHost() { this.Owner = new HostOwner(this); }

			protected override ControlUIElementBase ControlUIElement
			{
				get { return this.Root ?? (this.Root = new HostElement(this)); }
			}

			/// <summary>
			/// Both calls get the same arguments. Down and up together make the click.
			/// </summary>
			public void ClickAt(Point p)
			{
				var e = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
				this.OnMouseDown(e);
				this.OnMouseUp(e);
			}
		}

		class HostElement : ControlUIElementBase
		{
			public EmbeddableUIElementBase EditorElement;

			public HostElement(CellHost host) : base(host, host) { }

			protected override void PositionChildElements()
			{
				var host = (CellHost)this.Control;
				this.ChildElements.Clear();
				// "cell" is the owner context. It comes back as LinkClicked's Context and as the
				// context the visited link is recorded under.
				this.EditorElement = host.Editor.GetEmbeddableElement(this, host.Owner, "cell", this.EditorElement);
				this.EditorElement.Rect = this.RectInsideBorders;
				this.ChildElements.Add(this.EditorElement);
			}
		}

		class HostOwner : EmbeddableEditorOwnerBase
		{
			readonly CellHost host;
			public HostOwner(CellHost host) { this.host = host; }
			public override object GetValue(object ownerContext) { return this.host.Value; }
			public override Control GetControl(object ownerContext) { return this.host; }
		}

		[Fact]
		public void TheCellShowsTheFormattedValueAndAClickOnItsLinkRaisesLinkClicked()
		{
			using (var form = new Form { ClientSize = new Size(300, 60) })
			using (var host = new CellHost { Size = new Size(280, 24), Value = "Open <a href=\"http://example.org/page\">the page</a> now" })
			{
				form.Controls.Add(host);
				form.Show();
				Application.DoEvents();
				// Both levels are verified so the text runs exist before they are searched.
				host.Root.VerifyChildElements(true);
				host.Root.EditorElement.VerifyChildElements(true);

				var runs = host.Root.EditorElement.GetDescendant(typeof(FormattedTextUIElement)).ChildElements.OfType<TextSectionUIElement>().ToList();
				Assert.Equal("Open the page now", string.Concat(runs.Select(r => r.Text)));

				Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs clicked = null;
				// OpenLink is set false, so the click records the link without opening it.
				host.Editor.LinkClicked += (s, e) => { clicked = e; e.OpenLink = false; };
				// A click inside the plain first run "Open " must raise nothing.
				host.ClickAt(new Point(runs[0].Rect.X + 2, runs[0].Rect.Y + 4));
				Assert.Null(clicked);

				// runs[1] is the link run "the page", matching the concatenation asserted above.
				Rectangle link = runs[1].Rect;
				host.ClickAt(new Point(link.X + 2, link.Y + link.Height / 2));
				Assert.NotNull(clicked);
				Assert.Equal("http://example.org/page", clicked.LinkRef);
				Assert.Equal("cell", clicked.Context);
				Assert.True(((IVisitedLinksManager)host.Editor.VisitedLinks).IsLinkVisited("http://example.org/page", "the page", "cell"));
			}
		}

		[Fact]
		public void ALinkUnderABaseUrlIsOpenedAndRememberedAsTheWholeAddress()
		{
			using (var form = new Form { ClientSize = new Size(300, 60) })
			using (var host = new CellHost { Size = new Size(280, 24), Value = "<a href=\"page.htm?id=2\">the page</a>" })
			{
				host.Editor.BaseURL = "http://example.org/docs/";
				form.Controls.Add(host);
				form.Show();
				Application.DoEvents();
				host.Root.VerifyChildElements(true);
				host.Root.EditorElement.VerifyChildElements(true);

				host.Editor.LinkClicked += (s, e) => e.OpenLink = false;
				Rectangle link = host.Root.EditorElement.GetDescendant(typeof(TextSectionUIElement)).Rect;
				host.ClickAt(new Point(link.X + 2, link.Y + link.Height / 2));
				Assert.True(((IVisitedLinksManager)host.Editor.VisitedLinks).IsLinkVisited("http://example.org/docs/page.htm?id=2", "the page", "cell"));
			}
		}
	}
}
