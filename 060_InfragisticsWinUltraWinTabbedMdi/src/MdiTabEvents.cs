using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>Handles an event about a tab of an <see cref="UltraTabbedMdiManager"/>.</summary>
	public delegate void MdiTabEventHandler( object sender, MdiTabEventArgs e );

	/// <summary>Handles a cancelable event about a tab of an <see cref="UltraTabbedMdiManager"/>.</summary>
	public delegate void CancelableMdiTabEventHandler( object sender, CancelableMdiTabEventArgs e );

	/// <summary>Handles <see cref="UltraTabbedMdiManager.StoreTab"/>.</summary>
	public delegate void StoreTabEventHandler( object sender, StoreTabEventArgs e );

	/// <summary>Handles <see cref="UltraTabbedMdiManager.RestoreTab"/>.</summary>
	public delegate void RestoreTabEventHandler( object sender, RestoreTabEventArgs e );

	/// <summary>The tab an event is about.</summary>
	public class MdiTabEventArgs : EventArgs
	{
		private readonly MdiTab tab;

		/// <summary>Creates the arguments for the tab.</summary>
		public MdiTabEventArgs( MdiTab tab )
		{
			this.tab = tab;
		}

		/// <summary>The tab.</summary>
		public MdiTab Tab
		{
			get { return this.tab; }
		}
	}

	/// <summary>The tab an event is about; setting Cancel stops the action.</summary>
	public class CancelableMdiTabEventArgs : CancelEventArgs
	{
		private readonly MdiTab tab;

		/// <summary>Creates the arguments for the tab.</summary>
		public CancelableMdiTabEventArgs( MdiTab tab )
		{
			this.tab = tab;
		}

		/// <summary>The tab.</summary>
		public MdiTab Tab
		{
			get { return this.tab; }
		}
	}

	/// <summary>
	/// A tab whose layout is being saved: the handler sets <see cref="MdiTab.PersistedInfo"/> to
	/// what identifies the tab's form when the layout is loaded.
	/// </summary>
	public class StoreTabEventArgs : MdiTabEventArgs
	{
		/// <summary>Creates the arguments for the tab.</summary>
		public StoreTabEventArgs( MdiTab tab )
			: base( tab )
		{
		}
	}

	/// <summary>
	/// A tab of a layout being loaded: from its <see cref="MdiTab.PersistedInfo"/> the handler
	/// gives the tab's <see cref="Form"/>; a tab left without a form is dropped.
	/// </summary>
	public class RestoreTabEventArgs : MdiTabEventArgs
	{
		private readonly bool wasVisible;
		private Form form;

		/// <summary>Creates the arguments for the tab and whether its form was visible when saved.</summary>
		public RestoreTabEventArgs( MdiTab tab, bool wasVisible )
			: base( tab )
		{
			this.wasVisible = wasVisible;
		}

		/// <summary>The form of the tab, set by the handler.</summary>
		public Form Form
		{
			get { return this.form; }
			set { this.form = value; }
		}

		/// <summary>True when the tab's form was visible when the layout was saved.</summary>
		public bool WasVisible
		{
			get { return this.wasVisible; }
		}
	}
}
