using System.Windows.Automation;

namespace Infragistics.Win
{
	/// <summary>The UI automation provider of a <see cref="ValueListDropDown"/>: a list.</summary>
	internal class ValueListDropDownUIAProviderStub : UltraControlBase.UltraControlUIAProviderStub
	{
		internal ValueListDropDownUIAProviderStub( ValueListDropDown dropDown ) : base( dropDown )
		{
		}

		public override ControlType GetControlType()
		{
			return ControlType.List;
		}
	}
}
