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
			if ( null == field )
				field = new Infragistics.Win.Appearance();

			return field;
		}

		private void SetAppearance( ref AppearanceBase field, AppearanceBase value )
		{
			if ( field != value )
			{
				field = value;
				this.ControlUIElement.DirtyChildElements();
			}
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

		protected override void PositionChildElements()
		{
			ArrayList oldElements = this.ChildElements;
			this.childElementsCollection = null;

			ParsedFormattedTextValue value = this.Label.ParsedValue;
			if ( null == value )
				return;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			this.InitAppearance( ref appData, ref flags );

			Font baseFont = appData.HasFontData ? appData.CreateFont( this.Control.Font ) : null;
			try
			{
				PositionElementsInfo info = new PositionElementsInfo( new PositionElementsCache( baseFont ?? this.Control.Font ), new ContainerElemInfo( this, oldElements ) );
				info.BeginLayout( this.RectInsideBorders );
				value.RootNode.PositionElements( ref info );
				if ( info.LineHasContent )
					info.FinishCurrentLine();

				foreach ( LineInfo line in info.Lines )
				{
					foreach ( LineItem item in line.Items )
					{
						if ( null != item.Text )
						{
							LinkLabelTextUIElement elem = (LinkLabelTextUIElement)info.ContainerElemInfo.ExtractOldElem( typeof( LinkLabelTextUIElement ) ) ?? new LinkLabelTextUIElement( this );
							elem.Initialize( item.Node, item.Text );
							item.Elem = elem;
						}
						else
							item.Node.CreateUIElement( ref info, item );

						item.Elem.Rect = new Rectangle( item.location, item.size );
						this.ChildElements.Add( item.Elem );
					}
				}
			}
			finally
			{
				if ( null != baseFont )
					baseFont.Dispose();
			}
		}
	}

	/// <summary>A run of the label's text; inside a link it takes the link's appearances and tracks the mouse.</summary>
	internal class LinkLabelTextUIElement : SectionUIElement
	{
		private string text;
		private NodeAnchor link;

		internal LinkLabelTextUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( NodeBase node, string text )
		{
			this.Initialize( node );
			this.text = text;
			this.link = null;
			for ( NodeBase n = node; null != n && null == this.link; n = n.Parent )
				this.link = n as NodeAnchor;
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

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			ImageAndTextUIElement.DrawText( ref drawParams, this.text, this.Rect, HAlign.Left, VAlign.Top, false, HotkeyPrefix.None );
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
