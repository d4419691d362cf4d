using System;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is a sub widget class for BorderLayout.
    /// </summary>
    public class BorderLayoutWrapper
    {
        /// <summary>
        /// Private, so once wrapped the model can be changed only through the methods below. The
        /// caller still holds the reference passed to the constructor and sees each change.
        /// </summary>
        private BorderLayoutModel Model
        {
            get;
            set;
        }

        /// <summary>
        /// Constructs a BorderLayout wrapper.
        /// </summary>
        /// <param name="borderLayoutModel">Object of type BorderLayoutModel</param>
        public BorderLayoutWrapper(BorderLayoutModel borderLayoutModel)
        {
            // No null check: a null model is stored, and the first setter call throws
            // NullReferenceException.
            Model = borderLayoutModel;
        }

        /// <summary>
        /// sets the ShowHeader property.
        /// </summary>
        /// <param name="showHeader">A bool value determines whether to display the header portion of border layout.</param>
        /// <returns type="BorderLayoutWrapper">BorderLayout wrapper object</returns>
        public BorderLayoutWrapper ShowHeader(bool? showHeader)
        {
            // Unlike ToolbarTextWrapper, the Show setters take bool?, so passing null writes null
            // into the model instead of requiring true or false.
            Model.ShowHeader = showHeader;
            return this;
        }

        /// <summary>
        /// sets the ShowFooter property.
        /// </summary>
        /// <param name="showFooter">A bool value determines whether to display the footer portion of border layout.</param>
        /// <returns type="BorderLayoutWrapper">BorderLayout wrapper object</returns>
        public BorderLayoutWrapper ShowFooter(bool? showFooter)
        {
            Model.ShowFooter= showFooter;
            return this;
        }

        /// <summary>
        /// sets the ShowLeft property.
        /// </summary>
        /// <param name="showLeft">A bool value determines whether to display the left portion of border layout.</param>
        /// <returns type="BorderLayoutWrapper">BorderLayout wrapper object</returns>
        public BorderLayoutWrapper ShowLeft(bool? showLeft)
        {
            Model.ShowLeft= showLeft;
            return this;
        }

        /// <summary>
        /// sets the ShowRight property.
        /// </summary>
        /// <param name="showRight">A bool value determines whether to display the right portion of border layout.</param>
        /// <returns type="BorderLayoutWrapper">BorderLayout wrapper object</returns>
        public BorderLayoutWrapper ShowRight(bool? showRight)
        {
            Model.ShowRight = showRight;
            return this;
        }

        /// <summary>
        /// sets the LeftWidth property.
        /// </summary>
        /// <param name="leftWidth">A string value determines width of the left portion of border layout.</param>
        /// <returns type="BorderLayoutWrapper">BorderLayout wrapper object</returns>
        public BorderLayoutWrapper LeftWidth(string leftWidth)
        {
            // The width string is passed through as given, with no check here.
            Model.LeftWidth = leftWidth;
            return this;
        }

        /// <summary>
        /// sets the RightWidth property.
        /// </summary>
        /// <param name="rightWidth">A string value determines width of the right portion of border layout.</param>
        /// <returns type="BorderLayoutWrapper">BorderLayout wrapper object</returns>
        public BorderLayoutWrapper RightWidth(string rightWidth)
        {
            Model.RightWidth = rightWidth;
            return this;
        }      

    }
}
