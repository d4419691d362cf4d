using System;
using System.Collections;

namespace Infragistics.Win.UltraWinToolbars
{
	// The toolbar as the customize dialog sees it: its list entry, the visibility the dialog's
	// check box sets, and the notification of the property changes the dialog shows.
	public partial class UltraToolbar
	{
		private Enum[] notifyPropIds;
		private Action<Enum, object> notifyCallback;
		private bool isStockToolbar;
		private readonly ToolbarSettings settings = new ToolbarSettings();

		/// <summary>A toolbar made at run time (designMode false) or in the designer.</summary>
		public UltraToolbar( string key, bool designMode ) : this( key )
		{
		}

		/// <summary>A stock toolbar can't be deleted or renamed through the customize dialog.</summary>
		internal bool IsStockToolbar
		{
			get { return this.isStockToolbar; }
			set { this.isStockToolbar = value; }
		}

		/// <summary>The settings of the toolbar (whether the user may hide it).</summary>
		public ToolbarSettings Settings
		{
			get { return this.settings; }
		}

		/// <summary>The settings as they apply to the toolbar.</summary>
		internal ToolbarSettings SettingsResolved
		{
			get { return this.settings; }
		}

		/// <summary>Shows or hides the toolbar (the customize dialog's check box).</summary>
		internal void InternalSetVisible( bool visible, bool fireEvent )
		{
			this.Visible = visible;
		}

		/// <summary>Throws when the toolbar may not be changed (it belongs to no manager).</summary>
		internal void VerifyCanBeModified()
		{
			if ( null == this.manager )
				throw new InvalidOperationException( "The toolbar belongs to no toolbars manager." );
		}

		/// <summary>Puts the toolbar back as it was first shown: docked at the top and visible.</summary>
		internal void ResetState()
		{
			this.DockedPosition = DockedPosition.Top;
			this.Visible = true;
		}

		private void NotifyPropChanged( Enum id )
		{
			if ( null == this.notifyCallback || null == this.notifyPropIds )
				return;

			if ( Array.IndexOf( this.notifyPropIds, id ) >= 0 )
				this.notifyCallback( id, this );
		}

		bool IUltraToolbarDesignerInfo.Inherited { get { return false; } }
		bool IUltraToolbarDesignerInfo.IsStockToolbar { get { return this.isStockToolbar; } }
		bool IUltraToolbarDesignerInfo.ShowInToolbarList { get { return true; } }
		bool IUltraToolbarDesignerInfo.IsMdiMergeToolbar { get { return false; } }
		bool IUltraToolbarDesignerInfo.IsHiddenByMdiMerge { get { return false; } }
		UltraToolbar IUltraToolbarDesignerInfo.UnderlyingToolbar { get { return this; } }
		object IUltraToolbarDesignerInfo.ToolbarForPropertyGrid { get { return this; } }
		bool IUltraToolbarDesignerInfo.VisibleResolved { get { return this.VisibleResolved; } }
		ToolbarSettings IUltraToolbarDesignerInfo.SettingsResolved { get { return this.settings; } }
		void IUltraToolbarDesignerInfo.InternalSetVisible( bool visible, bool fireEvent ) { this.InternalSetVisible( visible, fireEvent ); }
		void IUltraToolbarDesignerInfo.VerifyCanBeModified() { this.VerifyCanBeModified(); }
		void IUltraToolbarDesignerInfo.ResetState() { this.ResetState(); }

		void IUltraToolbarDesignerInfo.BeginSubObjectPropertyChangeNotification( Enum[] propIds, Action<Enum, object> callback )
		{
			this.notifyPropIds = propIds;
			this.notifyCallback = callback;
		}

		void IUltraToolbarDesignerInfo.EndSubObjectPropertyChangeNotification()
		{
			this.notifyPropIds = null;
			this.notifyCallback = null;
		}
	}

	/// <summary>The settings of a toolbar.</summary>
	public partial class ToolbarSettings
	{
		private DefaultableBoolean allowHiding = DefaultableBoolean.Default;

		/// <summary>Whether the user may hide the toolbar (Default: yes).</summary>
		public DefaultableBoolean AllowHiding
		{
			get { return this.allowHiding; }
			set { this.allowHiding = value; }
		}

		internal bool AllowHidingResolved
		{
			get { return this.allowHiding != DefaultableBoolean.False; }
		}
	}

	public partial class UltraToolbarsCollection
	{
		int IToolbarsCollectionDesignerInfo.Add( IUltraToolbarDesignerInfo toolbar )
		{
			return this.Add( (UltraToolbar)toolbar );
		}

		void IToolbarsCollectionDesignerInfo.Remove( IUltraToolbarDesignerInfo toolbar )
		{
			this.Remove( (UltraToolbar)toolbar );
		}
	}
}
