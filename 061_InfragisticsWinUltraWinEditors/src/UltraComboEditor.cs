using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A drop-down editor over a <see cref="ValueList"/>, shown through an <see cref="EditorWithCombo"/>: the items of
	/// <see cref="Items"/> drop down from the editor's button (or F4, Alt+Down) and one is picked by a click or by the
	/// arrow keys and Enter; typed text is completed to the first item it starts (<see cref="AutoCompleteMode"/>), and a
	/// text that names no item is kept as typed (the value is the text, no item is selected). Each change of the
	/// selected item raises <see cref="SelectionChanged"/>.
	/// </summary>
	[DefaultProperty( "Items" ), DefaultEvent( "SelectionChanged" )]
	public partial class UltraComboEditor : UltraControlBase, ISupportInitialize
	{
		private bool alwaysInEditMode;
		private ValueList valueList = new ValueList();
		private EditorWithCombo editor;
		private ComboEditorOwner owner;
		private ComboEditorUIElement controlElement;
		private ValueListItem selectedItem;
		private object value;
		private bool synchronizing;
		private AppearanceBase appearance;
		private AppearanceBase buttonAppearance;
		private AppearanceBase itemAppearance;
		private AppearanceBase nullTextAppearance;
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;

		/// <summary>Raised when the selected item changed.</summary>
		public event EventHandler SelectionChanged;

		/// <summary>Raised when the value changed.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Creates a combo editor.</summary>
		public UltraComboEditor()
		{
			this.owner = new ComboEditorOwner( this );
			this.editor = new EditorWithCombo( this.owner );
			this.editor.ValueChanged += new EventHandler( this.OnEditorValueChanged );
			this.valueList.ValueListItems.Changed += new EventHandler( this.OnItemsChanged );
			this.SetStyle( ControlStyles.Selectable, true );
			EditorControlUIElement.FollowOwner( this, this.ApplyAppearance );
			this.Size = new Size( 144, 21 );
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new ComboEditorUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The editor the control shows its value with.</summary>
		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
		}

		/// <summary>The items offered.</summary>
		public ValueListItemsCollection Items
		{
			get { return this.valueList.ValueListItems; }
		}

		/// <summary>The chosen item, or null.</summary>
		public ValueListItem SelectedItem
		{
			get { return this.selectedItem; }
			set
			{
				if ( null != value && this.Items.IndexOf( value ) < 0 )
					throw new ArgumentException( "The item is not in the list.", "value" );

				this.Select( value );
			}
		}

		/// <summary>The index of the chosen item; -1 for none.</summary>
		public int SelectedIndex
		{
			get { return null != this.selectedItem ? this.Items.IndexOf( this.selectedItem ) : -1; }
			set { this.SelectedItem = value >= 0 && value < this.Items.Count ? this.Items[ value ] : null; }
		}

		/// <summary>The chosen item's data value, or the text typed when it names no item.</summary>
		public object Value
		{
			get { return this.value; }
			set
			{
				int index = -1;
				ValueListItem item = this.Items.GetItemFromDataValue( ref index, value );
				if ( null != item )
					this.Select( item );
				else
					this.SetValue( value, null, true );
			}
		}

		/// <summary>The text of the edit portion.</summary>
		public override string Text
		{
			get
			{
				// The base constructor may read Text before the editor is made.
				if ( null == this.editor )
					return string.Empty;
				if ( this.editor.IsInEditMode )
					return this.editor.CurrentEditText;
				if ( null != this.selectedItem )
					return this.selectedItem.DisplayText;
				return null == this.value || DBNull.Value == this.value ? string.Empty : this.value.ToString();
			}
			set
			{
				string text = null != value ? value : string.Empty;
				int index = -1;
				this.valueList.GetValue( text, ref index );
				if ( index >= 0 )
					this.Select( this.Items[ index ] );
				else
					this.SetValue( text, null, true );
			}
		}

		/// <summary>The selected part of the edit portion's text (empty while not editing).</summary>
		public string SelectedText
		{
			get { return this.editor.IsInEditMode && null != this.editor.TextBox ? this.editor.TextBox.SelectedText : string.Empty; }
			set
			{
				if ( this.editor.IsInEditMode && null != this.editor.TextBox )
					this.editor.TextBox.SelectedText = value;
			}
		}

		/// <summary>Whether text can be typed (DropDown) or only items chosen (DropDownList).</summary>
		public DropDownStyle DropDownStyle
		{
			get { return this.editor.DropDownStyle; }
			set { this.editor.DropDownStyle = value; }
		}

		/// <summary>Whether typed text is completed to the first item it starts.</summary>
		public AutoCompleteMode AutoCompleteMode
		{
			get { return this.editor.AutoCompleteMode; }
			set { this.editor.AutoCompleteMode = value; }
		}

		/// <summary>The order the items are kept in.</summary>
		public ValueListSortStyle SortStyle
		{
			get { return this.valueList.SortStyle; }
			set { this.valueList.SortStyle = value; }
		}

		/// <summary>Whether the combo stays in edit mode (its text box shown) without the focus.</summary>
		public bool AlwaysInEditMode
		{
			get { return this.alwaysInEditMode; }
			set { this.alwaysInEditMode = value; }
		}

		/// <summary>The number of items the drop-down list shows at most.</summary>
		public int MaxDropDownItems
		{
			get { return this.valueList.MaxDropDownItems; }
			set { this.valueList.MaxDropDownItems = value; }
		}

		/// <summary>Whether the drop-down shows a grab handle to resize it by.</summary>
		public DropDownResizeHandleStyle DropDownResizeHandleStyle
		{
			get { return this.valueList.DropDownResizeHandleStyle; }
			set { this.valueList.DropDownResizeHandleStyle = value; }
		}

		/// <summary>Whether the list is dropped down.</summary>
		public bool IsDroppedDown
		{
			get { return this.editor.IsDroppedDown; }
		}

		/// <summary>The look of the editor: back, text and border colors and the font.</summary>
		public AppearanceBase Appearance
		{
			get { return AppearanceProperty.Get( ref this.appearance, this.OnAppearancePropChanged ); }
			set { AppearanceProperty.Set( ref this.appearance, value, this.OnAppearancePropChanged ); }
		}

		/// <summary>The look of the drop-down button.</summary>
		public AppearanceBase ButtonAppearance
		{
			get { return this.buttonAppearance; }
			set { this.buttonAppearance = value; }
		}

		/// <summary>The look of the items in the list.</summary>
		public AppearanceBase ItemAppearance
		{
			get { return this.itemAppearance; }
			set { this.itemAppearance = value; }
		}

		/// <summary>The look of the editor when it has no value.</summary>
		public AppearanceBase NullTextAppearance
		{
			get { return this.nullTextAppearance; }
			set { this.nullTextAppearance = value; }
		}

		/// <summary>The style of the drop-down button.</summary>
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set { this.buttonStyle = value; }
		}

		/// <summary>Focuses the control (entering edit mode) and drops the list down.</summary>
		public void DropDown()
		{
			if ( !this.editor.IsInEditMode )
				this.Focus();
			if ( !this.editor.IsInEditMode )
				this.EnterEditMode();
			this.editor.DropDown();
		}

		/// <summary>Closes the list.</summary>
		public void CloseUp()
		{
			this.editor.CloseUp();
		}

		/// <summary>Raises <see cref="SelectionChanged"/>.</summary>
		protected virtual void OnSelectionChanged( EventArgs e )
		{
			EventHandler handler = this.SelectionChanged;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>Raises <see cref="ValueChanged"/> and TextChanged.</summary>
		protected virtual void OnValueChanged( EventArgs e )
		{
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();

			EventHandler handler = this.ValueChanged;
			if ( null != handler )
				handler( this, e );
			this.OnTextChanged( e );
		}

		protected override void OnGotFocus( EventArgs e )
		{
			base.OnGotFocus( e );

			if ( !this.editor.IsInEditMode )
				this.EnterEditMode();
			else
				this.editor.Focus();
		}

		private void EnterEditMode()
		{
			this.controlElement = (ComboEditorUIElement)this.ControlUIElement;
			this.controlElement.VerifyChildElements( true );
			EmbeddableUIElementBase element = this.owner.GetEditorElement( null );
			if ( null != element )
				this.editor.EnterEditMode( element );
		}

		// Makes the item the selection (its value and text), raising SelectionChanged when it is another item.
		private void Select( ValueListItem item )
		{
			if ( this.selectedItem == item && ( null == item || Equals( this.value, item.DataValue ) ) )
				return;

			this.SetValue( null != item ? item.DataValue : null, item, true );
		}

		// Sets the value and the selected item; pushes the value to the editor while editing unless the editor gave it.
		private void SetValue( object newValue, ValueListItem item, bool updateEditor )
		{
			bool selectionChanged = this.selectedItem != item;
			bool valueChanged = !Equals( this.value, newValue );
			this.selectedItem = item;
			this.value = newValue;
			this.valueList.SelectedItemIndex = null != item ? this.Items.IndexOf( item ) : -1;

			if ( updateEditor && this.editor.IsInEditMode && !this.synchronizing )
			{
				this.synchronizing = true;
				try
				{
					this.editor.Value = null != item ? item.DataValue : newValue;
				}
				finally
				{
					this.synchronizing = false;
				}
			}

			if ( valueChanged )
				this.OnValueChanged( EventArgs.Empty );
			if ( selectionChanged )
				this.OnSelectionChanged( EventArgs.Empty );
		}

		// A change of the editor's text while editing: the item it names is the selection, else the text is the value.
		private void OnEditorValueChanged( object sender, EventArgs e )
		{
			if ( this.synchronizing )
				return;

			this.synchronizing = true;
			try
			{
				int index = this.valueList.SelectedItemIndex;
				object itemValue = this.valueList.GetValue( this.editor.CurrentEditText, ref index );
				if ( index >= 0 )
					this.SetValue( itemValue, this.Items[ index ], false );
				else
					this.SetValue( this.editor.CurrentEditText, null, false );
			}
			finally
			{
				this.synchronizing = false;
			}
		}

		// The selection stays on its item while that is still in the list.
		private void OnItemsChanged( object sender, EventArgs e )
		{
			if ( null != this.selectedItem && this.Items.IndexOf( this.selectedItem ) < 0 )
				this.Select( null );
			else
				this.valueList.SelectedItemIndex = this.SelectedIndex;
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();
		}

		private void OnAppearancePropChanged( PropChangeInfo propChange )
		{
			this.ApplyAppearance();
		}

		private void ApplyAppearance()
		{
			if ( this.editor.IsInEditMode && null != this.editor.TextBox )
				this.editor.TextBox.ApplyAppearance();
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();
			this.Invalidate();
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		// The control's element: border and back color as the other editor controls draw them, with the
		// editor's element (text and drop-down button) inside.
		private class ComboEditorUIElement : EditorControlUIElement
		{
			private EmbeddableUIElementBase editorElement;

			internal ComboEditorUIElement( UltraComboEditor combo )
				: base( combo, delegate { return combo.appearance; } )
			{
			}

			internal EmbeddableUIElementBase EditorElement
			{
				get { return this.editorElement; }
			}

			protected override void PositionChildElements()
			{
				UltraComboEditor combo = (UltraComboEditor)this.Control;
				this.ChildElements.Clear();
				this.editorElement = combo.editor.GetEmbeddableElement( this, combo.owner, null, true, true, false, false, this.editorElement );
				this.editorElement.Rect = this.RectInsideBorders;
				this.ChildElements.Add( this.editorElement );
			}
		}

		// What the editor asks of the control: its value, value list and appearance.
		private class ComboEditorOwner : UltraEditorProxyOwnerBase
		{
			private UltraComboEditor combo;

			internal ComboEditorOwner( UltraComboEditor combo )
			{
				this.combo = combo;
			}

			public override object GetValue( object ownerContext )
			{
				return this.combo.value;
			}

			public override Control GetControl( object ownerContext )
			{
				return this.combo;
			}

			public override IValueList GetValueList( object ownerContext )
			{
				return this.combo.valueList;
			}

			public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
			{
				if ( null != this.combo.appearance )
					this.combo.appearance.MergeData( ref appearance, ref requestedProps );
				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
			}

			public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
			{
				return null != this.combo.controlElement ? this.combo.controlElement.EditorElement : null;
			}

			// Leaving the text box ends editing, keeping the typed value; not while the list is dropped down.
			public override void OnLeaveEditor( EmbeddableEditorBase editor )
			{
				if ( !this.combo.editor.IsDroppedDown )
					editor.ExitEditMode( false, true );
			}

			public override EmbeddableEditorBase GetEditor( object ownerContext )
			{
				return this.combo.editor;
			}
		}
	}
}
