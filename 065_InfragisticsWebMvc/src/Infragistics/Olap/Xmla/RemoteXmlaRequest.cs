/*
 * Carries one remote XMLA call: its kind, three string dictionaries of properties, restrictions
 * and parameters, and the statement text.
 */
using System;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Olap.Xmla
{
	public class RemoteXmlaRequest
	{
		public RemoteXmlaRequestType Type { get; set; }

		public Dictionary<string, string> Properties { get; set; }

		public Dictionary<string, string> Restrictions { get; set; }

		public Dictionary<string, string> Parameters { get; set; }

		public string Statement { get; set; }
	}
}
