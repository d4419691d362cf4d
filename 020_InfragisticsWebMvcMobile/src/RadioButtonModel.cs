using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Web.Mvc;
using System.Web.UI;
using System.Linq.Expressions;
using System.Web.UI.WebControls;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Model representing an input of type "radio".
	/// </summary>
	public class RadioButtonModel : MobileWidgetBase
	{
		/// <summary>
		/// Backing field for Selector; null or empty means the default radio input selector is
		/// used.
		/// </summary>
		private string _selector;

		public RadioButtonModel() : base() { }

		#region Properties

		/// <summary>
		/// The text of the inputs label.
		/// </summary>
		/// <value>The text of the label.</value>
		public string Text { get; set; }

		/// <summary>
		/// By setting a group name for radio inputs a user can navigate between them using the keyboard. 
		/// Further, groups of radio inputs can be wrapped in fieldsets and styled to appear grouped with theme options.
		/// </summary>
		internal string GroupName { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if the radio button is selected.
		/// </summary>
		/// <value>True if the button is selected, false otherwise.</value>
		public bool? Selected { get; set; }

		#endregion

		/// <summary>
		/// Gets the id name for the widget.  This value is used to set the element ID when one is not provided at widget creation.
		/// </summary>
		/// <value>The id name of the widget.</value>
		public override string IdName
		{
			get { return "RadioButton"; }
		}

		/// <summary>
		/// Overridden only to hide it from IntelliSense and designers; the behaviour is the base
		/// one.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override bool UseNative
		{
			get { return base.UseNative; }
			set { base.UseNative = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string Selector
		{
			get
			{
				if (string.IsNullOrEmpty(_selector))
				{
					// Matches every radio input, so this selector is not tied to any one button.
					_selector = "input[type='radio']";
				}

				return _selector;
			}
			set
			{
				_selector = value;
			}
		}

		/// <summary>
		/// Gets or sets the value for this radio button
		/// </summary>
		/// <value>The value for this radio button.</value>
		internal string Value { get; set; }
	}
}
