/*
 * Settings the filter reads from the view model: a connection string and optional serializers,
 * where null means JSON.
 */
using Infragistics.Olap;

namespace Infragistics.Web.Mvc
{
    public class AdomdDataSourceModel
    {
        public string ConnectionString { get; set; }

        public IRemoteRequestSerializer RequestSerializer { get; set; }

        public IRemoteResponseSerializer ResponseSerializer { get; set; }
    }
}
