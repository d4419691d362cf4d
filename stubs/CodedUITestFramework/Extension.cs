// Stand-in for the Coded UI Test host's extension API (Visual Studio's
// Microsoft.VisualStudio.TestTools.UITest.Extension assembly), which is not served on NuGet.
// Only the members the coded-UI extension packages (parts 057 and 018) call are here.
using System;

namespace Microsoft.VisualStudio.TestTools.UITest.Extension
{
    /// <summary>Names an extension package of an assembly; the host makes each package its extension assemblies name.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class UITestExtensionPackageAttribute : Attribute
    {
        public UITestExtensionPackageAttribute(string packageName, Type packageType)
        {
            this.PackageName = packageName;
            this.PackageType = packageType;
        }

        public string PackageName { get; private set; }
        public Type PackageType { get; private set; }
    }

    /// <summary>The entry point the host loads from an extension assembly and asks for its services.</summary>
    public abstract class UITestExtensionPackage : IDisposable
    {
        public abstract object GetService(Type serviceType);
        public abstract void Dispose();
        public abstract string PackageDescription { get; }
        public abstract string PackageName { get; }
        public abstract string PackageVendor { get; }
        public abstract Version PackageVersion { get; }
        public abstract Version VSVersion { get; }
    }

    /// <summary>How well a technology manager supports a window; the host picks the highest.</summary>
    public enum ControlSupport
    {
        Unknown = -1,
        None = 0,
        DefaultSupport = 1,
        ControlSpecificSupport = 100,
        BlockedControlMedium = 200,
    }

    [Flags]
    public enum ControlStates
    {
        None = 0,
        Normal = 0x1,
        Checked = 0x2,
        Indeterminate = 0x4,
        Expanded = 0x8,
        Collapsed = 0x10,
        Selected = 0x20,
        Focused = 0x40,
    }

    /// <summary>Locates a technology's elements and parses their recorded query ids.</summary>
    public abstract class UITechnologyManager
    {
        public abstract string TechnologyName { get; }
        public abstract int GetControlSupportLevel(IntPtr windowHandle);
        public abstract string ParseQueryId(string queryElement, out object parsedQueryIdCookie);
        public abstract IUITechnologyElement ConvertToExtensionElement(IUITechnologyElement coreElement);
        public abstract IUITechnologyElement GetParent(IUITechnologyElement element);
    }

    /// <summary>How an element is found again: the conditions on it and, optionally, the ancestor to search under.</summary>
    public interface IQueryElement
    {
        IUITechnologyElement Ancestor { get; set; }
        Microsoft.VisualStudio.TestTools.UITest.Common.QueryCondition Condition { get; set; }
    }

    /// <summary>The host's plain query element.</summary>
    public class QueryElement : IQueryElement
    {
        public IUITechnologyElement Ancestor { get; set; }
        public Microsoft.VisualStudio.TestTools.UITest.Common.QueryCondition Condition { get; set; }
    }

    /// <summary>One element of the UI as a technology manager sees it.</summary>
    public interface IUITechnologyElement
    {
        string Name { get; }
        string FriendlyName { get; }
        string Value { get; set; }
        string ControlTypeName { get; }
        string TechnologyName { get; }
        object NativeElement { get; }
        IQueryElement QueryId { get; }
        UITechnologyManager TechnologyManager { get; }
        object GetPropertyValue(string propertyName);
    }

    public abstract class UITechnologyElement : IUITechnologyElement
    {
        public abstract string Name { get; }
        public abstract string FriendlyName { get; }
        public abstract string Value { get; set; }
        public abstract string ControlTypeName { get; }
        public abstract string TechnologyName { get; }
        public abstract object NativeElement { get; }
        public abstract IQueryElement QueryId { get; }
        public abstract UITechnologyManager TechnologyManager { get; }
        public abstract object GetPropertyValue(string propertyName);
    }
}
