using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Win.Misc.CommonControls;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Class that contains various utility methods.
    /// </summary>
    internal class Utilities
    {
        #region Fields

        /// <summary>
        /// Indicates that calls to set the cursor position failed.
        /// </summary>
        private static bool failedToSetCursorPosition;

        /// <summary>
        /// ThreadStatic keeps a separate cached answer for each thread; null means not yet tested
        /// on this thread.
        /// </summary>
        [System.ThreadStatic()]
        private static bool? canAssert;

        #endregion //Fields

        #region Constructor

        private Utilities() { }

        #endregion //Constructor

        #region Utility Methods

        #region ValidateLicense

        /// <summary>
        /// Utility method used to validate the license for the specified type.
        /// </summary>
        /// <param name="type">Control to be validated.</param>
        /// <param name="instance">Instance of the control being licensed.</param>
        internal static UltraLicense ValidateLicense(Type type, object instance)
        {
            try
            {
                // A missing license file returns null instead of throwing; other license
                // exceptions still propagate.
                return LicenseManager.Validate(type, instance) as UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
                // License missing - Simply disable use of component
                return null;
            }		
        }

        #endregion //ValidateLicense

        #region VerifyIsValidEnum

        /// <summary>
        /// Verifies that the specified value is a defined member of the specified enum.
        /// </summary>
        /// <param name="enumType">Type of enum being verified</param>
        /// <param name="value">Value being tested</param>
        public static void VerifyIsValidEnum(Type enumType, int value)
        {
            // Throws InvalidEnumArgumentException for any value that is not a named member,
            // including combined flag values.
            if (false == Enum.IsDefined(enumType, value))
                throw new InvalidEnumArgumentException("value", value, enumType);                        
        }

        #endregion //VerifyIsValidEnum	

        #region IsDataChange
        /// <summary>
        /// Utility method to determine if the PropChangeInfo indicates a font change.
        /// </summary>
        /// <param name="propChangeInfo">Event args</param>
        public static bool IsFontDataChange( PropChangeInfo propChangeInfo )
        {
            // handle the simple version
            if (propChangeInfo == null)
                return false;

            if (propChangeInfo.PropId is FontDataPropIds)
                return true;

            // For appearance sources, the check follows the Trigger chain, so a font change nested
            // in an appearance change is found.
            if (propChangeInfo.Source is Infragistics.Win.AppearanceBase && propChangeInfo.Trigger != null)
                return IsFontDataChange( propChangeInfo.Trigger );

            if ( propChangeInfo.PropId is AppearancePropIds )
            {
                AppearancePropIds prop = (AppearancePropIds)propChangeInfo.PropId;
                return prop == AppearancePropIds.FontData ||
                    (int)prop == 1001;
            }                
                
            return false;
        }
        #endregion //IsDataChange

        #region ShouldSetAppearanceProperty
        internal static bool ShouldSetAppearanceProperty(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags appearanceProperty)
        {
            // An appearance property that is already set is never overwritten, even if it was
            // requested.
            if (appearance.HasPropertyBeenSet(appearanceProperty))
                return false;

            return ((requestedProps & appearanceProperty) == appearanceProperty);
        }
        #endregion ShouldSetAppearanceProperty

        #region Normalize

        /// <summary>
        /// A rectangle with negative size is flipped so width and height become positive. Example:
        /// X=10, Width=-4 gives Right=6, so left = min(10, 7) = 7 and width = 4.
        /// </summary>
        internal static Rectangle Normalize(Rectangle rectangle)
        {
            // If the rectangle has a positive size, we'll assume that it's been normalized
            if (rectangle.Width >= 0 && rectangle.Height >= 0)
                return rectangle;

            // Normalize the top-left point so it has the smaller x- and y- coordinates
            int left = Math.Min(rectangle.Left, rectangle.Right + 1);
            int top  = Math.Min(rectangle.Top, rectangle.Bottom + 1);

            return new Rectangle(left, top, Math.Abs(rectangle.Width), Math.Abs(rectangle.Height));
        }
        #endregion Normalize

        #region IsClipboardUsagePossible

        internal static bool IsClipboardUsagePossible
        {
            get
            {
                // The clipboard needs a single-threaded apartment; on MTA threads this is false.
                return ApartmentState.STA ==
                    Thread.CurrentThread.GetApartmentState();
            }
        }
        #endregion // IsClipboardUsagePossible

        #region ResetCursorPosition

        internal static void ResetCursorPosition()
        {
            // Sets the cursor to where it already is.
            Utilities.SetCursorPosition(Cursor.Position);
        }
        #endregion // ResetCursorPosition	

        #region Round

        /// <summary>
        /// Rounds a value; uses Banker's rounding
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static double Round(double value)
        {
            return Utilities.Round( value, true );
        }

        /// <summary>
        /// Rounds a value to a whole number.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="useBankersRounding"></param>
        /// <returns></returns>
        internal static double Round(double value, bool useBankersRounding)
        {
            return Utilities.Round( value, 0, useBankersRounding );
        }

        /// <summary>
        /// Rounds a value; uses Banker's rounding
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decimalPlaces"></param>
        /// <returns></returns>
        internal static double Round(double value, int decimalPlaces)
        {
            return Utilities.Round( value, decimalPlaces, true );
        }

        /// <summary>
        /// Rounds a number to the specified number of decimal places.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decimalPlaces"></param>
        /// <param name="useBankersRounding">If true, uses the built in rounding method.
        /// If false, midpoint values are rounded away from zero.
        /// </param>
        /// <returns></returns>
        internal static double Round(double value, int decimalPlaces, bool useBankersRounding)
        {
            // Math.Round uses banker's rounding by default, so 2.5 gives 2.
            if ( useBankersRounding )
                return Math.Round( value, decimalPlaces );

            // Note: the built in rounding function uses Banker's rounding,
            // so this form of rounding is needed to provide functionality.
            double floatingPointRoundingCompensator = Math.Pow(10.0, decimalPlaces);
            // Shifts the value, adds half away from zero, then truncates toward zero. Example:
            // 2.345 with 2 places gives 234.5 + 0.5 = 235, so the result is 2.35; -2.5 with 0
            // places gives -3.
            double newValue = value * floatingPointRoundingCompensator + (value < 0 ? -.5 : .5);
            newValue = newValue >= 0.0 ? Math.Floor(newValue) : Math.Ceiling(newValue);
            newValue /= floatingPointRoundingCompensator;
            return newValue;
        }
        #endregion // Round	

        #region SetCursorPosition

        /// <summary>
        /// Utility method for setting the position of the cursor.
        /// </summary>
        /// <param name="screenPosition">The position to move the cursor to in global coordinates.</param>
        /// <returns>Indicates that the cursor position was successfully moved.</returns>
        internal static bool SetCursorPosition(Point screenPosition)
        {
            // If a previous attempt to set the position has failed
            // dont keep trying, just return false;
            if (Utilities.failedToSetCursorPosition)
                return false;

            try
            {
                Cursor.Position = screenPosition;
            }
            catch (SecurityException)
            {
                try
                {
                    // If a security exception is thrown due to lack of permissions, call on
                    // the native method.
                    CommonControls.NativeWindowMethods.SetCursorPosApi(screenPosition);
                }
                catch (SecurityException)
                {
                    Utilities.failedToSetCursorPosition = true;
                }
            }

            // Returns true even when this call's native fallback fails; only later calls report
            // the failure.
            return true;
        }
        #endregion //SetCursorPosition

        #region FocusControl

        /// <summary>
        /// Try to focus a control using Focus() wrapped in a try-catch.  If fails, set the focus via native methods.
        /// </summary>
        /// <param name="control">The control to focus.</param>
        /// <returns>Indicates that the attempt to focus the control succeeded. </returns>
        internal static bool FocusControl(Control control)
        {
            try
            {
                // A SecurityException from Focus falls back to the native SetFocus call, and only
                // when the control can take focus.
                return control.Focus();
            }
            catch (System.Security.SecurityException)
            {
                try
                {
                    if (control.CanFocus)
                        CommonControls.NativeWindowMethods.SetFocusApi(control.Handle);
                }
                catch (System.Security.SecurityException)
                {
                }
            }
            // Success is read back from Focused instead of trusting either call.
            return control.Focused;
        }
        #endregion //FocusControl

        #region GetParent
        internal static Control GetParent(Control control)
        {
            if (control == null)
                return null;

            try
            {
                UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);

                // Assert is attempted only where this thread has found it allowed; otherwise
                // Parent is read without it.
                if ( Utilities.CanAssert )
                    perm.Assert();
                
                return control.Parent;
            }
            catch (SecurityException) { }

            return null;
        }
        #endregion //GetParent

        #region GetWeakReferenceTarget

        internal static object GetWeakReferenceTarget(System.WeakReference weakRef)
        {
            try
            {
                // Checks IsAlive first, but Target is read again, so a collected object can still
                // give null here.
                if (null == weakRef || !weakRef.IsAlive)
                    return null;

                return weakRef.Target;
            }
            catch (InvalidOperationException)
            {
            }

            return null;
        }
        #endregion // GetWeakReferenceTarget

        #region CanAssert

        // The result is cached per thread, which prevents cross-thread exceptions
        // that the calling code is not allowed to catch.

        /// <summary>
        /// Determines if the currently AppDomain is allowed to call the <see cref="PermissionSet.Assert()"/> method.
        /// </summary>
        public static bool CanAssert
        {
            get
            {
                if (canAssert == null)
                {
                    try
                    {
                        UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
                        // The Assert only probes whether asserting is permitted; its answer is
                        // cached so the probe runs at most once per thread.
                        perm.Assert();              // SECURITY: Assert() is being called, but no action has been taken with privileged rights.
                        canAssert = true;
                    }
                    catch (SecurityException)
                    {
                        canAssert = false;
                    }
                    catch (InvalidOperationException)
                    {
                        // Since there is no way to check the permissions before calling Assert, we cannot assert everytime. 
                        // Catching the exception is the shortest, not very expensive way to handle this scenario.
                        canAssert = false;
                    }
                }

                return canAssert.Value;
            }
        }

        #endregion // CanAssert

        #endregion //Utility Methods
    } //Utilities

}
