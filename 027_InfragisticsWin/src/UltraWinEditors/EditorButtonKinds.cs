using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>An editor button with spin arrows (SpinButtonType says which).</summary>
	public abstract class SpinEditorButton : EditorButtonBase
	{
		private SpinButtonTypes spinButtonType = SpinButtonTypes.NextOrPreviousItem;

		/// <summary>The arrows the button shows.</summary>
		public SpinButtonTypes SpinButtonType
		{
			get { return this.spinButtonType; }
			set { this.spinButtonType = value; }
		}

		/// <summary>Takes the step of the arrow item in the editor.</summary>
		protected internal abstract void DoDefaultAction( EmbeddableEditorBase.EmbeddableEditorUIAProviderStub editorStub, SpinButtonItem item );
	}

	/// <summary>An editor button that is checked, unchecked or indeterminate.</summary>
	public abstract class StateEditorButton : EditorButtonBase
	{
		private CheckState checkState = CheckState.Unchecked;

		/// <summary>The button's check state.</summary>
		public CheckState CheckState
		{
			get { return this.checkState; }
			set { this.checkState = value; }
		}
	}

	/// <summary>An editor button that drops a list or window down.</summary>
	public abstract class DropDownEditorButtonBase : EditorButtonBase
	{
		/// <summary>Whether the button's drop-down is shown.</summary>
		public abstract bool IsDroppedDown { get; }

		/// <summary>Shows the drop-down.</summary>
		public abstract void DropDown();

		/// <summary>Closes the drop-down.</summary>
		public abstract void CloseUp();
	}
}
