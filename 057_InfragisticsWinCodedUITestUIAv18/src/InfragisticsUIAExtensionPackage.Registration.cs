using Microsoft.VisualStudio.TestTools.UITest.Extension;

// The Coded UI Test host makes the packages its extension assemblies name.
[assembly: UITestExtensionPackage("Infragistics Windows Forms Coded UI Test Extension v18.2", typeof(Infragistics.Win.CodedUITest.UIA.v18_2.InfragisticsUIAExtensionPackage))]
