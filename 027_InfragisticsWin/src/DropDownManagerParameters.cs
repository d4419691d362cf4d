using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// What <see cref="DropDownManager.DropDown(DropDownManagerParameters)"/> shows: the owner, the
	/// drop-down control, the close-up handler, and where and how large the drop-down is.
	/// </summary>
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

		public Control OwnerControl { get { return this.ownerControl; } }
		public Control DropDownControl { get { return this.dropDownControl; } }
		public Control MessageFilterOwner { get { return this.messageFilterOwner; } }
		public EventHandler CloseUpHandler { get { return this.closeUpHandler; } }
		public Rectangle ExclusionRect { get { return this.exclusionRect; } }
		public Size Size { get { return this.size; } }
		public Point Location { get { return this.location; } }
		public bool Activate { get { return this.activate; } }
	}
}
