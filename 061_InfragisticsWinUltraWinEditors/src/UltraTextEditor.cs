using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A single-line text editor: an edit box inside a border drawn with the control's
	/// <see cref="Appearance"/>. Editing its text raises TextChanged.
	/// </summary>
	[DefaultProperty( "Text" ), DefaultEvent( "TextChanged" )]
	public class UltraTextEditor : UltraControlBase, ISupportInitialize
	{
		// Made before the base constructor runs, which may already read Text.
		private TextBox textBox = new TextBox();
		private EditorControlUIElement controlElement;
		private AppearanceBase appearance;

		/// <summary>Creates a text editor.</summary>
		public UltraTextEditor()
		{
			this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox.TextChanged += delegate( object sender, EventArgs e ) { this.OnTextChanged( e ); };
			this.textBox.MouseEnter += delegate( object sender, EventArgs e ) { this.OnMouseEnter( e ); };
			this.textBox.MouseLeave += delegate( object sender, EventArgs e ) { this.OnMouseLeave( e ); };
			this.Controls.Add( this.textBox );
			EditorControlUIElement.FollowOwner( this, this.ApplyAppearance );
			this.Size = new Size( 100, 21 );
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new EditorControlUIElement( this, delegate { return this.appearance; } );
				return this.controlElement;
			}
		}

		/// <summary>The text being edited.</summary>
		public override string Text
		{
			get { return this.textBox.Text; }
			set { this.textBox.Text = value; }
		}

		/// <summary>The look of the editor: back, text and border colors and the font.</summary>
		public AppearanceBase Appearance
		{
			get { return AppearanceProperty.Get( ref this.appearance, this.OnAppearancePropChanged ); }
			set { AppearanceProperty.Set( ref this.appearance, value, this.OnAppearancePropChanged ); }
		}

		/// <summary>The edit box fills the area inside the border, centered vertically.</summary>
		protected override void OnLayout( LayoutEventArgs e )
		{
			base.OnLayout( e );

			int height = this.textBox.PreferredHeight;
			this.textBox.SetBounds( 3, Math.Max( 1, ( this.ClientSize.Height - height ) / 2 ), Math.Max( 0, this.ClientSize.Width - 6 ), height );
		}

		private void OnAppearancePropChanged( PropChangeInfo propChange )
		{
			this.ApplyAppearance();
		}

		private void ApplyAppearance()
		{
			EditorControlUIElement.ApplyAppearance( this, this.textBox, this.appearance );
			this.PerformLayout();
			this.Invalidate();
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
