using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;
using System.Security.Permissions;

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
//
[assembly: System.Runtime.InteropServices.ComVisible( false )]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: System.Reflection.AssemblyVersionAttribute("18.2.20182.277")]

namespace ResourceCustomizerLocator
{
	//This class serves as a locator for the ResourceCustomizer object.
	internal class ResourceCustomizerLocator
	{
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Design", "CA1708:IdentifiersShouldDifferByMoreThanCase" )]
		internal static readonly global::Infragistics.Shared.ResourceCustomizer Customizer = new global::Infragistics.Shared.ResourceCustomizer();
	}
}
