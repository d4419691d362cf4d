namespace Infragistics.Win.UIAutomation
{
	internal static partial class Utilities
	{
		/// <summary>
		/// Called before a window hands its provider to a UI Automation client. The providers here are made
		/// per request from the controls' current state, so there is no cache to bring up to date.
		/// </summary>
		internal static void VerifyAutomationCache()
		{
		}
	}
}
