using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Win.Tests;
using Xunit;

namespace AppStylist.Tests
{
	// A style set added to an open library through the style set drop-down's last entry.
	public class AddStyleSetTests : IDisposable
	{
		// The engine with its messages kept by the test; the name is asked in its own dialog.
		class MessageKeepingSupport : AppStylistSupport
		{
			public List<string> Messages = new List<string>();

			protected override DialogResult ShowMessage(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
			{
				Messages.Add(text);
				return DialogResult.OK;
			}
		}

		readonly Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(20, 20), Size = new Size(300, 200) };
		readonly MessageKeepingSupport support = new MessageKeepingSupport();

		public void Dispose()
		{
			form.Dispose();
			support.Dispose();
			StyleManager.Reset();
		}

		// Opens the drop-down, clicks its last entry and answers the name dialog with the name.
		void AddThroughTheDropDown(string name)
		{
			string asked = null;
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "New style set");
				if (dialog == null)
					return;
				timer.Stop();
				TextBox box = dialog.Controls.OfType<TextBox>().Single();
				asked = box.Text;
				box.Text = name;
				((Button)dialog.AcceptButton).PerformClick();
			};
			timer.Start();

			var dropDown = support.StyleSetListDropDown;
			RealInput.Click(dropDown, new Point(10, dropDown.Height / 2));
			Assert.True(dropDown.DroppedDown);
			int last = dropDown.Items.Count - 1;
			Assert.Equal("New Style Set...", dropDown.GetItemText(dropDown.Items[last]));
			RealInput.Click(dropDown, new Point(10, dropDown.Height + last * dropDown.ItemHeight + dropDown.ItemHeight / 2 + 1));
			RealInput.Pump(200);
			timer.Dispose();
			Assert.NotNull(asked);
		}

		[Fact]
		public void TheDropDownsLastEntryAddsANamedStyleSetSelectedAndAnnouncedAndRefusesATakenName()
		{
			var created = new List<string>();
			support.NewStyleSetCreated += (s, e) =>
			{
				created.Add(e.StyleSetName);
				e.UseThemes = false;
			};
			support.NewStyleLibrary();
			form.Controls.Add(support.StyleSetListDropDown);
			support.StyleSetListDropDown.Dock = DockStyle.Top;
			form.Show();
			RealInput.Pump(200);

			AddThroughTheDropDown("Office");
			Assert.Equal(new[] { "Default", "Office" }, support.StyleLibrary.StyleSets.Select(set => set.Name).ToArray());
			Assert.Equal(new[] { "Default", "Office" }, created);
			Assert.Equal(DefaultableBoolean.False, support.StyleLibrary.GetStyleSet("Office").UseOsThemes);
			Assert.Equal("Office", support.SelectedStyleSetName);
			Assert.Equal(new[] { "Default", "Office", "New Style Set..." }, support.StyleSetListDropDown.Items.Cast<object>().Select(support.StyleSetListDropDown.GetItemText).ToArray());
			Assert.Equal("Office", support.StyleSetListDropDown.SelectedItem);
			Assert.True(support.IsDirty);

			// A name the library has already (in any case) adds nothing and says so.
			AddThroughTheDropDown("office");
			Assert.Equal(2, support.StyleLibrary.StyleSets.Count);
			Assert.Equal(new[] { "Default", "Office" }, created);
			Assert.Single(support.Messages);
			Assert.Contains("\"office\"", support.Messages[0]);
			Assert.Equal("Office", support.SelectedStyleSetName);
			Assert.Equal("Office", support.StyleSetListDropDown.SelectedItem);
		}
	}
}
