using System.ComponentModel;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>What closing a tab does to its form.</summary>
	public enum MdiTabCloseAction
	{
		/// <summary>The default (<see cref="CloseForm"/>).</summary>
		Default = 0,
		/// <summary>The form is closed; its tab goes with it.</summary>
		CloseForm,
		/// <summary>The form is hidden; its tab is hidden until the form is shown again.</summary>
		Hide,
		/// <summary>Nothing happens.</summary>
		None,
	}

	/// <summary>The style of the border of the MDI client area.</summary>
	public enum MdiClientBorderStyle
	{
		/// <summary>The default border.</summary>
		Default = 0,
		/// <summary>No border.</summary>
		None,
		/// <summary>A sunken border.</summary>
		Inset,
		/// <summary>A one-pixel line.</summary>
		Solid,
		/// <summary>The border of the Office 2007 style.</summary>
		Office2007,
	}

	/// <summary>The settings of the tabs of an <see cref="UltraTabbedMdiManager"/>.</summary>
	public class MdiTabSettings
	{
		private readonly UltraTabbedMdiManager manager;
		private MdiTabCloseAction tabCloseAction = MdiTabCloseAction.Default;
		private DefaultableBoolean hotTrack = DefaultableBoolean.Default;
		private AppearanceHolder selectedTabAppearanceHolder;
		private AppearanceHolder hotTrackTabAppearanceHolder;

		internal MdiTabSettings( UltraTabbedMdiManager manager )
		{
			this.manager = manager;
		}

		/// <summary>What closing a tab does to its form.</summary>
		[DefaultValue( MdiTabCloseAction.Default )]
		public MdiTabCloseAction TabCloseAction
		{
			get { return this.tabCloseAction; }
			set { this.tabCloseAction = value; }
		}

		/// <summary>Whether the tab under the mouse takes <see cref="HotTrackTabAppearance"/>; only True turns it on.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean HotTrack
		{
			get { return this.hotTrack; }
			set
			{
				this.hotTrack = value;
				this.manager.DirtyTabs();
			}
		}

		/// <summary>The look of the tab under the mouse while <see cref="HotTrack"/> is on, over the others.</summary>
		public AppearanceBase HotTrackTabAppearance
		{
			get { return this.Holder( ref this.hotTrackTabAppearanceHolder ).Appearance; }
			set { this.Holder( ref this.hotTrackTabAppearanceHolder ).Appearance = value; }
		}

		internal bool HasHotTrackTabAppearance
		{
			get { return null != this.hotTrackTabAppearanceHolder && this.hotTrackTabAppearanceHolder.HasAppearance; }
		}

		/// <summary>The look of the selected tab, over the manager's <see cref="UltraTabbedMdiManager.Appearance"/>.</summary>
		public AppearanceBase SelectedTabAppearance
		{
			get { return this.Holder( ref this.selectedTabAppearanceHolder ).Appearance; }
			set { this.Holder( ref this.selectedTabAppearanceHolder ).Appearance = value; }
		}

		internal bool HasSelectedTabAppearance
		{
			get { return null != this.selectedTabAppearanceHolder && this.selectedTabAppearanceHolder.HasAppearance; }
		}

		private AppearanceHolder Holder( ref AppearanceHolder holder )
		{
			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += delegate( Infragistics.Shared.PropChangeInfo propChange ) { this.manager.DirtyTabs(); };
			}
			return holder;
		}
	}

	/// <summary>The settings of the tab groups of an <see cref="UltraTabbedMdiManager"/>.</summary>
	public class MdiTabGroupSettings
	{
		private readonly UltraTabbedMdiManager manager;
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
		private UIElementButtonStyle tabButtonStyle = UIElementButtonStyle.Default;

		internal MdiTabGroupSettings( UltraTabbedMdiManager manager )
		{
			this.manager = manager;
		}

		/// <summary>The style of the group's scroll and close buttons.</summary>
		[DefaultValue( UIElementButtonStyle.Default )]
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set
			{
				this.buttonStyle = value;
				this.manager.DirtyTabs();
			}
		}

		/// <summary>The style of the tabs when they are drawn as buttons (kept for the designer).</summary>
		[DefaultValue( UIElementButtonStyle.Default )]
		public UIElementButtonStyle TabButtonStyle
		{
			get { return this.tabButtonStyle; }
			set { this.tabButtonStyle = value; }
		}
	}
}
