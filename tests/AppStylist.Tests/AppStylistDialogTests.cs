using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.AppStyling.Runtime.Canvases;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.Win32;
using Xunit;

namespace AppStylist.Tests
{
	// The AppStylist's main window behind its licence check: the constructor refuses (the licence
	// error is closed once it is up) and the test runs the constructor's steps after the check.
	public class AppStylistDialogTests : IDisposable
	{
		public void Dispose()
		{
			StyleManager.Reset();
			Registry.CurrentUser.DeleteSubKeyTree(new AppStylistOptions().RootRegKeyName, false);
		}

		static object Call(object target, string name, params object[] args)
		{
			return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
				.First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);
		}

		static T Field<T>(AppStylistDialog dialog, string name)
		{
			return (T)typeof(AppStylistDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
		}

		// Clicks the given button of the first visible form of type T while the action runs.
		static void Answering<T>(Func<T, Button> button, Action action) where T : Form
		{
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (form != null)
					button(form).PerformClick();
			};
			timer.Start();
			try { action(); }
			finally { timer.Dispose(); }
		}

		static AppStylistDialog DialogBehindTheCheck()
		{
			AppStylistDialog dialog = null;
			Answering<LicenseError>(f => (Button)f.AcceptButton, () => dialog = new AppStylistDialog(new string[0]));
			Field<AppStylistOptions>(dialog, "options").Load();
			Call(dialog, "InitializeComponent");
			typeof(AppStylistDialog).GetField("commandLineArgs", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, new string[0]);
			Field<AppStylistSupport>(dialog, "appStylistSupport").AutoRefreshEnabled = true;
			Call(dialog, "LoadAppOptions");
			Call(dialog, "BuildTypeTable");
			Call(dialog, "ToggleCanvasTools", false);
			CanvasBase.CanvasOptions = Field<AppStylistOptions>(dialog, "options");
			return dialog;
		}

		// As the New Blank Style Library command does; the question whether new style sets use the
		// system's themes is answered No.
		static void NewLibrary(AppStylistDialog dialog)
		{
			Answering<UseThemesDialog>(f => f.btnNo, () => Call(dialog, "NewStyleLibrary"));
			Application.DoEvents();
		}

		static void Select(AppStylistDialog dialog, Form canvas)
		{
			Field<UltraTabbedMdiManager>(dialog, "ultraTabbedMdiManager1").TabFromForm(canvas).Activate();
			Application.DoEvents();
		}

		[Fact]
		public void ANewLibraryShowsEveryCanvasAndASelectedCanvasLoadsItsControlsAndOffersItsOptions()
		{
			using (AppStylistDialog dialog = DialogBehindTheCheck())
			{
				UltraToolbarsManager tools = Field<UltraToolbarsManager>(dialog, "ultraToolbarsManager1");
				Assert.False(tools.Tools["Canvas : Grid"].SharedProps.Enabled);
				dialog.Show();
				Call(dialog, "OnActivated", EventArgs.Empty);	// as a window manager activates it (Xvfb has none)
				Application.DoEvents();
				AppStylistSupport support = Field<AppStylistSupport>(dialog, "appStylistSupport");
				Assert.Same(Field<Panel>(dialog, "pnlRoleExplorer"), support.RoleExplorer.Parent);
				Assert.Equal(new[] { "HomeCanvas" }, dialog.MdiChildren.Where(f => f.Visible).Select(f => f.GetType().Name));

				NewLibrary(dialog);
				Assert.True(tools.Tools["Canvas : Grid"].SharedProps.Enabled);
				Assert.Equal(18, dialog.MdiChildren.Count(f => f.Visible));

				UltraDropDownButton options = Field<UltraDropDownButton>(dialog, "btnOptions");
				var offered = new System.Collections.Generic.List<string>();
				foreach (CanvasBase canvas in dialog.MdiChildren.Cast<CanvasBase>().Where(c => !(c is HomeCanvas)))
				{
					Select(dialog, canvas);
					Assert.Same(canvas, dialog.ActiveMdiChild);
					Assert.True(canvas.pnlMain.Controls.Count > 0, canvas.Name);
					Assert.Equal(canvas.OptionsControl != null, options.Visible);
					if (options.Visible)
						offered.Add(canvas.GetType().Name);
				}
				Assert.Equal(new[] { "CarouselCanvas", "DockManagerCanvas", "MessagesCanvas", "NavigationCanvas", "RibbonCanvas", "WinGridCanvas" }, offered.OrderBy(n => n));
			}
		}

		[Fact]
		public void ARoleChangedThroughTheSupportEngineRedrawsTheCanvasControlsThatUseIt()
		{
			using (AppStylistDialog dialog = DialogBehindTheCheck())
			{
				dialog.Show();
				Application.DoEvents();
				NewLibrary(dialog);
				PanelsCanvas canvas = dialog.MdiChildren.OfType<PanelsCanvas>().Single();
				Select(dialog, canvas);
				UltraButton button = canvas.pnlMain.Controls.OfType<UltraPanel>().Single().ClientArea.Controls.OfType<UltraButton>().First();

				AppStylistSupport support = Field<AppStylistSupport>(dialog, "appStylistSupport");
				support.SelectedObjectName = "Button";
				PropertyGrid grid = support.PropertyEditor.Grid;
				TypeDescriptor.GetProperties(grid.SelectedObject)["BackColor"].SetValue(grid.SelectedObject, Color.Olive);

				using (var bitmap = new Bitmap(button.Width, button.Height))
				{
					button.DrawToBitmap(bitmap, new Rectangle(Point.Empty, button.Size));
					Assert.Equal(Color.Olive.ToArgb(), bitmap.GetPixel(8, button.Height / 2).ToArgb());
				}
			}
		}
	}
}
