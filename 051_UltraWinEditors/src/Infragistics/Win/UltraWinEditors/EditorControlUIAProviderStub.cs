using System;
using System.Windows.Automation;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The UI automation provider of an editor control: the control's root fragment, reporting the control
	/// type of the embeddable editor it shows its value with.
	/// </summary>
	internal class EditorControlUIAProviderStub : UltraControlBase.UltraControlUIAProviderStub
	{
		private EmbeddableEditorBase editor;
		private EmbeddableEditorOwnerBase editorOwner;

		internal EditorControlUIAProviderStub( UltraControlBase control, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner )
			: base( control )
		{
			this.editor = editor;
			this.editorOwner = editorOwner;
		}

		/// <summary>The editor the control shows its value with.</summary>
		internal EmbeddableEditorBase Editor { get { return this.editor; } }

		/// <summary>The owner the control gives its editor.</summary>
		internal EmbeddableEditorOwnerBase EditorOwner { get { return this.editorOwner; } }

		/// <summary>The control type of the editor (a check box for a check editor).</summary>
		public override ControlType GetControlType()
		{
			EmbeddableEditorBase.EmbeddableEditorUIAProviderStub editorStub = null != this.editor
				? this.editor.CreateUIAutomationProvider( this, this, this.editorOwner, this.UltraControl )
				: null;

			return null != editorStub ? editorStub.GetControlType() : ControlType.Custom;
		}
	}
}
