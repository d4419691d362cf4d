namespace Infragistics.Web.Mvc
{
#region ENum
/// <summary>
/// Controls setting the focus to the first invalid or not set field when the form is submitted.
/// </summary>
public enum ValidatorKeepFocus
{
/// <summary>
/// Each time the form is submitted.
/// </summary>
Always,
/// <summary>
/// Only the first time the form is submited.
/// </summary>
Once,
/// <summary>
/// Never set the focus.
/// </summary>
Never
}
#endregion //ENum
} // namespace
