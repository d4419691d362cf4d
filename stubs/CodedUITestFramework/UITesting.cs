// Stand-in for the Coded UI Test host's playback API (Visual Studio's
// Microsoft.VisualStudio.TestTools.UITesting assembly: UITestControl, ControlType, Playback, the
// property provider and technology-manager proxy bases), not served on NuGet.
// Only the members the coded-UI extension package (part 057) calls are here; the host's own
// (core) property provider reads what a control's bound element and search properties carry,
// since no live UI Automation tree is behind it.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.VisualStudio.TestTools.UITest.Common;
using Microsoft.VisualStudio.TestTools.UITest.Extension;

namespace Microsoft.VisualStudio.TestTools.UITesting
{
    /// <summary>A kind of control; one instance per name (names compare without case).</summary>
    public class ControlType
    {
        private static readonly Dictionary<string, ControlType> types = new Dictionary<string, ControlType>(StringComparer.OrdinalIgnoreCase);

        public static readonly ControlType Button = GetControlType("Button");
        public static readonly ControlType Calendar = GetControlType("Calendar");
        public static readonly ControlType Cell = GetControlType("Cell");
        public static readonly ControlType CheckBox = GetControlType("CheckBox");
        public static readonly ControlType ComboBox = GetControlType("ComboBox");
        public static readonly ControlType Custom = GetControlType("Custom");
        public static readonly ControlType DatePicker = GetControlType("DatePicker");
        public static readonly ControlType Edit = GetControlType("Edit");
        public static readonly ControlType Expander = GetControlType("Expander");
        public static readonly ControlType Group = GetControlType("Group");
        public static readonly ControlType Hyperlink = GetControlType("Hyperlink");
        public static readonly ControlType Image = GetControlType("Image");
        public static readonly ControlType List = GetControlType("List");
        public static readonly ControlType ListItem = GetControlType("ListItem");
        public static readonly ControlType Menu = GetControlType("Menu");
        public static readonly ControlType MenuItem = GetControlType("MenuItem");
        public static readonly ControlType Pane = GetControlType("Pane");
        public static readonly ControlType ProgressBar = GetControlType("ProgressBar");
        public static readonly ControlType RadioButton = GetControlType("RadioButton");
        public static readonly ControlType Row = GetControlType("Row");
        public static readonly ControlType ScrollBar = GetControlType("ScrollBar");
        public static readonly ControlType Separator = GetControlType("Separator");
        public static readonly ControlType Slider = GetControlType("Slider");
        public static readonly ControlType StatusBar = GetControlType("StatusBar");
        public static readonly ControlType Table = GetControlType("Table");
        public static readonly ControlType TabList = GetControlType("TabList");
        public static readonly ControlType TabPage = GetControlType("TabPage");
        public static readonly ControlType Text = GetControlType("Text");
        public static readonly ControlType TitleBar = GetControlType("TitleBar");
        public static readonly ControlType ToolBar = GetControlType("ToolBar");
        public static readonly ControlType ToolTip = GetControlType("ToolTip");
        public static readonly ControlType Tree = GetControlType("Tree");
        public static readonly ControlType TreeItem = GetControlType("TreeItem");
        public static readonly ControlType Window = GetControlType("Window");

        private ControlType(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }

        /// <summary>The control type of that name, made on first use.</summary>
        public static ControlType GetControlType(string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            lock (types)
            {
                ControlType type;
                if (!types.TryGetValue(name, out type))
                    types[name] = type = new ControlType(name);
                return type;
            }
        }

        public override string ToString()
        {
            return this.Name;
        }
    }

    public static class SearchConfiguration
    {
        public const string AlwaysSearch = "AlwaysSearch";
        public const string ExpandWhileSearching = "ExpandWhileSearching";
        public const string VisibleOnly = "VisibleOnly";
        public const string NextSibling = "NextSibling";
        public const string DisambiguateChild = "DisambiguateChild";
    }

    /// <summary>A control's search properties (names compare without case); every change is announced.</summary>
    public class PropertyExpressionCollection
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> order = new List<string>();

        internal event EventHandler Changed;

        public int Count { get { return this.order.Count; } }

        public bool Contains(string propertyName)
        {
            return this.values.ContainsKey(propertyName);
        }

        public string this[string propertyName]
        {
            get
            {
                string value;
                return this.values.TryGetValue(propertyName, out value) ? value : null;
            }
            set
            {
                if (!this.values.ContainsKey(propertyName))
                    this.order.Add(propertyName);
                this.values[propertyName] = value;
                this.OnChanged();
            }
        }

        public void Add(string propertyName, string value)
        {
            this.values.Add(propertyName, value);
            this.order.Add(propertyName);
            this.OnChanged();
        }

