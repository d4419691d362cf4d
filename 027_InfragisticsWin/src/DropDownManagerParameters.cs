using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>What <see cref="DropDownManager.DropDown(DropDownManagerParameters)"/> shows, where, and for whom.</summary>
	public class DropDownManagerParameters
	{
		private Control ownerControl;
		private Control dropDownControl;
		private Control messageFilterOwner;
		private EventHandler closeUpHandler;
		private Rectangle exclusionRect;
		private Size size;
		private Point location;
		private bool activate;
		private Corners roundedCorners = Corners.None;
		private object dropDownResizeHandleOwner;
		private bool eatMouseMessageOnAutoCloseup = true;

		/// <summary>The drop-down control shown for the owner at location (screen) with the size; closeUpHandler is called when it closes.</summary>
		public DropDownManagerParameters( Control ownerControl, Control dropDownControl, Control messageFilterOwner, EventHandler closeUpHandler, Rectangle exclusionRect, Size size, Point location, bool activate )
		{
			this.ownerControl = ownerControl;
			this.dropDownControl = dropDownControl;
			this.messageFilterOwner = messageFilterOwner;
			this.closeUpHandler = closeUpHandler;
			this.exclusionRect = exclusionRect;
			this.size = size;
			this.location = location;
			this.activate = activate;
		}

		/// <summary>The control the drop-down is shown for.</summary>
		public Control OwnerControl { get { return this.ownerControl; } }

		/// <summary>The control shown.</summary>
		public Control DropDownControl { get { return this.dropDownControl; } }

		/// <summary>The control whose messages are watched while the drop-down is open.</summary>
		public Control MessageFilterOwner { get { return this.messageFilterOwner; } }

		/// <summary>Called when the drop-down closes.</summary>
		public EventHandler CloseUpHandler { get { return this.closeUpHandler; } }

		/// <summary>The area (screen) the drop-down should not cover.</summary>
		public Rectangle ExclusionRect { get { return this.exclusionRect; } }

		/// <summary>The drop-down's size.</summary>
		public Size Size { get { return this.size; } }

		/// <summary>The drop-down's place (screen).</summary>
		public Point Location { get { return this.location; } }

		/// <summary>Whether the drop-down takes the focus.</summary>
		public bool Activate { get { return this.activate; } }

		/// <summary>The corners of the drop-down window that are rounded.</summary>
		public Corners RoundedCorners
		{
			get { return this.roundedCorners; }
			set { this.roundedCorners = value; }
		}

		/// <summary>The object that sizes the drop-down when its resize handle is dragged, or null.</summary>
		public object DropDownResizeHandleOwner
		{
			get { return this.dropDownResizeHandleOwner; }
			set { this.dropDownResizeHandleOwner = value; }
		}

		/// <summary>Whether the click that closes the drop-down is kept from the control under it.</summary>
		public bool EatMouseMessageOnAutoCloseup
		{
			get { return this.eatMouseMessageOnAutoCloseup; }
			set { this.eatMouseMessageOnAutoCloseup = value; }
		}
	}
}
