using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using System.Security.Permissions;
using System.Text;

using Infragistics.Win.UltraWinToolTip;


using Infragistics.Win.UltraWinScrollBar;

using System.Text.RegularExpressions;

using Infragistics.Shared.Serialization;
using System.Security;

using System.ComponentModel.Design.Serialization;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Touch;
using ISelectableItem = Infragistics.Shared.ISelectableItem;

namespace Infragistics.Win
{
	/// <summary>
	/// A control designed to be used as a drop down editor for the <see cref="ValueList"/> class.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	internal class ValueListDropDown : UltraControlBase, IGestureConsumer
	{
		#region Private Variables

		private const string BoldTagOpen = "<b>";
		private const string BoldTagClose = "</b>";

		private ValueList valueList = null;
		private int selectedIndex = -1;

		private ValueListDropDownUIElement mainElement = null;

		private ValueListDropDownScrollManager scrollManager = null;

		private EventHandler dropDownManagerCloseUpEventHandler = null;

		private ValueListDropDownAppearanceManager appearanceManager = null;

		private ValueListItemUIElement lastMouseDownItemElement = null;
		private int highlightItemIndex = -1;
		private Color imageTransparentColor = Color.Transparent;
		private bool mouseHasEnteredControl = false;
		private Rectangle lastEditRectLocation = Rectangle.Empty;

		private List<ValueListItem> mruItems = null;

		private ValueListDropDownItemsCollection allItems = null;
		private bool isInOnCloseUp = false;
		private bool isDroppingDown = false;
		private FilteredValueListDropDownItemsCollection filteredItems = null;
		private bool lastMouseDownWasOnCheckBox = false;
		private Dictionary<ValueListItem, AutoSuggestFilterModeInfo> cachedTextSelections = null;
		private ToolStripOverflow toolStripOverflow = null;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// creates a new instance of the ValueListDropDown class
		/// </summary>
		/// <param name="valueList">an instance of the <see cref="ValueList"/> containing the items and settings for this control</param>
		public ValueListDropDown( ValueList valueList )
		{
			// A drop down without a value list is rejected, because every property reads through
			// it.
			if ( null == valueList )
				throw new ArgumentNullException( "valueList" );

			this.valueList = valueList;

			this.valueList.ListChanged += new ValueListChangedEventHandler( this.ValueList_ListChanged );

			this.valueList.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.ValueList_SubObjectPropChanged );
		}

		#endregion // Constructor

		#region Public Properties

		/// <summary>
		/// Returns or sets an object that resolves formatting properties for the <see cref="ValueListDropDown"/> element. (read / write).
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use the AppStyling property from <see cref="ValueList"/> object to set ValueListDropDown.<see cref="AppearanceManager"/> property. 
		/// </p>
		/// </remarks>
		/// <seealso cref="ValueList.Appearance"/>
		/// <seealso cref="ValueListDropDown.AppearanceManager"/>
		internal ValueListDropDownAppearanceManager AppearanceManager
		{
			get
			{
				if ( null == this.appearanceManager )
					this.appearanceManager = new ValueListDropDownAppearanceManager( this );

				return this.appearanceManager;
			}
		}

		/// <summary>
		/// Invariably returns ValueListDropDownUIElement.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.mainElement )
					this.mainElement = new ValueListDropDownUIElement( this, this.ValueListDropDownUltraControl );

