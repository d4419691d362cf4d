using System.ComponentModel.Design;

namespace Infragistics.Shared
{
	/// <summary>
	/// The designer of the components: the plain component designer.
	/// </summary>
	public class UltraComponentDesigner : ComponentDesigner
	{
	}
}
