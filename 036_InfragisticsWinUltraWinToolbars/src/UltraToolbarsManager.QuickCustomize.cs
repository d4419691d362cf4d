using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	// Quick customizing at run time: Alt and a drag of a toolbar's tool moves the tool to the
	// toolbar it is let go on (let go off every toolbar, it is removed). A QuickToolCustomizer
	// keeps the manager in customize mode for the drag; Escape cancels it, and the drag ends
	// when the application loses the activation.
	public partial class UltraToolbarsManager : IPopupManagerDesignerInfo
	{
		internal bool CanCustomizerAffectRibbon
		{
			get { return ( (IUltraToolbarsManagerDesignerInfo)this ).CanCustomizerAffectRibbon; }
		}

		/// <summary>Puts the manager in customize mode with the customizer (which is told so).</summary>
		internal void EnterCustomizeMode( IToolbarCustomizer customizer )
		{
			this.customizer = customizer;
			ToolbarCustomizerBase customizerBase = customizer as ToolbarCustomizerBase;
			if ( null != customizerBase )
				customizerBase.OnEnterCustomizeMode( this );
			this.DirtyToolbars();
		}

		/// <summary>The tool the customizer works on, or null.</summary>
		internal ToolBase ToolBeingCustomized
		{
			get { return this.toolBeingCustomized; }
			set { this.toolBeingCustomized = value; }
		}

		/// <summary>The tool being dragged while customizing, or null.</summary>
		internal ToolBase ToolBeingDragged
		{
			get { return this.toolBeingDragged; }
		}

		internal void OnDragToolBegin( ToolBase tool )
		{
			( (IUltraToolbarsManagerDesignerInfo)this ).OnDragToolBegin( tool );
		}

		/// <summary>Closes the menu the manager has dropped down.</summary>
		void IPopupManagerDesignerInfo.CloseAllPopups()
		{
			if ( null != this.activePopup )
				this.activePopup.Close();
			if ( null != this.OpenMenuAgent )
				this.OpenMenuAgent.CloseDropDown( true );
		}

		/// <summary>
		/// A left button down with Alt on a toolbar's tool at run time starts a quick drag of it;
		/// true when the drag began.
		/// </summary>
		internal bool ProcessQuickCustomizeMouseDown( ToolBase tool, MouseButtons button, Keys modifierKeys )
		{
			if ( button != MouseButtons.Left || ( modifierKeys & Keys.Alt ) != Keys.Alt || this.Customizing || this.DesignMode )
				return false;

			QuickToolCustomizer quickCustomizer = new QuickToolCustomizer();
			if ( quickCustomizer.EnterQuickCustomizeMode( tool ) )
				return true;

			quickCustomizer.Dispose();
			return false;
		}

		/// <summary>
		/// Letting go ends a quick drag: the tool is added to the toolbar under the mouse and leaves
		/// its own (off every toolbar it is only removed); a drag cancelled with Escape changes nothing.
		/// True when a quick drag ended.
		/// </summary>
		internal bool ProcessQuickCustomizeMouseUp( MouseEventArgs e )
		{
			QuickToolCustomizer quickCustomizer = this.customizer as QuickToolCustomizer;
			if ( null == quickCustomizer )
				return false;

			ToolBase tool = this.toolBeingCustomized;
			bool dropped = null != this.toolBeingDragged;
			( (IUltraToolbarsManagerDesignerInfo)this ).OnCustomizeDialogMouseUp( e );
			if ( dropped && null != tool && null != tool.ownerToolbar )
				tool.ownerToolbar.Tools.Remove( tool );

			quickCustomizer.DragItemEnd( DragItemType.Tool );
			quickCustomizer.Dispose();
			return true;
		}
	}

	public abstract partial class ToolBase
	{
		/// <summary>A tool the manager shows on its own (a toolbar's quick customize tool), which is not customized.</summary>
		internal bool IsSpecialTool
		{
			get { return null != this.ownerToolbar && this.ownerToolbar.QuickCustomizeTool == this; }
		}

		/// <summary>True when the tool is in an application menu's area or the back stage's navigation menu.</summary>
		internal bool OwnerIsApplicationMenuArea
		{
			get { return this.ownerOther is ApplicationMenuArea || this.ownerOther is NavigationMenu; }
		}

		internal bool OwnerIsToolbarInternal
		{
			get { return null != this.ownerToolbar; }
		}

		/// <summary>The toolbar the tool is on, or null.</summary>
		internal UltraToolbar OwningToolbarInternal
		{
			get { return this.ownerToolbar; }
		}
	}

	public partial class UltraToolbar
	{
		private DefaultableBoolean allowCustomize = DefaultableBoolean.Default;

		/// <summary>Whether the user may customize the toolbar's tools (False keeps them as they are).</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowCustomize
		{
			get { return this.allowCustomize; }
			set { this.allowCustomize = value; }
		}

		internal bool AllowCustomizeResolved
		{
			get { return this.allowCustomize != DefaultableBoolean.False; }
		}
	}

	internal static partial class ToolbarsManagerUtilities
	{
		/// <summary>Moves the mouse pointer to the screen point (a drag sees the modifier keys again there).</summary>
		internal static void SetCursorPosition( Point screenPt )
		{
			Cursor.Position = screenPt;
		}

		/// <summary>Throws a SecurityException when the callers lack the permission.</summary>
		internal static void VerifyPermission( System.Security.IPermission permission )
		{
			permission.Demand();
		}
	}
}
