using Infragistics.Web.Mvc;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	///	Represents a wrapper around the <see cref="RowEditDialogOptions"/> to allow extensibility needs without the need to edit Ignite UI product files.
	/// </summary>
	public class RowEditDialogOptionsWrapper
	{
		/// <summary>
		/// Each wrapper creates one options object with it. Every method below writes into it and
		/// returns the same wrapper, so calls can be chained.
		/// </summary>
		private RowEditDialogOptions red = new RowEditDialogOptions();

		/// <summary>
		///	Sets the label to use for values in the captions column.
		/// </summary>
		/// <param name="label">Label to use for values in the captions column.</param>
		/// <returns>The modified <see cref="RowEditDialogOptionsWrapper"/></returns>
		public RowEditDialogOptionsWrapper CaptionLabel(string label)
		{
			// Values pass through unchecked, null included. A later call for the same option
			// replaces the earlier value.
			this.red.CaptionLabel = label;
			return this;
		}

		/// <summary>
		///	Sets the area to constrain the dialog to when moving it.
		/// </summary>
		/// <param name="containment">Area to constrain the dialog to when moving it.</param>
		/// <returns>The modified <see cref="RowEditDialogOptionsWrapper"/></returns>
		public RowEditDialogOptionsWrapper Containment(string containment)
		{
			this.red.Containment = containment;
			return this;
		}

		/// <summary>
		/// Sets the initial width of the RowEditDialog.
		/// </summary>
		/// <param name="width">Initial width value.</param>
		/// <returns>The modified <see cref="RowEditDialogOptionsWrapper"/></returns>
		public RowEditDialogOptionsWrapper Width(string width)
		{
			// Sizes are taken as text, so the unit the caller writes is kept as given.
			this.red.Width = width;
			return this;
		}

		/// <summary>
		/// Sets the initial height of the RowEditDialog.
		/// </summary>
		/// <param name="height">Initial height value.</param>
		/// <returns>The modified <see cref="RowEditDialogOptionsWrapper"/></returns>
		public RowEditDialogOptionsWrapper Height(string height)
		{
			this.red.Height = height;
			return this;
		}

		/// <summary>
		/// Sets the duration of animation.
		/// </summary>
		/// <param name="duration">Duration of animation.</param>
		/// <returns>The modified <see cref="RowEditDialogOptionsWrapper"/></returns>
		public RowEditDialogOptionsWrapper AnimationDuration(int? duration)
		{
			// Null is forwarded as is.
			this.red.AnimationDuration = duration;
			return this;
		}

		/// <summary>
		/// Sets a value that indicates if all editors are displayed at all times.
		/// </summary>
		/// <param name="show">Indicates if all editors are displayed at all times.</param>
		/// <returns>The modified <see cref="RowEditDialogOptionsWrapper"/></returns>
		public RowEditDialogOptionsWrapper ShowReadonlyEditors(bool? show)
		{
			this.red.ShowReadonlyEditors = show;
			return this;
		}

		/// <summary>
		/// Sets a value that indicates if this dialog should render editors for hidden columns.
		/// </summary>
		/// <param name="show">Indicates if this dialog should render editors for hidden columns.</param>
		/// <returns>The modified <see cref="RowEditDialogOptionsWrapper"/></returns>
		public RowEditDialogOptionsWrapper ShowEditorsForHiddenColumns(bool? show)
		{
			this.red.ShowEditorsForHiddenColumns = show;
			return this;
		}

		/// <summary>
		/// Sets the width of the name column.
		/// </summary>
		/// <param name="width">Width of the name column.</param>
		/// <returns>The modified <see cref="RowEditDialogOptionsWrapper"/></returns>
		public RowEditDialogOptionsWrapper NamesColumnWidth(string width)
		{
			this.red.NamesColumnWidth = width;
			return this;
		}

		/// <summary>
		/// Sets the width of the editors column.
		/// </summary>
		/// <param name="width">Width of the editors column.</param>
		/// <returns>The modified <see cref="RowEditDialogOptionsWrapper"/></returns>
		public RowEditDialogOptionsWrapper EditorsColumnWidth(string width)
		{
			this.red.EditorsColumnWidth = width;
			return this;
		}

		/// <summary>
		/// Sets a value indicating if the Done and Cancel buttons will be displayed.
		/// </summary>
		/// <param name="show">Indicates if the Done and Cancel buttons will be displayed.</param>
		/// <returns>The modified <see cref="RowEditDialogOptionsWrapper"/></returns>
		public RowEditDialogOptionsWrapper ShowDoneCancelButtons(bool? show)
		{
			this.red.ShowDoneCancelButtons = show;
			return this;
		}

		/// <summary>
		/// Sets the Template string to use when rendering the main contents of this dialog.
		/// </summary>
		/// <param name="template">Template string to use when rendering the main contents of this dialog.</param>
		/// <returns>The modified <see cref="RowEditDialogOptionsWrapper"/></returns>
		public RowEditDialogOptionsWrapper DialogTemplate(string template)
		{
			this.red.DialogTemplate = template;
			return this;
		}

		/// <summary>
		/// Sets the name of a globally registered template selector function to use when rendering the main contents of this dialog.
		/// </summary>
		/// <param name="selector">Name of a globally registered template selector function.</param>
		/// <returns>The modified <see cref="RowEditDialogOptionsWrapper"/></returns>
		public RowEditDialogOptionsWrapper DialogTemplateSelector(string selector)
		{
			this.red.DialogTemplateSelector = selector;
			return this;
		}

		/// <summary>
		/// Sets the template string to use when rendering editors.
		/// </summary>
		/// <param name="template">Template string to use when rendering editors.</param>
		/// <returns>The modified <see cref="RowEditDialogOptionsWrapper"/></returns>
		public RowEditDialogOptionsWrapper EditorsTemplate(string template)
		{
			this.red.EditorsTemplate = template;
			return this;
		}

		/// <summary>
		/// Sets the name of the globally registered template selector function to use when rendering editors.
		/// </summary>
		/// <param name="selector">Name of a globally registered template selector function used when rendering editors.</param>
		/// <returns>The modified <see cref="RowEditDialogOptionsWrapper"/></returns>
		public RowEditDialogOptionsWrapper EditorsTemplateSelector(string selector)
		{
			this.red.EditorsTemplateSelector = selector;
			return this;
		}

		/// <summary>
		/// Returns the live instance, not a copy. Wrapper calls made after reading it still change
		/// the object the caller holds.
		/// </summary>
		public RowEditDialogOptions RowEditDialogOptions 
		{ 
			get 
			{ 
				return red; 
			} 
		}
    }
}
