namespace Infragistics.Win
{
	public abstract partial class EmbeddableUIElementBase
	{
		/// <summary>True while the mouse is over the element (its hot-tracked look applies).</summary>
		public bool IsHotTracking
		{
			get { return this.IsMouseOver; }
		}
	}
}
