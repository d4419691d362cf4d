/*
 * Holds the drawing and hit-testing logic shared by docking indicator forms, backed by a bitmap
 * cache that fills on demand. A form asks its definition for its size, region, drawing and dock
 * target. The definition maps the form's position to an image portion and gets that image from its
 * DockingIndicatorImageCache. The cache calls the overridable CreateDisplayImage only when the
 * portion is not yet stored. It keeps separate dictionaries for active and inactive images under
 * one lock and disposes every bitmap when the application exits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Builds the bitmap for one portion in its active or inactive look; the cache stores whatever
    /// it returns, including null.
    /// </summary>
    internal delegate Bitmap CreateImageCallback(DockingIndicatorPortion portion, bool isActive);

    internal class DockingIndicatorImageCache
    {
        /// <summary>
        /// Returns the stored image for the portion and state, creating it through the callback on
        /// the first request. Once application exit has cleared the dictionaries, it returns null
        /// without calling the callback.
        /// </summary>
        public Bitmap GetImage(DockingIndicatorPortion portion, bool isActive, CreateImageCallback createImageCallback)
        {
            if (activeImages == null)
                return null;

            lock (imagesSyncLock)
            {
                // The exit handler is attached once per cache, on first use, inside the lock so
                // two threads cannot both subscribe.
                if (!applicationExitHooked)
                {
                    applicationExitHooked = true;
                    System.Windows.Forms.Application.ApplicationExit += new EventHandler(OnApplicationExit);
                }

                Dictionary<DockingIndicatorPortion, Bitmap> target = isActive ? activeImages : inactiveImages;
                Bitmap image;
                // A stored null counts as found, so a callback that returned null is not called
                // again for that key.
                if (!target.TryGetValue(portion, out image))
                {
                    image = createImageCallback(portion, isActive);
                    target[portion] = image;
                }
                return image;
            }
        }

        /// <summary>
        /// Disposes every cached bitmap and sets both dictionaries to null, so the null check in
        /// GetImage stops any later request from creating images again.
        /// </summary>
        void OnApplicationExit(object sender, EventArgs e)
        {
            if (activeImages == null)
                return;

            lock (imagesSyncLock)
            {
                foreach (Bitmap image in activeImages.Values)
                {
                    if (image != null)
                        image.Dispose();
                }

                foreach (Bitmap image in inactiveImages.Values)
                {
                    if (image != null)
                        image.Dispose();
                }

                activeImages = null;
                inactiveImages = null;
            }
        }

        #region Instance Member Variables

        bool applicationExitHooked;
        object imagesSyncLock = new object();
        Dictionary<DockingIndicatorPortion, Bitmap> activeImages = new Dictionary<DockingIndicatorPortion, Bitmap>();
        Dictionary<DockingIndicatorPortion, Bitmap> inactiveImages = new Dictionary<DockingIndicatorPortion, Bitmap>();

        #endregion
    }

    /// <summary>
    /// Defines the visual appearance of single docking indicator.
    /// </summary>
    internal abstract class DockingIndicatorDefinition
    {
        /// <summary>
        /// Retrieves the form region for indicator form.
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public abstract Region CreateIndicatorRegion(DockingIndicatorFormUntrusted form);
        public abstract void DrawIndicator(DockingIndicatorFormUntrusted form, Graphics graphics);
        public abstract bool SupportsTransparency { get; }

        /// <summary>
        /// The default alpha map is opaque: Color.Black has alpha 255, so every pixel of the
        /// combined layered image keeps full opacity.
        /// </summary>
        public virtual void DrawAlphaMap(DockingIndicatorFormUntrusted form, Graphics graphics)
        {
            graphics.Clear(Color.Black);
        }

        /// <summary>
        /// Sizes the form from the inactive image for its position. With the base
        /// CreateDisplayImage returning null, this yields Size.Empty.
        /// </summary>
        public virtual Size GetIndicatorSize(DockingIndicatorFormUntrusted form)
        {
            Bitmap image = GetDisplayImage(GetCorrespondingPortion(form.Position));
            return image == null ? Size.Empty : image.Size;
        }

        public DockTarget GetDockTarget(DockingIndicatorFormUntrusted form)
        {
            // Converts the screen mouse position to client coordinates before hit testing.
            return this.GetDockTarget(form, form.PointToClient(form.CurrentMousePosition));
        }

        internal bool RightToLeft { get; set; }

        protected virtual Bitmap CreateDisplayImage(DockingIndicatorPortion portion, bool isActive)
        {
            return null;
        }

        protected Bitmap GetDisplayImage(DockingIndicatorPosition position) { return this.GetDisplayImage(position, false); }
        protected Bitmap GetDisplayImage(DockingIndicatorPosition position, bool isActive) { return this.GetDisplayImage(GetCorrespondingPortion(position), isActive); }

        protected Bitmap GetDisplayImage(DockingIndicatorPortion portion) { return this.GetDisplayImage(portion, false); }
        protected Bitmap GetDisplayImage(DockingIndicatorPortion portion, bool isActive)
        {
            return this.imageCache.GetImage(portion, isActive, this.CreateDisplayImage);
        }

        /// <summary>
        /// A point outside the client rectangle, or outside a non-null region, gives
        /// DockTarget.Floating. Example: a Left indicator with RightToLeft true and the mouse
        /// inside its visible region yields DockTarget.Right.
        /// </summary>
        protected virtual DockTarget GetDockTarget(DockingIndicatorFormUntrusted form, Point currentMouseLocation)
        {
            if (!form.ClientRectangle.Contains(currentMouseLocation))
                return DockTarget.Floating;

            if (form.Region != null && form.Region.IsVisible(currentMouseLocation) == false)
                return DockTarget.Floating;

            switch (form.Position)
            {
                case DockingIndicatorPosition.Bottom:
                    return DockTarget.Bottom;
                case DockingIndicatorPosition.Left:
                    return (this.RightToLeft)
                        ? DockTarget.Right
                        : DockTarget.Left;
                case DockingIndicatorPosition.Right:
                    return (this.RightToLeft)
                        ? DockTarget.Left
                        : DockTarget.Right;
                case DockingIndicatorPosition.Top:
                    return DockTarget.Top;
                case DockingIndicatorPosition.Center:
                default:
                    return DockTarget.TabbedOrMdiChildren;

            }
        }

        /// <summary>
        /// Center and any unlisted position fall back to the CenterTabbed portion, matching the
        /// TabbedOrMdiChildren target that GetDockTarget returns for them.
        /// </summary>
        private static DockingIndicatorPortion GetCorrespondingPortion(DockingIndicatorPosition position)
        {
            switch (position)
            {
                case DockingIndicatorPosition.Bottom:
                    return DockingIndicatorPortion.Bottom;
                case DockingIndicatorPosition.Left:
                    return DockingIndicatorPortion.Left;
                case DockingIndicatorPosition.Right:
                    return DockingIndicatorPortion.Right;
                case DockingIndicatorPosition.Top:
                    return DockingIndicatorPortion.Top;
                case DockingIndicatorPosition.Center:
                default:
                    return DockingIndicatorPortion.CenterTabbed;
            }
        }

        #region Instance Member Variables

        /// <summary>
        /// Each definition instance has its own cache, so forms that share an instance also share
        /// its images.
        /// </summary>
        private DockingIndicatorImageCache imageCache = new DockingIndicatorImageCache();

        #endregion
    }
}
