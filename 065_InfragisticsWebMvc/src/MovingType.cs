namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// How a moved column is redrawn: by moving its DOM elements or by rendering the grid again.
    /// </summary>
    public enum MovingType
    {
        Dom = 0,
        Render = 1
    }
}
