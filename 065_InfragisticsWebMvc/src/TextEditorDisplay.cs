namespace Infragistics.Web.Mvc
{
#region ENum
/// <summary>
/// An enumeration used for determining how the editor displays.
/// </summary>
public enum TextEditorDisplay
{
/// <summary>
/// Displays the editor with an inline CSS display style.
/// </summary>
InlineBlock,
/// <summary>
/// Displays the editor with a CSS block display style.
/// </summary>
Block
}
#endregion //ENum
} // namespace
