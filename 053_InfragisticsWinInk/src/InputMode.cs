namespace Infragistics.Win.Ink
{
    /// <summary>
    /// The possible input mode settings available for the input area and gesture view.
    /// </summary>
    public enum InputMode
    {
        /// <summary>
        /// Ink is the mode whereby all user input receives as mouse input is treated as ink.
        /// </summary>
        Ink = 0,

        /// <summary>
        /// Specifies the mode where the pen events are disabled
        /// </summary>
        Keyboard = 1,
    }
}
