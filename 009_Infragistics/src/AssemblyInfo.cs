using System.Resources;
using System.Reflection;

#if STANDALONE

[assembly: AssemblyTitle("Infragistics - Application Styling Standalone - {0}Bit")]

#else
[assembly: AssemblyDescription("Infragistics - Application Styling - {0}Bit")]
#endif
[assembly: AssemblyCompany("Infragistics, Inc.")]
[assembly: AssemblyProduct("Infragistics.Win.AppStylist.v{0}")]

#if STANDALONE

[assembly: AssemblyCopyright("Copyright (c) Infragistics {0} {1}, All Rights Reserved.")]

#else

[assembly: AssemblyCopyright("Copyright (c) {1} Infragistics, All Rights Reserved.")]
#endif

[assembly: AssemblyCulture("")]

#if DEBUG       
[assembly: AssemblyConfiguration("Debug")]
#else
[assembly: AssemblyConfiguration("Release")]
#endif
