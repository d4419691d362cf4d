namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// The form manager names its base as Infragistics.Win.UltraWinForm.UltraComponentControlManagerBase;
	/// the toolbars manager and the dock manager name the same base in Infragistics.Win. This is
	/// that base under the form manager's name.
	/// </summary>
	public abstract class UltraComponentControlManagerBase : Infragistics.Win.UltraComponentControlManagerBase
	{
	}
}
