using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// <see cref="TouchUtilities"/> is a container for helper methods for working with touch capable elements.
	/// </summary>
	public class TouchUtilities
	{
        #region Constants

        /// <summary>
        /// Converts DPI into pixels per millimetre.
        /// </summary>
        private const float mmPerInch = 25.4F;

        #endregion //Constants

        #region Public Methods

        #region GetTouchElementSize

        /// <summary>
        /// Obsolete. This overload is obsolete and does not account for Dpi Scaling on multiple monitors. Use the overload that takes in a control.
        /// Gets the size in pixels of a typical touch-capable element in Wide mode and Normal height on the primary display.
        /// </summary>
        /// <returns>The size in pixels of a typical touch-capable element</returns>
        [Obsolete("This overload is obsolete and does not account for Dpi Scaling on multiple monitors. Use the overload that takes in a control.")]
        public static Size GetTouchElementSize()
        {
            var elementSize = TouchElementSizes.Optimal;
            // A null control means the primary monitor's DPI.
            return GetTouchElementSize((Control)null, elementSize, elementSize);
        }

	    /// <summary>
	    /// Obsolete. This overload is obsolete and does not account for Dpi Scaling on multiple monitors. Use the overload that takes in a control.
        /// Gets the size in pixels of a typical touch-capable element in Wide mode and the indicated height on the primary display.
	    /// </summary>
	    /// <param name="touchElementSize">Size enumeration</param>
        /// <returns>The size in pixels of a typical touch-capable element</returns>
        [Obsolete("This overload is obsolete and does not account for Dpi Scaling on multiple monitors. Use the overload that takes in a control.")]
        public static Size GetTouchElementSize(TouchElementSizes touchElementSize)
	    {
	        return GetTouchElementSize((Control)null, touchElementSize, touchElementSize);
	    }

        /// <summary>
        /// Obsolete. This overload is obsolete and does not account for Dpi Scaling on multiple monitors. Use the overload that takes in a control.
        /// Gets the size in pixels of a typical touch-capable element in the indicated width and height on the primary display.
        /// </summary>
        /// <returns>The size in pixels of a typical touch-capable element</returns>
        /// <param name="touchElementWidth">Size enumeration for the calculated width</param>
        /// <param name="touchElementHeight">Size enumeration for the calculated height</param>
        [Obsolete("This overload is obsolete and does not account for Dpi Scaling on multiple monitors. Use the overload that takes in a control.")]
        public static Size GetTouchElementSize(TouchElementSizes touchElementWidth, TouchElementSizes touchElementHeight)
        {
            // Uses the separate X and Y DPI of the primary screen, where the newer overloads use a
            // single DPI for both axes.
            return GetTouchElementSize(DrawUtility.ScreenDpi.Width, DrawUtility.ScreenDpi.Height, touchElementWidth, touchElementHeight);
        }

        /// <summary>
        /// Gets the size in pixels of a typical touch-capable element in indicated size.
        /// </summary>
        /// <param name="control">Control to lookup the proper DPI. A null value indicates the primary monitor.</param>
        /// <param name="touchElementSize">Size enumeration</param>
        /// <returns>The size in pixels of a typical touch-capable element</returns>
        public static Size GetTouchElementSize(Control control, TouchElementSizes touchElementSize = TouchElementSizes.Optimal)
        {
            return GetTouchElementSize(control, touchElementSize, touchElementSize);
        }

        /// <summary>
        /// Gets the size in pixels of a typical touch-capable element in indicated size.
        /// </summary>
        /// <param name="screen">Screen to lookup the proper DPI. A null value indicates the primary monitor.</param>
        /// <param name="touchElementSize">Size enumeration</param>
        /// <returns>The size in pixels of a typical touch-capable element</returns>
        public static Size GetTouchElementSize(Screen screen, TouchElementSizes touchElementSize = TouchElementSizes.Optimal)
        {
            return GetTouchElementSize(screen, touchElementSize, touchElementSize);
        }

        /// <summary>
        /// Gets the size in pixels of a typical touch-capable element in the indicated width and height.
        /// </summary>
        /// <param name="control">Control to lookup the proper DPI. A null value indicates the primary monitor.</param>
	    /// <param name="touchElementWidth">Size enumeration for the calculated width</param>
	    /// <param name="touchElementHeight">Size enumeration for the calculated height</param>
        /// <returns>The size in pixels of a typical touch-capable element</returns>
        public static Size GetTouchElementSize(Control control, TouchElementSizes touchElementWidth, TouchElementSizes touchElementHeight)
	    {
	        int dpi = DpiUtilities.GetControlDpi(control);
	        return GetTouchElementSize(dpi, dpi, touchElementWidth, touchElementHeight);
	    }

        /// <summary>
        /// Gets the size in pixels of a typical touch-capable element in the indicated width and height.
        /// </summary>
        /// <param name="screen">Screen to lookup the proper DPI. A null value indicates the primary monitor.</param>
        /// <param name="touchElementWidth">Size enumeration for the calculated width</param>
        /// <param name="touchElementHeight">Size enumeration for the calculated height</param>
        /// <returns>The size in pixels of a typical touch-capable element</returns>
        public static Size GetTouchElementSize(Screen screen, TouchElementSizes touchElementWidth, TouchElementSizes touchElementHeight)
        {
            int dpi = DpiUtilities.GetScreenDpi(screen);
            return GetTouchElementSize(dpi, dpi, touchElementWidth, touchElementHeight);
        }

        /// <summary>
        /// Gets the size in pixels of a typical touch-capable element in the indicated width and height.
        /// </summary>
        /// <param name="dpiX">Screen X dpi to compute the size. Typical value is 96.</param>
        /// <param name="dpiY">Screen Y dpi to compute the size. Typical value is 96.</param>
        /// <param name="touchElementWidth">Size enumeration for the calculated width</param>
        /// <param name="touchElementHeight">Size enumeration for the calculated height</param>
        /// <returns>The size in pixels of a typical touch-capable element</returns>
        public static Size GetTouchElementSize(float dpiX, float dpiY, TouchElementSizes touchElementWidth, TouchElementSizes touchElementHeight)
	    {
	        // Pixels = DPI / 25.4 × millimetres, rounded up. For example, at 96 DPI and Optimal (9
	        // mm): 96 / 25.4 × 9 ≈ 34.02, so 35 pixels; Minimum (5 mm) gives 18.9, so 19 pixels.
	        var screenDpiMmX = dpiX / mmPerInch;
	        var screenDpiMmY = dpiY / mmPerInch;

	        var widthMm = GetTouchElementExtentInMillimeters(touchElementWidth);
	        var heightMm = GetTouchElementExtentInMillimeters(touchElementHeight);

	        screenDpiMmX *= widthMm;
	        screenDpiMmY *= heightMm;

	        var touchElementSizeInPixels = new SizeF(screenDpiMmX, screenDpiMmY);

	        // Rounding up keeps the target from ever being smaller than the physical size.
	        var ceilingTouchElementSizeInPixels = Size.Ceiling(touchElementSizeInPixels);

	        return ceilingTouchElementSizeInPixels;
	    }

	    private static float GetTouchElementExtentInMillimeters(TouchElementSizes touchElementExtent)
	    {
	        float touchElementSize;
	        switch (touchElementExtent)
	        {
	            case TouchElementSizes.Optimal:
	                touchElementSize = 9.0f;
                    break;

                case TouchElementSizes.InfrequentUse:
                    touchElementSize = 7.0f;
                    break;

	            case TouchElementSizes.Minimum:
	                touchElementSize = 5.0f;
	                break;

	            case TouchElementSizes.ElementSpacing:
	                touchElementSize = 2.0f;
	                break;

	            // Unknown values fall back to the Optimal size of 9 mm.
	            default:
	                touchElementSize = 9.0f;
	                break;
	        }

	        return touchElementSize;
	    }

	    #endregion // GetTouchElementSize

        #region AdjustForTouchMode

        #region Obsoleted

        /// <summary>
        /// Obsolete. This overload is obsolete and does not account for Dpi Scaling on multiple monitors. Use the overload that takes in a control.
        /// Adjusts input <paramref name="extent"/> value to its equivalent in Touch Mode if {touchEnabled} is 'true'.
        /// </summary>
        /// <param name="touchEnabled">'true' if Touch Mode is enabled</param>
        /// <param name="extent">Dimension whose value is to be adjusted for Touch Mode.</param>
        /// <param name="adjustByWidth">'true' to indicate that the extent value was evaluated by width</param>
        /// <param name="padding">Space to add to the adjusted extent value</param>
        /// <returns>Adjusted value of the input extent</returns>
        [Obsolete("This overload is obsolete and does not account for Dpi Scaling on multiple monitors. Use the overload that takes in a control.")]
        public static int AdjustForTouchMode(bool touchEnabled, int extent, bool adjustByWidth = true, int padding= 0)
        {
            if (touchEnabled)
            {
                // Always uses the Optimal size on the primary display.
                var touchSize = GetTouchElementSize();

                // If adjusting by width, pick any value from the size. After we get the optimal size, add
                // the padding and then pick the largest of the two values.
                var optimalSize = adjustByWidth ? touchSize.Width : touchSize.Height;

                // Padding is added only to the touch size, so an extent already larger than touch
                // size plus padding is returned unchanged.
                optimalSize += padding;

                extent = Math.Max(extent, optimalSize);
            }

            return extent;
        }


        /// <summary>
        /// Obsolete. This overload is obsolete and does not account for Dpi Scaling on multiple monitors. Use the overload that takes in a control.
        /// Adjusts input <paramref name="size"/>) value to its equivalent in Touch Mode if {touchEnabled} is 'true'.
        /// </summary>
        /// <param name="touchEnabled">'true' if Touch Mode is enabled</param>
        /// <param name="size">Size value whose width and/or height is to be adjusted for Touch Mode</param>
        /// <returns>Adjusted value of the input Size value </returns>
        [Obsolete("This overload is obsolete and does not account for Dpi Scaling on multiple monitors. Use the overload that takes in a control.")]
        public static Size AdjustForTouchMode(bool touchEnabled, Size size)
        {
            var retValue = size;

            if (touchEnabled)
            {
                var touchSize = GetTouchElementSize();

                // Each dimension only grows, to at least the touch size, and is never reduced.
                // When touch is disabled the size comes back unchanged.
                retValue.Width = Math.Max(size.Width, touchSize.Width);
                retValue.Height = Math.Max(size.Height, touchSize.Height);
            }

            return retValue;
        }

        #endregion //Obsoleted

        /// <summary>
        /// Adjusts input <paramref name="extent"/>) value to its equivalent in Touch Mode if {touchEnabled} is 'true'.
	    /// </summary>
        /// <param name="control">A control</param>
        /// <param name="touchEnabled">'true' if Touch Mode is enabled</param>
	    /// <param name="extent">Dimension whose value is to be adjusted for Touch Mode.</param>
	    /// <param name="adjustByWidth">'true' to indicate that the extent value was evaluated by width</param>
	    /// <param name="padding">Space to add to the adjusted extent value</param>
	    /// <returns>Adjusted value of the input extent</returns>
        public static int AdjustForTouchMode(Control control, bool touchEnabled, int extent, bool adjustByWidth = true, int padding = 0)
        {
            if (touchEnabled)
            {
                Size touchSize = TouchUtilities.GetTouchElementSize(control);

                // If adjusting by width, pick any value from the size. After we get the optimal size, add
                // the padding and then pick the largest of the two values.
                int optimalSize = adjustByWidth ? touchSize.Width : touchSize.Height;

                // For example, 96 DPI gives an optimal size of 35; with padding 4 and extent 20
                // the result is 39, and extent 50 stays 50.
                optimalSize += padding;

                extent = Math.Max(extent, optimalSize);
            }

            return extent;
	    }

        /// <summary>
        /// Adjusts input <paramref name="size"/>) value to its equivalent in Touch Mode if {touchEnabled} is 'true'.
        /// </summary>
        /// <param name="control">A control</param>
        /// <param name="touchEnabled">'true' if Touch Mode is enabled</param>
	    /// <param name="size">Size value whose width and/or height is to be adjusted for Touch Mode</param>
        /// <returns>Adjusted value of the input Size value </returns>
	    public static Size AdjustForTouchMode(Control control, bool touchEnabled, Size size)
	    {
	        Size retValue = size;

	        if (touchEnabled)
	        {
                var touchSize = TouchUtilities.GetTouchElementSize(control);

                retValue.Width = Math.Max(size.Width, touchSize.Width);
                retValue.Height = Math.Max(size.Height, touchSize.Height);
            }

	        return retValue;
	    }

        /// <summary>
        /// Adjusts input <paramref name="size"/>) value to its equivalent in Touch Mode if {touchEnabled} is 'true'.
        /// </summary>
        /// <param name="screen">Screen</param>
        /// <param name="touchEnabled">'true' if Touch Mode is enabled</param>
        /// <param name="size">Size value whose width and/or height is to be adjusted for Touch Mode</param>
        /// <returns>Adjusted value of the input Size value </returns>
        public static Size AdjustForTouchMode(Screen screen, bool touchEnabled, Size size)
        {
            Size retValue = size;

            if (touchEnabled)
            {
                var touchSize = TouchUtilities.GetTouchElementSize(screen);

                retValue.Width = Math.Max(size.Width, touchSize.Width);
                retValue.Height = Math.Max(size.Height, touchSize.Height);
            }

            return retValue;
        }

        #endregion //AdjustForTouchMode
		#endregion //Public Methods
	}
}
