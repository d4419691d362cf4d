using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Resolves an item's appearance for a state: the edit border, the selection's highlight, the
	/// active and item appearances, the items' appearance, then the view's alignments.
	/// </summary>
	public class UltraListViewItemAppearanceManager
	{
		/// <summary>The properties that paint an element's background.</summary>
		public const AppearancePropFlags BackgroundProperties = AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 |
			AppearancePropFlags.BackColorDisabled | AppearancePropFlags.BackColorDisabled2 | AppearancePropFlags.BackColorAlpha |
			AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackGradientAlignment | AppearancePropFlags.BackHatchStyle;

		/// <summary>The properties of an element's background image.</summary>
		public const AppearancePropFlags ImageBackgroundProperties = AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundAlpha |
			AppearancePropFlags.ImageBackgroundDisabled | AppearancePropFlags.ImageBackgroundOrigin | AppearancePropFlags.ImageBackgroundStyle |
			AppearancePropFlags.ImageBackgroundStretchMargins;

		/// <summary>The properties of an element's border.</summary>
		public const AppearancePropFlags BorderProperties = AppearancePropFlags.BorderColor | AppearancePropFlags.BorderColor2 |
			AppearancePropFlags.BorderColor3DBase | AppearancePropFlags.BorderAlpha;

		private UltraListView listView;

		internal UltraListViewItemAppearanceManager( UltraListView listView )
		{
			this.listView = listView;
		}

		/// <summary>Resolves a transparent back colour, so the element's parent shows through.</summary>
		public static void MakeBackColorTransparent( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Clearing the flag marks BackColor as resolved, so later merges leave the transparent
			// colour in place. When BackColor was not requested, nothing changes.
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		/// <summary>Resolves the requested properties of the item in the state, for the context.</summary>
		public void ResolveItemAppearanceHelper( UltraListViewItem item, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, ItemStates state, ItemAppearanceResolutionContext context )
		{
			// Each step clears the flags it resolves, so the first source to set a property wins.
			// The order of the steps is the priority: edit border, selection, active, hot
			// tracking, item, items' settings, then defaults.
			UltraListView listView = this.listView;
			UltraListViewItemSettings settings = listView.ItemSettings;

			// The edit-mode frame colour overrides every appearance, including the selected and
			// item ones.
			if ( ( state & ItemStates.InEditMode ) != 0 && ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
			{
				appearance.BorderColor = SystemColors.WindowFrame;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			// Selection colours are never resolved for the Image context, so the image keeps its
			// own appearance.
			if ( ( state & ItemStates.Selected ) != 0 && context != ItemAppearanceResolutionContext.Image )
			{
				if ( item.HasSelectedAppearance )
					item.SelectedAppearance.MergeData( ref appearance, ref requestedProps );
				if ( settings.HasSelectedAppearance )
					settings.SelectedAppearance.MergeData( ref appearance, ref requestedProps );
				// The system highlight colours only fill what neither selected appearance set.
				// They still rank above the active and item appearances.
				if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
				{
					appearance.BackColor = SystemColors.Highlight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
				{
					appearance.ForeColor = SystemColors.HighlightText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			// The active appearance ranks below selection, so a selected active item shows the
			// selection colours wherever both set a property.
			if ( ( state & ItemStates.Active ) != 0 && settings.HasActiveAppearance )
				settings.ActiveAppearance.MergeData( ref appearance, ref requestedProps );

			// Hot tracking forces the underline only when no earlier source resolved it.
			if ( ( state & ItemStates.HotTracked ) != 0 && ( requestedProps & AppearancePropFlags.FontUnderline ) != 0 )
			{
				appearance.FontData.Underline = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontUnderline;
			}

			if ( item.HasAppearance )
				item.Appearance.MergeData( ref appearance, ref requestedProps );
			if ( settings.HasAppearance )
				settings.Appearance.MergeData( ref appearance, ref requestedProps );

			// The view places the image above a centred text in the iconic views, beside it in
			// the others.
			bool iconic = listView.TextBelowImage;
			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 )
			{
				appearance.ImageHAlign = iconic ? HAlign.Center : HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 )
			{
				appearance.ImageVAlign = iconic ? VAlign.Top : VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 )
			{
				appearance.TextHAlign = iconic ? HAlign.Center : HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 )
			{
				appearance.TextVAlign = iconic ? VAlign.Bottom : VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
			// The default text colour comes last. A selected item only gets here for ForeColor in
			// the Image context, since the selection step resolves it otherwise. A disabled list
			// view greys all unresolved text.
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = listView.Enabled ? listView.ForeColor : SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
	}
}
