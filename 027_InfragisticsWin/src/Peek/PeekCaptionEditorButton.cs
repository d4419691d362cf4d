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
	/// A button shown in a peek's caption, to the left or right of the caption text (see
	/// <see cref="PeekCaptionButtonsCollection"/>).
	/// </summary>
	public class PeekCaptionEditorButton : EditorButtonBase
	{
		private const int ButtonExtent = 16;

		/// <summary>Creates a caption button.</summary>
		public PeekCaptionEditorButton()
		{
		}

		/// <summary>Creates a caption button with the key.</summary>
		public PeekCaptionEditorButton( string key ) : base( key )
		{
		}

		/// <summary>The button is drawn by a <see cref="ButtonUIElement"/>.</summary>
		protected internal override Type UIElementType { get { return typeof( ButtonUIElement ); } }

		/// <summary>A push button.</summary>
		protected override AccessibleRole AccessibleRole { get { return AccessibleRole.PushButton; } }

		/// <summary>A button with the same key and visibility.</summary>
		public override object Clone()
		{
			PeekCaptionEditorButton button = new PeekCaptionEditorButton( this.Key );
			button.Visible = this.Visible;
			return button;
		}

		/// <summary>The button's constructor with its key.</summary>
		protected override InstanceDescriptor CreateInstanceDescriptor( ITypeDescriptorContext context )
		{
			return new InstanceDescriptor( typeof( PeekCaptionEditorButton ).GetConstructor( new Type[] { typeof( string ) } ), new object[] { this.Key } );
		}

		/// <summary>A square button of the caption's small glyph size.</summary>
		protected override Size CalculatePreferredSize( EditorButtonInfo buttonInfo )
		{
			return new Size( ButtonExtent, ButtonExtent );
		}

		/// <summary>The previous button element when it can be kept, else a new one.</summary>
		protected internal override UIElement CreateUIElement( UIElement previousElement, UIElement parentElement )
		{
			ButtonUIElement element = previousElement as ButtonUIElement;
			if ( null == element )
				element = new ButtonUIElement( parentElement );
			return element;
		}

		/// <summary>A provider that invokes the button.</summary>
		public override EditorButtonBaseUIAProviderStub CreateUIAutomationProvider( FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot )
		{
			return new EditorButtonUIAProviderStub( this, parent, fragmentRoot );
		}
	}

	/// <summary>The buttons a peek shows on one side of its caption.</summary>
	public class PeekCaptionButtonsCollection : EditorButtonsCollection
	{
		/// <summary>True when at least one of the buttons is visible.</summary>
		public bool HasVisibleButtons()
		{
			foreach ( EditorButtonBase button in this )
			{
				if ( button.Visible )
					return true;
			}
			return false;
		}
	}
}
