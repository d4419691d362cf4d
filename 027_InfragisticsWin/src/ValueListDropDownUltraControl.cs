using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// The UltraControl a <see cref="ValueListDropDown"/>'s elements are drawn for: the owner editor's control (its
	/// filters, flat mode and role) when it is one, else the drop-down itself (with no role).
	/// </summary>
	internal class ValueListDropDownUltraControl : IUltraControl
	{
		private ValueListDropDown dropDown;
		private IUltraControl ownerUltraControl;

		internal ValueListDropDownUltraControl( ValueListDropDown dropDown, IUltraControl ownerUltraControl )
		{
			this.dropDown = dropDown;
			this.ownerUltraControl = ownerUltraControl;
		}

		/// <summary>The owner editor's control, or null.</summary>
		internal IUltraControl OwnerUltraControl
		{
			get { return this.ownerUltraControl; }
		}

		private IUltraControl Resolved
		{
			get { return null != this.ownerUltraControl ? this.ownerUltraControl : (IUltraControl)this.dropDown; }
		}

		public bool IsFlatMode { get { return this.Resolved.IsFlatMode; } }

		public bool SupportThemes { get { return this.Resolved.SupportThemes; } }

		public Cursor DefaultCursor { get { return ( (IUltraControl)this.dropDown ).DefaultCursor; } }

		public void FireMouseEnterElement( UIElementEventArgs e )
		{
			( (IUltraControl)this.dropDown ).FireMouseEnterElement( e );
		}

		public void FireMouseLeaveElement( UIElementEventArgs e )
		{
			( (IUltraControl)this.dropDown ).FireMouseLeaveElement( e );
		}

		public IUIElementDrawFilter DrawFilter { get { return this.Resolved.DrawFilter; } }

		public IUIElementCreationFilter CreationFilter { get { return this.Resolved.CreationFilter; } }

		public IUIElementCursorFilter CursorFilter { get { return this.Resolved.CursorFilter; } }

		public ISelectionManager SelectionManager { get { return null; } }

		public ComponentRole ComponentRole { get { return null != this.ownerUltraControl ? this.ownerUltraControl.ComponentRole : null; } }
	}
}
