// 049's ADOMD data source action (in the Web project) answers the pivot widgets' requests with
// Core's OLAP request serializers, KeyValueItem and remote XMLA provider.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Web")]
