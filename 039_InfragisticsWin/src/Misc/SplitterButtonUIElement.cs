using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win.Design;
using System.Windows.Forms;


namespace Infragistics.Win.Misc
{
    /// <summary>
    /// UIElement class for the toggle button that displays in the splitter.
    /// </summary>
    /// <remarks>
    /// <para class="body">The SplitterButtonUIElement class is used to encapsulate a splitter button. It typically appears as a child ui element of an <see cref="UltraSplitBar"/> control.</para> 
    /// <para class="body">To customize the appearance of a button users would typically do a number of things:</para> 
    /// <para class="body">
    /// 	<ul>
    /// 		<li>Set the Image property of the Appearance object to an image indicating the state you like to display for the splitter. This is how an image would be supplied for every button state or to use a different image for each  of the different buttons states.</li> 
    /// 		<li>Set the Image property of the Appearance object associated with each button state to an image fo appearance you are like to display for that button. This would be the preferred way to specify button state images if the desire is to host a toggle that does not transition back to a normal state when the left mouse is released.</li> 
    /// 	</ul>
    /// </para>
    /// <para class="body">If and image is not supplied the buttons will be rendered as described in the ButtonStyle property.</para> 
    /// <para class="body">The <see cref="SplitterButtonUIElement"/> can be customized via the <see cref="ResolveStyleAndControlAppearance"/> method. This method is called during the resolution phase and provides an opportunity for the splitter button to pull the appearance information from its owner instead of from a user preferred appearance collection.</para>
    /// <para class="body">The <see cref="SplitterButtonUIElement"/> inherits much of its functionality from the <see cref="ButtonUIElementBase"/> class.</para> 
    /// </remarks>
    public class SplitterButtonUIElement : ButtonUIElementBase
    {
        #region Member variables

        private ISplitterOwner splitterOwner;

        // Default images loaded from the embedded resources, shared by all elements and keyed by
        // element type and resource name.
        private static readonly Dictionary<string, Image> defaultButtonImages = new Dictionary<string, Image>();
        #endregion //Member variables			

        #region Constructor

        /// <summary>
        /// Initializes an instance of <see cref="SplitterButtonUIElement"/>
        /// </summary>
        public SplitterButtonUIElement(UIElement parent, ISplitterOwner splitterOwner) : base(parent)
        {
            this.Initialize(splitterOwner);
        }

        #endregion // Constructor

        /// <summary>
        /// Retrieves a default button image.
        /// </summary>
        private Image GetDefaultButtonImage()
        {
            // The resource name is built from the dock style name and the collapsed state, so one
            // image is embedded per dock value and state.
            string imageNameFormatString = @"Splitter.Button_Images.Default_UltraSplitterButtonDocked{0}_{1}.png";
            string splitterDock = this.splitterOwner.SplitterDock.ToString();
            string buttonState = this.splitterOwner.Collapsed ? "Collapsed" : "Normal";
            string imageName = string.Format(imageNameFormatString, splitterDock, buttonState);

            string cacheKey = this.GetType().FullName + "|" + imageName;
            lock (defaultButtonImages)
            {
                Image cachedImage;
                if (defaultButtonImages.TryGetValue(cacheKey, out cachedImage))
                    return cachedImage;
            }

            System.Reflection.Assembly assembly = this.GetType().Module.Assembly;
            // The name is resolved relative to this type's namespace. A derived type in another
            // namespace, or a dock value without an embedded image, gives a null stream, and
            // Image.FromStream then throws.
            System.IO.Stream imageStream = assembly.GetManifestResourceStream(this.GetType(), imageName);
            // The stream is not disposed here; GDI+ requires the stream to stay open for the
            // lifetime of an Image loaded from it.
            Image image = Image.FromStream(imageStream);
            lock (defaultButtonImages)
            {
                Image cachedImage;
                if (defaultButtonImages.TryGetValue(cacheKey, out cachedImage))
                {
                    image.Dispose();
                    imageStream.Dispose();
                    return cachedImage;
                }
                defaultButtonImages[cacheKey] = image;
            }
            return image;
        }



        #region Public Methods

        /// <summary>
        /// Intitialize the button with relevant parameters.
        /// </summary>        
        public void Initialize(ISplitterOwner splitterOwner)
        {
            this.splitterOwner = splitterOwner;

        }
        #endregion // Public Methods

        #region Base class overrides
        /// <summary>
        /// Returns the <see cref="Infragistics.Win.UIElementButtonStyle"/> indicating the style to use for the button
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get { return this.splitterOwner.SplitterButtonStyle; }
        }
        /// <summary>
        /// Returns true if the button style should be MouseActive
        /// </summary>
        protected override bool IsButtonStyleMouseActive
        {
            get { return true; }
        }

        /// <summary>
        /// The base click handling runs first, so button state updates happen before the owner
        /// collapses or restores the panel.
        /// </summary>
        protected internal override void OnClick()
        {
            base.OnClick();

            this.splitterOwner.Toggle();
        }


        /// <summary>
        /// Draws the button image
        /// </summary>
        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {

            // An image from the resolved appearance wins; the embedded default is only used when
            // the appearance has no image.
            Image image = drawParams.AppearanceData.GetImage(null);
            if (image == null)
                image = GetDefaultButtonImage();

            // Registers the image for frame animation, so animated images supplied through the
            // appearance redraw this element.
            AnimatedImageManager.AnimateImage(image, this);

            drawParams.DrawImage(image, this.RectInsideBorders, false, null);
            base.DrawImage(ref drawParams);
        }

        /// <summary>
        /// Resolves the appearence based on the button state
        /// </summary>
        protected override void ResolveStyleAndControlAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {            
            // All appearance resolution goes to the owner, with the current ButtonState, so each
            // pressed, hot or normal state can get its own look.
            this.splitterOwner.ResolveButtonAppearance(ref appearanceData, ref requestedProps, this.ButtonState);            
        }


        /// <summary>
        /// Returns the UI role used for resolving appearance settings by this element.
        /// </summary>
        /// <remarks>
        ///  <para class="body">The role is supplied by the splitter's owner.</para>
        /// </remarks>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                return this.splitterOwner.SplitterButtonElementUIRole;
            }
        }
        #endregion // Base class overrides
    }

}
