// The pivot grid (017, 019 in Win) drives Core's OLAP engine (OlapDataSourceInternal, the cube
// metadata) behind the public OlapDataSource; Win's tests read the same.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Win")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Win.Tests")]
