using System.ComponentModel;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// The form manager's name for the base of the components that manage controls of their own
	/// on a form: it is <see cref="Infragistics.Win.UltraComponentControlManagerBase"/>, which the
	/// dock manager also derives from.
	/// </summary>
	[ToolboxItem( false )]
	public abstract class UltraComponentControlManagerBase : Infragistics.Win.UltraComponentControlManagerBase
	{
	}
}
