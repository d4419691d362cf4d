using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The main element of a toggle control: it holds the toggle editor's element, which stays in edit
	/// mode so the editor takes the control's keys; the control itself handles the mouse (its click
	/// toggles), so the element's mouse downs are eaten.
	/// </summary>
	internal abstract class UltraToggleControlUIElementBase : ControlUIElementBase
	{
		private UltraToggleEditorBase toggleControl;
		private EmbeddableUIElementBase embeddableElement;

		protected UltraToggleControlUIElementBase( UltraToggleEditorBase toggleControl )
			: base( toggleControl, toggleControl )
		{
			this.toggleControl = toggleControl;
		}

		/// <summary>The control the element draws.</summary>
		internal UltraToggleEditorBase ToggleControl { get { return this.toggleControl; } }

		/// <summary>The toggle editor's element (null until laid out).</summary>
		internal EmbeddableUIElementBase EmbeddableElement { get { return this.embeddableElement; } }

		public override UIElementBorderStyle BorderStyle
		{
			get { return this.toggleControl.BorderStyle; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.toggleControl.ResolveAppearance( ref appearance, ref requestedProps );

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && appearance.BackColor.IsEmpty )
			{
				appearance.BackColor = this.toggleControl.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		protected override void PositionChildElements()
		{
			ToggleEditorBase editor = this.toggleControl.ToggleEditor;
			EmbeddableUIElementBase previous = this.embeddableElement;

			this.embeddableElement = editor.GetEmbeddableElement( this, this.toggleControl.OwnerInfo, this.toggleControl, false, false, false, false, previous );
			this.embeddableElement.Rect = this.RectInsideBorders;

			if ( this.embeddableElement != previous )
				this.toggleControl.HookIntoEditorMouseEvents( this.embeddableElement );

			this.ChildElements.Clear();
			this.ChildElements.Add( this.embeddableElement );

			if ( editor.ElementBeingEdited != this.embeddableElement && !this.toggleControl.IsDesignMode )
				editor.EnterEditMode( this.embeddableElement );
		}
	}
}
