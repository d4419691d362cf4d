/*
 * A chainable builder for a QR code barcode. Each setter writes one option onto the Model
 * inherited from the grid-barcode and barcode bases and returns this, so calls can be chained in
 * any order. Render hands the helper and model to QRCodeBarcodeRenderer, which emits a wrapper div
 * and a script that initializes the widget with the model's JSON.
 */
namespace Infragistics.Web.Mvc
{
    using System.Web;
    using System.Web.Mvc;
    
    public class QRCodeBarcode<T> : XamGridBarcode<T, QRCodeBarcodeModel, QRCodeBarcode<T>> where T : class
    {
        /// <summary>
        /// Kept only so Render can pass it to the renderer.
        /// </summary>
        private HtmlHelper _helper;

        // Name = ErrorCorrectionLevel
        public QRCodeBarcode<T> ErrorCorrectionLevel(QRCodeErrorCorrectionLevel errorCorrectionLevel)
        {
            this.Model.ErrorCorrectionLevel = errorCorrectionLevel;
            return this;
        }

        // Name = SizeVersion
        public QRCodeBarcode<T> SizeVersion(SizeVersion sizeVersion)
        {
            this.Model.SizeVersion = sizeVersion;
            return this;
        }

        // Name = EncodingMode
        public QRCodeBarcode<T> EncodingMode(EncodingMode encodingMode)
        {
            this.Model.EncodingMode = encodingMode;
            return this;
        }

        // Name = EciNumber
        public QRCodeBarcode<T> EciNumber(int eciNumber)
        {
            // Stored as given. The model's own comment gives the accepted range as 1 to 999999999.
            this.Model.EciNumber = eciNumber;
            return this;
        }

        // Name = EciHeaderDisplayMode
        public QRCodeBarcode<T> EciHeaderDisplayMode(HeaderDisplayMode eciHeaderDisplayMode)
        {
            this.Model.EciHeaderDisplayMode = eciHeaderDisplayMode;
            return this;
        }

        // Name = Fnc1Mode
        public QRCodeBarcode<T> Fnc1Mode(Fnc1Mode fnc1Mode)
        {
            this.Model.Fnc1Mode = fnc1Mode;
            return this;
        }

        // Name = ApplicationIndicator
        public QRCodeBarcode<T> ApplicationIndicator(string applicationIndicator)
        {
            this.Model.ApplicationIndicator = applicationIndicator;
            return this;
        }

        public QRCodeBarcode(HtmlHelper helper)
        {
            _helper = helper;
        }

        public MvcHtmlString Render()
        {
            // Passing false makes the renderer emit a new div carrying the model's ID before the
            // script. If the ID is empty, it generates a sequential "QRCodeBarcode" ID.
            return MvcHtmlString.Create(new QRCodeBarcodeRenderer(_helper, this.Model).Render(false));
        }
    }
}
