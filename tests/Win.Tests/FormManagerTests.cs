using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinForm;
using Xunit;

namespace Win.Tests
{
	public class FormManagerTests
	{
		static UltraFormDockArea DockArea(UltraFormManager manager, DockedPosition position)
		{
			// As the version utility's PrimaryForm designer code sets its four dock areas up.
			var area = new UltraFormDockArea();
			area.AccessibleRole = AccessibleRole.Grouping;
			area.BackColor = Color.White;
			area.DockedPosition = position;
			area.ForeColor = SystemColors.ControlText;
			area.FormManager = manager;
			area.InitialResizeAreaExtent = 8;
			// The name ends with the side, for example "_Form_UltraFormManager_Dock_Area_Left".
			area.Name = "_Form_UltraFormManager_Dock_Area_" + position;
			return area;
		}

		[Fact]
		public void FormWithManagerAndDockAreasOpensAndCloses()
		{
			// The manager is added to components, so it is disposed when this using ends, after
			// the form.
			using (var components = new Container())
			using (var form = new Form())
			{
				var manager = new UltraFormManager(components);
				var areas = new[] { DockedPosition.Left, DockedPosition.Right, DockedPosition.Top, DockedPosition.Bottom }
					.Select(p => DockArea(manager, p)).ToArray();
				((ISupportInitialize)manager).BeginInit();
				form.SuspendLayout();
				manager.Form = form;
				manager.FormStyleSettings.CaptionAreaActiveAppearance = new Infragistics.Win.Appearance { BackColor = Color.FromArgb(52, 52, 52), ForeColor = Color.White };
				manager.FormStyleSettings.CaptionAreaAppearance = new Infragistics.Win.Appearance { BackColor = Color.FromArgb(52, 52, 52), ForeColor = Color.White };
				manager.FormStyleSettings.CaptionButtonsAppearances.CloseButtonAppearances.Appearance = new Infragistics.Win.Appearance { BackColor = Color.FromArgb(52, 52, 52) };
				manager.FormStyleSettings.FormBorderAppearance = new Infragistics.Win.Appearance { BackColor = Color.White, BorderColor = Color.Black };
				manager.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedFixed;
				manager.UseFlatMode = DefaultableBoolean.True;
				manager.UseOsThemes = DefaultableBoolean.False;
				form.Controls.AddRange(areas);
				form.Text = "Upgrade";
				form.FormBorderStyle = FormBorderStyle.FixedSingle;
				form.ClientSize = new Size(400, 300);
				// ResumeLayout(false) skips an immediate layout. Layout happens when the form is
				// shown.
				form.ResumeLayout(false);
				((ISupportInitialize)manager).EndInit();

				bool closed = false;
				// Set only by FormClosed and checked after Close and a DoEvents.
				form.FormClosed += (s, e) => closed = true;
				form.Show();
				Application.DoEvents();
				Assert.True(form.Visible);

				// Each area docks to its side of the form.
				Assert.Equal(new[] { DockStyle.Left, DockStyle.Right, DockStyle.Top, DockStyle.Bottom }, areas.Select(a => a.Dock).ToArray());
				Assert.All(areas, a => Assert.Same(manager, a.FormManager));

				form.Close();
				Application.DoEvents();
				Assert.True(closed);
			}
		}
	}
}
