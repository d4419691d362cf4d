namespace Infragistics.Win.AppStyling.Runtime
{
	using System;

	/// <summary>
	/// Delegate for an event raised when the initialization status changes.
	/// </summary>
	/// <param name="sender">The object raising the event.</param>
	/// <param name="e">An <see cref="InitializationStatusChangedEventArgs"/> containing data
	/// related to the event.</param>
	/// <seealso cref="InitializationStatusChangedEventArgs"/>
	internal delegate void InitializationStatusChangedEventHandler( object sender, InitializationStatusChangedEventArgs e );
}
