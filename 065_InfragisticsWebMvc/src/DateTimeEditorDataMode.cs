namespace Infragistics.Web.Mvc
{
#region ENum
/// <summary>
/// Allows for the customization of what the DateTimeEditor displays/honors
/// </summary>
public enum DateTimeEditorDataMode
{
/// <summary>
/// The editor only deals with the date portion of the value
/// </summary>
Date,
/// <summary>
/// Only when in edit mode,does the text change, but the display text honors the user's mask
/// </summary>
EditModeText,
/// <summary>
/// The editor behaves as a date and a time combo
/// </summary>
Text
}
#endregion //ENum
} // namespace
