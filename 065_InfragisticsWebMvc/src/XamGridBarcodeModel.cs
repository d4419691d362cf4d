namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Options shared by grid-style barcodes, layered on the common barcode options.
    /// </summary>
    public abstract class XamGridBarcodeModel : XamBarcodeModel
    {
        // Indicates which fill mode to use for each bar in pixelated scaling mode.
        public BarsFillMode? BarsFillMode
        {
            get { return GetStringEnum<BarsFillMode>("barsFillMode"); }
            set { SetCamelizedStringEnum<BarsFillMode>("barsFillMode", value); }
        }
        // Ratio (maximum width)/(maximum height) to respect if possible. This is an optional setting.
        public double? WidthToHeightRatio
        {
            // Optional option; when left null, the choice is left to the client widget.
            get { return GetDouble("widthToHeightRatio"); }
            set { SetDouble("widthToHeightRatio", value); }
        }
        // X dimension in millimeters.
        public double? XDimension
        {
            get { return GetDouble("xDimension"); }
            set { SetDouble("xDimension", value); }
        }
    }
}
