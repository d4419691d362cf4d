using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UITesting;
using Microsoft.VisualStudio.TestTools.UITesting.WpfControls;
using System.ComponentModel;
using Microsoft.VisualStudio.TestTools.UITest.Extension;
using Microsoft.VisualStudio.TestTools.UITest.Common;

namespace Infragistics.Win.CodedUITest.UIA.v18_2.TestControls
{
    /// <summary>
    /// Wraps a text found through UI Automation so recorded actions and searches use this
    /// suite's custom properties; a licence is checked on construction.
    /// </summary>
    [Infragistics.Shared.UltraLicense("ActionFilterManager")]
    [LicenseProviderAttribute(typeof(UltraDesignTimeLicenseProvider))]
    public class UltraUiaText : WpfText, IInfragisticsTestControl
    {
        #region Constructors

        public UltraUiaText() : this(null, null)
        {
        }

        public UltraUiaText(UITestControl container) : this(container, null)
        {
        }

        /// <summary>
        /// When originalTestControl is given, its state is copied and the technology name is set by
        /// CopyFrom instead of here, so the early return does not skip that step.
        /// </summary>
        public UltraUiaText(UITestControl container, UITestControl originalTestControl)
            : base(container)
        {
            // A missing licence file is swallowed, so construction still succeeds and license
            // stays null.
            try
            {
                license = LicenseManager.Validate(typeof(ActionFilterManager),
                    this) as Infragistics.Shared.UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
            }

            if (originalTestControl != null)
            {
                this.CopyFrom(originalTestControl);
                return;
            }

            SupportedControls.SetTechnologyName(this);
        }

        #endregion //Constructors

        #region CopyFrom

        public override void CopyFrom(UITestControl controlToCopy)
        {
            base.CopyFrom(controlToCopy);

            // Note that CopyFrom properties don't get called in the constructor, so we need our own.
            SupportedControls.SetTechnologyName(this);
        }

        #endregion //CopyFrom

        #region GetValidSearchProperties

        /// <summary>
        /// Starts from the base search properties and lets the shared helper adjust them, so all
        /// wrapped controls search the same way.
        /// </summary>
        protected override Dictionary<string, bool> GetValidSearchProperties()
        {
            return Utilities.ModifyValidSearchProperties(base.GetValidSearchProperties());
        }

        #endregion //GetValidSearchProperties

        #region ElementInfo

        /// <summary>
        /// Rebuilt whenever the item status string reported for the control differs from the one it
        /// was built from, so custom properties never outlive a status change; otherwise the cached
        /// instance is reused.
        /// </summary>
        private ElementInfo ElementInfo
        {
            get
            {
                string currentItemStatus = Utilities.GetItemStatus(this);
                if (elementInfo == null || elementInfo.CustomProperties.AssignedString != currentItemStatus)
                {
                    elementInfo = new ElementInfo(currentItemStatus);
                }
                return elementInfo;
            }
        }

        #endregion //ElementInfo

        #region IsValid

        /// <summary>
        /// Returns true if the element corresponding to a test control
        /// is still valid, false otherwise.
        /// </summary>
        public virtual bool IsValid
        {
            get { return ElementInfo.IsValid; }
        }

        bool IInfragisticsTestControl.IsValid 
        { 
            get 
            { 
                return this.ElementInfo.IsValid; 
            } 
        }

        #endregion //IsValid

        #region Methods

        #region HasCustomSetProperty

        /// <summary>
        /// No property of this control can be set through the custom path, so SetPropertyValue is
        /// never needed and does nothing.
        /// </summary>
        bool IInfragisticsTestControl.HasCustomSetProperty(string propertyName)
        {
            return false;
        }

        #endregion //HasCustomSetProperty

        #region SetPropertyValue

        void IInfragisticsTestControl.SetPropertyValue(string propertyName, object value)
        {
        }

        #endregion //SetPropertyValue

        #region TryGetCustomPropertyValue

        bool IInfragisticsTestControl.TryGetCustomPropertyValue(string propertyName, bool verifyPropertyMap, out object propertyValue)
        {
            return this.ElementInfo.TryGetPropertyValue(propertyName, verifyPropertyMap, out propertyValue);
        }

        #endregion //TryGetCustomPropertyValue

        #region TryGetPropertyForAction

        /// <summary>
        /// No action or control state maps to a custom property here; callers must fall back to the
        /// standard handling when false is returned.
        /// </summary>
        bool IInfragisticsTestControl.TryGetPropertyForAction(UITestAction action, out string propertyName)
        {
            propertyName = null;
            return false;
        }

        #endregion //TryGetPropertyForAction

        #region TryGetPropertyForControlState

        bool IInfragisticsTestControl.TryGetPropertyForControlState(ControlStates uiState, out bool[] stateValues, out string[] propertyNames)
        {
            propertyNames = null;
            stateValues = null;
            return false;
        }

        #endregion //TryGetPropertyForControlState

        #endregion //Methods

        #region Member Variables
        private ElementInfo elementInfo;
        private Infragistics.Shared.UltraLicense license;

        #endregion //Member Variables
    }
}
