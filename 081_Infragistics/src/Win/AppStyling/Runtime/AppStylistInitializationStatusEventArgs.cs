namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Handles the events raised when a StyleLibraryReference will be or has been initialized before use.
	/// </summary>
	internal delegate void InitializationStatusChangedEventHandler(object sender, InitializationStatusChangedEventArgs e);
}
