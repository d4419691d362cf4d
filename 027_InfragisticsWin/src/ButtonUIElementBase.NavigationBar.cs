namespace Infragistics.Win
{
	// The member of ButtonUIElementBase that the navigation bar's buttons (039) use.
	public abstract partial class ButtonUIElementBase
	{
		/// <summary>Called after the button's state (mouse over, pressed) changed.</summary>
		protected virtual void OnButtonStateChange()
		{
		}
	}
}
