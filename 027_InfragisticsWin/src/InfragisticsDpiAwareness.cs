namespace Infragistics.Win
{
	/// <summary>
	/// How far the controls follow the display's DPI.
	/// </summary>
	public enum InfragisticsDpiAwareness
	{
		/// <summary>Not DPI aware: drawn at 96 DPI.</summary>
		DpiUnaware,
		/// <summary>The same as <see cref="DpiUnaware"/>, by the name the grid's row selector images use.</summary>
		NonDpiAware = DpiUnaware,
		/// <summary>Aware of the DPI of the primary display.</summary>
		SystemDpiAware,
		/// <summary>Aware of the DPI of the monitor each window is on.</summary>
		PerMonitorDpiAware,
	}
}
