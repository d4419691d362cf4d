// Stand-in for the Coded UI Test host's recording model (Visual Studio's
// Microsoft.VisualStudio.TestTools.UITest.Common assembly: recorded actions, the action stack the
// action filters rewrite, the saved test and its search conditions), not served on NuGet.
// Only the members the coded-UI extension package (part 057) calls are here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UITest.Common.UIMap;
using Microsoft.VisualStudio.TestTools.UITest.Extension;

namespace Microsoft.VisualStudio.TestTools.UITest.Common
{
    /// <summary>One recorded action on an element.</summary>
    public abstract class UITestAction
    {
        public UITechnologyElement UIElement { get; set; }
        public string AdditionalInfo { get; set; }
        public string ActionName { get { return this.GetType().Name.Replace("Action", string.Empty); } }
    }

    /// <summary>Typed text, recorded as one string of keys.</summary>
    public class SendKeysAction : UITestAction
    {
        public string ValueAsString { get; set; }
    }

    /// <summary>A value set on a control, bound to a test parameter.</summary>
    public class SetValueAction : UITestAction
    {
        public string ValueAsString { get; set; }
        public string ParameterName { get; set; }
        public bool IsParameterBound { get; set; }
    }

    public enum KeyActionType
    {
        Down,
        Up,
        Press,
    }

    /// <summary>One raw key going down or up, before the host joins keys into SendKeysActions.</summary>
    public class KeyboardAction : UITestAction
    {
        public Keys Key { get; set; }
        public KeyActionType ActionType { get; set; }
        public Microsoft.VisualStudio.TestTools.UITest.Input.ModifierKeys ModifierKeys { get; set; }
    }

    /// <summary>The recorded actions, newest on top; Peek(0) is the top, Peek(1) the one before.</summary>
    public interface IUITestActionStack
    {
        int Count { get; }
        UITestAction Peek();
        UITestAction Peek(int index);
        UITestAction Pop();
        void Push(UITestAction action);
    }

    /// <summary>The host's action stack.</summary>
    public class UITestActionStack : IUITestActionStack
    {
        private readonly List<UITestAction> actions = new List<UITestAction>();

        public int Count { get { return this.actions.Count; } }

        public UITestAction Peek() { return this.Peek(0); }

        public UITestAction Peek(int index)
        {
            if (index < 0 || index >= this.actions.Count)
                throw new InvalidOperationException("The action stack holds no action at " + index + ".");
            return this.actions[this.actions.Count - 1 - index];
        }

        public UITestAction Pop()
        {
            UITestAction top = this.Peek(0);
            this.actions.RemoveAt(this.actions.Count - 1);
            return top;
        }

        public void Push(UITestAction action) { this.actions.Add(action); }
    }

    /// <summary>The stages of the host's action processing, in the order it runs them.</summary>
    public enum UITestActionFilterCategory
    {
        PostCritical,
        PreGeneral,
        PostGeneral,
        PreSimpleToCompoundActionConversion,
        PostSimpleToCompoundActionConversion,
        PreRedundantActionDeletion,
        PostRedundantActionDeletion,
    }

    public enum UITestActionFilterType
    {
        Unary,
        Binary,
    }

    /// <summary>A rule the host runs on the action stack in its category's stage while recording.</summary>
    public abstract class UITestActionFilter
    {
        public abstract bool ApplyTimeout { get; }
        public abstract UITestActionFilterCategory Category { get; }
        public abstract bool Enabled { get; }
        public abstract UITestActionFilterType FilterType { get; }
        public abstract string Group { get; }
        public abstract string Name { get; }

        /// <summary>Runs the rule; true stops the later filters of the stage.</summary>
        public abstract bool ProcessRule(IUITestActionStack actionStack);
    }

    /// <summary>A search condition of a saved UI object.</summary>
    public abstract class QueryCondition
    {
        /// <summary>The conditions this one joins (null for a single property condition).</summary>
        public virtual QueryCondition[] ConditionsWrapper
        {
            get { return null; }
            set { throw new NotSupportedException(this.GetType().Name + " joins no conditions."); }
        }
    }

    /// <summary>All of its conditions must hold.</summary>
    public class AndCondition : QueryCondition
    {
        private QueryCondition[] conditions;

        public AndCondition(params QueryCondition[] conditions)
        {
            this.conditions = conditions;
        }

        public override QueryCondition[] ConditionsWrapper
        {
            get { return this.conditions; }
            set { this.conditions = value; }
        }

        public override string ToString()
        {
            return string.Join(" && ", Array.ConvertAll(this.conditions ?? new QueryCondition[0], c => c.ToString()));
        }
    }

    /// <summary>One property must have the given value.</summary>
    public class PropertyCondition : QueryCondition
    {
        public PropertyCondition(string propertyName, string value)
        {
            this.PropertyName = propertyName;
            this.ValueWrapper = value;
        }

        public string PropertyName { get; set; }
        public string ValueWrapper { get; set; }

        public override string ToString()
        {
            return this.PropertyName + "='" + this.ValueWrapper + "'";
        }
    }

    public class UITestEventArgs : EventArgs
    {
        public UITestEventArgs(UITest uiTest)
        {
            this.UITest = uiTest;
        }

        public UITest UITest { get; private set; }
    }

    /// <summary>A recorded test: its UI maps. Saving raises <see cref="Saving"/> first, so extensions can tidy the maps.</summary>
    public class UITest
    {
        private readonly Collection<UIMap.UIMap> maps = new Collection<UIMap.UIMap>();

        public static event EventHandler<UITestEventArgs> Saving;

        public Collection<UIMap.UIMap> Maps { get { return this.maps; } }

        /// <summary>Raises Saving, then writes each saved UI object with its technology, type and conditions.</summary>
        public void Save(string fileName)
        {
            EventHandler<UITestEventArgs> saving = Saving;
            if (saving != null)
                saving(this, new UITestEventArgs(this));

            using (StreamWriter writer = new StreamWriter(fileName))
            {
                foreach (UIMap.UIMap map in this.maps)
                    foreach (TopLevelElement window in map.TopLevelWindows)
                        Write(writer, window, 0);
            }
        }

        private static void Write(TextWriter writer, UIObject uiObject, int depth)
        {
            writer.WriteLine("{0}[{1}] {2}: {3}", new string(' ', depth * 2), uiObject.TechnologyName, uiObject.ControlType, uiObject.Condition);
            foreach (UIObject child in uiObject.Descendants)
                Write(writer, child, depth + 1);
        }
    }
}

namespace Microsoft.VisualStudio.TestTools.UITest.Common.UIMap
{
    /// <summary>The saved tree of UI objects of a test.</summary>
    public class UIMap
    {
        private readonly Collection<TopLevelElement> topLevelWindows = new Collection<TopLevelElement>();

        public Collection<TopLevelElement> TopLevelWindows { get { return this.topLevelWindows; } }
    }

    /// <summary>A saved UI object: how to find it again and its children.</summary>
    public class UIObject
    {
        private readonly Collection<UIObject> descendants = new Collection<UIObject>();

        public string TechnologyName { get; set; }
        public string ControlType { get; set; }
        public QueryCondition Condition { get; set; }
        public string[] SearchConfigurations { get; set; }
        public Collection<UIObject> Descendants { get { return this.descendants; } }
    }

    public class TopLevelElement : UIObject
    {
    }
}
