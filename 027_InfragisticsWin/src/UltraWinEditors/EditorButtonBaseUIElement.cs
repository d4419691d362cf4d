using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UIAutomation.Stubs;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinEditors
{	
	/// <summary>
	/// Base class for editor buttons, which are stored in the buttons collection of
	/// the EmbeddableEditorButtons class.
	/// </summary>
	abstract public partial class EditorButtonBase
	{
		/// <summary>
		/// Called by the layout manager to create the UIElement specific to 
		/// this button.
		/// </summary>
		/// <param name="previousElement">The previous element in the elements collection.
		/// Use this to try to resuse the previous element. You should only resuse the
		/// previous element if it was the same type as the type of element you need in
		/// here. If the there isn't a previous element, this parameter will be null.</param>
		/// <param name="parentElement">The element who's child elements collection we will
		/// populate with the new element we create in this procedure.</param>
		/// <returns>The element created or reused for this button.</returns>
		protected internal abstract UIElement CreateUIElement( 
			UIElement previousElement, 
			UIElement parentElement );

		#region CreateUIAutomationProvider

		// This method has to be abstract so that we don't forget to provide its implementation
		// in a derieved class.
		/// <summary>
		/// Creates and returns the provider stub for the items in the collection.
		/// </summary>
		/// <param name="parent">Parent provider stub.</param>
		/// <param name="fragmentRoot">Fragment stub.</param>
		/// <returns>Returns a provider stub of this object.</returns>
		public abstract EditorButtonBaseUIAProviderStub CreateUIAutomationProvider( 
			FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot );

		#endregion // CreateUIAutomationProvider
	}
}
