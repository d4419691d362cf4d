namespace Infragistics.Win
{
	/// <summary>
	/// A control that is placed over a UI element of another control and stands for that element.
	/// </summary>
	public interface IEmbeddedControl
	{
		/// <summary>The element the control is placed over.</summary>
		UIElement OwningElement { get; }
	}
}
