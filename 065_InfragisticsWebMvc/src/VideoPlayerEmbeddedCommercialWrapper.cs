namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class VideoPlayerEmbeddedCommercialWrapper
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public VideoPlayerEmbeddedCommercial Model { get; set; }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="model">
        /// This is the default element comment
        /// </param>
        public VideoPlayerEmbeddedCommercialWrapper(VideoPlayerEmbeddedCommercial model)
        {
            // Every setter below writes to this one instance and returns the wrapper, so calls
            // chain in any order; repeating a call overwrites the earlier value.
            Model = model;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="startTime">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerEmbeddedCommercialWrapper StartTime(int startTime)
        {
            // Takes a plain int, so through the wrapper the start time can be set but not cleared
            // back to null.
            Model.StartTime = startTime;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="endTime">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerEmbeddedCommercialWrapper EndTime(int endTime)
        {
            // No order against StartTime is enforced; EndTime(5) after StartTime(10) is stored as
            // it is.
            Model.EndTime = endTime;
            return this;
        }
         
        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="link">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerEmbeddedCommercialWrapper Link(string link)
        {
            Model.Link = link;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="title">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerEmbeddedCommercialWrapper Title(string title)
        {
            Model.Title = title;
            return this;
        }
    }
}
