using System;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Extends the default JsonResult implementation returned by Controller.Json() which imposes limit on JSON data length.
	/// This implementation allows us to change the MaxJsonLength.
	/// </summary>
	public class LargeJsonResult : JsonResult
	{
		/// <summary>
		/// Constant ctor. MaxJsonLength set to max int value.
		/// </summary>
		public LargeJsonResult()
		{
			// Setting MaxJsonLength to int.MaxValue as we are extending the base functionality which limits
			// the json length to 102400 characters.
			MaxJsonLength = Int32.MaxValue;
			RecursionLimit = 100;
		}

		/// <summary>
		/// Gets or sets the max length of the Json result.
		/// </summary>
		public int MaxJsonLength
		{
			get;
			set;
			}
			
		/// <summary>
		/// Gets or sets the max level of recursion the default serializer.
		/// </summary>
		public int RecursionLimit
		{
			get;
			set;
		}

		/// <summary>
		/// Overriden. Writes the data serialized with Json.NET, with dates in UTC.
		/// Used by Controller.Json() to create instance of LargeJsonResult - the controller action return type can remain ActionResult/JsonResult.
		/// </summary>
		/// <param name="context"></param>
		/// <exception cref="T:System.ArgumentNullException"></exception>
		public override void ExecuteResult(ControllerContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}

			// GET is refused unless JsonRequestBehavior is AllowGet, which is why the DataUtils
			// helpers set AllowGet.
			if (JsonRequestBehavior == JsonRequestBehavior.DenyGet && string.Equals(context.HttpContext.Request.HttpMethod, "GET", StringComparison.OrdinalIgnoreCase))
			{
				throw new InvalidOperationException(SR.GetString("Common_JsonRequestGetNotAllowed"));
			}

			var response = context.HttpContext.Response;
			if (!String.IsNullOrEmpty(ContentType))
			{
				response.ContentType = ContentType;
			}
			else
			{
				// Without an explicit ContentType the response is labelled application/json.
				response.ContentType = "application/json";
			}
			if (ContentEncoding != null)
			{
				response.ContentEncoding = ContentEncoding;
			}
			// Null Data writes an empty body, not the text "null".
			if (Data != null)
			{
				// Json.NET writes DateTime values in UTC. Local values are converted and
				// Unspecified ones are taken as UTC, so a Local 12:00 at UTC+2 goes out as 10:00Z.
				JsonSerializerSettings serializer = new JsonSerializerSettings
				{
					DateTimeZoneHandling = DateTimeZoneHandling.Utc
				};
				response.Write(JsonConvert.SerializeObject(Data, serializer));
			}
		}
	}
}
