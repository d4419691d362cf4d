using System.ComponentModel;

namespace Infragistics.Diagnostics
{
	/// <summary>
	/// The component a form drops on itself to take part in the diagnostics: it joins the form's
	/// container so that it is disposed with the form.
	/// </summary>
	public class DiagnosticsSupport : Component
	{
		public DiagnosticsSupport( IContainer container )
		{
			container.Add( this );
		}
	}
}
