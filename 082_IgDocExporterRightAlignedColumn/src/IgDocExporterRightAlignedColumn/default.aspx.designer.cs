namespace IgDocExporterRightAlignedColumn
{
    public partial class _default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Button btnExport;

        protected global::System.Web.UI.ScriptManager sm;

        protected global::Infragistics.Web.UI.GridControls.WebHierarchicalDataGrid grid;
    }
}
