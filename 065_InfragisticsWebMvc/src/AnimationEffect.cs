namespace Infragistics.Web.Mvc
{
    #region AnimationEffect enum
    /// <summary>
    /// Member names are sent to the client as effect names, so renaming one changes which animation
    /// runs.
    /// </summary>
    public enum AnimationEffect
    {
        /// <summary>
        /// The client widget will be shown immediately.
        /// </summary>
        Show,
        /// <summary>
        /// The client widget will fade in into the page.
        /// </summary>
        Fade,
        /// <summary>
        /// The client widget will be shown with blind animation.
        /// </summary>
        Blind,
        /// <summary>
        /// The client widget will be shown with bouncing animation.
        /// </summary>
        Bounce,
        /// <summary>
        /// The client widget will be shown with clip animation.
        /// </summary>
        Clip,
        /// <summary>
        /// The client widget will be shown with drop animation.
        /// </summary>
        Drop,
        /// <summary>
        /// The client widget will be shown with explode animation.
        /// </summary>
        Explode,
        /// <summary>
        /// The client widget will be shown with folding animation.
        /// </summary>
        Fold,
        /// <summary>
        /// The client widget will be shown with highlight animation.
        /// </summary>
        Highlight,
        /// <summary>
        /// The client widget will be shown with puffing animation.
        /// </summary>
        Puff,
        /// <summary>
        /// The client widget will be shown with pulsate animation.
        /// </summary>
        Pulsate,
        /// <summary>
        /// The client widget will be shown with scaling animation.
        /// </summary>
        Scale,
        /// <summary>
        /// The client widget will be shown with shaking animation.
        /// </summary>
        Shake,
        /// <summary>
        /// The client widget will be shown with resizing animation.
        /// </summary>
        Size,
        /// <summary>
        /// The client widget will be shown with sliding animation.
        /// </summary>
        Slide,
        /// <summary>
        /// The client widget will be shown sliding from the bottom up.
        /// </summary>
        SlideDown
    }
    #endregion //AnimationEffect
}
