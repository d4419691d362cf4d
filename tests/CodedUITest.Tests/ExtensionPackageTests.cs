using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Infragistics.Win.CodedUITest.UIA.v18_2;
using Infragistics.Win.CodedUITest.UIA.v18_2.TestControls;
using Microsoft.VisualStudio.TestTools.UITest.Common;
using Microsoft.VisualStudio.TestTools.UITest.Common.UIMap;
using Microsoft.VisualStudio.TestTools.UITest.Extension;
using Microsoft.VisualStudio.TestTools.UITesting;
using Microsoft.VisualStudio.TestTools.UITesting.WpfControls;
using Xunit;

namespace CodedUITest.Tests
{
    /// <summary>
    /// The Coded UI Test host's part: it loads the extension package, asks it for its services and
    /// hands it recorded actions and saved tests (no live UI Automation runs under Mono).
    /// </summary>
    public class ExtensionPackageTests
    {
        /// <summary>An element of the host's core technology, as the recorder hands it over.</summary>
        private class RecordedElement : UITechnologyElement
        {
            /// <summary>
            /// An element of the core "UIA" technology. Its ItemStatus carries custom properties as
            /// ';'-separated "Key=Type:Value" pairs.
            /// </summary>
            private readonly QueryElement queryId = new QueryElement();
            private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
            private readonly string name;

            public RecordedElement(string name, string itemStatus = null)
            {
                this.name = name;
                this.properties["Name"] = name;
                this.properties["ItemStatus"] = itemStatus;
            }

            public override string Name { get { return this.name; } }
            public override string FriendlyName { get { return this.name; } }
            public override string Value { get; set; }
            public override string ControlTypeName { get { return "Edit"; } }
            public override string TechnologyName { get { return "UIA"; } }
            public override object NativeElement { get { return null; } }
            public override IQueryElement QueryId { get { return this.queryId; } }
            public override UITechnologyManager TechnologyManager { get { return null; } }

            public override object GetPropertyValue(string propertyName)
            {
                object value;
                // A property name the element lacks gives null instead of throwing.
                return this.properties.TryGetValue(propertyName, out value) ? value : null;
            }
        }

        [Fact]
        public void PackageServesItsProviderFiltersAndTechnologyManagerWithTheLicenceInForce()
        {
            InfragisticsUIAExtensionPackage package = new InfragisticsUIAExtensionPackage();
            try
            {
                UITestPropertyProvider provider = (UITestPropertyProvider)package.GetService(typeof(UITestPropertyProvider));
                // The package hands back the same provider instance on each request.
                Assert.Same(provider, package.GetService(typeof(UITestPropertyProvider)));
                UITechnologyManager manager = (UITechnologyManager)package.GetService(typeof(UITechnologyManager));
                Assert.Equal("Infragistics.UIA.v18.2", manager.TechnologyName);
                // A service the package doesn't offer comes back as null.
                Assert.Null(package.GetService(typeof(string)));

                // No licence of the Windows Forms suites is registered on this machine, so the
                // technology manager claims no window and the provider no control.
                Assert.Equal((int)ControlSupport.None, manager.GetControlSupportLevel(new IntPtr(0x1234)));
                WpfButton button = new WpfButton();
                button.TechnologyName = "Infragistics.UIA.v18.2";
                Assert.Equal(0, provider.GetControlSupportLevel(button));
                // Making a test control with no licence registered throws.
                Assert.Throws<LicenseException>(() => new UltraUiaButton());

                // One listener per category; only the categories the add-in's filters ask for are enabled.
                UITestActionFilter[] filters = (UITestActionFilter[])package.GetService(typeof(UITestActionFilter));
                // There are seven listeners and three are enabled, compared in the order the
                // package returns them.
                Assert.Equal(7, filters.Length);
                Assert.Equal(
                    new[] { UITestActionFilterCategory.PreGeneral, UITestActionFilterCategory.PostSimpleToCompoundActionConversion, UITestActionFilterCategory.PostRedundantActionDeletion },
                    filters.Where(f => f.Enabled).Select(f => f.Category).ToArray());
            }
            finally
            {
                package.Dispose();
            }
        }
    
