/*
 * Writes indented diagnostic lines to a named TraceSource, whose listeners come from the
 * application's configuration. Indent and Unindent change one shared static level, and each line
 * written is prefixed with that many tabs, cached until the level changes. The action-filter
 * helpers bracket a filter run with Begin and End, which must be called in pairs so the indent
 * returns to where it started. Object dumps go through PropertyInfo, which captures each
 * property's value and orders the properties by declaring type and then by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Permissions;
using Microsoft.VisualStudio.TestTools.UITest.Common;
using Microsoft.VisualStudio.TestTools.UITesting;

namespace Infragistics.Win.CodedUITest.UIA.v18_2
{
    internal class TraceUtils
    {
        /// <summary>
        /// Begin raises the indent and End lowers it, so every line traced between the two calls
        /// appears nested under the BEGIN line.
        /// </summary>
        internal class ActionFilterTracing
        {
            internal static void TraceOutputBeginProcessActionFilter(ManagedActionFilter actionFilter)
            {
                Writeline("BEGIN PROCESSING ACTIONFILTER");
                Indent();
            }

            /// <summary>
            /// Prints the rule's top element and phase, then each action on the stack by index from
            /// Peek(0) upward, with that action's properties one level deeper.
            /// </summary>
            internal static void TraceOutputProcessRule(ManagedActionFilter actionFilter, ActionFilterProcessRuleInfo processRuleInfo)
            {
                Writeline("PROCESSRULE");
                Writeline("Identifier: \t" + actionFilter.ExpectedIdentifier);
                Writeline("Name: \t\t" + processRuleInfo.TopElement.Name);
                Writeline("FriendlyName: \t" + processRuleInfo.TopElement.FriendlyName);
                Writeline("Value: \t\t" + processRuleInfo.TopElement.Value);
                Writeline("Phase: \t\t" + processRuleInfo.Phase);
                Indent();

                IUITestActionStack actions = processRuleInfo.Actions;

                Writeline("Action Count: " + actions.Count);
                for (int i = 0; i < actions.Count; i++)
                {
                    UITestAction action = actions.Peek(i);

                    Writeline("ACTION #" + i.ToString() + ": " + action.ActionName);
                    Indent();

                    TraceUtils.TraceOutputAllObjectProperties(action);

                    Unindent();
                }

                Unindent();
            }

            internal static void TraceOutputEndProcessActionFilter(bool processed)
            {
                Unindent();
                Writeline("END PROCESSING ACTIONFILTER");
                Flush();
            }
        }

        /// <summary>
        /// Shared by every caller with no locking; Unindent clamps it at zero.
        /// </summary>
        static int indentLevel = 0;
        /// <summary>
        /// SourceLevels.All lets information-level messages pass the source's own filter; where
        /// they end up depends on the listeners configured for this source name.
        /// </summary>
        static TraceSource traceSource = new TraceSource("InfragisticsCodedUITestBuilder", SourceLevels.All);

        internal static void Indent()
        {
            indentLevel++;
            currentIndentTabsDirty = true;
        }

        internal static void Unindent()
        {
            indentLevel--;
            indentLevel = Math.Max(indentLevel, 0);
            currentIndentTabsDirty = true;
        }

        /// <summary>
        /// Tabs are put in front of the message, so with indentLevel 2 the text "X" is written as
        /// two tabs followed by "X".
        /// </summary>
        internal static void Writeline(string message)
        {
            traceSource.TraceInformation(CurrentIndentTabs + message);
        }

        /// <summary>
        /// The tabs go in front of the format string, so they do not move the placeholders that
        /// args fills.
        /// </summary>
        internal static void Writeline(string message, params object[] args)
        {
            traceSource.TraceInformation(CurrentIndentTabs + message, args);
        }

        internal static void Flush()
        {
            traceSource.Flush();
        }

        /// <summary>
        /// Prints the object's properties grouped under the name of the type that declares them,
        /// with each group one level deeper than its header. A SecurityException ends the dump
        /// silently.
        /// </summary>
        internal static void TraceOutputAllObjectProperties(object o)
        {
            try
            {
                PropertyDescriptorCollection ps = TypeDescriptor.GetProperties(o);

                List<PropertyInfo> propertyInfos = new List<PropertyInfo>(ps.Count);
                foreach (PropertyDescriptor prop in ps)
                {
                    string name = prop.Name;

                    try
                    {
                        object value = prop.GetValue(o);
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                    }

                    // PropertyInfo reads the value again itself and stores the exception message
                    // in its place if the getter throws.
                    propertyInfos.Add(new PropertyInfo(prop, o));
                }

                // After sorting, properties of the same declaring type sit next to each other, so
                // the loop below writes one header per type.
                propertyInfos.Sort(PropertyInfo.PropertyInfoComparison);
                Type currentType = null;
                foreach (PropertyInfo property in propertyInfos)
                {
                    // Reaching a new declaring type closes the previous group's indent before the
                    // new header is written.
                    if (property.PropertyComponentType != currentType)
                    {
                        if (currentType != null)
                        {
                            Unindent();
                        }

                        currentType = property.PropertyComponentType;
                        Writeline(currentType.Name);
                        Indent();
                    }

                    Writeline(property.ToString());
                }

                // Closes the indent opened for the last group.
                Unindent();
            }
            catch (System.Security.SecurityException)
            {
            }
        }

        private static string currentIndentTabs = string.Empty;
        private static bool currentIndentTabsDirty = false;

        /// <summary>
        /// Rebuilds the tab string only after Indent or Unindent has marked it dirty, then reuses
        /// it for every line until the level changes again.
        /// </summary>
        private static string CurrentIndentTabs
        {
            get
            {
                if (currentIndentTabsDirty)
                {
                    if (indentLevel == 0)
                    {
                        currentIndentTabs = string.Empty;
                    }
                    else
                    {
                        currentIndentTabs = new string('\t', indentLevel);
                    }

                    currentIndentTabsDirty = false;
                }

                return currentIndentTabs;
            }
        }
    }

    /// <summary>
    /// A snapshot of one property: the value is read once at construction, so later changes to the
    /// object are not reflected.
    /// </summary>
    struct PropertyInfo
    {
        private string propertyName;
        private object propertyValue;
        private Type propertyComponentType;
        private Type componentType;

        internal PropertyInfo(PropertyDescriptor prop, object component)
        {
            this.componentType = component.GetType();
            this.propertyName = prop.Name;
            this.propertyComponentType = prop.ComponentType;
            try
            {
                this.propertyValue = prop.GetValue(component);
            }
            catch (Exception ex)
            {
                // A throwing getter is recorded as its exception message, so the dump shows the
                // error text as the value.
                this.propertyValue = ex.Message;
            }
        }

        public string PropertyName
        {
            get
            {
                return this.propertyName;
            }
        }

        public object PropertyValue
        {
            get
            {
                return this.propertyValue;
            }
        }

        public Type PropertyComponentType
        {
            get
            {
                return this.propertyComponentType;
            }
        }

        public Type ComponentType
        {
            get
            {
                return this.componentType;
            }
        }

        public override string ToString()
        {
            return this.propertyName + ": " + this.propertyValue;
        }

        /// <summary>
        /// Orders properties first by how many base-type steps separate the object's runtime type
        /// from the property's declaring type, then by a culture-sensitive comparison of names.
        /// Example: for class C deriving from B, C's own properties (depth 0) come before B's
        /// (depth 1), and each group is sorted by name.
        /// </summary>
        public static int PropertyInfoComparison(PropertyInfo x, PropertyInfo y)
        {
            int retVal;

            int xBaseTypeDepth = GetComponentTypeValue(x);
            int yBaseTypeDepth = GetComponentTypeValue(y);
            retVal = xBaseTypeDepth.CompareTo(yBaseTypeDepth);

            if (retVal != 0)
            {
                return retVal;
            }

            retVal = x.propertyName.CompareTo(y.propertyName);
            return retVal;
        }

        /// <summary>
        /// Walks BaseType from the runtime type up to the declaring type and counts the steps; the
        /// loop stops only if the declaring type is in that chain.
        /// </summary>
        private static int GetComponentTypeValue(PropertyInfo propertyInfo)
        {
            int bases = 0;
            Type t = propertyInfo.componentType;
            while (t != propertyInfo.PropertyComponentType)
            {
                t = t.BaseType;
                bases++;
            }

            return bases;
        }
    }
}
