namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Specifies the collision avoidance actions for items that overlap.
    /// </summary>
    public enum CollisionAvoidanceType
    {
        /// <summary>
        /// No collision avoidance.
        /// </summary>
        None,

        /// <summary>
        /// Items that collide are omitted.
        /// </summary>
        Omit,

        /// <summary>
        /// Items that collide are faded.
        /// </summary>
        Fade,

        /// <summary>
        /// Items that collide are shifted, or omitted if shifting is not possible.
        /// </summary>
        OmitAndShift,

        /// <summary>
        /// Items that collide are shifted, or faded if shifting is not possible.
        /// </summary>
        FadeAndShift
    }
}
