namespace Infragistics.Win.WelviLia
{
	/// <summary>
	/// A ToolStripItem that is the view of a <see cref="ContextMenuItem"/>.
	/// </summary>
	public interface IProvideContextMenuItem
	{
		/// <summary>The menu item the view belongs to.</summary>
		ContextMenuItem ContextMenuItem { get; }
	}
}
