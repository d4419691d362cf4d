using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>An editor button with spin arrows (SpinButtonType says which).</summary>
	public class SpinEditorButton : EditorButtonBase
	{
		private SpinButtonTypes spinButtonType = SpinButtonTypes.NextOrPreviousItem;
		private int interval = 50;

		/// <summary>Raised when an arrow of the button is taken (by the mouse, the keyboard or an accessibility client).</summary>
		internal event System.Action<SpinEditorButton, SpinButtonItem> SpinItemClicked;

		/// <summary>The arrows the button shows.</summary>
		public SpinButtonTypes SpinButtonType
		{
			get { return this.spinButtonType; }
			set { this.spinButtonType = value; }
		}

		/// <summary>The milliseconds between repeated steps while an arrow is held down.</summary>
		public int Interval
		{
			get { return this.interval; }
			set { this.interval = value; }
		}

		/// <summary>Takes the step of the arrow item in the editor.</summary>
		protected internal virtual void DoDefaultAction( EmbeddableEditorBase.EmbeddableEditorUIAProviderStub editorStub, SpinButtonItem item )
		{
			this.OnSpinItemClicked( item );
		}

		/// <summary>Tells the editor the button is on that the arrow was taken.</summary>
		internal void OnSpinItemClicked( SpinButtonItem item )
		{
			if ( null != this.SpinItemClicked )
				this.SpinItemClicked( this, item );
		}

		protected internal override System.Type UIElementType
		{
			get { return typeof( SpinButtonUIElement ); }
		}

		protected override AccessibleRole AccessibleRole
		{
			get { return AccessibleRole.SpinButton; }
		}

		public override object Clone()
		{
			SpinEditorButton clone = new SpinEditorButton();
			clone.spinButtonType = this.spinButtonType;
			clone.interval = this.interval;
			return clone;
		}

		protected override System.ComponentModel.Design.Serialization.InstanceDescriptor CreateInstanceDescriptor( System.ComponentModel.ITypeDescriptorContext context )
		{
			return new System.ComponentModel.Design.Serialization.InstanceDescriptor( typeof( SpinEditorButton ).GetConstructor( System.Type.EmptyTypes ), null, false );
		}

		/// <summary>The arrows stand one above the other, as wide as a scroll bar.</summary>
		protected override System.Drawing.Size CalculatePreferredSize( EditorButtonInfo buttonInfo )
		{
			return new System.Drawing.Size( SystemInformation.VerticalScrollBarWidth, 0 );
		}

		/// <summary>The button has no element of its own in the editor: the control it is on draws and takes its arrows.</summary>
		protected internal override Infragistics.Win.UIElement CreateUIElement( Infragistics.Win.UIElement previousElement, Infragistics.Win.UIElement parentElement )
		{
			return null;
		}

		public override EditorButtonBaseUIAProviderStub CreateUIAutomationProvider( Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub parent, Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub fragmentRoot )
		{
			return new SpinEditorButtonUIAProviderStub( this, parent, fragmentRoot );
		}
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
