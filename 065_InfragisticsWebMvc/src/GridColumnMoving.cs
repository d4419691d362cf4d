using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Infragistics.Web.Mvc.Grid.ColumnMoving;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Column moving of the grid (a client feature).
    /// </summary>
    public class GridColumnMoving : GridInheritableFeature
    {
        public GridColumnMoving()
        {
            // Every instance starts with "ColumnMoving" as its "name" option.
            SetString("name", "ColumnMoving");
        }

        public MovingMode? Mode
        {
            get { return GetStringEnum<MovingMode>("mode"); }
            // Stored as the camelized enum name and parsed back when read.
            set { SetCamelizedStringEnum<MovingMode>("mode", value); }
        }

        public MovingType? MoveType
        {
            get { return GetStringEnum<MovingType>("moveType"); }
            set { SetCamelizedStringEnum<MovingType>("moveType", value); }
        }

        public bool? AddMovingDropdown
        {
            get { return GetBool("addMovingDropdown"); }
            set { SetBool("addMovingDropdown", value); }
        }

        public string MovingDialogWidth
        {
            get { return GetString("movingDialogWidth"); }
            set { SetString("movingDialogWidth", value); }
        }

        public string MovingDialogHeight
        {
            get { return GetString("movingDialogHeight"); }
            set { SetString("movingDialogHeight", value); }
        }

        public int? MovingDialogAnimationDuration
        {
            get { return GetInt("movingDialogAnimationDuration"); }
            set { SetInt("movingDialogAnimationDuration", value); }
        }

        public int? MovingAcceptanceTolerance
        {
            get { return GetInt("movingAcceptanceTolerance"); }
            set { SetInt("movingAcceptanceTolerance", value); }
        }

        public int? MovingScrollTolerance
        {
            get { return GetInt("movingScrollTolerance"); }
            set { SetInt("movingScrollTolerance", value); }
        }

        public double? ScrollSpeedMultiplier
        {
            get { return GetDouble("scrollSpeedMultiplier"); }
            set { SetDouble("scrollSpeedMultiplier", value); }
        }

        public int? ScrollDelta
        {
            get { return GetInt("scrollDelta"); }
            set { SetInt("scrollDelta", value); }
        }

        public bool? HideHeaderContentsDuringDrag
        {
            get { return GetBool("hideHeaderContentsDuringDrag"); }
            set { SetBool("hideHeaderContentsDuringDrag", value); }
        }

        public double? DragHelperOpacity
        {
            get { return GetDouble("dragHelperOpacity"); }
            set { SetDouble("dragHelperOpacity", value); }
        }

        public string MovingDialogDropTooltipMarkup
        {
            get { return GetString("movingDialogDropTooltipMarkup"); }
            set { SetString("movingDialogDropTooltipMarkup", value); }
        }

        public string ColumnMovingDialogContainment
        {
            get { return GetString("columnMovingDialogContainment"); }
            set { SetString("columnMovingDialogContainment", value); }
        }

        public string DialogWidget
        {
            get { return GetString("dialogWidget"); }
            set { SetString("dialogWidget", value); }
        }

        public List<ColumnMovingSetting> ColumnSettings
        {
            get { return GetIEnumerable<List<ColumnMovingSetting>>("columnSettings"); }
            set { SetIEnumerable<List<ColumnMovingSetting>>("columnSettings", value); }
        }

        /// <summary>
        /// Hides the base Locale under the same "locale" key. A reference typed as the base class
        /// calls the base property instead.
        /// </summary>
        public new ColumnMovingLocale Locale
        {
            get { return GetValue<ColumnMovingLocale>("locale"); }
            set { SetValue<ColumnMovingLocale>("locale", value); }
        }

        /// <summary>
        /// This feature works on the client only: the data passes unchanged.
        /// </summary>
        public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable)
        {
            // The query string is not read. A data source that is not an IQueryable throws
            // InvalidCastException. A null data source passes through as null.
            queryable = (IQueryable)grid.DataSource;
        }
    }
}
