using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.FormattedLinkLabel
{
	public partial class FormattedLinkEditor
	{
		private EditorButtonsCollection buttonsLeft;
		private EditorButtonsCollection buttonsRight;

		/// <summary>
		/// Creates an editor whose owner, where none is given, is defaultOwner; with
		/// treatValueAsFormattedText its values are always read as formatted text, else as TreatValueAs
		/// detects.
		/// </summary>
		public FormattedLinkEditor( bool treatValueAsFormattedText, EmbeddableEditorOwnerBase defaultOwner )
			: this( defaultOwner )
		{
			if ( treatValueAsFormattedText )
				this.treatValueAs = TreatValueAs.FormattedText;
		}

		/// <summary>The buttons the editor shows left of its value.</summary>
		internal virtual EditorButtonsCollection ButtonsLeftInternal
		{
			get
			{
				if ( null == this.buttonsLeft )
					this.buttonsLeft = new EditorButtonsCollection();

				return this.buttonsLeft;
			}
		}

		/// <summary>The buttons the editor shows right of its value.</summary>
		internal virtual EditorButtonsCollection ButtonsRightInternal
		{
			get
			{
				if ( null == this.buttonsRight )
					this.buttonsRight = new EditorButtonsCollection();

				return this.buttonsRight;
			}
		}

		/// <summary>A button was added to one of the editor's button collections: it now belongs to this editor.</summary>
		internal void OnEditorButtonItemAdded( object sender, EditorButtonEventArgs e )
		{
			if ( null != e && null != e.Button )
				e.Button.InitializeEditor( this );
		}

		/// <summary>The button no longer belongs to this editor.</summary>
		internal void EditorButtonRemoved( EditorButtonBase button )
		{
			if ( null != button && button.Editor == this )
				button.InitializeEditor( null );
		}
	}
}
