#region Using directives

#endregion 			// Using directives

using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Infragistics.Win;

namespace Infragistics.Win
{
    #region AppearanceUITypeEditor

    #region Doc

    /// <summary>
    /// An editor class that provides an interface for editing AppearanceBase
    /// derived types and its resultant UI.
    /// </summary>
	#endregion Doc

    public class AppearanceUITypeEditor : System.Drawing.Design.UITypeEditor
    {
		/// <summary>
		/// Held in a field so the list box Click handler can close the drop-down; it is replaced on
		/// every EditValue call.
		/// </summary>
		private IWindowsFormsEditorService		editorService		= null;
		
		/// <summary>
		/// Indicates the editor style.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) 
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Shows the editor UI.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// get the edit service
			if (context != null && context.Instance != null &&  provider != null)
			{
				editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));				
				if (editorService != null && value != null && value is AppearanceBase)
				{
					AppearanceBase appearance = (AppearanceBase)value;
					// With no holder or an empty collection there is nothing to pick from, so the
					// current value comes back unchanged.
					if (appearance.Holder == null || appearance.Holder.Collection == null || appearance.Holder.Collection.Count == 0)
						return value;

					// get our listbox
					DropDownListBox listBox = CreateListBox(appearance);
					// adjust its height.
					if (listBox.PreferredHeight < listBox.Height)
						listBox.Height = listBox.PreferredHeight;

					// show the UI
					editorService.DropDownControl(listBox);
					// Only an explicit click or Return commits the choice; closing the drop-down
					// any other way keeps the original value.
					if (listBox.SelectedItem != null && listBox.WasItemClicked)
						value = listBox.SelectedItem;
				}
			}
			return value;
		}

		private DropDownListBox CreateListBox(AppearanceBase appearance)
		{
			// populate the appearance object in our custom user control.
			DropDownListBox listBox = null;
			object[] appearances = GetAppearances(appearance);
			listBox = new DropDownListBox(appearances, appearance);
			listBox.Click += new EventHandler(HandleUIClick);
			return listBox;
		}

		/// <summary>
		/// Throws when the appearance or its holder is null; a null collection yields an empty
		/// array instead.
		/// </summary>
		private object[] GetAppearances(AppearanceBase appearance)
		{
			if (appearance == null || appearance.Holder == null)
				throw new ArgumentNullException("Appearance");

			AppearancesCollection	Appearances	= appearance.Holder.Collection;
			if ( null == Appearances)
				return new object[0];

			// easier to collate the list l8r with an array list
			ArrayList	itler = new ArrayList(Appearances.Count);
			Appearance	appear;
			AppearanceEnumerator		iter = Appearances.GetEnumerator();
			while (iter.MoveNext())
			{   
				appear = (Appearance)iter.Current;
				itler.Add(appear);
			}
			// The result is typed object[] because that is what the list box constructor takes.
			return (object[])itler.ToArray(typeof(object));
		}	

		#region Event Handling

		private void HandleUIClick(object sender, EventArgs e)
		{
			// close the dropdown
			if (editorService != null)
				editorService.CloseDropDown();
		}

		#endregion // Event Handling
	}

#endregion // Appearance UITypeEditor

	#region DropDownListBox UserControl

	// A copy: 004's DropDownListBox (Infragistics.Win, the same class) builds (PLAN.md), so this one is compiled only
	// with DROPDOWNLISTBOX_027_COPY defined.
#if DROPDOWNLISTBOX_027_COPY

	/// <summary>
	/// Hidden from the toolbox because it is only built by AppearanceUITypeEditor.
	/// </summary>
	[ToolboxItem(false)]
	public class DropDownListBox : System.Windows.Forms.ListBox
	{
		private bool						wasItemClicked		= false;
		/// <summary>
		/// WasItemClicked
		/// </summary>
		public bool WasItemClicked
		{
			get { return wasItemClicked; }
		}

		private bool ignoreClick = false;

		/// <summary>
		/// CTor
		/// </summary>
		public DropDownListBox(object[] items, object defaultItem)
		{
			BorderStyle		= System.Windows.Forms.BorderStyle.None;
			this.Visible	= true;
			// Sorted is set before population, so item order follows the list box's sort and not
			// the collection's order.
			this.Sorted		= true;
			PopulateListBox(items, defaultItem);
		}

		/// <summary>
		/// PopulateListBox
		/// </summary>
		private void PopulateListBox(object[] items, object defaultItem)
		{
			if (items == null)
				return;

			// Selecting the default item below can raise Click, and that must not count as a user
			// choice.
			ignoreClick = true;

			// populate the listbox with appearances
			foreach (object item in items)
			{
				// add them to our listbox display
				Items.Add(item);
			}

			// set the default
			if (defaultItem != null)
				this.SelectedIndex = Items.IndexOf(defaultItem);

			// Left true only while populating; after this, every click marks an item as chosen.
			ignoreClick = false;
		}
	
		/// <summary>
		/// IsInputKey
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// Return is claimed as an input key so it reaches OnKeyDown and does not go to the
			// drop-down host.
			if (keyData == Keys.Return)
				return true;
			else
				return base.IsInputKey (keyData);
		}

		/// <summary>
		/// OnKeyDown
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Set before OnClick so the editor sees a committed choice even if ignoreClick
				// were true.
				wasItemClicked = true;

				this.OnClick(EventArgs.Empty);
			}
			else
				base.OnKeyDown (e);
		}

		/// <summary>
		/// OnClick
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e)
		{
			if (!ignoreClick)
				wasItemClicked = true;

			base.OnClick(e);
		}
	}
#endif
	#endregion // DropDownListBox UserControl
}
