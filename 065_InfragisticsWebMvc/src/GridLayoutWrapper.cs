using System;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Options for the grid layout widget, each kept under the camelCase key the widget reads.
	/// Unset properties stay null.
	/// </summary>
	public class GridLayoutModel : ModelBase
    {
        /// <summary>
        /// Indicates the number of columns in the grid layout
        /// </summary>
        public Int32? Cols
        {
            get { return this.GetInt("cols"); }
            set { this.SetInt("cols", value); }
        }

        /// <summary>
        /// Indicates the number of rows in the grid layout
        /// </summary>
        public Int32? Rows
        {
            get { return this.GetInt("rows"); }
            set { this.SetInt("rows", value); }
        }

        /// <summary>
        /// Stores single or multiple widths that will be used for each subsequent column in the grid layout
        /// </summary>
        public Int32? ColumnWidth
        {
            // This key is also written by the list overload of GridLayoutWrapper.ColumnWidth, so
            // the stored value may be a list of strings rather than an Int32.
            get { return this.GetInt("columnWidth"); }
            set { this.SetInt("columnWidth", value); }
        }

        /// <summary>
        /// Stores single or multiple heights that will be used for each subsequent row in the grid layout
        /// </summary>
        public Int32? ColumnHeight
        {
            // Despite the name, this holds row heights. The key is shared with the list overload
            // of GridLayoutWrapper.ColumnHeight.
            get { return this.GetInt("columnHeight"); }
            set { this.SetInt("columnHeight", value); }
        }

        /// <summary>
        /// Indicates the white space that is available between widgets vertically
        /// </summary>
        public Int32? MarginTop
        {
            get { return this.GetInt("marginTop"); }
            set { this.SetInt("marginTop", value); }
        }

        /// <summary>
        /// Indicates the white space that is available between widgets horizontally
        /// </summary>
        public Int32? MarginLeft
        {
            get { return this.GetInt("marginLeft"); }
            set { this.SetInt("marginLeft", value); }
        }

        /// <summary>
        /// Indicates the duration in milliseconds that it takes for a widget to expand or collapse to its set dimensions
        /// </summary>
        public Int32? AnimationDuration
        {
            get { return this.GetInt("animationDuration"); }
            set { this.SetInt("animationDuration", value); }
        }

        /// <summary>
        /// Writes a raw value under any key, bypassing the typed properties. Being internal, only
        /// code in this assembly can store non-Int32 values this way.
        /// </summary>
        internal void AddOption(String key, Object value)
        {
            this.SetValue(key, value);
        }
    }

    /// <summary>
    /// Wraps a model supplied by the caller rather than creating one. Every change lands in that
    /// shared instance, and each method returns this wrapper for chaining.
    /// </summary>
    public class GridLayoutWrapper
    {
        private GridLayoutModel Model { get; set; } 

        public GridLayoutWrapper(GridLayoutModel gridLayoutModel)
        {
            this.Model = gridLayoutModel;
        }

        /// <summary>
        /// Adds a column number that calculates grid layout's rows and columns.
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        public GridLayoutWrapper Cols(Int32? cols)
        {
            this.Model.Cols = cols;

            return this;
        }

        /// <summary>
        /// Adds a row number that calculates grid layout's rows and columns.
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        public GridLayoutWrapper Rows(Int32? rows)
        {
            this.Model.Rows = rows;

            return this;
        }

        /// <summary>
        /// Adds a width number of pixels that will be used for each subsequent column in the grid layout.
        /// If there are more columns than supplied segments each set of columns iterates over the supplied column widths.
        /// </summary>
        /// <param name="columnWidth">Indicates the number of pixels that will be used for each subsequent column in the grid layout.</param>
        /// <returns></returns>
        public GridLayoutWrapper ColumnWidth(Int32? columnWidth)
        {
            this.Model.ColumnWidth = columnWidth;

            return this;
        }

        /// <summary>
        /// Adds a height number of pixels that will be used for each subsequent row in the grid layout.
        /// If there are more rows than supplied segments each set of rows iterates over the supplied row heights.
        /// </summary>
        /// <param name="columnHeight">Indicates the number of pixels that will be used for each subsequent row in the grid layout.</param>
        /// <returns></returns>
        public GridLayoutWrapper ColumnHeight(Int32? columnHeight)
        {
            this.Model.ColumnHeight = columnHeight;

            return this;
        }

        /// <summary>
        /// Adds a width list with sizes in px that will be used for each subsequent column in the grid layout.
        /// If there are more columns than supplied segments each set of columns iterates over the supplied column widths.
        /// <see cref="GridLayoutModel.ColumnWidth"/>
        /// </summary>
        /// <param name="columnsWidth">Gets or sets width number that stores the number of pixels that will be used for each subsequent column in the grid layout.</param>
        public GridLayoutWrapper ColumnWidth(List<String> columnsWidth)
        {
            // Writes the same "columnWidth" key as the Int32? overload, but through AddOption,
            // because the typed property cannot hold a list.
            this.Model.AddOption("columnWidth", columnsWidth);

            return this;
        }

        /// <summary>
        /// Adds a height list with sizes in px that will be used for each subsequent row in the grid layout.
        /// If there are more rows than supplied segments each set of rows iterates over the supplied row heights.
        /// <see cref="GridLayoutModel.ColumnHeight"/>
        /// </summary>
        /// <param name="columnsHeight">Indicates the number of pixels that will be used for each subsequent row in the grid layout.</param>
        public GridLayoutWrapper ColumnHeight(List<String> columnsHeight)
        {
            // Writes the same "columnHeight" key as the Int32? overload, through AddOption, so a
            // list of row heights can be stored.
            this.Model.AddOption("columnHeight", columnsHeight);

            return this;
        }

        /// <summary>
        /// Adds an white space that is available between widgets vertically.
        /// <see cref="GridLayoutModel.MarginTop"/>
        /// </summary>
        /// <param name="marginTop">Indicates the available vertical space that is available between widgets </param>
        public GridLayoutWrapper MarginTop(Int32? marginTop)
        {
            this.Model.MarginTop = marginTop;

            return this;
        }

        /// <summary>
        /// Adds an white space that is available between widgets horizontally.
        /// <see cref="GridLayoutModel.MarginLeft"/>
        /// </summary>
        /// <param name="marginLeft">Indicates the available horizontal space that is available between widgets </param>
        public GridLayoutWrapper MarginLeft(Int32? marginLeft)
        {
            this.Model.MarginLeft = marginLeft;

            return this;
        }

        /// <summary>
        /// Adds a duration in milliseconds that it takes for a widget to expand or collapse to its set dimensions
        /// </summary>
        /// <param name="animationDuration">Gets or sets the duration in milliseconds that it takes for a widget to expand or collapse to its set dimensions</param>
        public GridLayoutWrapper AnimationDuration(Int32? animationDuration)
        {
            this.Model.AnimationDuration = animationDuration;

            return this;
        }
    }
}
