using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.SupportDialogs.Glyphs
{
	/// <summary>
	/// The glyph designer: one <see cref="GlyphImageEditor"/> per check state and visual state
	/// of a glyph (a check box's unchecked, checked and indeterminate glyphs, each normal, under
	/// the mouse, pressed, pressed under the mouse and disabled), each starting with the image the
	/// glyph draws for its state. An editor's "Copy From" takes another state's current image.
	/// </summary>
	internal class GlyphInfoEditorForm : Form
	{
		/// <summary>The look of a glyph apart from its check state.</summary>
		internal enum VisualState
		{
			Normal,
			MouseOver,
			MouseDown,
			MouseDownAndOver,
			Disabled,
		}

		private readonly GlyphInfoBase glyphInfo;
		private readonly List<GlyphImageEditor> editors = new List<GlyphImageEditor>();

		internal GlyphInfoEditorForm( GlyphInfoBase glyphInfo )
		{
			this.glyphInfo = glyphInfo;
			this.Text = glyphInfo.Description;
			this.AutoScroll = true;
			this.StartPosition = FormStartPosition.CenterParent;

			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.Dock = DockStyle.Fill;
			panel.AutoScroll = true;
			this.Controls.Add( panel );

			CheckState[] checkStates = glyphInfo.GlyphType == GlyphType.CheckBox
				? new CheckState[] { CheckState.Unchecked, CheckState.Checked, CheckState.Indeterminate }
				: new CheckState[] { CheckState.Unchecked, CheckState.Checked };
			foreach ( CheckState checkState in checkStates )
			{
				foreach ( VisualState visualState in Enum.GetValues( typeof( VisualState ) ) )
				{
					UIElementButtonState buttonState = GetUIElementButtonState( visualState, checkState );
					GlyphImageEditor editor = new GlyphImageEditor( buttonState, glyphInfo.GlyphSize, this.DrawGlyphImage( buttonState ) );
					this.editors.Add( editor );
					panel.Controls.Add( editor );
				}
			}

			this.ClientSize = new Size( 5 * 150, checkStates.Length * 150 );
		}

		/// <summary>The glyph as its glyph info draws it in the state.</summary>
		private Image DrawGlyphImage( UIElementButtonState buttonState )
		{
			Size size = this.glyphInfo.GlyphSize;
			Bitmap bitmap = new Bitmap( Math.Max( 1, size.Width ), Math.Max( 1, size.Height ) );
			using ( Graphics g = Graphics.FromImage( bitmap ) )
				this.glyphInfo.DrawGlyph( g, new Rectangle( Point.Empty, bitmap.Size ), buttonState );
			return bitmap;
		}

		/// <summary>The editors, one per state.</summary>
		internal IList<GlyphImageEditor> Editors
		{
			get { return this.editors.AsReadOnly(); }
		}

		/// <summary>The image being designed for the state, or null.</summary>
		internal Image GetCurrentGlyphImage( UIElementButtonState buttonState )
		{
			foreach ( GlyphImageEditor editor in this.editors )
			{
				if ( editor.ButtonState == buttonState )
					return editor.Image;
			}

			return null;
		}

		/// <summary>The check state a button state shows.</summary>
		internal static CheckState GetCheckState( UIElementButtonState buttonState )
		{
			if ( 0 != ( buttonState & UIElementButtonState.Indeterminate ) )
				return CheckState.Indeterminate;

			return 0 != ( buttonState & UIElementButtonState.Checked ) ? CheckState.Checked : CheckState.Unchecked;
		}

		/// <summary>The visual state of a button state (an inactive button is the disabled look).</summary>
		internal static VisualState GetVisualState( UIElementButtonState buttonState )
		{
			if ( 0 != ( buttonState & UIElementButtonState.Inactive ) )
				return VisualState.Disabled;

			switch ( buttonState & UIElementButtonState.MouseDownAndOver )
			{
				case UIElementButtonState.MouseDownAndOver: return VisualState.MouseDownAndOver;
				case UIElementButtonState.MouseDown: return VisualState.MouseDown;
				case UIElementButtonState.MouseOver: return VisualState.MouseOver;
				default: return VisualState.Normal;
			}
		}

		/// <summary>The button state of a visual state and check state.</summary>
		internal static UIElementButtonState GetUIElementButtonState( VisualState visualState, CheckState checkState )
		{
			UIElementButtonState state = UIElementButtonState.Normal;
			switch ( visualState )
			{
				case VisualState.MouseOver: state = UIElementButtonState.MouseOver; break;
				case VisualState.MouseDown: state = UIElementButtonState.MouseDown; break;
				case VisualState.MouseDownAndOver: state = UIElementButtonState.MouseDownAndOver; break;
				case VisualState.Disabled: state = UIElementButtonState.Inactive; break;
			}

			if ( checkState == CheckState.Checked )
				state |= UIElementButtonState.Checked;
			else if ( checkState == CheckState.Indeterminate )
				state |= UIElementButtonState.Indeterminate;

			return state;
		}

		/// <summary>The name shown for the check state.</summary>
		internal static string GetLocalizedNameFromEnum( CheckState checkState )
		{
			return checkState.ToString();
		}
	}
}
