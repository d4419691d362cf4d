#region Using directives
using System;
using Infragistics.Win.UltraWinTree;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;
using Infragistics.Shared; 
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Defines values for the UltraTreeNode's DropLinePosition. <b>Note:</b> This is for internal use only. This is used internally by the UltraTreeNodesCollection during drag drop.
	/// </summary>
	[Flags]		
	internal enum DropLinePositionEnum
	{
		/// <summary>
		/// No drop line present for this node
		/// </summary>
		None				= 0x0000,
				    

		/// <summary>
		/// the DropLine is On the UltraTreeNode
		/// </summary>
		OnNode				= 0x0001,
				    

		/// <summary>
		/// the DropLine is Above the UltraTreeNode
		/// </summary>
		AboveNode			= 0x0002,
				    

		/// <summary>
		/// the DropLine is Below the UltraTreeNode
		/// </summary>
		BelowNode			= 0x0004,
				    

		/// <summary>
		/// Supports Onnode, AboveNode, and BelowNode for drop line presence
		/// </summary>
		All					= 0x0007
	}
}
