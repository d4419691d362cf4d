using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The buttons an editor shows on one side of its value.</summary>
	public class EditorButtonsCollection : KeyedSubObjectsCollectionBase
	{
		/// <summary>Room for a couple of buttons.</summary>
		protected override int InitialCapacity { get { return 2; } }

		/// <summary>Buttons may be added and removed.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The button at the index.</summary>
		public EditorButtonBase this[ int index ] { get { return (EditorButtonBase)this.GetItem( index ); } }

		/// <summary>Adds the button; returns its index.</summary>
		public int Add( EditorButtonBase button )
		{
			return this.InternalAdd( button );
		}

		/// <summary>The UI Automation provider of the buttons collection, a child of the editor's provider.</summary>
		public class EditorButtonsCollectionUIAProviderStub : FragmentUIAProviderStub
		{
			private EmbeddableEditorBase.EmbeddableEditorUIAProviderStub editorStub;
			private FragmentRootUIAProviderStub fragmentRoot;

			/// <summary>Creates the provider of the buttons under the editor's provider.</summary>
			public EditorButtonsCollectionUIAProviderStub( EditorButtonsCollection buttons, EmbeddableEditorBase.EmbeddableEditorUIAProviderStub editorStub, FragmentRootUIAProviderStub fragmentRoot )
				: base( buttons )
			{
				this.editorStub = editorStub;
				this.fragmentRoot = fragmentRoot;
			}

			/// <summary>The provider of the editor the buttons belong to.</summary>
			public EmbeddableEditorBase.EmbeddableEditorUIAProviderStub GetEditorStub()
			{
				return this.editorStub;
			}

			/// <summary>A group of buttons.</summary>
			public override ControlType GetControlType()
			{
				return ControlType.Group;
			}

			/// <summary>Whether the editor is enabled.</summary>
			protected override bool GetIsEnabled()
			{
				EmbeddableEditorOwnerBase owner = this.editorStub.EditorOwner;
				return null == owner || owner.IsEnabled( this.editorStub.EditorOwnerContext );
			}

			/// <summary>The group takes no focus; its buttons do.</summary>
			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}

			/// <summary>The editor's control.</summary>
			protected override Control GetMarshallingControl()
			{
				return this.editorStub.MarshallingControl;
			}

			/// <summary>The editor's provider.</summary>
			public override IRawElementProviderFragment GetParent()
			{
				return this.editorStub.Provider;
			}

			/// <summary>The editor's bounds.</summary>
			public override Rectangle GetBoundingRectangle()
			{
				return this.editorStub.GetBoundingRectangle();
			}

			/// <summary>The root provider.</summary>
			public override IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				return null != this.fragmentRoot ? (IRawElementProviderFragmentRoot)this.fragmentRoot.Provider : null;
			}
		}
	}
}
