namespace Infragistics.Win.UltraWinMaskedEdit
{
	using System;
	using System.Drawing;
    using System.Windows.Forms;
	/// <summary>
	/// This ui element is used to draw the edit area of the masked edit control. The edit area consists of the 
	/// display text, literals, and the comma separator.
	/// </summary>
    public class EditAreaUIElement : UIElement
	{
		#region Private Vars
		/// <summary>
		/// Left offset of the first section, set by CalcSize and read by PositionChildElements, so
		/// CalcSize must run first for it to be current.
		/// </summary>
		private int sectionsOffset = 0;
		#endregion

		#region CTor
		/// <summary>
		/// Initializes a new instance of the <see cref="EditAreaUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent for this ui element instance. Normally this should be an <b>EditAreaUIElement</b>.</param>
		public EditAreaUIElement(UIElement parent) : base(parent)
		{
		}
		#endregion

		#region Prop
		internal EditorWithMask MaskedEdit
		{
			get
			{
				// get the first context that has the specified type. This may be an instance that is not at the 
				// specified level in the ui element tree but higher up. This allows the EditAreaUIElement to be 
				// moved anywhere in the tree as long as it has a parent above it that holds a context of the specified 
				// type.
				return (EditorWithMask)this.GetContext(typeof(EditorWithMask), true);
			}
		}


        internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
        {
            get
            {
                return (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement));
            }
        }



		internal MaskInfo MaskInfo
		{
			get
			{
				if (null != this.MaskedEditEmbeddableElement)
					return this.MaskedEditEmbeddableElement.MaskInfo;

				return null;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the sum of the section widths plus alignment padding, and the tallest section
		/// height; sets sectionsOffset as a side effect.
		/// </summary>
		internal Size CalcSize()
		{            
			SectionsCollection sections = this.MaskInfo.Sections;
			if (null == sections)
				return Size.Empty;

			// Cached char positions are marked dirty because the section sizes are about to be
			// measured again.
			this.MaskInfo.DirtyDisplayCharLocations();

			int width = 0, maxHeight = 0;
			int iSecCnt = sections.Count;
			for (int i = 0; i < iSecCnt; i++)
			{
				SectionBase section = sections[i];
				Size size = section.CalcSize();
				width = width + size.Width;
				if (maxHeight < size.Height)
					maxHeight = size.Height;
			}
			// width of the char
			// get the text hori aligment first
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.TextHAlign;
			
			this.MaskInfo.ResolveAppearance(ref appData, ref flags);

			// determine the char width based on the height of the font used
			// by using 1/7 the height of the string
			// width of the char
			double dChar = (double)maxHeight / 7.0;
			// Padding derived from the text height; for example a height of 21 gives dChar 3.0,
			// nCharWidth 3, and nGuiWidth 3 with GDI+ or Round(1.5) = 2 with GDI.
			int nCharWidth = (int)System.Math.Round(dChar);
			// width of the gui
			int nGuiWidth = 0;
			bool bUseGdiPlus = false;

			EditorWithMaskEmbeddableUIElement me = this.MaskedEditEmbeddableElement;
			
			if (me != null)
			{
				bUseGdiPlus = me.UseGdiPlus;

				if (bUseGdiPlus)
					nGuiWidth = (int)System.Math.Ceiling(dChar);
				else
					nGuiWidth = (int)System.Math.Round(dChar / 2.0);
			}

			#region Check for RightToLeft and TextHAlign
			bool rtl = this.ParentIsRightToLeft;
			HAlign hAlign = appData.TextHAlign;
			// Under right to left, left and right alignment are swapped, with the char padding
			// moved by two pixels either way; center is left as is.
			if (rtl)
			{
				switch (hAlign)
				{
					case HAlign.Left:
						nCharWidth += 2;
						hAlign = HAlign.Right;
						break;
					case HAlign.Right:
						nCharWidth -= 2;
						hAlign = HAlign.Left;
						break;
				}
			}
			#endregion // Check for RightToLeft and TextHAlign

			// if we have centered or right aligned text, then add the widths
			// together and try to adjust its location
			if (HAlign.Center == hAlign)
			{
				// Centered text pads both sides, so the sections start after nGuiWidth.
				width = width + nCharWidth + nGuiWidth;
				this.sectionsOffset = nGuiWidth;
			}
			else if (HAlign.Right == hAlign)
			{
				width = width + nCharWidth + (bUseGdiPlus ? 0 : nGuiWidth);
				this.sectionsOffset = nGuiWidth;
			}
			else
			{
				// Left alignment puts all the padding before the sections; for example nCharWidth
				// 3 and nGuiWidth 2 with GDI give an offset and extra width of 5.
				this.sectionsOffset = nCharWidth + (bUseGdiPlus ? 0 : nGuiWidth);
				width = width + this.sectionsOffset;
			}
			
			return new Size(width, maxHeight);
		}
		#endregion

		#region Base Class Overrides


        #region PositionChildElements

        /// <summary>
        /// Positions the child elements of the element.
        /// </summary>
        protected override void PositionChildElements()
        {
            if (null == this.MaskedEdit)
                return;

            // Sections come from the embeddable element's MaskInfo; without mask info there is
            // nothing to lay out.
            SectionsCollection sections = this.MaskedEditEmbeddableElement.MaskInfo != null ? this.MaskedEditEmbeddableElement.MaskInfo.Sections : null;
            if (null == sections)
                return;

            // Old children are kept so SectionUIElements can be reused in order instead of being
            // created again on each layout.
            UIElementsCollection oldChildElements = this.ChildElements;
            this.childElementsCollection = null;

            Rectangle currRect = this.RectInsideBorders;
            currRect.X += this.sectionsOffset;
            currRect.Width -= this.sectionsOffset;

            UIElementsCollection newChildElements = new UIElementsCollection(1 + sections.Count);

            for (int i = 0, count = sections.Count; i < count; i++)
            {
                SectionBase section = sections[i];

                SectionUIElement sectionElem = (SectionUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(SectionUIElement), true);
                Size size = section.CalcSize();
                int width = size.Width;

                // Zero width sections are skipped except while editing with focus, so the user can
                // still move into an empty section.
                if (width != 0 || this.MaskInfo.IsBeingEditedAndFocused)
                {
                    if (null == sectionElem)
                        sectionElem = new SectionUIElement(this, section);
                    else
                        sectionElem.Initialize(section);

                    sectionElem.Rect = new Rectangle(currRect.X, currRect.Y, width, currRect.Height);
                    // Sections are laid out left to right, each starting where the last one ended.
                    currRect.Offset(width, 0);
                    newChildElements.Add(sectionElem);
                }
            }

			// add the section elements in reverse order
			for ( int i = newChildElements.Count - 1; i >=0 ; i-- )
            {
                // Children are added in reverse order, so the last section comes first in the
                // child collection.
                if (null != newChildElements[i])
					this.ChildElements.Add(newChildElements[i]);
            }

            // clear out any remaining elements.
            oldChildElements.Clear();
        }

        #endregion //PositionChildElements

        #region InitAppearance

        /// <summary>
        /// Called when the AppearanceData struct needs to be initialized based on the current state of the MaskedEdit
        /// control so that the proper appearance can be determined.
        /// </summary>
        /// <param name="appData">
        /// This is the structure that will contain the resolved appearance information.
        /// </param>
        /// <param name="requestedProps">Flags which indicate the requested proeprties.</param>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			// this should be a no-op, since the individual items inside this item should be drawn.
		}
		#endregion

		#region DrawBackColor
		/// <summary>
		/// DrawBackColor should not be invoked, because the individual sections inside the edit area,
		/// are in control of the painting, and the section's back colors.
		/// </summary>
		/// <param name="drawParams">Controls how drawing will be performed</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// this should be a no-op, since the individual items inside this item should be drawn.
		}
		#endregion

