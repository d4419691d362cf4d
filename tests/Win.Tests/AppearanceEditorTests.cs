using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win;
using Xunit;

namespace Win.Tests
{
	public class AppearanceEditorTests
	{
		// The designer host's part: the property grid's context and its drop-down service, where the user
		// picks the item of the given text and presses Return.
		class Host : ITypeDescriptorContext, IWindowsFormsEditorService
		{
			public string Pick;
			public bool Closed;

			public IContainer Container { get { return null; } }
			public object Instance { get { return this; } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
			public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }

			public void DropDownControl(Control control)
			{
				var list = (ListBox)control;
				list.SelectedIndex = list.FindStringExact(this.Pick);
				// OnKeyDown is protected, so it is called by reflection. A Return press on the
				// list is what makes the editor take the selected item.
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new KeyEventArgs(Keys.Return) });
			}

			public void CloseDropDown() { this.Closed = true; }
			public DialogResult ShowDialog(Form dialog) { return DialogResult.None; }
		}

		[Fact]
		public void AppearanceEditorOffersTheCollectionsAppearancesAndReturnsThePickedOne()
		{
			var appearances = new AppearancesCollection(null);
			AppearanceBase red = appearances.Add("Red");
			AppearanceBase blue = appearances.Add("Blue");
			appearances.Add("Green");
			var holder = new AppearanceHolder { Collection = appearances };
			holder.Appearance = red;

			// FindStringExact matches the list's item text. So Pick must be the appearance's
			// ToString text, or nothing gets selected.
			var host = new Host { Pick = blue.ToString() };
			object picked = new AppearanceUITypeEditor().EditValue(host, host, holder.Appearance);
			Assert.Same(blue, picked);
			// Picking an item must also close the drop-down through the service.
			Assert.True(host.Closed);
		}
	}
}
