using System;
using System.Drawing;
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
		public void NavigationOptionsChangeTheCanvasExplorerBarAndListView()
		{
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			Cursor.Position = new Point(screen.Right - 1, screen.Bottom - 1);
			var options = new AppStylistOptions();
			options.Load();
			CanvasBase.CanvasOptions = options;
			try {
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
				Console.WriteLine(bar.Bounds + " " + list.Bounds + " " + tree.Bounds + " " + bar.Visible + " " + list.Items.Count + " " + tree.Nodes.Count + " " + bar.Style + " " + list.View);

				Find<UltraOptionSet>(navOptions, "optExplorerBar").CheckedIndex = 2;
				Find<UltraOptionSet>(navOptions, "optListView").CheckedIndex = 4;
				Application.DoEvents();
				Assert.Equal(UltraExplorerBarStyle.OutlookNavigationPane, bar.Style);
				Assert.Equal(UltraListViewStyle.Tiles, list.View);
			}
			} catch (Exception e) { Console.WriteLine(e); throw; }
		}
	}
}
