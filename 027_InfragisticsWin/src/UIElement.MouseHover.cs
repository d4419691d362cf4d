namespace Infragistics.Win
{
	public abstract partial class UIElement
	{
		/// <summary>Whether the element wants OnMouseHover when the mouse rests over it.</summary>
		protected virtual bool WantsMouseHoverNotification
		{
			get { return false; }
		}

		internal bool InternalWantsMouseHoverNotification { get { return this.WantsMouseHoverNotification; } }
	}
}
