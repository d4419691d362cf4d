/*
 * Fluent front end for a single GridColumn. Each setter writes one option on the wrapped column
 * and returns the same wrapper so calls can be chained, and Column exposes that column.
 * GridColumnBuilder adds Column to its list as soon as the wrapper exists, so later chained calls
 * still reach the listed column. Group and GroupOptions run a caller-supplied callback on a fresh
 * builder and copy the result onto the column.
 */
using System;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc
{
    [Serializable()]
    public class GridColumnWrapper<T> where T : class
    {
     	private GridColumn c;


        /// <summary>
        /// Used by GridColumnBuilder.For: DataUtils.GetColumnType turns the property's CLR type
        /// into the column's data type string, and the key is set without any check.
        /// </summary>
        public GridColumnWrapper(string key, Type dataType)
        {
            c = new GridColumn();
            c.Key = key;
            c.DataType = DataUtils.GetColumnType(dataType);
        }


        /// <summary>
        /// With isUnboundColumn true, the wrapped object is an UnboundColumn instead of a plain
        /// GridColumn; a null or empty key is never written, so Key stays unset.
        /// </summary>
        public GridColumnWrapper(string key = null, bool isUnboundColumn = false)
        {
            if(isUnboundColumn)
            {
                c = new UnboundColumn();
            }
            else
            {
                c = new GridColumn();
            }
            if (!string.IsNullOrEmpty(key))
            {
                c.Key = key;
            }
        }

        /// <summary>
        /// Swaps the wrapped column for a derived wrapper; a column already handed out through
        /// Column keeps pointing at the old object.
        /// </summary>
        protected void SetUnboundColumn(UnboundColumn uc)
        {
            c = uc;
        }

        public GridColumnWrapper<T> HeaderText(string headerText)
        {
            c.HeaderText = headerText;
            return this;
        }

        public GridColumnWrapper<T> Regional(string regional)
        {
            c.Regional = regional;
            return this;
        }

        public GridColumnWrapper<T> DataType(string dataType)
        {
            c.DataType = dataType;
            return this;
        }

        public GridColumnWrapper<T> Width(string width)
        {
            c.Width = width;
            return this;
        }

        public GridColumnWrapper<T> FormatterFunction(string formatterFunc)
        {
            c.FormatterFunction = formatterFunc;
            return this;
        }

        public GridColumnWrapper<T> Hidden(bool? hidden)
        {
            c.Hidden = hidden;
            return this;
        }

        public GridColumnWrapper<T> Format(string format)
        {
            c.Format = format;
            return this;
        }

        public GridColumnWrapper<T> DateDisplayType(Infragistics.Web.Mvc.DateDisplayType type)
        {
            c.DateDisplayType = type;
            return this;
        }

        public GridColumnWrapper<T> Mapper(string mapper)
        {
            c.Mapper = mapper;
            return this;
        }

        public GridColumnWrapper<T> Template(string template)
        {
            c.Template = template;
            return this;
        }

        public GridColumnWrapper<T> HeaderCssClass(string headerCssClass)
        {
            c.HeaderCssClass = headerCssClass;
            return this;
        }

        public GridColumnWrapper<T> ColumnCssClass(string columnCssClass)
        {
            c.ColumnCssClass = columnCssClass;
            return this;
        }

        public GridColumnWrapper<T> RowIndex(int? rowIndex)
        {
            c.RowIndex = rowIndex;
            return this;
        }
        public GridColumnWrapper<T> ColumnIndex(int? colIndex)
        {
            c.ColumnIndex = colIndex;
            return this;
        }
        public GridColumnWrapper<T> NavigationIndex(int? navIndex)
        {
            c.NavigationIndex = navIndex;
            return this;
        }
        public GridColumnWrapper<T> ColSpan(int? colSpan)
        {
            c.ColSpan = colSpan;
            return this;
        }
        public GridColumnWrapper<T> RowSpan(int? rowSpan)
        {
            c.RowSpan = rowSpan;
            return this;
        }

        /// <summary>
        /// The callback fills a new GridColumnBuilder, and that builder's list then becomes this
        /// column's Group; a null callback throws NullReferenceException at Invoke.
        /// </summary>
        public GridColumnWrapper<T> Group(Action<GridColumnBuilder<T>> builder)
        {
            GridColumnBuilder<T> b = new GridColumnBuilder<T>();
            builder.Invoke(b);

            c.Group = b.Columns;

            return this;
        }

        /// <summary>
        /// Same pattern as Group, with a GroupOptionsBuilder whose GroupOptions model is assigned
        /// to the column.
        /// </summary>
        public GridColumnWrapper<T> GroupOptions(Action<GroupOptionsBuilder<T>> builder)
        {
            GroupOptionsBuilder<T> b = new GroupOptionsBuilder<T>();
            builder.Invoke(b);

            c.GroupOptions = b.GroupOptions;
            return this;
        }


        public GridColumn Column
        {
            get
            {
                return c;
            }
        }

    }
}
