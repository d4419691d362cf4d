using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.UltraWinToolbars.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The manager as its dialogs and designers see it (<see cref="IUltraToolbarsManagerDesignerInfo"/>):
	/// creating tools and toolbars, the tool types, customize mode, the image and menu settings,
	/// and saving and loading the layout.
	/// </summary>
	public partial class UltraToolbarsManager
	{
		private DefaultableBoolean alwaysShowMenusExpanded = DefaultableBoolean.Default;
		private MenuAnimationStyle menuAnimationStyle;
		private bool showFontNamesInFont = true;
		private bool showShortcutsInToolTips;
		private bool showToolTips = true;
		private IToolbarCustomizer customizer;
		private InPlaceCustomizerBase inPlaceCustomizer;
		private ToolBase toolBeingCustomized;
		private ToolBase toolBeingDragged;
		private object componentForPropertyGrid;
		private MiniToolbarDesigner miniToolbarDesigner;
		private int loadVersion;

		/// <summary>Writes the manager's tools and toolbars to the stream.</summary>
		public void SaveAsBinary( Stream stream, bool saveCustomizations )
		{
			ToolbarsManagerSerializer.Save( this, stream );
		}

		/// <summary>Writes the manager's tools and toolbars to the stream.</summary>
		public void SaveAsBinary( Stream stream )
		{
			this.SaveAsBinary( stream, true );
		}

		/// <summary>Writes the manager's tools and toolbars to the file.</summary>
		public void SaveAsBinary( string fileName )
		{
			// File.Create overwrites an existing file, so a save that throws leaves it partly
			// written.
			using ( FileStream stream = File.Create( fileName ) )
				this.SaveAsBinary( stream, true );
		}

		/// <summary>Replaces the manager's tools and toolbars with those saved in the stream.</summary>
		public void LoadFromBinary( Stream stream )
		{
			ToolbarsManagerSerializer.Load( this, stream );
			// Bumped only after a successful load, since Load throws first otherwise. Anything
			// that read LoadVersion before can tell the layout was replaced.
			this.loadVersion++;
			this.DirtyToolbars();
			this.OnLoadHelperComplete();
		}

		/// <summary>Replaces the manager's tools and toolbars with those saved in the file.</summary>
		public void LoadFromBinary( string fileName )
		{
			using ( FileStream stream = File.OpenRead( fileName ) )
				this.LoadFromBinary( stream );
		}

		/// <summary>Makes a tool of the type with the key (not yet added to the manager), or null.</summary>
		internal ToolBase CreateTool( Guid toolID, string key )
		{
			foreach ( ToolDefinition definition in ToolDefinitions )
			{
				if ( definition.ToolID == toolID )
					return definition.CreateTool( key );
			}

			return null;
		}

		private ToolBase AddNewTool( Guid toolID, string key )
		{
			// CreateTool yields null for an unregistered ID, and that null is passed on to
			// Tools.Add.
			ToolBase tool = this.CreateTool( toolID, key );
			this.Tools.Add( tool );
			return tool;
		}

		DefaultableBoolean IUltraToolbarsManagerDesignerInfo.AlwaysShowMenusExpanded
		{
			get { return this.alwaysShowMenusExpanded; }
			set { this.alwaysShowMenusExpanded = value; }
		}

		/// <summary>Menus show all their tools here (no recently-used filtering).</summary>
		bool IUltraToolbarsManagerDesignerInfo.AlwaysShowMenusExpandedResolved
		{
			// Default counts as expanded: Default and True give true, and only False gives false.
			get { return this.alwaysShowMenusExpanded != DefaultableBoolean.False; }
		}

		bool IUltraToolbarsManagerDesignerInfo.CanCustomizerAffectRibbon
		{
			get { return true; }
		}

		IComponent IUltraToolbarsManagerDesignerInfo.ComponentForPropertyGrid
		{
			// Falls back to the manager when nothing is set or the object set is not a component.
			get { return this.componentForPropertyGrid as IComponent ?? this; }
		}

		bool IUltraToolbarsManagerDesignerInfo.ComponentRoleEnabled
		{
			get { return null != this.ComponentRole; }
		}

		string IUltraToolbarsManagerDesignerInfo.ComponentRoleStyleSetNameResolved
		{
			// ComponentRole is used unchecked, so call this only when ComponentRoleEnabled is
			// true.
			get { return this.ComponentRole.StyleSetName; }
		}

		IButtonToolDesignerInfo IUltraToolbarsManagerDesignerInfo.CreateNewButtonTool( string key )
		{
			// The cast throws InvalidCastException if the definition registered under
			// BUTTON_TOOLID makes another tool type; the same holds for the three methods below.
			return (ButtonTool)this.AddNewTool( BUTTON_TOOLID, key );
		}

		IComboBoxToolDesignerInfo IUltraToolbarsManagerDesignerInfo.CreateNewComboBoxTool( string key )
		{
			return (ComboBoxTool)this.AddNewTool( COMBOBOX_TOOLID, key );
		}

		IListToolDesignerInfo IUltraToolbarsManagerDesignerInfo.CreateNewListTool( string key )
		{
			return (ListTool)this.AddNewTool( LIST_TOOLID, key );
		}

		IPopupMenuToolDesignerInfo IUltraToolbarsManagerDesignerInfo.CreateNewPopupMenuTool( string key )
		{
			return (PopupMenuTool)this.AddNewTool( POPUPMENU_TOOLID, key );
		}

		/// <summary>A new toolbar with the key; the caller sets it up and adds it to the toolbars.</summary>
		IUltraToolbarDesignerInfo IUltraToolbarsManagerDesignerInfo.CreateNewToolbar( string key )
		{
			return new UltraToolbar( key );
		}

		/// <summary>Task pane toolbars are ordinary toolbars here.</summary>
		IUltraToolbarDesignerInfo IUltraToolbarsManagerDesignerInfo.CreateNewUltraTaskPaneToolbar( string key )
		{
			return new UltraToolbar( key );
		}

		IToolBaseDesignerInfo IUltraToolbarsManagerDesignerInfo.CreateToolInstance( IToolDefinition toolDefinition, string key )
		{
			// Throws InvalidCastException for an IToolDefinition that is not a ToolDefinition.
			// Unlike the CreateNew methods, the tool is not added to Tools.
			ToolDefinition definition = (ToolDefinition)toolDefinition;
			return definition.CreateTool( key );
		}

		IToolbarCustomizer IUltraToolbarsManagerDesignerInfo.CustomizeDialog
		{
			get { return this.customizer; }
		}

		bool IUltraToolbarsManagerDesignerInfo.CustomizeDialogHasCapture
		{
			// True only while a customize dialog is open and a tool drag has begun.
			get { return null != this.customizer && null != this.toolBeingDragged; }
		}

		bool IUltraToolbarsManagerDesignerInfo.Customizing
		{
			get { return this.Customizing; }
		}

		void IUltraToolbarsManagerDesignerInfo.DirtyAllElements()
		{
			this.DirtyToolbars();
		}

		IWin32Window IUltraToolbarsManagerDesignerInfo.DockWithinContainer
		{
			get { return this.dockWithinContainer; }
		}

		void IUltraToolbarsManagerDesignerInfo.DragToolCancelled()
		{
			this.toolBeingDragged = null;
		}

		bool IUltraToolbarsManagerDesignerInfo.EnforceOffice2007Resolution
		{
			get { return this.EnforceOffice2007Resolution; }
		}

		void IUltraToolbarsManagerDesignerInfo.EnterCustomizeMode( InPlaceCustomizerBase inPlaceCustomizerBase )
		{
			this.inPlaceCustomizer = inPlaceCustomizerBase;
		}

		IToolbarsEventManagerDesignerInfo IUltraToolbarsManagerDesignerInfo.EventManager
		{
			get { return this.EventManager; }
		}

		void IUltraToolbarsManagerDesignerInfo.ExitCustomizeMode( IToolbarCustomizer dlg )
		{
			ToolbarCustomizerBase customizerBase = dlg as ToolbarCustomizerBase;
			// Only the current customizer is told to exit and released. Any other dialog still
			// clears the in-place customizer and the customized and dragged tools, and redraws.
			if ( this.customizer == dlg && null != customizerBase )
				customizerBase.OnExitCustomizeMode();
			if ( this.customizer == dlg )
				this.customizer = null;
			this.inPlaceCustomizer = null;
			this.toolBeingCustomized = null;
			this.toolBeingDragged = null;
			this.DirtyToolbars();
		}

		/// <summary>Raises the manager's event (ToolClick for a tool's click).</summary>
		void IUltraToolbarsManagerDesignerInfo.FireEvent( ToolbarEventIds id, EventArgs e )
		{
			// Every other event ID is ignored. For ToolClick, e must be a ToolClickEventArgs or
			// the cast throws.
			if ( id == ToolbarEventIds.ToolClick )
				this.OnToolClick( (ToolClickEventArgs)e );
		}

		GdiDrawStringFlags IUltraToolbarsManagerDesignerInfo.GdiDrawStringFlags
		{
			get { return GdiDrawStringFlags.None; }
		}

		Image IUltraToolbarsManagerDesignerInfo.GetArrowBitmap1( bool upArrow )
		{
			return DrawArrowBitmap( upArrow );
		}

		Image IUltraToolbarsManagerDesignerInfo.GetArrowBitmap2( ArrowUIElement.ArrowOrientation arrowOrientation, ArrowUIElement.ArrowSize arrowSize )
		{
			// Orientation and size are not used, so this is always the down arrow.
			return DrawArrowBitmap( false );
		}

		/// <summary>A small black arrow pointing up or down (the arrow orientations name no other way here).</summary>
		private static Image DrawArrowBitmap( bool up )
		{
			// A 7 by 7 image. The up arrow has its 7-pixel base on row 5 and its tip at (3, 2);
			// the down arrow mirrors it, with the base on row 2 and the tip at (3, 5). The caller
			// owns and disposes the bitmap.
			Bitmap bitmap = new Bitmap( 7, 7 );
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			{
				Point[] points = up
					? new Point[] { new Point( 0, 5 ), new Point( 6, 5 ), new Point( 3, 2 ) }
					: new Point[] { new Point( 0, 2 ), new Point( 6, 2 ), new Point( 3, 5 ) };
				g.FillPolygon( Brushes.Black, points );
			}

			return bitmap;
		}

		object IUltraToolbarsManagerDesignerInfo.GetComponentRoleProperty( string propertyName )
		{
			PropertyDescriptor property = TypeDescriptor.GetProperties( this.ComponentRole )[ propertyName ];
			// An unknown property name gives null rather than throwing.
			return null != property ? property.GetValue( this.ComponentRole ) : null;
		}

		/// <summary>A blank button image (a tool with no image of its own).</summary>
		Image IUltraToolbarsManagerDesignerInfo.GetDefaultButtonBitmap()
		{
			// A new bitmap on every call, owned by the caller. A zero width or height in
			// imageSizeSmall makes the Bitmap constructor throw ArgumentException.
			return new Bitmap( this.imageSizeSmall.Width, this.imageSizeSmall.Height );
		}

		Control IUltraToolbarsManagerDesignerInfo.GetDialogOwner()
		{
			return this.dockWithinContainer;
		}

		Control[] IUltraToolbarsManagerDesignerInfo.GetDockAreas()
		{
			List<Control> areas = new List<Control>();
			foreach ( UltraToolbarsDockArea dockArea in this.dockAreas )
			{
				// Empty dock-area slots are skipped, so the array may be shorter than dockAreas.
				if ( null != dockArea )
					areas.Add( dockArea );
			}

			return areas.ToArray();
		}

		ResolutionOrderInfo IUltraToolbarsManagerDesignerInfo.GetResolutionOrder()
		{
			return ComponentRole.GetResolutionOrderInfo( this.ComponentRole );
		}

		IUltraToolbarBaseDesignerInfo IUltraToolbarsManagerDesignerInfo.GetToolbarBaseDesignerInfo( object toolbarBaseProxy )
		{
			return toolbarBaseProxy as IUltraToolbarBaseDesignerInfo;
		}

		IUltraToolbarDesignerInfo IUltraToolbarsManagerDesignerInfo.GetToolbarDesignerInfo( object toolbarProxy )
		{
			return toolbarProxy as IUltraToolbarDesignerInfo;
		}

		IToolBaseDesignerInfo IUltraToolbarsManagerDesignerInfo.GetToolBaseDesignerInfo( object toolbaseProxy )
		{
			return toolbaseProxy as IToolBaseDesignerInfo;
		}

		IToolDefinition IUltraToolbarsManagerDesignerInfo.GetToolDefinition( Guid toolId )
		{
			foreach ( ToolDefinition definition in ToolDefinitions )
			{
				if ( definition.ToolID == toolId )
					return definition;
			}

			return null;
		}

		IEnumerable<IToolDefinition> IUltraToolbarsManagerDesignerInfo.GetToolDefinitions()
		{
			List<IToolDefinition> list = new List<IToolDefinition>();
			foreach ( ToolDefinition definition in ToolDefinitions )
				list.Add( definition );
			return list;
		}

		/// <summary>Tools draw themselves on their toolbars; no editor image is made for them.</summary>
		bool IUltraToolbarsManagerDesignerInfo.GetToolEditorImage( IToolBaseDesignerInfo tool, Size editorElementSize, out Image editorImage )
		{
			editorImage = null;
			return false;
		}

		Size IUltraToolbarsManagerDesignerInfo.GetToolImageSize( IToolBaseDesignerInfo tool )
		{
			// The tool is not consulted; every tool gets the size set for the toolbars.
			return this.useLargeImagesOnToolbar ? this.imageSizeLarge : this.imageSizeSmall;
		}

		/// <summary>The controls the tool hosts (none: no tool hosts a control here).</summary>
		ICollection IUltraToolbarsManagerDesignerInfo.GetControlContainerControls( IToolBaseDesignerInfo tool )
		{
			return new Control[ 0 ];
		}

		bool IUltraToolbarsManagerDesignerInfo.GetTransparentColorMap( object image, bool toolbar, DefaultableBoolean smallImageList, out Color oldColor, out Color newColor )
		{
			oldColor = this.ImageTransparentColor;
			newColor = Color.Transparent;
			// Returns false when the transparent color is already Transparent, since there is
			// nothing to map.
			return oldColor != Color.Transparent;
		}

		Size IUltraToolbarsManagerDesignerInfo.ImageSizeLargeResolved
		{
			get { return this.imageSizeLarge; }
		}

		Size IUltraToolbarsManagerDesignerInfo.ImageSizeSmallResolved
		{
			get { return this.imageSizeSmall; }
		}

		Color IUltraToolbarsManagerDesignerInfo.ImageTransparentColorResolved
		{
			get { return this.ImageTransparentColor; }
		}

		/// <summary>Every run-time customization is allowed.</summary>
		bool IUltraToolbarsManagerDesignerInfo.IsCustomizeOptionEnabled( RuntimeCustomizationOptions option )
		{
			return true;
		}

		bool IUltraToolbarsManagerDesignerInfo.IsDesignMode
		{
			get { return this.DesignMode; }
		}

		bool IUltraToolbarsManagerDesignerInfo.IsInherited
		{
			get
			{
				InheritanceAttribute inheritance = (InheritanceAttribute)TypeDescriptor.GetAttributes( this )[ typeof( InheritanceAttribute ) ];
				// A missing InheritanceAttribute counts as not inherited.
				return null != inheritance && inheritance.InheritanceLevel != InheritanceLevel.NotInherited;
			}
		}

		bool IUltraToolbarsManagerDesignerInfo.IsNetCoreDesigner
		{
			get { return false; }
		}

		bool IUltraToolbarsManagerDesignerInfo.IsNonOffice2000Style
		{
			get { return true; }
		}

		int IUltraToolbarsManagerDesignerInfo.LoadVersion
		{
			get { return this.loadVersion; }
		}

		Size IUltraToolbarsManagerDesignerInfo.MeasureString( ref AppearanceData appearance, Font baseFont, string stringToMeasure )
		{
			Font font = null != appearance.FontData ? appearance.FontData.CreateFont( baseFont ) : null;
			try
			{
				// A null string is measured as empty, and without FontData the base font is used.
				return TextRenderer.MeasureText( stringToMeasure ?? string.Empty, font ?? baseFont );
			}
			finally
			{
				// Only a font created here is disposed; the base font stays the caller's.
				if ( null != font && font != baseFont )
					font.Dispose();
			}
		}

		MenuAnimationStyle IUltraToolbarsManagerDesignerInfo.MenuAnimationStyle
		{
			get { return this.menuAnimationStyle; }
			set { this.menuAnimationStyle = value; }
		}

		/// <summary>No MDI child's tools are merged here, so the merged tools are the manager's.</summary>
		IToolsCollectionBaseDesignerInfo IUltraToolbarsManagerDesignerInfo.MergedTools
		{
			get { return this.Tools; }
		}

		MicrosoftColorTable IUltraToolbarsManagerDesignerInfo.MSColors
		{
			get { return Office2007ColorTable.Colors; }
		}

		/// <summary>Menus are drawn as WinForms menus here, which keep their own metrics.</summary>
		IPopupMenuMetricsDesignerInfo IUltraToolbarsManagerDesignerInfo.Metrics
		{
			get { return null; }
		}

		MiniToolbarDesigner IUltraToolbarsManagerDesignerInfo.MiniToolbarDesigner
		{
			get
			{
				// Created on first use and then reused.
				if ( null == this.miniToolbarDesigner )
					this.miniToolbarDesigner = new MiniToolbarDesigner();
				return this.miniToolbarDesigner;
			}
		}

		void IUltraToolbarsManagerDesignerInfo.OnCustomizeDialogMouseDown( MouseEventArgs e )
		{
		}

		/// <summary>Drops the tool dragged from the customize dialog on the toolbar under the mouse.</summary>
		void IUltraToolbarsManagerDesignerInfo.OnCustomizeDialogMouseUp( MouseEventArgs e )
		{
			ToolBase tool = this.toolBeingDragged;
			// Cleared before the hit test, so a drop outside every toolbar also ends the drag.
			this.toolBeingDragged = null;
			if ( null == tool )
				return;

			// Toolbar rectangles are tested in screen coordinates, so the cursor's screen position
			// is used rather than e.
			Point screenPoint = Control.MousePosition;
			foreach ( UltraToolbar toolbar in this.toolbars )
			{
				UltraToolbarsDockArea dockArea = toolbar.DockArea;
				// Toolbars without a dock area are skipped. The first toolbar whose rectangle
				// contains the cursor gets the tool, added by its key.
				if ( null != dockArea && dockArea.RectangleToScreen( dockArea.GetToolbarRect( toolbar ) ).Contains( screenPoint ) )
				{
					toolbar.Tools.AddTool( tool.Key );
					return;
				}
			}
		}

		void IUltraToolbarsManagerDesignerInfo.OnCustomizeDialogMouseMove( MouseEventArgs e )
		{
		}

		void IUltraToolbarsManagerDesignerInfo.OnDragToolBegin( IToolBaseDesignerInfo tool )
		{
			// A tool that is not a ToolBase leaves no drag tracked.
			this.toolBeingDragged = tool as ToolBase;
		}

		IOptionSetsCollectionDesignerInfo IUltraToolbarsManagerDesignerInfo.OptionSets
		{
			get { return this.optionSets; }
		}

		/// <summary>Drop-downs are WinForms menus here; the manager closes the one it has open.</summary>
		IPopupManagerDesignerInfo IUltraToolbarsManagerDesignerInfo.PopupManager
		{
			get { return this; }
		}

		IRibbonDesignerInfo IUltraToolbarsManagerDesignerInfo.Ribbon
		{
			get { return this.Ribbon; }
		}

		bool IUltraToolbarsManagerDesignerInfo.ShowBuiltInToolTypesInCustomizer
		{
			get { return true; }
		}

		bool IUltraToolbarsManagerDesignerInfo.ShowFontNamesInFont
		{
			get { return this.showFontNamesInFont; }
			set { this.showFontNamesInFont = value; }
		}

		int IUltraToolbarsManagerDesignerInfo.ShowFullMenusDelay
		{
			get { return this.ShowFullMenusDelay; }
			set { this.ShowFullMenusDelay = value; }
		}

		bool IUltraToolbarsManagerDesignerInfo.ShowShortcutsInToolTips
		{
			get { return this.showShortcutsInToolTips; }
			set { this.showShortcutsInToolTips = value; }
		}

		bool IUltraToolbarsManagerDesignerInfo.ShowToolTips
		{
			get { return this.showToolTips; }
			set { this.showToolTips = value; }
		}

		ToolbarStyle IUltraToolbarsManagerDesignerInfo.StyleResolved
		{
			get { return this.StyleResolved; }
		}

		bool IUltraToolbarsManagerDesignerInfo.SupportsOffice2007ViewStyle
		{
			get { return true; }
		}

		bool IUltraToolbarsManagerDesignerInfo.SupportsSoap
		{
			get { return false; }
		}

		IUltraToolbarBaseDesignerInfo IUltraToolbarsManagerDesignerInfo.ToolbarBeingDragged
		{
			get { return this.draggedToolbar; }
		}

		IToolBaseDesignerInfo IUltraToolbarsManagerDesignerInfo.ToolBeingDragged
		{
			get { return this.toolBeingDragged; }
		}

		/// <summary>Tools are not resized here.</summary>
		IToolBaseDesignerInfo IUltraToolbarsManagerDesignerInfo.ToolBeingResized
		{
			get { return null; }
		}

		IToolbarsCollectionDesignerInfo IUltraToolbarsManagerDesignerInfo.Toolbars
		{
			get { return this.toolbars; }
		}

		IToolBaseDesignerInfo IUltraToolbarsManagerDesignerInfo.ToolBeingCustomized
		{
			get { return this.toolBeingCustomized; }
			// A value that is not a ToolBase clears the tool being customized.
			set { this.toolBeingCustomized = value as ToolBase; }
		}

		IToolsCollectionBaseDesignerInfo IUltraToolbarsManagerDesignerInfo.Tools
		{
			get { return this.Tools; }
		}

		bool IUltraToolbarsManagerDesignerInfo.UseLargeImagesOnMenu
		{
			get { return this.useLargeImagesOnMenu; }
			// Setting redraws the toolbars even when the value is unchanged.
			set { this.useLargeImagesOnMenu = value; this.DirtyToolbars(); }
		}

		bool IUltraToolbarsManagerDesignerInfo.UseLargeImagesOnToolbar
		{
			get { return this.useLargeImagesOnToolbar; }
			set { this.useLargeImagesOnToolbar = value; this.DirtyToolbars(); }
		}
	}
}
