namespace Infragistics.Web.Mvc.Mobile
{
    #region using

    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;

    #endregion //using

    /// <summary>
    /// Server-side options for the mobile rating widget, plus static helpers to read the posted
    /// value back.
    /// </summary>
    public class RatingModel : MobileModelBase
	{
		#region Fields

		private string _selector;

		#endregion //Fields

		#region Constructor

		public RatingModel() : base() { }

		#endregion // Constructor

		#region Properties

		#region InputName

		/// <summary>
		/// Gets/sets the name to use as the key name to read the data from the client
		/// when posting back to the server which will also be the name of the hidden input that is used to transmit the information back from the
		/// client when AJAX requests to the server are not being made.
		/// </summary>
		public string InputName
		{
			get
			{
				return this.GetString("inputName");
			}
			set
			{
				this.SetString("inputName", value);
			}
		}
		#endregion //InputName

		#region HtmlAttributes
		/// <summary>
		/// Gets/sets the custom HTML attributes to render on the rating
		/// </summary>
		public IDictionary<string, object> HtmlAttributes { get; set; }
		#endregion //HtmlAttributes

		#region Value

		/// <summary>
		/// Gets/sets the initial value for the selected.
		/// </summary>
		public double? Value
		{
			get
			{
				return this.GetDouble("value");
			}
			set
			{
				this.SetDouble("value", value);
			}
		}

		#endregion //Value

		#region VoteCount

		/// <summary>
		/// Gets/sets the vote count which determines the quantity of stars
		/// </summary>
		public int? VoteCount
		{
			get
			{
				return this.GetInt("voteCount");
			}
			set
			{
				this.SetInt("voteCount", value);
			}
		}

		#endregion //VoteCount

		#region ReadOnly

		/// <summary>
		/// Gets/sets whether the rating control is read only.
		/// </summary>
		public bool? ReadOnly
		{
			get
			{
				return this.GetBool("readOnly");
			}
			set
			{
				this.SetBool("readOnly", value);
			}
		}

		#endregion //ReadOnly

		#region VoteWidth

		/// <summary>
		/// Gets/sets the vote width.
		/// </summary>
		public int? VoteWidth
		{
			get
			{
				return this.GetInt("voteWidth");
			}
			set
			{
				this.SetInt("voteWidth", value);
			}
		}

		#endregion //VoteWidth

		#region VoteHeight

		/// <summary>
		/// Gets/sets the vote height.
		/// </summary>
		public int? VoteHeight
		{
			get
			{
				return this.GetInt("voteHeight");
			}
			set
			{
				this.SetInt("voteHeight", value);
			}
		}

		#endregion //VoteHeight

		#endregion //Properties

		#region Public Static Methods

		#region GetClientValue

		/// <summary>
		/// Gets the value that was transmited from the client rating control
		/// </summary>
		/// <param name="request">The HttpRequest instance.</param>
		public static double? GetClientValue(HttpRequest request, string name)
		{
			NameValueCollection nvc = request.Params;
			// A missing request parameter yields null rather than an exception.
			return StrToNum( nvc == null ? null : nvc[ name ] );
		}
		/// <summary>
		/// Gets the value that was transmited from the client rating control
		/// </summary>
		/// <param name="controller">The Controller instance.</param>
		public static double? GetClientValue(Controller controller, string name)
		{
			if ( null == controller || null == controller.Request )
			{
				return null;
			}
			NameValueCollection nvc = controller.Request.Params;
			return StrToNum( nvc == null ? null : nvc[ name ] );
		}
		/// <summary>
		/// Gets the value that was transmited from the client rating control
		/// </summary>
		/// <param name="helper">The HtmlHelper instance</param>
		public static double? GetClientValue(HtmlHelper helper, string name)
		{
			return StrToNum(StringFromClient(helper, name));
		}

		/// <summary>
		/// Null, "", the literal text "null", or text that does not convert all yield null. For
		/// example, "3.5" gives 3.5 and "abc" gives null.
		/// </summary>
		private static double? StrToNum(string str)
		{
			if (null == str) return null;
			double result;
			if (str.Length > 0 && str != "null")
			{
				if (ConvertUtils.TryChangeType<double>(str, out result))
				{
					return result;
				}
			}
			return null;
		}

		private static string StringFromClient(HtmlHelper helper, string name)
		{
			NameValueCollection nvc = null;
			object request = null;
			// Take request instance from the ViewData
			if (null != helper && null != helper.ViewContext && null != helper.ViewContext.HttpContext)
			{
				// The view's own HttpContext is preferred. The static current context is the
				// fallback only when the helper has none.
				request = helper.ViewContext.HttpContext.Request;
			}
			// Take request instance from the context
			if (null == request && System.Web.HttpContext.Current != null)
			{
				request = System.Web.HttpContext.Current.Request;
			}
			// Get Form collection of the request
			if (request is System.Web.HttpRequestBase)
			{
				nvc = ((HttpRequestBase)request).Params;
			}
			else if (request is HttpRequest)
			{
				nvc = ((HttpRequest)request).Params;
			}
			if (nvc != null)
			{
				return nvc[name];
			}
			return null;
		}
		#endregion //GetClientValue
		#endregion // Public Static Methods

		#region Overrides

		#region Selector
		public override string Selector
		{
			get
			{
				// The default applies whenever the value is null or empty, so assigning ""
				// restores it.
				if (string.IsNullOrEmpty(this._selector))
				{
					this._selector = ":jqmData(role='igrating')" ;
				}

				return this._selector;
			}
			set
			{
				this._selector = value;
			}
		}
		#endregion // Selector

		#region IdName
		public override string IdName
		{
			get
			{
				return "Rating";
			}
		}
		#endregion // IdName

		#endregion // Overrides
	}
}
