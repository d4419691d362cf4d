using System;

namespace Infragistics.Win.Touch
{
	/// <summary>The gestures a control takes at a point (the ones it does not take are left to the system).</summary>
	[Flags]
	public enum GestureModes
	{
		/// <summary>No gesture.</summary>
		None = 0,
		/// <summary>Panning.</summary>
		Pan = 1 << 0,
		/// <summary>Zooming.</summary>
		Zoom = 1 << 1,
		/// <summary>Rotating.</summary>
		Rotate = 1 << 2,
		/// <summary>A two-finger tap.</summary>
		TwoFingerTap = 1 << 3,
		/// <summary>Press and tap.</summary>
		PressAndTap = 1 << 4,
		/// <summary>Press and hold (the system's right-click emulation is turned off).</summary>
		PressAndHold = 1 << 5,
		/// <summary>Every gesture.</summary>
		All = Pan | Zoom | Rotate | TwoFingerTap | PressAndTap | PressAndHold,
	}
}
