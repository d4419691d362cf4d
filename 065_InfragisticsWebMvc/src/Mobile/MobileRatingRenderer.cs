/*
 * Renders a rating element for a RatingModel. BeforeRenderingElement runs the base step first,
 * then fills the element with one hidden input named after InputName, falling back to the model's
 * ID, and merges the model's HtmlAttributes onto the element.
 */
namespace Infragistics.Web.Mvc.Mobile
{
    #region using

    using System;
    using System.Web.Mvc;
    using System.Web.UI;

    #endregion //using

    internal class MobileRatingRenderer : MobileRendererBase
	{
		#region Fields
		private RatingModel _rating;
		#endregion //Fields

		#region Constructor
		public MobileRatingRenderer(HtmlHelper helper, RatingModel model) : base( helper, model )
		{
			// The base constructor has already received model by the time this check runs.
			if (null == model)
			{
				throw new ArgumentNullException("model");
			}

			this._rating = model;
		}
		#endregion //Constructor

		#region Properties

		#region RoleName
		protected override string RoleName
		{
			get
			{
				return "igrating"; 
			}
		}
		#endregion //RoleName

		#endregion //Properties

		#region Infrastructure

		#region Resource

		public override string Resource
		{
			get
			{
				return "igmRating";
			}
		}
		#endregion //Resource

		#endregion //Infrastructure
		
		#region Render
		protected override void BeforeRenderingElement(TagBuilder tag)
		{
			base.BeforeRenderingElement(tag);


			var id = this._rating.ID;

			// Rating has to create a hidden input because the rating is collecting
			// a single data item and posting that information back server.
			if (string.IsNullOrEmpty(this._rating.InputName))
			{
				// Writes into the model itself, so InputName keeps the ID after rendering.
				this._rating.InputName = id;
			}

			var txtTag = new TagBuilder("input");

			txtTag.MergeAttribute("name", this._rating.InputName);
			txtTag.MergeAttribute("type", "hidden");

			tag.MergeAttributes(this._rating.HtmlAttributes);
			// Replaces any inner HTML set earlier, including by the base call.
			tag.InnerHtml = txtTag.ToString(TagRenderMode.Normal);
		}
		#endregion // Render
	}
}
