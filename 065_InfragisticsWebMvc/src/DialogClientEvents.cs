namespace Infragistics.Web.Mvc
{

    #region DialogClientEvents
    /// <summary>
    /// Contains the client events exposed by the Dialog .
    /// </summary>
    public static class DialogClientEvents
    {
        #region Public Fields
        /// <summary>
        /// <para>Represents the stateChanging client event.</para>
        /// <para>This event is raised before the state of dialog changes.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string StateChanging = "stateChanging";

        /// <summary>
        /// <para>Represents the stateChanged client event.</para>
        /// <para>This event is raised after the state of dialog has changed.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string StateChanged = "stateChanged";

        /// <summary>
        /// <para>Represents the animationEnded client event.</para>
        /// <para>This event is raised when the animation of the dialog is finished.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string AnimationEnded = "animationEnded";

        /// <summary>
        /// <para>Represents the focus client event.</para>
        /// <para>This event is raised after a dialog window gets focus.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string Focus = "focus";

        /// <summary>
        /// <para>Represents the blur client event.</para>
        /// <para>This event is raised after a dialog window loses focus.</para>
        /// </summary>
        /// <remarks>
        /// </remarks>
        public const string Blur = "blur";
        #endregion //Public Fields
    }
    #endregion // DialogClientEvents

}
