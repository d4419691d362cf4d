using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// UltraWinMaskedEdit edit area UI Element
	/// </summary>
	public class EditAreaUIElement : Infragistics.Win.UIElement
	{
		internal EditAreaUIElement(Infragistics.Win.UIElement parent) : base( parent )
		{
		}

		/// <summary>
		/// The owning Masked edit control instance
		/// </summary>
		public UltraMaskedEdit MaskedEdit { get { return (UltraMaskedEdit) this.Control; } }

		/// <summary>
		/// Sum of section widths and the tallest section height, i.e. the size the whole edit area
		/// wants.
		/// </summary>
		internal Size CalculateDesiredWidth()
		{
			SectionsCollection sections = this.MaskedEdit.Sections;

			if ( sections == null )
				return Size.Empty;

			// Sections are corrected for zero width before measuring so the sum reflects the fixed
			// widths.
			this.MaskedEdit.CorrectSectionsZeroWidth();

			int		desiredWidth = 0;
			int		desiredHeight = 0;

			for (int i = 0; i < sections.Count; i++)
			{
				SectionBase section = sections[i];
				Size size = section.GetIdealSize();
				desiredWidth += size.Width;

				if (desiredHeight < size.Height)
					desiredHeight = size.Height;
			}

			return new Size (desiredWidth, desiredHeight);
		}

		/// <summary>
		/// Overridden. Causes the element to position its child elements
		/// If a child element is no longer going to be visible it should be
		/// removed from the child elements collection
		/// </summary>
		protected override void PositionChildElements()
		{
			if ( this.MaskedEdit == null )
				return;

			SectionsCollection	sections = this.MaskedEdit.Sections;

			// No sections, no children
			//
			if ( sections == null )
				return;

			UIElementsCollection	oldElements = this.ChildElements;
			// Nulling the base collection makes ChildElements build a new, empty collection for
			// this pass; old elements are reused via extraction.
			base.childElementsCollection = null;

			System.Drawing.Rectangle sectionRectangle = this.RectInsideBorders;

			UIElementsCollection newElements = new UIElementsCollection();

			for (int i = 0; i < sections.Count; i++)
			{
				SectionBase section = sections[i];

				SectionUIElement sectionElement = (SectionUIElement)
					UIElement.ExtractExistingElement( oldElements, typeof(SectionUIElement), true );

				Size desiredSize = section.GetIdealSize();
				int width = desiredSize.Width;

				// If editing or section is greater than 0 wide
				if ( width != 0 || this.MaskedEdit.IsInEditMode )
				{
					if ( sectionElement == null )
						sectionElement = new SectionUIElement( this, section );
					else
						sectionElement.SetSection( section );

					sectionElement.Rect = new Rectangle( sectionRectangle.X, sectionRectangle.Y, 
						width, sectionRectangle.Height );

					// Sections are placed left to right, each starting where the previous one
					// ended.
					sectionRectangle.Offset( width, 0 );

					newElements.Add( sectionElement );
				}
			}

			// Add this in reverse order because the last character needs to 
			// be tested first
			for (int j = newElements.Count - 1; j >= 0 ; j--)
			{
				if ( newElements[j] != null )
				{
					this.ChildElements.Add( newElements[j] );
				}
			}

			oldElements.Clear();
		}

		/// <summary>
		/// Overridden. Returns/sets the element's appearance data
		/// </summary>
		/// <param name="appData">AppearanceData struct that receives the resolved appearance data</param>
		/// <param name="requestedProps">AppearancePropFlags enum specifying what properties are being resolved</param>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			// The edit area takes its appearance straight from the control.
			this.MaskedEdit.ResolveAppearance( ref appData, ref requestedProps );
		}

		/// <summary>
		/// Overridden. Called when the element should draw it's backcolor.
		/// </summary>
		/// <param name="drawParams">Provides access to method and properties useful for drawing</param>
		protected override void DrawBackColor(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Overridden. Called when the element should draw it's image backcolor.
		/// </summary>
		/// <param name="drawParams">Provides access to method and properties useful for drawing</param>
		protected override void DrawImageBackground(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Overridden. Returns the <see cref="UIElementBorderStyle"/> for the control's <see cref="UIElement"/>.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Borders are drawn by the control's outer element, so the edit area has none and
				// RectInsideBorders equals Rect.
				return UIElementBorderStyle.None;
			}
		}
	}
}
