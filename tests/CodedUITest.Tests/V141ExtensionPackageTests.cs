using System;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UITest.Extension;
using Microsoft.VisualStudio.TestTools.UITesting;
using Xunit;

namespace CodedUITest.Tests
{
    /// <summary>
    /// The host's part for the v14.1 package (part 018): it makes the packages the extension assembly
    /// names and hands recorded elements to the technology manager of their technology.
    /// </summary>
    public class V141ExtensionPackageTests
    {
        /// <summary>
        /// A core "UIA" element with no properties at all; only its name is carried over.
        /// </summary>
        private class RecordedElement : UITechnologyElement
        {
            private readonly QueryElement queryId = new QueryElement();
            private readonly string name;

            public RecordedElement(string name)
            {
                this.name = name;
            }

            public override string Name { get { return this.name; } }
            public override string FriendlyName { get { return this.name; } }
            public override string Value { get; set; }
            public override string ControlTypeName { get { return "Table"; } }
            public override string TechnologyName { get { return "UIA"; } }
            public override object NativeElement { get { return null; } }
            public override IQueryElement QueryId { get { return this.queryId; } }
            public override UITechnologyManager TechnologyManager { get { return null; } }
            public override object GetPropertyValue(string propertyName) { return null; }
        }

        [Fact]
        public void TheV141PackageRegistersWithTheHostAndItsTechnologyManagerServesItsElements()
        {
            // One package is made for each UITestExtensionPackageAttribute on the v14.1 assembly.
            // Every one of them is disposed in finally.
            UITestExtensionPackage[] packages = typeof(Infragistics.Win.CodedUITest.UIA.v14_1.InfragisticsUIAExtensionPackage).Assembly
                .GetCustomAttributes(typeof(UITestExtensionPackageAttribute), false)
                .Select(a => (UITestExtensionPackage)Activator.CreateInstance(((UITestExtensionPackageAttribute)a).PackageType))
                .ToArray();
            try
            {
                // Single throws unless exactly one package has version 14.1.
                UITestExtensionPackage package = packages.Single(p => p.PackageVersion == new Version("14.1"));
                // Exactly one package's manager has the v14.1 technology name, and it must be the
                // very instance the v14.1 package serves.
                UITechnologyManager manager = packages
                    .Select(p => (UITechnologyManager)p.GetService(typeof(UITechnologyManager)))
                    .Single(m => m.TechnologyName == "Infragistics.UIA.v14.1");
                Assert.Same(manager, package.GetService(typeof(UITechnologyManager)));

                // A recorded UIA element is served as an element of the v14.1 technology.
                RecordedElement core = new RecordedElement("ultraGrid1");
                // The wrapped element keeps the core element's name but takes the v14.1 technology
                // name and this manager.
                IUITechnologyElement element = manager.ConvertToExtensionElement(core);
                Assert.Equal("Infragistics.UIA.v14.1", element.TechnologyName);
                Assert.Same(manager, element.TechnologyManager);
                Assert.Equal("ultraGrid1", element.Name);

                object cookie;
                // As in v18.2, only the CachedItemStatus=null clause is dropped.
                manager.ParseQueryId("ControlType='Table' && CachedItemStatus=null && AutomationId='ultraGrid1'", out cookie);
                Assert.Equal("ControlType='Table' && AutomationId='ultraGrid1'", cookie.ToString());

                // No licence is registered here: the manager claims no window, the provider no control.
                Assert.Equal((int)ControlSupport.None, manager.GetControlSupportLevel(new IntPtr(0x1234)));
                UITestPropertyProvider provider = (UITestPropertyProvider)package.GetService(typeof(UITestPropertyProvider));
                UITestControl table = UITestControl.FromTechnologyElement(element as UITechnologyElement);
                // The technology name is set so the provider judges the control as one of its own.
                table.TechnologyName = "Infragistics.UIA.v14.1";
                Assert.Equal(0, provider.GetControlSupportLevel(table));
            }
            finally
            {
                foreach (UITestExtensionPackage package in packages)
                    package.Dispose();
            }
        }
    }
}
