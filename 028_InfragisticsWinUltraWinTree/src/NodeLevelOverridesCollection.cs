using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The settings of the nodes of each level (index = level); asking for a level makes its
	/// settings (and those of the levels before it) on first use.
	/// </summary>
	public class NodeLevelOverridesCollection : List<Override>
	{
		private readonly UltraTree tree;

		internal NodeLevelOverridesCollection( UltraTree tree )
		{
			this.tree = tree;
		}

		/// <summary>The settings of the level.</summary>
		public new Override this[ int level ]
		{
			get
			{
				while ( this.Count <= level )
					this.Add( null );

				Override levelOverride = base[ level ];
				if ( null == levelOverride )
					base[ level ] = levelOverride = new Override( this.tree );

				return levelOverride;
			}
			set
			{
				while ( this.Count <= level )
					this.Add( null );

				base[ level ] = value;
			}
		}
	}
}
