namespace Infragistics.Win
{
	/// <summary>
	/// The selection handling of a control, as <see cref="IUltraControl.SelectionManager"/> gives
	/// it (a control that implements this interface is its own selection manager).
	/// </summary>
	public interface ISelectionManager
	{
	}
}
