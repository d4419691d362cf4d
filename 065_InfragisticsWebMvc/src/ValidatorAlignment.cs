namespace Infragistics.Web.Mvc
{
#region ENum
/// <summary>
/// Specifies the position of error messages relative to the invalid field.
/// </summary>
public enum ValidatorAlignment
{
/// <summary>
/// Displays error messages below invalid fields.
/// </summary>
Bottom,
/// <summary>
/// Displays error messages to the left of invalid fields and persists until all errors have been corrected.
/// </summary>
Left,
/// <summary>
/// Displays error messages to the right of invalid fields and persists until all errors have been corrected.
/// </summary>
Right
}
#endregion //ENum
} // namespace
