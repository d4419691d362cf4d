using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The tab of an MDI child form in a <see cref="MdiTabGroup"/>: it shows the form's text and
	/// is shown while the form is visible.
	/// </summary>
	public class MdiTab : ITabItem
	{
		private Form form;
		private MdiTabGroup tabGroup;
		private object persistedInfo;

		/// <summary>Creates the tab of the form.</summary>
		public MdiTab( Form form )
		{
			this.form = form;
		}

		/// <summary>The MDI child form of the tab.</summary>
		public Form Form
		{
			get { return this.form; }
		}

		/// <summary>The group the tab is in.</summary>
		public MdiTabGroup TabGroup
		{
			get { return this.tabGroup; }
		}

		/// <summary>The manager of the tab's group.</summary>
		public UltraTabbedMdiManager Manager
		{
			get { return null != this.tabGroup ? this.tabGroup.Manager : null; }
		}

		/// <summary>What identifies the tab's form in a saved layout (set in <see cref="UltraTabbedMdiManager.StoreTab"/>).</summary>
		[DefaultValue( null )]
		public object PersistedInfo
		{
			get { return this.persistedInfo; }
			set { this.persistedInfo = value; }
		}

		/// <summary>The form's text.</summary>
		public string Text
		{
			get { return null != this.form ? this.form.Text : string.Empty; }
		}

		/// <summary>True while the form is visible.</summary>
		public bool Visible
		{
			get { return null != this.form && this.form.Visible; }
		}

		bool ITabItem.Enabled
		{
			get { return null != this.form && this.form.Enabled; }
		}

		/// <summary>True while the tab is the selected tab of its group.</summary>
		public bool IsSelected
		{
			get { return null != this.tabGroup && this.tabGroup.SelectedTab == this; }
		}

		/// <summary>Activates the tab's form after <see cref="UltraTabbedMdiManager.TabSelecting"/> allowed it.</summary>
		public void Activate()
		{
			if ( null != this.Manager )
				this.Manager.ActivateTab( this );
		}

		/// <summary>
		/// Closes the tab as <see cref="MdiTabSettings.TabCloseAction"/> says, after
		/// <see cref="UltraTabbedMdiManager.TabClosing"/> allowed it; false when it was cancelled.
		/// </summary>
		public bool Close()
		{
			return null != this.Manager && this.Manager.CloseTab( this );
		}

		internal void SetForm( Form form )
		{
			this.form = form;
		}

		internal void SetTabGroup( MdiTabGroup group )
		{
			this.tabGroup = group;
		}

		/// <summary>The form's text.</summary>
		public override string ToString()
		{
			return this.Text;
		}
	}
}
