using Infragistics.Win.AppStyling;
using System.Drawing;


namespace Infragistics.Win.UltraWinRadialMenu
{
    /// <summary>
    /// Value UI Element
    /// </summary>
    public class NumericToolValueUIElement : TextUIElement
    {
        /// <summary>
        /// Value UI Element constructor
        /// </summary>
        /// <param name="parent">UI Element Parent</param>
        /// <param name="text">Text Value</param>
        public NumericToolValueUIElement(NumericToolImageAndTextUIElement parent, string text) :
            base(parent, text)
        {
        }

        /// <summary>
        /// Initiates the Value appearance data according to appearance properties requested
        /// </summary>
        /// <param name="appearance">Reference to appearance data to initiate</param>
        /// <param name="requestedProps">Appearance properties requested when initiating</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The tool's value appearance is resolved before the base call so its settings take
            // precedence over the defaults the base supplies.
            RadialMenuNumericTool numericTool = this.NumericTool;
            numericTool.ResolveValueAppearance(ref appearance, ref requestedProps);
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Gets the UIRole associated with the element.
        /// </summary>
        /// <value>The <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with the control.</value>
        /// <remarks>
        /// <p class="body">
        /// When overridden in a derived class, gets the <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with the element.
        /// </p>
        /// </remarks>
        /// <seealso cref="StyleUtils"/>
        /// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                return StyleUtils.GetRole(this.RadialMenu, StyleUtils.Role.RadialMenuNumericToolValue);
            }
        }

        internal UltraRadialMenu RadialMenu
        {
            get
            {
                IUltraRadialMenuForm menuForm = this.RadialMenuForm;

                // Null when the hosting control is not a radial menu form.
                return menuForm != null ? menuForm.RadialMenu : null;
            }
        }

        internal IUltraRadialMenuForm RadialMenuForm
        {
            get
            {
                return this.Control as IUltraRadialMenuForm;
            }
        }

        private RadialMenuNumericTool NumericTool
        {
            get
            {
                return this.GetContext(typeof(RadialMenuNumericTool)) as RadialMenuNumericTool;
            }
        }

        /// <summary>
        /// Measures the text of the tool's current value using the resolved value font, so the menu
        /// can reserve room for it. Assumes the element is hosted in a radial menu form and has a
        /// numeric tool context; otherwise the cast or the tool access fails.
        /// </summary>
        internal SizeF CalculateTextSize()
        {
            AppearanceData appearance = new AppearanceData();
            // Only the font and text layout properties are resolved, since these are all that
            // affect the measured size.
            AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.FontSizeDelta | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.TextTrimming | AppearancePropFlags.TextVAlignAsString;
            RadialMenuNumericTool nt = this.NumericTool;
            nt.ResolveValueAppearance(ref appearance, ref flags);
            System.Windows.Forms.Control ctl = (System.Windows.Forms.Control)this.RadialMenuForm;

            Font font = ctl.Font;
            Font appFont = appearance.CreateFont(font);
            // Falls back to the control's font when the appearance gives no font data.
            if (appFont != null)
                font = appFont;

            // Measures the value's default ToString text, so formatting applied elsewhere is not
            // reflected in this size.
            string textRenderString = nt.Value.ToString();

            SizeF textSize = Size.Empty;
            System.Drawing.Graphics gr = DrawUtility.GetCachedGraphics(ctl);

            try
            {
                textSize = DrawUtility.MeasureString(gr, textRenderString, font);
            }
            finally
            {
                // The cached graphics is released even when measuring throws, so the cache is not
                // left holding it.
                if (gr != null)
                {
                    DrawUtility.ReleaseCachedGraphics(gr);
                }
            }
            return textSize;
        }
    }
}
