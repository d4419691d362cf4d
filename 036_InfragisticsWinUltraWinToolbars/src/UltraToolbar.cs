using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A toolbar of an <see cref="UltraToolbarsManager"/>: a row of tool instances docked at an
	/// edge of the manager's container (in a row and column of its dock area) or floating in its
	/// own window.
	/// </summary>
	public partial class UltraToolbar : IUltraToolbarDesignerInfo
	{
		private readonly string key;
		private string text;
		private readonly ToolsCollection tools;
		private DockedPosition dockedPosition = DockedPosition.Top;
		private int dockedRow = -1;
		private int dockedColumn = -1;
		private bool isMainMenuBar;
		private bool visible = true;
		private Point floatingLocation = new Point( 100, 100 );
		internal UltraToolbarsManager manager;
		internal FloatingToolbarWindow floatingWindow;
		private DockedPosition lastDockedPosition = DockedPosition.Top;
		private Size floatingSize;
		private string accessibleName;
		private AccessibleObject accessibilityObject;

		public UltraToolbar( string key )
		{
			if ( null == key )
				throw new ArgumentNullException( "key" );

			this.key = key;
			this.text = key;
			this.tools = new ToolsCollection( this );
		}

		/// <summary>The key naming the toolbar in the manager.</summary>
		public string Key
		{
			get { return this.key; }
		}

		/// <summary>The toolbar's caption (shown on its floating window).</summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value;
				if ( null != this.floatingWindow )
					this.floatingWindow.Text = value;
				this.NotifyPropChanged( PropertyIds.Text );
			}
		}

		/// <summary>The tool instances on the toolbar.</summary>
		public ToolsCollection Tools
		{
			get { return this.tools; }
		}

		/// <summary>The tools the toolbar holds itself (the designer's code adds its tools here).</summary>
		public ToolsCollection NonInheritedTools
		{
			get { return this.tools; }
		}

		/// <summary>The manager the toolbar belongs to, or null.</summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.manager; }
		}

		/// <summary>The edge the toolbar is docked at, or Floating.</summary>
		public DockedPosition DockedPosition
		{
			get { return this.dockedPosition; }
			set
			{
				if ( this.dockedPosition == value )
					return;

				if ( this.dockedPosition != DockedPosition.Floating )
					this.lastDockedPosition = this.dockedPosition;
				this.dockedPosition = value;
				if ( null != this.manager )
					this.manager.OnToolbarDockedPositionChanged( this );
			}
		}

		/// <summary>The row of the dock area the toolbar is in (-1: after the others).</summary>
		public int DockedRow
		{
			get { return this.dockedRow; }
			set
			{
				this.dockedRow = value;
				if ( null != this.manager )
					this.manager.DirtyToolbars();
			}
		}

		/// <summary>The toolbar's place in its row (-1: after the others).</summary>
		public int DockedColumn
		{
			get { return this.dockedColumn; }
			set
			{
				this.dockedColumn = value;
				if ( null != this.manager )
					this.manager.DirtyToolbars();
			}
		}

		/// <summary>True for the form's menu bar.</summary>
		public bool IsMainMenuBar
		{
			get { return this.isMainMenuBar; }
			set { this.isMainMenuBar = value; this.NotifyPropChanged( PropertyIds.IsMainMenuBar ); }
		}

		/// <summary>Whether the toolbar is shown.</summary>
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( this.visible == value )
					return;

				this.visible = value;
				if ( null != this.manager )
					this.manager.OnToolbarDockedPositionChanged( this );
				this.NotifyPropChanged( PropertyIds.Visible );
			}
		}

		/// <summary>Where the toolbar's floating window shows (screen coordinates).</summary>
		public Point FloatingLocation
		{
			get { return null != this.floatingWindow ? this.floatingWindow.Location : this.floatingLocation; }
			set
			{
				this.floatingLocation = value;
				if ( null != this.floatingWindow )
					this.floatingWindow.Location = value;
			}
		}

		/// <summary>The window the toolbar floats in, or null while it is docked.</summary>
		public Form FloatingToolbarWindow
		{
			get { return this.floatingWindow; }
		}

		/// <summary>The edge the toolbar was docked at before it floated.</summary>
		public DockedPosition LastDockedPosition
		{
			get { return this.lastDockedPosition; }
		}

		/// <summary>Whether the floating window shows a caption (with the toolbar's text and a close button).</summary>
		internal bool ShowFloatingWindowCaption
		{
			get { return true; }
		}

		/// <summary>The name accessibility clients read (null: the toolbar's text).</summary>
		public string AccessibleName
		{
			get { return this.accessibleName; }
			set { this.accessibleName = value; }
		}

		/// <summary>True while the toolbar is shown (it and its manager are visible).</summary>
		internal bool VisibleResolved
		{
			get { return this.visible && null != this.manager && this.manager.Visible; }
		}

		/// <summary>True while one of the manager's menus is dropped down.</summary>
		internal bool IsAnyToolOpen
		{
			get { return null != this.manager && null != this.manager.ActivePopup; }
		}

		/// <summary>The toolbars here show no quick customize tool.</summary>
		internal ToolBase QuickCustomizeTool
		{
			get { return null; }
		}

		/// <summary>The smallest client size of the floating window: room for one tool.</summary>
		internal Size GetMinimumFloatingSize()
		{
			return new Size( 40, ( null != this.manager ? this.manager.FloatingToolbarCaptionHeight : 16 ) + 24 );
		}

		/// <summary>The client size the floating window needs: the toolbar's tools in a row, in the font its dock area draws with.</summary>
		internal Size CalculateFloatingWindowSize()
		{
			Size size = UltraToolbarsDockArea.MeasureToolbar( this, true, UltraToolbarsManager.FloatingCaptionFont );
			Size minimum = this.GetMinimumFloatingSize();
			return new Size( Math.Max( size.Width, minimum.Width ), size.Height );
		}

		/// <summary>The floating window's client size as last worked out.</summary>
		internal Size FloatingSize
		{
			get { return this.floatingSize; }
		}

		internal void InternalSetFloatingSize( Size size )
		{
			this.floatingSize = size;
		}

		/// <summary>The dock area the toolbar is docked in, or null.</summary>
		public UltraToolbarsDockArea DockArea
		{
			get
			{
				if ( null == this.manager || this.dockedPosition == DockedPosition.Floating )
					return null;

				return this.manager.GetDockArea( this.dockedPosition );
			}
		}

		/// <summary>The accessible object of the toolbar.</summary>
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if ( null == this.accessibilityObject )
					this.accessibilityObject = new ToolbarAccessibleObject( this );
				return this.accessibilityObject;
			}
		}

		/// <summary>The visible tool instances, in order.</summary>
		internal ToolBase[] VisibleTools
		{
			get
			{
				ArrayList list = new ArrayList();
				foreach ( ToolBase tool in this.tools )
				{
					if ( tool.SharedProps.Visible )
						list.Add( tool );
				}

				return (ToolBase[])list.ToArray( typeof( ToolBase ) );
			}
		}

		public override string ToString()
		{
			return this.key;
		}

		private class ToolbarAccessibleObject : AccessibleObject
		{
			private readonly UltraToolbar toolbar;

			internal ToolbarAccessibleObject( UltraToolbar toolbar )
			{
				this.toolbar = toolbar;
			}

			public override string Name
			{
				get { return this.toolbar.Text; }
				set { }
			}

			public override AccessibleRole Role
			{
				get { return this.toolbar.isMainMenuBar ? AccessibleRole.MenuBar : AccessibleRole.ToolBar; }
			}
		}
	}

	/// <summary>The manager's toolbars, by key.</summary>
	public partial class UltraToolbarsCollection : IEnumerable, IToolbarsCollectionDesignerInfo
	{
		private readonly ArrayList toolbars = new ArrayList();
		private readonly UltraToolbarsManager manager;

		internal UltraToolbarsCollection( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}

		public int Count
		{
			get { return this.toolbars.Count; }
		}

		public UltraToolbar this[ int index ]
		{
			get { return (UltraToolbar)this.toolbars[ index ]; }
		}

		/// <summary>The toolbar with the key, or null.</summary>
		public UltraToolbar this[ string key ]
		{
			get
			{
				foreach ( UltraToolbar toolbar in this.toolbars )
				{
					if ( string.Equals( toolbar.Key, key, StringComparison.OrdinalIgnoreCase ) )
						return toolbar;
				}

				return null;
			}
		}

		public bool Exists( string key )
		{
			return null != this[ key ];
		}

		/// <summary>Adds the toolbar; each key once.</summary>
		public int Add( UltraToolbar toolbar )
		{
			if ( null == toolbar )
				throw new ArgumentNullException( "toolbar" );

			if ( this.Exists( toolbar.Key ) )
				throw new ArgumentException( "A toolbar with the key '" + toolbar.Key + "' is already in the collection.", "toolbar" );

			toolbar.manager = this.manager;
			int index = this.toolbars.Add( toolbar );
			this.manager.OnToolbarDockedPositionChanged( toolbar );
			return index;
		}

		/// <summary>Adds a new toolbar with the key, docked at the top.</summary>
		public UltraToolbar AddToolbar( string key )
		{
			UltraToolbar toolbar = new UltraToolbar( key );
			this.Add( toolbar );
			return toolbar;
		}

		public void AddRange( UltraToolbar[] toolbars )
		{
			foreach ( UltraToolbar toolbar in toolbars )
				this.Add( toolbar );
		}

		public void Remove( UltraToolbar toolbar )
		{
			if ( !this.toolbars.Contains( toolbar ) )
				return;

			this.toolbars.Remove( toolbar );
			if ( null != toolbar.floatingWindow )
			{
				toolbar.floatingWindow.Close();
				toolbar.floatingWindow.Dispose();
				toolbar.floatingWindow = null;
			}

			toolbar.manager = null;
			this.manager.DirtyToolbars();
		}

		public void Clear()
		{
			foreach ( UltraToolbar toolbar in new ArrayList( this.toolbars ) )
				this.Remove( toolbar );
		}

		public int IndexOf( UltraToolbar toolbar )
		{
			return this.toolbars.IndexOf( toolbar );
		}

		public IEnumerator GetEnumerator()
		{
			return this.toolbars.ToArray().GetEnumerator();
		}
	}
}
