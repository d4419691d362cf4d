using System.ComponentModel;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>The property grid's editor of an input mask: the mask is typed in the grid's text box (no dialog).</summary>
	public class MaskUITypeEditor : UITypeEditor
	{
		/// <summary>No drop-down or dialog: the mask is typed.</summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.None;
		}
	}
}
