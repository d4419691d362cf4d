using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Misc.CommonControls
{
	/// <summary>
	/// A control whose scrolling an <see cref="AutoScrollContainerPanel"/> manages.
	/// </summary>
	internal interface IAutoScrollControl
	{
		/// <summary>The control itself.</summary>
		Control Control { get; }

		/// <summary>The control's name.</summary>
		string Name { get; }

		/// <summary>True when the control has more than one scroll region (panel).</summary>
		bool HasMultipleScrollRegions { get; }

		/// <summary>Whether the control scrolls its content by itself.</summary>
		bool AutoScroll { get; set; }

		/// <summary>How the control sizes itself when AutoSize is on.</summary>
		AutoSizeMode AutoSizeMode { get; set; }

		/// <summary>The control's right-to-left setting.</summary>
		RightToLeft RightToLeft { get; }

		/// <summary>True once the control has a scroll bar look of its own.</summary>
		bool HasScrollBarLook { get; }

		/// <summary>The look the control's scroll bars take.</summary>
		ScrollBarLook ScrollBarLook { get; }

		/// <summary>The owner's main element.</summary>
		ControlUIElementBase ControlElement { get; }

		/// <summary>Lays the owner's elements out again.</summary>
		void DirtyControlElement();
	}
}
