namespace Infragistics.Win.UltraWinDock {
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.AppStyling;

    /// <summary>
    /// UIElement object parented to a NavigatorPanel.
    /// Used for drawing the VS2008 style header and footer.
    /// </summary>
    /// <seealso cref="NavigatorPanel"/>
	internal class NavigatorPanelUIElement: ControlUIElementBase {

        private const int OUTER_LABEL_PADDING = 6;
        private const int INNER_HEADER_PADDING = 2;

		public NavigatorPanelUIElement(NavigatorPanel navPanel, IUltraControl ultraControl): base(navPanel, ultraControl) { }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
            // ensure the appearance is initialized with defaults
            this.NavigatorPanel.ResolveAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// The dialog-wide role has no child elements; only header and footer lay out content.
        /// </summary>
        protected override void PositionChildElements() {
            switch (this.NavigatorPanel.Role) {
                case StyleUtils.Role.NavigatorDialogFooter:
                    this.PositionChildElementsFooter();
                    break;
                case StyleUtils.Role.NavigatorDialogHeader:
                    this.PositionChildElementsHeader();
                    break;
            }
        }

        public override UIRole UIRole {
            get { return this.NavigatorPanel.UIRole; }
        }

        private void PositionChildElementsFooter() {
            // clear existing
            this.ChildElements.Clear();
            // get selected item's description info
            NavigatorItemDescriptionInfo descInfo = this.NavigatorPanel.NavigatorForm.SelectedItemDescriptionInfo;
            if (descInfo == null)
                return;
            // The footer shows only the second body text, inset by the outer padding on every
            // side.
            Rectangle contentRect = Rectangle.Inflate(this.RectInsideBorders, -OUTER_LABEL_PADDING, -OUTER_LABEL_PADDING);
            // text must not wrap in footer
            NavigatorDescriptionBoxImageAndTextUIElement secondBodyTextElement = new NavigatorDescriptionBoxImageAndTextUIElement(this, NavigatorDescriptionType.Body2, null, descInfo.BodyText2);
            // With wrapping turned off, a long footer text stays on one line instead of showing a
            // partial second line.
            secondBodyTextElement.WrapText = false;
            secondBodyTextElement.Rect = contentRect;
            this.ChildElements.Add(secondBodyTextElement);
        }

        private void PositionChildElementsHeader() {
            // clear existing
            this.ChildElements.Clear();
            // get selected item's description info
            NavigatorForm navForm = this.NavigatorPanel.NavigatorForm;
            NavigatorItemDescriptionInfo descInfo = navForm.SelectedItemDescriptionInfo;
            if (descInfo == null)
                return;

            // add header image if needed
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.Image;
            // Only the Image property is requested, so just the header image is resolved here,
            // which for the VS2008 style is the built-in default image.
            this.InitAppearance(ref appearance, ref requestedProps);
            if (appearance.Image != null) {
                Image headerImage = appearance.GetImage(this.NavigatorPanel.NavigatorForm.DockManager.ImageList);
                if (headerImage != null) {
                    ImageUIElement imageElement = new ImageUIElement(this, headerImage);
                    imageElement.Scaled = true;
                    Rectangle imageRect = this.Rect;
                    // max out the height first so that we are top-right-aligned
                    float scale = (float)imageRect.Height / (float)headerImage.Height;
                    imageElement.Rect = Rectangle.FromLTRB(
                        imageRect.Right - (int)(headerImage.Width * scale),
                        imageRect.Top,
                        imageRect.Right,
                        imageRect.Bottom);
                    this.ChildElements.Add(imageElement);
                }
            }

            Rectangle contentRect = Rectangle.Inflate(this.RectInsideBorders, -OUTER_LABEL_PADDING, -OUTER_LABEL_PADDING);
            NavigatorDescriptionBoxImageAndTextUIElement headerElement = new NavigatorDescriptionBoxImageAndTextUIElement(this, NavigatorDescriptionType.Header, navForm.ImageForHeaderText, descInfo.HeaderText);
            AppearanceData bodyAppearance = new AppearanceData();
            AppearancePropFlags bodyProps = AppearancePropFlags.FontData | AppearancePropFlags.FontSizeDelta | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
            navForm.ResolveItemDescriptionAppearance(ref bodyAppearance, ref bodyProps, NavigatorDescriptionType.Header);
            // CreateFont may return null when no font settings are resolved, in which case the
            // control's font is borrowed and must not be disposed.
            System.Drawing.Font bodyFont = bodyAppearance.CreateFont(this.Control.Font);
            bool bodyFontCreated = true;
            if (bodyFont == null) {
                bodyFontCreated = false;
                bodyFont = this.Control.Font;
            }
            // The header row is the font height plus INNER_HEADER_PADDING above and below; a
            // 15-pixel font gives a 19-pixel header.
            int headerHeight = bodyFont.Height + INNER_HEADER_PADDING * 2;   // padding around the text
            if (bodyFontCreated)
                bodyFont.Dispose();

            // Turned off text wrapping for the header label so the word wrap did not cause the
            // text to be displayed cut off and not be centered. With wrapping the text would show
            // up as only the first line.
            // 
            headerElement.WrapText = false;

            headerElement.Rect = new Rectangle(
                contentRect.Location,
                new Size(
                    contentRect.Width,
                    headerHeight
                )
            );
            this.ChildElements.Add(headerElement);

            // add body area
            NavigatorDescriptionBoxImageAndTextUIElement bodyElement = new NavigatorDescriptionBoxImageAndTextUIElement(this, NavigatorDescriptionType.Body, null, descInfo.BodyText);
            // The body takes the rest of the content height below the header; on a very short
            // panel this can go negative.
            int bodyHeight = contentRect.Height - headerHeight;
            // Turned off text wrapping for the body label so the word wrap did not cause the
            // text to be displayed cut off and not be centered. With wrapping the text would show
            // up as only the first line.
            // 
            bodyElement.WrapText = false;

            bodyElement.Rect = new Rectangle(
                new Point(
                    headerElement.Rect.Left,
                    headerElement.Rect.Bottom),
                new Size(
                    contentRect.Width,
                    bodyHeight
                )
            );
            this.ChildElements.Add(bodyElement);
        }

        private NavigatorPanel NavigatorPanel {
            get { return this.Control as NavigatorPanel; }
        }

        public override RightToLeft RightToLeft {
            get { return this.Control.RightToLeft; }
        }
    }

}
