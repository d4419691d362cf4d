using System;
using System.Diagnostics;
using System.Web;
using System.Web.SessionState;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// A class that implements HttpHandler interface and supports status for the file being uploaded.
	/// </summary>
	public class UploadStatusHandler : IHttpHandler
	{

		#region IHttpHandler Members

		/// <summary>
		/// Determines if the handler is reusable. 
		/// </summary>
		public bool IsReusable 
		{
			get { return false; }
		}

		/// <summary>
		/// Process request to status handler, handles: status for uploads, cancel upload.
		/// </summary>
		/// <param name="context">The HTTP context for this request</param>
		public void ProcessRequest(HttpContext context)
		{
			// Key and command come from either the query string or form fields; a missing key is
			// passed to the manager as null.
			string key     = context.Request["key"];
			string command = context.Request["command"];
			string result  = string.Empty;
			UploadProgressManager manager = UploadProgressManager.Instance;

			// An unknown or missing command falls through and an empty body is written, so the
			// poll still gets a reply.
			switch (command)
			{
				case "status":
					result = manager.CommandGetStatus(key);
					break;

				// Cancel returns no payload; the client learns the outcome from its next status
				// poll.
				case "cancel":
					manager.CancelUpload(key);
					break;

				case "fileSize":
					result = manager.CommandGetFileSize(key);
					break;
			}

			try
			{
				context.Response.ContentType = "application/json";
				context.Response.Write(result);
				// Flushing to a browser that has gone away would throw, so it is skipped; write
				// errors are only traced, never rethrown.
				if (context.Response.IsClientConnected) 
				{
					context.Response.Flush();
				}
			}
			catch (Exception ex)
			{
				Trace.TraceError("Exception thrown in Process Request: {0}", ex.Message);
			}
		}

		#endregion IHttpHandler Members
	}
}
