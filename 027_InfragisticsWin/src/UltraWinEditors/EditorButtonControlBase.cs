using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A control that shows its value through an editor with editor buttons: its own (internal)
	/// editor, or an external one it is given; the editor renders for the control's editor owner.
	/// </summary>
	public abstract class EditorButtonControlBase : UltraControlBase, IControlElementEventProcessor
	{
		/// <summary>The control's own editor.</summary>
		protected abstract EmbeddableEditorButtonBase InternalEditor { get; }

		/// <summary>Whether the control's own editor has been created.</summary>
		protected abstract bool HasInternalEditor { get; }

		/// <summary>The editor the control was given, null for none.</summary>
		protected abstract EmbeddableEditorButtonBase ExternalEditor { get; }

		/// <summary>Whether the control was given an editor.</summary>
		protected abstract bool HasExternalEditor { get; }

		/// <summary>The owner the editor renders for.</summary>
		protected abstract EmbeddableEditorOwnerBase EditorOwner { get; }

		/// <summary>
		/// Called when the control has created an editor (isInternal for its own editor): the control
		/// is laid out and drawn again for it.
		/// </summary>
		protected virtual void OnEditorCreated( EmbeddableEditorButtonBase editor, bool isInternal )
		{
			if ( this.IsHandleCreated )
				this.Invalidate();
		}

		#region Event processing

		// Derived controls pass each control event to their elements themselves before calling the
		// base handler; while UltraControlBase's handler runs, the elements are hidden from it, so
		// an event reaches them once.
		private List<WeakReference> controlElements;
		private bool passingEventToBase;

		List<WeakReference> IControlElementEventProcessor.ControlUIElements
		{
			get
			{
				if ( null == this.controlElements )
					this.controlElements = new List<WeakReference>();

				return this.controlElements;
			}
		}

		bool IControlElementEventProcessor.HasControlUIElements
		{
			get { return !this.passingEventToBase && null != this.controlElements && this.controlElements.Count > 0; }
		}

		protected override void OnClick( System.EventArgs e )
		{
			this.passingEventToBase = true;
			try
			{
				base.OnClick( e );
			}
			finally
			{
				this.passingEventToBase = false;
			}
		}

		protected override void OnDoubleClick( System.EventArgs e )
		{
			this.passingEventToBase = true;
			try
			{
				base.OnDoubleClick( e );
			}
			finally
			{
				this.passingEventToBase = false;
			}
		}

		protected override void OnFontChanged( System.EventArgs e )
		{
			this.passingEventToBase = true;
			try
			{
				base.OnFontChanged( e );
			}
			finally
			{
				this.passingEventToBase = false;
			}
		}

		protected override void OnGotFocus( System.EventArgs e )
		{
			this.passingEventToBase = true;
			try
			{
				base.OnGotFocus( e );
			}
			finally
			{
				this.passingEventToBase = false;
			}
		}

		protected override void OnLostFocus( System.EventArgs e )
		{
			this.passingEventToBase = true;
			try
			{
				base.OnLostFocus( e );
			}
			finally
			{
				this.passingEventToBase = false;
			}
		}

		protected override void OnMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
			this.passingEventToBase = true;
			try
			{
				base.OnMouseDown( e );
			}
			finally
			{
				this.passingEventToBase = false;
			}
		}

		protected override void OnMouseEnter( System.EventArgs e )
		{
			this.passingEventToBase = true;
			try
			{
				base.OnMouseEnter( e );
			}
			finally
			{
				this.passingEventToBase = false;
			}
		}

		protected override void OnMouseHover( System.EventArgs e )
		{
			this.passingEventToBase = true;
			try
			{
				base.OnMouseHover( e );
			}
			finally
			{
				this.passingEventToBase = false;
			}
		}

		protected override void OnMouseLeave( System.EventArgs e )
		{
			this.passingEventToBase = true;
			try
			{
				base.OnMouseLeave( e );
			}
			finally
			{
				this.passingEventToBase = false;
			}
		}

		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			this.passingEventToBase = true;
			try
			{
				base.OnMouseMove( e );
			}
			finally
			{
				this.passingEventToBase = false;
			}
		}

		protected override void OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			this.passingEventToBase = true;
			try
			{
				base.OnMouseUp( e );
			}
			finally
			{
				this.passingEventToBase = false;
			}
		}

		protected override void OnParentChanged( System.EventArgs e )
		{
			this.passingEventToBase = true;
			try
			{
				base.OnParentChanged( e );
			}
			finally
			{
				this.passingEventToBase = false;
			}
		}

		protected override void OnResize( System.EventArgs e )
		{
			this.passingEventToBase = true;
			try
			{
				base.OnResize( e );
			}
			finally
			{
				this.passingEventToBase = false;
			}
		}

		protected override void OnVisibleChanged( System.EventArgs e )
		{
			this.passingEventToBase = true;
			try
			{
				base.OnVisibleChanged( e );
			}
			finally
			{
				this.passingEventToBase = false;
			}
		}

		#endregion // Event processing
	}
}
