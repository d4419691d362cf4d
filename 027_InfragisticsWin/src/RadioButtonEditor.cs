using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.Design;

using Infragistics.Win.Printing;
using Infragistics.Shared;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.UIAutomation;
using System.Windows.Automation;
using System.Windows.Automation.Provider;


namespace Infragistics.Win
{
	/// <summary>
	/// RadioButton Editor
	/// </summary>
	public class RadioButtonEditor : ToggleEditorBase
	{
		#region Constructors
		/// <summary>
		/// Creates an instance of the RadioButtonEditor
		/// </summary>
		public RadioButtonEditor() : this(null)
		{
		}
		/// <summary>
		/// Creates an instance of the RadioButtonEditor
		/// </summary>
		/// <param name="defaultOwner">Editor Owner</param>
		public RadioButtonEditor(EmbeddableEditorOwnerBase defaultOwner) : base (GlyphType.RadioButton, defaultOwner) 
		{      
			// Cache the shared object name upon construction
			this.EditorSharedObjectName = "RadioButtonEditor";
		}
		#endregion //Constructors

		#region Interface Overrides (AccessabilityInstance/CloneEditor/GetEmbeddableEditor/GetRequestedSize)

		/// <summary>
		/// Creates the accessible object for the editor.
		/// </summary>
		public override AccessibleObject CreateAccessibilityInstance( 
			AccessibleObject parent, 
			EmbeddableEditorOwnerBase owner, 
			object ownerContext )
		{
			// This returns the wrapped AccessibleObject, not the RadioButtonEditorAccessibleObject
			// wrapper itself.
			return new RadioButtonEditorAccessibleObject(parent, this, owner, ownerContext).AccessibleObject;
		}

		/// <summary>
		/// Creates a clone of a RadioButtonEditor
		/// </summary>
		/// <param name="defaultOwner">The default owner of the new control</param>
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			RadioButtonEditor newInstance = new RadioButtonEditor( defaultOwner );

			// The clone is built with the new owner first, then copies this editor's settings.
			newInstance.InitializeFrom( this );

			return newInstance;
		}


		/// <summary>
		/// This helper method is used to determine what type of
		/// Embeddable element this editor returns - must implement
		/// </summary>
		/// <returns>Returns the type of element that the actual GetEmbeddableElement method of the UltraTextEditor will 
		/// use. This is used in 'find appropriate element' if possible</returns>
		public override Type GetEmbeddableElementType()
		{
			return typeof(EmbeddableRadioButtonUIElement);
		}

