/*
 * Adds grid-barcode options (bar fill mode, width-to-height ratio and X dimension) to XamBarcode.
 * It uses the same A-returning chaining, so concrete builders such as QRCodeBarcode inherit them.
 */
namespace Infragistics.Web.Mvc
{
    public abstract class XamGridBarcode<T, M, A> : XamBarcode<T, M, A>
        where T : class
        where M : XamGridBarcodeModel, new()
        where A : XamGridBarcode<T, M, A>
    {
        // Name = BarsFillMode
        public A BarsFillMode(BarsFillMode barsFillMode)
        {
            this.Model.BarsFillMode = barsFillMode;
            return (A)this;
        }

        // Name = WidthToHeightRatio
        public A WidthToHeightRatio(double widthToHeightRatio)
        {
            this.Model.WidthToHeightRatio = widthToHeightRatio;
            return (A)this;
        }

        // Name = XDimension
        public A XDimension(double xDimension)
        {
            // Stored under the "xDimension" key. The model describes this value in millimeters.
            this.Model.XDimension = xDimension;
            return (A)this;
        }
    }
}
