namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Class for defining the border layout properties.
    /// </summary>
    public class BorderLayoutModel : ModelBase
    {
        /// <summary>
        /// Gets/Sets ShowHeader property
        /// </summary>
        public bool? ShowHeader
        {
            // The four Show flags are nullable, and BorderLayoutWrapper passes null straight
            // through, so each flag can hold true, false or no value.
            get { return GetBool("showHeader"); }
            set { SetBool("showHeader", value); }
        }

        /// <summary>
        /// Gets/Sets ShowFooter property
        /// </summary>
        public bool? ShowFooter
        {
            get { return GetBool("showFooter"); }
            set { SetBool("showFooter", value); }
        }

        /// <summary>
        /// Gets/Sets ShowLeft property
        /// </summary>
        public bool? ShowLeft
        {
            get { return GetBool("showLeft"); }
            set { SetBool("showLeft", value); }
        }       

        /// <summary>
        /// Gets/Sets ShowRight property
        /// </summary>
        public bool? ShowRight
        {
            get { return GetBool("showRight"); }
            set { SetBool("showRight", value); }
        }

        /// <summary>
        /// Gets/Sets LeftWidth property
        /// </summary>
        public string LeftWidth
        {
            // The widths are strings rather than numbers, and no check on their content is made in
            // this class.
            get { return GetString("leftWidth"); }
            set { SetString("leftWidth", value); }
        }

        /// <summary>
        /// Gets/Sets RightWidth property
        /// </summary>
        public string RightWidth
        {
            get { return GetString("rightWidth"); }
            set { SetString("rightWidth", value); }
        }      
        
    }
}
