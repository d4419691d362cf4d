namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Options that control the display of the ad message that is shown when a commercial is played.
    /// </summary>
    public class VideoPlayerAdMessageOptionsWrapper
    {
        /// <summary>
        /// Shared with the caller, so each setter changes the options object that the wrapper was
        /// built over.
        /// </summary>
        public VideoPlayerAdMessageOptions Model
        {
            get;
            set;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public VideoPlayerAdMessageOptionsWrapper(VideoPlayerAdMessageOptions model)
        {
            // There is no copy and no null check. A null model makes the first setter throw
            // NullReferenceException.
            Model = model;
        }
        #region Animate
        /// <summary>
        /// Specifies if the message display should be animated
        /// </summary>
        /// <param name="animate"></param>
        public VideoPlayerAdMessageOptionsWrapper Animate(bool animate)
        {
            // The parameters are non-nullable, so these setters always store a value. Clearing an
            // option back to null has to go through the model property.
            Model.Animate = animate;
            return this;
        }
        #endregion // Animate

        #region AutoHide
        /// <summary>
        /// Specifies whether the message should be hidden after a certain amount of delay.
        /// </summary>
        /// <param name="autoHide"></param>
        public VideoPlayerAdMessageOptionsWrapper AutoHide(bool autoHide)
        {
            Model.AutoHide = autoHide;
            return this;
        }
        #endregion // AutoHide

        #region HideDelay
        /// <summary>
        /// The amount of delay (in milliseconds) before the message should be automatically hidden.
        /// </summary>
        /// <param name="hideDelay"></param>
        public VideoPlayerAdMessageOptionsWrapper HideDelay(int hideDelay)
        {
            // For example, HideDelay(2000) stores 2000 ms, which is two seconds.
            Model.HideDelay = hideDelay;
            return this;
        }
        #endregion // HideDelay

        #region AnimationDuration
        /// <summary>
        /// The amount of time (in milliseconds) that the animation should take to display.
        /// </summary>
        /// <param name="animationDuration"></param>
        public VideoPlayerAdMessageOptionsWrapper AnimationDuration(int animationDuration)
        {
            Model.AnimationDuration = animationDuration;
            return this;
        }
        #endregion // AnimationDuration

    }
}
