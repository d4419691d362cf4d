using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The nodes selected after the selection changed.</summary>
	public class SelectEventArgs : EventArgs
	{
		private readonly SelectedNodesCollection newSelections;

		/// <summary>
		/// The collection is stored as given, not copied.
		/// </summary>
		public SelectEventArgs( SelectedNodesCollection newSelections )
		{
			this.newSelections = newSelections;
		}

		/// <summary>The selected nodes.</summary>
		public SelectedNodesCollection NewSelections
		{
			get { return this.newSelections; }
		}
	}

	public delegate void AfterNodeSelectEventHandler( object sender, SelectEventArgs e );
}
