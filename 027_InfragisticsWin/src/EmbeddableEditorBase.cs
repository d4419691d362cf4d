using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win
{
	/// <summary>
	/// An editor an owner (a tree node, a grid cell ...) shows and edits its value with. The editor makes the
	/// element that shows an owner's value (GetEmbeddableElement), edits one element at a time
	/// (EnterEditMode/ExitEditMode) and converts values between the owner, itself and the display.
	/// </summary>
	public abstract partial class EmbeddableEditorBase : SubObjectBase
	{
		private EmbeddableEditorOwnerBase defaultOwner;
		private EmbeddableUIElementBase elementBeingEdited;
		private IEditorDataFilter dataFilter;
		private string editorSharedObjectName;
		private bool isEnteringEditMode;
		private bool isExitingEditMode;
		private EmbeddableEditorOwnerBase keyEventsOwner;

		/// <summary>Raised when the value of the element being edited changes.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Raised when a key is pressed in the editor.</summary>
		public event KeyEventHandler KeyDown;

		/// <summary>Raised before an element enters edit mode; a handler may cancel it.</summary>
		public event System.ComponentModel.CancelEventHandler BeforeEnterEditMode;

		/// <summary>Raised once an element has entered edit mode.</summary>
		public event EventHandler AfterEnterEditMode;

		/// <summary>Raised once edit mode has ended.</summary>
		public event EventHandler AfterExitEditMode;

		/// <summary>Creates an editor with no default owner.</summary>
		protected EmbeddableEditorBase() : this( null )
		{
		}

		/// <summary>Creates an editor whose owner, where none is given, is defaultOwner.</summary>
		protected EmbeddableEditorBase( EmbeddableEditorOwnerBase defaultOwner )
		{
			this.defaultOwner = defaultOwner;
		}

		#region Abstract interface

		/// <summary>The value of the element being edited (the editor's value converted to the owner's form); setting it converts the value to the editor's form.</summary>
		public virtual object Value
		{
			get
			{
				EmbeddableUIElementBase element = this.elementBeingEdited;
				return element != null ? this.GetDataFilteredDestinationValue( ConversionDirection.EditorToOwner, element.Owner, element.OwnerContext ) : null;
			}
			set
			{
				EmbeddableUIElementBase element = this.elementBeingEdited;
				this.SetEditorValueInternal( element != null ? this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, element.Owner, element.OwnerContext ) : value );
			}
		}

		/// <summary>Whether the editor can edit values of the type.</summary>
		public abstract bool CanEditType( Type type );

		/// <summary>Whether the editor can show values of the type.</summary>
		public abstract bool CanRenderType( Type type );

		/// <summary>Whether the value being edited is valid; only in edit mode. True unless an editor checks its value.</summary>
		public virtual bool IsValid
		{
			get { return true; }
		}

		/// <summary>The text of the value being edited.</summary>
		public abstract string CurrentEditText { get; }

		/// <summary>Whether the editor can take the focus.</summary>
		public abstract bool CanFocus { get; }

		/// <summary>Whether the editor has the focus.</summary>
		public abstract bool Focused { get; }

		/// <summary>Gives the editor the focus; returns whether it took it.</summary>
		public abstract bool Focus();

		/// <summary>Whether the key is one the editor handles while editing.</summary>
		public abstract bool IsInputKey( Keys keyData );

		/// <summary>Sets the editor's value (already converted to the editor's form).</summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public abstract void SetEditorValueInternal( object newVal );

		/// <summary>The editor's own value, before conversion to the owner's form.</summary>
		protected abstract object GetEditorValue();

		/// <summary>A copy of this editor for another default owner.</summary>
		public abstract EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner );

		/// <summary>The type of element GetEmbeddableElement returns.</summary>
		public abstract Type GetEmbeddableElementType();

		/// <summary>The element that shows the owner's value under parentElement, with its edit elements and outer borders.</summary>
		public EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement )
		{
			return this.GetEmbeddableElement( parentElement, owner, ownerContext, true, true, true, false, previousElement );
		}

		/// <summary>The element that shows the owner's value under parentElement, not for a tool tip.</summary>
		public EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, EmbeddableUIElementBase previousElement )
		{
			return this.GetEmbeddableElement( parentElement, owner, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, false, previousElement );
		}

		/// <summary>The element that shows the owner's value under parentElement (previousElement is reused when it can be).</summary>
		public abstract EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement );

		#endregion Abstract interface

		#region Properties

		/// <summary>The owner used where no other is given.</summary>
		public EmbeddableEditorOwnerBase DefaultOwner { get { return this.defaultOwner; } }

		/// <summary>The element being edited, null out of edit mode.</summary>
		public EmbeddableUIElementBase ElementBeingEdited { get { return this.elementBeingEdited; } }

		/// <summary>Whether an element is being edited.</summary>
		public bool IsInEditMode { get { return this.elementBeingEdited != null; } }

		/// <summary>Whether EnterEditMode is running.</summary>
		public bool IsEnteringEditMode { get { return this.isEnteringEditMode; } }

		/// <summary>Whether ExitEditMode is running.</summary>
		public bool IsExitingEditMode { get { return this.isExitingEditMode; } }

		/// <summary>Converts values between the owner, the editor and the display, ahead of the editor's own conversions.</summary>
		public IEditorDataFilter DataFilter
		{
			get { return this.dataFilter; }
			set { this.dataFilter = value; }
		}

		/// <summary>The name the editor's shared objects (styles, resources) are looked up under.</summary>
		protected internal string EditorSharedObjectName
		{
			get { return this.editorSharedObjectName; }
			set { this.editorSharedObjectName = value; }
		}

		/// <summary>Whether the editor gets the owner's key events.</summary>
		protected virtual bool WantsOwnerKeyEvents { get { return false; } }

		#endregion Properties

		#region Edit mode

		/// <summary>Starts editing the element; returns whether the editor is editing it.</summary>
		public bool EnterEditMode( EmbeddableUIElementBase element )
		{
			if ( element == null || element.Editor != this )
				return false;
			if ( this.elementBeingEdited == element )
				return true;
			if ( this.elementBeingEdited != null && !this.ExitEditMode( false, true ) )
				return false;
			if ( element.Owner != null && element.Owner.IsReadOnly( element.OwnerContext ) && this.CanFocus )
				return false;

			if ( this.BeforeEnterEditMode != null )
			{
				System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs();
				this.BeforeEnterEditMode( this, args );
				if ( args.Cancel )
					return false;
			}

			this.isEnteringEditMode = true;
			try
			{
				this.elementBeingEdited = element;
				bool cancel = false;
				this.isInOnBeforeEnterEditMode = true;
				try
				{
					this.OnBeforeEnterEditMode( ref cancel );
				}
				finally
				{
					this.isInOnBeforeEnterEditMode = false;
				}
				if ( cancel )
				{
					this.elementBeingEdited = null;
					return false;
				}
				if ( this.WantsOwnerKeyEvents && element.Owner != null )
				{
					this.keyEventsOwner = element.Owner;
					this.keyEventsOwner.KeyUp += new KeyEventHandler( this.OnOwnerKeyUpHandler );
				}
				this.OnAfterEnterEditMode();
				element.DirtyChildElements( true );
			}
			finally
			{
				this.isEnteringEditMode = false;
			}
			if ( this.AfterEnterEditMode != null )
				this.AfterEnterEditMode( this, EventArgs.Empty );
			return true;
		}

		private void OnOwnerKeyUpHandler( object sender, KeyEventArgs e )
		{
			this.OnOwnerKeyUp( e );
		}

		/// <summary>Stops editing; returns false when the editor refused (cancel) and forceExit was not set.</summary>
		public bool ExitEditMode( bool forceExit, bool applyChanges )
		{
			EmbeddableUIElementBase element = this.elementBeingEdited;
			if ( element == null )
				return true;

			this.isExitingEditMode = true;
			try
			{
				bool cancel = false;
				this.OnBeforeExitEditMode( ref cancel, forceExit, applyChanges );
				if ( cancel && !forceExit )
					return false;

				if ( this.keyEventsOwner != null )
				{
					this.keyEventsOwner.KeyUp -= new KeyEventHandler( this.OnOwnerKeyUpHandler );
					this.keyEventsOwner = null;
				}
				this.elementBeingEdited = null;
				element.DirtyChildElements( true );
			}
			finally
			{
				this.isExitingEditMode = false;
			}
			if ( this.AfterExitEditMode != null )
				this.AfterExitEditMode( this, EventArgs.Empty );
			return true;
		}

		/// <summary>Called once an element has entered edit mode.</summary>
		protected virtual void OnAfterEnterEditMode()
		{
		}

		/// <summary>Called before edit mode ends; set cancel to stay in edit mode (ignored with forceExit).</summary>
		protected virtual void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
		{
		}

		/// <summary>Raises KeyDown for a key pressed in the editor.</summary>
		protected virtual void OnKeyDown( KeyEventArgs e )
		{
			if ( this.KeyDown != null )
				this.KeyDown( this, e );
		}

		/// <summary>Called with the owner's key-up events when WantsOwnerKeyEvents.</summary>
		protected virtual void OnOwnerKeyUp( KeyEventArgs e )
		{
		}

		/// <summary>Raises ValueChanged.</summary>
		protected void RaiseValueChangedEvent()
		{
			EventHandler handler = this.ValueChanged;
			if ( handler != null )
				handler( this, EventArgs.Empty );
		}

		#endregion Edit mode

		#region Settings

		/// <summary>Copies the settings of source into this editor.</summary>
		protected virtual void InitializeFrom( EmbeddableEditorBase source )
		{
			this.dataFilter = source.dataFilter;
		}

		/// <summary>The owner's control turned touch metrics on or off: the element being edited is laid out again.</summary>
		public virtual void OnTouchMetricsChanged( bool useTouch )
		{
			if ( this.elementBeingEdited != null )
				this.elementBeingEdited.DirtyChildElements( true );
		}

		/// <summary>Whether the owner's control shows touch-sized elements.</summary>
		protected bool AreTouchMetricsEnabled( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			Control control = owner != null ? owner.GetControl( ownerContext ) : null;
			return control != null && Touch.TouchProviderManager.AreTouchMetricsEnabled( control );
		}

		#endregion Settings

		#region Size

		/// <summary>What the size of an editor's element is asked for.</summary>
		protected struct EditorSizeInfo
		{
			/// <summary>The owner.</summary>
			public EmbeddableEditorOwnerBase Owner;
			/// <summary>The owner's context.</summary>
			public object OwnerContext;
			/// <summary>Only the value, without buttons and borders.</summary>
			public bool ValueOnly;
			/// <summary>The full size, not cut to the owner's room.</summary>
			public bool Full;
			/// <summary>Whether the element is in edit mode.</summary>
			public bool IsEditing;
			/// <summary>Whether the borders are included.</summary>
			public bool IncludeBorders;
			/// <summary>Whether the size is for a tool tip.</summary>
			public bool IsToolTip;
			/// <summary>The widest the text may be; zero or less for no limit.</summary>
			public int MaxTextWidth;
			/// <summary>The highest the element may be; zero or less for no limit.</summary>
			public int MaxHeight;
		}

		/// <summary>The size the editor needs to show the owner's value.</summary>
		public Size GetSize( object owner, object ownerContext, bool valueOnly, bool fullSize, bool isEditing )
		{
			return this.GetSize( owner, ownerContext, valueOnly, fullSize, isEditing, 0 );
		}

		/// <summary>The size the editor needs to show the owner's value, no wider than maxWidth when it is positive.</summary>
		public Size GetSize( object owner, object ownerContext, bool valueOnly, bool fullSize, bool isEditing, int maxWidth )
		{
			EditorSizeInfo sizeInfo = new EditorSizeInfo();
			sizeInfo.Owner = owner as EmbeddableEditorOwnerBase ?? this.defaultOwner;
			sizeInfo.OwnerContext = ownerContext;
			sizeInfo.ValueOnly = valueOnly;
			sizeInfo.Full = fullSize;
			sizeInfo.IsEditing = isEditing;
			sizeInfo.IncludeBorders = !valueOnly;
			sizeInfo.MaxTextWidth = maxWidth;
			return this.GetSize( ref sizeInfo );
		}

		/// <summary>The size the editor needs for what sizeInfo asks.</summary>
		protected abstract Size GetSize( ref EditorSizeInfo sizeInfo );

		#endregion Size

		#region Value conversion

		/// <summary>The owner's (OwnerToEditor) or the editor's (EditorToOwner) value, converted in the direction.</summary>
		protected internal object GetDataFilteredDestinationValue( ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			object sourceVal = direction == ConversionDirection.OwnerToEditor
				? ( owner != null ? owner.GetValue( ownerContext ) : null )
				: this.GetEditorValue();
			return this.GetDataFilteredDestinationValue( sourceVal, direction, owner, ownerContext );
		}

		/// <summary>sourceVal converted in the direction: first through the DataFilter, then by the editor.</summary>
		protected internal object GetDataFilteredDestinationValue( object sourceVal, ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			Type destinationType = direction == ConversionDirection.EditorToOwner && owner != null ? owner.GetDataType( ownerContext ) : null;
			if ( this.dataFilter != null )
			{
				EditorDataFilterConvertArgs args = new EditorDataFilterConvertArgs( this, owner, ownerContext, direction, sourceVal, destinationType );
				object converted = this.dataFilter.Convert( args );
				if ( args.Handled )
					return converted;
			}

			bool isValidConversion;
			return this.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
		}

		/// <summary>The editor's own conversion of sourceVal in the direction: to the owner's data type going to the owner, as is otherwise.</summary>
		protected virtual object GetAutoConvertedDestinationValue( ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			isValidConversion = true;
			if ( direction != ConversionDirection.EditorToOwner || destinationType == null )
				return sourceVal;

			object converted = this.ValueToDataValue( sourceVal, destinationType, owner, ownerContext );
			if ( converted == null && sourceVal != null )
			{
				isValidConversion = false;
				return sourceVal;
			}
			return converted;
		}

		/// <summary>value converted to the owner's data type; null when it can't be.</summary>
		protected object ValueToDataValue( object value, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			Type dataType = owner != null ? owner.GetDataType( ownerContext ) : null;
			return this.ValueToDataValue( value, dataType, owner, ownerContext );
		}

		/// <summary>value converted to dataType (with the owner's format provider); null when it can't be.</summary>
		protected object ValueToDataValue( object value, Type dataType, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( dataType == null )
				return value;
			if ( value == null || value == DBNull.Value )
				return dataType.IsValueType && Nullable.GetUnderlyingType( dataType ) == null ? null : (object)DBNull.Value;
			if ( dataType.IsInstanceOfType( value ) )
				return value;

			Type type = Nullable.GetUnderlyingType( dataType ) ?? dataType;
			IFormatProvider provider = null;
			string format;
			if ( owner != null )
				owner.GetFormatInfo( ownerContext, out format, out provider );

			try
			{
				if ( type.IsEnum )
					return value is string ? Enum.Parse( type, (string)value, true ) : Enum.ToObject( type, value );
				if ( value is IConvertible && typeof( IConvertible ).IsAssignableFrom( type ) )
					return Convert.ChangeType( value, type, provider ?? CultureInfo.CurrentCulture );

				TypeConverter converter = TypeDescriptor.GetConverter( type );
				if ( converter != null && converter.CanConvertFrom( value.GetType() ) )
					return converter.ConvertFrom( null, provider as CultureInfo, value );
				converter = TypeDescriptor.GetConverter( value.GetType() );
				if ( converter != null && converter.CanConvertTo( type ) )
					return converter.ConvertTo( null, provider as CultureInfo, value, type );
			}
			catch ( Exception )
			{
			}
			return null;
		}

		/// <summary>The text a value is shown with, in the owner's format.</summary>
		public string DataValueToText( object value, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( value == null || value == DBNull.Value )
				return string.Empty;

			string format = null;
			IFormatProvider provider = null;
			if ( owner != null )
				owner.GetFormatInfo( ownerContext, out format, out provider );

			IFormattable formattable = value as IFormattable;
			if ( formattable != null )
				return formattable.ToString( format, provider );
			return value.ToString();
		}

		#endregion Value conversion

		#region Accessibility

		/// <summary>The accessible object of the editor shown for the owner's context.</summary>
		public virtual AccessibleObject CreateAccessibilityInstance( AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return new EmbeddableEditorAccessibleObject( parent, this, owner, ownerContext );
		}

		/// <summary>The UI Automation provider of the editor shown for the owner's context; null when the editor has none.</summary>
		public virtual EmbeddableEditorUIAProviderStub CreateUIAutomationProvider( FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return null;
		}

		/// <summary>The accessible object of an editor shown for an owner's context.</summary>
		public partial class EmbeddableEditorAccessibleObject : AccessibleObject
		{
			private AccessibleObject parent;
			private EmbeddableEditorBase editor;
			private EmbeddableEditorOwnerBase owner;
			private object ownerContext;

			/// <summary>Creates the accessible object.</summary>
			public EmbeddableEditorAccessibleObject( AccessibleObject parent, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext )
			{
				this.parent = parent;
				this.editor = editor;
				this.owner = owner;
				this.ownerContext = ownerContext;
			}

			/// <summary>This object, as an AccessibleObject.</summary>
			public AccessibleObject AccessibleObject { get { return this; } }

			/// <summary>The editor.</summary>
			public EmbeddableEditorBase Editor { get { return this.editor; } }

			/// <summary>The owner.</summary>
			public EmbeddableEditorOwnerBase Owner { get { return this.owner; } }

			/// <summary>The owner's context.</summary>
			public object OwnerContext { get { return this.ownerContext; } }

			/// <summary>Whether the editor is editing this owner's context.</summary>
			public bool IsInEditMode
			{
				get
				{
					EmbeddableUIElementBase element = this.editor.ElementBeingEdited;
					return element != null && element.Owner == this.owner && Equals( element.OwnerContext, this.ownerContext );
				}
			}

			/// <summary>Puts the owner's element for this context in edit mode; returns whether it is.</summary>
			public bool EnterEditMode()
			{
				if ( this.IsInEditMode )
					return true;
				EmbeddableUIElementBase element = this.owner != null ? this.owner.GetEditorElement( this.ownerContext ) : null;
				return element != null && this.editor.EnterEditMode( element );
			}

			/// <summary>The parent accessible object.</summary>
			public override AccessibleObject Parent { get { return this.parent; } }

			/// <summary>Where the owner's element is on the screen.</summary>
			public override Rectangle Bounds
			{
				get
				{
					EmbeddableUIElementBase element = this.owner != null ? this.owner.GetEditorElement( this.ownerContext ) : null;
					Control control = this.owner != null ? this.owner.GetControl( this.ownerContext ) : null;
					if ( element == null || control == null || !control.IsHandleCreated )
						return Rectangle.Empty;
					return control.RectangleToScreen( element.Rect );
				}
			}

			/// <summary>The state: unavailable when the owner is disabled, focused while edited.</summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;
					if ( this.owner != null && !this.owner.IsEnabled( this.ownerContext ) )
						states |= AccessibleStates.Unavailable;
					if ( this.IsInEditMode )
						states |= AccessibleStates.Focused;
					return states;
				}
			}
		}

		/// <summary>The UI Automation provider of an editor shown for an owner's context.</summary>
		public abstract partial class EmbeddableEditorUIAProviderStub : FragmentUIAProviderStub
		{
			private FragmentUIAProviderStub parent;
			private FragmentRootUIAProviderStub fragmentRoot;
			private EmbeddableEditorBase editor;
			private EmbeddableEditorOwnerBase editorOwner;
			private object editorOwnerContext;

			/// <summary>Creates the provider.</summary>
			protected EmbeddableEditorUIAProviderStub( FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext )
				: base( editorOwnerContext ?? editor )
			{
				this.parent = parent;
				this.fragmentRoot = fragmentRoot;
				this.editor = editor;
				this.editorOwner = editorOwner;
				this.editorOwnerContext = editorOwnerContext;
			}

			/// <summary>The editor.</summary>
			public EmbeddableEditorBase Editor { get { return this.editor; } }

			/// <summary>The owner.</summary>
			public EmbeddableEditorOwnerBase EditorOwner { get { return this.editorOwner; } }

			/// <summary>The owner's context.</summary>
			public object EditorOwnerContext { get { return this.editorOwnerContext; } }

			/// <summary>The owner's element for the context, when it has one.</summary>
			public EmbeddableUIElementBase UIElement
			{
				get { return this.editorOwner != null ? this.editorOwner.GetEditorElement( this.editorOwnerContext ) : null; }
			}

			/// <summary>Whether the editor is editing this owner's context.</summary>
			public bool IsInEditMode
			{
				get
				{
					EmbeddableUIElementBase element = this.editor.ElementBeingEdited;
					return element != null && element.Owner == this.editorOwner && Equals( element.OwnerContext, this.editorOwnerContext );
				}
			}

			/// <summary>Sets the editor's value from text.</summary>
			protected virtual void SetValue( string value )
			{
				this.editor.Value = value;
			}

			/// <summary>Whether the owner is enabled.</summary>
			protected override bool GetIsEnabled()
			{
				return this.editorOwner == null || this.editorOwner.IsEnabled( this.editorOwnerContext );
			}

			/// <summary>Whether the editor can take the focus.</summary>
			protected override bool GetIsKeyboardFocusable()
			{
				return this.editor.CanFocus;
			}

			/// <summary>The owner's control.</summary>
			protected override Control GetMarshallingControl()
			{
				return this.editorOwner != null ? this.editorOwner.GetControl( this.editorOwnerContext ) : null;
			}

			/// <summary>The parent provider.</summary>
			public override IRawElementProviderFragment GetParent()
			{
				return this.parent != null ? this.parent.Provider : null;
			}

			/// <summary>The root provider.</summary>
			public override IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				return this.fragmentRoot != null ? (IRawElementProviderFragmentRoot)this.fragmentRoot.Provider : null;
			}

			/// <summary>Where the owner's element is on the screen.</summary>
			public override Rectangle GetBoundingRectangle()
			{
				EmbeddableUIElementBase element = this.UIElement;
				Control control = this.GetMarshallingControl();
				if ( element == null || control == null || !control.IsHandleCreated )
					return Rectangle.Empty;
				return control.RectangleToScreen( element.Rect );
			}
		}

		#endregion Accessibility
	}
}
