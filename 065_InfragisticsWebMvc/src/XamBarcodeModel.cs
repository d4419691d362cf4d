namespace Infragistics.Web.Mvc
{
    using System.Collections.Generic;

    /// <summary>
    /// Option bag for every barcode. Most properties read and write named entries that become the
    /// widget's JSON options.
    /// </summary>
    public abstract class XamBarcodeModel : ModelBase
    {
        // The ratio of an on-screen pixel to the millimeter in a printer at 300DPI. For example, a value of 1 corresponds to a 1:1 ratio.
        public double? PixelScalingRatio
        {
            get { return GetDouble("pixelScalingRatio"); }
            set { SetDouble("pixelScalingRatio", value); }
        }
        // Brush used to fill the backing.
        public string BackingBrush
        {
            // Brushes are read back as JS literals, so a JSON brush object set by a builder is
            // emitted unquoted, not as a string.
            get { return GetJSLiteral("backingBrush"); }
            set { this.SetBrush("backingBrush", value); }
        }
        // Brush used to outline the backing.
        public string BackingOutline
        {
            get { return GetJSLiteral("backingOutline"); }
            set { this.SetBrush("backingOutline", value); }
        }
        // Backing stroke thickness.
        public double? BackingStrokeThickness
        {
            get { return GetDouble("backingStrokeThickness"); }
            set { SetDouble("backingStrokeThickness", value); }
        }
        // Brush to use for filling in the barcode bars.
        public string BarBrush
        {
            get { return GetJSLiteral("barBrush"); }
            set { this.SetBrush("barBrush", value); }
        }
        // Brush used to fill the font.
        public string FontBrush
        {
            get { return GetJSLiteral("fontBrush"); }
            set { this.SetBrush("fontBrush", value); }
        }
        // The font to use for the human readable text.
        public string Font
        {
            get { return GetString("font"); }
            set { SetString("font", value); }
        }
        // The barcode data to encode.
        public string Data
        {
            get { return GetString("data"); }
            set { SetString("data", value); }
        }
        // The text displayed when there is a runtime data generation error.
        public string ErrorMessageText
        {
            get { return GetString("errorMessageText"); }
            set { SetString("errorMessageText", value); }
        }
        // Sets how the barcode content is resized to fill its allocated space.
        public Stretch? Stretch
        {
            get { return GetStringEnum<Stretch>("stretch"); }
            set { SetCamelizedStringEnum<Stretch>("stretch", value); }
        }
        // Id of the element the barcode is rendered in.
        public string ID { get; set; }
        // Width of the barcode.
        public string Width
        {
            get { return GetString("width"); }
            set { SetString("width", value); }
        }
        // Height of the barcode.
        public string Height
        {
            get { return GetString("height"); }
            set { SetString("height", value); }
        }
        // Html attributes of the rendered element.
        public IDictionary<string, object> HtmlAttributes { get; set; }
    }
}
