using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Infragistics.Win.Misc.UltraWinValidator.Design
{
	/// <summary>The property grid's editor of the validator's message box icon: no editor of its own, so the grid lists the icon values.</summary>
	public class MessageBoxIconTypeEditor : UITypeEditor
	{
		/// <summary>No dialog or drop down.</summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.None;
		}
	}
}
