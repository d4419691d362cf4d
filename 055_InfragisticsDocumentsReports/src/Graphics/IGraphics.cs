namespace Infragistics.Documents.Reports.Graphics
{
    /// <summary>
    /// A drawing surface of the report. What is drawn on the <see cref="System.Drawing.Graphics"/>
    /// that <see cref="GraphicsProxyFactory"/> hands out for it lands on its <see cref="Surface"/>.
    /// </summary>
    public interface IGraphics
    {
        /// <summary>
        /// The image that holds what is drawn.
        /// </summary>
        System.Drawing.Image Surface { get; }
    }
}
