using Infragistics.Win.CodedUITest.UIA.v18_2;

namespace Infragistics.Win.CodedUITest.UIA.v14_1.TestControls
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Security.Permissions;
    using Microsoft.VisualStudio.TestTools.UITest.Common;
    using Microsoft.VisualStudio.TestTools.UITest.Extension;
    using Microsoft.VisualStudio.TestTools.UITesting;
    using Microsoft.VisualStudio.TestTools.UITesting.WpfControls;

    /// <summary>
    /// Wraps a WpfButton so the plug-in can read ElementInfo-based custom properties. Setters and
    /// action or state mapping are not supported at this level.
    /// </summary>
    [Infragistics.Shared.UltraLicenseAttribute("ActionFilterManager")]
    [LicenseProvider(typeof(UltraDesignTimeLicenseProvider))]
    /// <summary>
    /// Extends UIControls.UI<ControlType> (WpfButton) to map properties of UltraUiaButton to WpfButton
    /// Properties may be accessed directly such as uiControl.UIAutomationIdProperty.
    /// </summary>  
    public class UltraUiaButton : WpfButton, IInfragisticsTestControl
    {
        #region Member Variables

        private ElementInfo        elementInfo;
        private Infragistics.Shared.UltraLicense   license;

        #endregion // Member Variables

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public UltraUiaButton() : this( null, null )
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public UltraUiaButton(UITestControl container) :
            this( container, null )
        {
        }

        /// <summary>
        /// Constructor to wrap any UITestControl
        /// </summary>
        /// <param name="container">optional container</param>
        /// <param name="originalTestControl">existing UITestControl to copy</param>
        public UltraUiaButton(UITestControl container, UITestControl originalTestControl) : 
            base(container)
        {
            // If something goes wrong while validating the license, this should
            // leave the null reference to the license instead of erroring out.
            try
            {
                // Only FileNotFoundException is ignored, leaving license null. Other exceptions
                // from validation still propagate out of the constructor.
                license = LicenseManager.Validate( typeof( ActionFilterManager ), this ) as Infragistics.Shared.UltraLicense;
            }
            // Catch and ignore FileNotFoundException.
            catch ( System.IO.FileNotFoundException )
            {
            }

            // With an original control its search data is copied in. Without one, only the
            // technology name is set.
            if (originalTestControl != null)
            {
                // This is the key to functioning
                CopyFrom(originalTestControl);
            }
            else
            {
                // Make certain framework is set correctly.
                SupportedControls.SetTechnologyName(this);
            }
        }

        #endregion // Constructors

        /// <summary>
        /// Set this UITestControl's properties from controlToCopy's properties
        /// </summary>
        /// <param name="controlToCopy">UITestControl to copy</param>
        public override void CopyFrom(UITestControl controlToCopy)
        {
            // The technology name is set after the base copy so the copied name does not remain.
            base.CopyFrom(controlToCopy);
            SupportedControls.SetTechnologyName(this);
        }

        /// <summary>
        /// Override so subordinate objects don't see the Owner property, which is already applied for this object.
        /// </summary>
        protected override Dictionary<string, bool> GetValidSearchProperties()
        {
            return Utilities.ModifyValidSearchProperties(base.GetValidSearchProperties());
        }

        /// <summary>
        /// Refresh the ElementInfo cache if necessary while returning it for internal use
        /// </summary>
        private ElementInfo ElementInfo
        {
            get
            {
                // Don't create a new ElementInfo each time if it doesn't have to change
                string itemStatus = Infragistics.Win.CodedUITest.UIA.v14_1.Utilities.GetItemStatus(this);
                // ElementInfo is rebuilt only when the item status string changes. Otherwise the
                // parsed instance is reused.
                if (elementInfo == null || elementInfo.CustomProperties.AssignedString != itemStatus)
                {
                    elementInfo = new ElementInfo(itemStatus);
                }
                return this.elementInfo;
            }
        }

        #region IUltraControl Members

        /// <summary>
        /// Determines whether this is a valid Infragistics control.
        /// </summary>
        public virtual bool IsValid
        {
            get
            {
                return this.ElementInfo.IsValid;
            }
        }

        #endregion // IInfragisticsControl Members

        #region IInfragisticsTestControl Members

        /// <summary>
        /// Same result as the public IsValid, but not affected by overrides of it.
        /// </summary>
        bool IInfragisticsTestControl.IsValid
        {
            get
            {
                return this.ElementInfo.IsValid;
            }
        }

        /// <summary>
        /// No custom setters exist, so SetPropertyValue below ignores every call.
        /// </summary>
        bool IInfragisticsTestControl.HasCustomSetProperty( string propertyName )
        {
            return false;
        }

        void IInfragisticsTestControl.SetPropertyValue( string propertyName, object value )
        {
            return;
        }

        bool IInfragisticsTestControl.TryGetCustomPropertyValue( string propertyName, bool verifyPropertyMap, out object propertyValue )
        {
            // Reads from the current item status, refreshed through the ElementInfo property.
            return this.ElementInfo.TryGetPropertyValue( propertyName, verifyPropertyMap, out propertyValue );
        }

        bool IInfragisticsTestControl.TryGetPropertyForAction( UITestAction action, out string propertyName )
        {
            // Not supported at this level
            propertyName = null;
            return false;
        }


        /// <summary>
        /// Both arrays are null on return, so callers must check the result first.
        /// </summary>
        bool IInfragisticsTestControl.TryGetPropertyForControlState( ControlStates uiState, out bool[] stateValues, out string[] propertyNames )
        {
            // Not supported at this level
            propertyNames = null;
            stateValues = null;
            return false;
        }

        #endregion // IInfragisticsTestControl Members
    }
}
