using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// The formula builder's reference tree and the operands and functions an initializing event
	/// left out of the dialog.
	/// </summary>
	internal class AliasManager
	{
		internal readonly ReferenceNode[] refTree;
		private readonly HashSet<object> excluded = new HashSet<object>();

		internal AliasManager( ReferenceNode[] refTree )
		{
			this.refTree = refTree ?? new ReferenceNode[0];
		}

		/// <summary>Leaves the reference node or function out.</summary>
		internal void AddExclude( object item )
		{
			if ( null != item )
				this.excluded.Add( item );
		}

		internal bool IsExcluded( ReferenceNode node )
		{
			return this.excluded.Contains( node );
		}

		internal bool IsExcluded( UltraCalcFunction function )
		{
			return this.excluded.Contains( function );
		}

		/// <summary>True when every node is left out (or there is none).</summary>
		internal bool AreExcluded( ReferenceNode[] nodes )
		{
			if ( null != nodes )
			{
				foreach ( ReferenceNode node in nodes )
				{
					if ( !this.IsExcluded( node ) )
						return false;
				}
			}

			return true;
		}

		/// <summary>True when every function is left out (or there is none).</summary>
		internal bool AreExcluded( UltraCalcFunction[] functions )
		{
			if ( null != functions )
			{
				foreach ( UltraCalcFunction function in functions )
				{
					if ( !this.IsExcluded( function ) )
						return false;
				}
			}

			return true;
		}
	}
}
