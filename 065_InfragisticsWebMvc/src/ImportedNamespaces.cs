// Namespaces the MVC helpers import (using directives) that supply none of the types they use.
// They are declared here so those using directives resolve; they hold no types.
namespace Infragistics.JavaScript { }
namespace Infragistics.JSON { }
namespace Infragistics.JsonConverters { }
namespace Infragistics.JsonNet { }
namespace Infragistics.Serialization { }
namespace Infragistics.Web.Shared { }
namespace Infragistics.Web.Services { }
namespace Infragistics.Web.Resources { }
namespace Infragistics.Web.Mvc.Builders { }
namespace Infragistics.Web.Mvc.Internal { }
namespace Infragistics.Web.Mvc.Lib { }
namespace Infragistics.Web.Mvc.Localization { }
namespace Infragistics.Web.Mvc.Models { }
namespace Infragistics.Web.Mvc.Plugins { }
namespace Infragistics.Web.Mvc.Services { }
namespace Infragistics.Web.Mvc.Framework { }
namespace Infragistics.Web.Mvc.Grid.Exporting { }
namespace Infragistics.Web.Mvc.Grid.SelectionExtender { }
namespace Infragistics.Web.Mvc.Mobile.Serialization { }
