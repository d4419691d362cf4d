using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A tool that drops something down; AfterToolCloseup is raised when it closes up.
	/// </summary>
	public abstract partial class PopupToolBase : ToolBase
	{
		/// <summary>Raised after the tool's drop-down closed.</summary>
		public event ToolDropdownEventHandler AfterToolCloseup;

		protected PopupToolBase( string key ) : base( key )
		{
		}

		internal void OnAfterToolCloseup()
		{
			PopupToolBase root = this.RootTool as PopupToolBase;
			PopupToolBase tool = null != root ? root : this;
			if ( null != tool.AfterToolCloseup )
				tool.AfterToolCloseup( this, new ToolDropdownEventArgs( this ) );
		}
	}

	/// <summary>How a state button tool shows its state in a menu.</summary>
	public enum StateButtonMenuDisplayStyle
	{
		DisplayCheckmark,
		DisplayToolImage,
		Always,
	}

	/// <summary>
	/// A button that is checked or not: a click toggles it (in an option set, checks it and
	/// unchecks the set's others) and raises ToolClick. Instances share the root tool's state.
	/// </summary>
	public class StateButtonTool : ToolBase
	{
		private bool isChecked;
		private bool displayCheckmark = true;
		private StateButtonMenuDisplayStyle menuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
		private string optionSetKey;

		public StateButtonTool( string key ) : this( key, null )
		{
		}

		public StateButtonTool( string key, string optionSetKey ) : base( key )
		{
			this.optionSetKey = string.IsNullOrEmpty( optionSetKey ) ? null : optionSetKey;
		}

		private StateButtonTool Root
		{
			get { return this.RootTool as StateButtonTool ?? this; }
		}

		/// <summary>True when the button is checked.</summary>
		public bool Checked
		{
			get { return this.Root.isChecked; }
			set
			{
				StateButtonTool root = this.Root;
				if ( root.isChecked == value )
					return;

				UltraToolbarsManager manager = this.ToolbarsManager;
				if ( value && null != root.optionSetKey && null != manager )
				{
					foreach ( ToolBase tool in manager.Tools )
					{
						StateButtonTool other = tool as StateButtonTool;
						if ( null != other && other != root && other.isChecked && string.Equals( other.optionSetKey, root.optionSetKey, StringComparison.OrdinalIgnoreCase ) )
							other.isChecked = false;
					}
				}
				else if ( !value && null != root.optionSetKey && null != manager )
				{
					OptionSet set = manager.OptionSets[ root.optionSetKey ];
					if ( null != set && !set.AllowAllUp )
						return;
				}

				root.isChecked = value;
				if ( null != manager )
					manager.DirtyToolbars();
			}
		}

		/// <summary>The key of the option set the button is in, or null.</summary>
		public string OptionSetKey
		{
			get { return this.Root.optionSetKey; }
			set { this.Root.optionSetKey = string.IsNullOrEmpty( value ) ? null : value; }
		}

		/// <summary>Whether a menu shows a checkmark beside the checked button.</summary>
		public bool DisplayCheckmark
		{
			get { return this.displayCheckmark; }
			set { this.displayCheckmark = value; }
		}

		/// <summary>How a menu shows the button's state.</summary>
		public StateButtonMenuDisplayStyle MenuDisplayStyle
		{
			get { return this.menuDisplayStyle; }
			set { this.menuDisplayStyle = value; }
		}

		internal override ToolBase CreateInstance()
		{
			StateButtonTool tool = new StateButtonTool( this.Key );
			tool.displayCheckmark = this.displayCheckmark;
			tool.menuDisplayStyle = this.menuDisplayStyle;
			return tool;
		}

		/// <summary>A click toggles the button, then ToolClick is raised.</summary>
		internal override void PerformClick()
		{
			if ( !this.SharedProps.Enabled )
				return;

			this.Checked = !this.Checked;
			base.PerformClick();
		}

		internal override ToolStripItem CreateMenuItem( UltraToolbarsManager manager )
		{
			ToolStripMenuItem item = new ToolStripMenuItem( this.SharedProps.Caption ?? this.Key );
			item.Enabled = this.SharedProps.Enabled;
			item.Checked = this.Checked && this.displayCheckmark;
			StateButtonTool tool = this;
			item.Click += delegate { tool.PerformClick(); };
			return item;
		}
	}

	/// <summary>An item of a list tool.</summary>
	public class ListToolItem
	{
		private readonly string key;
		private string text;

		public ListToolItem( string key, string text )
		{
			this.key = key;
			this.text = text;
		}

		public string Key
		{
			get { return this.key; }
		}

		public string Text
		{
			get { return this.text; }
			set { this.text = value; }
		}
	}

	/// <summary>The items of a list tool.</summary>
	public class ListToolItemsCollection : IEnumerable
	{
		private readonly ArrayList items = new ArrayList();

		public int Count
		{
			get { return this.items.Count; }
		}

		public ListToolItem this[ int index ]
		{
			get { return (ListToolItem)this.items[ index ]; }
		}

		public ListToolItem Add( string key, string text )
		{
			ListToolItem item = new ListToolItem( key, text );
			this.items.Add( item );
			return item;
		}

		public int IndexOf( ListToolItem item )
		{
			return this.items.IndexOf( item );
		}

		public void Clear()
		{
			this.items.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}
	}

	/// <summary>
	/// A tool that shows its items in a menu, one menu item each; clicking an item selects it and
	/// raises ToolClick for the tool.
	/// </summary>
	public class ListTool : ToolBase, IListToolDesignerInfo
	{
		private readonly ListToolItemsCollection items = new ListToolItemsCollection();
		private int selectedItemIndex = -1;
		private bool displayCheckmark = true;

		public ListTool( string key ) : base( key )
		{
		}

		private ListTool Root
		{
			get { return this.RootTool as ListTool ?? this; }
		}

		/// <summary>The items (the root tool's).</summary>
		public ListToolItemsCollection ListToolItems
		{
			get { return this.Root.items; }
		}

		/// <summary>The item last clicked, or null.</summary>
		public ListToolItem SelectedItem
		{
			get
			{
				ListTool root = this.Root;
				return root.selectedItemIndex >= 0 && root.selectedItemIndex < root.items.Count ? root.items[ root.selectedItemIndex ] : null;
			}
		}

		public int SelectedItemIndex
		{
			get { return this.Root.selectedItemIndex; }
			set { this.Root.selectedItemIndex = value; }
		}

		/// <summary>Whether the selected item shows a checkmark.</summary>
		public bool DisplayCheckmark
		{
			get { return this.displayCheckmark; }
			set { this.displayCheckmark = value; }
		}

		internal override ToolBase CreateInstance()
		{
			ListTool tool = new ListTool( this.Key );
			tool.displayCheckmark = this.displayCheckmark;
			return tool;
		}

		/// <summary>One menu item per list item (none when the list is empty).</summary>
		internal override void AddMenuItems( ToolStripItemCollection items, UltraToolbarsManager manager )
		{
			ListTool tool = this;
			for ( int i = 0; i < this.ListToolItems.Count; i++ )
			{
				int index = i;
				ToolStripMenuItem item = new ToolStripMenuItem( this.ListToolItems[ i ].Text );
				item.Checked = this.displayCheckmark && index == this.SelectedItemIndex;
				item.Click += delegate
				{
					tool.SelectedItemIndex = index;
					tool.PerformClick();
				};
				items.Add( item );
			}
		}
	}

	/// <summary>A set of state buttons of which one is checked at a time.</summary>
	public class OptionSet
	{
		private readonly string key;
		private bool allowAllUp = true;

		public OptionSet( string key )
		{
			this.key = key;
		}

		public string Key
		{
			get { return this.key; }
		}

		/// <summary>Whether the checked button of the set can be unchecked, leaving none checked.</summary>
		public bool AllowAllUp
		{
			get { return this.allowAllUp; }
			set { this.allowAllUp = value; }
		}
	}

	/// <summary>The manager's option sets, by key.</summary>
	public class OptionSetCollection : IEnumerable, IOptionSetsCollectionDesignerInfo
	{
		private readonly ArrayList sets = new ArrayList();

		public int Count
		{
			get { return this.sets.Count; }
		}

		public OptionSet this[ string key ]
		{
			get
			{
				foreach ( OptionSet set in this.sets )
				{
					if ( string.Equals( set.Key, key, StringComparison.OrdinalIgnoreCase ) )
						return set;
				}

				return null;
			}
		}

		public bool Exists( string key )
		{
			return null != this[ key ];
		}

		/// <summary>Adds a set with the key; each key once.</summary>
		public OptionSet Add( string key )
		{
			return this.Add( true, key );
		}

		/// <summary>Adds a set with the key that does or does not let its buttons all be up; each key once.</summary>
		public OptionSet Add( bool allowAllUp, string key )
		{
			if ( string.IsNullOrEmpty( key ) )
				throw new ArgumentNullException( "key" );

			if ( this.Exists( key ) )
				throw new ArgumentException( "An option set with the key '" + key + "' is already in the collection.", "key" );

			OptionSet set = new OptionSet( key );
			set.AllowAllUp = allowAllUp;
			this.sets.Add( set );
			return set;
		}

		public void Remove( OptionSet set )
		{
			this.sets.Remove( set );
		}

		public IEnumerator GetEnumerator()
		{
			return this.sets.GetEnumerator();
		}
	}

	/// <summary>A combo box tool; in a menu it shows as an item that clicks.</summary>
	public class ComboBoxTool : ToolBase, IComboBoxToolDesignerInfo
	{
		public ComboBoxTool( string key ) : base( key ) { }

		internal override ToolBase CreateInstance() { return new ComboBoxTool( this.Key ); }
	}

	/// <summary>A tool hosting a control; in a menu it shows as an item that clicks.</summary>
	public class ControlContainerTool : ToolBase
	{
		public ControlContainerTool( string key ) : base( key ) { }

		internal override ToolBase CreateInstance() { return new ControlContainerTool( this.Key ); }
	}

	/// <summary>A font list tool; in a menu it shows as an item that clicks.</summary>
	public class FontListTool : ComboBoxTool
	{
		public FontListTool( string key ) : base( key ) { }

		internal override ToolBase CreateInstance() { return new FontListTool( this.Key ); }
	}

	/// <summary>A tool showing its caption.</summary>
	public class LabelTool : ToolBase
	{
		public LabelTool( string key ) : base( key ) { }

		internal override ToolBase CreateInstance() { return new LabelTool( this.Key ); }
	}

	/// <summary>The list of MDI child windows; in a menu it shows as an item that clicks.</summary>
	public class MdiWindowListTool : ToolBase
	{
		public MdiWindowListTool( string key ) : base( key ) { }

		internal override ToolBase CreateInstance() { return new MdiWindowListTool( this.Key ); }
	}

	/// <summary>A colour picker drop-down; in a menu it shows as an item that clicks.</summary>
	public class PopupColorPickerTool : PopupToolBase
	{
		public PopupColorPickerTool( string key ) : base( key ) { }

		internal override ToolBase CreateInstance() { return new PopupColorPickerTool( this.Key ); }
	}

	/// <summary>A drop-down of a control; in a menu it shows as an item that clicks.</summary>
	public class PopupControlContainerTool : PopupControlContainerToolBase
	{
		public PopupControlContainerTool( string key ) : base( key ) { }

		internal override ToolBase CreateInstance() { return new PopupControlContainerTool( this.Key ); }
	}

	/// <summary>A text box tool; in a menu it shows as an item that clicks.</summary>
	public class TextBoxTool : ToolBase
	{
		public TextBoxTool( string key ) : base( key ) { }

		internal override ToolBase CreateInstance() { return new TextBoxTool( this.Key ); }
	}

	/// <summary>A task pane tool; in a menu it shows as an item that clicks.</summary>
	public class TaskPaneTool : ToolBase
	{
		public TaskPaneTool( string key ) : base( key ) { }

		internal override ToolBase CreateInstance() { return new TaskPaneTool( this.Key ); }
	}

	/// <summary>A progress bar tool; in a menu it shows as an item that clicks.</summary>
	public class ProgressBarTool : ToolBase
	{
		public ProgressBarTool( string key ) : base( key ) { }

		internal override ToolBase CreateInstance() { return new ProgressBarTool( this.Key ); }
	}

	/// <summary>A masked edit tool; in a menu it shows as an item that clicks.</summary>
	public class MaskedEditTool : ToolBase
	{
		public MaskedEditTool( string key ) : base( key ) { }

		internal override ToolBase CreateInstance() { return new MaskedEditTool( this.Key ); }
	}

	/// <summary>The tool a drop-down or close-up is about.</summary>
	public class ToolDropdownEventArgs : EventArgs
	{
		private readonly ToolBase tool;

		public ToolDropdownEventArgs( ToolBase tool )
		{
			this.tool = tool;
		}

		public ToolBase Tool
		{
			get { return this.tool; }
		}
	}

	public delegate void ToolDropdownEventHandler( object sender, ToolDropdownEventArgs e );

	/// <summary>Makes the tools of the registered tool types.</summary>
	internal interface IToolProvider
	{
		ToolBase CreateToolInstance( Guid toolID, string key );
	}

	/// <summary>The owner of a tools collection (the manager, a ribbon group, the quick access toolbar).</summary>
	internal interface IToolsCollectionOwner
	{
		UltraToolbarsManager ToolbarsManager { get; }
	}

	/// <summary>An object whose popup items the manager shows.</summary>
	internal interface IPopupItemProvider
	{
	}

	/// <summary>A component the designer's code serializer writes.</summary>
	internal interface ICodeDomSerializable
	{
	}

	/// <summary>A component the designer's code serializer writes, with more options.</summary>
	internal interface ICodeDomSerializableEX
	{
	}
}
