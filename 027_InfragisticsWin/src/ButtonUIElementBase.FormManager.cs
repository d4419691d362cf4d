using System.Drawing;

namespace Infragistics.Win
{
	// The button looks of the Windows Vista and ribbon styles, as the form manager's caption
	// buttons resolve them. The colours come from the colour tables (system colours here).
	public abstract partial class ButtonUIElementBase
	{
		/// <summary>Resolves the Windows Vista look of a button in the given state.</summary>
		public static void ResolveWindowsVistaButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool isEnabled, bool isPressed, bool isStateButton, bool isStateButtonDown, bool isMouseOver )
		{
			WindowsVistaColorTable colors = WindowsVistaColorTable.Colors;
			ResolveButtonColors( ref appearance, ref requestedProps, isEnabled, isPressed, isStateButtonDown, isMouseOver, GradientStyle.Vertical,
				colors.PressedGradientLight, colors.PressedGradientDark, colors.ToolBorderMouseDown,
				colors.HighlightNotPressedGradientLight, colors.HighlightNotPressedGradientDark, colors.ToolBorderHighlight );
		}

		/// <summary>Resolves the Office 2007 ribbon look of a button in the given state.</summary>
		public static void ResolveOffice2007RibbonButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool isEnabled, bool isMouseDown, bool isStateButton, bool isStateButtonDown, bool isMouseOver, GradientStyle gradientStyle )
		{
			Office2007ColorTable colors = Office2007ColorTable.Colors;
			ResolveButtonColors( ref appearance, ref requestedProps, isEnabled, isMouseDown, isStateButtonDown, isMouseOver, gradientStyle,
				colors.RibbonCaptionButtonPressedGradientLight, colors.RibbonCaptionButtonPressedGradientDark, colors.RibbonCaptionButtonPressedBorderColor,
				colors.RibbonCaptionButtonHotTrackedGradientLight, colors.RibbonCaptionButtonHotTrackedGradientDark, colors.RibbonCaptionButtonHotTrackedBorderColor );
		}

		/// <summary>Resolves the scenic ribbon look of a button in the given state.</summary>
		public static void ResolveScenicRibbonButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool isEnabled, bool isMouseDown, bool isStateButton, bool isStateButtonDown, bool isMouseOver, GradientStyle gradientStyle )
		{
			ScenicRibbonColorTable colors = ScenicRibbonColorTable.Colors;
			ResolveButtonColors( ref appearance, ref requestedProps, isEnabled, isMouseDown, isStateButtonDown, isMouseOver, gradientStyle,
				colors.RibbonCaptionButtonPressedGradientLight, colors.RibbonCaptionButtonPressedGradientDark, colors.RibbonCaptionButtonPressedBorderColor,
				colors.RibbonCaptionButtonHotTrackedGradientLight, colors.RibbonCaptionButtonHotTrackedGradientDark, colors.RibbonCaptionButtonHotTrackedBorderColor );
		}

		// A pressed (or checked) button takes the pressed colours, one under the mouse the hot
		// tracked ones; a button in neither state is left to the other phases.
		private static void ResolveButtonColors( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool isEnabled, bool isPressed, bool isStateButtonDown, bool isMouseOver, GradientStyle gradientStyle,
			Color pressedLight, Color pressedDark, Color pressedBorder, Color hotLight, Color hotDark, Color hotBorder )
		{
			if ( !isEnabled )
				return;

			Color light, dark, border;
			if ( isPressed || isStateButtonDown )
			{
				light = pressedLight;
				dark = pressedDark;
				border = pressedBorder;
			}
			else if ( isMouseOver )
			{
				light = hotLight;
				dark = hotDark;
				border = hotBorder;
			}
			else
				return;

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = light;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = dark;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = gradientStyle;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = border;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}
	}
}
