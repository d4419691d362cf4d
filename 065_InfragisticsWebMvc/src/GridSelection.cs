using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Row or cell selection of the grid (a client feature).
    /// </summary>
    public class GridSelection : GridInheritableFeature
    {
        /// <summary>
        /// Every instance carries the feature name "Selection" among its options; no property of
        /// this class sets it.
        /// </summary>
        public GridSelection()
        {
            SetString("name", "Selection");
        }

        /// <summary>
        /// Each property reads and writes one option key named after it in camel case; the getter
        /// and setter must use the same key or a value set is not read back.
        /// </summary>
        public bool? MultipleSelection
        {
            get { return GetBool("multipleSelection"); }
            set { SetBool("multipleSelection", value); }
        }

        public bool? MouseDragSelect
        {
            get { return GetBool("mouseDragSelect"); }
            set { SetBool("mouseDragSelect", value); }
        }

        public bool? Activation
        {
            get { return GetBool("activation"); }
            set { SetBool("activation", value); }
        }

        public bool? WrapAround
        {
            get { return GetBool("wrapAround"); }
            set { SetBool("wrapAround", value); }
        }

        /// <summary>
        /// Written with SetCamelizedStringEnum, so the option holds the camel-cased enum name;
        /// GetStringEnum has to parse that form back.
        /// </summary>
        public SelectionMode? Mode
        {
            get { return GetStringEnum<SelectionMode>("mode"); }
            set { SetCamelizedStringEnum<SelectionMode>("mode", value); }
        }

        public bool? MultipleCellSelectOnClick
        {
            get { return GetBool("multipleCellSelectOnClick"); }
            set { SetBool("multipleCellSelectOnClick", value); }
        }

        public bool? TouchDragSelect
        {
            get { return GetBool("touchDragSelect"); }
            set { SetBool("touchDragSelect", value); }
        }

        public bool? SkipChildren
        {
            get { return GetBool("skipChildren"); }
            set { SetBool("skipChildren", value); }
        }

        public bool? AllowMultipleRangeSelection
        {
            get { return GetBool("allowMultipleRangeSelection"); }
            set { SetBool("allowMultipleRangeSelection", value); }
        }

        public bool? Persist
        {
            get { return GetBool("persist"); }
            set { SetBool("persist", value); }
        }

        /// <summary>
        /// This feature works on the client only: the data passes unchanged.
        /// </summary>
        public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable)
        {
            // The cast requires DataSource to be an IQueryable; any other type throws
            // InvalidCastException, even though this feature changes no data.
            queryable = (IQueryable)grid.DataSource;
        }
    }
}
