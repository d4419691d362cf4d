/*
 * Names one model field and its client data type for a ListView custom binding. Both values are
 * kept in the model store under "fieldName" and "dataType".
 */
using System;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile
{
    [Serializable]
    public class ListViewCustomBinding : MobileModelBase
    {
        public ListViewCustomBinding()
        {
        }

        public ListViewCustomBinding(string fieldName, string dataType)
        {
            FieldName = fieldName;
            DataType = dataType;
        }

        public string FieldName
        {
            get { return GetString("fieldName"); }
            set { SetString("fieldName", value); }
        }

        public string DataType
        {
            get { return GetString("dataType"); }
            set { SetString("dataType", value); }
        }

        private bool _nullable = false;
        internal bool Nullable { get { return _nullable; } set { _nullable = value; } }

        /// <summary>
        /// Two bindings count as equal when their FieldName values match, whatever their DataType.
        /// List.Contains and Remove in the binding builder therefore match a binding by field name
        /// alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            ListViewCustomBinding b = obj as ListViewCustomBinding;
            if (b == null)
                return false;
            return b.FieldName == FieldName;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
