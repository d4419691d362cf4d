namespace Infragistics.Win
{
	#region SaveSettingsFormat

	/// <summary>
	/// Save Settings format option. 
	/// </summary>
	public enum SaveSettingsFormat
	{	
		/// <summary>
		/// Xml Format. The type of the settings will be Infragistics.Win.UltraWinGrid.GridSaveSettings
		/// </summary>
		Xml = 1,

		/// <summary>
		/// Binary Format. The type of the settings is a System.Byte[] array. 
		/// </summary>
		Binary = 0
	}

	#endregion //SaveSettingsFormat
}
