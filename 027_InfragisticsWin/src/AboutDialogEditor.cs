using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The editor of a component's About property in the property grid: it shows the component's
	/// name and the version of its assembly.
	/// </summary>
	public class AboutDialogEditor : UITypeEditor
	{
		/// <summary>The About property opens a dialog.</summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>Shows the component's name and version; the value is left as it is.</summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			object component = null != context ? context.Instance : null;
			if ( null != component )
			{
				AssemblyName name = component.GetType().Assembly.GetName();
				MessageBox.Show( string.Format( "{0}\n{1} {2}", component.GetType().Name, name.Name, name.Version ) );
			}

			return value;
		}
	}
}
