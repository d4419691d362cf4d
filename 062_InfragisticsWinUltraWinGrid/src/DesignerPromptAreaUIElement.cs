using System;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region DesignerPromptAreaUIElement Class
	/// <summary>
	/// Implements the DesignerPromptAreaUIElement.
	/// </summary>
	public class DesignerPromptAreaUIElement : Infragistics.Win.UIElement
	{
		/// <summary>
		/// The prompt area has no children; it only paints its own background and text through the
		/// appearance below.
		/// </summary>
		internal DesignerPromptAreaUIElement( UIElement parent ) : base( parent )
		{
		}


		/// <summary>
		/// Overridden. Used the initialize the appearance of this UIElement. 
		/// </summary>
		/// <param name="appearance">Appearance object to be updated</param>
		/// <param name="requestedProps">Flags indicating which properties have already been resolved from higher level objects</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{			
			// Each value is set here and its flag cleared, so the base call and higher-level
			// appearances never override these colors, the gradient or the font.
			appearance.BackColor = Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
			requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			
			appearance.BackColor2 = Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
			requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
			
			appearance.BackGradientStyle = GradientStyle.Vertical;
			requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
			
			appearance.ForeColor = Office2003Colors.OutlookNavPaneCurrentGroupHeaderForecolor;
			requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;

			appearance.FontData.Name = "Tahoma";
			requestedProps = requestedProps & ~AppearancePropFlags.FontName;

			appearance.FontData.SizeInPoints = 10F;
			requestedProps = requestedProps & ~AppearancePropFlags.FontSize;			

			// The base call runs last, resolving only the flags still set after the ones cleared
			// above.
			base.InitAppearance( ref appearance, ref requestedProps );
		}
		
		/// <summary>
		/// Overridden. Called during the layout of chid elements. The region has no child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The DesignerPromptArea has no child elements, overriding simply to be sure that it stays empty.
		}
	}

	#endregion // DesignerPromptAreaUIElement Class
}
