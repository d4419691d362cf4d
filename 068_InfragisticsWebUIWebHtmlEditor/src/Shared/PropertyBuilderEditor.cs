using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The designer's editor of the web html editor's toolbar items: it opens the editor's
	/// property builder (<see cref="Infragistics.WebUI.WebHtmlEditor.PropertyBuilderForm"/>) on
	/// its Toolbar panel.
	/// </summary>
	public class PropertyBuilderEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a component instance there is nothing to edit, so the value comes back
			// unchanged and no dialog opens.
			if (context == null || context.Instance == null)
				return value;
			Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor editor = context.Instance as Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor;
			// The property may sit on the editor itself or on one of its child controls; a child
			// leads to its owner editor.
			if (editor == null)
			{
				Infragistics.WebUI.WebHtmlEditor.BaseChildControl child = context.Instance as Infragistics.WebUI.WebHtmlEditor.BaseChildControl;
				if (child != null)
					editor = child.OwnerEditor;
			}
			if (editor == null)
				return value;
			using (Infragistics.WebUI.WebHtmlEditor.PropertyBuilderForm form = new Infragistics.WebUI.WebHtmlEditor.PropertyBuilderForm(editor, "Toolbar"))
			{
				form.ShowDialog();
			}
			// The form edits the editor in place, so the designer is told the component changed;
			// the value passed in is returned as it was.
			context.OnComponentChanged();
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
