using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A check box (or, with <see cref="UltraToggleEditorBase.Style"/> RadioButton, a radio button or a
	/// push button with Button): a <see cref="CheckEditor"/> shows the check state and the control's
	/// text. A click or the space bar moves to the next state, raising BeforeCheckStateChanged (which may
	/// cancel it), then AfterCheckStateChanged, CheckStateChanged and CheckedChanged.
	/// </summary>
	public class UltraCheckEditor : UltraToggleEditorBase
	{
		private CheckEditorUIElement controlElement;

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
				{
					this.controlElement = new CheckEditorUIElement( this );
					this.mainElement = this.controlElement;
				}
				return this.controlElement;
			}
		}

		internal override ToggleEditorBase CreateEditor()
		{
			return new CheckEditor( this.OwnerInfo );
		}

		internal override UltraToggleEditorOwnerInfoBase CreateEditorOwner()
		{
			return new CheckEditorOwnerInfo( this );
		}

		/// <summary>The glyph drawn for the check state: GlyphInfo, else the standard glyph of the style.</summary>
		internal override GlyphInfoBase GlyphInfoResolved
		{
			get
			{
				if ( null != this.GlyphInfo )
					return this.GlyphInfo;

				return this.Style == EditCheckStyle.RadioButton
					? UIElementDrawParams.StandardRadioButtonGlyphInfo
					: UIElementDrawParams.StandardCheckBoxGlyphInfo;
			}
		}

		/// <summary>A click moves to the next check state before the Click event is raised.</summary>
		protected override void OnClick( EventArgs e )
		{
			this.DoCheck();
			base.OnClick( e );
		}

		/// <summary>Once created, the control's editor element is laid out so it takes the keys at once.</summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this.ControlUIElement.VerifyChildElements( false );
		}

		/// <summary>The owner the check editor's editor has: the control.</summary>
		internal class CheckEditorOwnerInfo : UltraToggleEditorOwnerInfoBase
		{
			internal CheckEditorOwnerInfo( UltraCheckEditor checkEditor )
				: base( checkEditor )
			{
			}
		}

		/// <summary>The root element of a check editor: the check editor's element with the glyph and text.</summary>
		internal class CheckEditorUIElement : UltraToggleControlUIElementBase
		{
			internal CheckEditorUIElement( UltraCheckEditor checkEditor )
				: base( checkEditor )
			{
			}
		}
	}
}
