using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// A grid column whose values are not in the data source: they come from a client formula or
    /// from values the controller sets (GridModel.SetUnboundValues).
    /// </summary>
    public class UnboundColumn : GridColumn
    {
        public UnboundColumn()
        {
            SetBool("unbound", true);
        }

        public override bool IsUnbound
        {
            get { return true; }
        }

        public string Formula
        {
            get { return GetString("formula"); }
            set { SetString("formula", value); }
        }

        public List<object> UnboundValues
        {
            get { return GetIEnumerable<List<object>>("unboundValues"); }
            set { SetIEnumerable<List<object>>("unboundValues", value); }
        }

        /// <summary>
        /// When the grid merges the unbound values into its records the client sees the column
        /// as an ordinary one; otherwise it is marked unbound and its values come as metadata.
        /// </summary>
        internal void SetUnboundColumn(bool isNotMerged)
        {
            SetBool("unbound", isNotMerged);
        }
    }

    /// <summary>
    /// Configures an unbound column (GridColumnBuilder.Unbound).
    /// </summary>
    public class UnboundColumnWrapper<T> : GridColumnWrapper<T> where T : class
    {
        public UnboundColumnWrapper(string key)
            : base(key, true)
        {
        }

        public UnboundColumnWrapper<T> Formula(string formula)
        {
            ((UnboundColumn)this.Column).Formula = formula;
            return this;
        }

        public UnboundColumnWrapper<T> UnboundValues(List<object> values)
        {
            ((UnboundColumn)this.Column).UnboundValues = values;
            return this;
        }
    }
}