        [Fact]
        public void SavingATestNamesWrappedWindowsByControlNameAndDropsTheCachedItemStatus()
        {
            // The grid's window is found by name and instance, and its editor's query id still has
            // a CachedItemStatus clause. The second window already has a ControlName.
            TopLevelElement form = Window("MSAA", new AndCondition(new PropertyCondition("Name", "Form1")));
            UIObject gridWindow = Window("MSAA", new AndCondition(
                new PropertyCondition("Name", "ultraGrid1"), new PropertyCondition("ClassName", "WindowsForms10.Window"), new PropertyCondition("Instance", "2")));
            UIObject editor = Child("Infragistics.UIA.v18.2", new AndCondition(
                new PropertyCondition("AutomationId", "ultraGrid1_EmbeddableTextBox"), new PropertyCondition("CachedItemStatus", "ObjectIdentifier=String:x")));
            UIObject namedWindow = Window("MSAA", new AndCondition(new PropertyCondition("Name", "tree"), new PropertyCondition("ControlName", "ultraTree1")));
            UIObject treeNode = Child("Infragistics.UIA.v18.2", new AndCondition(new PropertyCondition("AutomationId", "ultraTree1")));
            gridWindow.Descendants.Add(editor);
            namedWindow.Descendants.Add(treeNode);
            form.Descendants.Add(gridWindow);
            form.Descendants.Add(namedWindow);
            UITest test = new UITest();
            test.Maps.Add(new UIMap());
            test.Maps[0].TopLevelWindows.Add(form);

            InfragisticsUIAExtensionPackage package = new InfragisticsUIAExtensionPackage();
            // The file is only a target for Save and is deleted in finally.
            string file = Path.GetTempFileName();
            try
            {
                package.GetService(typeof(UITechnologyManager));
                // Save rewrites the conditions of the map's objects in place, so the asserts below
                // read those same objects.
                test.Save(file);
            }
            finally
            {
                package.Dispose();
                File.Delete(file);
            }

            // The grid's window is found by its control name (the editor's id less its suffix)
            // instead of its name and instance; a window that has a control name keeps its conditions.
            Assert.Equal("ClassName='WindowsForms10.Window' && ControlName='ultraGrid1'", gridWindow.Condition.ToString());
            // Only the CachedItemStatus clause goes; the AutomationId stays as recorded.
            Assert.Equal("AutomationId='ultraGrid1_EmbeddableTextBox'", editor.Condition.ToString());
            Assert.Equal("Name='tree' && ControlName='ultraTree1'", namedWindow.Condition.ToString());
            Assert.Equal("Name='Form1'", form.Condition.ToString());
        }

        [Fact]
        public void ParsingAQueryIdLeavesOutTheCachedItemStatusClause()
        {
            InfragisticsUIATechnologyManager manager = new InfragisticsUIATechnologyManager();

            object cookie;
            // The cookie holds the parsed condition, without the CachedItemStatus=null clause and
            // with the rest in its order.
            manager.ParseQueryId("ControlType='Edit' && CachedItemStatus=null && AutomationId='ultraGrid1'", out cookie);

            Assert.Equal("ControlType='Edit' && AutomationId='ultraGrid1'", cookie.ToString());
        }

        [Fact]
        public void PropertyProviderReadsTheCustomPropertiesAnElementCarriesInItsItemStatus()
        {
            InfragisticsUIAExtensionPackage package = new InfragisticsUIAExtensionPackage();
            // Playback is set up before any UITestControl is made and cleaned up first in finally.
            Playback.Initialize();
            try
            {
                UITestPropertyProvider provider = (UITestPropertyProvider)package.GetService(typeof(UITestPropertyProvider));
                UITestControl row = UITestControl.FromTechnologyElement(
                    new RecordedElement("Row 1", "ObjectIdentifier=String:Infragistics.Win.UltraWinGrid.UltraGridRow;IsRootStub=Boolean:False;ListIndex=Int32:4"));
                // "Busy" holds no Key=Type:Value pair, so this control carries no custom
                // properties.
                UITestControl textBox = UITestControl.FromTechnologyElement(new RecordedElement("textBox1", "Busy"));

                Assert.Equal(4, provider.GetPropertyValue(row, "ListIndex"));
                // Properties the item status lacks, and controls of other suites, are read by the host's provider.
                Assert.Equal("Row 1", provider.GetPropertyValue(row, "Name"));
                Assert.Null(provider.GetPropertyValue(textBox, "ListIndex"));
            }
            finally
            {
                Playback.Cleanup();
                package.Dispose();
            }
        }

        [Fact]
        public void ActionFiltersLeaveTheTypingOfOtherTechnologiesAsRecorded()
        {
            InfragisticsUIAExtensionPackage package = new InfragisticsUIAExtensionPackage();
            try
            {
                UITestActionFilter listener = ((UITestActionFilter[])package.GetService(typeof(UITestActionFilter)))
                    .Single(f => f.Category == UITestActionFilterCategory.PostSimpleToCompoundActionConversion);
                RecordedElement element = new RecordedElement("textBox1");
                UITestActionStack actions = new UITestActionStack();
                // Both typings are on the same element of the core "UIA" technology, not the
                // package's own.
                actions.Push(new SendKeysAction { UIElement = element, ValueAsString = "ab" });
                actions.Push(new SendKeysAction { UIElement = element, ValueAsString = "c{NumPad5}" });

                // False with both actions still on the stack, the later one on top, means the rule
                // merged nothing. An empty stack also gives false.
                Assert.False(listener.ProcessRule(actions));
                Assert.Equal(2, actions.Count);
                Assert.Equal("c{NumPad5}", ((SendKeysAction)actions.Peek()).ValueAsString);
                Assert.False(listener.ProcessRule(new UITestActionStack()));
            }
            finally
            {
                package.Dispose();
            }
        }

        /// <summary>
        /// Every window here has the control type Window, and every child the control type Edit.
        /// </summary>
        private static TopLevelElement Window(string technology, QueryCondition condition)
        {
            return new TopLevelElement { TechnologyName = technology, ControlType = "Window", Condition = condition };
        }

        private static UIObject Child(string technology, QueryCondition condition)
        {
            return new UIObject { TechnologyName = technology, ControlType = "Edit", Condition = condition };
        }
    }
}
