namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The Override's node spacing and the tree it belongs to.</summary>
	public partial class Override
	{
		private int nodeSpacingAfter = -1;

		/// <summary>The space in pixels after each node; -1 for the default.</summary>
		public int NodeSpacingAfter
		{
			get { return this.nodeSpacingAfter; }
			set
			{
				this.nodeSpacingAfter = value;
				this.Changed( PropertyIds.Override );
			}
		}

		/// <summary>The tree the Override belongs to.</summary>
		public UltraTree Control
		{
			get { return this.tree; }
		}
	}
}
