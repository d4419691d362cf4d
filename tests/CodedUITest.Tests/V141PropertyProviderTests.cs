using System;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UITest.Extension;
using Microsoft.VisualStudio.TestTools.UITesting;
using Microsoft.VisualStudio.TestTools.UITesting.WpfControls;
using Xunit;

namespace CodedUITest.Tests
{
    /// <summary>
    /// The host asks the v14.1 package's property provider (part 018) for the class of a control.
    /// </summary>
    public class V141PropertyProviderTests
    {
        [Fact]
        public void TheV141ProviderGivesItsOwnVersionsTestControlClasses()
        {
            // One package per attribute; all are disposed in finally, even if a lookup fails.
            UITestExtensionPackage[] packages = typeof(Infragistics.Win.CodedUITest.UIA.v14_1.InfragisticsUIAExtensionPackage).Assembly
                .GetCustomAttributes(typeof(UITestExtensionPackageAttribute), false)
                .Select(a => (UITestExtensionPackage)Activator.CreateInstance(((UITestExtensionPackageAttribute)a).PackageType))
                .ToArray();
            // Playback is set up before the WpfButton is made.
            Playback.Initialize();
            try
            {
                UITestExtensionPackage package = packages.Single(p => p.PackageVersion == new Version("14.1"));
                UITestPropertyProvider provider = (UITestPropertyProvider)package.GetService(typeof(UITestPropertyProvider));

                // The class comes from the v14.1 namespace, not the v18.2 class of the same name.
                Assert.Equal(typeof(Infragistics.Win.CodedUITest.UIA.v14_1.TestControls.UltraUiaButton), provider.GetSpecializedClass(new WpfButton()));
            }
            finally
            {
                Playback.Cleanup();
                foreach (UITestExtensionPackage package in packages)
                    package.Dispose();
            }
        }
    }
}
