namespace Infragistics.Win
{
	/// <summary>
	/// The button an <see cref="IInkProvider"/> shows in an editor: a click pops up the provider's pen input panel.
	/// </summary>
	public class InkEditorPopupButtonUIElement : ButtonUIElement
	{
		private IInkProvider inkProvider;

		/// <summary>Creates the button under parent for the ink provider.</summary>
		public InkEditorPopupButtonUIElement( UIElement parent, IInkProvider inkProvider )
			: base( parent )
		{
			this.inkProvider = inkProvider;
		}

		/// <summary>The ink provider whose panel the button pops up.</summary>
		public IInkProvider InkProvider { get { return this.inkProvider; } }

		/// <summary>Pops up the provider's pen input panel, then raises the click.</summary>
		protected override void FireClickEvent()
		{
			if ( this.inkProvider != null && !this.inkProvider.IsUltraPenInputPanelPoppedUp )
				this.inkProvider.PopupUltraPenInputPanel( this );

			base.FireClickEvent();
		}
	}
}
