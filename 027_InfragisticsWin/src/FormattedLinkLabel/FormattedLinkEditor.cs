using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// An embeddable editor that shows its owner's value as formatted text (markup, a URL or plain
	/// text, as TreatValueAs says) with its links; clicking a link raises LinkClicked and, unless
	/// the handler says otherwise, records the link as visited and opens it.
	/// </summary>
	public partial class FormattedLinkEditor : EmbeddableEditorButtonBase
	{
		/// <summary>The base links are resolved against when the editor sets none: none.</summary>
		internal const string BaseURLDefault = "";

		private object value;
		private TreatValueAs treatValueAs = TreatValueAs.Auto;
		private string baseURL;
		private VisitedLinksCollection visitedLinks;
		private ImageCache imageCache;

		/// <summary>Raised when a link of the value is clicked.</summary>
		public event LinkClickedEventHandler LinkClicked;

		public FormattedLinkEditor()
			: this( null )
		{
		}

		public FormattedLinkEditor( EmbeddableEditorOwnerBase defaultOwner )
			: base( defaultOwner )
		{
		}

		/// <summary>How the value is read: detected, as formatted text or as a URL.</summary>
		public TreatValueAs TreatValueAs
		{
			get { return this.treatValueAs; }
			set { this.treatValueAs = value; }
		}

		/// <summary>The URL relative links are resolved against.</summary>
		public string BaseURL
		{
			get { return this.baseURL; }
			set { this.baseURL = value; }
		}

		/// <summary>The links clicked so far.</summary>
		public VisitedLinksCollection VisitedLinks
		{
			get
			{
				if ( null == this.visitedLinks )
					this.visitedLinks = new VisitedLinksCollection();

				return this.visitedLinks;
			}
		}

		internal IVisitedLinksManager VisitedLinksManager
		{
			get { return this.VisitedLinks; }
		}

		/// <summary>Paragraphs are laid out with no space after them.</summary>
		internal bool ShouldIncludeSpaceAfterParagraph
		{
			get { return false; }
		}

		/// <summary>The element that is in edit mode, if any.</summary>
		internal new FormattedLinkEmbeddableUIElement ElementBeingEdited
		{
			get { return base.ElementBeingEdited as FormattedLinkEmbeddableUIElement; }
		}

		/// <summary>Raises LinkClicked.</summary>
		internal protected virtual void OnLinkClicked( LinkClickedEventArgs e )
		{
			if ( null != this.LinkClicked )
				this.LinkClicked( this, e );
		}

		internal ImageCache GetImageCache( LinkEditorInfo info )
		{
			if ( null == this.imageCache )
				this.imageCache = new ImageCache();

			return this.imageCache;
		}

		/// <summary>The value parsed as TreatValueAs says; text that is no well formed markup is shown as it is.</summary>
		internal ParsedFormattedTextValue ParseValue( object val, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			ParsedFormattedTextValue.ValueType valueType = ParsedFormattedTextValue.ValueType.AutoDetect;
			if ( TreatValueAs.FormattedText == this.treatValueAs )
				valueType = ParsedFormattedTextValue.ValueType.FormattedText;
			else if ( TreatValueAs.URL == this.treatValueAs )
				valueType = ParsedFormattedTextValue.ValueType.URL;

			Exception error;
			ParsedFormattedTextValue parsed = ParsedFormattedTextValue.Parse( val ?? string.Empty, valueType, out error );
			if ( null == parsed )
				parsed = ParsedFormattedTextValue.Parse( null != val ? val.ToString() : string.Empty, ParsedFormattedTextValue.ValueType.Raw, out error );

			return parsed;
		}

		#region EmbeddableEditorBase

		/// <summary>The editor shows values; it does not edit them.</summary>
		public override bool CanEditType( Type type )
		{
			return false;
		}

		public override bool CanRenderType( Type type )
		{
			return typeof( string ) == type || typeof( object ) == type || typeof( Uri ) == type;
		}

		public override string CurrentEditText
		{
			get { return null != this.value ? this.value.ToString() : string.Empty; }
		}

		public override bool CanFocus
		{
			get { return false; }
		}

		public override bool Focused
		{
			get { return false; }
		}

		public override bool Focus()
		{
			return false;
		}

		public override bool IsInputKey( Keys keyData )
		{
			return false;
		}

		public override void SetEditorValueInternal( object newVal )
		{
			this.value = newVal;
		}

		protected override object GetEditorValue()
		{
			return this.value;
		}

		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			FormattedLinkEditor other = new FormattedLinkEditor( defaultOwner );
			other.InitializeFrom( this );
			other.treatValueAs = this.treatValueAs;
			other.baseURL = this.baseURL;
			return other;
		}

		public override Type GetEmbeddableElementType()
		{
			return typeof( FormattedLinkEmbeddableUIElement );
		}

		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			FormattedLinkEmbeddableUIElement element = previousElement as FormattedLinkEmbeddableUIElement;
			if ( null != element && ( element == base.ElementBeingEdited || element.Parent == parentElement ) )
			{
				element.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return element;
			}

			return new FormattedLinkEmbeddableUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		/// <summary>The size of the value's text on one line (up to MaxTextWidth), with the borders when asked.</summary>
		protected override Size GetSize( ref EditorSizeInfo sizeInfo )
		{
			LinkEditorInfo info = new LinkEditorInfo( this, sizeInfo.Owner, sizeInfo.OwnerContext );
			info.SyncOwnerInfo( true );
			Control control = sizeInfo.Owner.GetControl( sizeInfo.OwnerContext );
			Font font = null != control ? control.Font : Control.DefaultFont;

			string text = null != info.Value ? info.Value.GetText( true ) : string.Empty;
			Size size = TextRenderer.MeasureText( text + "W", font, new Size( int.MaxValue, int.MaxValue ), TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix );
			size.Height = Math.Max( size.Height, font.Height );
			if ( sizeInfo.MaxTextWidth > 0 )
				size.Width = Math.Min( size.Width, sizeInfo.MaxTextWidth );

			if ( sizeInfo.IncludeBorders )
				size += new Size( 2, 2 );

			return size;
		}

		#endregion EmbeddableEditorBase
	}

	/// <summary>
	/// The element the formatted text editor shows its value in inside an owner: the value laid out
	/// in a formatted text element, resolved against the owner through its LinkEditorInfo; while the
	/// editor edits in it, it holds the edit info its text sections draw the selection from.
	/// </summary>
	public class FormattedLinkEmbeddableUIElement : EmbeddableUIElementBase
	{
		private LinkEditorInfo linkEditorInfo;
		private FormattedTextEditInfo editInfo;

		public FormattedLinkEmbeddableUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		public override void Initialize( EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
		{
			if ( null == this.linkEditorInfo )
				this.linkEditorInfo = new LinkEditorInfo( (FormattedLinkEditor)editor, owner, ownerContext );
			else
				this.linkEditorInfo.Initialize( (FormattedLinkEditor)editor, owner, ownerContext );

			base.Initialize( owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		internal LinkEditorInfo LinkEditorInfo
		{
			get { return this.linkEditorInfo; }
		}

		internal FormattedTextEditInfo EditInfo
		{
			get { return this.editInfo; }
			set { this.editInfo = value; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.linkEditorInfo.ResolveAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>Lays the owner's value out in a formatted text element inside the borders.</summary>
		protected override void PositionChildElements()
		{
			FormattedTextUIElement textElem = (FormattedTextUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( FormattedTextUIElement ), true ) ?? new FormattedTextUIElement( this );
			this.ChildElements.Clear();
			ArrayList oldElements = new ArrayList( textElem.ChildElements );
			textElem.ChildElements.Clear();
			textElem.Owner = this.linkEditorInfo;
			textElem.Rect = this.RectInsideBorders;
			this.ChildElements.Add( textElem );

			this.linkEditorInfo.SyncOwnerInfo( false );
			ParsedFormattedTextValue value = this.linkEditorInfo.Value;
			if ( null == value )
				return;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.TextTrimming;
			this.linkEditorInfo.ResolveAppearance( ref appData, ref flags );

			Font controlFont = ( (IFormattedLinkLabelOwner)this.linkEditorInfo ).BaseFont;
			Font baseFont = appData.HasFontData ? appData.CreateFont( controlFont ) : null;
			try
			{
				FormattedLinkLabelUIElement.PositionFormattedText( textElem, oldElements, value, baseFont ?? controlFont, appData.TextTrimming, this.CreateTextElement );
			}
			finally
			{
				if ( null != baseFont )
					baseFont.Dispose();
			}
		}

		private SectionUIElement CreateTextElement( ref PositionElementsInfo info, LineItem item )
		{
			FormattedLinkTextUIElement elem = (FormattedLinkTextUIElement)info.ContainerElemInfo.ExtractOldElem( typeof( FormattedLinkTextUIElement ) ) ?? new FormattedLinkTextUIElement( info.ContainerElemInfo.ContainerElem );
			elem.Initialize( item.Node, item.Text );
			return elem;
		}
	}

	/// <summary>A run of the editor's text; a click on a run inside a link clicks the link through the owner.</summary>
	internal class FormattedLinkTextUIElement : LinkTextSectionUIElement
	{
		internal FormattedLinkTextUIElement( UIElement parent )
			: base( parent )
		{
		}

		public override Cursor Cursor
		{
			get
			{
				FormattedTextUIStateInfo uiInfo = this.UIStateInfo;
				return null != this.link && null != uiInfo && uiInfo.Owner.AreLinksSupported ? Cursors.Hand : base.Cursor;
			}
		}

		protected override bool OnMouseUp( MouseEventArgs e )
		{
			FormattedTextUIStateInfo uiInfo = this.UIStateInfo;
			if ( null != this.link && null != uiInfo && uiInfo.Owner.AreLinksSupported && this.Rect.Contains( e.X, e.Y ) )
			{
				uiInfo.Owner.OnLinkClicked( this.link, e.Button );
				return true;
			}

			return false;
		}
	}

	/// <summary>The images of a formatted text value by their source, loaded once.</summary>
	internal class ImageCache
	{
		private Hashtable images = new Hashtable();

		/// <summary>The image at the source (a file path), null when it cannot be loaded.</summary>
		internal Image GetImage( string source )
		{
			if ( null == source )
				return null;

			if ( !this.images.ContainsKey( source ) )
			{
				Image image = null;
				try
				{
					image = Image.FromFile( source );
				}
				catch ( Exception )
				{
				}

				this.images[source] = image;
			}

			return (Image)this.images[source];
		}
	}

	/// <summary>Helpers for the links of formatted text.</summary>
	internal static class FormattedTextUtils
	{
		/// <summary>The link resolved against the base URL; null with the error when either is malformed.</summary>
		internal static Uri CreateURI( string baseURL, string linkRef, out Exception error )
		{
			error = null;
			try
			{
				return new Uri( new Uri( baseURL ), linkRef ?? string.Empty );
			}
			catch ( UriFormatException e )
			{
				error = e;
				return null;
			}
		}
	}

	/// <summary>Handles a click on a link of formatted text.</summary>
	public delegate void LinkClickedEventHandler( object sender, LinkClickedEventArgs e );

	/// <summary>
	/// The link clicked: its reference, text and the owner's context, the mouse button; the handler
	/// may stop the link from being added to the visited links or from being opened.
	/// </summary>
	public class LinkClickedEventArgs : EventArgs
	{
		private string linkRef;
		private string linkText;
		private object context;
		private MouseButtons mouseButtons;
		private bool addToVisitedLinks = true;
		private bool openLink = true;

		public LinkClickedEventArgs( string linkRef, string linkText, object context, MouseButtons mouseButtons )
		{
			this.linkRef = linkRef;
			this.linkText = linkText;
			this.context = context;
			this.mouseButtons = mouseButtons;
		}

		public string LinkRef { get { return this.linkRef; } }

		public string LinkText { get { return this.linkText; } }

		public object Context { get { return this.context; } }

		public MouseButtons MouseButtons { get { return this.mouseButtons; } }

		public bool AddToVisitedLinks
		{
			get { return this.addToVisitedLinks; }
			set { this.addToVisitedLinks = value; }
		}

		public bool OpenLink
		{
			get { return this.openLink; }
			set { this.openLink = value; }
		}
	}
}
