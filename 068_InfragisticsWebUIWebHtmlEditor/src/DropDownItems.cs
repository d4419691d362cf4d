/*
 * Design-time editor that opens DropDownItemsForm as a modal dialog for a
 * ToolbarDropDownItemCollection property. It hands back the dialog's collection and notifies the
 * designer of the change.
 */
namespace Infragistics.WebUI.WebHtmlEditor
{
	using System;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Drawing.Design;

	using System.Windows.Forms;

	internal class DropDownItems : System.Drawing.Design.UITypeEditor
	{
        /// <summary>
        /// Constructor
        /// </summary>
		public DropDownItems()
		{
		}

        /// <summary>
        /// Displays the drop down items UI
        /// </summary>
		public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// If the context, instance or provider is missing, the value comes back untouched.
			// Otherwise OnComponentChanged is called even when the dialog was cancelled.
			if(context!=null && context.Instance!=null && provider!=null)
			{
				DropDownItemsForm dlg = new DropDownItemsForm((ToolbarDropDownItemCollection)value);
				if(dlg.ShowDialog()==DialogResult.OK)
					value = dlg.Items;
				
				dlg.Dispose();
				context.OnComponentChanged();
			}

			return value;
		}

        /// <summary>
        /// Returns the UI editor style
        /// </summary>
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Modal makes the property grid show an ellipsis button that calls EditValue.
			if(context!=null && context.Instance!=null)
				return UITypeEditorEditStyle.Modal;

			return base.GetEditStyle (context);
		}
	}
}
