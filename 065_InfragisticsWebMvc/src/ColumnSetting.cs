namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Base of a feature's per-column settings: the column is named by its key or its index.
    /// </summary>
    public abstract class ColumnSetting : ModelBase
    {
        public string ColumnKey
        {
            get { return GetString("columnKey"); }
            set { SetString("columnKey", value); }
        }

        public int? ColumnIndex
        {
            get { return GetInt("columnIndex"); }
            set { SetInt("columnIndex", value); }
        }
    }
}
