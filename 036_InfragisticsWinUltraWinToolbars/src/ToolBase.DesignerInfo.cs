using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	// The tool as the customize dialog sees it: its category and captions, the copy the dialog's
	// "copy tool" makes, and the notification of the property changes the dialog shows.
	public abstract partial class ToolBase
	{
		private int clickCount;

		/// <summary>How often this instance was clicked (the personalized menus' usage data).</summary>
		internal int ClickCount
		{
			get { return this.clickCount; }
		}

		/// <summary>A copy of the tool with a new key: its shared properties copied (cloneNewInstance: an instance of the same root tool).</summary>
		internal ToolBase Clone( string key, bool cloneNewInstance )
		{
			if ( cloneNewInstance )
				return this.CreateInstance();

			ToolBase copy = (ToolBase)Activator.CreateInstance( this.GetType(), new object[] { key } );
			this.SharedProps.CopyTo( copy.sharedProps );
			return copy;
		}

		string IToolBaseDesignerInfo.Key
		{
			get { return this.key; }
			set { this.SetKey( value ); }
		}

		/// <summary>
		/// Gives the manager's tool a new key, and its instances in the toolbars and menus with it;
		/// a key another tool has (or an empty one) is refused with an ArgumentException.
		/// </summary>
		internal void SetKey( string newKey )
		{
			if ( string.IsNullOrEmpty( newKey ) )
				throw new ArgumentException( "A tool's key can't be empty.", "newKey" );

			if ( string.Equals( newKey, this.key, StringComparison.Ordinal ) )
				return;

			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if ( null == this.manager || null == toolbarsManager )
			{
				this.key = newKey;
				return;
			}

			ToolBase existing = toolbarsManager.Tools[ newKey ];
			if ( null != existing && existing != this )
				throw new ArgumentException( "A tool with the key '" + newKey + "' is already in the collection.", "newKey" );

			foreach ( ToolBase instance in this.SharedProps.ToolInstances )
				instance.key = newKey;
			this.key = newKey;
			toolbarsManager.DirtyToolbars();
		}

		string IToolBaseDesignerInfo.CategoryResolved
		{
			get { return this.SharedProps.Category ?? string.Empty; }
		}

		string IToolBaseDesignerInfo.CaptionResolved
		{
			get
			{
				SharedProps props = this.SharedProps;
				if ( !string.IsNullOrEmpty( props.CustomizerCaption ) )
					return props.CustomizerCaption;
				return !string.IsNullOrEmpty( props.Caption ) ? props.Caption : this.key;
			}
		}

		string IToolBaseDesignerInfo.CustomizerDescriptionResolved
		{
			get { return this.SharedProps.CustomizerDescription ?? string.Empty; }
		}

		bool IToolBaseDesignerInfo.InheritedResolved
		{
			get { return false; }
		}

		object IToolBaseDesignerInfo.ObjectForPropertyGrid
		{
			get { return this; }
		}

		IToolBaseDesignerInfo IToolBaseDesignerInfo.Clone( bool cloneNewInstance )
		{
			return this.Clone( this.key, cloneNewInstance );
		}

		string IToolBaseDesignerInfo.GetTypeName()
		{
			return this.GetType().Name;
		}

		bool IToolBaseDesignerInfo.IsExactType( Type[] types )
		{
			return Array.IndexOf( types, this.GetType() ) >= 0;
		}

		void IToolBaseDesignerInfo.ResetClickCount()
		{
			this.clickCount = 0;
		}

		void IToolBaseDesignerInfo.BeginObjectSubPropertyChangeNotification( Enum[] propIds, Action<Enum, object> callback )
		{
			this.SharedProps.notifyPropIds = propIds;
			this.SharedProps.notifyCallback = callback;
		}

		void IToolBaseDesignerInfo.EndSubObjectPropertyChangeNotification()
		{
			this.SharedProps.notifyPropIds = null;
			this.SharedProps.notifyCallback = null;
		}
	}

	public partial class PopupMenuTool : IPopupToolBaseDesignerInfo
	{
		/// <summary>Closes the tool's menu if it is the one dropped down.</summary>
		void IPopupToolBaseDesignerInfo.ClosePopup()
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			ContextMenuStrip strip = null != toolbarsManager ? toolbarsManager.ActivePopup : null;
			if ( null != strip && ( strip.Tag == this || strip.Tag == this.RootTool ) )
				strip.Close();
		}
	}

	public partial class SharedProps
	{
		private string category;
		private string customizerCaption;
		private string customizerDescription;
		private readonly AppearancesSmall appearancesLarge = new AppearancesSmall();
		internal Enum[] notifyPropIds;
		internal Action<Enum, object> notifyCallback;

		/// <summary>The category the customize dialog lists the tool under (empty: unassigned).</summary>
		public string Category
		{
			get { return this.category; }
			set
			{
				this.category = value;
				this.NotifyPropChanged( PropertyIds.Category );
			}
		}

		/// <summary>The caption the customize dialog shows for the tool (empty: its caption).</summary>
		public string CustomizerCaption
		{
			get { return this.customizerCaption; }
			set
			{
				this.customizerCaption = value;
				this.NotifyPropChanged( PropertyIds.CustomizerCaption );
			}
		}

		/// <summary>The description the customize dialog shows for the tool.</summary>
		public string CustomizerDescription
		{
			get { return this.customizerDescription; }
			set { this.customizerDescription = value; }
		}

		/// <summary>The look of the tool when shown with a large image.</summary>
		public AppearancesSmall AppearancesLarge
		{
			get { return this.appearancesLarge; }
		}

		/// <summary>The usage count of the tool: the clicks of all its instances.</summary>
		internal int ClickCount
		{
			get
			{
				int count = 0;
				foreach ( ToolBase tool in this.ToolInstances )
					count += tool.ClickCount;
				return count;
			}
		}

		/// <summary>The instances of the tool in the manager's toolbars and menus, with the root tool.</summary>
		internal ICollection ToolInstances
		{
			get
			{
				ArrayList list = new ArrayList();
				if ( null == this.rootTool )
					return list;

				list.Add( this.rootTool );
				UltraToolbarsManager manager = this.rootTool.ToolbarsManager;
				if ( null == manager )
					return list;

				foreach ( UltraToolbar toolbar in manager.Toolbars )
				{
					ToolBase instance = toolbar.Tools[ this.rootTool.Key ];
					if ( null != instance )
						list.Add( instance );
				}

				foreach ( ToolBase tool in manager.Tools )
				{
					PopupMenuTool menu = tool as PopupMenuTool;
					ToolBase instance = null != menu ? menu.Tools[ this.rootTool.Key ] : null;
					if ( null != instance )
						list.Add( instance );
				}

				return list;
			}
		}

		internal void CopyTo( SharedProps target )
		{
			target.caption = this.caption;
			target.enabled = this.enabled;
			target.shortcut = Shortcut.None;
			target.visible = this.visible;
			target.category = this.category;
			target.customizerCaption = this.customizerCaption;
			target.customizerDescription = this.customizerDescription;
			target.appearancesSmall.SetAppearanceImage( this.appearancesSmall.GetAppearanceImage() );
			target.appearancesLarge.SetAppearanceImage( this.appearancesLarge.GetAppearanceImage() );
		}

		private void NotifyPropChanged( Enum id )
		{
			if ( null != this.notifyCallback && null != this.notifyPropIds && Array.IndexOf( this.notifyPropIds, id ) >= 0 )
				this.notifyCallback( id, this.rootTool );
		}
	}

	public partial class AppearancesSmall
	{
		/// <summary>The image of the appearance (an image or an index into the manager's image list), or null.</summary>
		internal object GetAppearanceImage()
		{
			return null != this.appearance ? this.appearance.Image : null;
		}

		/// <summary>Sets the image of the appearance (the customize dialog's image pick).</summary>
		internal void SetAppearanceImage( object image )
		{
			if ( null == image && null == this.appearance )
				return;

			this.Appearance.Image = image;
		}
	}

	public partial class ToolsCollection
	{
		bool IToolsCollectionBaseDesignerInfo.OwnerIsPopupMenu
		{
			get { return null != this.menu; }
		}

		int IToolsCollectionBaseDesignerInfo.Add( IToolBaseDesignerInfo tool )
		{
			return this.Add( (ToolBase)tool );
		}

		void IToolsCollectionBaseDesignerInfo.Remove( IToolBaseDesignerInfo tool )
		{
			this.Remove( (ToolBase)tool );
		}
	}
}
