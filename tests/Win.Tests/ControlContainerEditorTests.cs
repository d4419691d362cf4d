using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Win.Tests
{
	public class ControlContainerEditorTests
	{
		// A control with one cell whose value a ControlContainerEditor shows, as a grid cell does.
		class CellHost : UltraControlBase
		{
			public readonly ControlContainerEditor Editor;
			public readonly HostOwner Owner;
			public object Value;
			public HostElement Root;

			/// <summary>
			/// Root stays null until ControlUIElement is first read. HostOwner.GetEditorElement
			/// relies on that read having happened.
			/// </summary>
			public CellHost(ControlContainerEditor editor)
			{
				this.Owner = new HostOwner(this);
				this.Editor = editor;
			}

			protected override ControlUIElementBase ControlUIElement
			{
				// Created once and kept, so the owner and the editor both see the same element.
				get { return this.Root ?? (this.Root = new HostElement(this)); }
			}
		}

		class HostElement : ControlUIElementBase
		{
			public EmbeddableUIElementBase EditorElement;

			public HostElement(CellHost host) : base(host, host) { }

			protected override void PositionChildElements()
			{
				var host = (CellHost)this.Control;
				// The children are cleared, but the previous editor element is passed back to
				// GetEmbeddableElement so it can be reused.
				this.ChildElements.Clear();
				this.EditorElement = host.Editor.GetEmbeddableElement(this, host.Owner, "cell", this.EditorElement);
				this.EditorElement.Rect = this.RectInsideBorders;
				this.ChildElements.Add(this.EditorElement);
			}
		}

		class HostOwner : EmbeddableEditorOwnerBase
		{
			readonly CellHost host;
			public HostOwner(CellHost host) { this.host = host; }
			/// <summary>
			/// Every owner context maps to the one value the host holds.
			/// </summary>
			public override object GetValue(object ownerContext) { return this.host.Value; }
			public override Control GetControl(object ownerContext) { return this.host; }
			public override EmbeddableUIElementBase GetEditorElement(object ownerContext) { return this.host.Root.EditorElement; }
		}

		[Fact]
		public void TheCellShowsTheRenderingControlsPictureOfItsValueAndEditsInTheEditingControl()
		{
			// Red text on a red background makes the centre pixel red whatever text is drawn.
			var rendering = new Label { BackColor = Color.Red, ForeColor = Color.Red };
			var editing = new TextBox();
			// The editor as a form's designer code sets it up: on the UltraControlContainerEditor component.
			var component = new UltraControlContainerEditor { RenderingControl = rendering, EditingControl = editing, ApplyOwnerAppearanceToRenderingControl = false };
			var editor = (ControlContainerEditor)((IProvidesEmbeddableEditor)component).Editor;

			using (var form = new Form())
			{
				var host = new CellHost(editor) { Bounds = new Rectangle(10, 10, 120, 24), Value = "Seven" };
				form.Controls.Add(host);
				form.Show();
				Application.DoEvents();

				// Out of edit mode the cell draws the rendering control showing the owner's value.
				using (var bitmap = new Bitmap(host.Width, host.Height))
				{
					host.DrawToBitmap(bitmap, new Rectangle(Point.Empty, host.Size));
					Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(host.Width / 2, host.Height / 2).ToArgb());
				}
				Assert.Equal("Seven", rendering.Text);
				Assert.False(editing.Visible);

				// In edit mode the editing control lies over the cell with the owner's value; its changes are the editor's value.
				int changes = 0;
				editor.ValueChanged += (s, e) => changes++;
				Assert.True(editor.EnterEditMode(host.Root.EditorElement));
				Assert.True(editing.Visible);
				// The editing control sits inside a container whose parent is the host, and that
				// container covers the editor element's rect.
				Assert.Same(host, editing.Parent.Parent);
				Assert.Equal(host.Root.EditorElement.Rect, editing.Parent.Bounds);
				Assert.Equal("Seven", editing.Text);

				editing.Text = "Eight";
				Assert.Equal("Eight", editor.Value);
				Assert.True(changes > 0);

				Assert.True(editor.ExitEditMode(false, true));
				Assert.False(editor.IsInEditMode);
			}
		}

		// An Escape pressed in the editing control raises the editor's KeyDown once.
		[Fact]
		public void EscapeInTheEditingControlRaisesTheEditorsKeyDownOnce()
		{
			var editing = new TextBox();
			var component = new UltraControlContainerEditor { RenderingControl = new Label(), EditingControl = editing };
			var editor = (ControlContainerEditor)((IProvidesEmbeddableEditor)component).Editor;

			using (var form = new Form())
			{
				var host = new CellHost(editor) { Bounds = new Rectangle(10, 10, 120, 24), Value = "Seven" };
				form.Controls.Add(host);
				form.Show();
				Application.DoEvents();
				Assert.True(editor.EnterEditMode(host.Root.EditorElement));

				int escapes = 0;
				editor.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) escapes++; };
				// Calls ProcessDialogKey directly, as Escape would reach the text box.
				typeof(Control).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(editing, new object[] { Keys.Escape });
				// Exactly one KeyDown, so the same key is not reported twice.
				Assert.Equal(1, escapes);
			}
		}
	}
}
