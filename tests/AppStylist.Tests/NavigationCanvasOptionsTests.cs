using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime.Canvases;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace AppStylist.Tests
{
	// The navigation canvas opened as the dialog opens it, and its options control driving it.
	public class NavigationCanvasOptionsTests
	{
		/// <summary>
		/// A non-null name must also match Control.Name; null matches any control of the type.
		/// </summary>
		static T Find<T>(Control parent, string name = null) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T && (name == null || c.Name == name))
					return (T)c;
				T inner = Find<T>(c, name);
				if (inner != null)
					return inner;
			}
			return null;
		}

		[Fact]
		public void NavigationOptionsChangeTheCanvasExplorerBarStyleAndListViewView()
		{
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			Cursor.Position = new Point(screen.Right - 1, screen.Bottom - 1);
			var options = new AppStylistOptions();
			options.Load();
			// The canvas reads the static options. Sharing the loaded set lets the choice be seen
			// in it afterwards.
			CanvasBase.CanvasOptions = options;
			using (var canvas = new NavigationCanvas())
			{
				canvas.CanLoadUserControlsOverride = true;
				canvas.Show();
				Assert.True(canvas.LoadUserControls());
				Application.DoEvents();
				var navOptions = (NavigationOptionsUC)canvas.OptionsControl;
				UltraExplorerBar bar = Find<UltraExplorerBar>(canvas);
				UltraListView list = Find<UltraListView>(canvas);
				UltraTree tree = Find<UltraTree>(canvas);
				// The sample content: the explorer bar's groups, the numbered list items, the tree's named nodes.
				Assert.Equal(new[] { "Mail", "Calendar", "Contacts" }, bar.Groups.Cast<UltraExplorerBarGroup>().Select(g => g.Text));
				Assert.Equal("Item 14", list.Items[14].Text);
				Assert.Equal(new[] { "Agents", "Managers", "Service Representatives" }, tree.Nodes.Cast<UltraTreeNode>().Select(n => n.Text));
				Assert.True(bar.Visible && bar.Width > 0 && list.Left > bar.Right - 1);

				UltraOptionSet optExplorerBar = Find<UltraOptionSet>(navOptions, "optExplorerBar");
				Assert.All(optExplorerBar.Items.Cast<ValueListItem>(), i => Assert.NotEmpty(i.DisplayText));
				// Index 2 is OutlookNavigationPane and index 4 is Tiles, so this depends on the
				// item order in each option set.
				optExplorerBar.CheckedIndex = 2;
				Find<UltraOptionSet>(navOptions, "optListView").CheckedIndex = 4;
				Application.DoEvents();
				Assert.Equal(UltraExplorerBarStyle.OutlookNavigationPane, bar.Style);
				Assert.Equal(UltraListViewStyle.Tiles, list.View);
				// The choice is also written to the options.
				Assert.Equal(UltraExplorerBarStyle.OutlookNavigationPane, options.ExplorerBarStyle);
			}
		}
	}
}
