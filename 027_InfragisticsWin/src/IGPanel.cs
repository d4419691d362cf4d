using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The panel the library's own container panels derive from.
	/// </summary>
	public class IGPanel : Panel
	{
	}
}
