using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The events of an <see cref="UltraGrid"/> by id (the gesture events a touch raises on the grid, among them).</summary>
	public enum GridEventIds
	{
		/// <summary>MouseEnterElement.</summary>
		MouseEnterElement,
		/// <summary>GestureQueryStatus.</summary>
		GestureQueryStatus,
		/// <summary>GestureStarting.</summary>
		GestureStarting,
		/// <summary>GestureCompleted.</summary>
		GestureCompleted,
		/// <summary>PanGesture.</summary>
		PanGesture,
		/// <summary>ZoomGesture.</summary>
		ZoomGesture,
		/// <summary>RotateGesture.</summary>
		RotateGesture,
		/// <summary>TwoFingerTapGesture.</summary>
		TwoFingerTapGesture,
		/// <summary>PressAndTapGesture.</summary>
		PressAndTapGesture,
		/// <summary>PressAndHoldGesture.</summary>
		PressAndHoldGesture,
		/// <summary>BeforeDisplayDataErrorTooltip.</summary>
		BeforeDisplayDataErrorTooltip,
	}
}
