using System;
using Infragistics.Shared;
using Infragistics.Win;
using System.Windows.Forms;
using System.Collections;

namespace Infragistics.Win.UltraWinDock
{

	/// <summary>
	/// ControlParentManager
	/// </summary>
	internal class ControlParentManager
	{
		// LocalStore to hold the parent controls of the specified control in sequential order
		// with the first parent at the bottom of the stack
		private Stack parentChain = new Stack(5);

		/// <summary>
		/// Hooks the root control and each of its ancestors up to the top-level parent.
		/// </summary>
		internal ControlParentManager(Control rootControl)
		{
			this.Push(rootControl);
		}

		internal ControlParentManager()
		{
		}

		internal void Clear()
		{
			// Passing null pops and unhooks every entry, since no popped control equals null.
			this.Pop(null);
		}

		private void FireParentChainActivationChanged(EventArgs e)
		{
			if (null != this.ParentChainActivationChanged)
				this.ParentChainActivationChanged(this, e);
		}

		internal void Initialize(Control rootControl)
		{
			this.Clear();
			this.Push(rootControl);
		}

		private void OnParentChanged(object sender, System.EventArgs e)
		{
			Control parent = sender as Control;
			// This removes any of controls from the stack that do not have the same parent
			this.Pop(parent);

			// now we reset the stack as we need to go back to the root control
			this.Push(parent);

			// Fire our event
			if (null != this.ParentChainChanged)
				this.ParentChainChanged(this, new ControlEventArgs(parent));
		}

		private void OnParentDisposed(object sender, System.EventArgs e)
		{
			// Unhooks everything down to and including the disposed control; the next entry below
			// it is then popped and pushed again to re-hook it and rebuild the chain above it.
			Control parent = sender as Control;
			// This removes any of controls from the stack that do not have the same parent and the disposed control
			this.Pop(parent);

			// now we reset the stack as we need to go back to the root control
			this.Push(this.Pop());

			// Fire our event
			if (null != this.ParentChainChanged)
				this.ParentChainChanged(this, new ControlEventArgs(parent));
		}

		private void OnParentFormActivated(object sender, System.EventArgs e)
		{
			this.FireParentChainActivationChanged(EventArgs.Empty);
		}

		private void OnParentFormDeactivate(object sender, System.EventArgs e)
		{
			this.FireParentChainActivationChanged(EventArgs.Empty);
		}

		private void OnParentVisibleChanged(object sender, System.EventArgs e)
		{
			if (null != this.ParentChainVisibleChanged)
				this.ParentChainVisibleChanged(this, new ControlEventArgs(sender as Control));
		}

		private void Push(Control ctrl)
		{
			if (null == ctrl)
				return;

			this.PushHelper(ctrl);
		}

		private void PushHelper(Control ctrl)
		{
			if (null == ctrl)
				return;

			// Each control in the chain is subscribed here and unsubscribed in Pop; the two lists
			// must stay the same, or handlers will leak.
			ctrl.ParentChanged += new EventHandler(this.OnParentChanged);
			ctrl.Disposed += new System.EventHandler(this.OnParentDisposed);
			ctrl.VisibleChanged += new EventHandler(this.OnParentVisibleChanged);

			Form form = ctrl as Form;

			if (null != form)
			{
				form.Activated += new EventHandler(this.OnParentFormActivated);
				form.Deactivate += new EventHandler(this.OnParentFormDeactivate);
			}

			this.parentChain.Push(ctrl);

			// Recursion walks up the parents until GetParent returns null.
			this.PushHelper(Utilities.GetParent(ctrl));
		}

		private void Pop(Control parent)
		{
			// Pops up to and including the given control, or everything when it is null or not in
			// the chain.
			for (Control control = this.Pop(); null != control && control != parent; control = this.Pop());
		}
	
		private Control Pop()
		{
			if (this.parentChain.Count == 0)
				return null;

			Control control = this.parentChain.Pop() as Control;
			
			control.ParentChanged -= new EventHandler(this.OnParentChanged);
			control.Disposed -= new System.EventHandler(this.OnParentDisposed);
			control.VisibleChanged -= new EventHandler(this.OnParentVisibleChanged);

			Form form = control as Form;
			
			if (null != form)
			{
				form.Activated -= new EventHandler(this.OnParentFormActivated);
				form.Deactivate -= new EventHandler(this.OnParentFormDeactivate);
			}

			return control;
		}

		internal event System.EventHandler ParentChainActivationChanged;
		internal event ControlEventHandler ParentChainChanged;
		internal event ControlEventHandler ParentChainVisibleChanged;
	}
}
