using System;
using System.Windows.Forms;
using Infragistics.Shared;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.Win
{
	/// <summary>
	/// Embeddable editor class for providing check box editing services.
	/// </summary>
	public class CheckEditor : ToggleEditorBase
	{
		#region Constructor
		/// <summary>
		/// Initializes an instance of a CheckEditor object.
		/// </summary>
		public CheckEditor() 
			: this( null )
		{
		}

		/// <summary>
		/// Initializes an instance of a CheckEditor object.
		/// </summary>
		public CheckEditor( EmbeddableEditorOwnerBase defaultOwner ) 
			: base( GlyphType.CheckBox, defaultOwner )
		{
		}
		#endregion Constructor

		#region Base Class Overrides
		
		#region CreateAccessibilityInstance
		/// <summary>
		/// Returns an instance of AccessibleObject class.
		/// </summary>
		/// <param name="parent">Parent AccessibleObject object</param>
		/// <param name="owner">The owner of the embeddable editor</param>
		/// <param name="ownerContext">The owner context for the embeddable editor</param>
		/// <returns>AccessibleObject object.</returns>
		public override AccessibleObject CreateAccessibilityInstance( AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// The wrapper object is built only to return the AccessibleObject it exposes.
			return new CheckEditorAccessibleObject( parent, this, owner, ownerContext ).AccessibleObject;
		} 
		#endregion Create AccessibleInstance

		#region Clone
		/// <summary>
		/// Creates a new instance with the same settings as the current instance
		/// </summary>
		/// <param name="defaultOwner">The default owner for the cloned instance</param>
		/// <returns>The new instance</returns>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			// Clone creates a fresh editor with the new owner, then copies settings from this one
			// through InitializeFrom.
			CheckEditor other = new CheckEditor( defaultOwner );

			// call base class's initialize method
			other.InitializeFrom( this );

			return other;
		} 
		#endregion Clone

		#region GetEmbeddableElementType
		/// <summary>
		/// Returns the type of embeddable element type that is returned by the <see cref="GetEmbeddableElement"/> method.
		/// </summary>
		/// <returns>The type of EmbeddableUIElementBase derived type that is returned by the <see cref="GetEmbeddableElement"/> method.</returns>
		public override Type GetEmbeddableElementType()
		{
			return typeof( EmbeddableCheckUIElement );
		} 
		#endregion GetEmbeddableElementType

		#region GetEmbeddableElement
		/// <summary>
		/// Returns a EmbeddableUIElementBase derived class that is used to display the editor.
		/// </summary>
		/// <param name="parentElement">Element to be parent of the embeddable image element.</param>
		/// <param name="owner">The owner of the embeddable editor</param>
		/// <param name="ownerContext">The owner context for the embeddable editor.</param>
		/// <param name="includeEditElements">Indicates whether additional elements such as spin buttons and navigation arrows should be drawn with the embeddable element.</param>
		/// <param name="reserveSpaceForEditElements">If include edit elements is false, and the new embeddable element should reserve the space for the edit elements.</param>
		/// <param name="drawOuterBorders">Indicates whether the embeddable element should include borders. Tool tips and prints are examples of calls that should use side borders.</param>
		/// <param name="isToolTip">true if the element being created is showing tooltip.</param>
		/// <param name="previousElement">previously used embeddable element that can be reused.  The type is determined by the implementation of the <see cref="GetEmbeddableElementType"/> method.</param>
		/// <returns>The embeddable check element.</returns>
		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
		{
			EmbeddableCheckUIElement element = null;
			// Exact type match so a derived element type is never reused as a plain check element.
			if ( previousElement != null && previousElement.GetType() == typeof(EmbeddableCheckUIElement) )
				element = previousElement as EmbeddableCheckUIElement;

			// before reusing the element make sure it is not the element in edit mode.  If it is we should draw the editor.
			if (previousElement != null && this.ElementBeingEdited == previousElement)
			{
				// do not reuse the element being edited as a non-edit mode element
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				// The element in edit mode is reused even under a different parent, so the live
				// edit element is the one drawn.
				return previousElement as EmbeddableCheckUIElement;
			}

			// Otherwise reuse only when the parent matches; a fresh element is made for any other
			// parent.
			if ( previousElement != null && element != null && element.Parent == parentElement && previousElement is EmbeddableCheckUIElement )
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement as EmbeddableCheckUIElement;
			}
			else
			{
				return new EmbeddableCheckUIElement(parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
			}
		} 
		#endregion GetEmbeddableElement

		#region IsThreeState
		internal override bool IsThreeState
		{
			get
			{
				// The internal three-state flag reflects the public ThreeState property.
				return this.ThreeState;
			}
		}
		#endregion IsThreeState
	
		#region SharedObjectName
		internal override string SharedObjectName
		{
			// This name is a fixed identifier returned by the editor; changing the string changes
			// the name it reports.
			get { return "CheckEditor"; }
		}
		#endregion SharedObjectName
		#endregion Base Class Overrides

		#region Properties
		#region ThreeState
		/// <summary>
		/// Returns or sets whether the check editor has three states - checked, unchecked and indeterminate.  
		/// </summary>
		/// <seealso cref="CheckEditor"/>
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
		#endregion ThreeState
		#endregion Properties

		#region Methods
		#region CreateUIAutomationProvider
		/// <summary>
		/// Creates the UIAutomation provider stub for this embeddable editor
		/// </summary>
		/// <param name="parent">The parent provider of this object</param>
		/// <param name="fragmentRoot">The fragment root for this editor</param>
		/// <param name="owner">The owner of this editor</param>
		/// <param name="ownerContext">The context for the owner of this editor</param>
		/// <returns>A provider stub object for this editor</returns>
		public override EmbeddableEditorBase.EmbeddableEditorUIAProviderStub CreateUIAutomationProvider( UIAutomation.Stubs.FragmentUIAProviderStub parent, UIAutomation.Stubs.FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return new CheckEditorUIAutomationProviderStub( parent, fragmentRoot, this, owner, ownerContext );
		}
		#endregion //CreateUIAutomationProvider
		#endregion //Methods

		#region Class CheckEditorAccessibleObject
		/// <summary>
		/// CheckEditorAccessibleObject is an acccessible object for the CheckEditor class.
		/// </summary>
		[ComVisible(false)]
		protected class CheckEditorAccessibleObject : ToggleEditorAccessibleObjectBase
		{
			#region Constructor
			/// <summary>
			/// Initializes a new instance of the CheckEditorAccessibleObject class.
			/// </summary>
			/// <param name="parent">The parent AccessibleObject</param>
			/// <param name="editor">The CheckEditor</param>
			/// <param name="owner">The owner of the embeddable editor</param>
			/// <param name="ownerContext">The owner context for the embeddable editor</param>
			public CheckEditorAccessibleObject( AccessibleObject parent, CheckEditor editor, EmbeddableEditorOwnerBase owner, object ownerContext ) : base( parent, editor, owner, ownerContext )
			{
			}
			#endregion Constructor

			#region Base class overrides
			#region Role
			/// <summary>
			/// The role of this object is CheckButton
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.CheckButton;
				}
			}
			#endregion Role
			#endregion Base class overrides
		}
		#endregion Class CheckEditorAccessibleObject

		#region CheckEditorUIAutomationProviderStub class
		/// <summary>
		/// Provider stubs for the CheckEditor object
		/// </summary>
		[ComVisible( false )]
		protected class CheckEditorUIAutomationProviderStub : ToggleEditorBaseUIAutomationProviderStub
		{
			#region Constructor
			/// <summary>
			/// Create a new provider stub object for the CheckEditor object
			/// </summary>
			/// <param name="parent">The parent object</param>
			/// <param name="fragmentRoot">The fragment root for this provider</param>
			/// <param name="editor">The controlling editor</param>
			/// <param name="editorOwner">The owner for the editorOwner</param>
			/// <param name="editorOwnerContext">The owner context</param>
			internal CheckEditorUIAutomationProviderStub( UIAutomation.Stubs.FragmentUIAProviderStub parent, UIAutomation.Stubs.FragmentRootUIAProviderStub fragmentRoot, CheckEditor editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext )
				: base( parent, fragmentRoot, editor, editorOwner, editorOwnerContext )
			{
			}
			#endregion Constructor

			#region CheckEditor
			/// <summary>
			/// The associated check editor object
			/// </summary>
			public CheckEditor CheckEditor
			{
				get
				{
					return (CheckEditor)this.ToggleEditorBase;
				}
			}
			#endregion CheckEditor

			#region GetControlType
			/// <summary>
			/// Returns the control type for this provider
			/// </summary>
			/// <returns>The control type for this provider</returns>
			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.CheckBox;
			}
			#endregion GetControlType

			#region SetValue
			/// <summary>
			/// Used to set the value of the provider using a string
			/// </summary>
			/// <param name="value">String value to parse and set</param>
			protected override void SetValue( string value )
			{
				// TryParse accepts CheckState names such as Checked and also numeric strings;
				// unparseable text leaves the value unchanged.
				CheckState newState = CheckState.Indeterminate;
				if ( System.Enum.TryParse( value, out newState ) )
				{
					this.Editor.Value = newState;
				}
			}
			#endregion SetValue
		}
		#endregion CheckEditorUIAutomationProviderStub class
	}
}
