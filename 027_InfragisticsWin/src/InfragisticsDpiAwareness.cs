namespace Infragistics.Win
{
	/// <summary>
	/// How far the controls follow the display's DPI.
	/// </summary>
	public enum InfragisticsDpiAwareness
	{
		/// <summary>Not DPI aware: drawn at 96 DPI.</summary>
		DpiUnaware,
		/// <summary>Aware of the DPI of the primary display.</summary>
		SystemDpiAware,
		/// <summary>Aware of the DPI of the monitor each window is on.</summary>
		PerMonitorDpiAware,
	}
}
