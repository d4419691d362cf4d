namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Each string must match the zoom bar's client event name exactly, including case, or bound
    /// handlers never run. Only ZoomChanging and WindowResizing are cancellable by returning false.
    /// The others fire after the fact or for information, so a handler's return value has no effect
    /// there. Drag events arrive in the order starting, started, dragging, ending, ended, and the
    /// window events pass the ZoombarWindow rather than the control.
    /// </summary>
    public static class ZoombarClientEvents
    {
        /// <summary>
        /// The zoomChanging event handler is called when the zoom level is about to change.
        /// Returning false will cancel the change.
        /// The argument has two properties
        /// - type: the value of the type property of the object, which raised the event (the name of the event).
        /// - object: the control, for example: igZoombar or igZoomslider.
        /// </summary>
        public const string ZoomChanging = "zoomChanging";
        /// <summary>
        /// The zoomChanged event handler is called when the zoom level has changed.
        /// The argument has two properties
        /// - type: the value of the type property of the object, which raised the event (the name of the event).
        /// - object: the control, for example: igZoombar or igZoomslider.
        /// </summary>
        public const string ZoomChanged = "zoomChanged";
        /// <summary>
        /// The windowDragStarting event handler is called when the igZoombar window drag action is about to start. 
        /// The argument has two properties
        /// - type: the value of the type property of the object, which raised the event (the name of the event).
        /// - object: the ZoombarWindow.
        /// </summary>
        public const string WindowDragStarting = "windowDragStarting";
        /// <summary>
        /// The windowDragStarted event handler is called when the igZoombar window drag action has started.
        /// The argument has two properties
        /// - type: the value of the type property of the object, which raised the event (the name of the event).
        /// - object: the ZoombarWindow.
        /// </summary>
        public const string WindowDragStarted = "windowDragStarted";
        /// <summary>
        /// The windowDragging event handler is called when the igZoombar window drag action is executing.
        /// The argument has two properties
        /// - type: the value of the type property of the object, which raised the event (the name of the event).
        /// - object: the ZoombarWindow.
        /// </summary>
        public const string WindowDragging = "windowDragging";
        /// <summary>
        /// The windowDragEnding event handler is called just before the igZoombar window drag action ends.
        /// The argument has two properties
        /// - type: the value of the type property of the object, which raised the event (the name of the event).
        /// - object: the ZoombarWindow.
        /// </summary>
        public const string WindowDragEnding = "windowDragEnding";
        /// <summary>
        /// The windowDragEnded event handler is called when the igZoombar window drag action ends. 
        /// The argument has two properties
        /// - type: the value of the type property of the object, which raised the event (the name of the event).
        /// - object: the ZoombarWindow.
        /// </summary>
        public const string WindowDragEnded = "windowDragEnded";
        /// <summary>
        /// The windowResizing event handler is called when the igZoombar window resizehandle is being dragged to resize the window.
        /// Returning false will cancel the resize.
        /// The argument has two properties
        /// - type: the value of the type property of the object, which raised the event (the name of the event).
        /// - object: the ZoombarWindow.
        /// </summary>
        public const string WindowResizing = "windowResizing";
        /// <summary>
        /// The windowResized event handler is called when the igZoombar widnow is changed by the user resizing the window resize handle with the mouse.
        /// The argument has two properties
        /// - type: the value of the type property of the object, which raised the event (the name of the event).
        /// - object: the ZoombarWindow.
        /// </summary>
        public const string WindowResized = "windowResized";
    }
}
