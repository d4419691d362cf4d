namespace Infragistics.Web.Mvc
{
#region ENum
/// <summary>
/// Controls the conditions under which an error message is triggered.
/// </summary>
public enum ValidatorErrorMessageCondition
{
/// <summary>
/// Used as the default error message condition group.
/// </summary>
Default,
/// <summary>
/// Used as the error message condition group for the 'select' element.
/// </summary>
Select,
/// <summary>
/// Used as the error message condition group for the 'minSelect' property of the 'select' element.
/// </summary>
MinSelect,
/// <summary>
/// Used as the error message condition group for the 'maxSelect' property of the 'select' element.
/// </summary>
MaxSelect,
/// <summary>
/// Used as the error message condition group for the 'rangeSelect' property of the 'select' element.
/// </summary>
RangeSelect,
/// <summary>
/// Used as the error message condition group for the 'minLength' property of the 'text' element.
/// </summary>
MinLength,
/// <summary>
/// Used as the error message condition group for the 'maxLength' property of the 'text' element.
/// </summary>
MaxLength,
/// <summary>
/// Used as the error message condition group for the 'rangeLength' property of the 'text' element.
/// </summary>
RangeLength,
/// <summary>
/// Used as the error message condition group for the 'required' property of the visible element.
/// </summary>
Required,
/// <summary>
/// Used as the error message condition group for the 'range' property of the given element.
/// </summary>
Range,
/// <summary>
/// Used as the error message condition group for the 'minValue' property of the given element.
/// </summary>
MinValue,
/// <summary>
/// Used as the error message condition group for the 'maxValue' property of the given element.
/// </summary>
MaxValue
}
#endregion //ENum
} // namespace
