using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>The initial settings of a calculator button: its keys, label, type and text colour.</summary>
	internal class CalculatorButtonInitializationInfo
	{
		/// <summary>
		/// The key, label, type and colour are set once in the constructor and have no setters, so
		/// an instance never changes afterwards.
		/// </summary>
		private Keys keyCode;
		private Keys secondaryKeyCode;
		private string text;
		private CalculatorButtonType type;
		private Color foreColor;

		internal CalculatorButtonInitializationInfo( Keys keyCode, Keys secondaryKeyCode, string text, CalculatorButtonType type, Color foreColor )
		{
			this.keyCode = keyCode;
			this.secondaryKeyCode = secondaryKeyCode;
			this.text = text;
			this.type = type;
			this.foreColor = foreColor;
		}

		internal Keys KeyCode { get { return this.keyCode; } }

		internal Keys SecondaryKeyCode { get { return this.secondaryKeyCode; } }

		internal string Text { get { return this.text; } }

		internal CalculatorButtonType Type { get { return this.type; } }

		internal Color ForeColor { get { return this.foreColor; } }
	}
}
