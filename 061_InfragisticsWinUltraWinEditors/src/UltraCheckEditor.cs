using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A check box: a glyph showing the check state and the control's text beside it. A click
	/// toggles <see cref="Checked"/> and raises <see cref="CheckedChanged"/>.
	/// </summary>
	[DefaultProperty( "Checked" ), DefaultEvent( "CheckedChanged" )]
	public class UltraCheckEditor : UltraControlBase, ISupportInitialize
	{
		private CheckEditorUIElement controlElement;
		private CheckState checkState = CheckState.Unchecked;
		private AppearanceBase appearance;
		private GlyphInfoBase glyphInfo;

		/// <summary>Raised after the check state changed.</summary>
		public event EventHandler CheckedChanged;

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new CheckEditorUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>True when checked.</summary>
		public bool Checked
		{
			get { return CheckState.Checked == this.checkState; }
			set { this.CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		}

		/// <summary>The check state; a change raises <see cref="CheckedChanged"/>.</summary>
		public CheckState CheckState
		{
			get { return this.checkState; }
			set
			{
				if ( this.checkState == value )
					return;

				this.checkState = value;
				this.Invalidate();
				this.OnCheckedChanged( EventArgs.Empty );
			}
		}

		/// <summary>The check state as a value: true, false, or DBNull when indeterminate.</summary>
		public object CheckedValue
		{
			get { return CheckState.Indeterminate == this.checkState ? (object)DBNull.Value : this.Checked; }
		}

		/// <summary>The look of the control (text color and font ...).</summary>
		public AppearanceBase Appearance
		{
			get { return AppearanceProperty.Get( ref this.appearance, this.OnAppearancePropChanged ); }
			set { AppearanceProperty.Set( ref this.appearance, value, this.OnAppearancePropChanged ); }
		}

		/// <summary>The glyph drawn for the check state; the standard check box when null.</summary>
		public GlyphInfoBase GlyphInfo
		{
			get { return this.glyphInfo; }
			set
			{
				this.glyphInfo = value;
				this.InvalidateLayout();
			}
		}

		internal GlyphInfoBase GlyphInfoResolved
		{
			get { return null != this.glyphInfo ? this.glyphInfo : UIElementDrawParams.StandardCheckBoxGlyphInfo; }
		}

		internal bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		/// <summary>Raises <see cref="CheckedChanged"/>.</summary>
		protected virtual void OnCheckedChanged( EventArgs e )
		{
			EventHandler handler = this.CheckedChanged;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>A click toggles the check before the Click event is raised.</summary>
		protected override void OnClick( EventArgs e )
		{
			this.Checked = !this.Checked;
			base.OnClick( e );
		}

		/// <summary>The text changed: it is laid out again.</summary>
		protected override void OnTextChanged( EventArgs e )
		{
			this.InvalidateLayout();
			base.OnTextChanged( e );
		}

		private void OnAppearancePropChanged( PropChangeInfo propChange )
		{
			this.InvalidateLayout();
		}

		private void InvalidateLayout()
		{
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();
			this.Invalidate();
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		/// <summary>The root element of a check editor: the check glyph and the text.</summary>
		internal class CheckEditorUIElement : ControlUIElementBase
		{
			internal CheckEditorUIElement( UltraCheckEditor checkEditor )
				: base( checkEditor, checkEditor )
			{
			}

			private UltraCheckEditor CheckEditor
			{
				get { return (UltraCheckEditor)this.Control; }
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( this.CheckEditor.HasAppearance )
					this.CheckEditor.Appearance.MergeData( ref appearance, ref requestedProps );

				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && appearance.ForeColor.IsEmpty )
					appearance.ForeColor = this.CheckEditor.ForeColor;
			}

			protected override void PositionChildElements()
			{
				this.ChildElements.Clear();

				Rectangle rect = this.RectInsideBorders;
				Size glyphSize = this.CheckEditor.GlyphInfoResolved.GlyphSize;
				Rectangle glyphRect = new Rectangle( rect.X, rect.Y + ( rect.Height - glyphSize.Height ) / 2, glyphSize.Width, glyphSize.Height );
				this.ChildElements.Add( new CheckIndicatorUIElement( this ) { Rect = glyphRect } );

				int textLeft = glyphRect.Right + 3;
				TextUIElement text = new TextUIElement( this, this.CheckEditor.Text );
				text.TextHAlign = HAlign.Left;
				text.Rect = new Rectangle( textLeft, rect.Y, Math.Max( 0, rect.Right - textLeft ), rect.Height );
				this.ChildElements.Add( text );
			}
		}

		/// <summary>Draws the check editor's glyph for its check state.</summary>
		internal class CheckIndicatorUIElement : UIElement
		{
			internal CheckIndicatorUIElement( UIElement parent )
				: base( parent )
			{
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				UltraCheckEditor checkEditor = (UltraCheckEditor)this.Control;
				UIElementButtonState state = this.Enabled ? UIElementButtonState.Normal : UIElementButtonState.Inactive;
				if ( CheckState.Checked == checkEditor.CheckState )
					state |= UIElementButtonState.StateButtonDown;
				else if ( CheckState.Indeterminate == checkEditor.CheckState )
					state |= UIElementButtonState.Indeterminate;

				checkEditor.GlyphInfoResolved.DrawGlyph( drawParams.Graphics, this.Rect, state );
			}
		}
	}
}
