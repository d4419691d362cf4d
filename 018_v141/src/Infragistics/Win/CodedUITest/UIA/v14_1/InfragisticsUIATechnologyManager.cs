using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.VisualStudio.TestTools.UITest.Extension;
using Microsoft.VisualStudio.TestTools.UITesting;
using Infragistics.Win.CodedUITest.UIA.v18_2;
using Infragistics.Win.UIAutomation;
using Infragistics.Shared;
using System.ComponentModel;

namespace Infragistics.Win.CodedUITest.UIA.v14_1
{
    [UltraLicense("InfragisticsUIATechnologyManager")]
    [LicenseProvider(typeof(UltraDesignTimeLicenseProvider))]
    [ComVisible(true)]
    public class InfragisticsUIATechnologyManager : UITechnologyManagerProxy
    {
        UltraLicense license;
        Exception licenseException; 

        public InfragisticsUIATechnologyManager()
            : base(SharedConstants.UIACoreTechnologyName, SharedConstants.InfragisticsTechnologyName)
        {            
            // Validation failure must not throw out of the constructor, because the manager is
            // created in any case and reports None support later.
            try
            {
                // Make sure developer has license to use this functionality.
                // This will also make sure the developer has the correct version of the product.
                this.license = LicenseManager.Validate(typeof(ActionFilterManager), this) as UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
                // Leave license null if the license file is not available on Continous Integration machines 
                // or for demos where the user has not yet received the license file.
            }
             catch (Exception e)
            {
                // This is a bit unusual, but all exceptions from mananged code are being converted
                // when passing up to the native code.  The exception could just be thrown again here
                // and then back in control support level to return ControlSupport.None.  However, it is
                // useful to see the license exception text when licensing issues are encountered.
                // By saving off the exception here, checking for it in GetControlSupportLevel and not having
                // any other functionality in this class, we can provide the licensing exception to the developer
                // and additionally the GetControlSupportLevel will return None so we don't polute the
                // uia tree with our custom controls.
                 this.licenseException = e;
            }
        }

        // 
        // convert the encoded expression into the right format for the CUIT record/play layer
        //
        public override IUITechnologyElement ConvertToExtensionElement(IUITechnologyElement coreElement)
        {
            return new InfragisticsUIATechnologyElement(this, coreElement);
        }

        /// <summary>
        /// Caches the first support level returned for each window handle for the life of this
        /// manager.
        /// </summary>
        Dictionary<IntPtr, int> handleDictionary = new Dictionary<IntPtr, int>();

        // 
        // Return the control support level for the provided window handle.
        //
        public override int GetControlSupportLevel(IntPtr WindowHandle)
        {
            int returnLevel = 0;

            // Return the cached support level for a handle already seen
            if (handleDictionary.TryGetValue(WindowHandle, out returnLevel))
            {
                return returnLevel;
            }
            else
            {
                ControlSupport supportLevel = ControlSupport.None;

                Trace.Write(String.Format("InfragisticsTechnologyManager (build {0}) GetControlSupportLevel(handle = {1}) ", CustomProperties.Version, WindowHandle));

                try
                {
                    // A saved license exception forces ControlSupport.None, so this technology
                    // does not claim any windows.
                    if ((licenseException == null) && Utilities.IsValidInfragisticsWindowHandle(WindowHandle))
                    {
                        supportLevel = ControlSupport.ControlSpecificSupport;
                    }
                }
                catch
                {
                    // One below None, so a failed handle check is reported lower than None.
                    supportLevel = ControlSupport.None - 1;
                }

                Trace.WriteLine(String.Format("SupportLevel={0}", supportLevel.ToString()));
                Trace.Flush();

                returnLevel = (int)supportLevel;

                // we only want the initial support level given per process.
                handleDictionary.Add(WindowHandle, returnLevel);

                return returnLevel;
            }
        }

        public override string ParseQueryId(string queryElement, out object parsedQueryIdCookie)
        {
            // Query ids are "&&"-joined clauses; the cached item status clause is removed before
            // parsing because its value does not stay the same.
            var queryItems = new List<string>(queryElement.Split(new String[] { "&&" }, StringSplitOptions.None));

            for (int i = 0; i < queryItems.Count; i++)
            {
                if (queryItems[i].Contains(SharedConstants.ItemStatus))
                {
                    // Only the first matching clause is removed, and the loop stops there so
                    // removal does not shift the index mid-loop.
                    queryItems.RemoveAt(i);
                    break;
                }
            }

            string modifiedQueryElement = String.Join("&&", queryItems.ToArray());

            return base.ParseQueryId(modifiedQueryElement, out parsedQueryIdCookie);
        }

        public override IUITechnologyElement GetParent(IUITechnologyElement element)
        {
            // A query id that already holds an ancestor is used as the parent instead of walking
            // the live tree.
            if (element != null && element.QueryId.Ancestor != null)
            {
                return element.QueryId.Ancestor;
            }

            return base.GetParent(element);
        }
    }
}
