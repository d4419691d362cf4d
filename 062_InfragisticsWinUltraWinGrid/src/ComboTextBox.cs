using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// An EditBoxBase derived class used for a combo it is derived from EditBoxBase to add 
	/// autoedit support
	/// </summary>
	[ToolboxItem( false )]
	public partial class ComboTextBox : EditBoxBase
	{
		/// <summary>
		/// Initializes a new instance of the ComboTextBox class.
		/// </summary>
		/// <param name="combo">The combo control</param>
		/// <exception cref="ArgumentNullException">Thrown if the combo is null</exception>
		internal ComboTextBox( UltraCombo combo )
			: base( combo )
		{
			// sanity check...
			//
			if ( null == combo )
			{
				// The base constructor has already rejected null, since a null combo would fail
				// there.
				throw new System.ArgumentNullException("combo", "No combo passed into ComboTextBox constructor");
			}
		}

		/// <summary>
		/// Returns the <see cref="UltraCombo"/>.
		/// </summary>
		public UltraCombo Combo
		{
			get
			{
				return this.gridControl as UltraCombo;
			}
		}

		#region Overrides

		#region OnTextChanged

		/// <summary>
		/// Occurs when the Text property value has changed.
		/// </summary>
		/// <param name="e">An empty EventArgs event.</param>
		protected override void OnTextChanged(System.EventArgs e)
		{
			// this flag skips updating the combo when the text is set from SetText(..)
			//
			if ( this.updatingTextPropertyFromOurselves == false )
			{
				// set the combo text to not get out of sync
				//
				this.Combo.Text = this.Text;

				UltraCombo combo = this.gridControl as UltraCombo;
				if (null != combo)
				{
					string matchedText = null;
					string newText = this.Text;
					if ( combo.AutoEdit )
					{
						if (this.CanEnterAutoEditMode() )
						{
							this.InAutoEditMode = true;
							matchedText = combo.UpdateMatchedValueForTextBox( newText );
							if (null != matchedText)
							{
								this.AutoEditHelper(matchedText);
							}
							this.InAutoEditMode = false;
						}
					}
					else
					{
						matchedText = combo.UpdateMatchedValueForTextBox( newText );
						// Without auto edit a non-empty match is pushed to the combo and the caret
						// goes to the end; the typed text is not completed.
						if ( null != matchedText && !String.Empty.Equals( matchedText ) )
						{
							combo.SetTextHelper(matchedText);
							this.SelectionStart = this.Text.Length;
						}
					}
				}
            }
			// this base call allows for event notification
			base.OnTextChanged( e );
		}
		#endregion // OnTextChanged

		#region IsDroppedDown

		internal override bool IsDroppedDown
		{
			get{ return this.Combo.IsDroppedDown; }
		}

		#endregion // IsDroppedDown

		#endregion // Overrides

		#region Methods

		#region IgnoreTextChanged

		// This flag is set while the text is being set from SetText.
		//
		private bool updatingTextPropertyFromOurselves = false;

		#region SetText

		internal void SetText( string text )
		{
			// Setting the same text is skipped, so no change event is raised for it.
			if ( text != this.Text )
			{
				this.updatingTextPropertyFromOurselves = true;
				try
				{
					// update the text
					this.Text = text;
				}
				finally
				{
					// reset flag back to false.
					//
					this.updatingTextPropertyFromOurselves = false;
				}
			}
		}

		#endregion // SetText

		#endregion // IgnoreTextChanged

		#endregion // Methods

	}
}
