using System.ComponentModel;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>Converts an input mask for the property grid: a mask is edited as its string.</summary>
	public class MaskTypeConverter : StringConverter
	{
	}
}
