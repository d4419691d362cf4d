using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>What the formula builder asks of the manager: its functions and its references.</summary>
	public partial class UltraCalcManager : IFormulaBuilderInfo
	{
		/// <summary>The functions a formula calls by name (the operators left out), by name.</summary>
		object[] IFormulaBuilderInfo.GetAllFunctions()
		{
			ArrayList functions = new ArrayList();
			foreach ( UltraCalcFunction function in this.calcEngine.FunctionFactory )
			{
				if ( function.Name.Length > 0 && char.IsLetter( function.Name[ 0 ] ) )
					functions.Add( function );
			}

			functions.Sort( new FunctionNameComparer() );
			return functions.ToArray();
		}

		/// <summary>The functions carry no category here: every category is empty.</summary>
		object[] IFormulaBuilderInfo.GetFunctions( string category )
		{
			return new object[0];
		}

		/// <summary>The functions carry no category here: all of them are unassigned.</summary>
		object[] IFormulaBuilderInfo.GetUnassignedFunctions()
		{
			return ( (IFormulaBuilderInfo)this ).GetAllFunctions();
		}

		string[] IFormulaBuilderInfo.GetUniqueFunctionCategories()
		{
			return new string[0];
		}

		/// <summary>A node per grid that uses the manager, with a node per column under it.</summary>
		object[] IFormulaBuilderInfo.GetReferenceTree()
		{
			ArrayList grids = new ArrayList();
			foreach ( DataGridView grid in this.useInCalcManager.Keys )
				grids.Add( grid );
			grids.Sort( new GridNameComparer() );

			ArrayList nodes = new ArrayList();
			foreach ( DataGridView grid in grids )
			{
				GridReference gridReference = this.DataGridViewReferenceManager.GetGridReference( grid );
				if ( null == gridReference )
					continue;

				ArrayList columns = new ArrayList();
				foreach ( DataGridViewColumn column in grid.Columns )
				{
					IUltraCalcReference columnReference = gridReference.GetColumnReference( column );
					if ( null != columnReference )
						columns.Add( new ReferenceNode( columnReference, column.Name, ReferenceNodeType.SimpleReference, true, null ) );
				}

				nodes.Add( new ReferenceNode( gridReference, grid.Name, ReferenceNodeType.Group, false, (ReferenceNode[])columns.ToArray( typeof( ReferenceNode ) ) ) );
			}

			return nodes.ToArray();
		}

		private class FunctionNameComparer : IComparer
		{
			public int Compare( object x, object y )
			{
				return string.Compare( ( (UltraCalcFunction)x ).Name, ( (UltraCalcFunction)y ).Name, StringComparison.OrdinalIgnoreCase );
			}
		}

		private class GridNameComparer : IComparer
		{
			public int Compare( object x, object y )
			{
				return string.Compare( ( (Control)x ).Name, ( (Control)y ).Name, StringComparison.OrdinalIgnoreCase );
			}
		}
	}
}
