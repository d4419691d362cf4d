using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides common base functionality for chart series.
    /// </summary>
    public abstract class PolarLineSeriesBaseModel : PolarBaseModel
    {
    }
}
