using System.Web.UI;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Model for a SelectMenu's placeholder item
	/// </summary>
	public class SelectMenuItemPlaceholder : SelectMenuItem
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SelectMenuItemPlaceholder"/> class.
		/// </summary>
		public SelectMenuItemPlaceholder()
			: base()
		{
			// The placeholder flag is set in the store at construction, so every placeholder item
			// renders that attribute.
			this.SetString("placeholder", "true");
		}

		/// <summary>
		/// Gets or sets the value to be set if the menu is a member of
		/// a form that is submitted.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string Value
		{
			get
			{
				// A placeholder never posts a value, and since there is no setter, assignments
				// reach the base storage but are never read back.
				return null;
			}
		}

		/// <summary>
		/// Gets or sets whether this item is selected.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override bool? Selected
		{
			get
			{
				// A placeholder can never be marked selected.
				return null;
			}
		}
	}
}
