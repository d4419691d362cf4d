/*
 * Defines the abstract base for buttons hosted by an embeddable editor. It holds the enabled,
 * visible, width and accessibility text values and an optional appearance, and each setter that
 * changes a value reports it through NotifyPropChange with an EditorButtonPropertyId. The
 * appearance lives in an AppearanceHolder that is created on first use, bound to the Appearances
 * collection and subscribed to sub-object change events until OnDispose detaches it. Layout code
 * calls CachePreferredSize so that WidthResolved can use the derived class's
 * CalculatePreferredSize result when Width is 0. The nested EditorButtonBaseAccessibleObject
 * exposes the button to Windows Forms accessibility through a weak reference, deriving its states
 * from the button, its UI element and the parent editor.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Windows.Automation.Provider;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{

	[TypeConverter(typeof(EditorButtonBase.EditorButtonBaseConverter))]
	public abstract partial class EditorButtonBase : KeyedSubObjectBase, System.ICloneable
	{
		#region Private Members

		// Member vars
		private AppearanceHolder appearanceHolder;
		/// <summary>
		/// Collection the appearance holder resolves against. It is handed to the holder on every
		/// Appearance read or set and by InitializeAppearances, and InitializeFrom copies the
		/// reference from another button.
		/// </summary>
		private AppearancesCollection appearances;
		/// <summary>
		/// Set only through InitializeEditor, so Editor returns null until an editor has
		/// initialized this button.
		/// </summary>
		private EmbeddableEditorBase editor;
		private bool enabled = true;
		private bool visible = true;
		/// <summary>
		/// A width of 0 means there is no explicit width, and WidthResolved then falls back to the
		/// cached preferred width.
		/// </summary>
		private const int WidthDefault = 0;
		/// <summary>
		/// Explicit width in pixels. The Width setter rejects negative values, so this stays at 0
		/// or more.
		/// </summary>
		private int width;
		/// <summary>
		/// Filled by CachePreferredSize. Until the first call it is the default Size, so a button
		/// with Width 0 resolves to a width of 0.
		/// </summary>
		private System.Drawing.Size preferredSize;
		string accessibleName;
		string accessibleDescription;
		#endregion Private Members

		#region Abstract Members

		protected internal abstract Type UIElementType { get; }

		/// <summary>
		/// Supplies the Role reported by the nested accessible object.
		/// </summary>
		protected abstract AccessibleRole AccessibleRole{ get; }

		public abstract object Clone( );

        /// <summary>
        /// EditorButtonBaseConverter.ConvertTo calls this for designer code generation. Returning
        /// null makes the converter fall back to its base ConvertTo.
        /// </summary>
        protected abstract InstanceDescriptor CreateInstanceDescriptor(ITypeDescriptorContext context);

		/// <summary>
		/// Computes the size that CachePreferredSize stores. Its width becomes WidthResolved
		/// whenever Width is 0.
		/// </summary>
		protected abstract System.Drawing.Size CalculatePreferredSize( EditorButtonInfo	buttonInfo );

		#endregion Abstract Members	

		#region Protected Methods
		#region Constructor
		protected EditorButtonBase() : base()
		{
		}

		/// <summary>
		/// The key passed here is also what the UIA stub puts in the automation id. When the key is
		/// null or empty, the stub uses the collection index instead.
		/// </summary>
		protected EditorButtonBase( string key ) : base( key )
		{
		}
		#endregion Constructor

		#region DoDefaultAction

		/// <summary>
		/// Performs the default action of the button when invoked through UI Automation.
		/// </summary>
		/// <param name="button">The provider stub of the button.</param>
		/// <param name="parent">The provider stub of the editor.</param>
		protected virtual void DoDefaultAction( EditorButtonBaseUIAProviderStub button, EmbeddableEditorBase.EmbeddableEditorUIAProviderStub parent )
		{
		}

		#endregion // DoDefaultAction

		#region WidthResolved
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int WidthResolved
		{
			get
			{
				// Example: Width 0 with a cached preferred width of 17 resolves to 17, while Width
				// 25 resolves to 25 whatever was cached.
				if ( this.width > 0 )
					return this.width;
				else
					return this.preferredSize.Width;
			}		
		}
		#endregion

		#region GetDefaultAction
		/// <summary>
		/// The base returns null, meaning there is no default action text. The accessible object's
		/// DefaultAction passes this value straight through.
		/// </summary>
		protected virtual string GetDefaultAction( AccessibleObject button )
		{
			return null;
		} 
		#endregion GetDefaultAction

		#region UIRoleName

		/// <summary>
		/// Role name that GetRole passes to StyleUtilities.GetRole. A derived button overrides it
		/// to resolve a different app-styling role.
		/// </summary>
		protected internal virtual string UIRoleName
		{
			get
			{
				return "EditorButton";
			}
		}

		#endregion UIRoleName		

		#region OnDispose

		/// <summary>
		/// Called when the object has been disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// The handler is removed before the holder is dropped, so the holder no longer calls
			// back into this disposed button.
			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder = null;
			}

			this.appearances = null;

			base.OnDispose();
		}

		#endregion OnDispose

		#endregion Protected Methods

		#region Public Methods
		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a sub object's property values change.
		/// </summary>
		/// <param name="propChange">The class that encapsulates information about the specific change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Only changes whose source is the holder's root appearance are re-raised as an
			// Appearance change. HasAppearance is checked first, so a missing holder is never
			// dereferenced.
			if ( this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance )
				this.NotifyPropChange( EditorButtonPropertyId.Appearance, propChange );

			base.OnSubObjectPropChanged( propChange );
		}
		#endregion OnSubObjectPropChanged

		public override string ToString()
		{
			return this.GetType().Name;
		}

		/// <summary>
		/// Wraps the owner and its context in a temporary EditorButtonInfo, which is disposed as
		/// soon as the size has been cached.
		/// </summary>
		protected internal void CachePreferredSize( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			using ( EditorButtonInfo buttonInfo = new EditorButtonInfo( owner, ownerContext ) )
			{
				this.CachePreferredSize( buttonInfo );
			}
		}

		/// <summary>
		/// Overwrites the cached size that WidthResolved and PreferredSize read.
		/// </summary>
		internal void CachePreferredSize( EditorButtonInfo buttonInfo )
		{
			this.preferredSize = this.CalculatePreferredSize( buttonInfo );
		}

		#region CreateAccessibilityInstance

		/// <summary>
		/// Returns the accessible object associated with this item.
		/// </summary>
		protected internal virtual AccessibleObject CreateAccessibilityInstance( EmbeddableEditorBase.EmbeddableEditorAccessibleObject	parent )
		{
			// Builds the wrapper and returns its AccessibleObject property, not the wrapper
			// itself.
			return (new EditorButtonBaseAccessibleObject( parent, this )).AccessibleObject;
		}

		#endregion // CreateAccessibilityInstance

		#region DoDefaultAction


		/// <summary>
		/// The base does nothing. EditorButtonBaseAccessibleObject.DoDefaultAction calls this, so
		/// derived buttons override it to act when invoked through accessibility.
		/// </summary>
		protected virtual void DoDefaultAction( AccessibleObject button  )
		{

		}


		#endregion // DoDefaultAction

		#region GetRole

		/// <summary>
		/// Returns the UI role object associated with this editor button instance.
		/// </summary>
		/// <param name="owner">The owner (editor).</param>
		/// <param name="ownerContext">The owner's context.</param>
		/// <returns><see cref="UIRole"/> instance associated with this editor object.</returns>
		public virtual UIRole GetRole( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// With no owner there is nothing to resolve a role against, so the method returns
			// null.
			if ( null == owner )
				return null;

			return StyleUtilities.GetRole( owner, ownerContext, this.UIRoleName );
		} 


		#endregion // GetRole

		#endregion Public Methods

		#region Properties

		#region Public Properties

		#region Appearance

		[LocalizedDescription("LD_EditorButtonBase_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				Debug.Assert( null == this.appearanceHolder || ( null != this.appearanceHolder && this.appearanceHolder.HasAppearance == ( null != this.appearanceHolder.Appearance ) ), 
					"Appearance and HasAppearance don't match !" );
			
				// Reading the property creates the holder on demand and subscribes
				// SubObjectPropChangeHandler to it. A plain read therefore has side effects, which
				// is why HasAppearance is the check to use when creating nothing is wanted.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is rebound to the current collection on every read, in case
				// Appearances changed after the holder was created.
				this.appearanceHolder.Collection = this.appearances;
			
				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Assigns and notifies when there is no holder, the holder has no appearance yet,
				// or the value differs from the current one. Assigning the same existing
				// appearance again takes the else branch and raises nothing.
				if ( null == this.appearanceHolder || ! this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = this.appearances;
					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( EditorButtonPropertyId.Appearance );
				}
				else
				{
					Debug.Assert( false, "We shouldn't have deserialized the Appearance property since it already has Appearance. We should have deserialized into it." );
				}
			}
		}

		#endregion // Appearance

		#region HasAppearance

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearance
		{
			get
			{
				// Returns false when no holder was ever created, without creating one the way the
				// Appearance getter would.
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		#endregion // HasAppearance

		#region ShouldSerializeAppearance

		/// <summary>
		/// Indicates whether or not the appearance should be serialized.
		/// </summary>
		/// <returns>True if the serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAppearance()
		{
			// Serializes only when an appearance exists and the holder reports something worth
			// writing.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}

		#endregion // ShouldSerializeAppearance

		#region ResetAppearance

		/// <summary>
		/// Resets the appearance contained within the appearance holder.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// When there is no appearance, the method neither resets anything nor raises a
			// notification.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( EditorButtonPropertyId.Appearance );
			}
		}

		#endregion // ResetAppearance

		#region Appearances

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AppearancesCollection Appearances
		{
			get
			{
				return this.appearances;
			}
			set
			{
				// Assigning the same collection instance skips both the rebinding and the
				// notification.
				if ( value == this.appearances )
					return;

				this.appearances = value;
				// The holder is rebound before the notification is raised, so listeners already
				// see it on the new collection.
				this.InitializeAppearances( );

				this.NotifyPropChange( EditorButtonPropertyId.Appearances );
			}
		}

		#endregion // Appearances

		#region Editor

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public EmbeddableEditorBase Editor
		{
			get
			{
				return this.editor;
			}
		}

		#endregion Editor

		#region Enabled

		[DefaultValue( true )]
		[LocalizedDescription("LD_EditorButtonBase_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				// An unchanged value raises no notification. Visible, Width and the two accessible
				// strings follow the same pattern.
				if (this.enabled == value)
					return;

				this.enabled = value;
				this.NotifyPropChange(EditorButtonPropertyId.Enabled);
			}
		}

		#endregion Enabled

		#region Visible

		[DefaultValue(true)]
		[LocalizedDescription("LD_EditorButtonBase_P_Visible")]
		[LocalizedCategory("LC_Behavior")]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if ( this.visible == value )
					return;

				this.visible = value;
				this.NotifyPropChange( EditorButtonPropertyId.Visible );
			}
		}

		#endregion Visible

		#region Width
		/// <summary>
		/// Indicates the width of the button.
		/// </summary>
		[DefaultValue(WidthDefault)]
		[LocalizedDescription("LD_EditorButtonBase_P_Width")]
		[LocalizedCategory("LC_Appearance")]
		public int Width
		{
			get
			{
				return this.width;
			}
			set
			{
				// The equality check runs first, so setting the current value again never throws.
				// A negative value throws before any field changes.
				if ( this.width == value )
					return;

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value", value, "The 'Width' property must be at least 0." );
										
				this.width = value;
				this.NotifyPropChange( EditorButtonPropertyId.Width );
			}
		}
		#endregion Width

		#region AccessibleName

		[DefaultValue( null )]
		[LocalizedDescription("LD_EditorButtonBase_P_AccessibleName")]
		[LocalizedCategory("LC_Accessibility")]
		[Localizable(true)]
		public string AccessibleName 
		{ 
			get 
			{ 
				return this.accessibleName;
			} 
			set
			{
				// String.Compare treats two nulls as equal and orders null before any string, so
				// changing from null to an empty string still counts as a change and notifies.
				if ( 0 == String.Compare( value, this.accessibleName ) )
					return;

				this.accessibleName = value;
                
				this.NotifyPropChange( EditorButtonPropertyId.AccessibleName );  
			}
		} 

		#endregion AccessibleName

		#region AccessibleDescription

		[DefaultValue( null )]
		[LocalizedDescription("LD_EditorButtonBase_P_AccessibleDescription")]
		[LocalizedCategory("LC_Accessibility")]
		[Localizable(true)]
		public string AccessibleDescription 
		{ 
			get 
			{ 
				return this.accessibleDescription;
			} 
			set
			{
				if ( 0 == String.Compare( value, this.accessibleDescription ) )
					return;

				this.accessibleDescription = value;
                
				this.NotifyPropChange( EditorButtonPropertyId.AccessibleDescription );  
			}
		} 

		#endregion AccessibleDescription

		#endregion Public Properties	

		#region Non-Public Properties and Methods
		#region IsInputKey
		internal protected virtual bool IsInputKey( Keys keyData ) 
		{
			// The base button claims no keys as input keys.
			return false;
		}

		#endregion IsInputKey

		#region ProcessKeyDown
		internal protected virtual void ProcessKeyDown( KeyEventArgs e )
		{
			
		}

		#endregion ProcessKeyDown

		#region ProcessKeyUp
		internal protected virtual void ProcessKeyUp( KeyEventArgs e )
		{
			
		}

		
		#endregion ProcessKeyUp

		#region InitializeAppearances

		protected virtual void InitializeAppearances( )
		{
			// Only an existing holder is rebound. None is created here.
			if ( null != this.appearanceHolder )
				this.appearanceHolder.Collection = this.Appearances;
		}

		#endregion // InitializeAppearances

		#region InitializeFrom

		internal protected virtual void InitializeFrom( EditorButtonBase button )
		{
			// A null source leaves this button unchanged.
			if ( null == button )
				return;

			// Copies the source's appearance into this button's holder, or clears this button's
			// own appearance when the source has none.
			if ( button.HasAppearance )
			{
				// Call Appearance getter to make sure the appearance holder gets initialized.
				//
				AppearanceBase ap = this.Appearance;
				// Relies on the Appearance read just above having created appearanceHolder.
				this.appearanceHolder.InitializeFrom( button.appearanceHolder );	
			}
			else
			{
				this.ResetAppearance( );
			}

			// The collection reference is shared with the source, not copied.
			this.appearances = button.appearances;

			this.enabled = button.enabled;
	
			this.tagValue = button.tagValue;
			
			this.visible = button.visible;
			this.width = button.width;
			// The key is copied as well, so both buttons end up with the same key.
			this.Key = button.Key;
			this.tagValue = button.tagValue;
		}

		#endregion InitializeFrom

		#region InitializeEditor

		internal protected virtual void InitializeEditor( EmbeddableEditorBase editor )
		{
			// Stores the editor that Editor returns and that the UIA stub's Editor property casts.
			this.editor = editor;
		}

		#endregion InitializeEditor

		#region PreferredSize

		internal System.Drawing.Size PreferredSize
		{
			get
			{
				return this.preferredSize;
			}
		}

		#endregion PreferredSize


		#endregion Non-Public Properties and Methods

		#endregion Properties	

	
		#region EditorButtonBaseAccessibleObject

		/// <remarks>
		/// <para class="body">NOTE: Class UIElements must implement their own IAccessibilityObject class that 
		/// wraps an association to the parent's IATWrapper object . Internally the class will call on the parent 
		/// for a reference to its IATLink. Internally the class should construct and maintain a named
		/// reference to the IATLink in order to limit indirection.</para>
		/// </remarks>
		protected internal class EditorButtonBaseAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject.EditorChildAccessibleObject
		{
			/// <summary>
			/// A weak reference, so the accessible object does not keep the button alive. State
			/// handles the case where Button yields null.
			/// </summary>
			private WeakReference btnReference;

			public EditorButtonBaseAccessibleObject( EmbeddableEditorBase.EmbeddableEditorAccessibleObject	parent, EditorButtonBase button )
				: base( parent )
			{
				this.btnReference = new WeakReference( button );
			}

			#region Role

			public override AccessibleRole Role
			{
				get
				{
					return this.Button.AccessibleRole;
				}
			}

			#endregion Role

			#region State

			public override AccessibleStates State
			{
				get
				{
					// Flags are built up in two stages. Visibility and the pressed, hot-tracked or
					// checked states come from the button and its UI element, then availability
					// and read-only come from Enabled and the parent editor.
					AccessibleStates retValue = 0;
					EditorButtonBase button = this.Button;
					// A button that can no longer be reached reports only Unavailable.
					if ( null == button )
						return retValue | AccessibleStates.Unavailable;

					if ( false == button.Visible )
						retValue |= AccessibleStates.Invisible;
					else
					{
						UIElement elem = this.UIElement;

						// A missing element or an empty rectangle counts as invisible even when
						// Visible is true.
						if ( null == elem || elem.Rect.IsEmpty )
							retValue |= AccessibleStates.Invisible;
						else if ( elem is ButtonUIElementBase )
						{
							ButtonUIElementBase buttonElem = elem as ButtonUIElementBase;

							// Pressed wins over hot-tracked, so at most one of the two flags is
							// set.
							if ( buttonElem.IsMouseDownAndOver )
								retValue |= AccessibleStates.Pressed;
							else if ( buttonElem.IsMouseOver )
								retValue |= AccessibleStates.HotTracked;

							// Only toggle-type buttons report Checked or Indeterminate, and
							// Unchecked adds no flag.
							if ( buttonElem.ButtonType == UIElementButtonType.Toggle )
							{
								switch ( buttonElem.CheckState )
								{
									case CheckState.Checked:
										retValue |= AccessibleStates.Checked;
										break;

									case CheckState.Indeterminate:
										retValue |= AccessibleStates.Indeterminate;
										break;
								}
							}
						}
					}

					// A disabled button is Unavailable regardless of the parent. An enabled one
					// copies ReadOnly and Unavailable from the parent editor; for example, an
					// enabled button in a read-only editor reports ReadOnly but stays available.
					if ( false == button.Enabled )
						retValue |= AccessibleStates.Unavailable;
					else
					{
						AccessibleStates parentState = this.Parent.State;

						if ( 0 != ( parentState & AccessibleStates.ReadOnly ) )						
							retValue |= AccessibleStates.ReadOnly;
						if ( 0 != ( parentState & AccessibleStates.Unavailable ) )
							retValue |= AccessibleStates.Unavailable;
					}

					return retValue;
				}
			}

			#endregion State

			#region Name

			// Overrode the base class Name property because we want to get it from the
			// editor button's accessible name
			// 
			public override string Name
			{
				get
				{
					// Falls back to the button's AccessibleName only when the base name is null.
					// An empty base name is returned as is.
					string name = base.Name;
					if ( null == name )
						return this.Button.AccessibleName;

					return name;
				}
				set
				{
					base.Name = value;
				}
			} 

			#endregion Name

			
			#region DefaultAction

			public override string DefaultAction
			{
				get
				{
					// Delegates to the button, so the derived button decides the text and the base
					// yields null.
					return this.Button.GetDefaultAction( this.AccessibleObject );
				}
			}


			
			public override void DoDefaultAction( )
			{
				this.Button.DoDefaultAction( this.AccessibleObject );
			}


			#endregion DefaultAction

			#region Button

			protected internal EditorButtonBase Button
			{
				get
				{
					return Infragistics.Win.Utilities.GetWeakReferenceTarget( this.btnReference ) as EditorButtonBase;
				}
			}

			#endregion Button

			#region CanPerformDefaultAction

			protected override bool CanPerformDefaultAction
			{
				get
				{
					EditorButtonBase button = this.Button;
					// A collected or disabled button cannot perform the default action, and the
					// base rules are consulted only after this check.
					if ( null == button || ! button.Enabled )
						return false;
					
					return base.CanPerformDefaultAction;
				}
			}

			#endregion CanPerformDefaultAction

			
			#region IsSameButton
			internal bool IsSameButton( EditorButtonBase button )
			{
				// Compares by reference. After the button has been collected, this returns true
				// only for a null argument.
				return this.Button == button;
			}

			#endregion IsSameButton
		}

		#endregion EditorButtonBaseAccessibleObject
	}
}
