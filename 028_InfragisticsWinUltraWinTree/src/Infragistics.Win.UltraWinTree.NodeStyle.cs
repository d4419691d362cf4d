#region Using directives
using Infragistics.Win.UltraWinTree;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines the style of a node.
	/// </summary>
	public enum NodeStyle
	{
		/// <summary>
		/// Uses the UltraTreeNode's parent NodeStyle
		/// </summary>
		Default			= 0,

		/// <summary>
		/// Renders the node with a CheckBox
		/// </summary>
		CheckBox		= 1,

		/// <summary>
		/// Renders the node with a tri-State CheckBox
		/// </summary>
		CheckBoxTriState = 2 ,

		/// <summary>
		/// Renders the node with an OptionButton
		/// </summary>
		OptionButton	= 3,

		/// <summary>
		/// Renders the node using the NodeConnectorStyle's LeafStyle and ParentStyle
		/// </summary>
		Standard		= 4,


		/// <summary>
		/// Renders the node with a Synchronized CheckBox
		/// </summary>
		SynchronizedCheckBox = 5
	}
}
