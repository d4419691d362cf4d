using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The <see cref="EmbeddableTextBox"/> an editor makes where it may handle window messages itself, with
	/// the helpers the editors' hosts use to turn key and mouse messages into event arguments.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public class EmbeddableTextBoxWithUIPermissions : EmbeddableTextBox
	{
		/// <summary>Creates a text box for the editor.</summary>
		public EmbeddableTextBoxWithUIPermissions( EditorWithText owningEditor ) : base( owningEditor )
		{
		}

		/// <summary>The key event arguments of a key with modifiers, the modifiers also taken from the keyboard's state.</summary>
		internal static KeyEventArgs CreateKeyEventArgs( Keys keyData )
		{
			return new KeyEventArgs( keyData | Control.ModifierKeys );
		}

		/// <summary>A point as the lParam of a mouse message: y in the high word, x in the low word.</summary>
		internal static long ConvertPointToLParam( Point point )
		{
			return ( (long)(ushort)point.Y << 16 ) | (ushort)point.X;
		}
	}
}
