using System;

namespace Infragistics.Win.UltraWinPivotGrid.Internal
{
	/// <summary>
	/// Plain sequential values, so two states cannot be combined; use UIStates when an element can
	/// be in several states at once.
	/// </summary>
	internal enum State
    {
        Normal					= 0x000,
        Pressed					= 0x001,
        Editing					= 0x002,
		/// <summary>
		/// Value 3 here is not Pressed | Editing; these numbers share nothing with the UIStates bit
		/// values.
		/// </summary>
		HotTrackingDirect		= 0x003,
		HotTrackingIndirect		= 0x004,
        Selected				= 0x005,
        /// <summary>
        /// HasSelectedCell sits at 6 here but takes the highest bit in UIStates, so map members by
        /// name rather than by number.
        /// </summary>
        HasSelectedCell			= 0x006,
        Active					= 0x007,
        Expanded				= 0x008,
        Updating				= 0x009,
        /// <summary>
        /// Later members keep counting up from 0x00a, with no bit-flag meaning.
        /// </summary>
        DragOver				= 0x00a,
    }

    /// <summary>
    /// A Flags enumeration of the possible UI states.
    /// </summary>
	[System.Flags()]
    internal enum UIStates
    {
        /// <summary>
        /// The element has no special state.
        /// </summary>
        Normal                                  = 0,

        /// <summary>
        /// The element is pressed.
        /// </summary>
        Pressed                                 = 0x00000001,

        /// <summary>
        /// The element is editing.
        /// </summary>
        Editing                                 = 0x00000002,

        /// <summary>
        /// The element is being hottracked.
        /// </summary>
        HotTrackingDirect                       = 0x00000004,

        /// <summary>
        /// The element is being hottracked.
        /// </summary>
        HotTrackingIndirect					 = 0x00000008,

        /// <summary>
        /// The element is selected.
        /// </summary>
        Selected                                = 0x00000010,

		/// <summary>
		/// The element is active.
		/// </summary>
		Active									= 0x00000020,

		/// <summary>
		/// The element is expanded.
		/// </summary>
		Expanded								= 0x00000040,
		
		/// <summary>
        /// The element is being updated.
        /// </summary>
		Updating								= 0x00000080,

		/// <summary>
        /// The element is being drag over.
        /// </summary>
		DragOver								= 0x00000100,

        /// <summary>
        /// The element has selected cell (used for the columnheaders only and they are selected when the space below is selected).
        /// </summary>
        HasSelectedCell                         = 0x00000200,
    }
}
