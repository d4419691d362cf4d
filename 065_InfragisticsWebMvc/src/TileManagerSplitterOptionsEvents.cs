namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a model type for the events defined in the TileManagerSplitterOptions model (client-side event handler registration configuration)
    /// </summary>
    public class TileManagerSplitterOptionsEvents : ModelWidgetBase 
    {
    }
}
