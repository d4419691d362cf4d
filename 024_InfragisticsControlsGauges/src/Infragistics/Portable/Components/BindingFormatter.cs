namespace Infragistics.Portable.Components
{
	/// <summary>
	/// Formats values with a format string, for example "{0:0.0} km/h".
	/// </summary>
	public class BindingFormatter
	{
		public string FormatString { get; set; }

		public object[] FormatSpecifiers { get; set; }
	}
}
