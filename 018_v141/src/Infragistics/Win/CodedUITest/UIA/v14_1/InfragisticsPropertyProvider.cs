using System;
using System.ComponentModel;
using Microsoft.VisualStudio.TestTools.UITesting;

namespace Infragistics.Win.CodedUITest.UIA.v14_1
{
    /// <summary>
    /// The v14.1 package's property provider: the main version's (part 057) reads the custom
    /// properties; the controls it claims and the test control classes it gives are this version's.
    /// </summary>
    class InfragisticsPropertyProvider : v18_2.InfragisticsPropertyProvider
    {
        private Exception licenseException;

        public InfragisticsPropertyProvider()
        {
            try
            {
                LicenseManager.Validate(typeof(v18_2.ActionFilterManager), this);
            }
            catch (System.IO.FileNotFoundException)
            {
            }
            catch (Exception ex)
            {
                this.licenseException = ex;
            }
        }

        public override int GetControlSupportLevel(UITestControl uiTestControl)
        {
            // Without a licence no control is claimed, as in the main version.
            if (this.licenseException != null)
            {
                return 0;
            }

            return SupportedControls.GetSupportLevel(uiTestControl);
        }

        public override Type GetSpecializedClass(UITestControl uiTestControl)
        {
            return SupportedControls.GetSpecializedType(uiTestControl);
        }
    }
}
