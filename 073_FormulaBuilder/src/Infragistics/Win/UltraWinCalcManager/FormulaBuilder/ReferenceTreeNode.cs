using Infragistics.Win.CalcEngine;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// A node of the formula builder's operands tree for a reference a formula can name; it keeps
	/// the name the formula uses for it (relative to the formula's own reference).
	/// </summary>
	internal class ReferenceTreeNode : UltraTreeNode
	{
		private readonly IUltraCalcReference reference;
		private readonly string relativeName;

		internal ReferenceTreeNode( string displayName, IUltraCalcReference reference, string relativeName )
			: base( null, displayName )
		{
			this.reference = reference;
			this.relativeName = relativeName;
		}

		internal IUltraCalcReference Reference
		{
			get { return this.reference; }
		}

		/// <summary>The name inserted in the formula (within brackets).</summary>
		internal string RelativeName
		{
			get { return this.relativeName; }
		}
	}
}
