namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// A toolbar of the html editor (a built-in one such as the text, formatting, insert-object or
	/// copy-paste toolbar, or a custom one); serialized with the editor's toolbarSettings or
	/// customToolbars.
	/// </summary>
	public interface IToolbarModel
	{
	}

	/// <summary>
	/// An item of a custom toolbar: a button, a combo or a custom item.
	/// </summary>
	public interface IToolbarItem
	{
	}

	/// <summary>
	/// The kind of a custom toolbar item.
	/// </summary>
	public enum ToolbarItemType
	{
		/// <summary>A button.</summary>
		Button,

		/// <summary>A combo.</summary>
		Combo
	}
}
