namespace Infragistics.Web.Mvc
{

    #region HtmlEditorClientEvents
    /// <summary>
    /// Contains the client event exposed by the html editor.
    /// </summary>
    public static class HtmlEditorClientEvents
    {
        /// <summary>
        /// This event is fired when the html editor is about to be created. The event is canceleable.
        /// </summary>
        public const string Rendering = "rendering";

        /// <summary>
        /// This event is fired when the html editor has been created.
        /// </summary>
        public const string Rendered = "rendered";

        /// <summary>
        /// This event is fired before an action(excluding copy, paste, undo and redo) is executed after it passed all the necessary sub-actions-related conditions tests.
        /// </summary>
        public const string ActionExecuting = "actionExecuting";

        /// <summary>
        /// This event is fired after an action(excluding copy, paste, undo and redo) is executed.
        /// </summary>
        public const string ActionExecuted = "actionExecuted";

        /// <summary>
        /// This event is fired just before the toolbar is collapsed. Canceleable.
        /// </summary>
        public const string ToolbarCollapsing = "toolbarCollapsing";

        /// <summary>
        /// This event is fired after the toolbar has been collapsed.
        /// </summary>
        public const string ToolbarCollapsed = "toolbarCollapsed";

        /// <summary>
        /// This event is fired just before the toolbar is expanded. Canceleable.
        /// </summary>
        public const string ToolbarExpanding = "toolbarExpanding";

        /// <summary>
        /// This event is fired after the toolbar has been expanded.
        /// </summary>
        public const string ToolbarExpanded = "toolbarExpanded";

        /// <summary>
        /// This event is fired after cut action is performed. Il will be fired even if the operation fails.To check if the operation failed, check whether the editPasteCanceled property of the ui object is true.
        /// </summary>
        public const string Cut = "cut";

        /// <summary>
        /// This event is fired after the copy action is performed. It will be fired even if the opeartion failes. To check if the copy is performed without a problem check whether the editPasteCanceled property of ui object is false.
        /// </summary>
        public const string Copy = "copy";

        /// <summary>
        /// This event is fired after the paste action is performed. It will be fired even if the opeartion failes. To check if the copy is performed without a problem check whether the editPasteCanceled property of ui object is false.
        /// </summary>
        public const string Paste = "paste";

        /// <summary>
        /// This event is fired after the undo action is performed.This event wont be fired if undo option is not enabled or because of undohistory does not have enough operations stored.
        /// </summary>
        public const string Undo = "undo";

        /// <summary>
        /// This event is fired after the redo acttion is performed. This event wont be fired if redo option is not enabled or because of undohistory does not have enough frozen snapshots stored.
        /// </summary>
        public const string Redo = "redo";
    }
    #endregion // HtmlEditorClientEvents

}
