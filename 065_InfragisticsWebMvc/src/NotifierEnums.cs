namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The state of an igNotifier (NotifierModel.State) and the lowest state that shows a message
    /// (NotifierModel.NotifyLevel); stored as the lower-case name.
    /// </summary>
    public enum NotifierState
    {
        NoMessage,
        Success,
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// How an igNotifier shows its messages (NotifierModel.Mode): chosen by the widget, as a popover,
    /// or inline after the target.
    /// </summary>
    public enum NotifierMode
    {
        Auto,
        Popover,
        Inline
    }
}
