using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents the view model for the jQuery Mobile Link component.
	/// </summary>
	public class LinkModel : ButtonModel, ILinkWidget
	{
		private string _href;
		private string _target;

		private string _selector;

		/// <summary>
		/// Initializes a new instance of the LinkModel class.
		/// </summary>
		public LinkModel()
		{
		}
		#region Public Properites

		/// <summary>
		/// Gets or sets the destination of the html anchor tag.
		/// </summary>
		public string NavigateUrl
		{
			get { return _href; }
			set { _href = value; }
		}

		/// <summary>
		/// Gets or sets the name of the target window or frame that should be rendered
		/// </summary>
		public string Target
		{
			get { return _target; }
			set { _target = value; }
		}

		/// <summary>
		/// Gets or sets whether the target page will be loaded asynchronously
		/// </summary>
		public bool? Ajax
		{
			get { return GetBool("ajax"); }
			set { SetBool("ajax", value); }
		}

		/// <summary>
		/// Gets or sets whether the transition should be reversed
		/// </summary>
		public bool ReverseDirection
		{
			// The reverse flag lives in the "direction" key and is present only while it is true.
			get { return GetString("direction") == "reverse"; }
			set
			{
				if (value)
				{
					this.SetString("direction", "reverse");
				}
				else
				{
					// false removes the key outright rather than storing an empty value, so no
					// attribute is emitted.
					this.Store.Remove("direction");
				}
			}
		}

		/// <summary>
		/// Gets or sets whether you want to allow your document to be cached in the DOM
		/// </summary>
		public bool? DomCache
		{
			get { return GetBool("domCache"); }
			set { SetBool("domCache", value); }
		}

		/// <summary>
		/// Gets or sets whether the target page loading should also be prefetched
		/// </summary>
		public bool? Prefetch
		{
			get { return GetBool("prefetch"); }
			set { SetBool("prefetch", value); }
		}

		/// <summary>
		/// Gets or sets the transition style that this link should use
		/// </summary>
		public string Transition
		{
			get { return GetString("transition"); }
			set { SetString("transition", value); }
		}

		/// <summary>
		/// Gets or sets the destination relationship of the of the target page
		/// </summary>
		public string DestinationRelationship
		{
			get { return GetString("rel"); }
			set { SetString("rel", value); }
		}

		/// <summary>
		/// Gets or sets the the rendering style that this link should use
		/// </summary>
		public LinkRenderMode RenderMode
		{
			get
			{

				string setting = GetString("role");

				// "none" reads as Native and "button" as Button; a missing or unknown role reads
				// as Link.
				if (setting == "none")
					return LinkRenderMode.Native;
				else if (setting == "button")
					return LinkRenderMode.Button;
				else
					return LinkRenderMode.Link;
			}
			set
			{
				if (value == LinkRenderMode.Link)
				{
					// Link is the default and is kept by removing the role key, so the anchor
					// carries no role attribute.
					this.Store.Remove("role");
				}
				else if (value == LinkRenderMode.Button)
				{
					this.SetString("role", "button");
				}
				else
				{
					this.SetString("role", "none");
				}
			}
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Gets or sets whether to progressively enhance the control or render in its native form
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override bool UseNative
		{
			get
			{
				// Links never render natively through this property, and setting it throws.
				return false;
			}
			set
			{
				throw new NotSupportedException(
					string.Format(
						SR.GetString("LE_CannotSetPropertyMessage",
						"UseNative", this.GetType().Name))
						);
			}
		}

		/// <summary>
		/// Gets or sets whether the the inner html input tag should be rendered as type submit
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool IsSubmitButton
		{
			get
			{
				// A link is never a submit button; assigning this throws NotSupportedException.
				return false;
			}
			set
			{
				throw new NotSupportedException(
					string.Format(
						SR.GetString("LE_CannotSetPropertyMessage",
						"IsSubmitButton", this.GetType().Name))
						);
			}
		}

		/// <summary>
		/// Gets or sets the selector used for css styling
		/// </summary>
		public override string Selector
		{
			get
			{
				// An empty selector falls back to the button role selector.
				if (string.IsNullOrEmpty(_selector))
					_selector = ":jqmData(role='button')";

				return _selector;
			}
			set
			{
				_selector = value;
			}
		}

		/// <summary>
		/// Gets the widget's name to be rendered as the components ID prefix
		/// </summary>
		public override string IdName
		{
			get
			{
				return "Link";
			}
		}
		#endregion
	}
}
