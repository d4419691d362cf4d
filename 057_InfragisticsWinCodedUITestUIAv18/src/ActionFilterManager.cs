using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.CodedUITest.UIA.v18_2.ActionFilters;
using Microsoft.VisualStudio.TestTools.UITest.Common;

namespace Infragistics.Win.CodedUITest.UIA.v18_2
{
    /// <summary>
    /// Holds one phase listener per action filter category and the add-in's managed filters,
    /// each registered with the listeners of the phases it asks for. The type also carries the
    /// licence the technology manager, property provider and test controls validate against.
    /// </summary>
    [UltraLicense("ActionFilterManager")]
    [LicenseProvider(typeof(UltraDesignTimeLicenseProvider))]
    internal class ActionFilterManager
    {
        /// <summary>
        /// Created on first use, and created again after DisposeInstance.
        /// </summary>
        private static ActionFilterManager instance;

        /// <summary>
        /// One listener per category, in this order; PhaseListeners returns them in the same order.
        /// </summary>
        private static readonly UITestActionFilterCategory[] Categories = new UITestActionFilterCategory[]
        {
            UITestActionFilterCategory.PostCritical,
            UITestActionFilterCategory.PreGeneral,
            UITestActionFilterCategory.PostGeneral,
            UITestActionFilterCategory.PreSimpleToCompoundActionConversion,
            UITestActionFilterCategory.PostSimpleToCompoundActionConversion,
            UITestActionFilterCategory.PreRedundantActionDeletion,
            UITestActionFilterCategory.PostRedundantActionDeletion,
        };

        private readonly ActionFilterPhaseListener[] listeners;

        private ActionFilterManager()
        {
            ManagedActionFilter[] filters = new ManagedActionFilter[]
            {
                new EmbeddableTextBoxActionFilter(),
                new ExplorerBarSplitterActionFilter(),
                new GenericSendKeysActionFilter(),
                new GridColumnHeaderActionFilter(),
            };

            this.listeners = new ActionFilterPhaseListener[Categories.Length];
            for (int i = 0; i < Categories.Length; i++)
            {
                ActionFilterPhaseListener listener = new ActionFilterPhaseListener(Categories[i]);
                foreach (ManagedActionFilter filter in filters)
                {
                    // A filter joins a listener only if it is enabled when the instance is built
                    // and its phase flags include that listener's phase. Enabling a filter later
                    // has no effect until the instance is rebuilt.
                    if (filter.Enabled && (filter.GetPhasesToFilter() & listener.Phase) != 0)
                    {
                        listener.AddManagedActionFilter(filter);
                    }
                }
                this.listeners[i] = listener;
            }
        }

        private static ActionFilterManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ActionFilterManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// One listener per category; those with no filter report themselves disabled.
        /// </summary>
        internal static UITestActionFilter[] PhaseListeners
        {
            get
            {
                ActionFilterPhaseListener[] listeners = Instance.listeners;
                // Returns a copy so callers cannot replace entries in the cached array.
                UITestActionFilter[] result = new UITestActionFilter[listeners.Length];
                listeners.CopyTo(result, 0);
                return result;
            }
        }

        internal static void DisposeInstance()
        {
            if (instance != null)
            {
                foreach (ActionFilterPhaseListener listener in instance.listeners)
                {
                    listener.Dispose();
                }
                // Cleared so the next access builds new listeners from the filters' current
                // Enabled flags.
                instance = null;
            }
        }

        /// <summary>
        /// Runs the filter registered for the element's identifier, then the generic filters, until
        /// one returns true (which stops the later filters).
        /// </summary>
        internal static bool Process(ActionFilterProcessRuleInfo processRuleInfo, ActionFilterPhaseListener listener)
        {
            // The filter registered for the element goes first; an empty or null identifier leaves
            // only the generic filters.
            if (!string.IsNullOrEmpty(processRuleInfo.ElementIdentifier))
            {
                ManagedActionFilter filter = listener.GetManagedActionFilter(processRuleInfo.ElementIdentifier);
                if (filter != null && Process(filter, processRuleInfo))
                {
                    return true;
                }
            }

            ManagedActionFilter[] genericFilters = listener.GenericListeners;
            if (genericFilters != null)
            {
                foreach (ManagedActionFilter filter in genericFilters)
                {
                    if (Process(filter, processRuleInfo))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static bool Process(ManagedActionFilter filter, ActionFilterProcessRuleInfo processRuleInfo)
        {
            // Checked again here because a registered filter can be disabled later. Returning
            // false lets the next filter run.
            if (!filter.Enabled)
            {
                return false;
            }

            TraceUtils.ActionFilterTracing.TraceOutputBeginProcessActionFilter(filter);
            TraceUtils.ActionFilterTracing.TraceOutputProcessRule(filter, processRuleInfo);
            bool processed = filter.ProcessRule(processRuleInfo);
            TraceUtils.ActionFilterTracing.TraceOutputEndProcessActionFilter(processed);
            return processed;
        }
    }
}
