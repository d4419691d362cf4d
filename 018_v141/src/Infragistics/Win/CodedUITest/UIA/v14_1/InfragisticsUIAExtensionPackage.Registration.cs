using Microsoft.VisualStudio.TestTools.UITest.Extension;

// The Coded UI Test host makes the packages its extension assemblies name.
[assembly: UITestExtensionPackage("Infragistics Windows Forms Coded UI Test Extension v14.1", typeof(Infragistics.Win.CodedUITest.UIA.v14_1.InfragisticsUIAExtensionPackage))]
