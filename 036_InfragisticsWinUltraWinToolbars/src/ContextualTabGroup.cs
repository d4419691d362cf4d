namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A group of ribbon tabs shown together under a caption (the designer is told when it is clicked).</summary>
	public class ContextualTabGroup
	{
		private readonly string key;

		public ContextualTabGroup( string key )
		{
			this.key = key;
		}

		/// <summary>The key naming the group.</summary>
		public string Key
		{
			get { return this.key; }
		}
	}
}
