using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.Peek
{
	/// <summary>
	/// A push button in a peek's caption (an item of the owner's CaptionButtonsLeft or
	/// CaptionButtonsRight): it shows its text and raises <see cref="Click"/> when it is clicked.
	/// </summary>
	public class PeekCaptionEditorButton : EditorButtonBase
	{
		private string text;

		/// <summary>Raised when the button is clicked.</summary>
		public event EventHandler<EditorButtonEventArgs> Click;

		/// <summary>Creates a caption button with no text.</summary>
		public PeekCaptionEditorButton()
		{
		}

		/// <summary>Creates a caption button with the key.</summary>
		public PeekCaptionEditorButton( string key ) : base( key )
		{
		}

		/// <summary>The text shown on the button.</summary>
		public string Text
		{
			get { return this.text; }
			set { this.text = value; }
		}

		/// <summary>Raises <see cref="Click"/>.</summary>
		protected internal virtual void OnClick( EditorButtonEventArgs e )
		{
			EventHandler<EditorButtonEventArgs> handler = this.Click;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>Clicks the button (as a mouse click on it does).</summary>
		public void PerformClick()
		{
			if ( this.Enabled && this.Visible )
				this.OnClick( new EditorButtonEventArgs( this, null ) );
		}

		protected internal override Type UIElementType
		{
			get { return typeof( PeekCaptionButtonUIElement ); }
		}

		protected override AccessibleRole AccessibleRole
		{
			get { return AccessibleRole.PushButton; }
		}

		public override object Clone()
		{
			PeekCaptionEditorButton button = new PeekCaptionEditorButton();
			button.InitializeFrom( this );
			button.text = this.text;
			return button;
		}

		protected override InstanceDescriptor CreateInstanceDescriptor( ITypeDescriptorContext context )
		{
			return new InstanceDescriptor( typeof( PeekCaptionEditorButton ).GetConstructor( new Type[] { typeof( string ) } ), new object[] { this.Key } );
		}

		/// <summary>The text's size with room for the button's borders; a square of the caption's font height without text.</summary>
		protected override Size CalculatePreferredSize( EditorButtonInfo buttonInfo )
		{
			Font font = Control.DefaultFont;
			if ( string.IsNullOrEmpty( this.text ) )
				return new Size( font.Height + 4, font.Height + 4 );

			Size size = TextRenderer.MeasureText( this.text, font, new Size( int.MaxValue, int.MaxValue ), TextFormatFlags.NoPrefix );
			return new Size( size.Width + 8, size.Height + 4 );
		}

		protected internal override UIElement CreateUIElement( UIElement previousElement, UIElement parentElement )
		{
			PeekCaptionButtonUIElement element = previousElement as PeekCaptionButtonUIElement;
			if ( null == element || element.Button != this )
				element = new PeekCaptionButtonUIElement( parentElement, this );

			element.Text = this.text;
			return element;
		}

		public override EditorButtonBaseUIAProviderStub CreateUIAutomationProvider( FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot )
		{
			return new EditorButtonUIAProviderStub( this, parent, fragmentRoot );
		}

		/// <summary>Invoking the button through UI Automation clicks it.</summary>
		protected override void DoDefaultAction( EditorButtonBaseUIAProviderStub button, EmbeddableEditorBase.EmbeddableEditorUIAProviderStub parent )
		{
			this.PerformClick();
		}
	}

	/// <summary>The element of a peek caption button: a click on it clicks the button.</summary>
	public class PeekCaptionButtonUIElement : ButtonUIElement
	{
		private PeekCaptionEditorButton button;
		private bool clickedThisPress;

		/// <summary>Creates the element of the button.</summary>
		public PeekCaptionButtonUIElement( UIElement parent, PeekCaptionEditorButton button )
			: base( parent )
		{
			this.button = button;
		}

		/// <summary>The button.</summary>
		public PeekCaptionEditorButton Button
		{
			get { return this.button; }
		}

		/// <summary>Enabled when the button and the peek are.</summary>
		public override bool Enabled
		{
			get { return this.button.Enabled && base.Enabled; }
		}

		/// <summary>A new press of the left button may click the button again.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			this.clickedThisPress = false;
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Clicks the button once per press.
		/// </summary>
		protected override void FireClickEvent()
		{
			if ( this.clickedThisPress )
				return;

			this.clickedThisPress = true;
			base.FireClickEvent();
			this.button.PerformClick();
		}
	}
}
