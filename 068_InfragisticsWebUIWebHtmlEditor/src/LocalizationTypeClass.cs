/*
 * Design-time editor that lets a LocalizationType property be picked through LocalizationTypeForm,
 * shown as a modal dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Summary description for LocalizationTypeEditor.
	/// </summary>
	internal class LocalizationTypeClass : UITypeEditor
	{
		public LocalizationTypeClass() {}
		
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if(context!=null && context.Instance!=null && provider!=null)
			{
				LocalizationTypeForm form = new LocalizationTypeForm((LocalizationType)value);

				// The form opens on the current value, and only OK replaces it with form.Language.
				// OnComponentChanged is raised even when the dialog is cancelled.
				if(form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					value = form.Language;
				}
				form.Dispose();
				context.OnComponentChanged();
			}
			return (LocalizationType)value;
		}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if(context!=null && context.Instance!=null)
			{
				return UITypeEditorEditStyle.Modal;
			}
			// Without a context and instance, this falls back to the base style, so no dialog is
			// offered.
			return base.GetEditStyle (context);
		}
	}
}
