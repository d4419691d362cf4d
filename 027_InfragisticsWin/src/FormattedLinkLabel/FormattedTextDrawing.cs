using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>How a run of text being composed through the input method editor (IME) is shown.</summary>
	internal enum IMETextStyle
	{
		/// <summary>Not IME text.</summary>
		None,
		/// <summary>Typed but not yet converted: drawn in dark blue.</summary>
		IMENotConverted,
		/// <summary>Converted but not yet committed: a dashed line under it.</summary>
		IMEConverted,
	}

	/// <summary>How text is underlined.</summary>
	internal enum UnderlineStyle
	{
		/// <summary>Not underlined.</summary>
		None,
		/// <summary>One line (the font's underline).</summary>
		Single,
		/// <summary>Two lines below the baseline.</summary>
		Double,
	}

	/// <summary>
	/// What the sections of a formatted text element draw with: the owner they resolve against and
	/// the string format the runs are drawn in.
	/// </summary>
	internal class FormattedTextUIStateInfo
	{
		private IFormattedLinkLabelOwner owner;
		private StringFormat stringFormat;

		internal FormattedTextUIStateInfo( IFormattedLinkLabelOwner owner )
		{
			this.owner = owner;
		}

		internal IFormattedLinkLabelOwner Owner
		{
			get { return this.owner; }
		}

		/// <summary>
		/// A run is laid out on its line already, so it is drawn from its element's top left on one
		/// line, with its trailing spaces.
		/// </summary>
		internal StringFormat GetCachedStringFormat( ref UIElementDrawParams drawParams )
		{
			if ( null == this.stringFormat )
			{
				this.stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
				this.stringFormat.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip;
				this.stringFormat.Trimming = StringTrimming.None;
			}

			return this.stringFormat;
		}

		/// <summary>The text's nodes set no smoothing of their own: every run takes the owner's text rendering.</summary>
		internal void InitializeTextSmoothingMode( NodeText node )
		{
		}
	}

	public partial class Margins
	{
		/// <summary>The rectangle less the margins, or grown by them when inflate is true.</summary>
		internal Rectangle AdjustRect( Rectangle rect, bool inflate )
		{
			int left = this.IsPercentage ? rect.Width * this.Left / 100 : this.Left;
			int right = this.IsPercentage ? rect.Width * this.Right / 100 : this.Right;
			int top = this.IsPercentage ? rect.Height * this.Top / 100 : this.Top;
			int bottom = this.IsPercentage ? rect.Height * this.Bottom / 100 : this.Bottom;

			if ( inflate )
				return Rectangle.FromLTRB( rect.Left - left, rect.Top - top, rect.Right + right, rect.Bottom + bottom );

			return Rectangle.FromLTRB( rect.Left + left, rect.Top + top, Math.Max( rect.Left + left, rect.Right - right ), Math.Max( rect.Top + top, rect.Bottom - bottom ) );
		}
	}

	internal partial class NodeBase
	{
		/// <summary>Single when the node's resolved font is underlined (a link's font, a u element), else None.</summary>
		internal UnderlineStyle UnderlineStyleResolved
		{
			get
			{
				AppearanceData appData = new AppearanceData();
				ResolveAppearanceContext context = new ResolveAppearanceContext( AppearancePropFlags.FontData );
				this.ResolveAppearance( ref appData, ref context );

				return appData.FontData.Underline == DefaultableBoolean.True ? UnderlineStyle.Single : UnderlineStyle.None;
			}
		}

		/// <summary>
		/// Resolves the appearance the node shows with in the element: the element's own resolution
		/// (the node, the owner's appearances for it, then the element's ancestors).
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, UIElement nodeElem )
		{
			if ( null != nodeElem )
			{
				nodeElem.ResolveAppearance( ref appData, ref flags );
				return;
			}

			ResolveAppearanceContext context = new ResolveAppearanceContext( flags );
			this.ResolveAppearance( ref appData, ref context );
			flags = context.flags;
		}
	}

	internal partial class NodeText
	{
		/// <summary>
		/// A character drawn after a run with GDI+ so its trailing spaces are not dropped; '\0' for
		/// none: the runs are drawn with a format that measures trailing spaces.
		/// </summary>
		internal char GdiPlusDrawStringTerminator
		{
			get { return '\0'; }
		}

		/// <summary>Font metrics of laid out text.</summary>
		internal static class TextLayoutInfo
		{
			/// <summary>
			/// The font's descent, its line height and the height from a line's top to the
			/// baseline (the smallest height a line of the font takes above its descent).
			/// </summary>
			internal static void GetDescentAndHeight( ref PositionElementsInfo info, Font font, out int lineDescent, out int lineHeight, out int minHeight )
			{
				FontFamily family = font.FontFamily;
				int em = family.GetEmHeight( font.Style );
				float pixelsPerDesignUnit = font.GetHeight() / family.GetLineSpacing( font.Style );

				int ascent = (int)Math.Ceiling( family.GetCellAscent( font.Style ) * pixelsPerDesignUnit );
				lineDescent = (int)Math.Ceiling( family.GetCellDescent( font.Style ) * pixelsPerDesignUnit );
				lineHeight = font.Height;
				minHeight = ascent;
			}
		}
	}

	internal partial struct ResolveAppearanceContext
	{
		/// <summary>The UI role the appearance is resolved for: the text's nodes name none, so the owner's appearance is used.</summary>
		public void GetResolveInfo( out string roleName, out string subRoleName, out RoleState roleState )
		{
			roleName = null;
			subRoleName = null;
			roleState = RoleState.Normal;
		}
	}

	internal partial class PositionElementsInfo
	{
		/// <summary>
		/// Where the text of a trimmed section stops and its ellipsis starts: the section's element,
		/// the number of its characters shown (-1 for all) and the ellipsis' x within the element.
		/// </summary>
		internal class ElementTextTrimmingInfo
		{
			internal UIElement nodeElem;
			internal int ellipsisCharPos = -1;
			internal int ellipsisLocX;

			internal ElementTextTrimmingInfo( UIElement nodeElem, int ellipsisCharPos, int ellipsisLocX )
			{
				this.nodeElem = nodeElem;
				this.ellipsisCharPos = ellipsisCharPos;
				this.ellipsisLocX = ellipsisLocX;
			}
		}

		/// <summary>Lets go of the laid out lines; the cache belongs to whoever made it.</summary>
		internal void Dispose()
		{
			this.lines.Clear();
		}
	}

	internal partial class PositionElementsCache : IDisposable
	{
		private Dictionary<NodeBase, Font> nodeFonts;
		private FormattedTextEditInfo editInfo;

		/// <summary>The edit info of the editor the layout is for; null when the text is only shown.</summary>
		internal FormattedTextEditInfo EditInfo
		{
			get { return this.editInfo; }
			set { this.editInfo = value; }
		}

		/// <summary>The node's font, kept by the cache until it is disposed.</summary>
		internal Font GetFont( NodeBase node, bool cacheFont )
		{
			Font font;
			if ( null != this.nodeFonts && this.nodeFonts.TryGetValue( node, out font ) )
				return font;

			bool disposeFont;
			font = this.GetFont( node, out disposeFont );
			if ( disposeFont )
			{
				if ( null == this.nodeFonts )
					this.nodeFonts = new Dictionary<NodeBase, Font>();

				this.nodeFonts[node] = font;
			}

			return font;
		}

		/// <summary>The text's nodes set no smoothing of their own (see FormattedTextUIStateInfo).</summary>
		internal void InitializeTextSmoothingMode( NodeText node )
		{
		}

		/// <summary>The x of the caret before the character at the position, -1 when the position is outside the text.</summary>
		internal int MeasureCaretLocation( string text, int caretPosition, Font font )
		{
			if ( null == text || caretPosition < 0 || caretPosition > text.Length )
				return -1;

			return caretPosition == 0 ? 0 : (int)Math.Round( this.MeasureText( text, 0, caretPosition, font ).Width );
		}

		/// <summary>The rectangle of the part of the text, from the text's left.</summary>
		internal Rectangle MeasurePart( string text, int startIndex, int length, Font font )
		{
			int left = this.MeasureCaretLocation( text, startIndex, font );
			int right = this.MeasureCaretLocation( text, startIndex + length, font );
			if ( left < 0 || right < 0 )
				return Rectangle.Empty;

			return new Rectangle( left, 0, right - left, font.Height );
		}

		/// <summary>The caret position whose x is nearest to x, -1 for no text.</summary>
		internal int GetClosestCaretLocation( string text, Font font, int x )
		{
			if ( null == text )
				return -1;

			int best = 0;
			int bestDistance = int.MaxValue;
			for ( int i = 0; i <= text.Length; i++ )
			{
				int distance = Math.Abs( this.MeasureCaretLocation( text, i, font ) - x );
				if ( distance < bestDistance )
				{
					best = i;
					bestDistance = distance;
				}
			}

			return best;
		}

		/// <summary>Sub- and superscript text is drawn at two thirds of the default font size (never larger than its own).</summary>
		internal static bool AdjustFontSizeForSubOrSuperScript( VerticalAlignment alignment, float fontSize, float defaultFontSize, out float adjustedFontSize )
		{
			adjustedFontSize = fontSize;
			if ( alignment != VerticalAlignment.Subscript && alignment != VerticalAlignment.Superscript )
				return false;

			adjustedFontSize = Math.Max( 1f, Math.Min( fontSize > 0 ? fontSize : defaultFontSize, defaultFontSize * 2f / 3f ) );
			return true;
		}

		internal static GdiDrawStringFlags GetGDIDrawStringFlags( IFormattedLinkLabelOwner owner )
		{
			return null != owner ? owner.GdiDrawStringFlags : GdiDrawStringFlags.None;
		}

		/// <summary>Themed (glowing) text when the owner asks for it and visual styles are drawn.</summary>
		internal static bool UseThemedText( IFormattedLinkLabelOwner owner )
		{
			return ( GetGDIDrawStringFlags( owner ) & GdiDrawStringFlags.ThemedWithGlow ) != 0
				&& Application.RenderWithVisualStyles
				&& VisualStyleRenderer.IsElementDefined( VisualStyleElement.Window.Caption.Active );
		}

		/// <summary>GDI (TextRenderer) unless the owner asks for GDI+.</summary>
		internal static bool UseGDIOrThemedHelper( FormattedTextUIStateInfo uiInfo, StringFormat stringFormat )
		{
			return ( GetGDIDrawStringFlags( null != uiInfo ? uiInfo.Owner : null ) & GdiDrawStringFlags.GDIPlus ) == 0;
		}

		internal static TextFormatFlags GetTextFormatFlags( StringFormat stringFormat )
		{
			return DrawUtility.TextFormatFlagsFromStringFormat( stringFormat, GdiDrawStringFlags.NoPadding ) | TextFormatFlags.NoPrefix;
		}

		public void Dispose()
		{
			if ( null != this.nodeFonts )
			{
				foreach ( Font font in this.nodeFonts.Values )
					font.Dispose();

				this.nodeFonts = null;
			}
		}
	}

	public partial class SectionUIElement
	{
		private FormattedTextEditInfo.Range caretRange;

		/// <summary>The caret positions of the section within its node's text.</summary>
		internal FormattedTextEditInfo.Range CaretRange
		{
			get { return this.caretRange; }
			set { this.caretRange = value; }
		}

		/// <summary>The caret position at the point, -1 for a section without text.</summary>
		internal virtual int GetCaretPositionFromPoint( PositionElementsCache cache, Point location )
		{
			return -1;
		}

		/// <summary>A section without text has no selection or caret rectangles.</summary>
		internal virtual void GetCaretAndSelectionRects( PositionElementsCache cache, FormattedTextEditInfo.Range selectionRange, int caretPosition, out Rectangle selectionRect, out Rectangle caretRect )
		{
			selectionRect = Rectangle.Empty;
			caretRect = Rectangle.Empty;
		}

		/// <summary>The formatted text element the section is in.</summary>
		internal FormattedTextUIElement FormattedTextElem
		{
			get { return (FormattedTextUIElement)this.GetAncestor( typeof( FormattedTextUIElement ) ); }
		}

		internal FormattedTextUIStateInfo UIStateInfo
		{
			get
			{
				FormattedTextUIElement elem = this.FormattedTextElem;
				return null != elem ? elem.UIStateInfo : null;
			}
		}

		/// <summary>The rectangle (local to the element) of the range of the node's text.</summary>
		internal Rectangle GetSelectionRect( PositionElementsCache cache, FormattedTextEditInfo.Range range )
		{
			Rectangle selectionRect, caretRect;
			this.GetCaretAndSelectionRects( cache, range, -1, out selectionRect, out caretRect );
			return selectionRect;
		}

		/// <summary>The part of the element the editor's selection covers, in the element's coordinates of drawing; empty when nothing is being edited.</summary>
		internal Rectangle GetSelectedRectHelper()
		{
			FormattedLinkEmbeddableUIElement embeddable = (FormattedLinkEmbeddableUIElement)this.GetAncestor( typeof( FormattedLinkEmbeddableUIElement ) );
			FormattedTextEditInfo editInfo = null != embeddable ? embeddable.EditInfo : null;
			if ( null == editInfo || null == this.Node || editInfo.SelectionRange.IsEmpty )
				return Rectangle.Empty;

			FormattedTextEditInfo.Range range = editInfo.SelectionRange;
			range.Offset( -editInfo.GetNodeCaretStartPosition( this.Node ) );

			bool isCacheOwner;
			PositionElementsCache cache = editInfo.CreatePositionElementsCache( out isCacheOwner );
			try
			{
				Rectangle rect = this.GetSelectionRect( cache, range );
				if ( !rect.IsEmpty )
					rect.Offset( this.Rect.Location );

				return rect;
			}
			finally
			{
				if ( isCacheOwner )
					cache.Dispose();
			}
		}
	}
}
