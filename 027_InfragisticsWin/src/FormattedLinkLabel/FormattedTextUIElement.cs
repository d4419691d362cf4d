using System;
using System.Drawing.Text;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>The element that shows a formatted text editor's value; its nodes' appearances resolve against it.</summary>
	public class FormattedTextUIElement : UIElement, IFormattedLinkLabelOwner
	{
		private FormattedTextUIStateInfo uiStateInfo;
		private IFormattedLinkLabelOwner owner;

		/// <summary>The owner the text's sections draw for (an embeddable editor's owner); the element itself when none is set.</summary>
		internal IFormattedLinkLabelOwner Owner
		{
			get { return this.owner ?? this; }
			set
			{
				if ( this.owner != value )
				{
					this.owner = value;
					this.uiStateInfo = null;
				}
			}
		}

		/// <summary>What the element's text sections draw with.</summary>
		internal FormattedTextUIStateInfo UIStateInfo
		{
			get
			{
				if ( null == this.uiStateInfo )
					this.uiStateInfo = new FormattedTextUIStateInfo( this.Owner );

				return this.uiStateInfo;
			}
		}

		/// <summary>The label's link elements handle clicks themselves.</summary>
		void IFormattedLinkLabelOwner.OnLinkClicked( NodeAnchor node, System.Windows.Forms.MouseButtons mouseButtons )
		{
		}

		bool IFormattedLinkLabelOwner.IsLinkVisited( NodeAnchor node )
		{
			return false;
		}

		bool IFormattedLinkLabelOwner.IsEnabled
		{
			get { return this.Enabled; }
		}

		bool IFormattedLinkLabelOwner.AreLinksSupported
		{
			get { return true; }
		}

		GdiDrawStringFlags IFormattedLinkLabelOwner.GdiDrawStringFlags
		{
			get { return DrawUtility.GetGdiDrawStringFlags( this.Control as UltraControlBase ); }
		}

		ImageCache IFormattedLinkLabelOwner.ImageCache
		{
			get { return null; }
		}

		DefaultableBoolean IFormattedLinkLabelOwner.WrapText
		{
			get { return DefaultableBoolean.True; }
		}

		string IFormattedLinkLabelOwner.BaseURL
		{
			get { return null; }
		}

		bool IFormattedLinkLabelOwner.ShouldIncludeSpaceAfterParagraph
		{
			get { return false; }
		}

		/// <summary>The element adds no appearance of its own to the text's nodes.</summary>
		void IFormattedLinkLabelOwner.ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
		}

		/// <summary>The control's font.</summary>
		System.Drawing.Font IFormattedLinkLabelOwner.BaseFont
		{
			get { return null != this.Control ? this.Control.Font : null; }
		}

		/// <summary>Creates the element in the parent.</summary>
		public FormattedTextUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>Draws the text the value shows.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraFormattedTextEditorBase editor = this.Control as UltraFormattedTextEditorBase;
			if ( null == editor )
				return;

			Exception error;
			ParsedFormattedTextValue value = ParsedFormattedTextValue.Parse( editor.Value, ParsedFormattedTextValue.ValueType.AutoDetect, out error );
			if ( null != value )
				ImageAndTextUIElement.DrawText( ref drawParams, value.GetText( true ), this.Rect, HAlign.Left, VAlign.Top, false, HotkeyPrefix.None );
		}
	}
}
