using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The element a toggle editor (check box, radio button) shows an owner's value with: its glyph and text.</summary>
	public abstract class EmbeddableToggleUIElementBase : EmbeddableUIElementBase
	{
		private bool pressed;

		/// <summary>Creates the element under parentElement for the owner's context.</summary>
		protected EmbeddableToggleUIElementBase( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		/// <summary>The toggle editor that made the element.</summary>
		protected ToggleEditorBase ToggleEditor { get { return (ToggleEditorBase)this.Editor; } }

		/// <summary>The state shown: the editor's state while this element is edited, else the owner's.</summary>
		public CheckState GetOwnerCheckState()
		{
			return this.GetOwnerCheckState( false );
		}

		/// <summary>The state shown; with ignoreEditMode, the owner's state even while this element is edited.</summary>
		public CheckState GetOwnerCheckState( bool ignoreEditMode )
		{
			ToggleEditorBase editor = this.ToggleEditor;
			if ( !ignoreEditMode && this.IsInEditMode )
				return editor.CheckState;

			return editor.GetOwnerCheckState( this.Owner, this.OwnerContext );
		}

		/// <summary>
		/// The glyph the owner gives for its context (asked as the "GlyphInfo" extended info), null
		/// when it gives none.
		/// </summary>
		protected GlyphInfoBase GetOwnerGlyphInfo()
		{
			object info = "GlyphInfo";
			if ( this.Owner != null && this.Owner.GetExtendedInfo( this.OwnerContext, ref info ) )
				return info as GlyphInfoBase;
			return null;
		}

		/// <summary>Draws the glyph (placed by the editor's CheckAlign) and the editor's text beside it.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			ToggleEditorBase editor = this.ToggleEditor;
			Rectangle rect = this.Rect;
			GlyphInfoBase glyphInfo = this.GetOwnerGlyphInfo();
			Size glyphSize = glyphInfo != null ? glyphInfo.GlyphSize : new Size( 13, 13 );
			bool glyphOnRight = ( editor.CheckAlign & ( ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight ) ) != 0;
			Rectangle glyphRect = new Rectangle( glyphOnRight ? rect.Right - glyphSize.Width - 1 : rect.X + 1,
				rect.Y + ( rect.Height - glyphSize.Height ) / 2, glyphSize.Width, glyphSize.Height );
			CheckState checkState = this.GetOwnerCheckState();
			if ( glyphInfo != null )
			{
				UIElementButtonState state = this.Enabled ? UIElementButtonState.Normal : UIElementButtonState.Inactive;
				if ( checkState == CheckState.Checked )
					state |= UIElementButtonState.StateButtonDown;
				else if ( checkState == CheckState.Indeterminate )
					state |= UIElementButtonState.Indeterminate;
				glyphInfo.DrawGlyph( drawParams.Graphics, glyphRect, state );
			}
			else
				this.DrawGlyph( drawParams.Graphics, glyphRect, checkState );

			Rectangle textRect = Rectangle.FromLTRB( glyphOnRight ? rect.X : glyphRect.Right + 2, rect.Y,
				glyphOnRight ? glyphRect.X - 2 : rect.Right, rect.Bottom );
			if ( !string.IsNullOrEmpty( editor.Text ) && textRect.Width > 0 )
			{
				Control control = this.Owner != null ? this.Owner.GetControl( this.OwnerContext ) : null;
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.ForeColor | AppearancePropFlags.FontData;
				if ( this.Owner != null )
					this.Owner.ResolveAppearance( this.OwnerContext, ref appData, ref flags, EmbeddableEditorArea.Text );
				Font baseFont = control != null ? control.Font : Control.DefaultFont;
				Font createdFont = appData.CreateFont( baseFont );
				Color color = !appData.ForeColor.IsEmpty ? appData.ForeColor : control != null ? control.ForeColor : SystemColors.ControlText;
				try
				{
					TextRenderer.DrawText( drawParams.Graphics, editor.Text, createdFont ?? baseFont, textRect, color,
						TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis );
				}
				finally
				{
					if ( createdFont != null )
						createdFont.Dispose();
				}
			}
		}

		/// <summary>
		/// The mouse went down on the element: handlers of MouseDown may eat it; else the element enters
		/// edit mode and takes the mouse until it goes up.
		/// </summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( this.RaiseMouseDown( new EmbeddableMouseDownEventArgs( this, false, e ) ) )
				return true;

			if ( e.Button != MouseButtons.Left )
				return false;

			if ( !this.IsInEditMode && !this.Editor.EnterEditMode( this ) )
				return false;

			this.pressed = true;
			captureMouseForElement = this;
			return true;
		}

		/// <summary>The mouse went up over the element it went down on: the editor moves to its next state.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			bool pressed = this.pressed;
			this.pressed = false;
			if ( pressed && this.IsInEditMode && this.Rect.Contains( e.Location ) )
			{
				this.ToggleEditor.SetNextState();
				return true;
			}
			return false;
		}

		/// <summary>Draws the glyph for a state.</summary>
		protected abstract void DrawGlyph( Graphics graphics, Rectangle glyphRect, CheckState checkState );
	}
}
