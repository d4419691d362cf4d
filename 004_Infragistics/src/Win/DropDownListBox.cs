using System;
using System.Windows.Forms;
using System.ComponentModel;


namespace Infragistics.Win
{
	#region DropDownListBox Class

	/// <summary>
	/// Custom DropDownList box derived from ListBox for populating a DropDownList box
	/// </summary>
	/// 
	[ToolboxItem(false), System.Runtime.InteropServices.ComVisible(false)]
	public class DropDownListBox : ListBox
	{
		/// <summary>
		/// Only this class writes the flag, and nothing here clears it, so once set it stays true
		/// for the life of the control.
		/// </summary>
		private bool wasItemClicked;


		// Added a flag to keep track of if this is being populated. We don't want
		// to set wasItemClicked if this is being populated.
		//
		private bool populating;
		
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="items">List of items that need to be populated.</param>
		/// <param name="defaultItem">Current value that should be selected by default.</param>
		/// <param name="sorted">A value indicating whether the items should be sorted.</param>
		public DropDownListBox(object[] items, object defaultItem, bool sorted)
		{
			BorderStyle = BorderStyle.None;
			Visible = true;
			Sorted = sorted;
			// If the drop down is resizable then we need to turn off IntegralHeight
			// otherwise the list box within the drop down doesn't resize to fit the
			// size of the drop down as a whole.
			//
			IntegralHeight = false;

			// Sorted is set first, so items are inserted in sorted order and IndexOf finds the
			// default item's position in that order.
			Populate(items, defaultItem);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="items">List of items that need to be populated.</param>
		/// <param name="defaultItem">Current value that should be selected by default.</param>
		public DropDownListBox(object[] items, object defaultItem)
			: this(items, defaultItem, true)
		{			
		}

		#endregion //Constructor


		#region Overrides

		/// <summary>
		/// Overrided the IsInputKey to process any special keys
		/// </summary>
		/// <param name="keyData">Keys that was pressed</param>
		/// <returns>Boolean indicating whether the key is pressed</returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// Claiming Enter as an input key lets it reach OnKeyDown instead of being handled as a
			// dialog key by the form.
			if (keyData == Keys.Enter)
				return true;

			return base.IsInputKey(keyData);
		}
		
		/// <summary>
		/// Override On Click to set a flag indicating whether the item was clicked.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnClick(EventArgs e)
		{
			// We don't want to set wasItemClicked if this is being populated.
			//
			if ( !this.populating )
				this.wasItemClicked = true;
			
			base.OnClick(e);
		}

		/// <summary>
		/// Marks the item as picked when the user presses the enter key and invokes the
		/// OnClick.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			// The flag is set here as well as in OnClick, so Enter counts even while populating.
			// Enter is not passed to the base, so KeyDown handlers never receive it.
			if ( System.Windows.Forms.Keys.Enter == e.KeyCode )
			{
				this.wasItemClicked = true;
				this.OnClick( EventArgs.Empty );
			}
			else
				base.OnKeyDown( e );
		}
		
		/// <summary>
		/// Overridden. Limits the height of this control to at most the
		/// preferred height once the handle is created.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			// PreferredHeight is read only after the handle exists. This only shrinks the control;
			// a list shorter than its preferred height keeps its height.
			if ( this.PreferredHeight < this.Height )
				this.Height = this.PreferredHeight;
		}

		#endregion // Overrides


		#region Properties
		
		/// <summary>
		/// Returns a value indicating whether the user clicked on an item.
		/// </summary>
		public bool WasItemClicked
		{
			get
			{
				return this.wasItemClicked;
			}
		}

		#endregion // Properties


		#region Methods

		/// <summary>
		/// Populates the drop down listbox with items and sets the selected index on the item
		/// as indicated by the defaultitem
		/// </summary>
		/// <param name="items">Object array of all data items to be filled in the dropdown list box</param>
		/// <param name="defaultItem">Default data item to be set as the current position, when the dropDown list is shown</param>
		private void Populate(object[] items, object defaultItem)
		{
			// With null items the list stays empty and defaultItem is ignored.
			if (items == null)
				return;

			// We don't want to set wasItemClicked while this is being populated.
			//
			this.populating = true;
			
			foreach (object item in items)
			{
				this.Items.Add( item );
			}

			// If defaultItem is not in the list, IndexOf returns -1 and no item is selected.
			if (defaultItem != null)
			{
				this.SelectedIndex = Items.IndexOf(defaultItem);				
			}

			this.populating = false;
		}
		#endregion //Methods
	}

	#endregion //DropDownListBox Class
}
