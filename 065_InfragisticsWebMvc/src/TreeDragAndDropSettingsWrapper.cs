/*
 * Offers chainable setters over a TreeDragAndDropSettings so a view can configure drag and drop
 * inside the lambda given to TreeWrapper.DragAndDropSettings. Each method assigns one property on
 * the wrapped model and returns the same wrapper. The model passed in is the TreeModel's own
 * settings object, so every call changes that tree directly. Model is public and settable, so
 * swapping it sends later calls to another settings object.
 */
namespace Infragistics.Web.Mvc
{
    #region Using
    using Infragistics.Web.Mvc.Framework;
    #endregion

    public class TreeDragAndDropSettingsWrapper
    {
        public TreeDragAndDropSettingsWrapper(TreeDragAndDropSettings model)
        {
            Model = model;
        }

        public TreeDragAndDropSettings Model { get; set; }

        /// <summary>
        /// Nullable parameters let a caller pass null as well as a value; either way, the value
        /// goes to the model unchanged.
        /// </summary>
        public TreeDragAndDropSettingsWrapper AllowDrop(bool? allowDrop)
        {
            Model.AllowDrop = allowDrop;

            return this;
        }

        /// <summary>
        /// Writes the mode through the model's string-enum property.
        /// </summary>
        public TreeDragAndDropSettingsWrapper DragAndDropMode(DragAndDropMode? mode)
        {
            Model.DragAndDropMode = mode;

            return this;
        }

        /// <summary>
        /// Any double is forwarded without clamping; for example, 1.5 reaches the model as 1.5.
        /// </summary>
        public TreeDragAndDropSettingsWrapper DragOpacity(double? dragOpacity)
        {
            Model.DragOpacity = dragOpacity;

            return this;
        }

        public TreeDragAndDropSettingsWrapper Revert(bool? revert)
        {
            Model.Revert = revert;

            return this;
        }

        public TreeDragAndDropSettingsWrapper RevertDuration(int? revertDuration)
        {
            Model.RevertDuration = revertDuration;

            return this;
        }

        public TreeDragAndDropSettingsWrapper ZIndex(int? zIndex)
        {
            Model.ZIndex = zIndex;

            return this;
        }

        public TreeDragAndDropSettingsWrapper DragStartDelay(int? dragStartDelay)
        {
            Model.DragStartDelay = dragStartDelay;

            return this;
        }

        public TreeDragAndDropSettingsWrapper ExpandDelay(int? expandDelay)
        {
            Model.ExpandDelay = expandDelay;

            return this;
        }

        /// <summary>
        /// The string options from here on are forwarded as given, null included, with no checking
        /// in the wrapper.
        /// </summary>
        public TreeDragAndDropSettingsWrapper Helper(string helper)
        {
            Model.Helper = helper;

            return this;
        }

        public TreeDragAndDropSettingsWrapper InvalidMoveToMarkup(string invalidMoveToMarkup)
        {
            Model.InvalidMoveToMarkup = invalidMoveToMarkup;

            return this;
        }

        public TreeDragAndDropSettingsWrapper MoveToMarkup(string moveToMarkup)
        {
            Model.MoveToMarkup = moveToMarkup;

            return this;
        }

        public TreeDragAndDropSettingsWrapper MoveBetweenMarkup(string moveBetweenMarkup)
        {
            Model.MoveBetweenMarkup = moveBetweenMarkup;

            return this;
        }

        public TreeDragAndDropSettingsWrapper MoveAfterMarkup(string moveAfterMarkup)
        {
            Model.MoveAfterMarkup = moveAfterMarkup;

            return this;
        }

        public TreeDragAndDropSettingsWrapper MoveBeforeMarkup(string moveBeforeMarkup)
        {
            Model.MoveBeforeMarkup = moveBeforeMarkup;

            return this;
        }

        public TreeDragAndDropSettingsWrapper CopyToMarkup(string copyToMarkup)
        {
            Model.CopyToMarkup = copyToMarkup;

            return this;
        }

        public TreeDragAndDropSettingsWrapper CopyBetweenMarkup(string copyBetweenMarkup)
        {
            Model.CopyBetweenMarkup = copyBetweenMarkup;

            return this;
        }

        public TreeDragAndDropSettingsWrapper CopyAfterMarkup(string copyAfterMarkup)
        {
            Model.CopyAfterMarkup = copyAfterMarkup;

            return this;
        }

        public TreeDragAndDropSettingsWrapper CopyBeforeMarkup(string copyBeforeMarkup)
        {
            Model.CopyBeforeMarkup = copyBeforeMarkup;

            return this;
        }

        /// <summary>
        /// Takes the value as a string and stores it as it is; the wrapper never runs or parses it.
        /// </summary>
        public TreeDragAndDropSettingsWrapper CustomDropValidation(string customDropValidation)
        {
            Model.CustomDropValidation = customDropValidation;

            return this;
        }
    }
}
