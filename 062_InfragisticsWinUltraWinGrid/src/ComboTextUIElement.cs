using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UIElement for combo editor's text portion
	/// </summary>
    public class ComboTextUIElement : TextUIElementBase
	{		
		/// <summary>
		/// Initializes a new instance of the ComboTextUIElement class.
		/// </summary>
		/// <param name="parent">The parent UIElement</param>		
		public ComboTextUIElement( UIElement parent ) : 
			base( parent )
		{
		}

		#region Overrides

		#region Combo

        /// <summary>
        /// The combo object associated with UIElement.
        /// </summary>
		public UltraCombo Combo
		{
			get
			{
				// The combo is found through the parent's context, so this element must sit under
				// an element that supplies an UltraCombo.
				return this.Parent.GetContext( typeof ( UltraCombo ) ) as UltraCombo;
			}
		}

		#endregion // Combo

		#region DrawsBackColor

        /// <summary>
		/// Returns true if we handle the BackColor.
		/// </summary>
		protected override bool DrawsBackColor
		{
			get
			{
				// Only a focused DropDownList combo paints its own back color, matching the
				// highlight set in InitAppearance.
				if ( this.Combo.Focused && UltraComboStyle.DropDownList == this.Combo.DropDownStyle )
					return true;

				return false;
			}
		}
		#endregion // DroesnBackColor

		#region Text
        
        /// <summary>
        /// Text portion of the UIElement.
        /// </summary>
	    public override string Text
		{
			get
			{
				return this.Combo.Text;
			}
			set
			{
				// Shouldn't really ever have a reason to set this
				//
				throw new System.NotSupportedException();
			}
		}
		
		#endregion // Text

		#region MultiLine

        /// <summary>
        /// Indicates whether combo editor is mutli line. This is always false.
        /// </summary>
		public override bool MultiLine
		{
			get
			{
				return false;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}

		#endregion // MultiLine

		#region WrapText

        /// <summary>
        /// Indicates whether text is wrapped. This is always false.
        /// </summary>
		public override bool WrapText 
		{
			get
			{
				return false;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}

		#endregion // WrapText

		#region Vertical

        /// <summary>
        /// Indicates whether text is vertical. This is always false.
        /// </summary>
		public override bool Vertical
		{
			get
			{
				return false;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}

		#endregion // Vertical

		#region Padding

        /// <summary>
        /// Padding associated with the UIElement.
        /// </summary>
		public override Size Padding
		{
			get
			{
				return this.Combo.Padding;
			}			
			set
			{
				throw new System.NotSupportedException();
			}
		}
		
		#endregion // Padding

		#region InitAppearance

        /// <summary>
		/// Initializes the appearance of the editor.
		/// </summary>
		/// <param name="appearance">Appearance of the UIElement.</param>
        /// <param name="requestedProps">Requested props on the appearance.</param>		
		protected override void InitAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			// The focused, closed DropDownList is drawn like a selected item; when dropped down
			// the list shows the selection instead.
			if ( this.Combo.Focused && 
				UltraComboStyle.DropDownList == this.Combo.DropDownStyle &&
				! this.Combo.IsDroppedDown )
			{
				appearance.BackColor = System.Drawing.SystemColors.Highlight;
				appearance.ForeColor = System.Drawing.SystemColors.HighlightText;
			}
		}

		#endregion // InitAppearance

		#region DrawsFocusRect

        /// <summary>
        /// Indicates whether focus rectangle is drawn on the UIElement.
        /// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				// The focus rectangle is drawn only for a closed DropDownList, the same state that
				// gets the highlight colors.
				return UltraComboStyle.DropDownList == this.Combo.DropDownStyle && ! this.Combo.IsDroppedDown;
			}
		}
		#endregion // DrawsFocusRect

		#region HotkeyPrefix
		
        /// <summary>
		/// Gets a value that controls how ampersands in text are used to indicate a keyboard shortcut. This is always None.
		/// </summary>
		public override System.Drawing.Text.HotkeyPrefix HotkeyPrefix
		{
			get
			{
				// Ampersands in combo text are drawn as they are and never make a shortcut.
				return System.Drawing.Text.HotkeyPrefix.None;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}

		#endregion // HotkeyPrefix 
		
		#endregion // Overrides
	}
}
