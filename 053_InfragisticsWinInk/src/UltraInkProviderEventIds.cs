using System.ComponentModel;

namespace Infragistics.Win.Ink
{
    /// <summary>
    /// Provides Ids for the events exposed by <see cref="UltraInkProvider"/>.
    /// </summary>
    public enum UltraInkProviderEventIds
    {
        /// <summary>
        /// Indicates that the pointer has entered the element.
        /// </summary>
        MouseEnterElement = 0,

        /// <summary>
        /// Indicates that the pointer has left the element.
        /// </summary>
        MouseLeaveElement = 0 + 1,

        /// <summary>
        /// Indicates that the pen input panel is being shown.
        /// </summary>
        PenInputPanelDroppingDown = 0 + 2,

        /// <summary>
        /// Indicates that the pen input panel is being hidden.
        /// </summary>
        PenInputPanelClosedUp = 0 + 3,

        /// <summary>
        /// Use this value to detect new IDs that may have been added.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		LastEventId = 0 + 3,
    }
}
