using System.Xml;

namespace Infragistics.Win.UltraWinGauge
{
	#region ISupportPresetSerialization Interface
	/// <summary>
	/// This interface is used by objects that need to provide serialization code
	/// for settings that are set using a preset.
	/// </summary>
	public interface ISupportPresetSerialization
	{
		/// <summary>
		/// Returns the filter document if the object needs to control which presets
		/// are included within .NET or UltraWinForms objects.
		/// </summary>
		/// <value>The filter document</value>
		XmlDocument FilterDocument{ get; }
	}
	#endregion //ISupportPresetSerialization Interface
}
