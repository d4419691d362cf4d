using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents a set of options for the <see cref="GridUpdating"/>.
	/// </summary>
	public class RowEditDialogOptions : ModelBase
	{
		/// <summary>
		///	Gets or sets the label to use for values in the captions column.
		/// </summary>
		/// <value>
		/// Returns a string value that sets the label to use for values in the captions column.
		/// </value>
		public string CaptionLabel
		{
			get
			{
				return this.GetString("captionLabel");
			}
			set
			{
				this.SetString("captionLabel", value);
			}
		}

		/// <summary>
		///	Gets or sets the area to constrain the dialog to when moving it.
		/// </summary>
		/// <value>
		/// Returns a string value that sets the area to constrain the dialog to when moving it.
		/// </value>
		public string Containment
		{
			get
			{
				return this.GetString("containment");
			}
			set
			{
				this.SetString("containment", value);
			}
		}

		/// <summary>
		///	Gets or sets the initial width of the RowEditDialog.
		/// </summary>
		/// <value>
		/// Returns a string value that sets the initial width of the RowEditDialog.
		/// </value>
		public string Width
		{
			get
			{
				// Width and Height are kept as text, so any unit given stays as written. Nothing
				// here parses or checks them.
				return this.GetString("width");
			}
			set
			{
				this.SetString("width", value);
			}
		}

		/// <summary>
		///	Gets or sets the initial height of the RowEditDialog.
		/// </summary>
		/// <value>
		/// Returns a string value that sets the initial height of the RowEditDialog.
		/// </value>
		public string Height
		{
			get
			{
				return this.GetString("height");
			}
			set
			{
				this.SetString("height", value);
			}
		}

		/// <summary>
		///	Gets or sets the duration of animation.
		/// </summary>
		/// <value>
		/// Returns a <see cref="int"/> value that sets the duration of animation.
		/// </value>
		public int? AnimationDuration
		{
			get
			{
				// The value is a plain number with no unit attached. Null means no duration was
				// given.
				return this.GetInt("animationDuration");
			}
			set
			{
				this.SetInt("animationDuration", value);
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates if all editors are displayed at all times.
		/// </summary>
		/// <value>
		/// Returns a value indicating if all editors are displayed at all times.
		/// Setting it to false will show the editors only if the user is manipulating something in the row.
		/// </value>
		public bool? ShowReadonlyEditors
		{
			get
			{
				// This is the dialog's own setting, separate from GridUpdating.ShowReadonlyEditors
				// even though the key text is the same. Each must be set on its own object.
				return this.GetBool("showReadonlyEditors");
			}
			set
			{
				this.SetBool("showReadonlyEditors", value);
			}
		}

		/// <summary>
		///	Gets or sets a value that indicates if this dialog should render editors for hidden columns.
		/// </summary>
		/// <value>
		/// Returns a value that indicates if this dialog should render editors for hidden columns.
		/// </value>
		public bool? ShowEditorsForHiddenColumns
		{
			get
			{
				return this.GetBool("showEditorsForHiddenColumns");
			}
			set
			{
				this.SetBool("showEditorsForHiddenColumns", value);
			}
		}

		/// <summary>
		///	Gets or sets the width of the name column.
		/// </summary>
		/// <value>
		/// Returns a string value that sets the width of the name column.
		/// </value>
		public string NamesColumnWidth
		{
			get
			{
				return this.GetString("namesColumnWidth");
			}
			set
			{
				this.SetString("namesColumnWidth", value);
			}
		}

		/// <summary>
		///	Gets or sets the width of the editors column.
		/// </summary>
		/// <value>
		/// Returns a string value that sets the width of the editors column.
		/// </value>
		public string EditorsColumnWidth
		{
			get
			{
				return this.GetString("editorsColumnWidth");
			}
			set
			{
				this.SetString("editorsColumnWidth", value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating if the Done and Cancel buttons will be displayed.
		/// </summary>
		/// <value>
		/// Returns a value indicating if the Done and Cancel buttons will be displayed.
		/// </value>
		public bool? ShowDoneCancelButtons
		{
			get
			{
				// Separate from GridUpdating.ShowDoneCancelButtons: setting one does not set the
				// other.
				return this.GetBool("showDoneCancelButtons");
			}
			set
			{
				this.SetBool("showDoneCancelButtons", value);
			}
		}

		/// <summary>
		///	Gets or sets the Template string to use when rendering the main contents of this dialog.
		/// </summary>
		/// <value>
		/// Returns a string value that sets the template string to use when rendering the main contents of this dialog.
		/// </value>
		public string DialogTemplate
		{
			get
			{
				// The template text and the selector name are stored independently. Both may be
				// set, and nothing here chooses between them.
				return this.GetString("dialogTemplate");
			}
			set
			{
				this.SetString("dialogTemplate", value);
			}
		}

		/// <summary>
		///	Gets or sets the name of a globally registered template selector function to use when rendering the main contents of this dialog.
		/// </summary>
		/// <value>
		/// Returns a string value that sets the name of a globally registered template selector function to use when rendering the main contents of this dialog.
		/// </value>
		public string DialogTemplateSelector
		{
			get
			{
				// Only the function's name is stored. It is looked up on the client, so it must be
				// registered globally there.
				return this.GetString("dialogTemplateSelector");
			}
			set
			{
				this.SetString("dialogTemplateSelector", value);
			}
		}

		/// <summary>
		///	Gets or sets the template string to use when rendering editors.
		/// </summary>
		/// <value>
		/// Returns a string value that sets the template string to use when rendering editors.
		/// </value>
		public string EditorsTemplate
		{
			get
			{
				// Editors have their own template and selector pair, independent of the dialog
				// template above.
				return this.GetString("editorsTemplate");
			}
			set
			{
				this.SetString("editorsTemplate", value);
			}
		}

		/// <summary>
		///	Gets or sets the name of the globally registered template selector function to use when rendering editors.
		/// </summary>
		/// <value>
		/// Returns a string value that sets the name of the globally registered template selector function to use when rendering editors.
		/// </value>
		public string EditorsTemplateSelector
		{
			get
			{
				return this.GetString("editorsTemplateSelector");
			}
			set
			{
				this.SetString("editorsTemplateSelector", value);
			}
		}
	}
}
