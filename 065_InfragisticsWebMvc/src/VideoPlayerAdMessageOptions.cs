using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Options that control the display of the ad message that is shown when a commercial is played.
    /// </summary>
    public class VideoPlayerAdMessageOptions: ModelBase
    {

        #region Animate

        /// <summary>
        /// Specifies if the message display should be animated
        /// </summary>
        public bool? Animate
        {
            get
            {
                // Uses the same "animate" key as the banner, but in a separate object.
                return GetBool("animate");
            }
            set
            {
                SetBool("animate", value);
            }
        }
        #endregion // Animate

        #region AutoHide
        /// <summary>
        /// Specifies whether the message should be hidden after a certain amount of delay.
        /// </summary>
        public bool? AutoHide
        {
            get
            {
                return GetBool("autoHide");
            }
            set
            {
                SetBool("autoHide", value);
            }
        }
        #endregion // AutoHide

        #region HideDelay
        /// <summary>
        /// The amount of delay (in milliseconds) before the message should be automatically hidden.
        /// </summary>
        public int? HideDelay
        {
            get
            {
                // In milliseconds. For example, 3000 hides the message three seconds after it
                // appears.
                return GetInt("hideDelay");
            }
            set
            {
                SetInt("hideDelay", value);
            }
        }
        #endregion // HideDelay

        #region AnimationDuration
        /// <summary>
        /// The amount of time (in milliseconds) that the animation should take to display.
        /// </summary>
        public int? AnimationDuration
        {
            get
            {
                // In milliseconds. For example, 500 takes half a second.
                return GetInt("animationDuration");
            }
            set
            {
                SetInt("animationDuration", value);
            }
        }
        #endregion // AnimationDuration

    }
}
