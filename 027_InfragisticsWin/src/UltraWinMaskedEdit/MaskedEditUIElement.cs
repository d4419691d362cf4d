using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// UIElement that displays the masked edit area or the display text of a masked editor.
	/// </summary>
	public class MaskedEditUIElement : UIElement
	{
		private bool hasCapture;

		private EditAreaUIElement editAreaUIElement;

		private Point lastMouseDownPoint = Point.Empty;

		#region MaskedEditUIElement constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="MaskedEditUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		public MaskedEditUIElement( UIElement parent ) : base( parent )
		{
		}
		#endregion //MaskedEditUIElement constructor

		#region EditorWithMaskEmbeddableUIElement
		/// <summary>
		/// This is null when the element is not under an EditorWithMaskEmbeddableUIElement.
		/// MaskInfo and EditInfo check for that, but EditorElement and DropDownIfDropDownListMode
		/// do not.
		/// </summary>
		internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
		{
			get
			{
				return (EditorWithMaskEmbeddableUIElement)GetAncestor( typeof(EditorWithMaskEmbeddableUIElement) );
			}
		}
		#endregion //EditorWithMaskEmbeddableUIElement

		#region EditorElement

		internal EmbeddableUIElementBase EditorElement 
		{
			get
			{
				EmbeddableUIElementBase embeddableElement = this.MaskedEditEmbeddableElement.HighestLevelEmbeddableElement;
				return embeddableElement;
			}
		}

		#endregion //EditorElement

		#region MaskedEdit

		internal EditorWithMask MaskedEdit 
		{
			get
			{
				return (EditorWithMask)GetContext( typeof(EditorWithMask), true );
			}
		}	

		#endregion //MaskedEdit

		#region MaskInfo

		internal MaskInfo MaskInfo 
		{
			get
			{
				EditorWithMaskEmbeddableUIElement ewmeUIElement = this.MaskedEditEmbeddableElement;

				if ( null != ewmeUIElement )
					return ewmeUIElement.MaskInfo;
				else
					return null;
			}
		}
		#endregion //MaskInfo

		#region EditInfo
		internal EditInfo EditInfo 
		{
			get
			{
				EditorWithMaskEmbeddableUIElement editorMaskUIElement = this.MaskedEditEmbeddableElement;
				return null != editorMaskUIElement ? editorMaskUIElement.EditInfo : null;
			}
		}
		#endregion //EditInfo

		#region InitAppearance
		/// <summary>
		/// Hooks into UIElement's InitAppearance 
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appData, ref Infragistics.Win.AppearancePropFlags requestedProps) 
		{
			// handle the resolution of the appearance for MaskedEdit
			//

			// see if this editor is a tooltip
			// if so we need to go to a special point where we get the 
			// appearance of the tooltip itself
			//
			EmbeddableUIElementBase editorElement = this.EditorElement;
			if (editorElement != null && editorElement.IsToolTip == true)
				EmbeddableEditorBase.ApplyToolTipAppearance(ref appData, ref requestedProps, editorElement);

			// We need to do this before the call to EditorWithMask.ResolveAppearance, so the Editor appearance
			// will take priority.
			ValidatorManager.MergeErrorAppearance( editorElement, ref appData, ref requestedProps );

			// This runs last so the editor appearance can still fill any properties that the
			// tooltip and error appearances left unset.
			EditorWithMask.ResolveAppearance( ref appData, ref requestedProps, this.MaskedEditEmbeddableElement  );
			
		}
		#endregion //InitAppearance

		#region BorderStyle
		/// <summary>
		/// Gets and sets the border style of the UIElement.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			// The border belongs to the enclosing embeddable element, so this element never draws
			// its own border.
			get{ return UIElementBorderStyle.None; }
		}
		#endregion // BorderStyle

		#region PositionChildElements
		/// <summary>
		/// Overriden. The children are positioned here.
		/// </summary>
		protected override void PositionChildElements()
		{
			MaskInfo maskInfo = this.MaskInfo;
			// With no mask sections there is nothing to lay out, so any stale children are
			// dropped.
			if ( null == maskInfo || null == maskInfo.Sections ||
				maskInfo.Sections.Count <= 0 )
			{
				this.ChildElements.Clear();
				return;
			}

			AppearanceData appData;
			AppearancePropFlags requestedProps;

			Rectangle availableRect = this.RectInsideBorders;			

			// Adjust for padding if there is any
			//
			Size padding = maskInfo.Padding;
			availableRect.Inflate( - padding.Width, - padding.Height );			

			bool isNullText = maskInfo.ShouldDisplayAsNullText();

			// Plain text is shown when the editor is not editing, when the null text applies, or
			// when formatted text should be shown while unfocused. Otherwise the per-character
			// edit area is built.
			if ( !maskInfo.IsBeingEdited || isNullText ||
				( maskInfo.MaskEditor.DisplayFormattedTextWhenNotFocused && 
				maskInfo.HasFormat && !maskInfo.IsBeingEditedAndFocused ) )
			{
				// Any area of the mask outside of the prompt chars
				// or literals should be rendered as if to indicate
				// the position of the prompt/literal.
				//
				bool applyPromptLiteralAppearance = false;
				bool applyPromptCharAppearance = false;

				bool promptCharAppearanceHasBackGradient;

				// The prompt and literal appearances only matter for unformatted, non-null text.
				// With a format or null text, a plain text element is always used.
				if (!isNullText && !maskInfo.HasFormat)
				{
					appData = new AppearanceData();
					requestedProps = AppearancePropFlags.AllRender;

					bool promptLiteralAppearanceHasBackGradient;
					maskInfo.ResolveMaskLiteralsAppearance(ref appData, ref requestedProps, out promptLiteralAppearanceHasBackGradient);

					// The appearance props will only be updated if they were not already
					// set from the mask literal's appearance.
					if (AppearancePropFlags.AllRender != requestedProps && promptLiteralAppearanceHasBackGradient)
						applyPromptLiteralAppearance = true;

					// Only resolve the prompt char appearance if we haven't resolved the literals appearance.
					if ( ! applyPromptLiteralAppearance )
					{
						// if we didn't get 'em all, then check the prompt char
						//
						appData = new AppearanceData();
						requestedProps = AppearancePropFlags.AllRender;
						maskInfo.ResolvePromptCharAppearance (ref appData, ref requestedProps, out promptCharAppearanceHasBackGradient);
						
						// The appearance props will only be updated if they were not already
						// set from the mask literal's appearance.
						if ( AppearancePropFlags.AllRender != requestedProps && promptCharAppearanceHasBackGradient)
							applyPromptCharAppearance = true;
					}
				}

				// A plain text element is used unless a prompt or literal back gradient has to be
				// painted through the edit area. Any existing TextUIElement is reused rather than
				// reallocated.
				if (isNullText || (!applyPromptCharAppearance && !applyPromptLiteralAppearance))
				{
					TextUIElement tUIElem = (TextUIElement)UIElement.ExtractExistingElement(
						this.ChildElements, typeof(TextUIElement), true) ;

					this.ChildElements.Clear();

					if (tUIElem == null)
						tUIElem = new TextUIElement(this, maskInfo.GetDisplayText() ) ;
					else
						tUIElem.Text = maskInfo.GetDisplayText();

					// for the case of displaying the null text we can't track the text area
					// because it may not be all within the element. therefore, we need to 
					// turn this feature off or the formatted text can vanish.
					//
					tUIElem.TrackTextArea = false;

					tUIElem.Rect = availableRect;
					this.ChildElements.Add(tUIElem);
					return;
				}
			}

			// From here the edit area is shown. It is cached in a field so repeated layouts reuse
			// one instance.
			this.ChildElements.Clear();

			// We don't want to keep re-allocating a new Editable item
			// each time we reposition the chilren.
			//
			if (editAreaUIElement == null)
				editAreaUIElement = new EditAreaUIElement(this);
					
			Size calculatedSize = editAreaUIElement.CalcSize();

			Rectangle actualRect = availableRect;
			actualRect.Width = calculatedSize.Width;
			// The width is not clipped to the available area, so wide content can extend past it
			// and is scrolled with the offset below. The height is capped at the available height.
			actualRect.Height = Math.Min(calculatedSize.Height, availableRect.Height);

			// Adjust the vertical position to match the home position used for the formatted text
			appData = new AppearanceData();
			requestedProps = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
			maskInfo.ResolveAppearance( ref appData, ref requestedProps );
			switch (appData.TextVAlign)
			{
				case VAlign.Middle:
					actualRect.Y = availableRect.Top + (availableRect.Height - actualRect.Height) / 2;
					break;
				case VAlign.Bottom:
					actualRect.Y = availableRect.Bottom - actualRect.Height;
					// This lifts the area up to 2 pixels off the bottom edge, but never above the
					// available top. For example, with an available Y of 10 and an aligned Y of
					// 11, it moves up by only 1.
					actualRect.Y -= Math.Min(2, actualRect.Y - availableRect.Y);
					break;
				default: // Top
					actualRect.Y = availableRect.Top;
					break;
			}

			// Get the EditInfo to determine how much of the text we should start with.
			//
			int editAreaElementOffset = 0;
			EditInfo editInfo = this.EditInfo;
			if ( editInfo != null )
			{
				// A negative offset means the content is scrolled left. The check that follows
				// pulls the content back so its right edge is not left short of the available
				// right edge minus 2.
				editAreaElementOffset = editInfo.editAreaElementOffset;

				// Don't leave empty space at the right when the edit area is scrolled to the left
				//
				if ( editAreaElementOffset < 0 && 
					actualRect.Right + editAreaElementOffset < availableRect.Right - 2 )
					editAreaElementOffset = Math.Min( 0, availableRect.Right - 2 - actualRect.Right );
			}

			// Update the left offset of the Edit text area
			//
			if( 0 == editAreaElementOffset &&
				actualRect.Width < availableRect.Width )
			{
				switch( appData.TextHAlign )
				{
					case HAlign.Center:
						editAreaElementOffset = (availableRect.Width - actualRect.Width) / 2;
						break;
					case HAlign.Right:
						editAreaElementOffset = availableRect.Width - actualRect.Width - 2;
						break;
				}
			}

			actualRect.Offset( editAreaElementOffset, 0 );

			// Assign the position  and add the element to the list of children
			//
			editAreaUIElement.Rect = actualRect;

			// add it
			this.ChildElements.Add(editAreaUIElement);
		}
		#endregion //PositionChildElements
		
		#region ClipChildren

		/// <summary>
		/// Returns flag indicating whether the foreground elements should clip all their children
		/// </summary>
		protected override bool ClipChildren { get { return true; } }

		#endregion //ClipChildren	

		#region ClipRectChildren

		/// <summary>
		/// Returns the clipped content area for the children
		/// </summary>
		protected override Rectangle ClipRectChildren
		{
			get
			{
				Rectangle clipRect = this.RectInsideBorders;
				
				// Adjust for padding if there is any
				//
				Size padding = this.MaskInfo.Padding;
				// This must match the padding inset in PositionChildElements so the children are
				// clipped to the area they were laid out in. It assumes MaskInfo is not null.
				clipRect.Inflate( - padding.Width, - padding.Height );
				return clipRect;
			}
		}

		#endregion //ClipRectChildren

		#region InternalClipRectChildren

		internal Rectangle InternalClipRectChildren
		{
			get
			{
				Rectangle r = this.ClipRectChildren;
				// Right-to-left mirroring is applied before zoom scaling.
				r = this.AdjustRectForRightToLeft( r );
				r = this.AdjustRectForZooming( r );
				return r;
			}
		}

		#endregion //InternalClipRectChildren

		#region Cursor
		/// <summary>
		/// Returns the cursor to be used when the mouse in in this UIElement.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				EditorWithMaskEmbeddableUIElement ewmeUIElement = this.MaskedEditEmbeddableElement;
				if (null != ewmeUIElement && ewmeUIElement.MaskInfo != null) 
				{
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.Cursor;
					ewmeUIElement.MaskInfo.ResolveAppearance( ref appearance, ref flags );

					if ( null != appearance.Cursor )
						return appearance.Cursor;
				}

				// An I-beam is shown only when this element lies under the element currently being
				// edited. A tooltip editor never gets one.
				bool attemptToDetermineActive = false;
				EditorWithMask mon = this.MaskedEdit;
				EmbeddableUIElementBase elBeingEdited = mon == null ? null : mon.ElementBeingEdited;
				if ( null != elBeingEdited && !elBeingEdited.IsToolTip )
				{
					attemptToDetermineActive = elBeingEdited == this.GetAncestor( 
						elBeingEdited.GetType() );
				}

				if ( attemptToDetermineActive )
					return Cursors.IBeam;

				return base.Cursor;
			}
		}
		#endregion //Cursor

		#region DrawImageBackground

		/// <summary>
		/// Draws the image background only when OS themes are used.
		/// </summary>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams) 
		{
			// do not draw the image background unless using themes.
			//
			UltraControlBase uc = drawParams.ControlElement.Control as UltraControlBase;
			if ( uc != null && uc.UseOsThemesResolved )
				base.DrawImageBackground(ref drawParams);
		}

		#endregion //DrawImageBackground

		#region DrawBackColor

		/// <summary>
		/// Renders the back color of the UIElement
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			EmbeddableUIElementBase editorElement = this.EditorElement;

			// Applying background attributes
			AppearanceData backAppData = new AppearanceData();

			AppearancePropFlags flags = AppearancePropFlags.BackColor |  AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle ;

			// A false result means no background is drawn at all. An empty back colour falls back
			// to the window colour.
			if ( ! editorElement.Owner.ResolveAppearance( editorElement.OwnerContext, ref backAppData, ref flags,
				EmbeddableEditorArea.Custom, false, "SelectedText" ) )
				return;

			// BackColor
			//
			if ( backAppData.BackColor.IsEmpty )
				backAppData.BackColor = SystemColors.Window;
                   
			Rectangle drawRect = drawParams.ElementDrawingRectInsideBorders;

			DrawUtility.DrawBackColor( drawParams.ControlElement != null ? drawParams.ControlElement.Control : null, 
				drawParams.Graphics, ref backAppData, drawRect, drawRect, true, drawParams.AlphaBlendMode, false );
		}

		#endregion //DrawBackColor		

		#region DrawForeground

		/// <summary>
		/// Draws the foreground attributes of the UIElement
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// The text is drawn by the child elements.
		}

		#endregion //DrawForeground

		#region OnMouseDown (UIElement)

		/// <summary>
		/// Called by ControlUIElementBase.InternalMouseDown when a mouse button is pressed.
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		/// <param name="adjustableArea">Indicates whether the mouse is in the adjustable area of this element.</param>
		/// <param name="captureMouseForElement">The element that will be given mouse capture if this method returns true.</param>
		/// <returns>Indicates whether to set the captureMouseForElement to this UIElement.</returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool didBaseEditWork = false;
			EditInfo editInfo = this.EditInfo;

			MaskInfo mi = this.MaskInfo;
			
			// This branch runs when the click arrives while this element is not the one in edit
			// mode. The base call may put it into edit mode.
			if ( mi == null || !this.MaskedEdit.IsInEditMode || this.MaskedEdit.ElementBeingEdited == null ||
				this.MaskedEdit.ElementBeingEdited != this.EditorElement )
			{
				bool retValue = false;
				
				try
				{
					// We need to tell the edit area's SetActiveState that we are going
					// from being inactive to being active in mouse down, so we can allow
					// it to be active if the mouse is captured down
					//
					if (mi != null)
					{
						// These flags are cleared in finally, so they only hold while the base
						// call runs, even if it throws.
						mi.transitingIntoEditModeInMouseDown = true;
						mi.transitingIntoEditModeInMouseDownMousePoint = new Point( e.X, e.Y );
					}

					retValue = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement);

					didBaseEditWork = true;
				}
				finally
				{					
					if (mi != null)
					{
						mi.transitingIntoEditModeInMouseDown = false;
						mi.transitingIntoEditModeInMouseDownMousePoint = Point.Empty;
					}
				}

				// If the editor is now being edited and focused, scroll the edit area 
				// back so that the caret is in view.
				// 
				EditInfo editInfo2 = this.EditInfo;
				if (editInfo2 != null && editInfo2.MaskInfo.IsBeingEditedAndFocused)
				{
					// After the click enters edit mode, the scroll position is reset and the caret
					// is brought back into view.
					editInfo2.editAreaElementOffset = 0;
					editInfo2.ScrollCaretIntoView ( false );
				}

				// If edit mode did not land on this element, the click goes no further. A left
				// click on a drop-down list still drops it down.
				if ( this.MaskedEdit.ElementBeingEdited != this.EditorElement ||
					editInfo == null)
				{
					bool isDropDownList = DropDownIfDropDownListMode( e.Button );
					if (isDropDownList)
						return true;
					else
						return retValue;
				}
			}

			try
			{
				bool invokeControlFocus = false;
				// FocusControl is used only for editors whose type has the same public key. Other
				// editors use Control.Focus, and any exception it throws is discarded.
				if (Infragistics.Shared.DisposableObject.HasSamePublicKey(this.MaskedEdit.GetType()))
					invokeControlFocus = true;

				mi = this.MaskInfo;

				// Give the input focus to the control hosting the masked edit.
				//
				if ( mi != null && this.MaskedEdit.IsInEditMode &&
					this.MaskedEdit.ElementBeingEdited == this.EditorElement )
				{
					// Before focusing the control set a flag which will get checked
					// by EditorWithMask.
					// 
					Control ctl = mi.Owner.GetControl( mi.OwnerContext );
					if ( null != ctl )
					{
						// This flag tells EditorWithMask that focus is being given from a mouse
						// down. It is always reset in finally.
						this.MaskedEdit.InternalInMouseDownGivingFocusToControl = true;
						try
						{
							if (invokeControlFocus)
								Infragistics.Win.Utilities.FocusControl(ctl);
							else
							{
								try
								{
									ctl.Focus();
								}
								catch
								{
								}
							}
						}
						finally
						{
							this.MaskedEdit.InternalInMouseDownGivingFocusToControl = false;
						}
					}
				}
			}
			catch
			{
			}

			bool isDropDownListLocal = DropDownIfDropDownListMode( e.Button );
			if (isDropDownListLocal)
				return true;

			mi = this.MaskInfo;

			// Focusing can change the edit state, so MaskInfo and the edit-mode checks are read
			// again here.
			if ( mi == null || !this.MaskedEdit.IsInEditMode || this.MaskedEdit.ElementBeingEdited == null ||
				this.MaskedEdit.ElementBeingEdited != this.EditorElement )
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
			
			// This only applies to the first click that entered edit mode, and only when the mask
			// is not displayed in IncludeBoth mode.
			if (didBaseEditWork && editInfo != null && 
				MaskMode.IncludeBoth != editInfo.MaskInfo.DisplayMode )
			{
				EditSectionBase lastEditSection = editInfo.LastEditSection;

				// Bring the number pseudo character's last character into view. Otherwise
				// when the mask displays only literals in a number section, there will be
				// nothing displayed.
				//
				if ( lastEditSection is NumberSection || lastEditSection is FractionPart )
				{
					InputCharBase cc = editInfo.LastFilledDisplayChar;
					// The last filled character is scrolled into view first, then the first filled
					// one, so the start of the value wins when it does not all fit. With no filled
					// characters, the scroll targets the last and then the first display index.
					editInfo.ScrollDisplayCharIntoView( null != cc ? 
						cc.OverallIndexInEdit : editInfo.GetTotalNumberOfDisplayChars( ) - 1 );

					InputCharBase firstFilledChar = editInfo.FirstFilledDisplayChar;
					editInfo.ScrollDisplayCharIntoView( null != firstFilledChar ? 
						firstFilledChar.OverallIndexInEdit : 0 );
				}

				editInfo.ScrollCaretIntoView ( false );
			}

			// A right click does not take capture. The context menu is shown on mouse up instead.
			if ( e.Button == MouseButtons.Right )
				return false;

			captureMouseForElement = this;
			this.hasCapture = true;
			this.lastMouseDownPoint = new Point(e.X, e.Y);

			// If didBaseEditWork is true then this is the first time in edit mode 
			// and the click should not be processed again.
			if(!didBaseEditWork && editInfo != null)
				editInfo.MaskedEditUIElementClicked(new Point(e.X, e.Y));

			return true;
		}
		#endregion //OnMouseDown (UIElement)

		#region OnDoubleClick

		/// <summary>
		/// Called when the mouse is double clicked on this UIElement.
		/// </summary>
		/// <param name="adjustableArea">Indicates whether the mouse is in the adjustable area of this element.</param>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			EditInfo editInfo = this.EditInfo;
			if (editInfo != null)
				editInfo.SelectAll();

			base.OnDoubleClick( adjustableArea );
		}
		#endregion //OnDoubleClick

		#region OnMouseMove

		/// <summary>
		/// Called when the mouse is moved over this UIElement.
		/// </summary>
		/// <param name="e">MouseEventArgs.</param>
		protected internal override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if (this.hasCapture)
			{
				// Small horizontal movements are not treated as a drag
				//	    
				if (this.lastMouseDownPoint != Point.Empty 
					&& System.Math.Abs(e.X - this.lastMouseDownPoint.X) < 4
					)
					base.OnMouseMove(e);
				else
				{
					this.lastMouseDownPoint = Point.Empty;
					EditInfo editInfo = this.EditInfo;
					if ( editInfo != null )
						editInfo.MouseDragged( new Point( e.X, e.Y ) );
				}
			}
			else
				base.OnMouseMove(e);
		}
		#endregion //OnMouseMove

		#region OnMouseUp

		/// <summary>
		/// Called when the mouse is released up on this UIElement.
		/// </summary>
		/// <param name="e">MouseEventArgs.</param>
		protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// release the capture
			this.hasCapture = false;

			// Capture and the press point are cleared before the base call and EditInfo see the
			// release, so a move during that handling is not treated as a drag.
			this.lastMouseDownPoint = Point.Empty;

			bool retValue = base.OnMouseUp(e);

			EditInfo editInfo = this.EditInfo;

			if (null != editInfo)
				editInfo.MaskedEditUIElementMouseUp(new Point( e.X, e.Y ));
				
			if( e.Button == MouseButtons.Right )
			{
				MaskedEdit.ShowContextMenu( new Point(e.X, e.Y) );
				return false;
			}

			return retValue;
		}
		#endregion //OnMouseUp

		#region OnCaptureAborted

		/// <summary>
		/// Called when something takes capture away
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			this.hasCapture = false;
		}
		#endregion //OnCaptureAborted

		#region IsDropDownList

		private bool IsDropDownList
		{
			get
			{
				EditorWithMaskEmbeddableUIElement embeddableElement = this.MaskedEditEmbeddableElement;

				if (embeddableElement == null)
					return false;

				EditorWithMask maskedEdit = embeddableElement.Editor as EditorWithMask;

				if (maskedEdit == null)
					return false;

				return maskedEdit.IsDropDownList( embeddableElement.Owner, embeddableElement.OwnerContext);
			}
		}

		#endregion // IsDropDownList 

		#region DropDownIfDropDownListMode

		private bool DropDownIfDropDownListMode( MouseButtons mouseButtons )
		{
			// if this is a drop down list, then do not enter the edit uielement
			// but drop down the drop down display instead
			//
			if ( (int) mouseButtons == (int) MouseButtons.Left )
			{
				EditorWithMaskEmbeddableUIElement embeddableElement = this.MaskedEditEmbeddableElement;

				EmbeddableUIElementBase elementBeingEdited = embeddableElement.HighestLevelEmbeddableElement;

				EditorWithMask maskedEdit = elementBeingEdited.Editor as EditorWithMask;
				bool success = false;

				if (maskedEdit != null && elementBeingEdited.IsInEditMode )
				{
					if ( maskedEdit.IsDropDownList(elementBeingEdited.Owner, elementBeingEdited.OwnerContext ) == true )
					{
						success = maskedEdit.DropDown ( );

						// This returns true whenever the editor is a drop-down list, whatever
						// DropDown returned.
						return true;
					}				
				}
			}
			return false; 
		}
		#endregion // DropDownIfDropDownListMode

		#region RightToLeft
		/// <summary>
		/// Retrieves the RightToLeft setting of the UIElement
		/// </summary>
		public override RightToLeft RightToLeft
		{
			get
			{
				// The element always reports left-to-right.
				return RightToLeft.No;
			}
		}
		#endregion // RightToLeft
	}
}
