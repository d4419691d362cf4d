using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using System.Web.UI;
using System.Linq.Expressions;
using System.Web.UI.WebControls;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Popup options live in the model's key store through GetBool and GetString, so a null value
	/// leaves that option out instead of writing a default.
	/// </summary>
	public class PopupModel : ContentModel
	{
		private string _selector;

		public PopupModel() : base() { }

		public PopupModel(ViewContext context) : base(context) { }

		#region Properties

		/// <summary>
		/// Determines if the popup window should have round corners.
		/// </summary>
		public bool? Corners
		{
			get { return GetBool("corners"); }
			set { SetBool("corners", value); }
		}

		/// <summary>
		/// Theme to use for the overlay background behind the popup window with data-overlay-theme.
		/// </summary>
		public string OverlayTheme
		{
			get { return GetString("overlayTheme"); }
			set { SetString("overlayTheme", value); }
		}

		/// <summary>
		/// Determines if the popup window should have a shadow.
		/// </summary>
		public bool? Shadow
		{
			get { return GetBool("shadow"); }
			set { SetBool("shadow", value); }
		}

		public string Transition
		{
			get { return GetString("transition"); }
			set { SetString("transition", value); }
		}

		public string PositionTo
		{
			get { return GetString("positionTo"); }
			set { SetString("positionTo", value); }
		}

		public string Tolerance
		{
			get { return GetString("tolerance"); }
			set { SetString("tolerance", value); }
		}

		/// <summary>
		/// Joins the four sides in top, right, bottom, left order; SetTolerance(10, 20, 30, 40)
		/// stores "10,20,30,40".
		/// </summary>
		public void SetTolerance(int top, int right, int bottom, int left)
		{
			Tolerance = top + "," + right + "," + bottom + "," + left;
		}

		public bool? History
		{
			get { return GetBool("history"); }
			set { SetBool("history", value); }
		}

		#endregion

		public override string Selector
		{
			get
			{
				// An empty string counts as unset, so assigning "" falls back to the default popup
				// selector on the next read.
				if (string.IsNullOrEmpty(_selector))
				{
					_selector = ":jqmData(role='popup')";
				}

				return _selector;
			}
			set
			{
				_selector = value;
			}
		}

		/// <summary>
		/// Gets the id name for the widget.  This value is used to set the element ID when one is not provided at widget creation.
		/// </summary>
		/// <value>
		/// The id name of the widget.
		/// </value>
		public override string IdName
		{
			// Used as the base of the element ID when no ID was given.
			get { return "Popup"; }
		}
	}
}
