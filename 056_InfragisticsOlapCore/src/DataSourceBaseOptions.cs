namespace Infragistics.Olap.Core
{
    /// <summary>
    /// Options every data source takes: the unique names placed on the axes, separated by commas.
    /// </summary>
    internal class DataSourceBaseOptions
    {
        public DataSourceBaseOptions()
        {
            this.MeasureListLocation = MeasureListLocation.Columns;
        }

        public string Rows { get; set; }
        public string Columns { get; set; }
        public string Filters { get; set; }
        public string Measures { get; set; }

        /// <summary>
        /// The axis that shows the measures when more than one is chosen.
        /// </summary>
        public MeasureListLocation MeasureListLocation { get; set; }
    }
}
