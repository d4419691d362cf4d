namespace Infragistics.Win.UltraWinDock {
    using Infragistics.Shared;
    using Infragistics.Win;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    /// <summary>
    /// Panel object parented to a NavigatorForm.
    /// Used for drawing the VS2008 style for the previewed item.
    /// </summary>
    internal class NavigatorPreviewPanel : Control {
        // constants
        const int ShadowDepth = 5;
        /// <summary>
        /// The bottom and right padding reserve room for the 5-pixel shadow drawn outside the
        /// preview; the right side gets 2 more pixels.
        /// </summary>
        const int PaddingBottom = ShadowDepth;
        const int PaddingRight = ShadowDepth + 2;
        const int MinPreviewHeight = 200;
        internal const int MinPanelHeight = 210;
        internal const int PanelWidth = 213;

        private NavigatorForm navigatorForm;

		public NavigatorPreviewPanel(NavigatorForm navigatorForm) {
            this.navigatorForm = navigatorForm;
            this.navigatorForm.SelectedIndexChanged += new EventHandler(this.navigatorForm_SelectedIndexChanged);
            // Double buffering stops the shadow and scaled image from flickering while the
            // selection changes.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.navigatorForm != null) {
                // Unsubscribing here stops the form from keeping a disposed panel alive and
                // invalidating it.
                this.navigatorForm.SelectedIndexChanged -= new EventHandler(this.navigatorForm_SelectedIndexChanged);
                this.navigatorForm = null;
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            this.PaintSelectedItemPreview(e);
        }

        private static Bitmap GetFormPreviewImage(Form form) {
            // return null if form's handle hasn't been created yet
            if (!form.IsHandleCreated)
                return null;

            // The whole form, including non-client area, is drawn first; the client part is then
            // cropped out of it using the client-area offset.
            using (Bitmap unclippedBmp = new Bitmap(form.Width, form.Height, PixelFormat.Format24bppRgb))
            {
                Utilities.DrawControlToBitmap(form, unclippedBmp, new Rectangle(Point.Empty, unclippedBmp.Size));

                // determine the client area dimensions, or if they are 0, use the form width / height
                Size clientSize = form.ClientSize;
                // A zero client size, such as on a minimized or borderless form, falls back to the
                // full form size.
                if (clientSize.Height == 0 || clientSize.Width == 0)
                    clientSize = form.Size;

                // copy the fully non-client image into a cropped client-area-only image
                Bitmap retVal = new Bitmap(clientSize.Width, clientSize.Height, PixelFormat.Format24bppRgb);
                using (Graphics target = Graphics.FromImage(retVal))
                {
                    Point offset = Utilities.GetClientAreaOffset(form);
                    target.DrawImage(
                        unclippedBmp,
                        new Rectangle(Point.Empty, clientSize),
                        new Rectangle(offset, clientSize),
                        GraphicsUnit.Pixel);
                }

                return retVal;
            }
        }

        private static Bitmap GetPanePreviewImage(DockableControlPane pane) {
            // check to see if the pane hasn't been initialized yet
            if (!pane.IsInitialized)
                return null;
            // if pane element is null, return null
            PaneUIElement element = pane.Element;
            if (element == null)
                return null;
            Control paneContainer = element.Control;
            if (paneContainer == null)
                return null;
            // if control's handle hasn't been created yet, return null
            Control paneControl = pane.Control;
            if (!paneControl.IsHandleCreated)
                return null;
            // if pane width/height is 0, no preview is necessary
            if (paneControl.Width == 0 || paneControl.Height == 0)
                return null;

            // determine whether we paint the control only (in the case of floating panes or
            // captionless panes), or use the pane UIElement (in the case of captions)
            Bitmap bmp;
            // Floating or captionless panes draw just the control; otherwise the pane element with
            // its caption is drawn first and the control is drawn on top at its own offset.
            if ( pane.ContainsFloatingDockAreaCaption || pane.SettingsResolved.ShowCaption == DefaultableBoolean.False ) {
                bmp = new Bitmap(paneControl.Width, paneControl.Height, PixelFormat.Format24bppRgb);
                Utilities.DrawControlToBitmap(paneControl, bmp, new Rectangle(Point.Empty, paneControl.Size));
            }
            else {
                // create an image using the pane element's dimensions.
                bmp = new Bitmap(element.Rect.Width, element.Rect.Height, PixelFormat.Format24bppRgb);
                using (Graphics bmpGraphics = Graphics.FromImage(bmp)) {
                    // In case the control/pane is invalid and the text is drawn, the text would appear
                    // in the preview. Therefore set the rendering origin.
                    // 
                    Point renderOrigin = new Point(-element.Rect.Location.X, -element.Rect.Location.Y);
                    // Shifting by the element's location maps the element's coordinates to the
                    // bitmap's top-left corner.
                    bmpGraphics.RenderingOrigin = renderOrigin;
                    bmpGraphics.TranslateTransform(renderOrigin.X, renderOrigin.Y);

                    pane.Element.Draw(bmpGraphics, pane.Element.Rect, false, AlphaBlendMode.Optimized);
                }
                // Derive the pane offset from screen coordinates. Because it is possible that the
                // pane is split and drawn in two parts. Therefore, the pane element rect offset
                // is relative to the client area which is the entire pane, whereas the pane control's
                // offset is not relative to the pane client area but to the screen.
                // 
                Point paneContainerScreenPt = paneContainer
                    .PointToScreen(element.Rect.Location);
                Point paneRectScreenPt = paneControl
                    .PointToScreen(Point.Empty);

                // For example, an element at container point (0,0) shown on screen at (100,100),
                // with its control at screen (100,120), gives offset (0,20) below the caption.
                Point paneOffset = new Point(
                    paneRectScreenPt.X - paneContainerScreenPt.X,
                    paneRectScreenPt.Y - paneContainerScreenPt.Y
                    );
                Utilities.DrawControlToBitmap(paneControl, bmp, new Rectangle(paneOffset, paneControl.Size));
            }
            return bmp;
        }

        private void PaintSelectedItemPreview(PaintEventArgs e) {
            ValueListItem selectedItem;
            if (this.navigatorForm == null)
                return;
            selectedItem = this.navigatorForm.SelectedItem;
            if (selectedItem == null) {
                return;
            }

            // only panes and forms are previewed
            DockableControlPane pane = selectedItem.DataValue as DockableControlPane;
            Form form = selectedItem.DataValue as Form;
            Bitmap img = null;
            if (pane != null) {    // DataValue is of type DockableControlPane
                img = GetPanePreviewImage(pane);
            }
            else if (form != null) {   // DataValue is of type Form
                img = GetFormPreviewImage(form);
            }
            if (img == null) {
                return;
            }
            try {
                // determine the area
                // to preview in (within the max and min sizes)
                int maxAvailableHeight = this.Height - PaddingBottom - ShadowDepth;
                int minHeight = Math.Min(NavigatorPreviewPanel.MinPreviewHeight, maxAvailableHeight);      // min is the global min, or smaller if the control is smaller than that
                int maxAvailableWidth = this.Width - ShadowDepth - PaddingRight;

                // compute the scale, never scaling the image up
                float scale = Math.Min(1f, (float)maxAvailableWidth / (float)img.Width);
                if (img.Height * scale < minHeight) {
                    // don't scale below minimum size
                    scale = Math.Min(1f, (float)minHeight / (float)img.Height);
                }
                // Both scaled sizes are clamped to the available area, so raising the scale for
                // minHeight can crop the width.
                int imageActualScaledHeight = Math.Min(maxAvailableHeight, (int)Math.Round((double)(img.Height * scale), MidpointRounding.AwayFromZero));
                int imageActualScaledWidth = Math.Min(maxAvailableWidth, (int)Math.Round((double)(img.Width * scale), MidpointRounding.AwayFromZero));

                // the preview is aligned with the right side of the panel
                Rectangle previewRect = new Rectangle(maxAvailableWidth - imageActualScaledWidth,
                                                      0,
                                                      imageActualScaledWidth,
                                                      imageActualScaledHeight);
                // The crop rect maps the clamped size back to source pixels; at scale 0.5, a
                // 150-wide preview takes 300 source pixels from the left edge, so any overflow is
                // cut on the right and bottom.
                Rectangle previewCropRect = new Rectangle(0, 0,
                                                          (int)Math.Round((double)(imageActualScaledWidth / scale), MidpointRounding.AwayFromZero),
                                                          (int)Math.Round((double)(imageActualScaledHeight / scale), MidpointRounding.AwayFromZero));

                DrawUtility.DrawBorderShadow(e.Graphics, e.ClipRectangle, previewRect, Color.Black, 70, 0, NavigatorPreviewPanel.ShadowDepth);
                e.Graphics.DrawImage(img, previewRect, previewCropRect, GraphicsUnit.Pixel);
            }
            finally {
                // The preview bitmap is rebuilt on every paint and is owned by this method, so it
                // is disposed even if drawing throws.
                img.Dispose();
            }
        }

        private void navigatorForm_SelectedIndexChanged(object sender, System.EventArgs e) {
            this.Invalidate();
        }
    }
}
