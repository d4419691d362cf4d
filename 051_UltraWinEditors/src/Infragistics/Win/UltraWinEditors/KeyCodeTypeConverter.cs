using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>Shows and parses a key code (with its modifiers) as its name, as the property grid does for Keys.</summary>
	public class KeyCodeTypeConverter : KeysConverter
	{
	}
}
