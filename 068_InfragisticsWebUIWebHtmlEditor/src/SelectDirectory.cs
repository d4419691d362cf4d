using System;

namespace Infragistics.WebUI.WebHtmlEditor
{
	using System;
	using System.Windows.Forms;
	using System.Drawing.Design;

	/// <summary>
	/// Property editor that lets the user choose a directory.
	/// </summary>
	internal class SelectDirectory : UITypeEditor
	{
		public SelectDirectory(){}

		#region Events
		/// <summary>
		/// Present a user interface for changing the properties of the given object
		/// </summary>
		/// <param name="context">contextual information</param>
		/// <param name="provider">utility services</param>
		/// <param name="value">current property value</param>
		/// <returns>new property value</returns>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// With no design context, instance or service provider, the value comes back unchanged
			// and no dialog is shown.
			if(context != null && context.Instance != null && provider != null)
			{
				SelectDirectoryForm f = new SelectDirectoryForm(value == null ? string.Empty : value.ToString(), true);
				// Display a form which allows the user to choose a new directory
				if(f.ShowDialog() == DialogResult.OK)
				{
					value = f.SelectedDirectory;
				}
				f.Dispose();
				// The change is reported even when the dialog was cancelled.
				context.OnComponentChanged();
			}
			return value;
		}
		/// <summary>
		/// Get the appropriate user interface provider
		/// </summary>
		/// <param name="context">contextual information</param>
		/// <returns>UI style</returns>
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// A modal dialog is offered only when there is an instance to edit; otherwise the base
			// style applies.
			if(context != null && context.Instance != null)
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle (context);
		}
		#endregion Events
	}
}
