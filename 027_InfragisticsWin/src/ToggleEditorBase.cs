using System;
using System.Drawing;

using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.Touch;
using Infragistics.Win.UIAutomation;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Abstract base class for all toggle emeddable editors.
	/// </summary>
	/// <remarks>
	/// <p class="body">The ToggleEditorBase implements the portions of <i>EmbeddableEditorBase</i> that are common to all toggle editors.</p>
	/// </remarks>
	/// <seealso cref="CheckEditor"/>
	/// <seealso cref="RadioButtonEditor"/>
	/// <seealso cref="Infragistics.Win.EmbeddableEditorBase"/>
	public abstract class ToggleEditorBase : EmbeddableEditorBase
    {
        #region Member Vars

		private bool				checkStateShouldFireValueChanged = true;

		private AppearanceHolder	checkedAppearanceHolder			= null;
		private AppearanceHolder    indeterminateAppearanceHolder   = null;
		private AppearanceHolder	hotTrackingAppearanceHolder		= null;
  	
		// other vars
		private EditCheckStyle		style						= EditCheckStyle.Check;
		private string				text						= string.Empty;
		private CheckState			checkState					= CheckState.Unchecked;
		private ContentAlignment	checkAlign					= ContentAlignment.MiddleLeft;
		internal bool				threeState					= false;
		internal bool				buttonStateDirty			= false;
        private GlyphType glyphType;

        #endregion // Member Vars

        #region Abstract Interface

		internal abstract bool IsThreeState
		{ 
			get;
		}

		internal abstract string SharedObjectName { get; }

		#endregion // Abstract Interface

		#region Constructor

		/// <summary>
		/// Initializes a new <b>ToggleEditorBase</b>
		/// </summary>
		public ToggleEditorBase( GlyphType glyphType ) : this( glyphType, null )
		{
		}

		/// <summary>
		/// Initializes a new <b>ToggleEditorBase</b>
		/// </summary>
		/// <param name="defaultOwner">The default <see cref="EmbeddableEditorOwnerBase"/> for this editor.</param>
		public ToggleEditorBase( GlyphType glyphType, EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
			this.EditorSharedObjectName	= this.SharedObjectName;
			this.glyphType = glyphType;
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a subobject has been modified.
		/// </summary>
		/// <param name="propChange">Information about the property whose value has been modified.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Each appearance is checked for existence first so a change notification never
			// creates an unused holder. The base handler always runs afterwards.
			if ( this.HasCheckedAppearance &&
				propChange.Source == this.checkedAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( CheckEditorPropertyIds.CheckedAppearance, propChange );
			}                
			else if ( this.HasHotTrackingAppearance &&
				propChange.Source == this.hotTrackingAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( CheckEditorPropertyIds.HotTrackingAppearance, propChange );
			}     
            else if ( this.HasIndeterminateAppearance &&
                propChange.Source == this.indeterminateAppearanceHolder.RootAppearance )
            {
                this.NotifyPropChange( CheckEditorPropertyIds.IndeterminateAppearance, propChange );
            }

			base.OnSubObjectPropChanged( propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region OnAfterEnterEditMode

		/// <summary>
		/// Invoked after an editor has entered EditMode.
		/// </summary>
		/// <seealso cref="OnBeforeEnterEditMode"/>
		/// <seealso cref="OnBeforeExitEditMode"/>
		/// <seealso cref="OnAfterExitEditMode"/>
		protected override void OnAfterEnterEditMode( )
		{
			// SSP 6/20/06 - App Styling
			// We sort of need to cache the check state somewhere until the exit edit mode.
			// 
			this.checkState = ((EmbeddableToggleUIElementBase)this.ElementBeingEdited).GetOwnerCheckState( true );

            base.OnAfterEnterEditMode( );
		}

		#endregion // OnAfterEnterEditMode

		#region CanEditType

		/// <summary>
		/// Determines if a given type is supported by this editor.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method returns a value indicating if the editor can  accept the specified type as a value within the valid range (as returned from the ValueRangeMin and ValueRangeMax properties). If the specified type is illegal for use in this editor then <b>false</b> will be returned.</p>
		/// </remarks>
		/// <param name="type">The type to evaluate</param>
		/// <returns><b>True</b> is the specified type is valid for use in this editor, otherwise <b>False</b>.</returns>
		public override bool CanEditType(Type type)
		{
			// SSP 4/8/05 - NAS 5.2 Extended editor clients
			// If the data filter is not null then allow any type.
			//
			if ( null != this.DataFilter )
				return true;

			// CheckState is listed explicitly alongside bool and string; other types qualify only
			// through a TypeConverter that can produce bool.
			if( typeof(bool) == type || type == typeof(string)|| type == typeof(System.Windows.Forms.CheckState))
				return true;

			// check to see if we can convert the type to bool
			//
			if( null != type)
			{
				TypeConverter tc = TypeDescriptor.GetConverter(type);
				if (tc != null && tc.CanConvertTo(typeof(System.Boolean)))
					return true;
			}

			return false;
		}

		#endregion // CanEditType

		#region OnOwnerKeyUp

		/// <summary>
		/// Called when the onwer key up event occurs.
		/// </summary>
		/// <param name="e">Event parameters<seealso cref="KeyEventArgs"/></param>
		protected override void OnOwnerKeyUp( KeyEventArgs e )
		{
			base.OnOwnerKeyUp( e );   

			// Only a Space key-up on the owner advances the state; Space is also the only input key
			// while editing.
			if ( e.KeyCode == Keys.Space )
				SetNextState();
		}

		#endregion // OnOwnerKeyUp

		#region CanFocus

		/// <summary>
		/// Returns false since toggle editors do not take focus.
		/// </summary>
		public override bool CanFocus
		{
			get { return false; }
		}

		#endregion // CanFocus

		#region CanRenderType

		/// <summary>
		/// Determines if a given type can be rendered by this editor.
		/// </summary>
		/// <param name="type">The type to evaluate</param>
		/// <returns><b>True</b> if the editor can edit the type, otherwise <b>False</b>.</returns>
		public override bool CanRenderType( Type type )
		{
			return this.CanEditType( type );
		}

		#endregion // CanRenderType

		#region Focus

		/// <summary>
		/// Toggle editors do not take focus; always returns false.
		/// </summary>
		/// <returns>False</returns>
		public override bool Focus( )
		{
			return false;
		}

		#endregion // Focus

		#region Focused

		/// <summary>
		/// Returns whether the owner draws the focus for the element being edited.
		/// </summary>
		public override bool Focused
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				if ( element == null )
					return false;

				// Focus is decided by the owner, since the editor itself never takes focus.
				return element.Owner.ShouldDrawFocus( element.OwnerContext );
			}
		}

		#endregion // Focused

		#region GetSize

		/// <summary>
		/// Returns the size needed to display the text, the glyph and the image of the editor.
		/// </summary>
		/// <param name="sizeInfo">Information about the owner and the size constraints</param>
		/// <returns>The size of the editor</returns>
		protected override Size GetSize( ref EditorSizeInfo sizeInfo )
		{
			EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
			object ownerContext = sizeInfo.OwnerContext;

			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.FontName | AppearancePropFlags.ImageHAlign | 
				AppearancePropFlags.Image | AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | 
				AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontSize;

			owner.ResolveAppearance( ownerContext, ref appData, ref requestedProps, EmbeddableEditorArea.Text );

			Font createdFont = null;
			Font font = owner.GetControl( ownerContext ).Font;
			if ( appData.HasFontData )
			{
				createdFont = appData.CreateFont( font );
				if ( createdFont != null )
					font = createdFont;
			}

			Graphics graphics = owner.GetCachedGraphics( ownerContext );
			// Size.Ceiling rounds the measured float size up, so fractional text widths never
			// clip. For example, 40.2 by 13.6 becomes 41 by 14.
			Size size = Size.Ceiling( DrawUtility.MeasureString( graphics, this.Text, font, owner, ownerContext ) );

			// A MaxTextWidth of zero or less means no limit.
			if ( sizeInfo.MaxTextWidth > 0 )
				size.Width = Math.Min( sizeInfo.MaxTextWidth, size.Width );

			// Only a font created from appearance data is disposed; the control's own Font is
			// shared and must not be.
			if ( createdFont != null )
				createdFont.Dispose( );

			owner.ReleaseCachedGraphics( graphics );

			// Make room for the glyph.
			if ( this.Style == EditCheckStyle.Check )
			{
				Control control = owner.GetControl( ownerContext );
				IUltraControlElement controlElement = control as IUltraControlElement;
				ControlUIElementBase controlUIElement = controlElement != null ? controlElement.MainUIElement : null;
				Size glyphSize = UIElementDrawParams.GetGlyphSize( this.glyphType, owner, ownerContext, controlUIElement );

				// One extra pixel on each axis keeps a gap around the glyph. The glyph is measured
				// only for the Check style; other styles take no glyph room here.
				size.Width += glyphSize.Width + 1;
				size.Height = Math.Max( size.Height, glyphSize.Height + 1 );
			}

			// Make room for the image.
			if ( appData.Image != null )
			{
				Image image = appData.GetImage( owner.GetImageList( ownerContext ) );
				if ( image != null )
				{
					// A centered image overlaps the text, so it adds height but no width.
					if ( appData.ImageHAlign != HAlign.Center )
						size.Width += image.Width;

					size.Height = Math.Max( size.Height, image.Height );
				}
			}

			// This adds 4 pixels of padding on each axis, 2 per side. For example, 41 by 14 text
			// plus a 13 by 13 glyph gives 55 by 14 before padding and 59 by 18 after it.
			size.Width += 4;
			size.Height += 4;

			if ( this.AreTouchMetricsEnabled( owner, ownerContext ) )
			{
				// With touch metrics on, the optimal touch size is a minimum, and the result is
				// never smaller than it.
				Size touchSize = TouchUtilities.GetTouchElementSize( owner.GetControl( ownerContext ), TouchElementSizes.Optimal );
				size.Width = Math.Max( size.Width, touchSize.Width );
				size.Height = Math.Max( size.Height, touchSize.Height );
			}

			return size;
		}

		#endregion // GetSize

		#region IsInputKey

		/// <summary>
		/// Returns true if the key is used by the editor while in edit mode.
		/// </summary>
		/// <param name="keyData">The key to evaluate</param>
		/// <returns>True if the editor is in edit mode and the key is the space bar.</returns>
		public override bool IsInputKey( Keys keyData )
		{
			if ( this.IsInEditMode && keyData == Keys.Space )
				return true;

			return false;
		}

		#endregion // IsInputKey

		#region IsValid

		/// <summary>
		/// Returns whether the value of the editor is valid. Only available in edit mode.
		/// </summary>
		public override bool IsValid
		{
			get
			{
				if ( !this.IsInEditMode )
					throw new NotSupportedException( SR.GetString( "LE_System.NotSupportedException_5" ) );

				return true;
			}
		}

		#endregion // IsValid

		#region Value

		/// <summary>
		/// Gets or sets the value of the editor.
		/// </summary>
		public override object Value
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				EmbeddableEditorOwnerBase owner = element != null ? element.Owner : null;
				object ownerContext = element != null ? element.OwnerContext : null;

				// With no element being edited, owner and context are passed as null to the
				// data-filter conversion.
				return this.GetDataFilteredDestinationValue( ConversionDirection.EditorToOwner, owner, ownerContext );
			}
			set
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				EmbeddableEditorOwnerBase owner = element != null ? element.Owner : null;
				object ownerContext = element != null ? element.OwnerContext : null;

				value = this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, owner, ownerContext );
				this.SetEditorValueInternal( value );
			}
		}

		#endregion // Value

		#region SetEditorValueInternal

		/// <summary>
		/// Sets the value of the editor. For internal use only.
		/// </summary>
		/// <param name="newVal">The new value</param>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public override void SetEditorValueInternal( object newVal )
		{
			CheckState newState = this.CheckState;
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			// ElementBeingEdited is dereferenced without a null check, so this method requires an
			// element in edit mode; outside edit mode it throws a NullReferenceException.
			newState = CalculateCheckState( newVal, this, element.Owner, element.OwnerContext );

			if ( this.CheckState != newState )
			{
				// The flag stops the CheckState setter from raising ValueChanged itself; it is
				// raised once below instead. Without clearing it, a single assignment would raise
				// the event twice.
				this.checkStateShouldFireValueChanged = false;
				this.CheckState = newState;
				// The flag is restored before the event is raised so handlers that set CheckState
				// directly get the normal ValueChanged behavior. If the setter throws, the flag
				// stays false and later direct assignments would stop raising ValueChanged.
				this.checkStateShouldFireValueChanged = true;

				// This is raised whenever the converted state differs from the current one, even
				// if a BeforeCheckStateChanged handler cancelled the assignment and CheckState
				// kept its old value.
				this.RaiseValueChangedEvent( );
			}
		}

		#endregion // SetEditorValueInternal

		#region CurrentEditText

		/// <summary>
		/// Returns the text of the current value of the editor.
		/// </summary>
		public override string CurrentEditText
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				// This requires an element being edited; without one, the dereference throws.
				return this.DataValueToText( this.Value, element.Owner, element.OwnerContext );
			}
		}

		#endregion // CurrentEditText

		#endregion // Base Class Overrides

		#region Implementation

		#region GetOwnerCheckState #2

		/// <summary>
		/// Converts the specified value to a design time enum value.
		/// </summary>
		/// <param name="owner">The owner of the editor</param>
		/// <param name="ownerContext">The owner context of the editor</param>
		/// <returns>A design time enum value for the specified value.</returns>
		public CheckState GetOwnerCheckState( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// SSP 4/8/05 - NAS 5.2 Extended editor clients
			//
			object val = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, 
				owner, ownerContext );

			return this.GetOwnerCheckState( val, owner, ownerContext );
		}

		/// <summary>
		/// Converts the specified design time value to a winforms type enum value.
		/// </summary>
		/// <param name="val">The value to convert</param>
		/// <param name="owner">The owner of the editor</param>
		/// <param name="ownerContext">The owner context of the editor</param>
		/// <returns>A winforms enum value for the specified design time value.</returns>
		public CheckState GetOwnerCheckState( object val, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			bool isValid;
			// The helper sets isValid to false only for types it cannot map and for strings that
			// Convert.ToBoolean rejects. Null, DBNull, CheckState and bool are always valid.
			CheckState newState = this.GetOwnerCheckStateHelper( val, owner, ownerContext, out isValid );
			if ( isValid )
				return newState;

			// MRS 9/28/05 - BR06630
			// Based on the datatype associated with the owner, attempt to convert the value to the 
			// specified datatype. Enums are the only types that appear to require this.
			// 
			// SSP 4/8/05 - NAS 5.2 Extended editor clients
			// Use the newly added owner.GetDataType.
			// 
			if ( null != owner )
			{
				// Cache the dataType in a local variable to improve performance.
				Type dataType = owner.GetDataType(ownerContext);

				if (null != dataType)
				{
					if (dataType.IsEnum)
					{
						try
						{
							// Only enum-typed owners get this second try. The raw value, for
							// example an integer, is turned into the owner's enum and run through
							// the helper again; conversion failures are swallowed so the
							// type-converter path below still runs.
							object cnvVal = Enum.ToObject(dataType, val);
							newState = this.GetOwnerCheckStateHelper(cnvVal, owner, ownerContext, out isValid);

							if ( isValid )
								return newState;
						}
							// JJD 2/8/06 - BR08322
							// Catch the Exceptions that may be thrown by Enum.ToObject and continue
							// to the logic below
							// 
						catch (Exception)
						{}
					}
				}
			}

			// val is dereferenced here, but null never reaches this point because the helper
			// already returned a valid Indeterminate for it.
			TypeConverter converter = TypeDescriptor.GetConverter(val.GetType());

			if (converter != null && converter.CanConvertTo(typeof(bool)))
			{
				try
				{
					bool boolVal = (bool)converter.ConvertTo(val, typeof(System.Boolean));
					return boolVal ? CheckState.Checked : CheckState.Unchecked;
				}
				catch
				{
					// A converter that claims bool support but throws is treated as an unknown
					// value, which maps to Indeterminate.
					return CheckState.Indeterminate;
				}		
			}
			else
				// If the value is not one of those listed, then return the indeterminate state.
				return CheckState.Indeterminate;
		}

		#endregion // GetOwnerCheckState #2

		#region GetOwnerCheckStateHelper

		private CheckState GetOwnerCheckStateHelper( object val, EmbeddableEditorOwnerBase owner, object ownerContext, out bool isValid  )
		{
			isValid = true;

			if (val is CheckState)
				return (CheckState)val;

			// check to see if the value is null...
			if (val == null || val == System.DBNull.Value )
			{
				return CheckState.Indeterminate;
			}

			// MRS 3/2/2005 - BR02596
			if ( val is bool )
			{
				if (!(bool)val)
					return CheckState.Unchecked;
				else
					return CheckState.Checked;
			}

			if ( val is string )
			{
				IFormatProvider ifp;
				try
				{
					ifp = null;
					string formatMask = null;
					// owner is dereferenced without a null check, but any exception in this block,
					// including a NullReferenceException, is caught below and reported as invalid.
					owner.GetFormatInfo( ownerContext, out formatMask, out ifp );

					string str = val as string;
					bool boolVal = Convert.ToBoolean( str, ifp );	

					return boolVal ? CheckState.Checked : CheckState.Unchecked;
				}
				catch
				{
					isValid = false;
					return CheckState.Indeterminate;
				}
			}
			else
			{
				
				isValid = false;
				return CheckState.Indeterminate;
			}
		}

		#endregion // GetOwnerCheckStateHelper

		#endregion // Implementation

		#region Events

		#region BeforeCheckStateChanged

		/// <summary>
		/// Event triggered before the val.
		/// </summary>
		public delegate void BeforeCheckStateChangedHandler( object sender, CancelEventArgs e );

		/// <summary>
		/// Occurs before the check state of the editor changes.
		/// </summary>
		public event BeforeCheckStateChangedHandler BeforeCheckStateChanged;

		/// <summary>
		/// Occurs after the check state of the editor has changed.
		/// </summary>
		public event AfterCheckStateChangedHandler AfterCheckStateChanged;

		/// <summary>
		/// Occurs when a new check state is being validated.
		/// </summary>
		public event ValidateCheckStateHandler ValidateCheckState;

		/// <summary>
		/// Invoked before the check state of the control changes.
		/// </summary>
		/// <param name="args">CancelEventArgs object that can be used to cancel the event.</param>
		protected void OnBeforeCheckStateChanged( CancelEventArgs args )
		{
			if ( null != this.BeforeCheckStateChanged )
			{
				// invoke the event hanlders
				this.BeforeCheckStateChanged( this, args );

				// if the event wants to cancel it, we need to tag the 
				// control as no longer in the middle of a painting 
				// operation. this will make sure all of the child items are
				// recalculted. Otherwise we'll still have the latest values
				// calculated and painted which we don't want to do.
				if ( args.Cancel )
				{
					EmbeddableUIElementBase element = this.ElementBeingEdited;
					if ( element != null )
						element.DirtyChildElements( !element.IsDrawing );
				}				
			}
		}

		/// <summary>
		/// Invoked when a checkstate is being validated
		/// </summary>
		public delegate void ValidateCheckStateHandler( object sender, ValidateCheckStateEventArgs e );

		/// <summary>
		/// Invoked when a checkstate is being validated
		/// </summary>
		protected void OnValidateCheckState( ValidateCheckStateEventArgs args )
		{
			if ( ValidateCheckState != null )
			{
				if ( null != this.ValidateCheckState )
					this.ValidateCheckState( this, args );
			}
		}

		/// <summary>
		/// Fires the AfterCheckStateChanged event
		/// </summary>
		public delegate void AfterCheckStateChangedHandler( object sender, EventArgs e );

		/// <summary>
		/// Raised right after the checkstate has been changed.
		/// </summary>
		protected void OnAfterCheckStateChanged()
		{
			// invoke the event handlers
			if ( null != this.AfterCheckStateChanged )
				this.AfterCheckStateChanged( this, System.EventArgs.Empty );
		}
		#endregion // AfterCheckStateChanged 

		#endregion // Events

		#region Properties

		#region ToggleUIAutomationProviderStub

        /// <summary>
        /// Stub for a toggle editor's automation peer. This is the shared implementation between 
        /// <see cref="Infragistics.Win.CheckEditor"/> and <see cref="Infragistics.Win.RadioButtonEditor"/>.
        /// </summary>
        protected abstract class ToggleEditorBaseUIAutomationProviderStub
            : EmbeddableEditorBase.EmbeddableEditorUIAProviderStub,
              System.Windows.Automation.Provider.IToggleProvider,
              System.Windows.Automation.Provider.IInvokeProvider
        {
            #region Constructor

            internal ToggleEditorBaseUIAutomationProviderStub(
                Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub parent,
                Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub fragmentRoot,
                ToggleEditorBase editor,
                EmbeddableEditorOwnerBase editorOwner,
                object editorOwnerContext)
                : base(parent, fragmentRoot, editor, editorOwner, editorOwnerContext)
            {
            }
            #endregion //Constructor

            #region Protected Properties
            /// <summary>
            /// Gets the <see cref="ToggleEditorBase"/>.
            /// </summary>
            public ToggleEditorBase ToggleEditorBase
            {
                get { return (ToggleEditorBase)this.Editor; }
            } 
	        #endregion Protected Properties	
        
            #region Private Properties
            private System.Windows.Forms.CheckState CurrentCheckState
            {
                get
                {
                    ToggleEditorBase editor = this.Editor as ToggleEditorBase;
                    // In edit mode the editor's working state is current. Otherwise the state is
                    // computed from the owner's value through the data filter.
                    if (this.IsInEditMode)
                        return editor.CheckState;

                    object editorValue = editor.GetDataFilteredDestinationValue(
                        ConversionDirection.OwnerToEditor, this.EditorOwner, this.EditorOwnerContext);

                    return ToggleEditorBase.CalculateCheckState(
                        editorValue,
                        editor,
                        this.EditorOwner,
                        this.EditorOwnerContext);
                }
            }
            #endregion //Private Properties 
        
            #region Base class overrides

            #region GetDefaultName

            /// <summary>
            /// Returns the name of this element.
            /// </summary>
            /// <returns></returns>
            override protected internal string GetDefaultName()
            {
                // Returns the text label, which coincides with the behavior of
                // Win32's check box button (note that edit controls will return
                // their current value).
                //
                return this.ToggleEditorBase.Text;
            }

            #endregion //GetDefaultName	

            #endregion //Base class overrides

            #region IToggleProvider Members
            void System.Windows.Automation.Provider.IToggleProvider.Toggle()
            {
                // Toggling through automation enters edit mode on demand and throws if the owner
                // refuses.
                if (false == this.IsInEditMode)
                    this.ToggleEditorBase.EnterEditMode(this.UIElement);

                if (false == this.IsInEditMode)
                    throw new System.NotSupportedException("Cannot toggle while not in edit mode.");

                // Three-state order is Checked to Unchecked to Indeterminate and back to Checked.
                // In two-state mode an Indeterminate value matches no case and is left unchanged.
                if (this.ToggleEditorBase.IsThreeState)
                {
                    switch (this.CurrentCheckState)
                    {
                        // Checked -> Unchecked
                        case System.Windows.Forms.CheckState.Checked:
                            this.ToggleEditorBase.CheckState = System.Windows.Forms.CheckState.Unchecked;
                            break;

                        // Unchecked -> Indeterminate
                        case System.Windows.Forms.CheckState.Unchecked:
                            this.ToggleEditorBase.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                            break;

                        // Indeterminate -> Checked
                        case System.Windows.Forms.CheckState.Indeterminate:
                            this.ToggleEditorBase.CheckState = System.Windows.Forms.CheckState.Checked;
                            break;
                    }
                    return;
                }

                switch (this.CurrentCheckState)
                {
                    // Unchecked -> Checked
                    case System.Windows.Forms.CheckState.Unchecked:
                        this.ToggleEditorBase.CheckState = System.Windows.Forms.CheckState.Checked;
                        break;

                    // Checked -> Unchecked
                    case System.Windows.Forms.CheckState.Checked:
                        this.ToggleEditorBase.CheckState = System.Windows.Forms.CheckState.Unchecked;
                        break;
                }
            }

            System.Windows.Automation.ToggleState System.Windows.Automation.Provider.IToggleProvider.ToggleState
            {
                get
                {
                    switch (this.CurrentCheckState)
                    {
                        case System.Windows.Forms.CheckState.Unchecked:
                            return System.Windows.Automation.ToggleState.Off;

                        case System.Windows.Forms.CheckState.Checked:
                            return System.Windows.Automation.ToggleState.On;

                        // Any value other than Checked or Unchecked is reported as Indeterminate.
                        default:
                            return System.Windows.Automation.ToggleState.Indeterminate;
                    }
                }
            }
            #endregion //IToggleProvider Members

            #region IInvokeProvider Members
            void System.Windows.Automation.Provider.IInvokeProvider.Invoke()
            {
                // Invoke is refused on disabled elements; Toggle itself does not check this.
                if (false == this.GetIsEnabled())
                    throw new System.Windows.Automation.ElementNotEnabledException();

                ((System.Windows.Automation.Provider.IToggleProvider)this).Toggle();
            }
            #endregion //IInvokeProvider Members
        }
        #endregion //ToggleUIAutomationProviderStub
        #region ToggleEditorParentEmbeddableAccessibleObject

        /// <summary>
        /// Base class of legacy accessible objects for the toggle type editors.
        /// </summary>
        protected abstract class ToggleEditorAccessibleObjectBase : EmbeddableEditorBase.EmbeddableEditorAccessibleObject
        {
            #region Constructor
            /// <summary>
            /// Constructor
            /// </summary>
            public ToggleEditorAccessibleObjectBase( AccessibleObject parent, ToggleEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext )
                : base( parent, editor, owner, ownerContext )
            {
            }
            #endregion // Constructor

            #region Base Class Overrides

            #region State

            /// <summary>
            /// Returns the accessible state of this object.
            /// </summary>
            override public System.Windows.Forms.AccessibleStates State
            {
                get
                {
                    System.Windows.Forms.AccessibleStates states = base.State;

                    System.Windows.Forms.CheckState cs = this.CurrentCheckState;
                    if ( System.Windows.Forms.CheckState.Checked == cs )
                        states |= System.Windows.Forms.AccessibleStates.Checked;
                    else if ( System.Windows.Forms.CheckState.Indeterminate == cs )
                        states |= System.Windows.Forms.AccessibleStates.Indeterminate;

                    return states;
                }
            }

            #endregion // State 

            #region Name

            /// <summary>
            /// Returns the accessible name of this object.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;

                    // Only when no name is set explicitly does the editor's text serve as the
                    // name, with mnemonic markers stripped.
                    if ( null == name )
                    {
                        ToggleEditorBase editor = this.Editor as ToggleEditorBase;
                        if ( null != editor )
                            // Since this is caused by a bug in MS's code where it assumes accessible objects
                            // cannot strip out mnemonics, we have to do it ourselves here.
                            // 
                            name = Utilities.StripMnemonics( editor.Text );
                    }

                    return name;
                }
                set
                {
                    base.Name = value;
                }
            }

            #endregion // Name

            #region DefaultAction

            /// <summary>
            /// Returns a string describing the default action that can be performed on the object.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    ToggleEditorBase editor = this.Editor as ToggleEditorBase;

                    System.Windows.Forms.CheckState cs = this.CurrentCheckState;
                    // The action text describes the state that DoDefaultAction would move to, not
                    // the current state.
                    switch ( ToggleEditorBase.CalculateNextState( cs, editor.IsThreeState ) )
                    {
                        case CheckState.Checked	:
                            return SR.GetString( "AccessibleActionCheck" );

                        case CheckState.Unchecked:
                            return SR.GetString( "AccessibleActionUncheck" );

                        default:
                            return SR.GetString( "AccessibleActionSetIndeterminate" );
                    }
                }
            }

            #endregion // DefaultAction

            #region DoDefaultAction

            /// <summary>
            /// Performs the default action associated with this accessible object.
            /// </summary>
            public override void DoDefaultAction()
            {
                // When edit mode cannot be entered, the default action does nothing.
                if ( !this.EnterEditMode( ) )
                    return;

                ToggleEditorBase editor = this.Editor as ToggleEditorBase;
                editor.SetNextState( );
            }

            #endregion // DoDefaultAction

            #endregion // Base Class Overrides

            #region CurrentCheckState

            private System.Windows.Forms.CheckState CurrentCheckState
            {
                get
                {
                    ToggleEditorBase editor = this.Editor as ToggleEditorBase;
                    if ( this.IsInEditMode )
                        return editor.CheckState;

                    object editorValue = editor.GetDataFilteredDestinationValue(
                        ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext );

                    return ToggleEditorBase.CalculateCheckState(
                        editorValue, editor, this.Owner, this.OwnerContext );
                }
            }

            #endregion // CurrentCheckState
        }
        #endregion //ToggleEditorParentEmbeddableAccessibleObject

        #region AppearanceObject Appearance

        /// <summary>
        /// Delegate for CheckedAppearance
        /// </summary>
		public AppearanceBase CheckedAppearance
		{
			get
			{
				// Holders are created lazily and subscribed to change notification. The getter
				// therefore always returns an appearance, but Has...Appearance stays false until
				// one is actually assigned.
				if ( this.checkedAppearanceHolder == null )
				{
					this.checkedAppearanceHolder = new AppearanceHolder( );
					this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				}
				return this.checkedAppearanceHolder.Appearance;
			}
			set
	{
				// Assigning the same appearance that is already held does nothing and raises no
				// notification.
				if ( this.checkedAppearanceHolder == null ||
					!this.checkedAppearanceHolder.HasAppearance ||
					value != this.checkedAppearanceHolder.Appearance )
				{
					if ( this.checkedAppearanceHolder == null )
					{
						this.checkedAppearanceHolder = new AppearanceHolder( );
						this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.checkedAppearanceHolder.Appearance = value;

					this.NotifyPropChange( CheckEditorPropertyIds.CheckedAppearance );
				}
			}
        }

        /// <summary>
        /// Delegate for HotTrackingAppearance Appearance
        /// </summary>
		public AppearanceBase HotTrackingAppearance
		{
			get
			{
				if ( this.hotTrackingAppearanceHolder == null )
				{
					this.hotTrackingAppearanceHolder = new AppearanceHolder( );
					this.hotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.hotTrackingAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.hotTrackingAppearanceHolder == null ||
					!this.hotTrackingAppearanceHolder.HasAppearance ||
					value != this.hotTrackingAppearanceHolder.Appearance )
				{
					if ( this.hotTrackingAppearanceHolder == null )
					{
						this.hotTrackingAppearanceHolder = new AppearanceHolder( );
						this.hotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.hotTrackingAppearanceHolder.Appearance = value;

					this.NotifyPropChange( CheckEditorPropertyIds.HotTrackingAppearance );
				}
			}
        }

        /// <summary>
        /// Returns or sets the IndeterminateAppearance property.  This is only applicable
        /// if the checkstate is indeterminate..
        /// </summary>
        public AppearanceBase IndeterminateAppearance
        {
            get
            {
                if ( this.indeterminateAppearanceHolder == null )
                {
                    this.indeterminateAppearanceHolder = new AppearanceHolder( );
                    this.indeterminateAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                }
                return this.indeterminateAppearanceHolder.Appearance;
            }
            set
            {
                if ( this.indeterminateAppearanceHolder == null ||
                    !this.indeterminateAppearanceHolder.HasAppearance ||
                    value != this.indeterminateAppearanceHolder.Appearance )
                {
                    if ( this.indeterminateAppearanceHolder == null )
                    {
                        this.indeterminateAppearanceHolder = new AppearanceHolder( );
                        this.indeterminateAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.indeterminateAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( CheckEditorPropertyIds.IndeterminateAppearance );
                }
            }
        }
	    #endregion

		#region AppearanceHolder Members

        /// <summary>
        /// Returns true if the element has a hot tracking appearance
        /// </summary>
		public bool HasHotTrackingAppearance
		{
			get 
			{
				return this.hotTrackingAppearanceHolder != null && this.hotTrackingAppearanceHolder.HasAppearance;
			}
        }

        /// <summary>
        /// Returns true if the element has a checked appearance
        /// </summary>
		public bool HasCheckedAppearance
		{
			get 
			{
				return this.checkedAppearanceHolder != null && this.checkedAppearanceHolder.HasAppearance;
			}
		}

        /// <summary>
        /// Returns true if the editor has an indeterminate appearance.
        /// </summary>
        public bool HasIndeterminateAppearance
        {
            get
            {
                return this.indeterminateAppearanceHolder != null && this.indeterminateAppearanceHolder.HasAppearance;
            }
        }

		#endregion AppearanceHolder Members

		#region Other Properties

		/// <summary>
		/// The text that appears next to check boxes or radio buttons.
		/// </summary>
		public string Text
		{
			get{ return this.text; }
			set{ this.text = value; }
		}

        /// <summary>
        /// returns or sets a value indicating how the check box
        /// or radio button will appear.        
        /// </summary>
		public EditCheckStyle Style
		{
			get { return this.style; }
			set { this.style = value; }
		}

		/// <summary>
		/// Sets the side on which the check box appears.
		/// </summary>
		public ContentAlignment CheckAlign
		{
			get { return this.checkAlign; }
			set { this.checkAlign = value;}
		}

		/// <summary>
		/// Specifies whether the control supports editing of key events.
		/// </summary>
		protected override bool WantsOwnerKeyEvents
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the current state of the button.
		/// </summary>
		public CheckState CheckState
		{
			get{return this.checkState;}
			set
			{
				if (value!=this.checkState)
				{
					// buttonStateDirty stays true only while the events below run, and the finally
					// block clears it even when a handler cancels or throws.
					this.buttonStateDirty = true; 
					try
					{
						// allowing the value to be set in the event to forward or to cancel the change
						CancelEventArgs ceArgs = new CancelEventArgs( false );
						// fire the BeforeCheckStateChanged event
						this.OnBeforeCheckStateChanged( ceArgs );
						// if the event sets cancel to true, then return witout settings the chekstate property
						if( ceArgs.Cancel )
						{
							// A cancelled change leaves checkState untouched and raises neither
							// validation nor after-change events. The finally block still runs and
							// clears buttonStateDirty.
							return;
						}
						CheckState oldCheckState = this.checkState;
						ValidateCheckStateEventArgs validateEventArgs = new ValidateCheckStateEventArgs( value );

						this.OnValidateCheckState( validateEventArgs );
						// Validation handlers may substitute a different state, so the stored
						// value is the one returned by ValidateCheckState, not the value that was
						// assigned. The comparison below uses that substituted state, so a handler
						// that maps the new value back to the old one raises no ValueChanged.
						this.checkState = validateEventArgs.NewCheckState;
							 
						//		BF 12.4.07	BR28458
						//		Don't raise the value changed event if we're in the
						//		middle of setting the checkstate in response to a change.
						//		(an exitEditMode call will occur after the changes are
						//		validated, which, if the value has changed, will
						//		raise the ValueChanged event)
						if( this.checkStateShouldFireValueChanged &&
							this.checkState != oldCheckState )
						{
							this.RaiseValueChangedEvent();
						}	

						EmbeddableUIElementBase element = this.ElementBeingEdited;
						// Child elements are dirtied so the glyph and the state-based appearance
						// repaint. The argument is the inverse of IsDrawing, so the flag passed is
						// false while a paint is in progress.
						if ( element != null )
							element.DirtyChildElements( !element.IsDrawing );

						// and then reconfigure the buttons to turn off based on the new check state
						this.OnAfterCheckStateChanged( );
					}
					finally
					{
						this.buttonStateDirty = false; 
					}
				}
			}
		}

        #endregion // Other Properties

		#endregion // Properties

        #region Methods

        // SSP 9/8/03
		// This is like ResolveAppearance but since ResolveAppearance is marked protected, for those classes
		// that contain their own little bionic copy of check editor's innards, it's inaccessible and not being
		// exposed publicly. At least with this public method they are able to resolve appearance.
		//
		/// <summary>
		/// Resolves the appearance. Unlike the protected <see cref="ToggleEditorBase.ResolveAppearance"/> this method
		/// is public.
		/// </summary>
		/// <param name="appearance">The appearance</param>
		/// <param name="requestedProps">Requested properties</param>
		/// <param name="hotTracking">Whether to resolve appearance with hot tracking.</param>
		public void ResolveAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			bool hotTracking )
		{
			this.ResolveAppearance( ref appearance, ref requestedProps, hotTracking, this.CheckState );
		}

        /// <summary>
        /// Resolves the appearance. 
        /// </summary>
        /// <param name="appearance">The appearance</param>
        /// <param name="requestedProps">Requested properties</param>
        /// <param name="hotTracking">Whether to resolve appearance with hot tracking.</param>
        public void ResolveAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			bool hotTracking,
			CheckState checkState )
        {
			// Hot tracking merges first, so its properties take precedence over the checked and
			// indeterminate appearances, which can fill only properties still unset.
			if ( hotTracking && this.HasHotTrackingAppearance )
				this.HotTrackingAppearance.MergeData( ref appearance, ref requestedProps );

			// Check if a checkedAppearance was specified by the user...
			if( checkState == CheckState.Checked )
			{
				if ( this.HasCheckedAppearance )
					this.CheckedAppearance.MergeData( ref appearance, ref requestedProps );
			}
            else if( checkState == CheckState.Indeterminate && this.HasIndeterminateAppearance )
            {
                this.IndeterminateAppearance.MergeData( ref appearance, ref requestedProps );
            }
        }

		internal void SetNextState()
		{
			#region MRS NAS 8.1 - Editor Support for Embeddable Editors in Grid Edit Mode
			// isCancel true means "advance to the next state". It becomes false for a read-only
			// owner, or when AllowAllUp is false and the value is already Checked. In those cases
			// the current state is written back, which leaves a checked option button checked
			// instead of clearing it.
			bool isCancel = true;

			EmbeddableUIElementBase element = this.ElementBeingEdited;
			if (element != null)
			{
				EmbeddableEditorOwnerBase owner = element.Owner;
				if (owner != null)
				{
					object context = element.OwnerContext;

					if (element.Owner.IsReadOnly(context))
					{
						isCancel = false;	// exit function.
					}
					else
					{
						bool allowAllUp = true;

						// GetExtendedInfo is passed the key string in ret and replaces it with the
						// answer only when it returns true. The cast assumes the owner answers
						// with a bool.
						object ret = "AllowAllUp";
						if (owner.GetExtendedInfo(context, ref ret))
							allowAllUp = (bool)ret;

						if (!allowAllUp)
						{
							CheckState cs = this.GetOwnerCheckState(owner, context);
							if (cs == CheckState.Checked)
							{
								isCancel = false;
							}
						}
					}

				}
			}

			CheckState currentState;

			// When this editor owns the element, the state comes from the element's owner value,
			// not from the cached field. That way the next state follows what is bound even when
			// the field has not been updated.
			if( element != null && this == element.Editor )
				// SSP 6/20/06 - App Styling
				// Use the GetOwnerCheckState instead.
				//
				currentState = ((EmbeddableToggleUIElementBase)element).GetOwnerCheckState();
			else
				currentState = this.CheckState;

			// JJD 8/27/01 - UWG54
			// Check to see if the element has an editor. If so then check
			// to see if swap check state is true so we should pass in
			// then element's CheckState instead of our own. This way
			// when in edit mode we will get the next sequential
			// state if we call toggle below. Otherwise since our own state wont
			// get modified in edit mode we wont change.
			if(isCancel)
				currentState = CalculateNextState( currentState, this.IsThreeState );
			else
				currentState = this.CheckState;

			if ( element != null )
			{
				// The state is applied only when there is an element being edited; without one
				// SetNextState does nothing. The element is fetched again afterwards because
				// setting the value raises events whose handlers may end edit mode.
				this.SetNextState( currentState );

				element = this.ElementBeingEdited;
				if ( element != null )
					element.DirtyChildElements( !element.IsDrawing );
			}
			#endregion //MRS NAS 8.1 - Editor Support for Embeddable Editors in Grid Edit Mode
		}

		internal void SetNextState(CheckState newState)
        {
			// SSP 2/21/06 - Made two way editing a feature of data filter.
			// 
			// --------------------------------------------------------------
			this.SetEditorValueInternal( newState );
			// --------------------------------------------------------------
	    }

		internal static CheckState CalculateNextState( CheckState currentState, bool isThreeState )
	    {
			return Utilities.GetNextCheckState( currentState, isThreeState );
		}

		internal static CheckState CalculateCheckState( object value, ToggleEditorBase editor, 
			EmbeddableEditorOwnerBase owner, object ownerContext)
	    {
			// SSP 6/29/05 BR03687
			// Check for null or DBNull.
			// 
			if ( value == null || value is DBNull )
				return CheckState.Indeterminate;

            // SSP 6/21/06
            // Added support for design time checkstate enum values.
            // 
            if ( value is CheckState )
                return (CheckState)value;

		    if ( value is bool )
			    return (bool)value ? CheckState.Checked : CheckState.Unchecked;

			object convVal = editor.ValueToDataValue( value, typeof( CheckState ), owner, ownerContext ); 
			if ( null != convVal )
				return (CheckState)convVal;

		    convVal = editor.ValueToDataValue( value, typeof( bool ), owner, ownerContext );
            if ( convVal is bool )
                return (bool)convVal ? CheckState.Checked : CheckState.Unchecked;

            return CheckState.Unchecked;
        }

        /// <summary>
        /// Called when the element is disposed
        /// </summary>
        protected override void OnDispose()
        {
			// The holders are dropped without unsubscribing from their change events.
			if ( this.checkedAppearanceHolder != null )
			{
				this.checkedAppearanceHolder = null;
			}
			if ( this.indeterminateAppearanceHolder != null )
            {
                this.indeterminateAppearanceHolder = null;
            }
			if ( this.hotTrackingAppearanceHolder != null )
			{
				this.hotTrackingAppearanceHolder = null;
            }

            base.OnDispose( );
        }

		#region ShouldSerialize Methods
		/// <summary>
        /// Checks if any of the appearances needs to be serialized
        /// </summary>
        /// <returns></returns>
		public bool ShouldSerializeHotTrackingAppearance( )
		{
			return this.HasHotTrackingAppearance && this.hotTrackingAppearanceHolder.ShouldSerialize( );
		}
        /// <summary>
        /// Checks if any of the appearances needs to be serialized
        /// </summary>
        /// <returns></returns>
		public bool ShouldSerializeCheckedAppearance( )
		{
			return this.HasCheckedAppearance && checkedAppearanceHolder.ShouldSerialize( );
		}
        /// <summary>
        /// Checks if any of the appearances needs to be serialized
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeIndeterminateAppearance()
        {
            return this.HasIndeterminateAppearance && indeterminateAppearanceHolder.ShouldSerialize( );
        }
		#endregion
        /// <summary>
        /// Reset the CheckedAppearance
        /// </summary>

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetCheckedAppearance( )
		{
			if( this.HasCheckedAppearance )
			{
				this.checkedAppearanceHolder.Reset( );

				// Every reset reports the general Appearance id, not the specific appearance's id.
				this.NotifyPropChange( CheckEditorPropertyIds.Appearance );
                
                if ( this.ElementBeingEdited != null )
					this.ElementBeingEdited.Invalidate();
			}
		}

		/// <summary>
		/// Resets the HotTrackingAppearance
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackingAppearance( )
		{
			if( this.HasHotTrackingAppearance )
			{
				this.hotTrackingAppearanceHolder.Reset( );

				this.NotifyPropChange( CheckEditorPropertyIds.Appearance );

                if ( this.ElementBeingEdited != null )
					this.ElementBeingEdited.Invalidate();
			}
        }

        /// <summary>
        /// Resets the IndeterminateAppearance
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetIndeterminateAppearance()
        {
            if( this.HasIndeterminateAppearance )
            {
                indeterminateAppearanceHolder.Reset( );

                this.NotifyPropChange( CheckEditorPropertyIds.Appearance );

                if ( this.ElementBeingEdited != null )
					this.ElementBeingEdited.Invalidate();
            }
		}

		#region OnBeforeExitEditMode

		/// <summary>
		/// Invoked before an editor exits EditMode.
		/// </summary>
		/// <param name="cancel">Returns a value indicating whether to cancel exiting edit mode.</param>
		/// <param name="forceExit">Specifies that <i>InvalidValueException</i> or <i>InvalidAssignmentException</i> is to be ignored raised during an implicit exit edit mode operation due to a property change that may be invalid.</param>
		/// <param name="applyChanges">Determines if any changes that were made while the element was in edit mode should be applied to the owner.</param>
		/// <seealso cref="OnBeforeEnterEditMode"/>
		/// <seealso cref="OnAfterEnterEditMode"/>
		/// <seealso cref="OnAfterExitEditMode"/>
		protected override void OnBeforeExitEditMode(ref bool cancel,
			bool forceExit,
			bool applyChanges)
		{
			// always call the base implementation so that the IsInEditMode reflects 
			// the correct state.
			base.OnBeforeExitEditMode( ref cancel, forceExit, applyChanges ); 
		}

		#endregion // OnBeforeExitEditMode

		#region InitializeFrom

		/// <summary>
		/// Copies the settings from <paramref name="source"/> to this instance.
		/// </summary>
		/// <param name="source">The source editor</param>
		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			base.InitializeFrom( source );

			// Settings are copied only from a toggle editor source; any other source keeps only what
			// the base class copies.
			ToggleEditorBase source2 = source as ToggleEditorBase;
			if ( null == source2 )
				return;

			this.text = source2.text;
			this.style = source2.style;
			this.checkAlign = source2.checkAlign;
			this.threeState = source2.threeState;
			
			if ( source2.HasCheckedAppearance )
			{
				// Copy source's appearance into our's.
				AppearanceBase notUsed = this.CheckedAppearance;
				this.checkedAppearanceHolder.InitializeFrom( source2.checkedAppearanceHolder );
			}
			else
				this.ResetCheckedAppearance( );
			
			if ( source2.HasHotTrackingAppearance )
			{
				// Copy source's appearance into our's.
				AppearanceBase notUsed = this.HotTrackingAppearance;
				this.hotTrackingAppearanceHolder.InitializeFrom( source2.hotTrackingAppearanceHolder );
			}
			else
				this.ResetHotTrackingAppearance( );

			if ( source2.HasIndeterminateAppearance )
			{
				// Copy source's appearance into our's.
				AppearanceBase notUsed = this.IndeterminateAppearance;
				this.indeterminateAppearanceHolder.InitializeFrom( source2.indeterminateAppearanceHolder );
			}
			else
				this.ResetIndeterminateAppearance( );
		}

		#endregion // InitializeFrom

		#region GetEditorValue

		/// <summary>
		/// Returns the value of the editor. For internal use only.
		/// </summary>
		/// <returns></returns>
		protected override object GetEditorValue( )
		{
			// The editor value is always the CheckState enum; conversion to the owner's type
			// happens in GetAutoConvertedDestinationValue.
			return this.checkState;
		}

		#endregion // GetEditorValue

		#region GetAutoConvertedDestinationValue

		/// <summary>
		/// Auto converts the value to the destination type if the value validator doesn't 
		/// produce any. This method is useful where we want to convert certain values
		/// to certain other values.
		/// </summary>
		/// <param name="direction">The direction of the conversion since the destination type is not always the editor's value type.</param>
		/// <param name="sourceVal">The source value. Source value must be convertible to the editor value.</param>
		/// <param name="destinationType">The destination type</param>
		/// <param name="isValidConversion">Specifies whether the conversion is valid</param>
		/// <param name="owner">The editor owner</param>
		/// <param name="ownerContext">The owner context</param>
		/// <returns>The converted value</returns>
		protected override object GetAutoConvertedDestinationValue( 
			ConversionDirection direction,
			object sourceVal, 
			System.Type destinationType, 
			out bool isValidConversion,
			EmbeddableEditorOwnerBase owner, 
			object ownerContext )
		{
			// Handle converseions between EditorToOwner of the source value. Source value
			// will be the editor value itself
			//
			if ( ConversionDirection.EditorToOwner == direction )
			{
				isValidConversion = true;

				if ( sourceVal is CheckState )
				{
					CheckState checkState = (CheckState)sourceVal;

					// When the owner's data type is CheckState itself, the enum value is handed
					// back unchanged, and Indeterminate is kept instead of being turned into
					// DBNull.
					if ( null != owner && typeof( CheckState ) == owner.GetDataType( ownerContext ) )
						return checkState;
					if ( CheckState.Indeterminate == checkState )
						return this.ValueToDataValue( System.DBNull.Value, destinationType, owner, ownerContext );
					else if ( CheckState.Checked == checkState )
						return this.ValueToDataValue( true, owner, ownerContext );
					else
						return this.ValueToDataValue( false, owner, ownerContext );
				}
				else if ( null == sourceVal || sourceVal == System.DBNull.Value || sourceVal is bool )
				{
					if ( typeof( CheckState ) == destinationType )
					{
						if ( null == sourceVal || sourceVal == System.DBNull.Value )
							return CheckState.Indeterminate;
						else
							return (bool)sourceVal ? CheckState.Checked : CheckState.Unchecked;
					}
				}

				// owner is dereferenced here without the null check used above; reaching this line
				// with a null owner throws.
				object convVal = this.ValueToDataValue( sourceVal, owner.GetDataType( ownerContext ), owner, ownerContext );
				if ( null != convVal )
					return convVal;

				return base.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
			}

			return base.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
		}

		#endregion // GetAutoConvertedDestinationValue

        #endregion // Methods

        #region Properties

        /// <summary>
        /// Gets the type of glyph used
        /// </summary>
        public GlyphType GlyphType { get { return glyphType; } }

		#endregion // Properties
    }

}
