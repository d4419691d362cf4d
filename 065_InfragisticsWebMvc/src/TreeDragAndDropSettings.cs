/*
 * Holds the tree's drag-and-drop options as values kept under camel-case keys through ModelBase:
 * flags, timings, opacity and z-order as nullable numbers, a mode enum, and a set of markup
 * strings. TreeModel exposes one instance through DragAndDropSettings, created on first read.
 * TreeDragAndDropSettingsWrapper fills that instance in place, so this class does nothing beyond
 * reading and writing those keys.
 */
namespace Infragistics.Web.Mvc
{
    #region Using
    #endregion

    public class TreeDragAndDropSettings : ModelBase
    {
        public TreeDragAndDropSettings()
        {
        }

        public bool? AllowDrop
        {
            get { return GetBool("allowDrop"); }
            set { SetBool("allowDrop", value); }
        }

        /// <summary>
        /// Uses ModelBase's string-enum helpers, while the bool, int and double options each use
        /// their own typed helpers.
        /// </summary>
        public DragAndDropMode? DragAndDropMode
        {
            get { return GetStringEnum<DragAndDropMode>("dragAndDropMode"); }
            set { SetStringEnum<DragAndDropMode>("dragAndDropMode", value); }
        }

        /// <summary>
        /// Kept as a double, so a fractional value such as 0.5 can be stored; null can also be
        /// assigned.
        /// </summary>
        public double? DragOpacity
        {
            get { return GetDouble("dragOpacity"); }
            set { SetDouble("dragOpacity", value); }
        }

        public bool? Revert
        {
            get { return GetBool("revert"); }
            set { SetBool("revert", value); }
        }

        /// <summary>
        /// RevertDuration, ZIndex, DragStartDelay and ExpandDelay are whole numbers, and each
        /// property passes the value to SetInt as given, zero and negatives included.
        /// </summary>
        public int? RevertDuration
        {
            get { return GetInt("revertDuration"); }
            set { SetInt("revertDuration", value); }
        }

        public int? ZIndex
        {
            get { return GetInt("zIndex"); }
            set { SetInt("zIndex", value); }
        }

        public int? DragStartDelay
        {
            get { return GetInt("dragStartDelay"); }
            set { SetInt("dragStartDelay", value); }
        }

        public int? ExpandDelay
        {
            get { return GetInt("expandDelay"); }
            set { SetInt("expandDelay", value); }
        }

        public string Helper
        {
            get { return GetString("helper"); }
            set { SetString("helper", value); }
        }

        /// <summary>
        /// The markup options from here down are plain strings handed to SetString as given; this
        /// class neither checks nor encodes them.
        /// </summary>
        public string InvalidMoveToMarkup
        {
            get { return GetString("invalidMoveToMarkup"); }
            set { SetString("invalidMoveToMarkup", value); }
        }

        public string MoveToMarkup
        {
            get { return GetString("moveToMarkup"); }
            set { SetString("moveToMarkup", value); }
        }

        public string MoveBetweenMarkup
        {
            get { return GetString("moveBetweenMarkup"); }
            set { SetString("moveBetweenMarkup", value); }
        }

        public string MoveAfterMarkup
        {
            get { return GetString("moveAfterMarkup"); }
            set { SetString("moveAfterMarkup", value); }
        }

        public string MoveBeforeMarkup
        {
            get { return GetString("moveBeforeMarkup"); }
            set { SetString("moveBeforeMarkup", value); }
        }

        public string CopyToMarkup
        {
            get { return GetString("copyToMarkup"); }
            set { SetString("copyToMarkup", value); }
        }

        public string CopyBetweenMarkup
        {
            get { return GetString("copyBetweenMarkup"); }
            set { SetString("copyBetweenMarkup", value); }
        }

        public string CopyAfterMarkup
        {
            get { return GetString("copyAfterMarkup"); }
            set { SetString("copyAfterMarkup", value); }
        }

        public string CopyBeforeMarkup
        {
            get { return GetString("copyBeforeMarkup"); }
            set { SetString("copyBeforeMarkup", value); }
        }

        public string CustomDropValidation
        {
            get { return GetString("customDropValidation"); }
            set { SetString("customDropValidation", value); }
        }
    }
}
