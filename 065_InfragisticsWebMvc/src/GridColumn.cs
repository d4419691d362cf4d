/*
 * Describes one grid column as a set of named options. Every public property except IsUnbound
 * reads and writes a camelCase key such as "headerText", "dataType" or "rowSpan" through the
 * ModelBase typed accessors. Columns are normally created by GridColumnWrapper and collected by
 * GridColumnBuilder. Group nests further columns under a multi-column header. GridFiltering reads
 * Key and IsUnbound to match query-string filters to columns, and equality goes by Key alone.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    [Serializable()]
    public class GridColumn : ModelBase
    {

        /// <summary>
        /// Leaves every option unset; GridColumnWrapper creates columns this way and then fills
        /// them through its fluent calls.
        /// </summary>
        public GridColumn()
        {
           
        }

        /// <summary>
        /// Sets the four basic options in one call; dataType is already a string here, not a CLR
        /// Type as in GridColumnWrapper's typed constructor.
        /// </summary>
        public GridColumn(string headerText, string key, string dataType, string width)
        {
            this.HeaderText = headerText;
            this.Key = key;
            this.DataType = dataType;
            this.Width = width;
        }

        /// <summary>
        /// Same as the four-argument constructor, plus the formatter, which is stored through
        /// FormatterFunction.
        /// </summary>
        public GridColumn(string headerText, string key, string dataType, string width,string formatter)
        {
            this.HeaderText = headerText;
            this.Key = key;
            this.DataType = dataType;
            this.Width = width;
            this.FormatterFunction = formatter;
        }

        /// <summary>
        /// Always false here. GridFiltering skips columns for which this returns true, both in
        /// query-string filters and in default filters, so a derived column type can override it to
        /// stay out of filtering.
        /// </summary>
        public virtual bool IsUnbound
        {
            get
            {
                return false;
            }
        }

        public string HeaderText
        {
            get
            {
                return GetString("headerText");
            }
            set
            {
                SetString("headerText", value);
            }
        }

        public string Regional
        {
            get
            {
                return GetString("regional");
            }
            set
            {
                SetString("regional", value);
            }
        }

        /// <summary>
        /// Child columns shown under this column's header; GridColumnWrapper.Group fills it with
        /// the list built by a nested GridColumnBuilder.
        /// </summary>
        public List<GridColumn> Group
        {
            get
            {
                return GetIEnumerable<List<GridColumn>>("group");
            }
            set
            {
                SetIEnumerable<List<GridColumn>>("group", value);
            }
        }

        /// <summary>
        /// Identifies the column: Equals compares only this value, and GridFiltering matches filter
        /// keys against it with string ==, which is ordinal and case-sensitive.
        /// </summary>
        public string Key
        {
            get
            {
                return GetString("key");
            }
            set
            {
                SetString("key", value);
            }
        }

        public string DataType
        {
            get
            {
                return GetString("dataType");
            }
            set
            {
                SetString("dataType", value);
            }
        }

        public string Width
        {
            get
            {
                return GetString("width");
            }
            set
            {
                SetString("width", value);
            }
        }

        /// <summary>
        /// Unlike the other text options, it goes through the JS-literal accessors under
        /// "formatter" rather than the string ones.
        /// </summary>
        public string FormatterFunction
        {
            get
            {
                return GetJSLiteral("formatter");
            }
            set
            {
                SetJSLiteral("formatter", value);
            }
        }

        public bool? Hidden
        {
            get
            {
                return GetBool("hidden"); 
            }
            set
            {
                SetBool("hidden", value);
            }
        }

        public string Mapper
        {
            get
            {
                return GetString("mapper"); 
            }
            set
            {
                SetString("mapper", value); 
            }
        }

        public string Format
        {
            get
            {
                return GetString("format"); 
            }
            set
            {
                SetString("format", value); 
            }
        }

        public DateDisplayType? DateDisplayType
        {
            get
            {
                return GetStringEnum<DateDisplayType>("dateDisplayType");
            }
            set
            {
                SetStringEnum<DateDisplayType>("dateDisplayType", value);
            }
        }

        public string Template
        {
            get
            {
                return GetString("template"); 
            }
            set
            {
                SetString("template", value); 
            }
        }

        public string HeaderCssClass
        {
            get
            {
                return GetString("headerCssClass"); 
            }
            set
            {
                SetString("headerCssClass", value); 
            }
        }

        public string ColumnCssClass
        {
            get
            {
                return GetString("columnCssClass"); 
            }
            set
            {
                SetString("columnCssClass", value); 
            }
        }
        
        public int? RowSpan
        {
            get
            {
                return GetInt("rowSpan");   
            }
            set
            {
                SetInt("rowSpan", value);
            }
        }

        public int? ColSpan
        {
            get
            {
                return GetInt("colSpan");
            }
            set
            {
                SetInt("colSpan", value);
            }
        }

        public int? RowIndex
        {
            get
            {
                return GetInt("rowIndex");
            }
            set
            {
                SetInt("rowIndex", value);
            }
        }

        public int? ColumnIndex
        {
            get
            {
                return GetInt("columnIndex");
            }
            set
            {
                SetInt("columnIndex", value);
            }
        }

        public int? NavigationIndex
        {
            get
            {
                return GetInt("navigationIndex");
            }
            set
            {
                SetInt("navigationIndex", value);
            }
        }

        /// <summary>
        /// Held in the private field rather than in the keyed option store, unlike every other
        /// option here, and visible only inside the assembly.
        /// </summary>
        internal bool Nullable
        {
            get { return _nullable; }
            set { _nullable = value; }
        }
      


        private bool _nullable;



        /// <summary>
        /// Nested model that GridColumnWrapper.GroupOptions sets from a GroupOptionsBuilder.
        /// </summary>
        public GroupOptionsModel GroupOptions
        {
            get
            {
                return GetModel<GroupOptionsModel>("groupOptions");
            }
            set
            {
                SetModel<GroupOptionsModel>("groupOptions", value);
            }
        }

        /// <summary>
        /// Two columns are equal when their Key strings match, whatever their other options, and
        /// two columns with null Key also compare equal. A null argument or a non-GridColumn gives
        /// false. List.Contains and List.Remove on column lists therefore find a column by its key.
        /// </summary>
        public override bool Equals(object obj)
        {
            GridColumn that = obj as GridColumn;
            if (that == null) return false;

            return that.Key == this.Key;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
