using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A drop-down editor over a <see cref="ValueList"/>: the items of <see cref="Items"/> are
	/// offered in a drop-down list; choosing one (or setting <see cref="SelectedItem"/>) raises
	/// <see cref="SelectionChanged"/>.
	/// </summary>
	[DefaultProperty( "Items" ), DefaultEvent( "SelectionChanged" )]
	public class UltraComboEditor : UltraControlBase, ISupportInitialize
	{
		// Made before the base constructor runs, which may already read Text.
		private ComboBox comboBox = new ComboBox();
		private ValueList valueList = new ValueList();
		private EditorControlUIElement controlElement;
		private ValueListItem selectedItem;
		private bool synchronizing;
		private DropDownStyle dropDownStyle = DropDownStyle.Default;
		private AppearanceBase appearance;
		private AppearanceBase buttonAppearance;
		private AppearanceBase itemAppearance;
		private AppearanceBase nullTextAppearance;
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;

		/// <summary>Raised when the selected item changed.</summary>
		public event EventHandler SelectionChanged;

		/// <summary>Creates a combo editor.</summary>
		public UltraComboEditor()
		{
			this.comboBox.DropDownStyle = ComboBoxStyle.DropDown;
			this.comboBox.SelectedIndexChanged += new EventHandler( this.OnComboSelectedIndexChanged );
			this.comboBox.TextChanged += delegate( object sender, EventArgs e ) { this.OnTextChanged( e ); };
			this.comboBox.MouseEnter += delegate( object sender, EventArgs e ) { this.OnMouseEnter( e ); };
			this.comboBox.MouseLeave += delegate( object sender, EventArgs e ) { this.OnMouseLeave( e ); };
			this.comboBox.Dock = DockStyle.Fill;
			this.Controls.Add( this.comboBox );
			EditorControlUIElement.FollowOwner( this, this.ApplyAppearance );
			this.valueList.ValueListItems.Changed += new EventHandler( this.OnItemsChanged );
			this.Size = new Size( 144, 21 );
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new EditorControlUIElement( this, delegate { return this.appearance; } );
				return this.controlElement;
			}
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

		/// <summary>The text of the edit portion.</summary>
		public override string Text
		{
			get { return this.comboBox.Text; }
			set { this.comboBox.Text = value; }
		}

		/// <summary>The selected part of the edit portion's text.</summary>
		public string SelectedText
		{
			get { return this.comboBox.SelectedText; }
			set { this.comboBox.SelectedText = value; }
		}

		/// <summary>Whether text can be typed (DropDown) or only items chosen (DropDownList).</summary>
		public DropDownStyle DropDownStyle
		{
			get { return this.dropDownStyle; }
			set
			{
				this.dropDownStyle = value;
				this.comboBox.DropDownStyle = DropDownStyle.DropDownList == value ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			}
		}

		/// <summary>The order the items are kept in.</summary>
		public ValueListSortStyle SortStyle
		{
			get { return this.valueList.SortStyle; }
			set { this.valueList.SortStyle = value; }
		}

		/// <summary>The number of items the drop-down list shows at most.</summary>
		public int MaxDropDownItems
		{
			get { return this.comboBox.MaxDropDownItems; }
			set { this.comboBox.MaxDropDownItems = value; }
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

		/// <summary>Raises <see cref="SelectionChanged"/>.</summary>
		protected virtual void OnSelectionChanged( EventArgs e )
		{
			EventHandler handler = this.SelectionChanged;
			if ( null != handler )
				handler( this, e );
		}

		// Makes the item the selection, shows it in the drop-down and raises SelectionChanged
		// when it is another item than before.
		private void Select( ValueListItem item )
		{
			int index = null == item ? -1 : this.Items.IndexOf( item );
			if ( this.comboBox.SelectedIndex != index )
			{
				this.synchronizing = true;
				try
				{
					this.comboBox.SelectedIndex = index;
				}
				finally
				{
					this.synchronizing = false;
				}
			}

			if ( this.selectedItem == item )
				return;

			this.selectedItem = item;
			this.OnSelectionChanged( EventArgs.Empty );
		}

		private void OnComboSelectedIndexChanged( object sender, EventArgs e )
		{
			if ( this.synchronizing )
				return;

			int index = this.comboBox.SelectedIndex;
			this.Select( index >= 0 && index < this.Items.Count ? this.Items[ index ] : null );
		}

		// The drop-down gets the items again in their order; the selection stays on its item
		// while that is still in the list.
		private void OnItemsChanged( object sender, EventArgs e )
		{
			this.synchronizing = true;
			try
			{
				this.comboBox.BeginUpdate();
				this.comboBox.Items.Clear();
				foreach ( ValueListItem item in this.Items )
					this.comboBox.Items.Add( item );
				this.comboBox.EndUpdate();
			}
			finally
			{
				this.synchronizing = false;
			}

			this.Select( null != this.selectedItem && this.Items.IndexOf( this.selectedItem ) >= 0 ? this.selectedItem : null );
		}

		private void OnAppearancePropChanged( PropChangeInfo propChange )
		{
			this.ApplyAppearance();
		}

		private void ApplyAppearance()
		{
			EditorControlUIElement.ApplyAppearance( this, this.comboBox, this.appearance );
			this.Invalidate();
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			this.comboBox.FlatStyle = DefaultableBoolean.True == this.UseFlatMode ? FlatStyle.Flat : FlatStyle.Standard;
		}
	}
}
