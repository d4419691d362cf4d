// The XMLA server stand-in (stubs/XmlaServer) answers from Core's flat data provider and JSON serializers.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("XmlaServer")]
