using System;
using System.Drawing.Text;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>The element that shows a formatted text editor's value; its nodes' appearances resolve against it.</summary>
	public class FormattedTextUIElement : UIElement, IFormattedLinkLabelOwner
	{
		private FormattedTextUIStateInfo uiStateInfo;

		/// <summary>What the element's text sections draw with.</summary>
		internal FormattedTextUIStateInfo UIStateInfo
		{
			get
			{
				if ( null == this.uiStateInfo )
					this.uiStateInfo = new FormattedTextUIStateInfo( this );

				return this.uiStateInfo;
			}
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
