using System.Drawing;

namespace Infragistics.Win
{
	// The colours of a separator between the items of the 2010 application menu's navigation menu.
	public sealed partial class Office2010ColorTable
	{
		/// <summary>ApplicationMenu2010MenuSeparatorBackColor</summary>
		public Color ApplicationMenu2010MenuSeparatorBackColor { get { return SystemColors.ControlLight; } }

		/// <summary>ApplicationMenu2010MenuSeparatorForeColor</summary>
		public Color ApplicationMenu2010MenuSeparatorForeColor { get { return SystemColors.ControlDark; } }
	}

	public sealed partial class Office2013ColorTable
	{
		/// <summary>ApplicationMenu2010MenuSeparatorBackColor</summary>
		public Color ApplicationMenu2010MenuSeparatorBackColor { get { return SystemColors.Window; } }

		/// <summary>ApplicationMenu2010MenuSeparatorForeColor</summary>
		public Color ApplicationMenu2010MenuSeparatorForeColor { get { return SystemColors.ControlDark; } }
	}
}
