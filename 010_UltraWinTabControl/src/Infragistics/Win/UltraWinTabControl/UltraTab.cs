using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// A tab of an <see cref="UltraTabControl"/>, with the page (<see cref="TabPage"/>) shown
	/// while it is selected.
	/// </summary>
	public class UltraTab : ITabItem
	{
		private string key;
		private string text;
		private bool visible = true;
		private bool enabled = true;
		private UltraTabPageControl tabPage;
		private UltraTabControl tabControl;
		private AppearanceHolder appearanceHolder;
		private string forceApplyResources;
		private TabAccessibleObject accessibilityObject;

		/// <summary>Creates a tab.</summary>
		public UltraTab()
		{
		}

		/// <summary>Creates a tab with a key and text.</summary>
		public UltraTab( string key, string text )
		{
			this.key = key;
			this.text = text;
		}

		/// <summary>The key the tab is found by in <see cref="UltraTabControl.Tabs"/>.</summary>
		[DefaultValue( null )]
		public string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		/// <summary>The text shown on the tab.</summary>
		public string Text
		{
			get { return this.text ?? string.Empty; }
			set
			{
				this.text = value;
				this.DirtyTabs();
			}
		}

		/// <summary>False hides the tab (a hidden selected tab gives the selection to the next one).</summary>
		[DefaultValue( true )]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( this.visible == value )
					return;

				this.visible = value;
				if ( null != this.tabControl )
					this.tabControl.OnTabVisibleChanged( this );
			}
		}

		/// <summary>False keeps the tab from being selected.</summary>
		[DefaultValue( true )]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				this.enabled = value;
				this.DirtyTabs();
			}
		}

		/// <summary>The page shown while the tab is selected.</summary>
		public UltraTabPageControl TabPage
		{
			get { return this.tabPage; }
			set
			{
				if ( this.tabPage == value )
					return;

				if ( null != this.tabPage && this.tabPage.Tab == this )
					this.tabPage.Tab = null;

				this.tabPage = value;
				if ( null != value )
					value.Tab = this;

				if ( null != this.tabControl )
					this.tabControl.PositionPages();
			}
		}

		/// <summary>The tab control the tab is in.</summary>
		public UltraTabControl TabControl
		{
			get { return this.tabControl; }
		}

		/// <summary>The position of the tab in its control's <see cref="UltraTabControl.Tabs"/>; -1 when in none.</summary>
		public int Index
		{
			get { return null != this.tabControl ? this.tabControl.Tabs.IndexOf( this ) : -1; }
		}

		/// <summary>True while the tab is its control's selected tab.</summary>
		public bool Selected
		{
			get { return null != this.tabControl && this.tabControl.SelectedTab == this; }
		}

		/// <summary>True while the tab is its control's active tab.</summary>
		public bool Active
		{
			get { return null != this.tabControl && this.tabControl.ActiveTab == this; }
		}

		/// <summary>The tab's own look, over the control's.</summary>
		public AppearanceBase Appearance
		{
			get { return this.AppearanceHolder.Appearance; }
			set { this.AppearanceHolder.Appearance = value; }
		}

		private AppearanceHolder AppearanceHolder
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += delegate( Infragistics.Shared.PropChangeInfo propChange ) { this.DirtyTabs(); };
				}
				return this.appearanceHolder;
			}
		}

		internal bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Set by the designer to a changing value so that the form's resources are applied to the
		/// tab again; the value has no other use.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public string ForceApplyResources
		{
			get { return this.forceApplyResources; }
			set { this.forceApplyResources = value; }
		}

		/// <summary>The accessible object of the tab (its name is the tab's text unless set).</summary>
		[Browsable( false )]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if ( null == this.accessibilityObject )
					this.accessibilityObject = new TabAccessibleObject( this );
				return this.accessibilityObject;
			}
		}

		/// <summary>
		/// Resolves the requested properties of the tab's look: the tab's appearance, then the
		/// control's, then the control's colors.
		/// </summary>
		public void ResolveAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			this.InitAppearance( ref appData, ref requestedProps );

			if ( null != this.tabControl )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
					appData.ForeColor = this.tabControl.ForeColor;
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
					appData.BackColor = this.tabControl.BackColor;
			}
		}

		internal void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasAppearance )
				this.Appearance.MergeData( ref appData, ref requestedProps );

			if ( null != this.tabControl && this.tabControl.HasAppearance )
				this.tabControl.Appearance.MergeData( ref appData, ref requestedProps );
		}

		internal void SetTabControl( UltraTabControl control )
		{
			this.tabControl = control;
		}

		private void DirtyTabs()
		{
			if ( null != this.tabControl )
				this.tabControl.DirtyTabs();
		}

		/// <summary>The tab's text.</summary>
		public override string ToString()
		{
			return this.Text;
		}

		private class TabAccessibleObject : AccessibleObject
		{
			private readonly UltraTab tab;
			private string name;

			internal TabAccessibleObject( UltraTab tab )
			{
				this.tab = tab;
			}

			public override string Name
			{
				get { return this.name ?? this.tab.Text; }
				set { this.name = value; }
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.PageTab; }
			}
		}
	}
}
