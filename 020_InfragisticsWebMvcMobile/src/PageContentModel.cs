using System;
using System.Text;
using System.Web.Mvc;
using System.ComponentModel;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Model for a page or dialog category's content
	/// </summary>
	public class PageContentModel : ContentModel
	{
		
		private string _selector;

		/// <summary>
		/// Creates a new instance of the PageContentModel class
		/// </summary>
		public PageContentModel()
		{
		}

		/// <summary>
		/// Creates a new instance of the PageContentModel class
		/// </summary>
		/// <param name="context">The context</param>
		public PageContentModel(ViewContext context)
			:base(context)
		{
		}

		/// <summary>
		/// Gets or sets whether the button should be rendered as a small button
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override bool? Mini
		{
			get
			{
				// A page content area is never mini; reads always return false, and writes throw
				// NotSupportedException.
				return false;
			}
			set
			{
				throw new NotSupportedException(
					string.Format(
						SR.GetString("LE_CannotSetPropertyMessage",
						"Mini", this.GetType().Name))
						);
			}
		}
		/// <summary>
		/// Gets or sets whether to progressively enhance the control or render in its native form
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override bool UseNative
		{
			get
			{
				// Native rendering does not apply here, and the setter rejects any value.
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
		/// Gets or sets the selector used for css styling
		/// </summary>
		public override string Selector
		{
			get
			{
				// An empty selector falls back to the content role, the same as never setting it.
				if(string.IsNullOrEmpty(_selector))
					_selector = ":jqmData(role='content')";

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
				return "PageContent";
			}
		}
	}
}
