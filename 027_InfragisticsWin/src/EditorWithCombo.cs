using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win
{
	/// <summary>
	/// A text editor with a drop-down list of values: the owner's value list (or the editor's own) drops down under
	/// the element being edited from its button, F4 or Alt+Down; an item picked by click or by the arrow keys and
	/// Enter is the value, shown by its text. Typed text that starts an item's text is completed to it
	/// (AutoCompleteMode Append); a text that matches no item is kept as typed.
	/// </summary>
	public class EditorWithCombo : EditorWithText, IValueListOwner, IMRUListProvider
	{
		private DrawMode drawMode = DrawMode.Normal;
		private bool hasMRUList;
		private int maxMRUItems = 5;
		private System.Collections.ArrayList mruList = new System.Collections.ArrayList();
		private int lastDpi;
		private ValueList internalValueList;
		private DropDownStyle dropDownStyle = DropDownStyle.DropDown;
		private AutoCompleteMode autoCompleteMode = AutoCompleteMode.None;
		private AutoCompleteModeInfo autoCompleteModeInfo;
		private SelectionChangeCommittedTrigger lastSelectionChangeCommittedTrigger = SelectionChangeCommittedTrigger.None;
		private bool appendOnTextChange;
		private bool inAutoComplete;
		private bool committingItem;

		/// <summary>Raised when the user commits an item of the list (by click or by key).</summary>
		public event EventHandler SelectionChangeCommitted;

		/// <summary>Creates a combo editor with no default owner.</summary>
		public EditorWithCombo()
		{
		}

		/// <summary>Creates a combo editor whose owner, where none is given, is defaultOwner.</summary>
		public EditorWithCombo( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}

		/// <summary>The editor's own value list, used when the owner gives none.</summary>
		public virtual ValueList InternalValueList
		{
			get
			{
				if ( null == this.internalValueList )
					this.internalValueList = new ValueList();
				return this.internalValueList;
			}
		}

		/// <summary>The value list in use: the owner's for the element being edited, else the editor's own.</summary>
		public virtual IValueList ValueList
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				return null != element ? this.GetValueList( element ) : this.InternalValueList;
			}
		}

		/// <summary>Whether text can be typed (DropDown) or only items picked (DropDownList).</summary>
		public DropDownStyle DropDownStyle
		{
			get { return this.dropDownStyle; }
			set { this.dropDownStyle = value; }
		}

		/// <summary>Whether typed text is completed to the first item it starts (Append, SuggestAppend).</summary>
		public AutoCompleteMode AutoCompleteMode
		{
			get { return this.autoCompleteMode; }
			set { this.autoCompleteMode = value; }
		}

		internal AutoCompleteModeInfo AutoCompleteModeInfo
		{
			get
			{
				if ( null == this.autoCompleteModeInfo )
					this.autoCompleteModeInfo = new AutoCompleteModeInfo();
				return this.autoCompleteModeInfo;
			}
		}

		/// <summary>Whether the list's rows are drawn by the list or by DrawValueListItem handlers.</summary>
		public DrawMode DrawMode
		{
			get { return this.drawMode; }
			set { this.drawMode = value; }
		}

		/// <summary>Whether the items committed last are shown again at the top of the drop-down.</summary>
		public bool HasMRUList
		{
			get { return this.hasMRUList; }
			set { this.hasMRUList = value; }
		}

		/// <summary>The most items the most-recently-used list keeps.</summary>
		public int MaxMRUItems
		{
			get { return this.maxMRUItems; }
			set { this.maxMRUItems = Math.Max( 0, value ); }
		}

		/// <summary>What committed the selection last.</summary>
		internal SelectionChangeCommittedTrigger LastSelectionChangeCommittedTrigger
		{
			get { return this.lastSelectionChangeCommittedTrigger; }
			set { this.lastSelectionChangeCommittedTrigger = value; }
		}

		/// <summary>Whether the list is dropped down.</summary>
		public bool IsDroppedDown
		{
			get
			{
				IValueList valueList = this.IsInEditMode ? this.ValueList : this.internalValueList;
				return null != valueList && valueList.IsDroppedDown;
			}
		}

		/// <summary>The value list of the element: the owner's, else the editor's own.</summary>
		protected internal virtual IValueList GetValueList( EmbeddableUIElementBase element )
		{
			IValueList valueList = null != element && null != element.Owner ? element.Owner.GetValueList( element.OwnerContext ) : null;
			return null != valueList ? valueList : this.InternalValueList;
		}

		/// <summary>
		/// The text of the owner's value-list item whose data value is dataValue; null when the owner has no value
		/// list or no item has the value. The item found is kept as the owner's editor context (tried first next time)
		/// while not editing.
		/// </summary>
		internal static string GetValueListItemDisplayTextFromDataValue( object dataValue, EmbeddableEditorOwnerBase owner, object ownerContext, bool isInEditMode )
		{
			IValueList valueList = owner != null ? owner.GetValueList( ownerContext ) : null;
			if ( valueList == null )
				return null;

			int index = isInEditMode ? valueList.SelectedItemIndex : -1;
			if ( !isInEditMode )
			{
				object context = owner.GetEditorContext( ownerContext );
				if ( context is int )
					index = (int)context;
			}

			string text = valueList.GetText( dataValue, ref index );
			if ( !isInEditMode && index > -1 )
				owner.SetEditorContext( ownerContext, index );
			return text;
		}

		// The editor's list for an owner that gives none.
		private IValueList GetValueList( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			IValueList valueList = null != owner ? owner.GetValueList( ownerContext ) : null;
			return null != valueList ? valueList : this.internalValueList;
		}

		/// <summary>Drops the list down; returns whether it is dropped down.</summary>
		public override bool DropDown()
		{
			if ( !this.IsInEditMode )
				return false;
			if ( this.IsDroppedDown )
				return true;
			return this.DoDropDown();
		}

		/// <summary>Drops the value list down under the element being edited, with the item of the edit text selected.</summary>
		protected virtual bool DoDropDown()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			IValueList valueList = this.ValueList;
			Control control = null != element && null != element.Owner ? element.Owner.GetControl( element.OwnerContext ) : null;
			if ( null == valueList || null == control )
				return false;
			if ( this.RaiseBeforeDropDownEvent() )
				return false;

			valueList.Activate( this );
			int index = valueList.SelectedItemIndex;
			valueList.GetValue( this.CurrentEditText, ref index );
			valueList.SelectedItemIndex = index;

			Rectangle editRect = control.RectangleToScreen( element.Rect );
			valueList.DropDown( editRect, index, this.CurrentEditText );
			if ( !valueList.IsDroppedDown )
				return false;

			this.RaiseAfterDropDownEvent();
			return true;
		}

		/// <summary>Closes the drop-down.</summary>
		public override void CloseUp()
		{
			IValueList valueList = this.IsInEditMode ? this.ValueList : this.internalValueList;
			if ( null != valueList && valueList.IsDroppedDown )
				valueList.CloseUp();
		}

		// The item of the list the edit text names; -1 for none.
		private int GetEditTextItemIndex( IValueList valueList )
		{
			int index = valueList.SelectedItemIndex;
			valueList.GetValue( this.CurrentEditText, ref index );
			return index;
		}

		// Makes the item at index of the list the value being edited (its text in the text box).
		private void SelectItem( ValueList valueList, int index )
		{
			if ( index < 0 || index >= valueList.ValueListItems.Count )
				return;

			this.committingItem = true;
			try
			{
				valueList.SelectedItemIndex = index;
				this.SetEditorValueInternal( valueList.ValueListItems[ index ].DisplayText );
				if ( null != this.TextBox )
					this.TextBox.SelectAll();
			}
			finally
			{
				this.committingItem = false;
			}
		}

		/// <summary>Notes the DPI the editor draws at; a change calls NotifyDpiChanged.</summary>
		internal void VerifyDpi( int dpi )
		{
			if ( dpi == this.lastDpi )
				return;

			bool changed = 0 != this.lastDpi;
			this.lastDpi = dpi;
			if ( changed )
				this.NotifyDpiChanged();
		}

		/// <summary>Called when the DPI the editor draws at changed (derived editors drop their scaled images).</summary>
		internal virtual void NotifyDpiChanged()
		{
		}

		/// <summary>The last defaults of an appearance the editor resolves (derived editors fill the font size).</summary>
		protected internal virtual void ResolveAppearanceUltimateDefaults( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
		}

		/// <summary>Fills what the owner left of the list's appearance with the editor's ultimate defaults.</summary>
		internal void ResolveRemainingDefaults( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			this.ResolveAppearanceUltimateDefaults( ref appData, ref requestedProps );
		}

		#region IMRUListProvider

		bool IMRUListProvider.SupportsMRUList
		{
			get { return this.hasMRUList; }
		}

		int IMRUListProvider.MaxItems
		{
			get { return this.maxMRUItems; }
		}

		System.Collections.ArrayList IMRUListProvider.MRUList
		{
			get { return this.mruList; }
		}

		void IMRUListProvider.OnSelectionChangeCommitted( ValueListItem item )
		{
			if ( !this.hasMRUList || null == item )
				return;

			this.mruList.Remove( item.DataValue );
			this.mruList.Insert( 0, item.DataValue );
			while ( this.mruList.Count > this.maxMRUItems )
				this.mruList.RemoveAt( this.mruList.Count - 1 );
		}

		#endregion IMRUListProvider

		#region Keys

		/// <summary>
		/// F4 and Alt+Down drop the list down or close it; while it is dropped down the arrow, page, Home and End keys
		/// move its selection, Enter commits the selected item and Escape closes it; while closed Up and Down pick the
		/// item before or after the one of the edit text.
		/// </summary>
		protected internal override void InternalOnEmbeddableTextBoxListenerKeyDown( KeyEventArgs e )
		{
			if ( e.Handled || !this.IsInEditMode )
				return;

			if ( e.KeyCode == Keys.F4 && !e.Alt || e.KeyCode == Keys.Down && e.Alt || e.KeyCode == Keys.Up && e.Alt )
			{
				if ( this.IsDroppedDown )
					this.CloseUp();
				else
					this.DropDown();
				e.Handled = true;
				return;
			}

			ValueList valueList = this.ValueList as ValueList;
			if ( null == valueList )
				return;

			if ( this.IsDroppedDown )
			{
				ValueListDropDown dropDown = valueList.DropDown;
				switch ( e.KeyCode )
				{
					case Keys.Up: dropDown.PerformAction( ValueListDropDownAction.SelectPreviousItem ); break;
					case Keys.Down: dropDown.PerformAction( ValueListDropDownAction.SelectNextItem ); break;
					case Keys.PageUp: dropDown.PerformAction( ValueListDropDownAction.PageUp ); break;
					case Keys.PageDown: dropDown.PerformAction( ValueListDropDownAction.PageDown ); break;
					case Keys.Home: dropDown.PerformAction( ValueListDropDownAction.SelectFirstItem ); break;
					case Keys.End: dropDown.PerformAction( ValueListDropDownAction.SelectLastItem ); break;
					case Keys.Enter:
						this.lastSelectionChangeCommittedTrigger = SelectionChangeCommittedTrigger.Keyboard;
						dropDown.PerformAction( ValueListDropDownAction.CommitSelection );
						dropDown.PerformAction( ValueListDropDownAction.CloseDropDown );
						break;
					case Keys.Escape: dropDown.PerformAction( ValueListDropDownAction.CloseDropDown ); break;
					default: return;
				}
				e.Handled = true;
				return;
			}

			if ( e.KeyCode == Keys.Up || e.KeyCode == Keys.Down )
			{
				int index = this.GetEditTextItemIndex( valueList );
				index = e.KeyCode == Keys.Up ? Math.Max( 0, index - 1 ) : Math.Min( valueList.ValueListItems.Count - 1, index + 1 );
				this.SelectItem( valueList, index );
				e.Handled = true;
			}
		}

		/// <summary>A typed character (not a control key) lets the text change that follows complete the text to an item.</summary>
		protected internal override void InternalOnEmbeddableTextBoxListenerKeyPress( KeyPressEventArgs e )
		{
			this.appendOnTextChange = !char.IsControl( e.KeyChar );
		}

		/// <summary>Completes typed text to the first item whose text starts with it (AutoCompleteMode Append or SuggestAppend), selecting the part added.</summary>
		internal override void OnEditTextChanged()
		{
			bool append = this.appendOnTextChange;
			this.appendOnTextChange = false;
			if ( !append || this.inAutoComplete || this.committingItem || null == this.TextBox )
				return;
			if ( AutoCompleteMode.Append != this.autoCompleteMode && AutoCompleteMode.SuggestAppend != this.autoCompleteMode )
				return;

			ValueList valueList = this.ValueList as ValueList;
			string typed = this.CurrentEditText;
			if ( null == valueList || typed.Length == 0 || this.TextBox.SelectionStart != typed.Length )
				return;

			int index = valueList.FindString( typed );
			if ( index < 0 )
				return;

			string itemText = valueList.ValueListItems[ index ].DisplayText;
			this.inAutoComplete = true;
			try
			{
				valueList.SelectedItemIndex = index;
				this.SetEditorValueInternal( itemText );
				this.TextBox.Select( typed.Length, itemText.Length - typed.Length );
			}
			finally
			{
				this.inAutoComplete = false;
			}
		}

		/// <summary>The keys the editor takes while editing: the arrow keys, Enter and Escape while dropped down.</summary>
		public override bool IsInputKey( Keys keyData )
		{
			Keys key = keyData & Keys.KeyCode;
			if ( key == Keys.Up || key == Keys.Down || key == Keys.F4 )
				return true;
			return this.IsDroppedDown && ( key == Keys.Enter || key == Keys.Escape || key == Keys.PageUp || key == Keys.PageDown || key == Keys.Home || key == Keys.End );
		}

		#endregion Keys

		#region EditorWithText

		/// <summary>The data value of the item the edit text names; else the text as typed (converted by the base editor).</summary>
		protected override object GetEditorValue()
		{
			IValueList valueList = this.IsInEditMode ? this.ValueList : null;
			if ( null != valueList )
			{
				int index = valueList.SelectedItemIndex;
				object value = valueList.GetValue( this.CurrentEditText, ref index );
				if ( index >= 0 )
					return value;
			}
			return base.GetEditorValue();
		}

		/// <summary>Whether the edit text is valid: an item's text, or any text unless DropDownList.</summary>
		public override bool IsValid
		{
			get
			{
				if ( !this.IsInEditMode )
					return false;
				IValueList valueList = this.ValueList;
				if ( null != valueList && this.GetEditTextItemIndex( valueList ) >= 0 )
					return true;
				return DropDownStyle.DropDownList != this.dropDownStyle && base.IsValid;
			}
		}

		/// <summary>A value is shown by its item's text.</summary>
		protected override string GetValueText( object value, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			IValueList valueList = this.GetValueList( owner, ownerContext );
			if ( null != valueList )
			{
				int index = valueList.SelectedItemIndex;
				string text = valueList.GetText( value, ref index );
				if ( null != text )
					return text;
			}
			return base.GetValueText( value, owner, ownerContext );
		}

		/// <summary>Shows a value by its item's text.</summary>
		public override void SetEditorValueInternal( object newVal )
		{
			IValueList valueList = this.IsInEditMode && !( newVal is string ) ? this.ValueList : null;
			if ( null != valueList )
			{
				int index = valueList.SelectedItemIndex;
				string text = valueList.GetText( newVal, ref index );
				if ( null != text )
					newVal = text;
			}
			base.SetEditorValueInternal( newVal );
		}

		/// <summary>A combo editor with this editor's settings for another default owner.</summary>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			EditorWithCombo editor = new EditorWithCombo( defaultOwner );
			editor.InitializeFrom( this );
			editor.dropDownStyle = this.dropDownStyle;
			editor.autoCompleteMode = this.autoCompleteMode;
			editor.internalValueList = this.internalValueList;
			return editor;
		}

		public override Type GetEmbeddableElementType()
		{
			return typeof( EditorWithComboUIElement );
		}

		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			EditorWithComboUIElement element = previousElement as EditorWithComboUIElement;
			if ( null == element || ( element.Parent != parentElement && element != this.ElementBeingEdited ) )
				return new EditorWithComboUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );

			element.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
			return element;
		}

		/// <summary>Leaving edit mode closes the list.</summary>
		protected override void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
		{
			base.OnBeforeExitEditMode( ref cancel, forceExit, applyChanges );
			if ( !cancel )
				this.CloseUp();
		}

		#endregion EditorWithText

		#region IValueListOwner

		/// <summary>The control the element being edited is in.</summary>
		public Control Control
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				return null != element && null != element.Owner ? element.Owner.GetControl( element.OwnerContext ) : null;
			}
		}

		IUltraControl IValueListOwner.UltraControl
		{
			get { return this.Control as IUltraControl; }
		}

		EmbeddableElementDisplayStyle IValueListOwner.DisplayStyle
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				return null != element && null != element.Owner ? element.Owner.GetDisplayStyle( element.OwnerContext ) : EmbeddableElementDisplayStyle.Default;
			}
		}

		/// <summary>The look of the drop-down's scroll bar; null for the default.</summary>
		public ScrollBarLook ScrollBarLook
		{
			get { return null; }
		}

		ScrollBarViewStyle IValueListOwner.ScrollBarViewStyle
		{
			get { return ScrollBarViewStyle.Default; }
		}

		void IValueListOwner.OnCloseUp()
		{
			if ( null != this.TextBox && this.IsInEditMode )
				this.Focus();
			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements();
			this.RaiseAfterCloseUpEvent();
		}

		void IValueListOwner.OnSelectedItemChanged()
		{
			ValueList valueList = this.ValueList as ValueList;
			if ( null == valueList || !this.IsInEditMode || this.inAutoComplete )
				return;
			int index = valueList.SelectedItemIndex;
			if ( index >= 0 )
				this.SelectItem( valueList, index );
		}

		/// <summary>The image list of the owner of the element being edited.</summary>
		public ImageList ImageList
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				return null != element && null != element.Owner ? element.Owner.GetImageList( element.OwnerContext ) : null;
			}
		}

		void IValueListOwner.OnSelectionChangeCommitted()
		{
			ValueList valueList = this.ValueList as ValueList;
			if ( null != valueList && valueList.MRUListProvider == this )
				( (IMRUListProvider)this ).OnSelectionChangeCommitted( valueList.SelectedItem );

			EventHandler handler = this.SelectionChangeCommitted;
			if ( null != handler )
				handler( this, EventArgs.Empty );
		}

		void IValueListOwner.ResolveValueListAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			this.InternalResolveValueListAppearance( ref appData, requestedProps );
		}

		Control IValueListOwner.EditControl
		{
			get { return this.TextBox; }
		}

		System.Drawing.Size IValueListOwner.SizeOfImages
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				System.Drawing.Size size;
				if ( null != element && null != element.Owner && element.Owner.GetSizeOfImages( element.OwnerContext, out size ) )
					return size;
				return new System.Drawing.Size( 16, 16 );
			}
		}

		bool IValueListOwner.IsDropDownList
		{
			get { return DropDownStyle.DropDownList == this.dropDownStyle; }
		}

		ValueListsCollection IValueListOwner.ValueLists
		{
			get { return null; }
		}

		void IValueListOwner.OnListGotFocus()
		{
		}

		/// <summary>The look of the list's items: the owner's text appearance (font and colours).</summary>
		protected internal virtual void InternalResolveValueListAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			if ( null != element && null != element.Owner )
				element.Owner.ResolveAppearance( element.OwnerContext, ref appData, ref requestedProps, EmbeddableEditorArea.Text, false, null );
		}

		#endregion IValueListOwner
	}

	/// <summary>How a combo editor's auto-complete shows its list.</summary>
	internal class AutoCompleteModeInfo
	{
		/// <summary>Whether the list shows only the items filtered by typed text (never: the whole list drops down).</summary>
		internal bool IsFilteredDropDownVisible
		{
			get { return false; }
		}
	}

	/// <summary>The element of an <see cref="EditorWithCombo"/>: its text with a drop-down button at the right.</summary>
	public class EditorWithComboUIElement : EditorWithTextUIElement
	{
		public EditorWithComboUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		internal Rectangle ButtonRect
		{
			get
			{
				Rectangle rect = this.RectInsideBorders;
				int width = Math.Min( SystemInformation.VerticalScrollBarWidth, rect.Width );
				return new Rectangle( rect.Right - width, rect.Y, width, rect.Height );
			}
		}

		public override Rectangle TextRect
		{
			get
			{
				Rectangle rect = base.TextRect;
				rect.Width = Math.Max( 0, this.ButtonRect.X - rect.X );
				return rect;
			}
		}

		protected override void PositionChildElements()
		{
			EditorWithComboDropDownButtonUIElement button = (EditorWithComboDropDownButtonUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( EditorWithComboDropDownButtonUIElement ), true );
			base.PositionChildElements();

			if ( null == button )
				button = new EditorWithComboDropDownButtonUIElement( this );
			button.Rect = this.ButtonRect;
			this.ChildElements.Add( button );
		}
	}

	/// <summary>The drop-down button of an <see cref="EditorWithCombo"/>: a click enters edit mode and drops the list down, or closes it.</summary>
	public class EditorWithComboDropDownButtonUIElement : UIElement
	{
		public EditorWithComboDropDownButtonUIElement( EditorWithComboUIElement parent ) : base( parent )
		{
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			EmbeddableUIElementBase element = (EmbeddableUIElementBase)this.Parent;
			EditorWithCombo editor = element.Editor as EditorWithCombo;
			if ( null == editor )
				return false;

			if ( editor.IsDroppedDown )
				editor.CloseUp();
			else if ( editor.IsInEditMode || editor.EnterEditMode( element ) )
				editor.DropDown();
			return true;
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			ControlPaint.DrawButton( drawParams.Graphics, rect, ButtonState.Normal );

			int size = Math.Max( 2, Math.Min( rect.Width, rect.Height ) / 4 );
			int x = rect.X + rect.Width / 2;
			int y = rect.Y + ( rect.Height - size ) / 2;
			Point[] arrow = new Point[] { new Point( x - size, y ), new Point( x + size + 1, y ), new Point( x, y + size + 1 ) };
			using ( Brush brush = new SolidBrush( SystemColors.ControlText ) )
				drawParams.Graphics.FillPolygon( brush, arrow );
		}
	}
}
