using System;   
using System.Web;
using System.Text;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents a class that is used to send JSON-formatted content to the response with a MaxJsonLength value of Int32.MaxValue, 
    /// it extends the JsonResult from MVC
    /// </summary>
    public class LargeJsonResult : JsonResult
    {

        /// <summary>
        /// Initializes a new instance of the LargeJsonResult
        /// </summary>
        public LargeJsonResult()
        {
            // Lifts the serializer's length limit to the largest int so big result sets do not
            // fail on length.
            MaxJsonLength = Int32.MaxValue;
            RecursionLimit = 100;
        }
        /// <summary>
        /// Gets or sets the maximum length of JSON strings accepted by the serializer.
        /// </summary>
        public int MaxJsonLength { get; set; }
        /// <summary>
        /// Gets or sets the recursion limit value.
        /// </summary>
        public int RecursionLimit { get; set; }
        /// <summary>
        /// Enables processing of the result of an action method by a custom type that inherits from the <see cref="LargeJsonResult"/> class.
        /// </summary>
        /// <param name="context">The context within which the result is executed.</param>
        public override void ExecuteResult(ControllerContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            // Same GET check as JsonResult, with the message taken from this assembly's resources.
            if (this.JsonRequestBehavior == JsonRequestBehavior.DenyGet && String.Equals(context.HttpContext.Request.HttpMethod, "GET", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(Infragistics.Web.Mvc.SR.GetString("Common_JsonRequestGetNotAllowed"));
            }
            HttpResponseBase response = context.HttpContext.Response;
            if (!String.IsNullOrEmpty(this.ContentType))
            {
                response.ContentType = this.ContentType;
            }
            else
            {
                // When no content type is set, application/json is used.
                response.ContentType = "application/json";
            }
            if (this.ContentEncoding != null)
            {
                response.ContentEncoding = this.ContentEncoding;
            }
            if (this.Data != null)
            {
                // A new serializer is built for each execution so the limits set on this instance
                // are used.
                JavaScriptSerializer serializer = new JavaScriptSerializer() { 
                            MaxJsonLength = this.MaxJsonLength,
                            RecursionLimit = this.RecursionLimit
                };
            response.Write(serializer.Serialize(this.Data));
            }
        }
    }
}
