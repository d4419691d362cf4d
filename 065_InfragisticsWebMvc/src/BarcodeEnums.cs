namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// How the barcode content is resized to fill its allocated space.
    /// </summary>
    public enum Stretch
    {
        None,
        Fill,
        Uniform,
        UniformToFill
    }

    /// <summary>
    /// The error correction level of a QR code: the share of code words that can be restored.
    /// </summary>
    public enum QRCodeErrorCorrectionLevel
    {
        Low,
        Medium,
        Quartile,
        High
    }

    /// <summary>
    /// The QR code symbol size (its version, in cells); Undefined lets the size follow the data.
    /// </summary>
    public enum SizeVersion
    {
        Undefined,
        Version1, Version2, Version3, Version4, Version5, Version6, Version7, Version8, Version9, Version10,
        Version11, Version12, Version13, Version14, Version15, Version16, Version17, Version18, Version19, Version20,
        Version21, Version22, Version23, Version24, Version25, Version26, Version27, Version28, Version29, Version30,
        Version31, Version32, Version33, Version34, Version35, Version36, Version37, Version38, Version39, Version40
    }
}
