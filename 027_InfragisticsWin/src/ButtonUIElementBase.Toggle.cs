using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract partial class ButtonUIElementBase
	{
		/// <summary>Whether the left button is down with the mouse over the element.</summary>
		public bool IsMouseDownAndOver
		{
			get { return ( this.ButtonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver; }
		}

		/// <summary>The check state of a toggle button; a push button is unchecked.</summary>
		public virtual CheckState CheckState
		{
			get { return CheckState.Unchecked; }
		}
	}
}
