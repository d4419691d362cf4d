namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Wraps the ToolbarCopyPasteModel class and exposes its full configuration options.
    /// </summary>
    public class ToolbarCopyPasteWrapper
    {
        /// <summary>
        /// The model that holds the configuration options.
        /// </summary>
        public ToolbarCopyPasteModel Model { get; set; }

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarCopyPasteWrapper"/> class.
        /// </summary>
        /// <param name="model">The model that holds the configuration options.</param>
        public ToolbarCopyPasteWrapper(ToolbarCopyPasteModel model)
        {
            // The wrapper holds the same model instance that the builder put in the collection, so
            // each setter changes the toolbar that is already registered. Only the button options
            // are set here. Width, height, expansion and collapsing can be reached only through
            // Model.
            this.Model = model;
        }
        #endregion Construction

        /// <summary>
        /// Sets a value indicating whether to have copy functionality in the toolbar.
        /// </summary>
        /// <param name="isCopy">A value indicating whether to have copy functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper IsCopy(bool isCopy)
        {
            // Takes a plain bool, so through the wrapper the flag can be set to true or false but
            // never cleared back to unset.
            Model.IsCopy = isCopy;
            // Returns this so that calls can be chained.
            return this;
        }

        /// <summary>
        /// Sets the copy button tooltip in the copypaste toolbar.
        /// </summary>
        /// <param name="copyButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper CopyButtonTooltip(string copyButtonTooltip)
        {
            // The value is passed to the model unchanged, including null.
            this.Model.CopyButtonTooltip = copyButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the copy button icon in the copypaste toolbar.
        /// </summary>
        /// <param name="copyButtonIcon"></param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper CopyButtonIcon(string copyButtonIcon)
        {
            this.Model.CopyButtonIcon = copyButtonIcon;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether to have cut functionality in the toolbar.
        /// </summary>
        /// <param name="isCut">A value indicating whether to have cut functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper IsCut(bool isCut)
        {
            // Stored apart from the tooltip and icon, so all three may be set in any order.
            Model.IsCut = isCut;
            return this;
        }

        /// <summary>
        /// Sets the cut button tooltip in the copypaste toolbar.
        /// </summary>
        /// <param name="cutButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper CutButtonTooltip(string cutButtonTooltip)
        {
            this.Model.CutButtonTooltip = cutButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the cut button icon in the copypaste toolbar.
        /// </summary>
        /// <param name="cutButtonIcon"></param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper CutButtonIcon(string cutButtonIcon)
        {
            this.Model.CutButtonIcon = cutButtonIcon;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether to have paste functionality in the toolbar.
        /// </summary>
        /// <param name="isPaste">A value indicating whether to have paste functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper IsPaste(bool isPaste)
        {
            // Plain bool, so a flag set here cannot be reset to unset through the wrapper.
            Model.IsPaste = isPaste;
            return this;
        }

        /// <summary>
        /// Sets the paste button tooltip in the copypaste toolbar.
        /// </summary>
        /// <param name="pasteButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper PasteButtonTooltip(string pasteButtonTooltip)
        {
            this.Model.PasteButtonTooltip = pasteButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the paste button icon in the copypaste toolbar.
        /// </summary>
        /// <param name="pasteButtonIcon"></param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper PasteButtonIcon(string pasteButtonIcon)
        {
            this.Model.PasteButtonIcon = pasteButtonIcon;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether to have undo functionality in the toolbar.
        /// </summary>
        /// <param name="isUndo">A value indicating whether to have undo functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper IsUndo(bool isUndo)
        {
            // Undo is set on its own key. Redo must be enabled with a separate call.
            Model.IsUndo = isUndo;
            return this;
        }

        /// <summary>
        /// Sets the undo button tooltip in the copypaste toolbar.
        /// </summary>
        /// <param name="undoButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper UndoButtonTooltip(string undoButtonTooltip)
        {
            this.Model.UndoButtonTooltip = undoButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the undo button icon in the copypaste toolbar.
        /// </summary>
        /// <param name="undoButtonIcon"></param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper UndoButtonIcon(string undoButtonIcon)
        {
            this.Model.UndoButtonIcon = undoButtonIcon;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether to have redo functionality in the toolbar.
        /// </summary>
        /// <param name="isRedo">A value indicating whether to have redo functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper IsRedo(bool isRedo)
        {
            // Has no effect on the undo flag.
            Model.IsRedo = isRedo;
            return this;
        }

        /// <summary>
        /// Sets the redo button tooltip in the copypaste toolbar.
        /// </summary>
        /// <param name="redoButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper RedoButtonTooltip(string redoButtonTooltip)
        {
            this.Model.RedoButtonTooltip = redoButtonTooltip;
            return this;
        }
        /// <summary>
        /// Sets the redo button icon in the copypaste toolbar.
        /// </summary>
        /// <param name="redoButtonIcon"></param>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper RedoButtonIcon(string redoButtonIcon)
        {
            // A later call with a different value overwrites the earlier one.
            this.Model.RedoButtonIcon = redoButtonIcon;
            return this;
        }

    }
}
