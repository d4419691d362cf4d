// Namespaces of the chart whose classes this fragment does not hold; the data series files name
// them in their using directives (the chart wizard names the last two).
namespace Infragistics.UltraChart.Core { }
namespace Infragistics.UltraChart.Core.Primitives { }
namespace Infragistics.UltraChart.Core.Data.Types { }
namespace Infragistics.UltraChart.Shared.Settings { }
namespace Infragistics.UltraChart.Data.Serializer { }
namespace Infragistics.UltraChart.Shared.Events { }
namespace Infragistics.UltraChart.Core.Layout { }
