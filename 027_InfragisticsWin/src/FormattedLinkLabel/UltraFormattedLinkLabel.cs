using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// A label that shows its Text as formatted text (plain text, or the formatted-text markup with
	/// its links), in the Appearance; link text takes the LinkAppearance, the HotTrackLinkAppearance
	/// while the mouse is over the link and the ActiveLinkAppearance while it is pressed. A click
	/// anywhere on the label raises Click.
	/// </summary>
	[ToolboxItem( true )]
	public partial class UltraFormattedLinkLabel : UltraControlBase
	{
		private FormattedLinkLabelUIElement mainElement;
		private AppearanceBase appearance;
		private AppearanceBase linkAppearance;
		private AppearanceBase hotTrackLinkAppearance;
		private AppearanceBase activeLinkAppearance;
		private ParsedFormattedTextValue parsedValue;
		private NodeAnchor hotLink;
		private bool linkPressed;

		public UltraFormattedLinkLabel()
		{
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.mainElement )
					this.mainElement = new FormattedLinkLabelUIElement( this );

				return this.mainElement;
			}
		}

		/// <summary>The appearance of the label and its text.</summary>
		public AppearanceBase Appearance
		{
			get { return this.GetAppearance( ref this.appearance ); }
			set { this.SetAppearance( ref this.appearance, value ); }
		}

		/// <summary>The appearance of link text.</summary>
		public AppearanceBase LinkAppearance
		{
			get { return this.GetAppearance( ref this.linkAppearance ); }
			set { this.SetAppearance( ref this.linkAppearance, value ); }
		}

		/// <summary>The appearance of a link while the mouse is over it.</summary>
		public AppearanceBase HotTrackLinkAppearance
		{
			get { return this.GetAppearance( ref this.hotTrackLinkAppearance ); }
			set { this.SetAppearance( ref this.hotTrackLinkAppearance, value ); }
		}

		/// <summary>The appearance of a link while it is pressed.</summary>
		public AppearanceBase ActiveLinkAppearance
		{
			get { return this.GetAppearance( ref this.activeLinkAppearance ); }
			set { this.SetAppearance( ref this.activeLinkAppearance, value ); }
		}

		private AppearanceBase GetAppearance( ref AppearanceBase field )
		{
			return AppearanceProperty.Get( ref field, this.OnAppearancePropChanged );
		}

		private void SetAppearance( ref AppearanceBase field, AppearanceBase value )
		{
			AppearanceProperty.Set( ref field, value, this.OnAppearancePropChanged );
		}

		/// <summary>A change of an appearance (its font, its trimming ...) lays the text out again.</summary>
		private void OnAppearancePropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			this.ControlUIElement.DirtyChildElements();
		}

		/// <summary>The parsed Text: markup when it is well formed, else the text as it is.</summary>
		internal ParsedFormattedTextValue ParsedValue
		{
			get
			{
				if ( null == this.parsedValue )
				{
					Exception error;
					this.parsedValue = ParsedFormattedTextValue.Parse( this.Text, ParsedFormattedTextValue.ValueType.AutoDetect, out error );
					if ( null == this.parsedValue )
						this.parsedValue = ParsedFormattedTextValue.Parse( this.Text, ParsedFormattedTextValue.ValueType.Raw, out error );
				}

				return this.parsedValue;
			}
		}

		protected override void OnTextChanged( EventArgs e )
		{
			this.parsedValue = null;
			this.hotLink = null;
			this.ControlUIElement.DirtyChildElements();
			base.OnTextChanged( e );
		}

		protected override void OnEnabledChanged( EventArgs e )
		{
			this.ControlUIElement.DirtyChildElements();
			base.OnEnabledChanged( e );
		}

		/// <summary>The link under the mouse, or null.</summary>
		internal NodeAnchor HotLink
		{
			get { return this.hotLink; }
			set
			{
				if ( this.hotLink != value )
				{
					this.hotLink = value;
					this.linkPressed = false;
					this.Invalidate();
				}
			}
		}

		/// <summary>True while the mouse button is down on the hot link.</summary>
		internal bool LinkPressed
		{
			get { return this.linkPressed; }
			set
			{
				if ( this.linkPressed != value )
				{
					this.linkPressed = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>Merges the appearances of a link in the state it is in.</summary>
		internal void ResolveLinkAppearance( NodeAnchor link, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( link == this.hotLink )
			{
				if ( this.linkPressed && null != this.activeLinkAppearance )
					this.activeLinkAppearance.MergeData( ref appData, ref flags );

				if ( null != this.hotTrackLinkAppearance )
					this.hotTrackLinkAppearance.MergeData( ref appData, ref flags );
			}

			if ( null != this.linkAppearance )
				this.linkAppearance.MergeData( ref appData, ref flags );
		}

		internal void ResolveLabelAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( null != this.appearance )
				this.appearance.MergeData( ref appData, ref flags );
		}
	}

	/// <summary>The main element of the label: lays the parsed text out into line items.</summary>
	internal class FormattedLinkLabelUIElement : ControlUIElementBase
	{
		internal FormattedLinkLabelUIElement( UltraFormattedLinkLabel label )
			: base( label, label )
		{
		}

		private UltraFormattedLinkLabel Label
		{
			get { return (UltraFormattedLinkLabel)this.Control; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.Label.ResolveLabelAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		public override Cursor Cursor
		{
			get { return FormattedLinkLabelUIElement.ResolveCursor( this ); }
		}

		internal static Cursor ResolveCursor( UIElement element )
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Cursor;
			element.ResolveAppearance( ref appData, ref flags );
			return appData.Cursor;
		}

		/// <summary>A transparent label shows its parent's back color.</summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			Control parent = this.Control.Parent;
			if ( drawParams.AppearanceData.BackColor.A < 255 && null != parent )
			{
				using ( SolidBrush brush = new SolidBrush( parent.BackColor ) )
					drawParams.Graphics.FillRectangle( brush, this.Rect );
			}

			base.DrawBackColor( ref drawParams );
		}

		/// <summary>
		/// Lays the parsed text out into line items inside a formatted text element. When the text
		/// does not fit and the appearance's TextTrimming asks for an ellipsis, the last line that
		/// fits (and any line wider than the label) ends in an ellipsis.
		/// </summary>
		protected override void PositionChildElements()
		{
			FormattedTextUIElement textElem = (FormattedTextUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( FormattedTextUIElement ), true ) ?? new FormattedTextUIElement( this );
			this.ChildElements.Clear();
			ArrayList oldElements = new ArrayList( textElem.ChildElements );
			textElem.ChildElements.Clear();
			textElem.Rect = this.RectInsideBorders;
			this.ChildElements.Add( textElem );

			ParsedFormattedTextValue value = this.Label.ParsedValue;
			if ( null == value )
				return;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.TextTrimming;
			this.InitAppearance( ref appData, ref flags );

			Font baseFont = appData.HasFontData ? appData.CreateFont( this.Control.Font ) : null;
			try
			{
				FormattedLinkLabelUIElement.PositionFormattedText( textElem, oldElements, value, baseFont ?? this.Control.Font, appData.TextTrimming, this.CreateTextElement );
			}
			finally
			{
				if ( null != baseFont )
					baseFont.Dispose();
			}
		}

		/// <summary>
		/// Lays the value's nodes out into line items of the formatted text element, the text runs
		/// in the elements createText gives. When the text does not fit and the trimming asks for
		/// an ellipsis, the last line that fits (and any line wider than the element) ends in an
		/// ellipsis.
		/// </summary>
		internal static void PositionFormattedText( FormattedTextUIElement textElem, ArrayList oldElements, ParsedFormattedTextValue value, Font baseFont, TextTrimming trimming, TextElementCreator createText )
		{
			bool ellipsis = trimming == TextTrimming.EllipsisCharacter || trimming == TextTrimming.EllipsisWord || trimming == TextTrimming.EllipsisPath;

			PositionElementsCache cache = new PositionElementsCache( baseFont );
			try
			{
				Rectangle area = textElem.Rect;
				PositionElementsInfo info = new PositionElementsInfo( cache, new ContainerElemInfo( textElem, oldElements ) );
				info.BeginLayout( area );
				value.RootNode.PositionElements( ref info );
				if ( info.LineHasContent )
					info.FinishCurrentLine();

				// The lines below the area are not shown; the last line shown then ends in the ellipsis.
				int lastLine = info.Lines.Count - 1;
				if ( ellipsis )
				{
					while ( lastLine > 0 && info.Lines[lastLine].Top + info.Lines[lastLine].Height > area.Bottom )
						lastLine--;
				}

				for ( int i = 0; i <= lastLine; i++ )
				{
					LineInfo line = info.Lines[i];
					int count = line.Items.Count;
					bool trimLine = ellipsis && count > 0 && ( i < info.Lines.Count - 1 && i == lastLine || line.Right > area.Right );
					PositionElementsInfo.ElementTextTrimmingInfo trimmingInfo = null;
					Rectangle ellipsisRect = Rectangle.Empty;

					for ( int j = 0; j < count; j++ )
					{
						LineItem item = line.Items[j];
						FormattedLinkLabelUIElement.CreateItemElement( ref info, item, createText );

						if ( trimLine )
						{
							Font font = cache.GetFont( item.Node, true );
							int ellipsisWidth = (int)Math.Ceiling( cache.MeasureText( EllipsisUIElement.ELLIPSIS, 0, 1, font ).Width );
							int room = area.Right - ellipsisWidth - item.location.X;

							if ( item.size.Width > room || j == count - 1 )
							{
								int charPos = -1;
								int locX = item.size.Width;
								if ( item.size.Width > room )
								{
									charPos = null != item.Text ? FormattedLinkLabelUIElement.GetFittingLength( cache, item.Text, font, room, trimming == TextTrimming.EllipsisWord ) : 0;
									locX = null != item.Text ? (int)Math.Ceiling( cache.MeasureText( item.Text, 0, charPos, font ).Width ) : 0;
								}

								trimmingInfo = new PositionElementsInfo.ElementTextTrimmingInfo( item.Elem, charPos, locX );
								ellipsisRect = new Rectangle( item.location.X + locX, item.location.Y, ellipsisWidth, item.size.Height );
								count = j + 1;
							}
						}

						TextSectionUIElement textSection = item.Elem as TextSectionUIElement;
						if ( null != textSection )
							textSection.textTrimmingInfo = null != trimmingInfo && trimmingInfo.ellipsisCharPos >= 0 ? trimmingInfo : null;

						textElem.ChildElements.Add( item.Elem );
					}

					if ( null != trimmingInfo )
					{
						EllipsisUIElement ellipsisElem = (EllipsisUIElement)info.ContainerElemInfo.ExtractOldElem( typeof( EllipsisUIElement ) ) ?? new EllipsisUIElement( textElem );
						ellipsisElem.Initialize( trimmingInfo );
						ellipsisElem.Rect = ellipsisRect;
						textElem.ChildElements.Add( ellipsisElem );
					}
				}
			}
			finally
			{
				cache.Dispose();
			}
		}

		/// <summary>The element of a line item, at the item's place.</summary>
		private static void CreateItemElement( ref PositionElementsInfo info, LineItem item, TextElementCreator createText )
		{
			if ( null != item.Text )
			{
				SectionUIElement elem = createText( ref info, item );
				elem.CaretRange = new FormattedTextEditInfo.Range( item.StartIndex, item.Text.Length );
				item.Elem = elem;
			}
			else
				item.Node.CreateUIElement( ref info, item );

			item.Elem.Rect = new Rectangle( item.location, item.size );
		}

		/// <summary>A text run of the label: it takes the link appearances and tracks the mouse over links.</summary>
		private SectionUIElement CreateTextElement( ref PositionElementsInfo info, LineItem item )
		{
			LinkLabelTextUIElement elem = (LinkLabelTextUIElement)info.ContainerElemInfo.ExtractOldElem( typeof( LinkLabelTextUIElement ) ) ?? new LinkLabelTextUIElement( info.ContainerElemInfo.ContainerElem );
			elem.Initialize( item.Node, item.Text );
			return elem;
		}

		/// <summary>
		/// How many of the text's characters fit in the width; with wholeWords the text is cut after
		/// its last space that fits, when it has one.
		/// </summary>
		internal static int GetFittingLength( PositionElementsCache cache, string text, Font font, int width, bool wholeWords )
		{
			int length = 0;
			while ( length < text.Length && cache.MeasureText( text, 0, length + 1, font ).Width <= width )
				length++;

			if ( wholeWords && length < text.Length )
			{
				int space = text.LastIndexOf( ' ', Math.Max( 0, length - 1 ) );
				if ( space > 0 )
					length = space;
			}

			return length;
		}
	}

	/// <summary>Gives the initialized element of a text line item.</summary>
	internal delegate SectionUIElement TextElementCreator( ref PositionElementsInfo info, LineItem item );

	/// <summary>A run of formatted text (a text node's, or another node's text) and the link it lies in, if any.</summary>
	internal abstract class LinkTextSectionUIElement : TextSectionUIElement
	{
		protected NodeAnchor link;

		protected LinkTextSectionUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( NodeBase node, string text )
		{
			if ( node is NodeText )
				this.Initialize( (NodeText)node, text, IMETextStyle.None );
			else
			{
				this.Initialize( node );
				this.Text = text;
				this.textTrimmingInfo = null;
			}

			this.link = null;
			for ( NodeBase n = node; null != n && null == this.link; n = n.Parent )
				this.link = n as NodeAnchor;
		}
	}

	/// <summary>A run of the label's text; inside a link it takes the link's appearances and tracks the mouse.</summary>
	internal class LinkLabelTextUIElement : LinkTextSectionUIElement
	{
		internal LinkLabelTextUIElement( UIElement parent )
			: base( parent )
		{
		}

		private UltraFormattedLinkLabel Label
		{
			get { return (UltraFormattedLinkLabel)this.Control; }
		}

		/// <summary>The node's own formatting, then the link's appearances, then the label's.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolveAppearanceContext context = new ResolveAppearanceContext( requestedProps );
			this.Node.ResolveAppearance( ref appearance, ref context );
			requestedProps = context.flags;

			if ( null != this.link )
				this.Label.ResolveLinkAppearance( this.link, ref appearance, ref requestedProps );

			if ( 0 != requestedProps )
				this.Parent.ResolveAppearance( ref appearance, ref requestedProps );
		}

		public override Cursor Cursor
		{
			get { return FormattedLinkLabelUIElement.ResolveCursor( this ); }
		}

		protected override void OnMouseEnter()
		{
			if ( null != this.link )
				this.Label.HotLink = this.link;
		}

		protected override void OnMouseLeave()
		{
			if ( null != this.link && this.Label.HotLink == this.link )
				this.Label.HotLink = null;
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( null != this.link && e.Button == MouseButtons.Left )
				this.Label.LinkPressed = true;

			return false;
		}

		protected override bool OnMouseUp( MouseEventArgs e )
		{
			bool clicked = this.Label.LinkPressed && null != this.link && this.Label.HotLink == this.link;
			this.Label.LinkPressed = false;
			if ( clicked )
				this.Label.OnLinkClicked( this.link );
			return false;
		}
	}
}
