namespace Infragistics.Win
{
	using System.Drawing;
	
	/// <summary>
	/// Interface implemented by a component to provide the capabilities of getting and setting information from a Microsoft ink controller. A component should expose its underlying interface via 'Implements' to a container and the interface should derive from and extend this interface.
	/// </summary>
	public interface IInkProvider
	{
		/// <summary>
		/// Used to retrieve the <see cref="InkEditorPopupButtonUIElement"/> to be displayed by the controller.
		/// </summary>
		/// <param name="parentElement">The UIElement that serves as the parent of the InkTipPenInputPanel button. This is typically the EditorUIElementBase of an EditorWithText editor.</param>
		/// <param name="previousElement">The ButtonElement that should appear before the InkTipPenInputPanel button. This is typically a spin button, an ellipsis button, or a dropdown button and will only exist if the value of ShowInkTipPanelButton</param>
		InkEditorPopupButtonUIElement GetInkEditorPopupButtonUIElement ( Infragistics.Win.UIElement parentElement, Infragistics.Win.UIElement previousElement );

		/// <summary>
		/// Used to set the size of the <see cref="InkEditorPopupButtonUIElement"/>.
		/// </summary>
		/// <param name="maximumSize">The maximum size to use for the button. This is typically the size of the parent element of the InkTipPenInputPanel button. </param>
		Size GetInkEditorPopupButtonSize ( Size maximumSize );
		
		/// <summary>
		/// Displays the UltraPenInputPanel.
		/// </summary>
		/// <param name="inkEditorPopupButtonElement">The ButtonElement requesting that the UltraPenInputPanel be popped up.</param>
		void PopupUltraPenInputPanel(InkEditorPopupButtonUIElement inkEditorPopupButtonElement);

		/// <summary>
		/// Determines if the UltraPenInputPanel is currently displayed.
		/// </summary>
		bool IsUltraPenInputPanelPoppedUp
		{
			// This reports only the panel opened through PopupUltraPenInputPanel and closed
			// through CloseUltraPenInputPanel.
			get;
		}

		/// <summary>
		/// Determines if any controller is currently displayed.
		/// </summary>
		bool IsVisible 
		{
			// This covers any controller, so it can be true while IsUltraPenInputPanelPoppedUp is
			// false. Don't use one in place of the other.
			get;
		}

		/// <summary>
		/// Gets a reference to the EmbeddableEditorBase that's currently displaying the UltraPenInputPanel.
		/// </summary>
		EmbeddableEditorBase CurrentEditor
		{
			// This is the editor whose text receives the recognized result when the panel is
			// closed with applyChanges set to true.
			get;
		}

		/// <summary>
		/// Closes the UltraPenInputPanel. If applyChanges is true, the the recognized text will be used by the controller. Otherwise changes made while the UltraPenInputPanel was display will be rejected.
		/// </summary>
		void CloseUltraPenInputPanel(bool applyChanges);

		/// <summary>
		/// Determines if the PC Supports handwriting recognition.
		/// </summary>
		bool IsInkRecognitionAvailable
		{
			// This is the check that ShowInkButton.WhenInkAvailable relies on to decide whether
			// the button is shown.
			get;
		}

		/// <summary>
		/// Determines when the button is displayed.
		/// </summary>
		ShowInkButton ShowInkButton
		{
			// With Default the answer depends on the editor kind: drop-down editors always show
			// the button, while spin editors show it only in AlwaysShowButton mode.
			// WhenInkAvailable also reads IsInkRecognitionAvailable.
			get;
		}
	}
}
