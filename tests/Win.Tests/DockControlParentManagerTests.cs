using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace Win.Tests
{
	public class DockControlParentManagerTests
	{
		[Fact]
		public void ReparentingAnAncestorRehooksTheChainToTheNewParents()
		{
			Control oldTop = new Control(), newTop = new Control(), panel = new Control(), root = new Control();
			panel.Controls.Add(root);
			oldTop.Controls.Add(panel);

			ControlParentManager manager = new ControlParentManager(root);
			List<Control> changed = new List<Control>(), visible = new List<Control>();
			manager.ParentChainChanged += (s, e) => changed.Add(e.Control);
			manager.ParentChainVisibleChanged += (s, e) => visible.Add(e.Control);

			// moving the panel takes it out of the old parent, then into the new one
			newTop.Controls.Add(panel);
			Assert.NotEmpty(changed);
			Assert.All(changed, c => Assert.Same(panel, c));

			// the old top is no longer watched, the new one is
			oldTop.Visible = false;
			newTop.Visible = false;
			Assert.Contains(newTop, visible);
			Assert.DoesNotContain(oldTop, visible);

			int count = visible.Count;
			manager.Clear();
			newTop.Visible = true;
			Assert.Equal(count, visible.Count);
		}
	}
}
