// Namespaces that ServerRequestList.cs imports; their classes are not among the parts, so they
// are declared here so that the imports resolve.
namespace ZalvaRen.Cimera.Common.Search
{
}

namespace ZalvaRen.Cimera.Common.ReportDesigner
{
}

namespace ZalvaRen.Cimera.Common.CustomApplications
{
}
