using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The row of MDI child tabs an <see cref="UltraTabbedMdiManager"/> docks above the MDI client
	/// area: the tabs of its group and a close button; it is hidden while no tab is shown.
	/// </summary>
	internal class MdiTabStripControl : UltraControlBase
	{
		private readonly UltraTabbedMdiManager manager;
		private readonly StripTabManager tabManager;
		private StripUIElement controlElement;

		internal MdiTabStripControl( UltraTabbedMdiManager manager )
		{
			this.manager = manager;
			this.tabManager = new StripTabManager( this );

			// Clicks are taken from the mouse down on a tab or button, not from the control's Click.
			this.SetStyle( ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.Selectable, false );
			this.Dock = DockStyle.Top;
			// Sets the height and visibility before the strip is first shown. The element does not
			// exist yet, so there is nothing to lay out.
			this.DirtyTabs();
		}

		internal TabManager TabManager
		{
			get { return this.tabManager; }
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new StripUIElement( this );
				return this.controlElement;
			}
		}

		private IList Tabs
		{
			// Only the first group's tabs are shown. With no groups the list is empty and the
			// strip hides.
			get { return this.manager.TabGroups.Count > 0 ? this.manager.TabGroups[0].Tabs.List : new ArrayList(); }
		}

		/// <summary>Sizes the row for the tabs and lays the tabs out again.</summary>
		internal void DirtyTabs()
		{
			bool anyShown = false;
			foreach ( MdiTab tab in this.Tabs )
				anyShown |= tab.Visible;

			// The 2 extra pixels match the 2 the tab area leaves at the top in
			// PositionChildElements.
			this.Height = this.tabManager.TabRowExtent + 2;
			this.Visible = anyShown;

			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements( true );
		}

		private class StripTabManager : TabManager
		{
			private readonly MdiTabStripControl strip;

			internal StripTabManager( MdiTabStripControl strip )
			{
				this.strip = strip;
			}

			protected override IList TabItems
			{
				get { return this.strip.Tabs; }
			}

			public override Font Font
			{
				// Uses the MDI parent's font, or the strip's own when there is no parent.
				get { return null != this.strip.manager.MdiParent ? this.strip.manager.MdiParent.Font : this.strip.Font; }
			}

			public override bool ShowCloseButton
			{
				get { return true; }
			}

			public override UIElementButtonStyle ButtonStyle
			{
				get { return this.strip.manager.TabGroupSettings.ButtonStyle; }
			}

			public override void Invalidate()
			{
				if ( null != this.strip.controlElement )
					this.strip.controlElement.DirtyChildElements( true );
			}

			protected internal override void OnTabClick( ITabItem tab )
			{
				this.strip.manager.ActivateTab( (MdiTab)tab );
			}

			protected internal override void OnCloseButtonClick()
			{
				// The close button closes the active tab, not the one under the mouse; with no
				// active tab it does nothing.
				MdiTab tab = this.strip.manager.ActiveTab;
				if ( null != tab )
					tab.Close();
			}

			protected internal override void InitTabAppearance( ITabItem tab, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				UltraTabbedMdiManager manager = this.strip.manager;
				if ( this.HotTrackTabItem == tab && manager.TabSettings.HotTrack == DefaultableBoolean.True && manager.TabSettings.HasHotTrackTabAppearance )
					manager.TabSettings.HotTrackTabAppearance.MergeData( ref appearance, ref requestedProps );
				if ( this.SelectedTabItem == tab && manager.TabSettings.HasSelectedTabAppearance )
					manager.TabSettings.SelectedTabAppearance.MergeData( ref appearance, ref requestedProps );
			}
		}

		/// <summary>The row's element: the manager's look, the tabs and a line under them.</summary>
		private class StripUIElement : ControlUIElementBase
		{
			private TabAreaUIElement tabArea;

			internal StripUIElement( MdiTabStripControl strip ) : base( strip, strip ) { }

			private MdiTabStripControl Strip
			{
				get { return (MdiTabStripControl)this.Control; }
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( this.Strip.manager.HasAppearance )
					this.Strip.manager.Appearance.MergeData( ref appearance, ref requestedProps );

				base.InitAppearance( ref appearance, ref requestedProps );
			}

			protected override void PositionChildElements()
			{
				// The tab area is created once and reused on every layout.
				if ( null == this.tabArea )
					this.tabArea = new TabAreaUIElement( this, this.Strip.tabManager );

				Rectangle rect = this.Rect;
				this.tabArea.Rect = new Rectangle( rect.X, rect.Y + 2, rect.Width, rect.Height - 2 );
				this.tabArea.DirtyChildElements( false );
				this.ChildElements.Clear();
				this.ChildElements.Add( this.tabArea );
			}

			protected override void DrawBorders( ref UIElementDrawParams drawParams )
			{
				Rectangle rect = this.Rect;
				// Only a bottom border is drawn, which is the line under the tabs.
				drawParams.DrawBorders( UIElementBorderStyle.Solid, Border3DSide.Bottom, rect );
			}
		}
	}
}
