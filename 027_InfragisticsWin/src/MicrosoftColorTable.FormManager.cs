using System.Drawing;

namespace Infragistics.Win
{
	// The colours the form manager draws its caption, buttons, borders and menu bar with. Each
	// table answers with the system colour of the same role (the scheme colour sets of the
	// Office/Vista tables are not part of this code base).
	public abstract partial class MicrosoftColorTable
	{
		/// <summary>ToolBorder</summary>
		public virtual Color ToolBorder { get { return SystemColors.Highlight; } }

		/// <summary>ToolBorderHighlight</summary>
		public virtual Color ToolBorderHighlight { get { return SystemColors.Highlight; } }

		/// <summary>ToolBorderHighlight2</summary>
		public virtual Color ToolBorderHighlight2 { get { return SystemColors.Highlight; } }

		/// <summary>ToolBorderMouseDown</summary>
		public virtual Color ToolBorderMouseDown { get { return SystemColors.Highlight; } }

		/// <summary>ToolBorderMouseDown2</summary>
		public virtual Color ToolBorderMouseDown2 { get { return SystemColors.Highlight; } }

		/// <summary>ToolForecolor</summary>
		public virtual Color ToolForecolor { get { return SystemColors.ControlText; } }

		/// <summary>ToolHighlightForecolor</summary>
		public virtual Color ToolHighlightForecolor { get { return SystemColors.ControlText; } }

		/// <summary>ToolHighlightPressedForecolor</summary>
		public virtual Color ToolHighlightPressedForecolor { get { return SystemColors.HighlightText; } }

		/// <summary>MainMenuBarGradientLight</summary>
		public virtual Color MainMenuBarGradientLight { get { return SystemColors.Control; } }

		/// <summary>MainMenuBarGradientDark</summary>
		public virtual Color MainMenuBarGradientDark { get { return SystemColors.Control; } }

		/// <summary>DockAreaGradientLight</summary>
		public virtual Color DockAreaGradientLight { get { return SystemColors.Control; } }

		/// <summary>DockAreaGradientDark</summary>
		public virtual Color DockAreaGradientDark { get { return SystemColors.Control; } }

		/// <summary>PressedGradientLight</summary>
		public virtual Color PressedGradientLight { get { return SystemColors.ControlLight; } }

		/// <summary>PressedGradientDark</summary>
		public virtual Color PressedGradientDark { get { return SystemColors.ControlDark; } }

		/// <summary>HighlightPressedGradientLight</summary>
		public virtual Color HighlightPressedGradientLight { get { return SystemColors.ControlLight; } }

		/// <summary>HighlightPressedGradientDark</summary>
		public virtual Color HighlightPressedGradientDark { get { return SystemColors.ControlDark; } }

		/// <summary>HighlightNotPressedGradientLight</summary>
		public virtual Color HighlightNotPressedGradientLight { get { return SystemColors.ControlLightLight; } }

		/// <summary>HighlightNotPressedGradientDark</summary>
		public virtual Color HighlightNotPressedGradientDark { get { return SystemColors.ControlLight; } }

		/// <summary>RibbonCaptionAreaActiveBackColor2</summary>
		public virtual Color RibbonCaptionAreaActiveBackColor2 { get { return SystemColors.GradientActiveCaption; } }

		/// <summary>RibbonCaptionAreaInactiveBackColor</summary>
		public virtual Color RibbonCaptionAreaInactiveBackColor { get { return SystemColors.InactiveCaption; } }

		/// <summary>RibbonCaptionAreaActiveForeColor</summary>
		public virtual Color RibbonCaptionAreaActiveForeColor { get { return SystemColors.ActiveCaptionText; } }

		/// <summary>RibbonCaptionAreaInactiveForeColor</summary>
		public virtual Color RibbonCaptionAreaInactiveForeColor { get { return SystemColors.InactiveCaptionText; } }

		/// <summary>RibbonCaptionButtonHotTrackedBorderColor</summary>
		public virtual Color RibbonCaptionButtonHotTrackedBorderColor { get { return SystemColors.Highlight; } }

		/// <summary>RibbonCaptionButtonHotTrackedBorderColor2</summary>
		public virtual Color RibbonCaptionButtonHotTrackedBorderColor2 { get { return SystemColors.Highlight; } }

		/// <summary>RibbonCaptionButtonHotTrackedBorderInner</summary>
		public virtual Color RibbonCaptionButtonHotTrackedBorderInner { get { return SystemColors.ControlLightLight; } }

		/// <summary>RibbonCaptionButtonHotTrackedGradientLight</summary>
		public virtual Color RibbonCaptionButtonHotTrackedGradientLight { get { return SystemColors.ControlLightLight; } }

		/// <summary>RibbonCaptionButtonHotTrackedGradientDark</summary>
		public virtual Color RibbonCaptionButtonHotTrackedGradientDark { get { return SystemColors.ControlLight; } }

		/// <summary>RibbonCaptionButtonPressedBorderColor</summary>
		public virtual Color RibbonCaptionButtonPressedBorderColor { get { return SystemColors.Highlight; } }

		/// <summary>RibbonCaptionButtonPressedBorderColor2</summary>
		public virtual Color RibbonCaptionButtonPressedBorderColor2 { get { return SystemColors.Highlight; } }

		/// <summary>RibbonCaptionButtonPressedBorderInner</summary>
		public virtual Color RibbonCaptionButtonPressedBorderInner { get { return SystemColors.ControlLight; } }

		/// <summary>RibbonCaptionButtonPressedGradientLight</summary>
		public virtual Color RibbonCaptionButtonPressedGradientLight { get { return SystemColors.ControlLight; } }

		/// <summary>RibbonCaptionButtonPressedGradientDark</summary>
		public virtual Color RibbonCaptionButtonPressedGradientDark { get { return SystemColors.ControlDark; } }

		/// <summary>RoundedFormBorderOuter</summary>
		public virtual Color RoundedFormBorderOuter { get { return SystemColors.ActiveBorder; } }

		/// <summary>RoundedFormBorderOuterInactive</summary>
		public virtual Color RoundedFormBorderOuterInactive { get { return SystemColors.InactiveBorder; } }

		/// <summary>RoundedFormBorderMiddle</summary>
		public virtual Color RoundedFormBorderMiddle { get { return SystemColors.ActiveBorder; } }

		/// <summary>RoundedFormBorderMiddleInactive</summary>
		public virtual Color RoundedFormBorderMiddleInactive { get { return SystemColors.InactiveBorder; } }

		/// <summary>RoundedFormBorderInner</summary>
		public virtual Color RoundedFormBorderInner { get { return SystemColors.ActiveBorder; } }

		/// <summary>RoundedFormBorderInnerInactive</summary>
		public virtual Color RoundedFormBorderInnerInactive { get { return SystemColors.InactiveBorder; } }

		/// <summary>RoundedFormBorderInnermost</summary>
		public virtual Color RoundedFormBorderInnermost { get { return SystemColors.ActiveBorder; } }

		/// <summary>RoundedFormBorderInnermostInactive</summary>
		public virtual Color RoundedFormBorderInnermostInactive { get { return SystemColors.InactiveBorder; } }

		/// <summary>SelectedTabForeColor</summary>
		public virtual Color SelectedTabForeColor { get { return SystemColors.ControlText; } }
	}
}