		/// <summary>
		/// Returns an element representing the editor for placement on a UI Element tree.
		/// </summary>
		/// <param name="parentElement">The parent of the element to create</param>
		/// <param name="owner">The owner of the editor</param>
		/// <param name="ownerContext">The context the editor is being used within</param>
		/// <param name="includeEditElements">Flag indicating whether element should be sized to include space for the left and right edit areas</param>
		/// <param name="reserveSpaceForEditElements">Flag indicating whether element should reserve space for the left and right edit areas. This flag is only used if includeEditElements=false</param>
		/// <param name="drawOuterBorders">Flag indicating whether the element should draw its borders outside its allocated rectangle or inside</param>
		/// <param name="isToolTip">Flag indicating if this element is being drawn to paint an object in a Tooltip</param>
		/// <param name="previousElement">A reference to the element from which this element is being reconfigured for programmatic purposes. Exmamples: this is used to pass the reference of the element being resized to this member, so the new element
		/// being returned can copy the state of the old element into itself where necessary (see PreserveState on UIElement). This should also be checked to see whether or not a new element should be created. It should return null if
		/// a new element was not needed, allowing code further up the stack (the control) to decide whether or not to re-use an existing element.  
		/// <para>Note: This reference is sometimes used where an element is reconfiguring itself to represent the same state. It may compare object references to see if there is any actual change to the state before adding a new element. Honor null being passed in to identify when
		/// the request really needs a new element.</para>
		/// </param>
		/// <returns>Returns reference to a newly created EmbeddableUIElement</returns>
		public override EmbeddableUIElementBase GetEmbeddableElement( 
			UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements, 
			bool drawOuterBorders, 
			bool isToolTip,
			EmbeddableUIElementBase previousElement )
		{
			// An element is reused only when its exact type is EmbeddableRadioButtonUIElement, so
			// derived element types always get a new element.
			EmbeddableRadioButtonUIElement radioButtonElement = null;

			// If the previous element provided is a EmbeddableRadioButtonUIElement, use it
			if( previousElement != null && previousElement.GetType() == typeof(EmbeddableRadioButtonUIElement) )
				radioButtonElement = previousElement as EmbeddableRadioButtonUIElement;

			// If we are in edit mode and the previousElement passed in is the element
			// currently being edited we can just reinitialize it and return it.
			// Note: ReserveSpaceForEditElements is ignored in edit mode
			if ( previousElement != null &&
				this.ElementBeingEdited == previousElement)
			{
				// Reinitialize the element with new states passed in
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				// The element currently being edited is reused whatever its parent, so edit state
				// is kept across re-creation of the element tree.
				return previousElement as EmbeddableRadioButtonUIElement;
			}


			// If the previousElement passed in is a element of the same type, is not the element
			// being edited and resides in the same UITree we can reinitialize and reuse it. This
			// saves time/memory by not having to destroy one element and create a new one.
			if ( previousElement != null &&
				radioButtonElement != null &&
				radioButtonElement.Parent == parentElement &&
				previousElement is EmbeddableRadioButtonUIElement)
			{
				// Reinitialize the element with new states passed in
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				// Outside edit mode, reuse also requires the same parent element, so an element
				// from a different tree is never reused.
				return previousElement as EmbeddableRadioButtonUIElement;
			}

			// Create a new element if we need one
			return new EmbeddableRadioButtonUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		/// <summary>
		/// This simply mirrors the public ThreeState property.
		/// </summary>
		internal override bool IsThreeState
		{
			get
			{
				return this.ThreeState;
			}
		}

		/// <summary>
		/// This matches the name cached in the constructor.
		/// </summary>
		internal override string SharedObjectName
		{
			get
			{
				return "RadioButtonEditor";
			}
		}

		#endregion //Interface Overrides (AccessabilityInstance/CloneEditor/GetEmbeddableEditor/GetRequestedSize)

		#region Properties

		#region ThreeState

		/// <summary>
		/// Returns or sets whether the control should allow for three states or two
		/// </summary>
		public bool ThreeState
		{
			get
			{
				return this.threeState;
			}
			set
			{
				this.threeState = value;
			}
		}

		#endregion //ThreeState

		#endregion //Properties

		#region UIAutomationPeers

		#region RadioButtonEditorUIAutomationProviderStub class

		/// <summary>
		/// The automation peer associated with the <see cref="RadioButtonEditor"/>.
		/// </summary>
		protected class RadioButtonEditorUIAutomationProviderStub : ToggleEditorBase.ToggleEditorBaseUIAutomationProviderStub
		{
			#region Constructor

			/// <summary>
			/// Initializes a new instance of the <see cref="RadioButtonEditorUIAutomationProviderStub"/>.
			/// </summary>
			/// <param name="parent">The parent element.</param>
			/// <param name="editor">The editor to which the provider is bound.</param>
			/// <param name="editorOwner">The editor owner to which the provider is bound.</param>
			/// <param name="editorOwnerContext">The owner's context</param>
			/// <param name="fragmentRoot">The fragment root stub.</param>
			internal RadioButtonEditorUIAutomationProviderStub(
				FragmentUIAProviderStub parent,				
				FragmentRootUIAProviderStub fragmentRoot,

				RadioButtonEditor editor,
				EmbeddableEditorOwnerBase editorOwner,
				object editorOwnerContext)
				: base(parent, fragmentRoot, editor, editorOwner, editorOwnerContext)
			{
			}

			#endregion //Constructor

			#region Properties

			#region RadioButtonEditor

			/// <summary>
			/// Gets the <see cref="RadioButtonEditor"/> to which the peer is bound.
			/// </summary>
			public RadioButtonEditor RadioButtonEditor
			{
				// The cast relies on the constructor, which only accepts a RadioButtonEditor.
				get { return (RadioButtonEditor)this.ToggleEditorBase; }
			}

			#endregion //RadioButtonEditor

			#endregion //Properties

			#region Base class overrides


			#region GetControlType

			/// <summary>
			/// Gets the value that indicates the type of control this element represents. For example, a CheckBox.
			/// </summary>
			public override ControlType GetControlType()
			{
				// Reports the radio-button control type to UI Automation clients.
				return ControlType.RadioButton;
			}
			
			#endregion //GetControlType

			
			#region SetValue

			/// <summary>
			/// Sets the value of the peer element based on an input string.
			/// </summary>
			/// <param name="value">The value to use to set this element's value</param>
			protected override void SetValue(string value)
			{
				bool boolValue;
				// bool.TryParse accepts "true" or "false" in any letter case. Any other string is
				// ignored and leaves the value unchanged.
				if (bool.TryParse(value, out boolValue))
					this.Editor.Value = boolValue;
			}
			
			#endregion //SetValue
			#endregion //Base class overrides

		}

		#endregion //RadioButtonEditorUIAutomationProviderStub class 

		#region RadioButtonEditorAccessibleObject class

		/// <summary>
		/// RadioButton editor accessible object
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This class serves as an automation object for the RadioButton editor, which, among other things, 
		/// allows RadioButton editors to be surfaced via UI Automation clients. This object is
		/// provided only when the editor is hosted within a control such as a grid or data presenter.
		/// </para>
		/// <seealso cref="EmbeddableEditorBase"/>
		/// <seealso cref="RadioButtonEditor"/>
		/// </remarks>
		protected class RadioButtonEditorAccessibleObject : ToggleEditorBase.ToggleEditorAccessibleObjectBase
		{
			#region Constructor

			/// <summary>
			/// Initializes a new instance of the <see cref="RadioButtonEditorAccessibleObject"/>.
			/// </summary>
			/// <param name="parent">The parent/child <see cref="AccessibleObject"/>.</param>
			/// <param name="editor">The editor to which this accessible object is associated.</param>
			/// <param name="owner">Editor owner for the specified editor.</param>
			/// <param name="ownerContext">The context the editor is being used within.</param>
			public RadioButtonEditorAccessibleObject(AccessibleObject parent,
				RadioButtonEditor editor,
				EmbeddableEditorOwnerBase owner, object ownerContext)
				: base(parent, editor, owner, ownerContext)
			{
			}

			#endregion //Constructor

			#region Role

			/// <summary>
			/// Gets the accessible object role.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					// Reports the radio-button role to accessibility clients.
					return System.Windows.Forms.AccessibleRole.RadioButton;
				}
			}

			#endregion //Role

		}

		#endregion //RadioButtonEditorAccessibleObject class

		#region ToggleEditorBase.ToggleEditorBaseUIAutomationProviderStub.CreateUIAutomationProvider override

        /// <summary>
        /// Creates the UI automation provider.
        /// </summary>
        /// <param name="parent">The <see cref="FragmentUIAProviderStub"/> that represents the parent element. </param>
        /// <param name="fragmentRoot">The <see cref="FragmentRootUIAProviderStub"/> stub.</param>
        /// <param name="owner">In the case of editors being used in grids/data presenters, this is the column that defines the editor.</param>
        /// <param name="ownerContext">In the case of editors being used in grids/data presenters, this is the cell that contains the editor.</param>
        /// <returns>The UI automation provider for the editor.</returns>
        public override EmbeddableEditorUIAProviderStub CreateUIAutomationProvider(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			// Each call returns a new stub bound to this editor, its owner and the owner context.
			return new RadioButtonEditorUIAutomationProviderStub(parent, fragmentRoot, this, owner, ownerContext);
		}

		#endregion //ToggleEditorBase.ToggleEditorBaseUIAutomationProviderStub.CreateUIAutomationProvider override

		#endregion //UIAutomationPeers
	}
}
