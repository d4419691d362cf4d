using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>
	/// A page of a property page dialog: it edits an object given through <see cref="InitializeControl"/>,
	/// is dirty once something changed, and writes its changes with <see cref="ApplyChanges"/>.
	/// </summary>
	[ToolboxItem( false )]
	public abstract class UltraPropertyPageBase : UserControl
	{
		private bool isDirty;

		/// <summary>Raised when the page became dirty or clean.</summary>
		public event EventHandler DirtyChanged;

		/// <summary>Whether something changed since the page was initialized or applied.</summary>
		[Browsable( false )]
		public bool IsDirty
		{
			get { return this.isDirty; }
		}

		/// <summary>Marks the page as changed.</summary>
		protected void Dirty()
		{
			this.SetDirty( true );
		}

		/// <summary>Marks the page as unchanged.</summary>
		protected void Clean()
		{
			this.SetDirty( false );
		}

		private void SetDirty( bool dirty )
		{
			if ( dirty == this.isDirty )
				return;

			this.isDirty = dirty;
			if ( null != this.DirtyChanged )
				this.DirtyChanged( this, EventArgs.Empty );
		}

		/// <summary>Writes the page's changes to the object.</summary>
		public abstract void ApplyChanges();

		/// <summary>Shows the object on the page.</summary>
		public abstract void InitializeControl( object baseObject );

		/// <summary>Keeps the page's own settings (layout ...) for the next time it is shown.</summary>
		protected internal virtual void SaveState()
		{
		}
	}
}
