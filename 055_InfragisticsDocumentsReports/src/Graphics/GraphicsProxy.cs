namespace Infragistics.Documents.Reports.Graphics
{
    /// <summary>
    /// Makes the System.Drawing.Graphics that draws onto an <see cref="IGraphics"/>.
    /// </summary>
    internal static class GraphicsProxy
    {
        /// <summary>
        /// Creates a System.Drawing.Graphics whose drawing lands on the surface of the given graphics.
        /// </summary>
        public static System.Drawing.Graphics CreateGraphics(IGraphics graphics)
        {
            return System.Drawing.Graphics.FromImage(graphics.Surface);
        }
    }
}