		#region DrawImageBackground
		/// <summary>
		/// DrawImageBackground should not be invoked, because the individual sections inside the edit area,
		/// are in control of the painting, and the section's back colors.
		/// </summary>
		/// <param name="drawParams">Controls how drawing will be performed</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// this should be a no-op, since the individual items inside this item should be drawn.
		}
		#endregion

        #region Border Props
        /// <summary>
        /// Returns the border style that this element uses while it's being rendered.
        /// </summary>
        /// <remarks>
        /// <p class="body">An element will use its <see cref="UIElement.BorderStyle"/> property unless it is overriden by a derived class.</p>
        /// </remarks>
        /// <seealso cref="UIElement.BorderStyle" />
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }
        #endregion

		#region RightToleft
		/// <summary>
		/// Specifies whether child elements ought to be drawn right to left.
		/// </summary>
		/// <remarks>  
		/// <p class="body">With this property you can prevent the control from automatically reversing
		/// the entire positioning order of all child elements.</p>
		/// <p class="body">If this element is used in an embedded situation, the control's 
		/// RightToLeft property will be used to determine if the element should draw right 
		/// to left.  Additionally, this property will not be accessed when calculating the 
		/// size of the element, which means that the element will be positioned at the default 
		/// (left to right) location even though the property returns yes because this property 
		/// cannot be relied upon for embeddable elements providing an article of UI to a container.</p>
		/// </remarks>
		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get
			{
                // Always No, so the base class never mirrors child positions; right to left
                // handling is done only through the alignment swap in CalcSize.
                return System.Windows.Forms.RightToLeft.No;
			}
		}
		#endregion // RightToLeft

		#endregion
	}
}
