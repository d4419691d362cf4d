/*
 * Request options for XMLA calls: a nullable withCredentials flag and a beforeSend value kept as a
 * JS literal. The wrapper edits them in place and returns itself for chaining.
 */
namespace Infragistics.Web.Mvc
{
	public class XmlaRequestOptions : ModelBase
	{

		public XmlaRequestOptions() { }

		public bool? WithCredentials 
		{
			set { SetBool("withCredentials", value);}
	        get { return GetBool("withCredentials"); }
		}

		public string BeforeSend 
		{
	        get { return GetJSLiteral("beforeSend"); }
			set { SetJSLiteral("beforeSend", value); }
		}

	}

	public class XmlaRequestOptionsWrapper
	{
		public XmlaRequestOptions Model { get; set; }

		public XmlaRequestOptionsWrapper (XmlaRequestOptions model)
		{
			Model = model;
		}

		/// <summary>
		/// Takes a plain bool, so the wrapper can set the flag but not clear it back to null.
		/// </summary>
		public XmlaRequestOptionsWrapper WithCredentials (bool withCredentials)
		{
			Model.WithCredentials = withCredentials;

			return this;
		}

		public XmlaRequestOptionsWrapper BeforeSend (string beforeSend)
		{
			Model.BeforeSend = beforeSend;

			return this;
		}
	}
}
