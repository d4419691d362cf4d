using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.Shared;

/// <summary>
/// The designer's editor of a component's About property: shows the component's name and version.
/// </summary>
public class AboutDialogEditor : UITypeEditor
{
	/// <summary>A modal dialog.</summary>
	public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
	{
		return UITypeEditorEditStyle.Modal;
	}

	/// <summary>Shows the about box; the value is unchanged.</summary>
	public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
	{
		object component = context != null ? context.Instance : null;
		Type type = component != null ? component.GetType() : typeof(AboutDialogEditor);
		MessageBox.Show(type.Name + " " + type.Assembly.GetName().Version, "About");
		return value;
	}
}
