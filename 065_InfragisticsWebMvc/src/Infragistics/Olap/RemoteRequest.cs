using System.Collections.Generic;

namespace Infragistics.Olap
{
    /// <summary>
    /// A discover or execute request sent to a remote OLAP endpoint; which of the dictionaries and
    /// Statement are used depends on Type.
    /// </summary>
    public class RemoteRequest
    {
        public RemoteRequestType Type { get; set; }

        public Dictionary<string, string> Properties { get; set; }

        public Dictionary<string, string> Restrictions { get; set; }

        public Dictionary<string, string> Parameters { get; set; }

        public string Statement { get; set; }
    }
}
