using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// The display element that displays a particular section in a masked edit control.
    /// Each masked edit can be partitioned into arbitraty regions called <i>sections</i>.
    /// Please refer to topic on sections for more information.
    /// </summary>
    public class SectionUIElement: UIElement
    {
		
        /// <summary>
		/// Construct a display element for the section
		/// </summary>
		/// <param name="parent">The parent ui element</param>
        /// <param name="section">The section for which this display element is being created</param>
        internal SectionUIElement( UIElement parent, SectionBase section ) : base(parent)
        {
			this.SetSection(section);
        }

		internal void SetSection(SectionBase section)
		{
			// A null section is rejected, because PositionChildElements and Section read it with
			// no null check.
			if (section == null)
                throw new ArgumentNullException("section");  

			this.section = section;

			// last/primary context is the section
			this.PrimaryContext = section;
            
		}

        private SectionBase section = null;

        /// <summary>
        /// Returns the section for which this UIElement is being displayed
        /// </summary>
        public SectionBase Section
        {
			get { return this.section; }
        }

		/// <summary>
		/// Returns the masked edit control associated with this section
		/// </summary>
		public UltraMaskedEdit MaskedEdit
		{
			get { return (UltraMaskedEdit) this.Control; }
		}

		#region Display Functionality

		// Overrode DrawBackColor and DrawImageBackground and did not call base implementation.
		// This is because we don't want the caret and the selection back colors to be effected
		// by the border.
		//
		/// <summary>
		/// Overridden. Displays the backcolor of this element.
		/// </summary>
		/// <param name="drawParams">drawparams</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Overridden. Draws the image background of the element
		/// </summary>
		/// <param name="drawParams">drawparams</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Positions the child elements inside this parent element. The section to be displayed
		/// is passed whenever the display element is created. This method is called by the
		/// framework when it determines that an element should position its child elements. This
		/// implementation creates a single child element of the type display char ui element
		/// for each display in the section.
		/// </summary>
		protected override void PositionChildElements()
		{
			// MaskedEdit casts the owning control, so when the control isn't a masked edit this
			// yields null and no children are laid out.
			if (this.MaskedEdit == null)
				return;

			// The old children are kept here so their DisplayCharUIElements can be reused instead
			// of created anew on every layout.
			UIElementsCollection existingChildElements = this.ChildElements;

			// Clear out the child elements
			//
			this.childElementsCollection = null;

			// Get the positions for the display chars in the section
			//
			Rectangle[] positions = this.Section.GetCharSizes( );

			// Each element represents a character
			//
			int posIndex = 0;

			// Child elements belonging to the previous frame
			//
			UIElementsCollection tempChildElementsCollection = new UIElementsCollection();

			// Create and postion the display char elements.
			//
			for ( int displayCharsIndex = 0; 
				displayCharsIndex < this.Section.DisplayChars.Count; 
				displayCharsIndex++ )
			{
				DisplayCharBase displayChar = this.Section.DisplayChars[ displayCharsIndex ];

				// Null chars take no position, so posIndex only advances for visible characters
				// and stays in step with the positions array.
				if ( '\0' != displayChar.GetDisplayChar( ) )
				{
					// If we ran out of positions that we have for display chars of this section then
					// return.
					//
					if ( posIndex >= positions.Length )
						break;

					// Get the position of the display char
					//
					Rectangle position = positions[ posIndex ];

					// Increment the posIndex so we increment it irrespective of what we do below with
					// the positions we have retrieved.
					//
					posIndex++;

					// When no old element is left to reuse, this returns null and a new element is
					// created below.
					DisplayCharUIElement child = (DisplayCharUIElement)UIElement.ExtractExistingElement( 
						existingChildElements, typeof( DisplayCharUIElement ), true );

					if ( null == child )
					{
						child = new DisplayCharUIElement( this, displayChar );
					}
					else
					{	
						child.InitDisplayChar(displayChar);
					}

					// Adjust the position so that it is absolute instead of relative to the section.
					//
					position.Offset( this.RectInsideBorders.X, this.RectInsideBorders.Y - position.Y );

					// Remember the actual height of the char before we adjust it for the height of
					// the masked edit area.
					//
					int oldCharHeight = position.Height;

					// Adjust the height to the height of the masked edit area so that the cursor
					// is centerd exactly in the middle relative to the text.
					//
					if ( position.Height < this.RectInsideBorders.Height )
						position.Height = this.RectInsideBorders.Height;

					// Now position the display char. Also save its actual height in case
					// it is being displayed in the direct text edit mode, in which case
					// we are going to make its height equal to that of the rest of the
					// characters
					//
					child.Rect = position;
					// The unstretched height is kept alongside the stretched rectangle, so the
					// char can still be drawn at its own size.
					child.CharHeight = oldCharHeight;

					// Overflow the displayChar element onto the element we return.
					//
					tempChildElementsCollection.Add( child );
				}
			}

			// Now add the elements from the temp collection into the old childelements collection
			//
			for ( int i = tempChildElementsCollection.Count - 1; i >= 0; i-- )
			{
				// The temp elements are added from last to first.
				if ( null != tempChildElementsCollection[ i ] )
					this.ChildElements.Add( tempChildElementsCollection[ i ] );
			}

			tempChildElementsCollection.Clear( );
			// Elements left in the old list weren't reused, so clearing it drops them from this
			// element.
			existingChildElements.Clear( );
		}

		#endregion Display Functionality
		
        #region Miscellaneous methods

        /// <summary>
        /// The border width of this display element
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get	{ return UIElementBorderStyle.None; }
        }
	
#endregion Miscellaneous methods

		// Overrode InitAppearnace so we can use the element framework to resolve the 
		// appearance of masked edit elements.
		// 
		/// <summary>
		/// Overriden. Initializes the appearance.
		/// </summary>
		/// <param name="appData">Appearance data</param>
		/// <param name="requestedProps">Requested Props</param>
		protected override void InitAppearance( ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps )
		{
			// Appearance comes from the masked edit control, so every section shares the control's
			// resolved appearance.
			this.MaskedEdit.ResolveAppearance( ref appData, ref requestedProps );
		}

		/// <summary>
		/// Specifies whether the child elements are clipped inside the regions of the 
		/// container element. Masked edit section elements are the only elements that 
		/// don't clip the child elements,
		/// 
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				// Children aren't clipped to the section, so a char's cursor or selection may draw
				// past the section edges.
				return false;
			}
		}
	}
}
