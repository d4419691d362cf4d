using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraActivityIndicator
{
    /// <summary>
    /// Provides a <see cref="UIElement"/> that displays activity in an application.
    /// </summary>
    public class ActivityIndicatorControlUIElement : ControlUIElementBase
    {
        ActivityIndicatorInfoBase activityIndicatorInfo;
        UIRoleCache roleCache = new UIRoleCache();

        /// <summary>
        /// Initializes a new instance of <see cref="ActivityIndicatorControlUIElement"/>.
        /// </summary>
        /// <param name="control">The parent <see cref="Control"/>.</param>
        /// <param name="ultraControl">The parent <see cref="IUltraControl"/>.</param>
        public ActivityIndicatorControlUIElement(Control control, IUltraControl ultraControl)
            : base(control, ultraControl)
        {
        }

        /// <summary>
        /// Initializes the appearance.
        /// </summary>
        /// <param name="appearance">An <see cref="AppearanceData"/> structure.</param>
        /// <param name="requestedProps">The properties to initialize.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // When OS themes are in use the info's defaults are skipped and only the base
            // resolution applies.
            if (!this.ActivityIndicatorInfo.IsUsingThemes)
                this.ActivityIndicatorInfo.ResolveAppearance(ref appearance, ref requestedProps);
            

            base.InitAppearance(ref appearance, ref requestedProps);

        }

        /// <summary>
        /// Called when the element has been disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // This element owns the info and disposes it here.
            if (null != this.activityIndicatorInfo)
            {
                this.activityIndicatorInfo.Dispose();
                this.activityIndicatorInfo = null;
            }
            base.OnDispose();
        }

        /// <summary>
        /// Determines the current bounds of child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            this.rectValue = this.Control.ClientRectangle;

            ActivityIndicatorUIElementBase element = null;

            UIElementsCollection childElements = this.ChildElements;
            // Detaching the current collection lets ChildElements start empty, while existing
            // elements are taken from the old list for reuse. Anything not added back is dropped.
            this.childElementsCollection = null;

            element = UIElement.ExtractExistingElement(childElements, typeof(MarqueeIndicatorUIElement), true) as ActivityIndicatorUIElementBase;

            if (null == element)
            {
                // The first marquee element creates its own info, and this element keeps it. Later
                // rebuilds pass the kept info in, so speed, theme and other settings survive.
                if (null == this.activityIndicatorInfo)
                {
                    element = new MarqueeIndicatorUIElement(this);
                    this.ActivityIndicatorInfo = element.ActivityIndicatorInfo;
                }
                else
                    element = new MarqueeIndicatorUIElement(this.activityIndicatorInfo as MarqueeActivityIndicatorInfo, this);
            }

            // The marquee fills the whole client area, while any text is placed inside the borders
            // on top of it.
            element.Rect = this.rectValue;
            this.ChildElements.Add(element);


            // Only display text when not using OS Theme
            if (!this.ActivityIndicatorInfo.IsUsingThemes)
            {
                string text = this.UltraActivityIndicator.TextResolved;

                if (!string.IsNullOrEmpty(text))
                {
                    TextUIElement textElement = UIElement.ExtractExistingElement(childElements, typeof(TextUIElement), true) as TextUIElement;
                    if (null == textElement)
                        textElement = new TextUIElement(this, text);
                    else
                        textElement.Text = text;

                    textElement.Rect = this.RectInsideBorders;
                    this.ChildElements.Add(textElement);

                }

            }
        }

        /// <summary>
        /// Returns an object that tells which role the element represents in the user interface. The UIRole object is also used for resolving certain appearance data.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // The role is looked up once and reused until the cache is empty again.
                if (this.roleCache.IsEmpty)
                    this.roleCache = new UIRoleCache(this,"ActivityIndicator");
     
                return this.roleCache.Role;
            }
        }

        /// <summary>
        /// Returns reference to the ActivityIndicatorInfo object associated with this UIElement.
        /// </summary>
        internal ActivityIndicatorInfoBase ActivityIndicatorInfo
        {
            get
            {
                // Verifying the child elements gives the marquee element a chance to be created on
                // first use, and with it the info.
                if (null == this.activityIndicatorInfo)
                    this.VerifyChildElements();

                return this.activityIndicatorInfo;
            }
            set
            {
                this.activityIndicatorInfo = value;
            }
        }

        internal UltraActivityIndicator UltraActivityIndicator
        {
            get { return this.Control as UltraActivityIndicator; }
        }
    }
}
