namespace Infragistics.Web.Mvc
{
    #region BulletGraphClientEvents
    /// <summary>
    /// Contains the client events exposed by the BulletGraph.
    /// </summary>
    public static class BulletGraphClientEvents
    {
        #region Public Fields
        /// <summary>
        /// <para>Represents the formatLabel client event.</para>
        /// <para>This event is raised before a label for single point of data is being displayed.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string FormatLabel = "formatLabel";

        /// <summary>
        /// <para>Represents the alignLabel client event.</para>
        /// <para>This event is fired when the labels and ticks need to be aligned on border or center position.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string AlignLabel = "alignLabel";
        #endregion //Public Fields
    }
    #endregion // BulletGraphClientEvents

}
