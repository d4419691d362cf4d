namespace Infragistics.Web.Mvc
{

    #region GridTemplatingEngine implementation
    /// <summary>
    /// Represents templating engines that can be consumed by the grid control.
    /// </summary>
    public enum GridTemplatingEngine
    {
        /// <summary>
        /// Specifies the legacy default built-in engine.
        /// </summary>
        Infragistics = 0,

        /// <summary>
        /// Specifies the new JsRender templating engine.
        /// </summary>
        JsRender = 1
    }
    #endregion // GridTemplatingEngine implementation

}
