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

	/// <summary>The settings of the tabs of an <see cref="UltraTabbedMdiManager"/>.</summary>
	public class MdiTabSettings
	{
		private readonly UltraTabbedMdiManager manager;
		private MdiTabCloseAction tabCloseAction = MdiTabCloseAction.Default;
		private AppearanceHolder selectedTabAppearanceHolder;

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
}
