using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The side of the exclusion rect a drop-down opens at.</summary>
	public enum DropDownPosition
	{
		/// <summary>Above the exclusion rect.</summary>
		AboveExclusionRect,
		/// <summary>Below the exclusion rect.</summary>
		BelowExclusionRect,
		/// <summary>Left of the exclusion rect.</summary>
		LeftOfExclusionRect,
		/// <summary>Right of the exclusion rect.</summary>
		RightOfExclusionRect,
	}

	/// <summary>The monitor a drop-down is kept on when its rect spans two monitors.</summary>
	public enum SplitMonitorAction
	{
		/// <summary>The monitor holding most of the requested rect.</summary>
		Default,
		/// <summary>The monitor holding the exclusion rect.</summary>
		ShiftToMonitorWithExclusionRect,
	}

	/// <summary>How DropDownManager.CalculateDropRect may move and size a drop-down to fit on screen.</summary>
	public class DropDownRepositionInfo
	{
		private GrabHandleLocation grabHandleLocation = GrabHandleLocation.None;
		private bool leaveRoomForShadows;
		private Size minimumSize = Size.Empty;
		private SplitMonitorAction splitMonitorAction = SplitMonitorAction.Default;

		/// <summary>Where the drop-down's resize grab handle is.</summary>
		public GrabHandleLocation GrabHandleLocation
		{
			get { return this.grabHandleLocation; }
			set { this.grabHandleLocation = value; }
		}

		/// <summary>Whether room is kept at the right and bottom for the drop-down's shadow.</summary>
		public bool LeaveRoomForShadows
		{
			get { return this.leaveRoomForShadows; }
			set { this.leaveRoomForShadows = value; }
		}

		/// <summary>The size the drop-down may not be shrunk below to fit.</summary>
		public Size MinimumSize
		{
			get { return this.minimumSize; }
			set { this.minimumSize = value; }
		}

		/// <summary>The monitor the drop-down is kept on.</summary>
		public SplitMonitorAction SplitMonitorAction
		{
			get { return this.splitMonitorAction; }
			set { this.splitMonitorAction = value; }
		}
	}

	public partial class DropDownManager
	{
		/// <summary>The room kept for a drop-down's shadow when LeaveRoomForShadows.</summary>
		private const int ShadowSize = 4;

		// Set while a drop-down opened at a side of its exclusion rect is shown: its window is a DropDownForm.
		[ThreadStatic]
		private static bool shapedFormRequested;

		/// <summary>The window a drop-down opened at a side of its exclusion rect shows in; the drop-down control may shape it (its Region).</summary>
		public class DropDownForm : DropDownFormBase
		{
		}

		/// <summary>
		/// The screen rect a drop-down of requestedRect's size opens at for the exclusion rect (screen
		/// coordinates) at the given side: on the working area of the monitor the reposition info names;
		/// when it does not fit at that side and fits better at the opposite one, it flips there
		/// (actualPosition says where it went); then it is shifted along the exclusion rect's side to
		/// stay on screen, and with allowShrink shrunk (not below MinimumSize) where it still does not fit.
		/// </summary>
		public static Rectangle CalculateDropRect( Rectangle exclusionRect, Rectangle requestedRect, Control ownerControl, bool allowShrink,
			DropDownPosition position, DropDownRepositionInfo repositionInfo, out DropDownPosition actualPosition )
		{
			if ( null == repositionInfo )
				repositionInfo = new DropDownRepositionInfo();

			Screen screen;
			if ( repositionInfo.SplitMonitorAction == SplitMonitorAction.ShiftToMonitorWithExclusionRect )
				screen = Screen.FromRectangle( exclusionRect );
			else if ( !requestedRect.IsEmpty )
				screen = Screen.FromRectangle( requestedRect );
			else
				screen = null != ownerControl ? Screen.FromControl( ownerControl ) : Screen.PrimaryScreen;

			Rectangle area = screen.WorkingArea;
			if ( repositionInfo.LeaveRoomForShadows )
			{
				area.Width -= ShadowSize;
				area.Height -= ShadowSize;
			}

			Rectangle rect = requestedRect;
			actualPosition = position;

			switch ( position )
			{
				case DropDownPosition.AboveExclusionRect:
				case DropDownPosition.BelowExclusionRect:
				{
					int roomAbove = exclusionRect.Top - area.Top;
					int roomBelow = area.Bottom - exclusionRect.Bottom;
					bool above = position == DropDownPosition.AboveExclusionRect;
					if ( above && rect.Height > roomAbove && roomBelow > roomAbove )
						above = false;
					else if ( !above && rect.Height > roomBelow && roomAbove > roomBelow )
						above = true;

					int room = above ? roomAbove : roomBelow;
					if ( allowShrink && rect.Height > room )
						rect.Height = Math.Max( room, repositionInfo.MinimumSize.Height );

					rect.Y = above ? exclusionRect.Top - rect.Height : exclusionRect.Bottom;
					rect.X = Shift( rect.X, rect.Width, area.Left, area.Right );
					actualPosition = above ? DropDownPosition.AboveExclusionRect : DropDownPosition.BelowExclusionRect;
					break;
				}
				default:
				{
					int roomLeft = exclusionRect.Left - area.Left;
					int roomRight = area.Right - exclusionRect.Right;
					bool left = position == DropDownPosition.LeftOfExclusionRect;
					if ( left && rect.Width > roomLeft && roomRight > roomLeft )
						left = false;
					else if ( !left && rect.Width > roomRight && roomLeft > roomRight )
						left = true;

					int room = left ? roomLeft : roomRight;
					if ( allowShrink && rect.Width > room )
						rect.Width = Math.Max( room, repositionInfo.MinimumSize.Width );

					rect.X = left ? exclusionRect.Left - rect.Width : exclusionRect.Right;
					rect.Y = Shift( rect.Y, rect.Height, area.Top, area.Bottom );
					actualPosition = left ? DropDownPosition.LeftOfExclusionRect : DropDownPosition.RightOfExclusionRect;
					break;
				}
			}

			return rect;
		}

		/// <summary>The start moved so that start..start+extent lies within min..max (at min when it is longer).</summary>
		private static int Shift( int start, int extent, int min, int max )
		{
			if ( start + extent > max )
				start = max - extent;

			return Math.Max( start, min );
		}

		// The side of the exclusion rect each drop-down opened with a DropDownPosition keeps to.
		private static readonly System.Collections.Generic.Dictionary<OpenDropDown, DropDownPosition> dropDownPositions = new System.Collections.Generic.Dictionary<OpenDropDown, DropDownPosition>();

		/// <summary>
		/// The requested rect placed at the side of the exclusion rect: above and left of it the
		/// requested location is the exclusion rect's edge the drop-down ends at, so the drop-down is
		/// moved back by its height or width; then it is fitted on screen as CalculateDropRect does,
		/// keeping its size.
		/// </summary>
		private static Rectangle PlaceAtPosition( Rectangle requestedRect, Rectangle exclusionRect, DropDownPosition position, out DropDownPosition actualPosition )
		{
			if ( position == DropDownPosition.AboveExclusionRect )
				requestedRect.Y = exclusionRect.Top - requestedRect.Height;
			else if ( position == DropDownPosition.LeftOfExclusionRect )
				requestedRect.X = exclusionRect.Left - requestedRect.Width;

			DropDownRepositionInfo info = new DropDownRepositionInfo();
			info.SplitMonitorAction = SplitMonitorAction.ShiftToMonitorWithExclusionRect;
			return CalculateDropRect( exclusionRect, requestedRect, null, false, position, info, out actualPosition );
		}

		/// <summary>The screen rect of the owner's open drop-down placed at the side it was opened at (unchanged for one opened without a side).</summary>
		private static Rectangle AdjustToDropDownPosition( OpenDropDown open, Rectangle screenRect, Rectangle exclusionRect )
		{
			DropDownPosition position;
			if ( !dropDownPositions.TryGetValue( open, out position ) )
				return screenRect;

			return PlaceAtPosition( screenRect, exclusionRect, position, out position );
		}

		/// <summary>Whether the control is shown as an open drop-down.</summary>
		public static bool IsDropDownControl( Control control )
		{
			if ( null == control )
				return false;

			foreach ( OpenDropDown open in openDropDowns.Values )
			{
				if ( open.DropDownControl == control )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Shows the drop-down at the location already worked out for the given position (see
		/// CalculateDropRect), keeping the control at its own size (not docked) so that a shaped control
		/// shapes its window; closeOnOwnerClick closes it when the owner control is clicked; without
		/// closeOnDeactivate it stays open when its window is deactivated.
		/// </summary>
		public static void DropDown( Control ownerControl, Control dropDownControl, Control messageFilterOwner, EventHandler closeUpHandler,
			Rectangle exclusionRect, Size size, Point location, bool activate, bool keepControlSize, bool closeOnOwnerClick, bool closeOnDeactivate,
			DropDownPosition position )
		{
			DropDownPosition actualPosition;
			Rectangle rect = DropDownManager.PlaceAtPosition( new Rectangle( location, size ), exclusionRect, position, out actualPosition );
			shapedFormRequested = true;
			try
			{
				DropDownManager.DropDown( ownerControl, dropDownControl, messageFilterOwner, closeUpHandler, exclusionRect, size, rect.Location, activate );
			}
			finally
			{
				shapedFormRequested = false;
			}

			OpenDropDown open;
			if ( !openDropDowns.TryGetValue( ownerControl, out open ) )
				return;

			dropDownPositions[ open ] = position;
			open.Form.Disposed += delegate { dropDownPositions.Remove( open ); };

			if ( keepControlSize )
			{
				dropDownControl.Dock = DockStyle.None;
				dropDownControl.Bounds = new Rectangle( Point.Empty, size );
			}

			// A drop-down that is not to close on deactivation holds every drop-down open until its window goes.
			if ( !closeOnDeactivate )
			{
				DropDownManager.SuspendCloseOnDeactivate();
				open.Form.Disposed += delegate { DropDownManager.ResumeCloseOnDeactivate(); };
			}

			if ( closeOnOwnerClick )
			{
				MouseEventHandler onOwnerMouseDown = null;
				onOwnerMouseDown = delegate
				{
					ownerControl.MouseDown -= onOwnerMouseDown;
					OpenDropDown current;
					if ( openDropDowns.TryGetValue( ownerControl, out current ) && current == open )
						CloseDropDown( ownerControl );
				};
				ownerControl.MouseDown += onOwnerMouseDown;
				open.Form.Disposed += delegate { ownerControl.MouseDown -= onOwnerMouseDown; };
			}
		}
	}
}
