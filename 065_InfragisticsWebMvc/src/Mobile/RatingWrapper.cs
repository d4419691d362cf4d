namespace Infragistics.Web.Mvc.Mobile
{
	#region using

	using System.Linq;
	using System.Web.Mvc;

	#endregion //using

	/// <summary>
	/// Fluent builder for a rating. Each method sets a model option and returns this. Render emits
	/// the markup.
	/// </summary>
	public class RatingWrapper
	{
		#region Fields

		private HtmlHelper _helper;
		public RatingModel Model { get; set; }

		#endregion //Fields

		#region Constructor

		public RatingWrapper(HtmlHelper helper)
		{
			this._helper = helper;
			this.Model = new RatingModel();
		}

		#endregion //Constructor

		#region Methods

		#region ID

		public RatingWrapper ID(string id)
		{
			this.Model.ID = id;
			return this;
		}

		#endregion //ID

		#region InputName

		/// <summary>
		/// Gets/sets the name to use as the key name to read the data from the client
		/// when posting back to the server which will also be the name of the hidden input that is used to transmit the information back from the
		/// client when AJAX requests to the server are not being made.
		/// </summary>
		public RatingWrapper InputName(string inputName)
		{
			this.Model.InputName = inputName;
			return this;
		}

		#endregion //InputName

		#region Value
		/// <summary>
		/// Sets the initial rating value.
		/// </summary>
		public RatingWrapper Value(double? value)
		{
			this.Model.Value = value;
			return this;
		}
		#endregion //Value

		#region VoteCount
		/// <summary>
		/// Sets the vote count which determines the quantity of stars
		/// </summary>
		public RatingWrapper VoteCount(int? voteCount)
		{
			this.Model.VoteCount = voteCount;
			return this;
		}
		#endregion //VoteCount

		#region ReadOnly

		/// <summary>
		/// Sets whether the rating control is read only.
		/// </summary>
		public RatingWrapper ReadOnly(bool? readOnly)
		{
			this.Model.ReadOnly = readOnly;
			return this;
		}
		#endregion //ReadOnly

		#region VoteWidth
		/// <summary>
		/// Sets the vote width.
		/// </summary>
		public RatingWrapper VoteWidth(int? voteWidth)
		{
			this.Model.VoteWidth = voteWidth;
			return this;
		}
		#endregion //VoteWidth

		#region VoteHeight
		/// <summary>
		/// Sets the vote height.
		/// </summary>
		public RatingWrapper VoteHeight(int? voteHeight)
		{
			this.Model.VoteHeight = voteHeight;
			return this;
		}
		#endregion //VoteHeight

		#region Render
		public MvcHtmlString Render()
		{
			// A new renderer is made on every call, so Render can be called more than once and
			// reflects the current model.
			return MvcHtmlString.Create(new MobileRatingRenderer(this._helper, this.Model).Render());
		}
		#endregion //Render


		#endregion //Methods
	}
}
