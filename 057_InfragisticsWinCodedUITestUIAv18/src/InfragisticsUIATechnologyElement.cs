using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Automation;
using Microsoft.VisualStudio.TestTools.UITest.Extension;
using Microsoft.VisualStudio.TestTools.UITesting;
using Microsoft.VisualStudio.TestTools.UITesting.WpfControls;

namespace Infragistics.Win.CodedUITest.UIA.v18_2
{
    /// <summary>
    /// Derives from UITechnologyElementProxy in order to expose custom properties assigned by our wrappers directly to CUIT code
    /// </summary>
    [ComVisible(true)]
    public class InfragisticsUIATechnologyElement : UITechnologyElementProxy
    {
        private IQueryElement queryElement;
        private ElementInfo elementInfo;
        private ElementInfo elementInfoFromQueryId;

        public InfragisticsUIATechnologyElement(UITechnologyManagerProxy technologyManager, IUITechnologyElement coreElement)
            : base(technologyManager, coreElement)
        {
        }

        public override object GetPropertyValue(string propertyName)
        {
            // ObjectIdentifier and CachedItemStatus are answered from live item status, whereas
            // the internal ObjectIdentifier property reads the status cached in the query id.
            if (propertyName == "ObjectIdentifier")
            {
                return this.ElementInfo.ObjectIdentifier;
            }
            else if (propertyName == "CachedItemStatus")
            {
                return this.ElementInfo.CustomProperties.AssignedString;
            }
            else if (this.ElementInfo.CustomProperties.ContainsKey(propertyName))
            {
                return this.ElementInfo.CustomProperties[propertyName];
            }
            
            return base.GetPropertyValue(propertyName);
        }

        /// <summary>
        /// Returns an IQueryElement that defines how this element should be located. If it is a valid element,
        /// the elementIdentifier custom property will be used as part of the query id used for lookups.  Otherwise
        /// the item status and ApplyAdditionalSearchCriteria will be called to provide additional query id parameters.
        /// </summary>
        public override IQueryElement QueryId
        {
            get
            {
                // Built once and cached; later changes in item status don't rebuild the query id.
                if (this.queryElement == null)
                {
                    this.queryElement = base.QueryId;

                    List<string> searchProperties = new List<string>();
                    if (this.ElementInfo.IsValid)
                    {
                        // if this is a valid Infragistics element, we can use the custom Infragistics properties as 
                        // part of the query ID, which will help us uniquely identify elements within the application.
                        searchProperties.Add(WpfControl.PropertyNames.AutomationId);
                        searchProperties.Add("CachedItemStatus");

                        // set the ancestor to be the top level window.  Previously this would explode into a tree with
                        // the app object down to the top window and then allow everything under that window.  Given
                        // that for a live application we will obtain a new owning form everytime, I didn't think this was
                        // the best way to do it
                        //
                        this.queryElement.Ancestor = this.TechnologyManager.GetParent(this);
                    }

                    if (searchProperties.Count > 0)
                    {
                        // we want to use the parameterized overload to ensure that we always look up elements by the 
                        // properties above.  overriding one of the core properties can lead to rendering a given element untestable.
                        //
                        Utilities.UpdateQueryId(this, queryElement, searchProperties.ToArray());
                    }
                }

                return this.queryElement;
            }
        }

        internal ElementInfo ElementInfo
        {
            get
            {
                string itemStatus = Utilities.GetItemStatus(this.NativeElement as AutomationElement);
                // Re-parsed only when the status string changes, so repeated property reads on an
                // unchanged control reuse the same parse.
                if (this.elementInfo == null || this.elementInfo.CustomProperties.AssignedString != itemStatus)
                {
                    this.elementInfo = new ElementInfo(itemStatus);
                }

                return this.elementInfo;
            }
        }

        internal ElementInfo ElementInfoFromQueryId
        {
            get
            {
                // Reads the status recorded in the query id rather than from the live element, so
                // identifier and root flags match what was recorded.
                string itemStatus = Utilities.GetCachedItemStatus(this);
                if (this.elementInfoFromQueryId == null || this.elementInfoFromQueryId.CustomProperties.AssignedString != itemStatus)
                {
                    this.elementInfoFromQueryId = new ElementInfo(itemStatus);
                }

                return this.elementInfoFromQueryId;
            }
        }

        internal bool IsRoot
        {
            get
            {
                return this.ElementInfoFromQueryId.IsRootStub;
            }
        }

        internal string ObjectIdentifier
        {
            get
            {
                return this.ElementInfoFromQueryId.ObjectIdentifier;
            }
        }
    }
}