        public bool Remove(string propertyName)
        {
            if (!this.values.Remove(propertyName))
                return false;
            this.order.RemoveAll(n => string.Equals(n, propertyName, StringComparison.OrdinalIgnoreCase));
            this.OnChanged();
            return true;
        }

        internal IEnumerable<KeyValuePair<string, string>> Items
        {
            get
            {
                foreach (string name in this.order)
                    yield return new KeyValuePair<string, string>(name, this.values[name]);
            }
        }

        private void OnChanged()
        {
            EventHandler changed = this.Changed;
            if (changed != null)
                changed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A control a test searches for by its search properties. Changing the search properties
    /// drops the element the control was bound to, unless the control was told to skip that once.
    /// </summary>
    public class UITestControl
    {
        private readonly UITestControl container;
        private readonly PropertyExpressionCollection searchProperties = new PropertyExpressionCollection();
        private string technologyName;
        private UITechnologyElement technologyElement;
        private bool doNotUnbindOnNextSearchPropertiesChangedEvent;

        public UITestControl()
            : this(null)
        {
        }

        public UITestControl(UITestControl parent)
        {
            this.container = parent;
            this.searchProperties.Changed += this.OnSearchPropertiesChanged;
        }

        public abstract class PropertyNames
        {
            public const string ClassName = "ClassName";
            public const string ControlType = "ControlType";
            public const string FriendlyName = "FriendlyName";
            public const string Instance = "Instance";
            public const string Name = "Name";
            public const string NativeElement = "NativeElement";
            public const string TechnologyName = "TechnologyName";
        }

        /// <summary>A control bound to an element the host found.</summary>
        public static UITestControl FromTechnologyElement(UITechnologyElement element)
        {
            UITestControl control = new UITestControl();
            control.technologyName = element.TechnologyName;
            if (element.ControlTypeName != null)
                control.SearchProperties.Add(PropertyNames.ControlType, element.ControlTypeName);
            control.technologyElement = element;
            return control;
        }

        public UITestControl Container { get { return this.container; } }

        public PropertyExpressionCollection SearchProperties { get { return this.searchProperties; } }

        public UITechnologyElement TechnologyElement { get { return this.technologyElement; } }

        public string TechnologyName
        {
            get { return this.technologyName; }
            set { this.technologyName = value; }
        }

        public ControlType ControlType
        {
            get
            {
                string name = this.searchProperties[PropertyNames.ControlType];
                if (name == null && this.technologyElement != null)
                    name = this.technologyElement.ControlTypeName;
                return name == null ? null : ControlType.GetControlType(name);
            }
        }

        /// <summary>Copies the search properties, technology and bound element of another control.</summary>
        public virtual void CopyFrom(UITestControl controlToCopy)
        {
            foreach (KeyValuePair<string, string> item in controlToCopy.searchProperties.Items)
                this.searchProperties[item.Key] = item.Value;
            this.technologyName = controlToCopy.technologyName;
            this.technologyElement = controlToCopy.technologyElement;
        }

        /// <summary>A property's value as the host's property provider reads it (needs Playback).</summary>
        public object GetProperty(string propertyName)
        {
            return ((UITestPropertyProvider)Playback.GetCorePropertyProvider(this)).GetPropertyValue(this, propertyName);
        }

        /// <summary>The property names a search may use, from the control class's PropertyNames.</summary>
        protected virtual Dictionary<string, bool> GetValidSearchProperties()
        {
            Dictionary<string, bool> valid = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
            foreach (string name in CorePropertyProvider.PropertyNamesOf(this.GetType()))
                valid[name] = true;
            return valid;
        }

        private void OnSearchPropertiesChanged(object sender, EventArgs e)
        {
            if (this.doNotUnbindOnNextSearchPropertiesChangedEvent)
            {
                this.doNotUnbindOnNextSearchPropertiesChangedEvent = false;
                return;
            }
            this.technologyElement = null;
        }
    }

    [Flags]
    public enum UITestPropertyAttributes
    {
        None = 0,
        Readable = 1,
        Writable = 2,
        Searchable = 4,
        DoNotGenerateProperties = 8,
        CommonToTechnology = 16,
    }

    public class UITestPropertyDescriptor
    {
        public UITestPropertyDescriptor(Type dataType, UITestPropertyAttributes attributes)
        {
            this.DataType = dataType;
            this.Attributes = attributes;
        }

        public Type DataType { get; private set; }
        public UITestPropertyAttributes Attributes { get; private set; }
    }

    /// <summary>Reads and writes the properties of the controls it supports; the host asks the one with the highest support level.</summary>
    public abstract class UITestPropertyProvider
    {
        /// <summary>The control the provider is working on (set by the host).</summary>
        internal UITestControl UIControl { get; set; }

        public abstract int GetControlSupportLevel(UITestControl uiTestControl);
        public abstract string[] GetPredefinedSearchProperties(Type specializedClassType);
        public abstract string GetPropertyForAction(UITestControl uiTestControl, UITestAction action);
        public abstract string[] GetPropertyForControlState(UITestControl uiTestControl, ControlStates uiState, out bool[] stateValues);
        public abstract ICollection<string> GetPropertyNames(UITestControl uiTestControl);
        public abstract Type GetPropertyNamesClassType(UITestControl uiTestControl);
        public abstract UITestPropertyDescriptor GetPropertyDescriptor(UITestControl uiTestControl, string propertyName);
        public abstract object GetPropertyValue(UITestControl uiTestControl, string propertyName);
        public abstract Type GetSpecializedClass(UITestControl uiTestControl);
        public abstract void SetPropertyValue(UITestControl uiTestControl, string propertyName, object propertyValue);
    }

    /// <summary>The host's own property provider: the properties a control class names, read from its bound element or search properties.</summary>
    internal class CorePropertyProvider : UITestPropertyProvider
    {
        internal static List<string> PropertyNamesOf(Type controlType)
        {
            List<string> names = new List<string>();
            for (Type t = controlType; t != null; t = t.BaseType)
            {
                Type namesType = t.GetNestedType("PropertyNames", BindingFlags.Public);
                if (namesType == null)
                    continue;
                foreach (FieldInfo field in namesType.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
                    if (field.IsLiteral && !names.Contains((string)field.GetValue(null)))
                        names.Add((string)field.GetValue(null));
            }
            return names;
        }

        public override int GetControlSupportLevel(UITestControl uiTestControl)
        {
            return (int)ControlSupport.DefaultSupport;
        }

        public override string[] GetPredefinedSearchProperties(Type specializedClassType)
        {
            return null;
        }

        public override string GetPropertyForAction(UITestControl uiTestControl, UITestAction action)
        {
            return null;
        }

        public override string[] GetPropertyForControlState(UITestControl uiTestControl, ControlStates uiState, out bool[] stateValues)
        {
            stateValues = null;
            return null;
        }

        public override ICollection<string> GetPropertyNames(UITestControl uiTestControl)
        {
            return PropertyNamesOf(uiTestControl.GetType());
        }

        public override Type GetPropertyNamesClassType(UITestControl uiTestControl)
        {
            for (Type t = uiTestControl.GetType(); t != null; t = t.BaseType)
            {
                Type namesType = t.GetNestedType("PropertyNames", BindingFlags.Public);
                if (namesType != null)
                    return namesType;
            }
            return null;
        }

        public override UITestPropertyDescriptor GetPropertyDescriptor(UITestControl uiTestControl, string propertyName)
        {
            foreach (string name in PropertyNamesOf(uiTestControl.GetType()))
                if (string.Equals(name, propertyName, StringComparison.OrdinalIgnoreCase))
                    return new UITestPropertyDescriptor(typeof(string), UITestPropertyAttributes.Readable | UITestPropertyAttributes.Searchable);
            return null;
        }

        public override object GetPropertyValue(UITestControl uiTestControl, string propertyName)
        {
            switch (propertyName)
            {
                case UITestControl.PropertyNames.ControlType:
                    return uiTestControl.ControlType;
                case UITestControl.PropertyNames.TechnologyName:
                    return uiTestControl.TechnologyName;
                case UITestControl.PropertyNames.NativeElement:
                    return uiTestControl.TechnologyElement == null ? null : uiTestControl.TechnologyElement.NativeElement;
            }
            if (uiTestControl.TechnologyElement != null)
                return uiTestControl.TechnologyElement.GetPropertyValue(propertyName);
            return uiTestControl.SearchProperties[propertyName];
        }

        public override Type GetSpecializedClass(UITestControl uiTestControl)
        {
            return uiTestControl.GetType();
        }

        public override void SetPropertyValue(UITestControl uiTestControl, string propertyName, object propertyValue)
        {
            // Setting a property always throws in this stub; Coded UI's property provider sets it
            // on the live control.
            throw new NotSupportedException("The stand-in host has no live control to set " + propertyName + " on.");
        }
    }

    /// <summary>Playback session: the host's core property provider is only available while it runs.</summary>
    public static class Playback
    {
        private static readonly CorePropertyProvider corePropertyProvider = new CorePropertyProvider();

        public static bool IsInitialized { get; private set; }

        public static void Initialize()
        {
            // This stub only sets a flag; Coded UI's Playback.Initialize also starts the playback
            // engine.
            IsInitialized = true;
        }

        public static void Cleanup()
        {
            IsInitialized = false;
        }

        public static object GetCorePropertyProvider(UITestControl uiTestControl)
        {
            if (!IsInitialized)
                throw new InvalidOperationException("Playback has not been initialized.");
            return corePropertyProvider;
        }
    }

    /// <summary>
    /// Base of an extension's technology manager that builds on a core one (e.g. "UIA"): it parses
    /// query ids as the core does and asks the core element's manager for parents.
    /// </summary>
    public abstract class UITechnologyManagerProxy : UITechnologyManager
    {
        private readonly string coreTechnologyName;
        private readonly string pluginTechnologyName;

        protected UITechnologyManagerProxy(string coreTechnologyName, string pluginTechnologyName)
        {
            this.coreTechnologyName = coreTechnologyName;
            this.pluginTechnologyName = pluginTechnologyName;
        }

        public string CoreTechnologyName { get { return this.coreTechnologyName; } }

        public override string TechnologyName { get { return this.pluginTechnologyName; } }

        public override int GetControlSupportLevel(IntPtr windowHandle)
        {
            return (int)ControlSupport.None;
        }

        /// <summary>
        /// Parses one element of a query id, "[Technology]Name='value' &amp;&amp; ..." (the technology
        /// prefix is optional), into an AndCondition of PropertyConditions (the cookie); returns the
        /// element's conditions as parsed. A value that is not a quoted string fails the parse.
        /// </summary>
        public override string ParseQueryId(string queryElement, out object parsedQueryIdCookie)
        {
            string text = queryElement.Trim().TrimStart(';');
            if (text.StartsWith("[", StringComparison.Ordinal))
                text = text.Substring(text.IndexOf(']') + 1);

            List<QueryCondition> conditions = new List<QueryCondition>();
            foreach (string part in text.Split(new string[] { "&&" }, StringSplitOptions.None))
            {
                string clause = part.Trim();
                if (clause.Length == 0)
                    continue;
                int equals = clause.IndexOf('=');
                if (equals <= 0)
                    throw new FormatException("Query id clause '" + clause + "' is not Name='value'.");
                string name = clause.Substring(0, equals).Trim();
                string value = clause.Substring(equals + 1).Trim();
                if (value.Length < 2 || value[0] != '\'' || value[value.Length - 1] != '\'')
                    throw new FormatException("The value of " + name + " in the query id is not a quoted string: " + value);
                conditions.Add(new PropertyCondition(name, value.Substring(1, value.Length - 2)));
            }

            AndCondition condition = new AndCondition(conditions.ToArray());
            parsedQueryIdCookie = condition;
            return condition.ToString();
        }

        public override IUITechnologyElement ConvertToExtensionElement(IUITechnologyElement coreElement)
        {
            return new UITechnologyElementProxy(this, coreElement);
        }

        public override IUITechnologyElement GetParent(IUITechnologyElement element)
        {
            UITechnologyElementProxy proxy = element as UITechnologyElementProxy;
            IUITechnologyElement core = proxy != null ? proxy.CoreElement : element;
            IUITechnologyElement parent = core.TechnologyManager.GetParent(core);
            return parent == null ? null : this.ConvertToExtensionElement(parent);
        }
    }

    /// <summary>An extension's element wrapping a core technology's element; everything is read from the core element.</summary>
    public class UITechnologyElementProxy : UITechnologyElement
    {
        private readonly UITechnologyManager technologyManager;
        private readonly IUITechnologyElement coreElement;

        public UITechnologyElementProxy(UITechnologyManager technologyManager, IUITechnologyElement coreElement)
        {
            this.technologyManager = technologyManager;
            this.coreElement = coreElement;
        }

        public IUITechnologyElement CoreElement { get { return this.coreElement; } }

        public override string Name { get { return this.coreElement.Name; } }
        public override string FriendlyName { get { return this.coreElement.FriendlyName; } }

        public override string Value
        {
            get { return this.coreElement.Value; }
            set { this.coreElement.Value = value; }
        }

        public override string ControlTypeName { get { return this.coreElement.ControlTypeName; } }
        public override string TechnologyName { get { return this.technologyManager.TechnologyName; } }
        public override object NativeElement { get { return this.coreElement.NativeElement; } }
        public override IQueryElement QueryId { get { return this.coreElement.QueryId; } }
        public override UITechnologyManager TechnologyManager { get { return this.technologyManager; } }

        public override object GetPropertyValue(string propertyName)
        {
            return this.coreElement.GetPropertyValue(propertyName);
        }
    }
}
