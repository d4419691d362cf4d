namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Each property is stored under a camelCase option key that is sent to the client widget.
    /// Setting a property to null is passed to the Set* helpers for that key.
    /// </summary>
    public class QRCodeBarcodeModel : XamGridBarcodeModel
    {
        // Error correction level.
        public QRCodeErrorCorrectionLevel? ErrorCorrectionLevel
        {
            get { return GetStringEnum<QRCodeErrorCorrectionLevel>("errorCorrectionLevel"); }
            // The enum value is written in camelized string form, matching the client option
            // values.
            set { SetCamelizedStringEnum<QRCodeErrorCorrectionLevel>("errorCorrectionLevel", value); }
        }
        // Symbol size (in cells).
        public SizeVersion? SizeVersion
        {
            get { return GetStringEnum<SizeVersion>("sizeVersion"); }
            set { SetCamelizedStringEnum<SizeVersion>("sizeVersion", value); }
        }
        // Encoding mode to use for the symbol.
        public EncodingMode? EncodingMode
        {
            get { return GetStringEnum<EncodingMode>("encodingMode"); }
            set { SetCamelizedStringEnum<EncodingMode>("encodingMode", value); }
        }
        // ECI (Extended Channel Interpretation) value which indicates the character set that the barcode should
        // use to encode the data. Valid range is 1-999999999.
        public int? EciNumber
        {
            // The comment gives 1-999999999 as the valid range, but nothing here enforces it. Any
            // int is stored as given.
            get { return GetInt("eciNumber"); }
            set { SetInt("eciNumber", value); }
        }
        // Specifies the display mode for the ECI header.
        public HeaderDisplayMode? EciHeaderDisplayMode
        {
            get { return GetStringEnum<HeaderDisplayMode>("eciHeaderDisplayMode"); }
            set { SetCamelizedStringEnum<HeaderDisplayMode>("eciHeaderDisplayMode", value); }
        }
        // FNC1 mode.
        public Fnc1Mode? Fnc1Mode
        {
            get { return GetStringEnum<Fnc1Mode>("fnc1Mode"); }
            set { SetCamelizedStringEnum<Fnc1Mode>("fnc1Mode", value); }
        }
        // Application indicator value to use if displaying AIM Application Indicator or Mod Application Indicator in FNC1 mode.
        public string ApplicationIndicator
        {
            // Only meaningful together with the matching Fnc1Mode setting, and not checked against
            // it here.
            get { return GetString("applicationIndicator"); }
            set { SetString("applicationIndicator", value); }
        }
    }
}
