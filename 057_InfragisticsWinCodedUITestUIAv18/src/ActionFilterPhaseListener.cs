/*
 * Registers with the coded UI recorder as a unary action filter for one category and forwards each
 * non-empty action stack to ActionFilterManager.Process, tagged with the matching
 * ActionFilterPhase. Filters are registered through AddManagedActionFilter. Those with an
 * identifier are kept one per identifier for lookup by GetManagedActionFilter, and those without
 * go into a shared generic list exposed by GenericListeners. Enabled follows HasFilter, so the
 * listener reports itself disabled until a filter is added, and again after all are removed or
 * Dispose clears them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.VisualStudio.TestTools.UITest.Common;

namespace Infragistics.Win.CodedUITest.UIA.v18_2
{    
    class ActionFilterPhaseListener : UITestActionFilter, IDisposable
    {
        /// <summary>
        /// The recorder category this instance was created for; the phase field is derived from it
        /// once in the constructor and never changes afterward.
        /// </summary>
        UITestActionFilterCategory category;
        ActionFilterPhase phase;
        /// <summary>
        /// Filters keyed by their ExpectedIdentifier, created lazily on the first keyed
        /// registration, so null means no keyed filter was ever added.
        /// </summary>
        Dictionary<string, ManagedActionFilter> managedActionFilters;
        /// <summary>
        /// Filters whose ExpectedIdentifier is null or empty, kept in registration order and also
        /// created lazily.
        /// </summary>
        List<ManagedActionFilter> genericActionFilter;

        internal ActionFilterPhaseListener(UITestActionFilterCategory category)
        {
            this.category = category;
            this.phase = ActionFilterPhaseListener.CategoryToPhase(category);
        }

        public override bool ApplyTimeout
        {
            get
            {
                //Return TRUE so that we can get the iterative element if the matching element for timeout.
                return true;
            }
        }

        public override UITestActionFilterCategory Category
        {
            get
            {
                return this.category;
            }
        }

        public override bool Enabled
        {
            get
            {
                // Tying Enabled to HasFilter means the recorder skips this filter while both
                // collections are missing or empty.
                return this.HasFilter;
            }
        }

        public override UITestActionFilterType FilterType
        {
            get
            {
                return UITestActionFilterType.Unary;
            }
        }

        public override string Group
        {
            get
            {
                return "Infragistics";
            }
        }


        public override string Name
        {
            get
            {
                return "Infragistics ActionFilter - " + this.category.ToString();
            }
        }

        public override bool ProcessRule(IUITestActionStack actionStack)
        {
            bool result = false;
            // An empty stack returns false without reaching the manager; the check is needed
            // because ActionFilterProcessRuleInfo peeks the top action.
            if (actionStack.Count > 0)
            {
                // Captures the top action's element and, when it is an
                // InfragisticsUIATechnologyElement, its identifier and root flag for the manager
                // to use.
                ActionFilterProcessRuleInfo info = new ActionFilterProcessRuleInfo(phase, actionStack);
                result = ActionFilterManager.Process(info, this);
            }
            
            return result;
        }

        internal bool HasFilter
        {
            get
            {
                return (this.managedActionFilters != null && this.managedActionFilters.Count > 0) || (this.genericActionFilter != null && this.genericActionFilter.Count > 0);
            }
        }

        internal ManagedActionFilter[] GenericListeners
        {
            get
            {
                if (this.genericActionFilter != null)
                {
                    // Returns a snapshot array, so callers can iterate while filters are added or
                    // removed. It is null only if no generic filter was ever added, and an empty
                    // array once all were removed.
                    return this.genericActionFilter.ToArray();
                }
                return null;
            }
        }

        internal ActionFilterPhase Phase
        {
            get
            {
                return this.phase;
            }
        }

        internal void AddManagedActionFilter(ManagedActionFilter filter)
        {
            string identifier = filter.ExpectedIdentifier;

            if (String.IsNullOrEmpty(identifier))
            {
                if (this.genericActionFilter == null)
                {
                    this.genericActionFilter = new List<ManagedActionFilter>();
                }
                this.genericActionFilter.Add(filter);
            }
            else
            {
                if (this.managedActionFilters == null)
                {
                    this.managedActionFilters = new Dictionary<string, ManagedActionFilter>();
                }
                // Dictionary.Add throws ArgumentException if a filter is already registered under
                // the same identifier, so each identifier holds exactly one filter.
                this.managedActionFilters.Add(identifier, filter);
            }
        }

        internal void RemoveManagedActionFilter(ManagedActionFilter filter)
        {
            if (string.IsNullOrEmpty(filter.ExpectedIdentifier))
            {
                // List.Remove compares with Equals and removes only the first match.
                if (this.genericActionFilter != null && this.genericActionFilter.Contains(filter))
                {
                    this.genericActionFilter.Remove(filter);
                }
            }
            else
            {
                ManagedActionFilter temp = null;

                if (this.managedActionFilters != null && this.managedActionFilters.TryGetValue(filter.ExpectedIdentifier, out temp))
                {
                    // make sure we're removing the specific filter we were made aware of.
                    if (Object.ReferenceEquals(filter, temp))
                    {
                        // A different filter under the same key stays in place. For example, if
                        // filter A is removed and B is added with A's identifier, removing A again
                        // leaves B registered.
                        this.managedActionFilters.Remove(filter.ExpectedIdentifier);
                    }
                }
            }
        }

        private static ActionFilterPhase CategoryToPhase(UITestActionFilterCategory phase)
        {
            switch (phase)
            {
                case UITestActionFilterCategory.PostCritical:
                    return ActionFilterPhase.PostCritical;
                case UITestActionFilterCategory.PreGeneral:
                    return ActionFilterPhase.PreGeneral;
                case UITestActionFilterCategory.PostGeneral:
                    return ActionFilterPhase.PostGeneral;
                case UITestActionFilterCategory.PreSimpleToCompoundActionConversion:
                    return ActionFilterPhase.PreSimpleToCompoundActionConversion;
                case UITestActionFilterCategory.PostSimpleToCompoundActionConversion:
                    return ActionFilterPhase.PostSimpleToCompoundActionConversion;
                case UITestActionFilterCategory.PreRedundantActionDeletion:
                    return ActionFilterPhase.PreRedundantActionDeletion;
                case UITestActionFilterCategory.PostRedundantActionDeletion:
                    return ActionFilterPhase.PostRedundantActionDeletion;
                // Any category not listed asserts in debug builds and falls back to
                // PostSimpleToCompoundActionConversion, so release builds keep running in that
                // phase.
                default:
                    Debug.Assert(false, "Unknown phase");
                    return ActionFilterPhase.PostSimpleToCompoundActionConversion;
            }
        }

        public void Dispose()
        {
            if (null != this.managedActionFilters)
            {
                // Clearing leaves both collections allocated but empty, so HasFilter and Enabled
                // turn false and the listener can still accept new filters afterward.
                this.managedActionFilters.Clear();
           }

            if (null != this.genericActionFilter)
            {
                this.genericActionFilter.Clear();
            }
        }


        internal ManagedActionFilter GetManagedActionFilter(string elementIdentifier)
        {
            if (this.managedActionFilters != null)
            {
                ManagedActionFilter filter;
                // Only keyed filters are found here; generic filters are never returned and an
                // unknown identifier gives null. TryGetValue throws on a null key, whereas
                // ActionFilterProcessRuleInfo supplies an empty string for non-Infragistics
                // elements.
                if (this.managedActionFilters.TryGetValue(elementIdentifier, out filter))
                {
                    return filter;
                }
            }

            return null;
        }
    }
}
