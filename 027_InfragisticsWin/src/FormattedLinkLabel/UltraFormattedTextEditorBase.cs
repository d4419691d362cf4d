namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// The base of the formatted text editor: holds the formatted text (Value, as markup) and shows
	/// it in a FormattedTextUIElement filling the control.
	/// </summary>
	public class UltraFormattedTextEditorBase : UltraControlBase
	{
		private FormattedTextEditorUIElement mainElement;
		private object value = string.Empty;

		/// <summary>The formatted text (markup) the editor holds.</summary>
		public object Value
		{
			get { return this.value; }
			set
			{
				this.value = value ?? string.Empty;
				this.ControlUIElement.DirtyChildElements();
			}
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.mainElement )
					this.mainElement = new FormattedTextEditorUIElement( this );

				return this.mainElement;
			}
		}
	}

	/// <summary>The editor's main element: one FormattedTextUIElement inside its borders.</summary>
	internal class FormattedTextEditorUIElement : ControlUIElementBase
	{
		internal FormattedTextEditorUIElement( UltraFormattedTextEditorBase editor )
			: base( editor, editor )
		{
		}

		protected override void PositionChildElements()
		{
			FormattedTextUIElement text = (FormattedTextUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( FormattedTextUIElement ), true ) ?? new FormattedTextUIElement( this );
			this.ChildElements.Clear();
			text.Rect = this.RectInsideBorders;
			this.ChildElements.Add( text );
		}
	}
}
