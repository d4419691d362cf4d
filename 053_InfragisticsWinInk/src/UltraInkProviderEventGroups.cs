namespace Infragistics.Win.Ink
{
    /// <summary>
    /// Indicates the events to be affected by a call to <see cref="UltraInkProviderEventListenerCollection.RemoveAll"/>.
    /// </summary>
    public enum UltraInkProviderEventGroups
    {
        /// <summary>
        /// Indicates all of the events.
        /// </summary>
        AllEvents,

        /// <summary>
        /// Indicates only the events whose names begin with Before.
        /// </summary>
        BeforeEvents,

        /// <summary>
        /// Indicates only the events whose names begin with After.
        /// </summary>
        AfterEvents,
    }
}
