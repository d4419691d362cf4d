using Infragistics.Win.UltraWinTree;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;
using Infragistics.Shared; 
using System.ComponentModel;
using System.IO;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Interface definition for the internal UltraTree node property editor dialog.
	/// </summary>
	internal interface INodePropertyEditorDialogInfo
	{
		/// <summary>
		/// Provides access to the object for which properties should
		/// be viewed in the dialog.
		/// </summary>
		IComponent ComponentForPropertyGrid { get; }

		/// <summary>
		/// Saves the state of object into a MemoryStream using on appropriate format.
		/// </summary> 
		MemoryStream SaveAsBinaryStream();

		/// <summary>
		/// Loads the state of an object from a Stream.
		/// </summary>
		/// <param name="stream">A intrinsically readable input stream</param>
		void LoadFromBinary( Stream stream );

		/// <summary>
		/// Wraps an UltraTree node and returns the object that can be
		/// assigned to the ComponentForPropertyGrid property.
		/// </summary>
		/// <param name="node">An UltraTree node.</param>
		/// <returns>The wrapped node.</returns>
		object WrapNodeForPropertyGrid( UltraTreeNode node );
	}
}