				return this.mainElement;
			}
		}

		private ValueListDropDownUltraControl ValueListDropDownUltraControl
		{
			get
			{
				if ( null == this.valueListDropDownUltraControl )
				{
					IValueListOwner ownerEmbeddableEditor = this.ValueListOwner;
					IUltraControl owner = null != ownerEmbeddableEditor ? ownerEmbeddableEditor.UltraControl : null;
					this.valueListDropDownUltraControl = new ValueListDropDownUltraControl( this, owner );
				}

				return this.valueListDropDownUltraControl;
			}
		}

		/// <summary>
		/// Returns readonly information about the state of this particular control.
		/// </summary>
		public ValueListDropDownStates CurrentState
		{
			get
			{
				ValueListDropDownStates result = ValueListDropDownStates.None;

				int selIndex = this.SelectedIndex;
				int itemsCount = this.ValueListItems.Count;

				if ( selIndex != -1 )
					result |= ValueListDropDownStates.HasSelectedItem;

				if ( selIndex == 0 )
					result |= ValueListDropDownStates.FirstItemIsSelected;

				if ( selIndex == ( itemsCount - 1 ) )
					result |= ValueListDropDownStates.LastItemIsSelected;

				if (this.IsDroppedDown)
				{
					result |= ValueListDropDownStates.IsDroppedDown;

					if ( this.valueList != null && this.valueList.CheckBoxInfo != null &&
	                    CheckStyle.None != this.valueList.CheckBoxInfo.Style &&
	                    false == this.valueList.CheckBoxInfo.Size.IsEmpty )
					{
							result |= ValueListDropDownStates.HasCheckBoxes;
					}
				}

				return result;
			}
		}

		private EventHandler DropDownManagerCloseUpEventHandler
		{
			get
			{
				if ( null == this.dropDownManagerCloseUpEventHandler )
					this.dropDownManagerCloseUpEventHandler = new EventHandler( this.OnDropDownManagerCloseUp );
				return this.dropDownManagerCloseUpEventHandler;
			}
		}

		/// <summary>
		/// Returns a bool indicating whether the drop down list contains MRU items.
		/// </summary>
		public bool HasMRUItems
		{
			get
			{
				return this.MRUItems.Count > 0;
			}
		}

		/// <summary>
		/// Returns or sets an internal property that keeps track of which item is highlighted
		/// in  the drop down list.
		/// </summary>
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		internal int HighlightItemIndex
		{
			get
			{
				return this.highlightItemIndex;
			}
			set
			{
				this.highlightItemIndex = value;

				// Accessibility children are only the item elements on screen, so the child id is
				// the highlight index relative to the first visible row.
				int index = this.highlightItemIndex - this.ScrollManager.ScrollPosition;
				
				this.AccessibilityNotifyClients( AccessibleEvents.Focus, index );
				this.AccessibilityNotifyClients( AccessibleEvents.Selection, index );
			}
		}

		internal int InitialHighlightItemIndex
		{
			get
			{
				int initialIndex = this.SelectedIndex;

				if ( initialIndex < 0 || ! this.HasMRUItems )
					return initialIndex;

				ValueListItem valueListItem = this.ValueListItems[ initialIndex ];
				List<ValueListItem> mruItemsList = this.MRUItems;

				int mruItemListIndex;
				// When the selected item is one of the MRU rows visible from the top, that row is
				// highlighted instead of its position lower in the list.
				if ( this.IsMRUItemVisible( valueListItem, 0, out mruItemListIndex ) )
					return mruItemListIndex;

				// Without a visible MRU copy, the highlight points past the MRU block at the top
				// of the list. With 3 MRU items and SelectedIndex 5, the highlight is row 8.
				return initialIndex + mruItemsList.Count;
			}
		}

		/// <summary>
		/// Returns a bool indicating whether the drop down list is currently visible.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This may not correspond to <see cref="DropDownManager.IsDroppedDown(Control)"/>.
		/// </p>
		/// </remarks>
		public bool IsDroppedDown
		{
			get
			{
				// Return false if this drop down is not the current drop down control of the
				// drop down manager, which happens when an editor manages more than one
				// ValueListDropDown control.
				//
				IValueListOwner valueListOwner = this.ValueListOwner;
				Control ownerControl = null != valueListOwner ? valueListOwner.Control : null;

				if ( this.isInOnCloseUp )
					return false;

				if ( this != DropDownManager.GetCurrentDropDownControl( ownerControl ) )
					return false;

				return null != ownerControl && 
					DropDownManager.IsDroppedDown( ownerControl );
			}
		}

		/// <summary>
		/// Gets the collection of items based on the filter.
		/// </summary>
		internal ValueListDropDownItemsCollection Items
		{
			get
			{
				bool temp;
				return this.GetItems( out temp );
			}
		}

		internal ValueListDropDownItemsCollection GetItems( out bool isFiltered )
		{
			FilteredValueListDropDownItemsCollection items = this.FilteredItems;
			isFiltered = items.IsFiltered;
			if ( isFiltered )
				return this.filteredItems;

			if ( null == this.allItems )
				this.allItems = new ValueListDropDownItemsCollection( this );
			return this.allItems;
		}

		/// <summary>
		/// Returns or sets an internal property used for keeping track of the last mouse down
		/// element.
		/// </summary>
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		internal ValueListItemUIElement LastMouseDownItemElement
		{
			get
			{
				return this.lastMouseDownItemElement;
			}
			set
			{
				this.lastMouseDownItemElement = value;
			}
		}
		
		/// <summary>
		/// Returns or sets an internal property used for keeping track of whether the last mouse down
		/// occurred on a checkbox.
		/// </summary>
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		internal bool LastMouseDownWasOnCheckBox
		{
			get
			{
				return this.lastMouseDownWasOnCheckBox;
			}
			set
			{
				this.lastMouseDownWasOnCheckBox = value;
			}
		}

		/// <summary>
		/// Returns the maximum number of items that will be visible at one time in the drop down
		/// list.
		/// </summary>
		public int MaxDropDownItems
		{
			get
			{
				return this.valueList.MaxDropDownItems;
			}
		}

		/// <summary>
		/// Internal boolean value specifying whether the mouse has entered the control.
		/// This is necessary because sometimes a drop down can be visible, but the mouse
		/// enter event has not yet been fired for the list.  This can happen when the user
		/// scrolls using the scrollbar (for databound lists) or whenever the user depresses
		/// the mouse button in the entry to drop it down and then releases the mouse button after
		/// having moved it outside the list.  In this situation, we do not close up the list
		/// when the mouse button is released
		/// </summary>       
		internal bool MouseHasEnteredControl
		{
			get
			{
				return this.mouseHasEnteredControl;
			}
		}

		/// <summary>
		/// Gets list of items that are in the MRU list and hence will be displayed at
		/// the top of the list in a different color.
		/// </summary>
		internal List<ValueListItem> MRUItems
		{
			get
			{
				if ( null == this.mruItems )
					this.mruItems = new List<ValueListItem>( 0 );

				// Get the MRU list provider to use for getting the MRU items.
				IMRUListProvider mruItemsProvider = this.valueList.MRUListProvider;

				// Get the MRU items only if the local MRU list is empty
				if ( 0 == this.mruItems.Count )
				{
					// Verify that the provider exists, supports retrieving MRU items and
					// allows retrieving at least 1 item.
					if ( null != mruItemsProvider && mruItemsProvider.SupportsMRUList &&
						0 != mruItemsProvider.MaxItems  )
					{
						// Get the list of saved MRU items and generate the local
						// MRU list so that we can test if an item is in the MRU list
						// without having to iterate the provider's MRU list every
						// time
						System.Collections.ArrayList array = mruItemsProvider.MRUList;
						// Saved values that no longer match an item are skipped, so the local list
						// can be shorter than the provider's list.
						for ( int i = 0; i < array.Count; i++ )
						{
							object dataValue = array[i];

							// Find the item that matches the saved dataValue
							// and save a reference to it in the local MRU list
							int itemIndex = -1;
							ValueListItem mruItem = 
								this.ValueListItems.GetItemFromDataValue( ref itemIndex, dataValue );
							if ( null != mruItem )
							{
								// If an item is found, then add it to the local MRU list
								this.mruItems.Add( mruItem );
							}
						}
					}
				}
				return this.mruItems;
			}
		}

		/// <summary>
		/// Returns the internal ScrollManager object used for managing the drop down list.
		/// </summary>
		internal ValueListDropDownScrollManager ScrollManager
		{
			get
			{
				if ( null == this.scrollManager )
					this.scrollManager = new ValueListDropDownScrollManager( this );

				return this.scrollManager;
			}
		}

		/// <summary>
		/// Gets or sets the index of the currently selected item.
		/// </summary>
		[DefaultValue(-1)]
		public int SelectedIndex
		{
			get
			{
				// Validated on every read. Items removed since the index was set yield -1 instead
				// of an index past the end.
				this.VerifySelectedIndex( ref this.selectedIndex );
				return this.selectedIndex;
			}
			set
			{
				this.SetSelectedIndexHelper( value, true );
			}
		}

		private void SetSelectedIndexHelper( int value, bool bringIntoView )
		{
			if ( value != this.selectedIndex )
			{
				int range = this.ValueListItems.Count;
				// -1 clears the selection. Any other value must be below the item count. Negative
				// values other than -1 are not rejected here.
				if ( value != -1 && value >= range )
					throw new IndexOutOfRangeException();

				this.selectedIndex = value;

				if ( bringIntoView )
				{
					// Scroll the selected item into view as the selected index is modified.
					//
					this.ScrollManager.SetScrollPosition( this.selectedIndex );
					this.Refresh( );
				}

				this.OnSelectedIndexChanged( );
			}
		}
		
		internal void InitializeSelectedIndex( int value )
		{
			selectedIndex = value;
		}

		/// <summary>
		/// Returns the currently selected <see cref="ValueListItem"/> if there is one.
		/// </summary>
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public ValueListItem SelectedItem
		{
			get
			{
				int index = this.SelectedIndex;
				return -1 == index ? null : this.ValueListItems[ index ];
			}
			set
			{
				// Only items of this drop down can be selected; if the item is
				// not found no changes are made.
				int index = this.ValueListItems.IndexOf(value);

				if(index >= 0)
				{
					this.SelectedIndex = index;
				}
			}
		}

		/// <summary>
		/// Gets or sets the text of the SelectedItem.
		/// </summary>
		[DefaultValue(null)]
		public override string Text
		{
			get
			{
				int index = this.SelectedIndex;
				
				ValueListItemsCollection items = this.ValueListItems;

				if ( index < 0 )
					return String.Empty;
				else
					return items[index].DisplayString;
			}
			set
			{
				IValueList valueList = this.ValueList;

				int newIndex = this.SelectedIndex;
				object newValue = valueList.GetValue( value, ref newIndex );

				// If the value passed in is not found in the list then clear the
				// selection.
				//
				if ( null == newValue )
					newIndex = -1;

				this.SelectedIndex = newIndex;
			}
		}

		/// <summary>
		/// The ValueListDropDownUIElement in the control
		/// </summary>
		public ValueListDropDownUIElement UIElement
		{
			get
			{
				return this.ControlUIElement as ValueListDropDownUIElement;
			}
		}

		/// <summary>
		/// Gets or sets the value of the SelectedItem.
		/// </summary>
		/// <remarks>
		/// The property uses the <see cref="IValueList.GetText"/> method to evaluate values.
		/// </remarks>
		[DefaultValue(null)]
		public object Value
		{
			get
			{
				int index = this.SelectedIndex;

				ValueListItemsCollection items = this.ValueListItems;

				if ( index < 0 )
					return null;
				else
					return items[index].DataValue;
			}
			set
			{
				IValueList valueList = this.ValueList;

				int newIndex = this.SelectedIndex;
				string newText = valueList.GetText( value, ref newIndex );

				// If the value passed in is not found in the list then clear the
				// selection.
				//
				if ( null == newText )
					newIndex = -1;

				this.SelectedIndex = newIndex;
			}
		}

		/// <summary>
		/// The owning <see cref="ValueList"/>
		/// </summary>
		public ValueList ValueList 
		{
			get
			{
				return this.valueList;
			}
		}

		/// <summary>
		/// Gets the collection of items in the control. Returns <see cref="ValueListItemsCollection"/>.
		/// </summary>
		public ValueListItemsCollection ValueListItems
		{
			get
			{
				return this.ValueList.ValueListItems;
			}
		}

		/// <summary>
		/// The <see cref="IValueListOwner"/> for this ValueListDropDown
		/// </summary>
		internal IValueListOwner ValueListOwner
		{
			get
			{
				return this.ValueList.Owner;
			}
		}

		/// <summary>
		/// Internal transparent color of the image.
		/// </summary>
		internal Color ImageTransparentColor
		{
			get
			{
				return this.imageTransparentColor;
			}
		}

		#endregion // Public Properties

		#region Public Methods

		/// <summary>
		/// Scrolls to the specified item so that it is visible within the drop down portion of the control.
		/// </summary>
		/// <param name="index">The zero-based index of the item to bring into view.</param>
		/// <param name="keyAction">The action that caused the item to be brought into view.</param>
		public void BringItemIntoView( int index, ValueListDropDownAction keyAction )
		{
			if ( this.IsItemInView( index ) )
				return;

			int itemIndex = index;

			if ( keyAction == ValueListDropDownAction.SelectNextItem || keyAction == ValueListDropDownAction.PageDown )
			{
				int heightLeft = 0;
				int i = itemIndex;

				ValueListDropDownItemsCollection items = this.Items;
				ValueListItemMetrics metrics = this.valueList.ItemMetrics;
				ValueListDropDownUIElement dropdownMainElement = this.UIElement;
				int availableHeight = dropdownMainElement.RectInsideBorders.Height;

				// When the control rectangle is not already scaled down, the available height is
				// converted with the zoom factor so it is in the same units as the item sizes from
				// the metrics.
				if ( ! this.UIElement.ControlRectangeIsScaledDown )
					availableHeight = Utilities.GetZoomedValue( availableHeight, this.ZoomFactor, true );

				Size availableSize = ValueListItemMetrics.GetItemAreaSize( this );

				// For downward moves, walks back from the target row, adding row heights until the
				// view is filled, so the target ends up as the bottom visible row. When the last
				// row added overflows, the first row is dropped by one. For example, with 100 px
				// available and 30 px rows ending at row 10, rows 10 to 7 total 120, so the scroll
				// position becomes 8.
				for ( itemIndex = i; itemIndex >= 0; itemIndex-- )
				{
					ValueListItem item = items[itemIndex];
					Size itemSize = metrics.GetItemSize( item, itemIndex, true, null );

					// Get rid of as much space as wasted above the item if 
					// only the item is visible.
					// 
					itemSize.Height = Math.Min( itemSize.Height, availableSize.Height );

					heightLeft += itemSize.Height;

					if ( heightLeft >= availableHeight )
					{
						if ( heightLeft > availableHeight )
							itemIndex++;

						break;
					}
				}
			}

			this.ScrollManager.SetScrollPosition( itemIndex );
			this.UIElement.DirtyChildElements();
		}

		/// <summary>
		/// Closes the drop down window.
		/// </summary>
		public void DoCloseUp()
		{
			this.DoCloseUp( false );
		}

		/// <summary>
		/// Closes the drop down window.
		/// </summary>
		public void DoCloseUp( bool closeDropDownManager )
		{
			this.OnCloseUp( closeDropDownManager );
		}

		/// <summary>
		/// Causes the drop down portion of the combo box to become visible.
		/// </summary>
		/// <param name="editRect">Rect of the edit portion of the control relative to the screen</param>
		/// <param name="index">The index of the selected item.</param>
		public bool DoDropDown(Rectangle editRect, int index)
		{
			if (this.toolStripOverflow != null)
				this.AttachToolStripOverflow(this.toolStripOverflow, false);

			Control owningControl = this.ValueListOwner != null ? this.ValueListOwner.Control : null;
			if ( owningControl != null )
			{
				ToolStripOverflow overflow = Utilities.GetParent(owningControl) as ToolStripOverflow;
				if (overflow != null)
					this.AttachToolStripOverflow(overflow, true);
			}
			

            UltraControlBase owningUltraControl = owningControl as UltraControlBase;
            if (owningUltraControl != null)
            {
                this.ZoomFactor = owningUltraControl.ZoomFactor;
                
                editRect.Width  = Utilities.GetZoomedValue(editRect.Width, this.ZoomFactor, true);
                editRect.Height  = Utilities.GetZoomedValue(editRect.Height, this.ZoomFactor, true);
            }

			// Save the current edit rect location
			this.lastEditRectLocation = editRect;

			return this.ShowHelper( editRect, index, true );
		}
		private ValueListDropDownUltraControl valueListDropDownUltraControl;

		private void AttachToolStripOverflow( ToolStripOverflow overflow, bool attach )
		{
			if (overflow == null)
				return;

			if (attach)
				this.toolStripOverflow = overflow;

			if (this.toolStripOverflow!=null)
			{
				this.toolStripOverflow.Closing -= new ToolStripDropDownClosingEventHandler(this.ToolStripOverflow_Closing);

				if (attach)
					this.toolStripOverflow.Closing += new ToolStripDropDownClosingEventHandler( this.ToolStripOverflow_Closing ); 
			}

			if (!attach)
				this.toolStripOverflow = null;


		}

		private void ToolStripOverflow_Closing(object sender, ToolStripDropDownClosingEventArgs e)
		{
			if ( this.IsDisposed )
			{
				if (this.toolStripOverflow != null)
					this.AttachToolStripOverflow( this.toolStripOverflow, false );

				return;
			}

			if ( this.toolStripOverflow != null && this.toolStripOverflow != sender)
			{
				this.AttachToolStripOverflow(this.toolStripOverflow, false);
				return;
			}

			if ( this.toolStripOverflow != null && sender == this.toolStripOverflow)
			{
				// Keep the overflow open while the owner control has the focus
				Control ownerControl = this.ValueListOwner != null ? this.ValueListOwner.Control : null;
				if (ownerControl != null)
				{
					ToolStripOverflow overflowParent = Utilities.GetParent(ownerControl) as ToolStripOverflow;
					if (overflowParent != null && overflowParent == this.toolStripOverflow &&
						e.CloseReason == ToolStripDropDownCloseReason.AppClicked)
					{
						if (ownerControl.ContainsFocus)
							e.Cancel = true;
					}
				}
			}
		}

		/// <summary>
		/// Helper method for opening the drop down.
		/// </summary>
		/// <param name="editRect"></param>
		/// <param name="index"></param>
		/// <param name="isDroppingDown"></param>
		private bool ShowHelper( Rectangle editRect, int index, bool isDroppingDown )
		{
			if ( isDroppingDown && this.IsDroppedDown )
				return true;

            // A drop down requested while a close up is still running is posted back to the
            // message loop with BeginInvoke. Showing it now would be undone by the close up in
            // progress, and IsDroppedDown reports false for the whole of that close up.
            if (this.isInOnCloseUp)
            {
                DelayedDoDropDown(editRect, index);
                return true;
            }

            IValueListOwner valueListOwner = this.ValueListOwner;
			if ( null == valueListOwner )
				return false;

			// Writes the field directly so the SelectedIndex setter is bypassed: no scroll, no
			// refresh, and no OnSelectedIndexChanged while opening. VerifySelectedIndex then turns
			// an out-of-range index into -1.
			this.selectedIndex = index;

			this.VerifySelectedIndex( ref this.selectedIndex );

			// Initialize runs only on a real drop down. When a filter only repositions the list,
			// the highlight, scroll position and MRU cache are left as they are.
			if ( isDroppingDown )
				this.Initialize();

			// Get the owner control to drop down from.
			Control ownerControl = valueListOwner.Control;

			// Get the dropdown size
			Size size = this.GetDropDownSize( editRect, true, true );

			// Get the location to show the dropdown at
			Point location = this.GetDropDownLocation( editRect, size );

			// The size is computed in unzoomed units and scaled here. GetDropDownLocation applies
			// the zoom to its own inputs, so it is given the unzoomed size. With ZoomFactor 1.5 a
			// 200x120 size becomes 300x180.
			size.Width = (int)Math.Round((double)(size.Width * this.ZoomFactor));
			size.Height = (int)Math.Round((double)(size.Height * this.ZoomFactor));

			EventHandler dropDownManagerCloseUpEventHandler = this.DropDownManagerCloseUpEventHandler;

			Corners corners = Corners.None;

			// If the owner is displayed in an office 2007 or later style, then round the
			// corners of the drop down.
			//
			if ( valueListOwner.DisplayStyle == EmbeddableElementDisplayStyle.Office2007 ||
				valueListOwner.DisplayStyle == EmbeddableElementDisplayStyle.ScenicRibbon ||
				valueListOwner.DisplayStyle == EmbeddableElementDisplayStyle.Office2010 ||
				valueListOwner.DisplayStyle == EmbeddableElementDisplayStyle.Office2013 )
				corners = Corners.All;


			bool dropDownManagerVisible = false;

			if ( isDroppingDown )
			{
				try 
				{
					// The flag stays set only for the duration of DropDownManager.DropDown.
					// OnMouseEnterElement ignores mouse enter while it is set, so a list that
					// opens under the cursor does not count as entered. The finally block clears
					// it even if DropDown throws.
					this.isDroppingDown = true;

					DropDownManagerParameters dmParams = new 
						DropDownManagerParameters( ownerControl, this,
						null, dropDownManagerCloseUpEventHandler,
						editRect, size, location, false );

					dmParams.RoundedCorners = corners;

					dmParams.DropDownResizeHandleOwner = this.ValueList;

					// An EditorWithCombo can display a filtered drop down, in which case the
					// mouse down message that closes up the drop down should not be eaten.
					//
					EditorWithCombo combo = this.ValueList.Owner as EditorWithCombo;
					if ( null != combo )
					{
						// When the combo is already showing a filtered list, the click that
						// auto-closes the drop down is passed on instead of eaten, so it still
						// reaches its target.
						dmParams.EatMouseMessageOnAutoCloseup = 
							!combo.AutoCompleteModeInfo.IsFilteredDropDownVisible;
					}

					DropDownManager.DropDown( dmParams );
				}
				finally
				{
					this.isDroppingDown = false;
				}

                // The manager may refuse to open, so its actual state is read back. Only that
                // result is returned to a dropping-down caller.
                dropDownManagerVisible = DropDownManager.IsDroppedDown( ownerControl );

                // If the left button is still down from the click that opened the list, capture is
                // taken now. The drag-and-release then reaches OnMouseUp on this control, without
                // waiting for the capture the manager takes later.
                if (dropDownManagerVisible && !this.Capture &&
                    Control.MouseButtons == System.Windows.Forms.MouseButtons.Left)
                {
                    // Acquire capture so we can monitor mouse messages.
                    // Note: the DropDownManager aquires capture but it does so asynchronously
                    // (using BeginInvoke)
                    //
                    Utilities.SetControlCapture(this, true);
                }
			}
			else
			{
				// For a refresh after filtering, the open window is moved and resized in place
				// rather than opened again.
				DropDownManager.ResetDropDownPositionAndSize( ownerControl,
					new Rectangle( location, size ), editRect		 );
			}

			// see if we need to show scroll
			if ( this.Height < size.Height )
				this.ScrollManager.IsDirty = true;

            // Create a timer to close up the drop down when the owner control is no longer
            // on an active form.
            //
            if ( isDroppingDown )
                this.CreateAutoCloseUpTimer( true );


			// Repositioning always reports success. Only a real drop down reports whether the
			// manager is showing the list.
			if ( ! isDroppingDown )
				return true;

			// Return whether the dropdown is actually dropped down.
			return dropDownManagerVisible;
		}

        private void DelayedDoDropDown(Rectangle editRect, int index)
        {
            try
            {
                // Setting this before the posted drop down runs means the next left button release
                // inside the list may close it. The delayed open comes after a close up, so the
                // mouse is assumed to have already been over the list.
                this.mouseHasEnteredControl = true;
                
                DelayedDoDropDownHandler method = new ValueListDropDown.DelayedDoDropDownHandler(this.DoDropDown);

                this.BeginInvoke(method, new object[] { editRect, index });
            }
            catch 
            {
                // silently fail if the drop down can't be delayed
            }
        }
        private delegate bool DelayedDoDropDownHandler(Rectangle editRect, int index);

		internal Point GetDropDownLocation( Rectangle editRect, Size dropdownSize )
		{
			DropDownListAlignment alignment = this.valueList.DropDownListAlignment;

			int left = editRect.Left;
            int width = (int)Math.Round((double)(editRect.Width * this.ZoomFactor));
            int dropDownWidth = (int)Math.Round((double)(dropdownSize.Width * this.ZoomFactor));

			// Determine the left coordinate for the drop down using the DropDownListAlignment enum.
			// The default alignment is DropDownListAlignment.Left if DropDownListAlignment is invalid
			switch ( alignment )
			{
				// Right alignment lines up the right edges. With an edit 100 wide and a list 160
				// wide, left moves by -60.
				case DropDownListAlignment.Right:
                    left += width - dropDownWidth;
					break;

				case DropDownListAlignment.Center:
					// Center alignment shifts the left edge by half the width difference. It moves
					// left when the list is wider and right when it is narrower, so both share a
					// center line. Any other value keeps the edit's left edge.
					int relativeMO = 0;
					int flag = 0;

                    if (dropDownWidth > width)
                    {
                        relativeMO = (int)((dropDownWidth - width) / 2);
                        flag = -1;
                    }
                    else if (dropDownWidth < width)
                    {
                        relativeMO = (int)((width - dropDownWidth) / 2);
                        flag = 1;
                    }

					left = editRect.Left + relativeMO * flag;
					break;
				
				default:
					break;
			}

            // The list opens just below the edit portion, at its zoomed height.
            return new Point(left, editRect.Top + (int)Math.Round((double)(editRect.Height * this.ZoomFactor)));

		}

		/// <summary>
		/// Returns drop down height given the height of the borders.
		/// </summary>
		/// <param name="borderHeight"></param>
		/// <param name="includeMruDividerHeight"></param>
		/// <param name="constrainHeight"></param>
        internal int GetDropDownHeight(int borderHeight, bool includeMruDividerHeight, bool constrainHeight = false)
		{
			ValueList valueList = this.ValueList;
			IValueListOwner owner = ( null == valueList ) ? null : valueList.Owner;
			
			// If the item height changed for the display style, reset the height info
			// so it can be re-calculated.
			//
			if ( null != owner )
			{
				ValueListItemMetrics metrics = valueList.ItemMetrics;
				if ( metrics.HasDisplayStyleChanged( owner.DisplayStyle ) )
					metrics.ResetCachedItemHeightInfo( );
			}

			int itemHeight = this.GetItemHeight( );
			
			// get the max number of items to show
			int maxDropDownItems = this.valueList.MaxDropDownItems;

			// The count is taken after filtering, and MaxDropDownItems caps it. With 25 items, a
			// cap of 8 and 20 px rows, the height is 160 plus borders and the divider.
			int itemCount = this.Items.Count;

			// get the minnumber of items to show
			itemCount = Math.Min(itemCount, maxDropDownItems);

			int height = itemCount * itemHeight;

			// Displaying the borders
			height += borderHeight;

			// Check if the mru divider element's height needs to be taken into account
			if ( includeMruDividerHeight )
			{
				// Increment the height of the mru divider element
				int dividerHeight = ValueListItemMetrics.GetMruDividerHeight( this );
				height += dividerHeight;
			}

            // When constrained, the height is never more than the screen area the drop down
            // manager allows for the owner control.
            if ( constrainHeight && null != owner )
            {
                Control control = owner.Control;
                height = Math.Min( DropDownManager.GetDropDownScreenRect( control ).Height, height );
            }

			return height;
		}

		/// <summary>
		/// Returns the dropdown size that ensures that the all the items and mru divider
		/// are visible.
		/// </summary>
		/// <param name="editRect"></param>
		/// <param name="includeBorderWidth"></param>
		/// <param name="includeBorderHeight"></param>
		internal Size GetDropDownSize(Rectangle editRect, bool includeBorderWidth, bool includeBorderHeight )
		{
			int width	= 0;
			int height	= 0;

			// Add the border's width if necessary
			Size borderSize = ValueListItemMetrics.GetBorderSize(this);
			int borderWidth	= borderSize.Width;
			int borderHeight = borderSize.Height;

			// Getting the height
			height += this.GetDropDownHeight( includeBorderHeight ? borderHeight : 0, true );

			// Getting the width
			int width1 = valueList.DropDownListWidth;
			int width2 = valueList.DropDownListMinWidth;

			// A positive DropDownListWidth is used as given. Zero uses the edit width. A negative
			// value sizes the list to its content plus any vertical scroll bar, but never narrower
			// than the edit portion.
			if ( width1 > 0 )
			{
				width = width1;
			}
			else if ( width1 == 0 )
			{
				width = editRect.Width;
			}
			else if ( width1 < 0 )
			{
				width = this.ScrollManager.ScrollExtent.Width;
                
                // Add the width of the vertical scrollbar if one is needed
                if ( this.ScrollManager.NeedsVerticalScrollbar( height ) )
                {
					UltraWinScrollBar.ScrollBarLook lookIfAllocated = 
						this.ScrollManager.HasVScrollBarInfo 
						? this.ScrollManager.VScrollBarInfo.GetScrollBarLookIfAllocated( ) : null;

					width += UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved( 
						this, lookIfAllocated, this.ComponentRole );
                }
				
				width = Math.Max(editRect.Width, width);
			}

			// Compare this width against the minimum specified by the user
			if ( width2 > 0 )
			{
				width = Math.Max( width, width2 );
			}

			if ( includeBorderWidth )
				width += borderWidth;

			return new Size( width, height);
		}

		/// <summary>
		/// Gets the height of the items in the list. If the ValueList's ItemHeight has been
		/// set to a non-default value then it simply returns the ItemHeight value set on the
		/// ValueList, otherwise it calculates the height based on the Font property of the
		/// ValueListDropDown.
		/// </summary>
		internal int GetItemHeight()
		{
			int itemHeight;
			
			if ( this.valueList.DrawMode == DrawMode.OwnerDrawVariable )
			{
				bool heightChanged;
				int oldHeight;
				this.valueList.ItemMetrics.GetItemHeightInfo( out heightChanged, out oldHeight );

				// For owner-draw variable rows, a height the metrics have flagged as changed is
				// returned as is, with no font measuring and no touch minimum.
				if ( heightChanged )
					return oldHeight;
			}

			//get the font's height
			itemHeight = this.Font.Height;

			try
			{
				using ( Graphics g = this.CreateGraphics() )
				{
					// Measures a sample string instead of trusting Font.Height alone, so the row
					// fits glyphs that rise or drop beyond the font's nominal height. If
					// CreateGraphics or the measure throws, the Font.Height value set above is
					// kept.
					Size textSize = Size.Ceiling( DrawUtility.MeasureString( g, "测j", this.Font, DrawUtility.GetGdiDrawStringFlags(this.valueList.Owner) ) );
					itemHeight = textSize.Height;  
				}
			}
			catch
			{								
			}

			IValueListOwner owner = this.valueList.Owner;
			Control ownerControl = null != owner ? owner.Control : null;
			
			bool areTouchMetricsEnabled = TouchProviderManager.AreTouchMetricsEnabled( ownerControl );

			// In touch mode each row is at least the touch size for infrequently used elements.
			if ( areTouchMetricsEnabled )
			{
				Size minItemSize = TouchUtilities.GetTouchElementSize( ownerControl, TouchElementSizes.InfrequentUse );
				itemHeight = Math.Max( itemHeight, minItemSize.Height );
			}

            int height = this.valueList.ItemHeight;

            // A positive ItemHeight on the value list overrides the measured height, including the
            // touch minimum.
            if (height <= 0)
                return itemHeight;

            return height;
        }

		/// <summary>
		/// Initialize the values used in layout and positioning.
		/// </summary>
		private void Initialize()
		{
			// clear list to force MRU items to be retrieved again (they may have changed)
			if ( null != this.mruItems )
				this.mruItems.Clear();
			
			// Per drop down mouse state is reset, so leftovers from the previous session cannot
			// select or close anything.
			this.lastMouseDownItemElement = null;

			this.highlightItemIndex = this.InitialHighlightItemIndex;

			this.ScrollManager.SetScrollPosition( this.highlightItemIndex );

			this.mouseHasEnteredControl	= false;

			this.lastMouseDownWasOnCheckBox = false;

			// See if we need to show scroll
			this.scrollManager.IsDirty = true;

			IValueListOwner owner = this.ValueListOwner;

			if ( null != owner )
			{
				// Parented to the owner control before fonts and scroll bar looks are resolved
				// from that owner.
				this.Parent = owner.Control;

				// Set the font of the dropdown list to use
				// the embeddable editor's font
				AppearanceData appData = new AppearanceData();

				AppearancePropFlags flags = AppearancePropFlags.FontData;
				owner.ResolveValueListAppearance( ref appData, flags );
                

				this.SetFont( ref appData );
				this.scrollManager.ScrollBarLook = owner.ScrollBarLook;
				this.scrollManager.ViewStyle = owner.ScrollBarViewStyle;

				// Get the transparent color of the image from the owning control
				EmbeddableEditorBase embeddable = owner as EmbeddableEditorBase;
				if ( null != embeddable )
				{
					EmbeddableUIElementBase elemBeingEdited = embeddable.ElementBeingEdited;
					EmbeddableEditorOwnerBase owner2 = null != elemBeingEdited ? elemBeingEdited.Owner : null;
					object ownerContext = null != elemBeingEdited ? elemBeingEdited.OwnerContext : null;
					this.imageTransparentColor = 
						null != owner2 ? owner2.GetImageTransparentColor( ownerContext ) : this.imageTransparentColor;
				}
			}
		}

		internal void InternalOnMouseWheel( System.Windows.Forms.MouseEventArgs args )
		{
			this.OnMouseWheel( args );
		}

		/// <summary>
		/// Returns true if the given item index is visible within the drop down list and false
		/// otherwise.
		/// </summary>
		/// <param name="index">The index of the item.</param>
		public bool IsItemInView( int index )
		{
			int scrollPosition = this.ScrollManager.ScrollPosition;
			if ( index < scrollPosition )
				return false;

			int minimumHeight = 0;
			int i = 0;
			int itemCount = this.Items.Count;

			ValueListItemMetrics metrics = this.valueList.ItemMetrics;
			ValueListDropDownUIElement dropdownMainElement = this.UIElement;

			int availableHeight = dropdownMainElement.RectInsideBorders.Height;

			if ( !this.UIElement.ControlRectangeIsScaledDown )
				availableHeight = Utilities.GetZoomedValue(availableHeight, this.ZoomFactor, true);

			for ( i = scrollPosition; i < itemCount; i++ )
			{
				ValueListItem item = this.Items[i];
				Size itemSize = metrics.GetItemSize( item, i, true, null );
				minimumHeight += itemSize.Height;

				// A row that would only partly fit, or exactly fill the remaining space, does not
				// count as in view.
				if ( minimumHeight >= availableHeight )
					return false;

				if ( i == index )
					return true;
			}

			return false;
		}

		internal bool IsMRUItemVisible( ValueListItem valueListItem, int startIndex, out int listIndex )
		{
			listIndex = -1;

			if ( null == valueListItem || ! this.HasMRUItems )
				return false;

			List<ValueListItem> mruList = this.MRUItems;
			int mruItemCount = mruList.Count;

			if ( startIndex >= mruItemCount )
				return false;

			int mruItemIndex = mruList.IndexOf( valueListItem );
			if ( mruItemIndex < 0 )
				return false;

			ValueListDropDownItemsCollection items = this.Items;
			ValueListItemMetrics metrics = this.valueList.ItemMetrics;
			Size availableSize = this.UIElement.RectInsideBorders.Size;

			int minimumHeight = 0;

			// Looks only within the MRU block from startIndex, and stops once the summed heights
			// pass the visible area. An MRU item further down is reported as not visible.
			for ( int i = startIndex; i < mruItemCount; i++ )
			{
				ValueListItem item = items[i];

				if ( item == valueListItem )
				{
					listIndex = i;
					return true;
				}

				Size itemSize = metrics.GetItemSize( item );

				minimumHeight += itemSize.Height;

				if ( minimumHeight > availableSize.Height )
					return false;
			}

			return false;
		}

		/// <summary>
		/// By default calls back into the IValueListOwner.OnCloseUp to actually close up the
		/// drop down.
		/// </summary>
		/// <param name="closeDropDownManager">Whether to close the drop down from the drop down manager or not.</param>
		protected virtual void OnCloseUp( bool closeDropDownManager )
		{
			// Detached before the reentrancy check, so the overflow Closing handler is always
			// dropped even when the call returns early.
			if (this.toolStripOverflow != null)
				this.AttachToolStripOverflow(this.toolStripOverflow, false);

			// Reentrancy guard. Calling the owner's OnCloseUp or DropDownManager.CloseDropDown can
			// lead back into this method through the close-up event handler.
			if ( this.isInOnCloseUp )
				return;

			try
			{
				// Use a flag to avoid reentrancy into the OnCloseUp method.
				//
				this.isInOnCloseUp = true;

				IValueListOwner valueListOwner = this.ValueListOwner;
				if ( null != valueListOwner )
				{
					if ( closeDropDownManager )
						DropDownManager.CloseDropDown( valueListOwner.Control );

					valueListOwner.OnCloseUp();

					// The owner may have opened the list again from its OnCloseUp. If so, capture
					// and drag-scroll state are left alone so the new drop down keeps working; the
					// finally block still runs.
					if ( this.IsDroppedDown )
						return;
				}

				// Terminate the capture through the main element so that the drop down
				// control is left in a proper state.
				if ( this.Capture )
					this.UIElement.TerminateCapture();

				// Kill the capture as well.
				// 
				Utilities.SetControlCapture(this, false);
				this.ScrollManager.KillDragScrollTimer( false );
			}
			finally
			{
                // Remove the auto close up timer.
                //
                this.CreateAutoCloseUpTimer( false);
                
				// Cleared last, after the timer is removed. IsDroppedDown reads false for the
				// whole close up, and a later close up can run again.
				this.isInOnCloseUp = false;
			}
		}

		/// <summary>
		/// Invoked when the DropDownManager closes up the drop-down manager.
		/// </summary>
		private void OnDropDownManagerCloseUp( object sender, EventArgs e )
		{
			this.OnCloseUp( false );
		}

		internal void EditorTextChangedHelper( int index )
		{
		}

        /// <summary>
        /// This method is called when the mouse enters the main element of this drop down.
        /// </summary>
        /// <param name="e">The event data.</param>
		protected override void OnMouseEnterElement( UIElementEventArgs e )
		{
			// If mouse entered the control while we are in the middle of dropping down
			// the drop down manager, ignore setting the flag to true since that causes
			// the drop down to close up under certain circumstances in OnMouseUp.
			//
			if ( ! this.isDroppingDown )
				this.mouseHasEnteredControl = true;

			base.OnMouseEnterElement( e );
		}

		/// <summary>
		/// This method is called when the mouse is pressed down, and is used to determine whether
		/// a click occurred.  This method closes up the drop down.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );

			// This method is called to detect mouse clicks so that we can close up the drop
			// down whenever the user clicks outside the drop down portion.
			UIElement uiElement = this.UIElement;

			// When the component is zoomed out, we need to get the zoomed rectangle.
			Rectangle displayedRegion = null != uiElement ?
				Utilities.GetRectangleForZoomFactor( uiElement.Rect, this.ZoomFactor, false ) :
				new Rectangle( 0, 0, this.Size.Width, this.Size.Height );

			// A mouse down outside the drawn area, scaled for zoom, is treated as a click outside
			// the list and closes it. This works because the list holds capture.
			if ( false == displayedRegion.Contains( e.Location ) )
			{
				IValueList valueList = this.valueList;
				if ( null != valueList )
					valueList.CloseUp( );
			}
		}

		/// <summary>
		/// This method is used to track the clicking or holding of the mouse button.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );

			// See if the mouse has entered the control while the drop down was visible
			// such that we know we should close the drop down when the mouse button is
			// released.
			if ( this.mouseHasEnteredControl && e.Button == System.Windows.Forms.MouseButtons.Left )
			{
				// Check to see if the user is dragging the mouse to highlight a row
				// while the cursor is over the list's scroll thumb. If so, cancel
				// the drag scroll
				if ( this.mainElement != null )
				{
					// Dragging that started on the scroll bar must not turn into drag-scrolling
					// the rows.
					UIElement uiElement = this.mainElement.ElementWithMouseCapture;
					
					if ( uiElement != null &&
						 uiElement.GetAncestor( typeof ( ScrollBarUIElement) ) != null )
					{
						this.ScrollManager.KillDragScrollTimer( false );
						return;
					}
				}

				Point point = new Point(e.X, e.Y);

				Rectangle rect = Utilities.GetRectangleForZoomFactor( this.UIElement.Rect, this.ZoomFactor, false );

				// See if the point is outside the main element's bounds
				if ( point.Y < 0 || point.Y > rect.Bottom )
				{
					int dragDirection = point.Y < 0 ? -1 : 1;

					// Find the amount that the mouse is dragging outside the bounds of the
					// dropdown list
					int dragAmount = point.Y < 0 ? Math.Abs(point.Y) : point.Y - rect.Bottom;

					this.ScrollManager.OnDragScrollPositionChanged( dragAmount, dragDirection );
					return;
				}

				this.ScrollManager.OnDragScrollPositionChanged( 0, 0 );
				return;
			}

			// Manually kill the drag scroll timer
			this.ScrollManager.KillDragScrollTimer( false);
		}

		/// <summary>
		/// This method is called when the mouse is released and is used to determine if a
		/// click occurred.  This method makes sure that we do not close up when the mouse
		/// is released after dragging over the scroll thumb.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseUp( MouseEventArgs e )
		{			
            // Read before base.OnMouseUp, which releases capture. This is how a release after
            // dragging the scroll thumb is still detected.
            UIElement uiElementWithCapture = null;

            ControlUIElementBase controlUIElement = this.ControlUIElement;

            if ( controlUIElement != null )
            {
                uiElementWithCapture = controlUIElement.ElementWithMouseCapture;
            }

			base.OnMouseUp (e);

            // Make sure we don't close up if the user just interacts with the scroll
            // bar thumb
            //
            if ( uiElementWithCapture is ScrollThumbUIElement )
                return;


			if ( e.Button != System.Windows.Forms.MouseButtons.Left )
				return;

			Point point = new Point(e.X, e.Y);

			// Only close up on a mouse capture release if the mouse entered the control.
			// If the user has checkboxes in the control, we should not close up IF:
			// 1) The user has set ItemCheckArea.Item mode for the checkboxes
			// 2) OR the user has set ItemCheckArea.CheckBox AND the last mouse click actually occurred on the checkbox

			bool checkClose = this.mouseHasEnteredControl && base.Capture;				

            ValueListDropDown.CheckBoxInfo checkInfo = this.valueList.CheckBoxInfo;

			if ( null != checkInfo )
			{
				// With check boxes, a click that checks an item keeps the list open. This covers
				// any click when the whole item is the check area, or a click on the box itself
				// otherwise.
				if ( ItemCheckArea.Item == checkInfo.ItemCheckArea ||
					( ItemCheckArea.CheckBox == checkInfo.ItemCheckArea && this.LastMouseDownWasOnCheckBox ) )
					checkClose = false;
			}

			// If the mouse was clicked over an item element, set the selection in
			// the drop down.  Use the last down element if the user is clicking
			// and dragging to select the item (this allows the user to drag until
			// finding the item he wants and then release either over the last down
			// element or over the item)
			ValueListItem currentSelection = this.SelectedItem;
			ValueListItem valueListItem = null;
			ValueListItemUIElement lastMouseDownElement = this.LastMouseDownItemElement;
			
			ValueListItem valueItemHit = this.ValueListItemFromPoint( point );
			
			// A release outside every row falls back to the row under the last mouse down, so a
			// drag-and-release still selects.
			if ( null != valueItemHit )
				valueListItem = valueItemHit;
			else
				valueListItem = null != lastMouseDownElement ? lastMouseDownElement.ValueListItem : null;


			// Don't re-select an item that's already selected.
			if ( null != valueListItem && valueListItem != currentSelection )
			{
				this.SelectItemByMouse( valueListItem );
			}

			if ( checkClose )
				this.OnCloseUp( true );
		}

		/// <summary>
		/// Invoked when the mouse wheel is moved.
		/// </summary>
		protected override void OnMouseWheel( MouseEventArgs e )
		{
			// base.OnMouseWheel now performs smooth scrolling if applicable
			base.OnMouseWheel( e );

			// if the event was handled then ignore it
			HandledMouseEventArgs mouseArgs = e as HandledMouseEventArgs;

			if ( mouseArgs != null )
			{
				if ( mouseArgs.Handled )
					return;

				// Marked handled so the same wheel message is not scrolled again by a parent.
				mouseArgs.Handled = true;
			}

			// The amount to scroll by on the wheel is specified by the system
			// settings, so get that setting.
			//
			int direction = e.Delta > 0 ? -1 : 1;
			// At least one line per notch, even if the system setting is 0.
			int delta = direction * Math.Max( 1, SystemInformation.MouseWheelScrollLines );
			this.ScrollManager.DoDragScroll( delta );
			
		}


		/// <summary>
		/// Called when the selected index has changed
		/// </summary>
		protected virtual void OnSelectedIndexChanged()
		{
			this.valueList.ProcessSelectedIndexChanged( this.selectedIndex, false, false );
		}
		
		/// <summary>
		/// Called when the selection has been modified by the end user
		/// </summary>
		protected virtual void OnSelectionChangeCommitted()
		{
			this.valueList.ProcessSelectionChangeCommitted( );
		}

		/// <summary>
		/// Invoked when the dropdown's size is changed.
		/// </summary>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize (e);

			// See if we need to show scroll
			this.ScrollManager.IsDirty = true;

			this.ScrollManager.RecalculateMetrics();
		}

		/// <summary>
		/// Performs the specified action..
		/// </summary>
		/// <param name="actionCode">Action to perform</param>
		/// <returns>True if the action was performed, False if a problem was encountered.</returns>
		public bool PerformAction(  ValueListDropDownAction actionCode )
		{
			return this.PerformAction( actionCode, false, false );
		}

		/// <summary>
		/// Performs the specified action..
		/// </summary>
		/// <param name="actionCode"></param>
		/// <param name="shift"></param>
		/// <param name="control"></param>
		/// <returns></returns>
		public bool PerformAction(ValueListDropDownAction actionCode, bool shift, bool control)
		{
			int selectedIndex	= this.HighlightItemIndex;
			int pageSize		= this.MaxDropDownItems;
			int scrollPosition	= this.ScrollManager.ScrollPosition;
			int itemCountMinus1 = this.Items.Count - 1;
			bool needRefresh = false;

			switch ( actionCode )
			{
				case ValueListDropDownAction.SelectFirstItem:
				case ValueListDropDownAction.SelectLastItem:
				case ValueListDropDownAction.SelectNextItem:
				case ValueListDropDownAction.SelectPreviousItem:
				case ValueListDropDownAction.PageUp:
				case ValueListDropDownAction.PageDown:
					int index = selectedIndex;
					switch ( actionCode )
					{
						case ValueListDropDownAction.SelectFirstItem:
						case ValueListDropDownAction.SelectLastItem:
							bool isSelectFirstItem =  actionCode == ValueListDropDownAction.SelectFirstItem;
							index = isSelectFirstItem ? 0 : itemCountMinus1;
							break;
						case ValueListDropDownAction.SelectPreviousItem:
							index--;
							break;
						case ValueListDropDownAction.SelectNextItem:
							index++;
							break;
						case ValueListDropDownAction.PageUp:
							index -= pageSize;
							break;
						case ValueListDropDownAction.PageDown:
							index += pageSize;
							break;
					}

					// Index changes are clamped to the list. On an empty list, itemCountMinus1 is
					// -1 and the clamp gives 0; SelectItemByKeyboard then ignores it as out of
					// range.
					if ( index != selectedIndex )
					{
						index = Math.Min( index, itemCountMinus1 );
						index = Math.Max( index, 0 );

						this.HighlightItemIndex = index;

						this.SelectItemByKeyboard( this.highlightItemIndex, actionCode );

						needRefresh = true;
					}
					break;
				
				case ValueListDropDownAction.CommitSelection:
					this.OnSelectionChangeCommitted();
					needRefresh = true;
					break;

				case ValueListDropDownAction.CloseDropDown:
					this.OnCloseUp( true );
					needRefresh = true;
					break;
			}

			if ( needRefresh )
				this.UIElement.DirtyChildElements( );

			return needRefresh;
		}

		internal void SelectItemByKeyboard( int index, ValueListDropDownAction keyAction )
		{
            this.SelectItemByKeyboard( index, keyAction, false );
        }

        // Overload that takes in whether or not to set the HighlightItemIndex property.
        // 
        internal void SelectItemByKeyboard( int index, ValueListDropDownAction keyAction, bool setHighlightItemIndex )
        {
            // Make sure the index is in the range.
            //
            ValueListDropDownItemsCollection items = this.Items;
            if ( index < 0 || index >= items.Count )
                return;

            ValueListItem valueListItem = items[index];
            // Display index and data index differ when MRU rows or a filter are shown. Only items
            // that exist in the value list are selected, and the list is not scrolled by the
            // setter; BringItemIntoView follows.
            int actualIndex = this.ValueListItems.IndexOf(valueListItem);
            if ( actualIndex >= 0 )
            {
                if ( setHighlightItemIndex )
                    this.HighlightItemIndex = index;

                this.SetSelectedIndexHelper( actualIndex, false );
                this.BringItemIntoView( index, keyAction );
            }
        }

		// Overload that handles the case when the user selects an item
		// from the MRU list.
		//
        internal void SelectItemByKeyboard( int actualIndex, int mruListIndex, int mruItemCount )
        {
			// The display index adds the MRU rows in front. When the item also has a visible MRU
			// copy, mruListIndex is highlighted instead.
			int index = actualIndex + mruItemCount;

            ValueListDropDownItemsCollection items = this.Items;
            if ( index < 0 || index >= items.Count )
                return;

			ValueListItem valueListItem = items[index];
			
			if ( actualIndex >= 0 )
			{
				this.HighlightItemIndex = mruListIndex >= 0 ? mruListIndex : index;
				this.SetSelectedIndexHelper( actualIndex, false );
				this.BringItemIntoView( this.HighlightItemIndex, ValueListDropDownAction.SelectNextItem );
				this.UIElement.DirtyChildElements( );
			}
		}

		internal void SelectItemByMouse( ValueListItem valueListItem )
		{
			int newSelectedIndex = this.ValueListItems.IndexOf( valueListItem );
			if ( newSelectedIndex >= 0 )
			{
				ValueListDropDown.CheckBoxInfo checkInfo = this.valueList.CheckBoxInfo;
				ItemCheckArea itemCheckArea = ( checkInfo != null ) ? checkInfo.ItemCheckArea : ItemCheckArea.CheckBox;
				bool lastMouseDownWasOnCheckBox = LastMouseDownWasOnCheckBox;
				
				// Check box clicks change the selection without a commit, so toggling items does
				// not act like choosing one.
				bool fireSelectionChangeCommited = true;
				switch ( itemCheckArea )
				{
					case ItemCheckArea.CheckBox:
						if ( lastMouseDownWasOnCheckBox )
							fireSelectionChangeCommited = false;
						break;

					case ItemCheckArea.Item:
						fireSelectionChangeCommited = false;
						break;
				}
				
				// Selection is set without scrolling, so the row under the mouse does not jump.
				this.SetSelectedIndexHelper( newSelectedIndex, false );
				if ( fireSelectionChangeCommited )
				{
					// Record the trigger of the selection change in EditorWithCombo.
					// 
					EditorWithCombo combo = this.ValueListOwner as EditorWithCombo;
					if ( null != combo )
						combo.LastSelectionChangeCommittedTrigger = SelectionChangeCommittedTrigger.MouseClick;
					
					this.OnSelectionChangeCommitted( );
				}
			}
		}

		/// <summary>
		/// Returns the value list item at the specified Point or returns null if no item was found
		/// </summary>
		/// <param name="X">X coordinate</param>
		/// <param name="Y">Y coordinate</param>
		public ValueListItem ValueListItemFromPoint( int X, int Y )
		{
			return this.ValueListItemFromPoint( new Point( X, Y ) );
		}

		/// <summary>
		/// Returns the value list item at the specified Point or returns null if no item was found
		/// </summary>
		/// <param name="point">The point relative to the drop down list's client area to check</param>
		public ValueListItem ValueListItemFromPoint( Point point )
		{
			if ( ! this.IsDroppedDown )
				return null;

			ValueListDropDownUIElement mainDropDownUIElement = this.UIElement;

			UIElement elem = mainDropDownUIElement.ElementFromPoint( point );

			// Walks up from the hit element, so hits on child parts of a row, such as its check
			// box or text, still resolve to the row's item.
			while ( elem != null )
			{
				ValueListItemUIElement item = elem as ValueListItemUIElement;

				if ( null != item )
					return item.ValueListItem;

				elem = elem.Parent;
			}

			return null;
		}

		private void VerifySelectedIndex( ref int selectedIndex )
		{
			if ( selectedIndex >= 0 )
			{
				ValueListItemsCollection items = this.ValueListItems;

				if ( selectedIndex >= items.Count )
					selectedIndex = -1;
			}
		}

		internal void SetFont( ref AppearanceData appData )
		{
			IValueListOwner ownerEmbeddable = this.ValueListOwner;

			if ( null == ownerEmbeddable ||
				null == ownerEmbeddable.Control )
				return;

			// Use the owner control's font
			this.Font = ownerEmbeddable.Control.Font;

			// Apply any font settings of the appearance if present
			if ( appData.HasFontData )
			{
				// Only font attributes actually set in the appearance override the owner control's
				// font. A null result keeps that font.
				Font attributeFont = appData.CreateFont( this.Font );

				if ( null != attributeFont )
					this.Font = attributeFont;
			}
		}

		#endregion // Public Methods

		#region IDisposable implementation

		/// <summary>
		/// Releases the handle for the control and the no 
		/// longer used objects
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( null != this.scrollManager )
					this.scrollManager.Dispose( );

				// Remove the auto close up timer
				//
				CreateAutoCloseUpTimer( false );

				// Only ListChanged is detached here; SubObjectPropChanged, attached in the
				// constructor, is not detached in this method.
				this.valueList.ListChanged -= new ValueListChangedEventHandler( this.ValueList_ListChanged );

				// Make sure the overflow gets set to null if was not specifically removed
				// previously
				if (this.toolStripOverflow != null)
					this.AttachToolStripOverflow(this.toolStripOverflow, false);

			}

			base.Dispose( disposing );
		}

		#endregion IDisposable implementation

		#region AuToCloseup Timer

		private Timer autoCloseUpTimer = null;

        /// <summary>
        /// When creating the auto closeup timer, creates a timer that closes up the drop down
        /// when the owner control is no longer on an active form. Otherwise removes the timer.
        /// </summary>
		private void CreateAutoCloseUpTimer( bool create )
		{
            if ( !create )
            {
                if ( this.autoCloseUpTimer != null )
                {
                    this.autoCloseUpTimer.Tick -= new EventHandler( this.OnAutoCloseUpTimerTick );
                    this.autoCloseUpTimer.Dispose( );
                    this.autoCloseUpTimer = null;
                }
            }
            else
            {
                if ( this.autoCloseUpTimer == null )
                {
					// We should not show ourselves as the sender of the Timer.Tick event
					this.autoCloseUpTimer = Utilities.CreateTimer( );

                    this.autoCloseUpTimer.Interval = 100;
                    // Polls every 100 ms because there is no single event here for the owner's
                    // form losing activation. A timer that already exists is reused, so a repeated
                    // create does not attach a second handler.
                    this.autoCloseUpTimer.Tick += new EventHandler( this.OnAutoCloseUpTimerTick );
                    this.autoCloseUpTimer.Enabled = true;
                }
            }
		}

		private void OnAutoCloseUpTimerTick(object sender, EventArgs e)
		{
			IValueListOwner owner = this.ValueListOwner;

			// Don't close up if the owner is a layered window form that does not allow activation.
			Control ctrl = owner != null ? owner.Control : null;
			LayeredForm.LayeredWindowForm ownerControl = ctrl as LayeredForm.LayeredWindowForm;
			bool ownerDoesNotAllowActivation = ownerControl != null ? !ownerControl.CanActivate : false;

			Control parentControl = Utilities.GetParent(ctrl);
			
			bool isWithinOverflow = parentControl is ToolStripOverflow && 
				this.toolStripOverflow == parentControl;

			// Closes only when the owner control is on no active form and every exemption fails.
			// The exemptions are an active drop down form in its parent chain, an MDI container
			// parent, hosting in the attached tool strip overflow, or a layered form that cannot
			// activate. A null owner control never closes the list.
			// Off Windows the drop-down's own window takes the activation (its deactivation closes it through
			// the drop-down manager), and without a window manager no form is ever active: neither means the
			// application lost the activation.
			Form activeForm = Form.ActiveForm;
			if ( ctrl != null &&
				null != activeForm && activeForm != this.FindForm() &&
				!Utilities.IsControlOnActiveForm( ctrl ) &&
				!IsControlOnActiveDropDownForm( ctrl ) &&
				!IsControlParentedInMdiContainer( ctrl ) &&
				!isWithinOverflow &&
				!ownerDoesNotAllowActivation )
			{
				this.DoCloseUp(true);
			}
		}

        private static bool IsControlOnActiveDropDownForm(Control control)
        {
			try
			{
				UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
				perm.Assert();

				if (control != null)
				{
					Form activeForm = Form.ActiveForm;
					if (activeForm == null)
						return false;

					for (Control tmpCtrl = control.Parent; tmpCtrl != null; tmpCtrl = tmpCtrl.Parent)
					{
						// The control does not always belong to a form within the DropDownManager. It can be hosted
						// directly on some other control which is on a form in the DropDownManager.
						if (tmpCtrl is DropDownManager.DropDownFormBase)
						{
							// A DropDownFormBase is itself counted as active if it is the active
							// form or any form in its chain of owners is. The check stops at the
							// first DropDownFormBase found going up.
							if (tmpCtrl == activeForm)
								return true;

							Form tmpForm = ((Form)tmpCtrl).Owner;
							while (tmpForm != null)
							{
								if (activeForm == tmpForm)
									return true;

								// An MDI child counts only while it is its parent's active child.
								// An inactive child ends the search with false before the parent
								// is checked.
								if (tmpForm.IsMdiChild)
								{
									Form parentForm = tmpForm.MdiParent;
									if (parentForm == null || parentForm.ActiveMdiChild != tmpForm)
										return false;

									tmpForm = parentForm;
								}
								else if (tmpForm.TopLevel)
								{
									// A top-level form follows its Owner. A non-top-level form
									// follows its ParentForm. The loop ends when either is null.
									tmpForm = tmpForm.Owner;
								}
								else
								{
									tmpForm = tmpForm.ParentForm;
								}
							}

							break;
						}
					}
				}
            }
            catch (Exception)
            {
            }
			
			return false;
        }

        private static bool IsControlParentedInMdiContainer(Control control)
        {
            Form form = Utilities.FindForm(control);

            // An MDI child, or a form with no parent, is not treated as nested in an MDI container
            // here.
            if (form == null ||
                form.IsMdiChild)
            {
                return false;
            }

            Control tmpCtrl = Utilities.GetParent(form);
            if (tmpCtrl == null)
            {
                return false;
            }

            Control parent;
            do
            {
                parent = Utilities.GetParent(tmpCtrl);

                if (parent == null)
                    break;

                tmpCtrl = parent;
            }
            while (parent is Form == false || ((Form)parent).IsMdiContainer == false);

            if (tmpCtrl != null && tmpCtrl is Form && ((Form)tmpCtrl).IsMdiContainer)
                return true;

			return false;
        }

        #endregion // AuToCloseup Timer

        #region ValueListChanged Event Handler

		private void ValueList_ListChanged( object sender, ValueListChangedEventArgs e )
		{
			// An active filter is rebuilt when the list's items change. An unfiltered view reads
			// the live list and needs nothing.
			if ( this.FilteredItems.IsFiltered )
				this.RefreshFilter();
		}

        #endregion // ValueListChanged Event Handler 

		internal static ValueListDropDown.CheckBoxInfo GetCheckBoxInfo(
			ValueList valueList, EmbeddableEditorOwnerBase owner, object ownerContext,
			Control owningControl )
		{
			if ( null == valueList || null == owner || null == owningControl )
				return null;

			// Always use the ControlUIElement.
			//
			IUltraControlElement ultraControlElement = owningControl as IUltraControlElement;
			ControlUIElementBase owningControlUIElement = null != ultraControlElement ? ultraControlElement.MainUIElement : null;

			Size checkSize = UIElementDrawParams.GetGlyphSize(
				GlyphType.CheckBox, owner, ownerContext, owningControlUIElement );

			// Support for the checkboxes within the items.
			//
			EditorCheckedListSettings settings = owner.GetCheckedListSettings( ownerContext );
			ItemCheckArea itemCheckArea = null != settings ? settings.ItemCheckArea : ItemCheckArea.CheckBox;

			return new CheckBoxInfo( checkSize, valueList, itemCheckArea );
		}

        #region Base Class Overrides

        #region OnKeyDown

        /// <summary>
        /// Raises the KeyDown event.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Give the editor a chance to do some handling before the drop down can.
            EditorWithCombo editorWithCombo = this.ValueListOwner as EditorWithCombo;
            if (editorWithCombo != null)
                editorWithCombo.InternalOnEmbeddableTextBoxListenerKeyDown(e);

            if (e.Handled == false)
                base.OnKeyDown(e);
        }

        #endregion // OnKeyDown

        #region IsInputKey

		// Allow the editor to determine whether a key is an input key.
		// 
		protected override bool IsInputKey( Keys keyData ) 
		{
		    EditorWithCombo editor = this.ValueListOwner as EditorWithCombo;
		    bool ret = null != editor ? editor.IsInputKey( keyData ) : false;
		    if ( ret )
		        return true;

		    return base.IsInputKey( keyData );
		}

        #endregion // IsInputKey

		// Subscribe to the SubObjectPropChanged event to support changes made on the ValueList
		// on the fly. For example, changes to the ValueList.Appearance should show up without
		// having to re-drop down the drop down list.
		// 
		private void ValueList_SubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( this.IsDroppedDown )
				this.UIElement.DirtyChildElements( true );
		}

        #endregion // Base Class Overrides

		internal string FormatTextForSelection( ValueListItemUIElement valueListItemUIElement, string itemFilter )
		{
			ValueListItem valueListItem = null != valueListItemUIElement ? valueListItemUIElement.ValueListItem : null;

			if ( null == valueListItem )
				return string.Empty;

			string displayText = valueListItem.DisplayString;

			if ( string.IsNullOrEmpty( displayText ) )
				return string.Empty;

			AutoSuggestFilterModeInfo filterModeInfo = null;
			if ( this.CachedTextSelections.TryGetValue( valueListItem, out filterModeInfo ) )
			{
				// The escaped form is used when the display text contains markup, so the formatted
				// label shows it as plain text around the span.
				if ( filterModeInfo.DisplayTextHasXml )
					displayText = filterModeInfo.DisplayTextEsc;

				int start = filterModeInfo.SelectionStart;
				int length = filterModeInfo.SelectionLength;

				// A cached selection range no longer inside the text, for example after the text
				// changed, returns the text unmarked rather than failing on Substring.
				if ( start + length > displayText.Length )
					return displayText;

				// Added a margin to avoid reallocations.
				// 
				StringBuilder sb = new StringBuilder( displayText.Length + 7 );
				

				if ( start > 0 )
					sb.Append( displayText.Substring( 0, start ) );

				bool drawAsSelected = this.HighlightItemIndex == valueListItemUIElement.ListIndex;
				StyleInfo hightlightStyleInfo = this.GetResolvedAutoSuggestHighlightStyleInfo( drawAsSelected );
				string highlightStyleText = hightlightStyleInfo.ToString();

				// Use markup language tags for the highlighted portion.
				if (!string.IsNullOrEmpty(highlightStyleText))
					sb.AppendFormat( "<span style=\"{0}\">", hightlightStyleInfo.ToString()  );



				sb.Append( displayText.Substring( start, length ) );

				if (!string.IsNullOrEmpty(highlightStyleText))
					sb.AppendFormat( "</span>" );

				if ((start + length) < displayText.Length)
					sb.Append(displayText.Substring(start + length));

				string result = sb.ToString();

				return result;
			}

			return displayText;
		}

		private StyleInfo GetResolvedAutoSuggestHighlightStyleInfo( bool drawAsSelected )
		{
			AppearancePropFlags requestedProps = AppearancePropFlags.BackColor | 
				AppearancePropFlags.ForeColor |
				AppearancePropFlags.FontName | 
				AppearancePropFlags.FontBold | 
				AppearancePropFlags.FontItalic |
				AppearancePropFlags.FontUnderline | 
				AppearancePropFlags.FontStrikeout | 
				AppearancePropFlags.FontSize;
			
			AppearanceData appData = Infragistics.Win.ValueList.GetResolvedAutoSuggestHighlightAppearance( this.valueList, drawAsSelected, ref requestedProps );

			StyleInfo styleInfo = new StyleInfo();

			// After the resolve call, a flag cleared in requestedProps means that property was
			// resolved. Only those properties are copied, so unresolved ones add nothing to the
			// style.
			if ((requestedProps & AppearancePropFlags.BackColor) == 0)
				styleInfo.Appearance.BackColor = appData.BackColor;

			if ((requestedProps & AppearancePropFlags.ForeColor) == 0)
				styleInfo.Appearance.ForeColor = appData.ForeColor;

			if ((requestedProps & AppearancePropFlags.FontBold) == 0)
				styleInfo.Appearance.FontData.Bold = appData.FontData.Bold;

			if ((requestedProps & AppearancePropFlags.FontItalic) == 0)
				styleInfo.Appearance.FontData.Italic = appData.FontData.Italic;

			if ((requestedProps & AppearancePropFlags.FontUnderline) == 0)
				styleInfo.Appearance.FontData.Underline = appData.FontData.Underline;

			if ((requestedProps & AppearancePropFlags.FontStrikeout) == 0)
				styleInfo.Appearance.FontData.Strikeout = appData.FontData.Strikeout;

			if ((requestedProps & AppearancePropFlags.FontName) == 0)
				styleInfo.Appearance.FontData.Name = appData.FontData.Name;

			return styleInfo;
		}

		#region AccessibilityObject

		/// <summary>
		/// Creates the accessible object for the control.
		/// </summary>
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance( )
		{
			return new ValueListDropDownControlAccessibleObject( this );
		}

		/// <summary>
		/// This class provides the accesible object for the ValueListDropDown control.
		/// </summary>
		protected class ValueListDropDownControlAccessibleObject : ControlAccessibleObject
		{
			/// <summary>
			/// Creates a new instance of this class.
			/// </summary>
			/// <param name="valueListDropDown"></param>
			public ValueListDropDownControlAccessibleObject( ValueListDropDown valueListDropDown ) : base( valueListDropDown )
			{
			}

			/// <summary>
			/// Returns the ValueListDropDown associated with this accessible object.
			/// </summary>
			ValueListDropDown ValueListDropDown
			{
				get
				{
					return this.Owner as ValueListDropDown;
				}
			}

			/// <summary>
			/// Returns the role of the accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.List;
				}
			}

			/// <summary>
			/// Gets the child element at specified index from the virtual child elements.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public override AccessibleObject GetChild( int index )
			{
				ValueListItemUIElement[] list = this.GetValueListItemUIElements( );
				if ( null == list )
					return null;

				if ( index >= 0 && index < list.Length )
				{
					AccessibleObject childObj = list[index].AccessibilityInstance;
					return childObj;
				}

				return null;
			}
			
			/// <summary>
			/// Returns the number of virtual child elements.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount( )
			{
				ValueListItemUIElement[] list = this.GetValueListItemUIElements( );
				if ( null == list )
					return 0;

				return list.Length;
			}

			private ValueListItemUIElement[] GetValueListItemUIElements( )
			{
				ValueListDropDown ddl = this.ValueListDropDown;

				ValueListDropDownUIElement ddlElem = ddl.UIElement;
				if ( null == ddlElem )
					return null;

				ValueListItemContainerUIElement containerelem = 
					ddlElem.GetDescendant( typeof( ValueListItemContainerUIElement ) ) 
					as ValueListItemContainerUIElement;
				

				
				if ( null == containerelem )
					return null;

				System.Collections.ArrayList list = new System.Collections.ArrayList( );
				foreach ( UIElement e in containerelem.ChildElements )
				{
					if ( e is ValueListItemUIElement )
						list.Add( e );				
				}

				ValueListItemUIElement[] array = list.ToArray( typeof( ValueListItemUIElement ) ) as ValueListItemUIElement[];

				return array;
			}
		}

		#endregion // AccessibilityObject

		/// <summary>
		/// Internal method that takes in the AccessibleEvents and the client id and calls into the base's
		/// AccessibilityNotifyClients.
		/// </summary>
		/// <param name="accEvent">AccessibleEvents</param>
		/// <param name="objectID">Client id</param>
		internal void InternalNotifyAccessibleClients( AccessibleEvents accEvent, int objectID )
		{
			base.AccessibilityNotifyClients( accEvent, objectID );
		}

		#region FilteredValueListDropDownManager

		internal int ApplyFilter(string text, AutoSuggestFilterMode filterMode, bool apply)
		{
			// Reset returns the index of an item equal to the filter. The caller gets it only when
			// the filter is actually applied; otherwise -1.
			int persistedFilterEqualsItemIndex = this.FilteredItems.Reset( text, filterMode );
			
			this.OnFilterApplied(apply);

			if ( ! apply )
				return -1;

			return persistedFilterEqualsItemIndex;
		}

		internal void RefreshFilter()
		{
			this.FilteredItems.Reset();

			this.OnFilterApplied(true);
		}

		/// <summary>
		/// Positions the dropdown list based on the applied filter.  Also repositions if needed to ensure that
		/// the drop down list is wholly visible onscreen.
		/// </summary>
		private void OnFilterApplied(bool apply)
		{
			// Repositions the open list for the new row count, using the last edit rectangle,
			// without reinitializing highlight or scroll.
			if ( apply && this.IsDroppedDown )
				this.ShowHelper( this.lastEditRectLocation, -1, false );
            
            // Dirty the child elements regardless of whether the list is dropped down.
            //
            this.UIElement.DirtyChildElements( true );
		}

		internal FilteredValueListDropDownItemsCollection FilteredItems
		{
			get
			{
				if ( this.filteredItems == null )
					this.filteredItems = new FilteredValueListDropDownItemsCollection( this );

				return this.filteredItems;
			}
		}

		internal bool HasFilteredItemsCollectionBeenCreated
		{
			get { return this.filteredItems != null; }
		}

		// Internal so it's accessible from ValueListDropDownItemsCollection.
		// 
		internal Dictionary<ValueListItem, AutoSuggestFilterModeInfo> CachedTextSelections
		{
			get
			{
				if ( null == this.cachedTextSelections )
					this.cachedTextSelections = new Dictionary<ValueListItem, AutoSuggestFilterModeInfo>( );

				return this.cachedTextSelections;
			}
		}
		
		// Used to determine whether to display items using the formatted link label.
		//
		internal bool ShouldItemsUseFormattedTextElement( out string itemFilter )
		{
			itemFilter = string.Empty;

			if ( null == this.filteredItems )
				return false;

			AutoSuggestFilterMode filterMode = this.filteredItems.FilterMode;

			if ( !this.ValueList.ShouldFormatFilteredItems( filterMode ) )
				return false;

			itemFilter = this.filteredItems.ItemFilter;
			// The formatted label is used only when the filter mode asks for formatting and a
			// filter string is present.
			return ! string.IsNullOrEmpty( itemFilter );
		}

		#endregion // FilteredValueListDropDownManager

		#region IGestureConsumer Implementation

		int IGestureConsumer.ConvertItemsToScrollUnits( UIElement containerElement, System.Windows.Forms.Orientation orientation, int items )
		{
			return items;
        }

        int IGestureConsumer.ConvertPixelsToScrollUnits(UIElement containerElement, System.Windows.Forms.Orientation orientation, int pixels)
        {
            // Converts pixels to rows using the smallest row height, at least 1. With 20 px rows,
            // a 65 px pan is 3 rows.
            if (containerElement == null)
                return pixels;

            // Should never divide by 0
            int minItemHeight = 1;

            ValueList valueList = this.ValueList;
            ValueListItemMetrics itemMetrics = valueList != null
                ? valueList.ItemMetrics
                : null;

            if (itemMetrics != null)
                minItemHeight = Math.Max(itemMetrics.GetItemSize(null).Height, 1);

            return pixels / minItemHeight;
        }

		GestureInfo IGestureConsumer.GetGestureInfo( Point clientPos )
		{
			GestureInfo ret = null;
			UIElement elem = this.UIElement;
			elem = null != elem ? elem.ElementFromPoint( clientPos ) : null;

			GestureModes gestureModes = Infragistics.Win.Touch.GestureModes.All;
			UIElement containerElem = null;

			for ( ; null != elem; elem = elem.Parent )
			{
				// Touches on the scroll bar get no gestures, so the bar handles them itself.
				if ( elem is UltraWinScrollBar.ScrollBarUIElement )
				{
					gestureModes = Infragistics.Win.Touch.GestureModes.None;
					break;
				}

				containerElem = elem as ValueListItemContainerUIElement;
				if ( null != containerElem )
					break;
			}

			// Panning is offered only when an enabled vertical scroll bar exists.
			UltraWinScrollBar.ScrollBarInfo scrollBarInfo = this.ScrollManager.HasVScrollBarInfo
				? this.ScrollManager.VScrollBarInfo : null;

			if ( null != scrollBarInfo && ! scrollBarInfo.EnabledResolved )
				scrollBarInfo = null;

			ret = new Infragistics.Win.Touch.GestureInfo( null, scrollBarInfo,
				gestureModes, containerElem );

			return ret;
		}

		bool IGestureConsumer.StartDragSelection( UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType )
		{
			initialSelection = null;
			selectableItemType = null;
			return false;
		}

		bool IGestureConsumer.GesturesEnabled
		{
			get
			{
				if ( !this.Enabled )
					return false;

				ValueListDropDownUltraControl ddUC = this.ValueListDropDownUltraControl;
				IGestureConsumer ownerGC = ddUC.OwnerUltraControl as IGestureConsumer;
				// Gestures follow the owner control: on only when it is a gesture consumer with
				// gestures enabled.
				return null != ownerGC && ownerGC.GesturesEnabled;
			}
		}

		bool IGestureConsumer.SupportsPressAndHold( Point clientPos )
		{
			return false;
		}

		Infragistics.Win.Touch.SupportedPanningActions IGestureConsumer.GetSupportedPanningActions( UIElement containerElement, Point clientPos )
		{
			SupportedPanningActions ret = SupportedPanningActions.None;
			
			if ( null == containerElement )
				return ret;

			UltraWinScrollBar.ScrollBarInfo scrollBarInfo = this.ScrollManager.HasVScrollBarInfo
				? this.ScrollManager.VScrollBarInfo : null;

			if ( null != scrollBarInfo && scrollBarInfo.EnabledResolved  )
				ret |= SupportedPanningActions.VerticalScrolling;

			return ret;
		}

		bool IGestureConsumer.PerformDefaultAction( GestureEventArgs eventArgs )
		{
			return false;
        }

        void IGestureConsumer.StartGesture(Gesture gesture)
        {
        }

		void IGestureConsumer.RaiseEvent( GestureEventIds eventId, EventArgs eventArgs )
		{
			// Gesture events are raised on the owner control rather than on the drop down.
			UltraControlBase ubc = this.ValueListDropDownUltraControl.OwnerUltraControl as UltraControlBase;
			if ( null != ubc )
				UltraControlBase.RaiseGestureEvent( ubc, eventId, eventArgs );
		}
		#endregion // IGestureConsumer Implementation

        #region AutomationPeer

        protected override IRawElementProviderFragment CreateUIAutomationProvider(object context)
        {
            // Only the drop down itself gets the stub provider; other contexts use the base
            // provider.
            if (context == this)
            {
                ValueListDropDownUIAProviderStub fauxProvider = new ValueListDropDownUIAProviderStub(this);

                return fauxProvider.Provider;
            }

            return base.CreateUIAutomationProvider(context);
        }

        #endregion // AutomationPeer

		#region CheckBoxInfo

		/// <summary>
		/// Holds the check box settings of the drop down items.
		/// </summary>
		internal class CheckBoxInfo
		{
			internal CheckStyle Style;
			internal ItemCheckArea ItemCheckArea;
			private Margins padding;
			internal Size Size = Size.Empty;
			internal ContentAlignment Alignment = ContentAlignment.MiddleLeft;

			internal CheckBoxInfo( Size size, ValueList valueList, ItemCheckArea itemCheckArea )
			{
				this.Size = size;
				this.Style = valueList.CheckBoxStyle;
				this.Alignment = valueList.CheckBoxAlignment;
				this.ItemCheckArea = itemCheckArea;
			}

			/// <summary>
			/// Returns the padding around the check box based on its alignment.
			/// </summary>
			public Margins Padding
			{
				get
				{
					if ( null == this.padding )
					{
						// Padding is 1 on every side, plus 2 on the side facing the text. A
						// right-aligned box gets it on the left; left, center and other alignments
						// get it on the right. The result is computed once, since Alignment is
						// read only on first use.
						this.padding = new Margins( 1, 1, 1, 1, false );

						switch ( this.Alignment )
						{
							case ContentAlignment.TopLeft:
							case ContentAlignment.MiddleLeft:
							case ContentAlignment.MiddleCenter:
							case ContentAlignment.BottomLeft:
								this.padding.Right = 2;
								break;

							case ContentAlignment.TopRight:
							case ContentAlignment.MiddleRight:
							case ContentAlignment.BottomRight:
								this.padding.Left = 2;
								break;
						}
					}

					return this.padding;
				}
			}
		}

		#endregion // CheckBoxInfo
    }
}
