using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Base of the panes of the dock manager: a control pane shows one control, a group pane holds
	/// other panes. Each pane has an id that a saved layout uses to find it again, a key and a text.
	/// </summary>
	public abstract class DockablePaneBase : SubObjectBase, ITabItem
	{
		private Guid internalId = Guid.NewGuid();
		private string key = string.Empty;
		private string text = string.Empty;
		private DockableGroupPane parent;
		private UltraDockManager manager;

		/// <summary>The id a saved layout knows the pane by.</summary>
		internal Guid InternalId
		{
			get { return this.internalId; }
			set { this.internalId = value; }
		}

		/// <summary>The key of the pane.</summary>
		public string Key
		{
			get { return this.key; }
			set { this.key = null == value ? string.Empty : value; }
		}

		/// <summary>The text shown in the pane's caption and on its tabs.</summary>
		public virtual string Text
		{
			get { return this.text; }
			set
			{
				if ( value == this.text )
					return;

				this.text = null == value ? string.Empty : value;
				this.NotifyPropChange( PropertyIds.Text );
			}
		}

		/// <summary>The group pane that holds this pane, or null.</summary>
		[Browsable( false )]
		public DockableGroupPane Parent
		{
			get { return this.parent; }
		}

		internal void SetParent( DockableGroupPane parent )
		{
			this.parent = parent;
		}

		/// <summary>The dock manager of the pane.</summary>
		[Browsable( false )]
		public UltraDockManager Manager
		{
			get
			{
				if ( null == this.manager && null != this.parent )
					return this.parent.Manager;

				return this.manager;
			}
		}

		internal void SetManager( UltraDockManager manager )
		{
			this.manager = manager;
		}

		/// <summary>The dock area (the outermost group) the pane is in, or null.</summary>
		[Browsable( false )]
		public DockAreaPane DockAreaPane
		{
			get
			{
				DockablePaneBase pane = this;
				while ( null != pane && !( pane is DockAreaPane ) )
					pane = pane.Parent;

				return pane as DockAreaPane;
			}
		}

		/// <summary>Where the pane is: the docked side of its dock area, or floating.</summary>
		public DockedLocation DockedLocation
		{
			get
			{
				DockAreaPane area = this.DockAreaPane;
				return null == area ? DockedLocation.Floating : area.DockedLocation;
			}
		}

		/// <summary>True when the pane is shown (not closed, and in a shown parent).</summary>
		public abstract bool IsVisible
		{
			get;
		}

		/// <summary>A change of one of the pane's sub-objects (its settings) is a change of the pane.</summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.Appearance, propChange );
		}

		/// <summary>The text of the pane.</summary>
		public override string ToString()
		{
			return this.Text;
		}

		#region ITabItem

		string ITabItem.Text
		{
			get { return this.Text; }
		}

		bool ITabItem.Visible
		{
			get { return this.IsVisible; }
		}

		bool ITabItem.Enabled
		{
			get { return true; }
		}

		#endregion // ITabItem
	}
}
