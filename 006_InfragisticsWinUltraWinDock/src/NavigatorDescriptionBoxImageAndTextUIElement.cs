using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A text (with an optional image) of the navigator's description areas, in the appearance
	/// the navigator resolves for its kind (header, body or footer text).
	/// </summary>
	internal class NavigatorDescriptionBoxImageAndTextUIElement : ImageAndTextUIElement
	{
		private NavigatorDescriptionType descriptionType;

		internal NavigatorDescriptionBoxImageAndTextUIElement( UIElement parent, NavigatorDescriptionType descriptionType, Image image, string text )
			: base( parent )
		{
			this.descriptionType = descriptionType;
			this.Image = image;
			this.Text = text;
			this.TextVAlign = VAlign.Middle;
			this.ImageVAlign = VAlign.Middle;
		}

		internal NavigatorDescriptionType DescriptionType
		{
			get { return this.descriptionType; }
		}

		/// <summary>The text lies over its area's background.</summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			NavigatorPanel panel = this.Control as NavigatorPanel;
			if ( null != panel )
				panel.NavigatorForm.ResolveItemDescriptionAppearance( ref appearance, ref requestedProps, this.descriptionType );

			base.InitAppearance( ref appearance, ref requestedProps );
		}
	}
}
