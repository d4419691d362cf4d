namespace Infragistics.Win.UltraWinGrid
{
	#region Using directives

	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Design;
	using Infragistics.Shared;  
	using Infragistics.Shared.Serialization;  
	using Infragistics.Win;

	#endregion // Using directives

	/// <summary>
	/// Displays a combo list from which to select an item and an optional text box for editing.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <see cref="UltraGrid"/> is a dataset- and grid-oriented. Its full capabilities include the ability to directly connect UltraGrid to a database to display its contents, add, update, sort and delete records, create multiple bands with parent-child relationships, easily group the information by one or more columns, and display group aggregate data.
	/// </para>
	/// <para class="body">
	/// Similarly, through the use of a ValueList and a UltraCombo, UltraGrid supports drop-down list and drop-down columns at the cell and column levels. These elements display data in a list or grid editor for data entry. 
	/// </para>
	/// <para class="body">
	/// UltraCombo is the control that provides all of the functionality associated with drop-down lists. It works in two modes: as a drop-down at the cell level, or as a stand-alone, colorful, sortable, grouped, flat data list. UltraCombo has advanced new look for the Windows XP environment, or you can customize UltraCombo to your own specifications.
	/// </para>
	/// </remarks>
	/// <seealso cref="ValueListItem"/>
	[ DefaultEvent("InitializeLayout"),
		ValueList.ValueListBindable( false ),
		DefaultProperty("DisplayLayout"),
		Designer( "Infragistics.Win.UltraWinGrid.Design.UltraGridDesigner, Infragistics.Win.UltraWinGrid.v3.Design, Version=3.0.20033.1123, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" ),
		ToolboxBitmap(typeof(UltraCombo)), 
		System.ComponentModel.LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider)),
		UltraGridLicense( "UltraCombo" )
	]
	public class UltraCombo : Infragistics.Win.UltraWinGrid.UltraDropDownBase, Infragistics.Shared.IUltraLicensedComponent, Infragistics.Win.IValueListOwner
	{
		#region Private Variables

		// License info
		//
		private UltraLicense license = null;
		
		// keyboard use
		private ComboKeyActionMappings keyActionMappings;

		// Event Management
		private ComboEventManager eventManager;

		// UltraComboUIElement
		//
		private UltraComboUIElement element;

		// ComboTextBox control
		//
		private Infragistics.Win.UltraWinGrid.ComboTextBox textbox;

		// ComboDropDownControl
		//
		private ComboDropDownControl dropDownControl;

		// private appearance holder to hold an appearance created
		// for combo's TextElement row element type.
		private Infragistics.Win.AppearanceHolder appearanceHolder;

		private bool autoSize = true;		

		private UltraComboStyle dropDownStyle = UltraComboStyle.DropDown;

		private Infragistics.Win.UIElementBorderStyle borderStyle = Infragistics.Win.UIElementBorderStyle.Default;

		// Padding around textelement
		private System.Drawing.Size padding = new System.Drawing.Size(DEFAULT_PADDING, DEFAULT_PADDING);

		// Cache of the last selected item index
		private int lastIndex;

		// cached value of value member passed into property set
		private object selectedValue;

		// AutoEdit determines whether items that are typed in highlight
		// an existing (valid) item or cause the entry of a new (invalid) item.
		private bool autoEdit = true;

		// when the value property is being set in code
		private bool inValueSet;

		// when the text property is being set
		private bool inSetText;

		// internal cache once value is set, but we are waiting until the data source initializes
		private bool dontCheckValueBeingOldValue;

		// keyboard mappings
		private ComboKeyActionMappings allActionsMappings;

		// has the on enter handler been called
		private bool hasOnEnterBeenCalled;

		internal static int DEFAULT_PADDING = 1;

		private bool inTextChangedEvent;

		internal bool dontGiveFocusToTextBox;

		private static readonly object EVENT_INTIALIZELAYOUT = new object();
		private static readonly object EVENT_INTIALIZEROW = new object();
		private static readonly object EVENT_AFTERDROPDOWN = new object();
		private static readonly object EVENT_AFTERCLOSEUP = new object();
		private static readonly object EVENT_BEFOREDROPDOWN = new object();
		private static readonly object EVENT_ROWSELECTED = new object();
		private static readonly object EVENT_VALUECHANGED = new object();

		private Infragistics.Win.EmbeddableElementDisplayStyle displayStyle;

		private bool dontFireValueChanged;

		private bool	isReadOnly;

		private AppearanceHolder	buttonAppearanceHolder;

		const int DROPDOWNLIST_AUTOEDIT_MAX_TIME_DELTA = 500; // in milliseconds

		string dropDownList_AutoEdit_Text = null;
		int dropDownList_AutoEdit_LastSelectedIndexBeforeFirstCharacter = -1;
		char dropDownList_AutoEdit_LastCharacterPressed = '\0';
		int dropDownList_AutoEdit_LastTickCount = 0;
		System.Windows.Forms.Timer dropDownList_AutoEdit_Timer = null;
		#endregion // Private Variables

		#region Public Events
		/// <summary>
		/// Event occurring after a layout has been initialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">InitializeLayout is initialized after UltraGrid sets up the layout of the grid's rows, columns and bands and the grid contains data. Use this event to make changes to colors, or column widths, for example.</p>
		/// </remarks>
		[LocalizedDescription( "LD_UltraCombo_E_InitializeLayout" )]
		public event InitializeLayoutEventHandler InitializeLayout
		{
			add{ base.Events.AddHandler( EVENT_INTIALIZELAYOUT, value ); }
			remove{ base.Events.RemoveHandler( EVENT_INTIALIZELAYOUT, value ); }
		}
		
		/// <summary>
		/// Event occurring after a row has been initialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">InitializeRow occurs when a rows is populated with data.</p>
		/// </remarks>
		[LocalizedDescription( "LD_UltraCombo_E_InitializeRow" )]
		public event InitializeRowEventHandler InitializeRow
		{
			add{ base.Events.AddHandler( EVENT_INTIALIZEROW, value ); }
			remove{ base.Events.RemoveHandler( EVENT_INTIALIZEROW, value ); }
		}

		
		/// <summary>
		/// Event occurring after the drop-down area of UltraCombo displays itself.
		/// </summary>
		[LocalizedDescription( "LD_UltraCombo_E_AfterDropDown" )]
		public event EventHandler AfterDropDown
		{
			add{ base.Events.AddHandler( EVENT_AFTERDROPDOWN, value ); }
			remove{ base.Events.RemoveHandler( EVENT_AFTERDROPDOWN, value ); }
		}

		/// <summary>
		/// Event occurring after the drop-down area of UltraCombo closes itself.
		/// </summary>
		[LocalizedDescription( "LD_UltraCombo_E_AfterCloseUp" )]
		public event EventHandler AfterCloseUp
		{
			add{ base.Events.AddHandler( EVENT_AFTERCLOSEUP, value ); }
			remove{ base.Events.RemoveHandler( EVENT_AFTERCLOSEUP, value ); }
		}

		/// <summary>
		///  Event occurring just before the control's drop-down area displays itself.
		/// </summary>
		[LocalizedDescription( "LD_UltraCombo_E_BeforeDropDown" )]
		public event CancelEventHandler BeforeDropDown
		{
			add{ base.Events.AddHandler( EVENT_BEFOREDROPDOWN, value ); }
			remove{ base.Events.RemoveHandler( EVENT_BEFOREDROPDOWN, value ); }
		}

		/// <summary>
		/// Event occurring after the control selects a row.
		/// </summary>
		[LocalizedDescription( "LD_UltraCombo_E_RowSelected" )]
		public event RowSelectedEventHandler RowSelected
		{
			add{ base.Events.AddHandler( EVENT_ROWSELECTED, value ); }
			remove{ base.Events.RemoveHandler( EVENT_ROWSELECTED, value ); }
		}

		/// <summary>
		/// Event occurring after the <see cref="UltraCombo.Value"/> property has changed.
		/// </summary>
		[LocalizedDescription( "LD_UltraCombo_E_ValueChanged" )]
		public event EventHandler ValueChanged
		{
			add{ base.Events.AddHandler( EVENT_VALUECHANGED, value ); }
			remove{ base.Events.RemoveHandler( EVENT_VALUECHANGED, value ); }
		}

		/// <summary>
		/// Events are sent through the event manager so that a disabled event is skipped and a
		/// handler can ask whether it is in progress; the in-progress count is lowered in finally,
		/// even if the handler throws.
		/// </summary>
		internal void FireEvent( ComboEventIds id, EventArgs e )
		{
			// Check if the event can be fired and if the event id passed in is defined
			// before doing anything.
			//
			if ( !this.EventManager.CanFireEvent( id ) )
				return;

			// Ids that are not defined in ComboEventIds are ignored instead of reaching the
			// switch.
			if ( ! Enum.IsDefined( typeof( ComboEventIds ), id ) )
				return;

			this.EventManager.IncrementInProgress( id );
			try
			{
                switch (id)
				{
					case ComboEventIds.AfterDropDown:
						this.OnAfterDropDown( e );
						break;
					case ComboEventIds.AfterCloseUp:
						this.OnAfterCloseUp( e );
						break;
					case ComboEventIds.BeforeDropDown:
						this.OnBeforeDropDown( e as System.ComponentModel.CancelEventArgs );
						break;
					case ComboEventIds.InitializeLayout:
						this.OnInitializeLayout( e as InitializeLayoutEventArgs );
						break;
					case ComboEventIds.InitializeRow:
						this.OnInitializeRow( e as InitializeRowEventArgs );
						break;
					case ComboEventIds.RowSelected:
						this.OnRowSelected( e as RowSelectedEventArgs );
						break;
					case ComboEventIds.ValueChanged:
						this.OnValueChanged( e );
						break;
				}
			}
			finally
			{
				this.EventManager.DecrementInProgress( id );
			}
		}

		/// <summary>
		/// Raises the AfterCloseUp event
		/// </summary>
		protected override void FireAfterCloseUp()
		{
			EventHandler eh = (EventHandler)this.Events[ EVENT_AFTERCLOSEUP ];

			if ( null != eh )
			{
				// Use FireEvent 
				this.FireEvent( ComboEventIds.AfterCloseUp, new EventArgs() );
			}
		}

		/// <summary>
		/// Raises the AfterDropDown event
		/// </summary>
		protected override void FireAfterDropDown()
		{
			EventHandler eh = (EventHandler)this.Events[ EVENT_AFTERDROPDOWN ];

			if ( null != eh )
			{
				// Use FireEvent 
				this.FireEvent( ComboEventIds.AfterDropDown, new EventArgs() );
			}
		}

		/// <summary>
		/// Raises the BeforeDropDown event
		/// </summary>
		protected override bool FireBeforeDropDown()
		{
			CancelEventHandler eh = (CancelEventHandler)this.Events[ EVENT_BEFOREDROPDOWN ];

			if ( null != eh )
			{
				CancelEventArgs e = new CancelEventArgs();
				
				// Use FireEvent 
				this.FireEvent( ComboEventIds.BeforeDropDown, e );
				// A handler that sets Cancel stops the list from opening; with no handlers the
				// list always opens.
				return e.Cancel;
			}

			return false;
		}

		// Overrode OnMouseEnterElement and OnMouseLeaveElement and add
		// Performance checking around queuein the events
		//
		protected override void OnMouseEnterElement(UIElementEventArgs e)
		{
			// For the performance.
			//
			if ( !this.EventManager.CanFireEvent( ComboEventIds.MouseEnterElement ) )
				return;
			
			// The in-progress count is lowered on both the normal path and the exception path, so
			// a throwing handler does not leave the event marked as running.
			this.EventManager.IncrementInProgress( ComboEventIds.MouseEnterElement );

			try
			{
				base.OnMouseEnterElement(e);
			}
			catch (Exception)
			{
				this.EventManager.DecrementInProgress( ComboEventIds.MouseEnterElement );

				throw;

			}

			this.EventManager.DecrementInProgress( ComboEventIds.MouseEnterElement );
		}

		protected override void OnMouseLeaveElement(UIElementEventArgs e)
		{
			// For the performance.
			//
			if ( !this.EventManager.CanFireEvent( ComboEventIds.MouseLeaveElement ) )
				return;

			this.EventManager.IncrementInProgress( ComboEventIds.MouseLeaveElement );
			
			try
			{
				base.OnMouseLeaveElement(e);
			}
			catch (Exception)
			{
				this.EventManager.DecrementInProgress( ComboEventIds.MouseLeaveElement );
				
				throw;

			}

			this.EventManager.DecrementInProgress( ComboEventIds.MouseLeaveElement );
		}

		#endregion Public Events

		#region Protected Methods
		//
		/// <summary>
		/// Releases non-memory resources used by this instance, and optionally releases memory resources.
		/// </summary>
		/// <remarks>
		/// Performs the work of cleaning up any resources being used by a UltraCombo instance. Any references that other objects have to the UltraCombo instance are cleared.
		/// </remarks>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			// The timer and the text box are released before base.Dispose. The event manager is
			// cleared only after base.Dispose, because base disposal can still fire events.
			if( disposing )
			{
				if ( null != this.dropDownList_AutoEdit_Timer )
				{
					this.dropDownList_AutoEdit_Timer.Dispose( );
					this.dropDownList_AutoEdit_Timer = null;
				}

				((Infragistics.Win.IValueList)this).DeActivate( this );

				if( this.license != null )
				{
					this.license.Dispose();
					this.license = null;
				}

				// The dropDownControl is re-created when needed.
				if( this.dropDownControl != null )
				{
					this.dropDownControl.Dispose();
					this.dropDownControl = null;
				}

				FreeTextBox();

				// Release the appearance holders only if they have been created.
				//
				if (null != this.appearanceHolder)
				{
					// Unhooking the change handler before Reset keeps the reset from sending
					// property-change notices to a control being disposed.
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder.Reset();
					this.appearanceHolder = null;
				}

				if ( null != this.buttonAppearanceHolder )
				{
					this.buttonAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.buttonAppearanceHolder.Reset();
					this.buttonAppearanceHolder = null;
				}
			}

			base.Dispose( disposing );

			if( disposing )
				this.eventManager = null;
		}

		/// <summary>
		/// Handlers are removed before disposal so the released text box keeps no reference to this
		/// combo; the elements are then dirtied so layout no longer reserves room for it.
		/// </summary>
		private void FreeTextBox()
		{
			if( this.textbox != null )
			{
                this.textbox.Click -= new System.EventHandler(this.TextBox_Click);
                this.textbox.DoubleClick -= new System.EventHandler(this.TextBox_DoubleClick);
                this.textbox.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseDown);
                this.textbox.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseMove);
                this.textbox.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseUp);
                this.textbox.MouseWheel -= new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseWheel);
                this.textbox.MouseHover -= new System.EventHandler(this.TextBox_MouseHover);
                this.textbox.MouseEnter -= new System.EventHandler(this.TextBox_MouseEnter);
                this.textbox.MouseLeave -= new System.EventHandler(this.TextBox_MouseLeave);
                this.textbox.GotFocus -= new System.EventHandler(this.TextBox_GotFocus);
                this.textbox.LostFocus -= new System.EventHandler(this.TextBox_LostFocus);

                this.textbox.Dispose();
                this.textbox = null;

                if (this.element != null)
					this.element.DirtyChildElements(false);
			}
		}
		
		#endregion // Protected Methods

		#region Public Properties
		
		/// <summary>
		/// Creator of component. Returns <b>null</b>.
		/// </summary>
		[ LocalizedCategory("LC_Design")
		, ParenthesizePropertyName(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		, Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))
		, LocalizedDescription("LD_UltraCombo_P_About")
		, EditorBrowsable( EditorBrowsableState.Never )
		, DesignOnly(true)
		]
		public object About
		{
			get
			{
				return null;
			}
		}

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get{ return this.license; }
		}

		/// <summary>
		/// Returns control that represents the drop-down area of the control to display in the GridBag designer.
		/// </summary>
		protected internal override Control ControlForGridDisplay
		{
			get
			{
				if (null == this.dropDownControl)
					this.dropDownControl = new ComboDropDownControl( this );
				return this.dropDownControl;
			}
		}
		#region Appearance property
		/// <summary>
		/// The default appearance for the control.
		/// </summary>
		[Category("Appearance")]
		[Description("Default appearance for the control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase Appearance
		{
			get
			{

				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is pointed at the layout's appearance collection on each access, so
				// an appearance named in that collection resolves against the current layout.
				if (this.DisplayLayout != null)
					this.appearanceHolder.Collection = this.DisplayLayout.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Assigning the same appearance that is already held does nothing and raises no
				// notification.
				if (this.appearanceHolder == null || !this.appearanceHolder.HasAppearance
					|| value != this.appearanceHolder.Appearance)
				{
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (this.DisplayLayout != null)
						this.appearanceHolder.Collection = this.DisplayLayout.Appearances;

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}

		/// <summary>
		/// Returns true if an Appearance object has been allocated, false otherwise. Useful if you want to check that the Appearance exists without causing it's allocation.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get { return (this.appearanceHolder != null && this.appearanceHolder.HasAppearance); }
		}

		/// <summary>
		/// Indicates if the Appearance object should be de-serialized at run-time.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected internal bool ShouldSerializeAppearance()
		{
			// The HasAppearance check comes first so that deciding whether to serialize never
			// creates an appearance.
			return this.HasAppearance && this.Appearance.ShouldSerialize();
		}

		/// <summary>
		/// Removes the Appearance object, releases memory and causes the HasAppearance call to return false, if it was true.
		/// </summary>
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		}
		#endregion // Appearance property

		#region ButtonAppearance

		/// <summary>
		/// Appearance object that will determine the appearance for the combo button.
		/// </summary>
		[LocalizedDescription("LD_UltraCombo_P_ButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase ButtonAppearance
		{
			get
			{
				if ( null == this.buttonAppearanceHolder )
				{
					this.buttonAppearanceHolder = new AppearanceHolder();
					this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.DisplayLayout )
					this.buttonAppearanceHolder.Collection = this.DisplayLayout.Appearances;

				return this.buttonAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.buttonAppearanceHolder == null || !( this.buttonAppearanceHolder.HasAppearance ) || value != this.buttonAppearanceHolder.Appearance )
				{
					if ( this.buttonAppearanceHolder == null )
					{
						this.buttonAppearanceHolder = new AppearanceHolder();
						this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.DisplayLayout )
						this.buttonAppearanceHolder.Collection = this.DisplayLayout.Appearances;

					this.buttonAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.ButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if an Appearance object has been allocated, false otherwise. Useful if you want to check that the Appearance exists without causing it's allocation.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasButtonAppearance
		{
			get { return null != this.buttonAppearanceHolder && this.buttonAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Indicates if the Appearance object should be de-serialized at run-time.
		/// </summary>
		protected bool ShouldSerializeButtonAppearance()
		{
			return this.HasButtonAppearance && this.ButtonAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Removes the Appearance object, releases memory and causes the HasAppearance call to return false, if it was true.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetButtonAppearance()
		{
			if ( this.HasButtonAppearance )
			{
				this.buttonAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.ButtonAppearance );
			}
		}

		#endregion // ButtonAppearance

		#region BorderStyle
	
		/// <summary>
		/// Determines the border appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">The border style determines which border is drawn around UltraCombo.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraCombo_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				// Undefined enum values are rejected before any state changes.
				if ( !Enum.IsDefined( typeof( Infragistics.Win.UIElementBorderStyle ), value ) )
					throw new InvalidEnumArgumentException( SR.GetString( "LER_Exception_307" ), (int)value, typeof( Infragistics.Win.UIElementBorderStyle ) );

				if( value != this.borderStyle )
				{
					this.borderStyle = value;
					// Border thickness changes the ideal height, so the height is recalculated
					// before the elements are laid out again.
					this.SetIdealHeight(); 
					if ( null != this.UIElement )
						this.UIElement.DirtyChildElements( );

					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}

		/// <summary>
		/// Indicates whether the BorderStyle should be serialized at design time.
		/// </summary>
		protected internal bool ShouldSerializeBorderStyle()
		{ 
			return (UIElementBorderStyle.Default != this.borderStyle );
		} 
		
		/// <summary>
		/// Restores the BorderStyle property to its default value.
		/// </summary>
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}
		#endregion // BorderStyle

		#region ContextMenu

		/// <summary>
		/// Gets/sets ContextMenu that will appear for this UltraCombo.
		/// </summary>
		public override ContextMenu ContextMenu
		{
			get
			{
				return base.ContextMenu;
			}
			set
			{
				base.ContextMenu = value;

				if ( null != this.textbox )
					this.textbox.ContextMenu = value;
			}
		}
		#endregion // ContextMenu

		#region DropDownStyle

		/// <summary>
		/// Sets whether an edit-able TextBox is displayed.  Only if DropDown is specified, is a TextBox displayed.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UltraComboStyle.DropDown)]
		[LocalizedDescription("LD_UltraCombo_P_DropDownStyle")]
		public UltraComboStyle DropDownStyle
		{
			get{ return this.dropDownStyle; }
			set
			{
				if ( value != this.dropDownStyle )
				{
					if ( !Enum.IsDefined ( typeof( UltraComboStyle ), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_270"));

					this.dropDownStyle = value;
					// Switching to DropDownList removes the text box at once; in that style the
					// text element draws the text.
					if ( UltraComboStyle.DropDownList == this.dropDownStyle )
						this.FreeTextBox();

					this.UIElement.DirtyChildElements( );
						
					this.NotifyPropChange( PropertyIds.DropDownStyle );
				}
			}
		}
		#endregion // DropDownStyle

		#region UIElement
		/// <summary>
		/// Returns the combo's top-level UIElement. Useful for obtaining child elements.
		/// </summary>
		/// <remarks>
		/// <p class="body"><see cref="Infragistics.Win.UltraWinGrid.UltraCombo"/>.UIElement lets you access the areas of the control, including the bounding boundaries of the elements, so that you can position elements relative to each other.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.Win.UltraWinGrid.UltraComboUIElement UIElement
		{
			get
			{
				if ( this.element == null)
				{
					this.element = new UltraComboUIElement( this );
				}

				return this.element;
			}
		}
		
		#endregion // UIElement

		#region Protected Methods

		/// <summary>
		/// OnCreateControl
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
		}
		
		/// <summary>
		/// Called when the text has changed. Synchronizes the text box with the new text.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnTextChanged( System.EventArgs e )
		{
			string currentValue = this.Text;
			string newValue = "";
			try
			{
				// The flag lets Text setters called from TextChanged handlers get through the
				// inSetText guard.
				this.inTextChangedEvent = true;

				base.OnTextChanged (e);
			}
			finally
			{
				this.inTextChangedEvent = false;

				newValue = this.Text;
			}

			// AutoEdit needs to happen even if the text has changed by setting
			// the combo's Text property.
			//
            if (!currentValue.Equals(newValue) || Textbox != null && !Textbox.InAutoEdit )
            {
				if ( null != this.Textbox )
					this.Textbox.SetText( this.Text );
            }

			// Invalidate the embeddable element if it isn't visible
			if ( this.DesignMode || this.textbox == null || !this.textbox.Visible )
				this.UIElement.DirtyChildElements( );
		}

		/// <summary>
		/// Raises the ValueChanged event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnValueChanged( System.EventArgs e )
		{
			EventHandler eh = (EventHandler)this.Events[ EVENT_VALUECHANGED ];
			if ( null != eh )
				eh( this, e );
		}


		#endregion // Protected Methods

		#region Text Property

		/// <summary>
		/// The TextBox control child control used internally by the control that makes it look as if when you type into the UltraCombo you are typing into the list.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ComboTextBox Textbox
		{
			get
			{
				// DropDownList style and design mode never host a text box; reading this property
				// there frees any existing one.
				if ( this.dropDownStyle == UltraComboStyle.DropDownList || this.DesignMode )
				{
					this.FreeTextBox();
					return null;
				}

				if( this.textbox == null )
				{
					try
					{
						// Enable the Escape to cause the viewmodification
						//
						new System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode ).Assert( );
						this.textbox = new ComboTextBoxEx( this );
					}
					catch
					{
						this.textbox = new ComboTextBox( this );
					}

					// The text box is not a tab stop, so tabbing lands on the combo, which then
					// passes focus to the text box.
					this.textbox.TabStop = false;
					this.textbox.ReadOnly = this.IsReadOnly;
				
					this.SynchTextBoxProperties();

					this.Controls.Add ( this.textbox );
                
					this.textbox.Click += new System.EventHandler(this.TextBox_Click);
					this.textbox.DoubleClick += new System.EventHandler(this.TextBox_DoubleClick);
					this.textbox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseDown);
					this.textbox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseMove);
					this.textbox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseUp);
					this.textbox.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseWheel);
					this.textbox.MouseHover += new System.EventHandler(this.TextBox_MouseHover);
					this.textbox.MouseEnter += new System.EventHandler(this.TextBox_MouseEnter);
					this.textbox.MouseLeave += new System.EventHandler(this.TextBox_MouseLeave);
					this.textbox.GotFocus += new System.EventHandler(this.TextBox_GotFocus);
					this.textbox.LostFocus += new System.EventHandler(this.TextBox_LostFocus);

					// After creating the Textbox it does not fire the OnTextChanged event even
					// if the textbox is added to the combo.Controls collection, so the text
					// is copied over explicitly.
					//
					this.textbox.Text = this.Text;
				}

				// The element rects must be current before the text box is placed over the text
				// element, inset by Padding on each side.
				this.UIElement.VerifyChildElements( false );

				Rectangle textTextboxRect = this.UIElement.TextElement.Rect;
				// Example: a 20-pixel-high text rect with Padding (1,1) gives an 18-pixel-high
				// text box, offset by one pixel.
				textTextboxRect.Inflate ( -this.Padding.Width, -this.Padding.Height );

				this.textbox.Location = textTextboxRect.Location;
				this.textbox.Size = textTextboxRect.Size;

				return this.textbox;
			}
		}

		/// <summary>
		/// If ReadOnly is true, the underlying TextBox will also be read-only
		/// </summary>
		protected override bool	IsReadOnly
		{
			get	{ return this.ReadOnly; }
		}

		/// <summary>
		/// Determines if the control is read-only.
		/// </summary>
		public bool ReadOnly
		{
			get{ return this.isReadOnly; }
			set
			{
				if ( value != this.isReadOnly )
				{
					this.isReadOnly = value;

					// SynchTextBoxProperties runs even with no text box, since it does nothing
					// then; the read-only back colour comes from ResolveAppearance.
					if ( this.textbox != null )
						this.textbox.ReadOnly = this.IsReadOnly;
                    this.SynchTextBoxProperties();

					this.NotifyPropChange( PropertyIds.ReadOnly );
				}
			}
		}

		/// <summary>
		/// Indicates whether the IsReadOnly should be serialized at design time.
		/// </summary>
		protected bool ShouldSerializeReadOnly()
		{ 
			return this.isReadOnly;
		} 
		
		/// <summary>
		/// Restores IsReadOnly to the default (false).
		/// </summary>
		public void ResetReadOnly()
		{
			this.ReadOnly = false;
		}

		#endregion Text Property

		#region IValueListOwner Implementation
        System.Windows.Forms.Control IValueListOwner.Control
		{
			get{ return this; }
		}
		
		System.Windows.Forms.Control IValueListOwner.EditControl
		{
			get{ return this.Textbox; }
		}

		System.Windows.Forms.ImageList IValueListOwner.ImageList
		{
			get{ return this.ImageList; }
		}
		
		void IValueListOwner.ResolveValueListAppearance (ref AppearanceData appData, AppearancePropFlags requestedProps)
		{
		}

		System.Drawing.Size IValueListOwner.SizeOfImages
		{
			get{ return this.DisplayLayout.SizeOfImages; }
		}
		
		bool IValueListOwner.IsDropDownList
		{
			get{ return (this.dropDownStyle == UltraComboStyle.DropDownList); }
		}

		void IValueListOwner.OnCloseUp()
		{
            // After the list closes, focus goes back to the text box only if the combo still has
            // focus, so closing never takes focus from another control.
            if (this.DropDownStyle == UltraComboStyle.DropDownList)
                this.UIElement.Combo.Invalidate();
            else if (this.Focused && this.textbox != null && this.textbox.Visible)
                this.textbox.Focus();
		}

		ValueListsCollection IValueListOwner.ValueLists
		{
			get{ return null; }
		}
		
		void IValueListOwner.OnSelectedItemChanged()
		{
			int index = ((Infragistics.Win.IValueList)this).SelectedItemIndex;

			// An index below zero clears the active row, and through OnActiveRowChange that clears
			// Value and the text.
			if (index >= 0)
				this.ActiveRow = this.Rows[index];
			else
				this.ActiveRow = null;
		}
		
		void IValueListOwner.OnSelectionChangeCommitted()
		{
		}

		void IValueListOwner.OnListGotFocus()
		{
		}
		/// <summary>
		/// Updates the combo's text unless the text box is in auto edit.
		/// </summary>
		/// <param name="displayString"></param>
		internal void UpdateDisplayText( string displayString )
		{
			// While the text box is auto-completing, its text and selection belong to the user's
			// typing and are not overwritten.
			if ( null == this.textbox || !this.textbox.InAutoEdit )
            {
                this.Text = displayString;

                this.lastIndex = ((Infragistics.Win.IValueList)this).SelectedItemIndex;

                if (this.DropDownStyle == UltraComboStyle.DropDownList ||
                    this.Textbox == null || !this.Textbox.Visible)
                    ((UIElement)this.UIElement.TextElement).Invalidate();
                else if (this.Textbox != null && this.ContainsFocus)
                    this.Textbox.SelectAll();
            }
		}
		
		#endregion // IValueListOwner Implementation
        
		/// <summary>
		/// Allows the drop-down area to be toggled between open and closed.
		/// </summary>
		public void ToggleDropdown()
		{
			if ( this.IsDroppedDown )
				this.CloseUpList();
			else
				this.DropDownList();
		}

		internal void CloseUpList()
		{
			((Infragistics.Win.IValueList)this).CloseUp();
		}

		internal void DropDownList()
		{
			// Use the entire button element as the anchor rect, not just the
			// the drop down glyph rect
			//
			Rectangle arect = this.UIElement.Rect;

			// The anchor runs from the left edge through the drop-down button, so the list lines
			// up under the whole control. The +1 makes the width include the Right pixel.
			arect.Width = this.UIElement.DropDownButtonElement.Rect.Right + 1 - arect.Left;

			((IValueList)this).Activate((IValueListOwner)this);

			((IValueList)this).DropDown( base.RectangleToScreen( arect ),
										 this.lastIndex,
										 this.Text );
			if (UltraComboStyle.DropDownList == this.DropDownStyle)
				this.UIElement.TextElement.Invalidate();
		}

		/// <summary>
		/// Called when the layout is resized.
		/// </summary>
		/// <param name="eventArgs"></param>
		protected override void OnResize( EventArgs eventArgs )
		{
			//IdealHeight may change if we are set to autosize,
			//however the control's bounds may be set to a size
			//that disallows this.
			//Therefore we must call SetIdealHeight here as well
            //
			this.SetIdealHeight();

			base.OnResize( eventArgs );
			
			this.UIElement.Rect = new Rectangle( new Point(0,0), this.Size );
			this.UIElement.VerifyChildElements( true );

			this.SynchTextBoxProperties();

		}

		/// <summary>
		/// Called when the enabled state of the UltraCombo changes.
		/// </summary>
		/// <param name="e">The EventArgs of the event.</param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);
			this.SynchTextBoxProperties();
		}

		#region IsInputKey
		
		/// <summary>
		/// Determine whether the key message should be pre-processed or normally dispatched.
		/// </summary>
		/// <param name="keyData">Key to process.</param>
		protected override bool IsInputKey( System.Windows.Forms.Keys keyData )
		{
			System.Windows.Forms.Keys kCode = keyData & System.Windows.Forms.Keys.KeyCode;

			if ( kCode == System.Windows.Forms.Keys.Down )
				return true;
			else if ( kCode == System.Windows.Forms.Keys.Up )
				return true;
			else if ( kCode == System.Windows.Forms.Keys.Left )
				return true;
			else if ( kCode == System.Windows.Forms.Keys.Right )
				return true;

			// The arrow keys are always input keys, so they reach the key mappings instead of
			// moving focus; other keys count only if they are mapped in the current state.
			return base.IsInputKey(keyData) || this.KeyActionMappings.IsKeyMapped(keyData, (long)this.CurrentState);
		}
		#endregion //IsInputKey

		#region Text

		/// <summary>
		/// Gets/sets the text of the combo. Setting the text selects the matching item and updates the Value.
		/// </summary>
		public override string Text
		{
			get
			{
				if ( UltraComboStyle.DropDownList == this.DropDownStyle )
				{
					if ( this.DesignMode )
						return string.Empty;

					// In DropDownList style, text with no selected item reads as empty, so stale
					// base text is never shown.
					if ( ((Infragistics.Win.IValueList)this).SelectedItemIndex < 0 )
						return string.Empty;
				}

				return base.Text;
			}
			set
			{
				if ( value != base.Text )
				{
					// The re-entry guard lets a nested set through only while OnTextChanged is
					// running, so handler-driven text changes still apply while plain recursion
					// from the Value setter stops here.
					if ( !this.inSetText || this.inTextChangedEvent )
					{
						this.inSetText = true;

						try
						{
							// When Value is being set, it has already chosen the row and text;
							// looking the text up again here could map it to a different row and
							// overwrite that choice.
							if ( !this.inValueSet )
							{
								// GetValue takes the index by ref, starting from the last selected
								// row, so when several items share the same text the search begins
								// near the current selection.
								int index = this.lastIndex;
								object newValue = ((Infragistics.Win.IValueList)this).GetValue( value, ref index );

								try
								{
									// ValueChanged is suppressed inside this nested Value set
									// because the Text setter raises it once itself, after
									// base.Text is updated, so handlers see the new text.
									this.dontFireValueChanged = true;
									this.Value = newValue;
								}
								finally
								{
									this.dontFireValueChanged = false;
								}
							}

							base.Text = value;

							// When the Value setter is driving this change, it raises ValueChanged
							// itself, so raising it here too would fire it twice.
							if ( !this.inValueSet )
								this.FireEvent( ComboEventIds.ValueChanged, new EventArgs() );
						}
						finally
						{
							this.inSetText = false;
						}
					}
				}
			}
		}

		#endregion // Text

		#region DropDownList AutoEdit

		private void OnDropDownList_AutoEdit_TimerTick( object sender, EventArgs e )
		{
			// Enabled is read before the timer is stopped, so the tick acts only if the timer was
			// still running and was not cancelled by a later key.
			bool wasEnabled = this.dropDownList_AutoEdit_Timer.Enabled;

			try
			{
				this.dropDownList_AutoEdit_Timer.Enabled = false;
			}
			catch ( Exception )
			{
			}

			if ( null != this.dropDownList_AutoEdit_Timer )
			{
				if ( wasEnabled && '\0' != this.dropDownList_AutoEdit_LastCharacterPressed )
				{
					this.DropDownList_AutoEditHelper( this.dropDownList_AutoEdit_LastCharacterPressed, true );
					this.dropDownList_AutoEdit_LastCharacterPressed = '\0';
				}
			}
		}

		/// <summary>
		/// Returns the first index from startIndex, moving in the given direction, whose text
		/// starts with textToMatch, or -1 if none does.
		/// </summary>
		private int GetMatchingItem( IValueList valueList, string textToMatch, int startIndex, bool backwards )
		{
			int matchIndex = -1;
			int step = backwards ? -1 : 1;

			// The loop stops at either end of the list, so with backwards set a start of 0 checks
			// only row 0. The caller does any wrap-around.
			for ( int i = startIndex; i >= 0 && i < valueList.ItemCount; i += step )
			{
				string itemText = valueList.GetText( i );

				// This is a case-insensitive prefix test in the current culture; items whose text
				// is null or shorter than the prefix never match.
				if ( null != itemText && itemText.Length >= textToMatch.Length
					&& 0 == string.Compare( itemText.Substring( 0, textToMatch.Length ), textToMatch, true, System.Globalization.CultureInfo.CurrentCulture ) )
				{
					matchIndex = i;
					break;
				}
			}

			return matchIndex;
		}

		/// <summary>
		/// This handles incremental keyboard search in DropDownList style, which has no text box to
		/// type into. Read-only combos ignore it.
		/// </summary>
		private void DropDownList_AutoEditHelper( char charPressed, bool calledFromTimerTick )
		{
			if ( this.ReadOnly )
				return;

			bool useAutoEditText = false;
			bool isBackspace = '\b' == charPressed;
			bool isNewSearch = false;

			if ( this.AutoEdit )
			{
				if ( null == this.dropDownList_AutoEdit_Text )
					this.dropDownList_AutoEdit_Text = "";

				int lastTickCount = this.dropDownList_AutoEdit_LastTickCount;

				// Timer callbacks leave the stored tick unchanged, so a timer-driven cycle does
				// not reset the typing window.
				if ( !calledFromTimerTick )
					this.dropDownList_AutoEdit_LastTickCount = System.Environment.TickCount;

				// A new search begins if the typing paused for longer than the max time delta.
				//
				isNewSearch = calledFromTimerTick
					|| this.dropDownList_AutoEdit_LastTickCount - lastTickCount > DROPDOWNLIST_AUTOEDIT_MAX_TIME_DELTA;

				if ( !isNewSearch )
				{
					if ( isBackspace )
					{
						if ( this.dropDownList_AutoEdit_Text.Length > 0 )
							this.dropDownList_AutoEdit_Text = this.dropDownList_AutoEdit_Text.Remove( this.dropDownList_AutoEdit_Text.Length - 1, 1 );
					}
					else
					{
						this.dropDownList_AutoEdit_Text = this.dropDownList_AutoEdit_Text + charPressed;
					}
				}
				else
				{
					// The selection before the first key of a search is remembered so that
					// backspacing the prefix back to empty restores it.
					this.dropDownList_AutoEdit_LastSelectedIndexBeforeFirstCharacter = ((Infragistics.Win.IValueList)this).SelectedItemIndex;
					this.dropDownList_AutoEdit_Text = !isBackspace ? charPressed.ToString( ) : "";

					// A backspace that starts a new search has no prefix to match and selects
					// nothing.
					if ( isBackspace )
						return;
				}

				useAutoEditText = true;
			}

			IValueList valueList = this;
			int matchIndex = -1;

			if ( useAutoEditText )
			{
				string textToMatch = this.dropDownList_AutoEdit_Text;

				// Backspacing the whole prefix away in the same burst goes back to the item that
				// was selected before typing began.
				if ( isBackspace && textToMatch.Length <= 0 )
				{
					if ( !isNewSearch )
						matchIndex = this.dropDownList_AutoEdit_LastSelectedIndexBeforeFirstCharacter;
				}
				else if ( textToMatch.Length > 0 )
				{
					int startIndex = valueList.SelectedItemIndex;

					if ( isNewSearch )
					{
						// On a timer tick the search starts one row past the current selection, so
						// repeating the same character moves to the next item that starts with it.
						if ( calledFromTimerTick )
							startIndex++;
					}
					else if ( null != this.dropDownList_AutoEdit_Timer )
					{
						// More typing within the time window cancels any pending cycle to the next
						// item.
						this.dropDownList_AutoEdit_Timer.Enabled = false;
					}

					// Backspace searches backwards from the current row, because the shorter
					// prefix usually still matches the current row or one above it.
					matchIndex = this.GetMatchingItem( valueList, textToMatch, Math.Max( 0, startIndex ), isBackspace );

					// If nothing matches from the start row onward, the search wraps around once
					// from the top; a start of 0 has already covered every row.
					if ( matchIndex < 0 && startIndex > 0 )
						matchIndex = this.GetMatchingItem( valueList, textToMatch, 0, false );

					// If the same item matched again, cycle to the next item when the timer elapses
					// without further typing.
					//
					if ( isNewSearch && startIndex == matchIndex && !calledFromTimerTick )
					{
						if ( null == this.dropDownList_AutoEdit_Timer )
						{
							this.dropDownList_AutoEdit_Timer = Utilities.CreateTimer( );
							this.dropDownList_AutoEdit_Timer.Interval = DROPDOWNLIST_AUTOEDIT_MAX_TIME_DELTA;
							this.dropDownList_AutoEdit_Timer.Enabled = false;
							this.dropDownList_AutoEdit_Timer.Tick += new EventHandler( this.OnDropDownList_AutoEdit_TimerTick );
						}

						this.dropDownList_AutoEdit_LastCharacterPressed = charPressed;
						this.dropDownList_AutoEdit_Timer.Enabled = true;
					}
				}
			}
			else
			{
				// Without AutoEdit each key jumps to the next item after the selection that starts
				// with that character. With nothing selected (-1) the start is row 0, and the
				// search wraps once.
				int startIndex = Math.Max( 0, 1 + valueList.SelectedItemIndex );

				matchIndex = this.GetMatchingItem( valueList, charPressed.ToString( ), startIndex, false );

				if ( matchIndex < 0 && startIndex > 0 )
					matchIndex = this.GetMatchingItem( valueList, charPressed.ToString( ), 0, false );
			}

			if ( matchIndex >= 0 )
				valueList.SelectedItemIndex = matchIndex;
		}

		/// <summary>
		/// Called when a key is pressed. Selects matching items in DropDownList style.
		/// </summary>
		/// <param name="e">The KeyPressEventArgs of the event.</param>
		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			base.OnKeyPress( e );

			if ( !e.Handled && UltraComboStyle.DropDownList == this.DropDownStyle )
				this.DropDownList_AutoEditHelper( e.KeyChar, false );
		}

		/// <summary>
		/// Called when a key is pressed down. Handles tabbing and committing the selected item on Enter.
		/// </summary>
		/// <param name="e">The KeyEventArgs of the event.</param>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );

			// Tab and Shift+Tab move focus directly; a failure to move focus is ignored and focus
			// stays here.
			if ( Keys.Tab == e.KeyData || ( Keys.Tab | Keys.Shift ) == e.KeyData )
			{
				try
				{
					this.SetFocusToNextControl( !e.Shift );
				}
				catch
				{
				}
			}
			else if ( Keys.Enter == e.KeyCode && null != this.Textbox && !this.Textbox.InAutoEditMode )
			{
				int index = ((Infragistics.Win.IValueList)this).SelectedItemIndex;

				// Enter commits only a real selection: the list closes, the row becomes active,
				// and the text shows that item.
				if ( index >= 0 )
				{
					((Infragistics.Win.IValueList)this).CloseUp( );
					((IValueListOwner)this).OnSelectedItemChanged( );

					string text = ((Infragistics.Win.IValueList)this).GetText( index );
					this.UpdateDisplayText( text );
				}
			}
		}

		#endregion // DropDownList AutoEdit

		#region OnGotFocus, OnLeave, and OnEnter

		/// <summary>
		/// Called when the state has changed and requires the object to resychronize its
		/// state for certain commands.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);
			
			if ( !this.dontGiveFocusToTextBox )
			{
				// Focus is handed to the text box only after OnEnter has run, or when the combo
				// sits in a UserControl, where focus can arrive in a different order.
				if ( ( null != this.Parent && 
					   this.Parent is System.Windows.Forms.UserControl) 
					|| this.hasOnEnterBeenCalled )
				{
					if ( UltraComboStyle.DropDownList == this.DropDownStyle)
						((UIElement)this.UIElement.TextElement).Invalidate();

					if ( null != this.Textbox )
					{
						try
						{
							// The UI permission is asserted only for a text box type signed with
							// this library's own key.
							if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( this.Textbox.GetType( ) ) )
								new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows ).Assert( );
                            
							this.Textbox.Focus();
						}
						catch ( Exception )
						{
						}
					}
				}
            
			}

			if ( null != this.element )
				this.element.DirtyChildElements( );
        }
        
        /// <summary>
        /// Called when the state has changed and requires the object to resychronize its
        /// state for certain commands.
        /// </summary>
		protected override void OnEnter(EventArgs e)
		{
			this.hasOnEnterBeenCalled = true;

			if ( null != this.textbox && this.textbox.Visible )
				this.textbox.SelectAll( );

			base.OnEnter(e);

			if ( UltraComboStyle.DropDownList == this.DropDownStyle )
				this.UIElement.TextElement.Invalidate();

			if ( !this.dontGiveFocusToTextBox && null != this.Textbox )
			{
				try
				{
					if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( this.Textbox.GetType( ) ) )
						new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows ).Assert( );

					// Focusing the text box can reset its selection, so the selection is saved
					// first and restored afterwards.
					int start = this.Textbox.SelectionStart;
					int length = this.Textbox.SelectionLength;

					this.Textbox.Focus( );
					
					this.Textbox.SelectionStart = start;
					this.Textbox.SelectionLength = length;
				}
				catch ( Exception )
				{
				}
			}

			if ( null != this.element )
				this.element.DirtyChildElements( );
		}
	
        /// <summary>
        /// Called when focus is lost. Closes the drop-down and resets the text box selection.
        /// </summary>
		protected override void OnLeave(EventArgs e)
		{
			this.hasOnEnterBeenCalled = false;

			base.OnLeave(e);

			if ( this.IsDroppedDown )
				this.CloseUpList();

			if ( UltraComboStyle.DropDownList == this.DropDownStyle )
				this.UIElement.TextElement.Invalidate();
			else if ( null != this.textbox && this.textbox.Visible && this.textbox.Text.Length > 0 )
			{
                this.textbox.SelectionLength = 0;
				this.textbox.SelectionStart = 0;
				this.textbox.ScrollToCaret();
			}

			if ( null != this.element )
				this.element.DirtyChildElements( );
		}

        /// <summary>
        /// Called when the focus is lost.
        /// </summary>
		protected override void OnLostFocus(EventArgs e)
		{
			if ( null != this.element )
				this.element.DirtyChildElements( );
            
            base.OnLostFocus( e );
		}
		#endregion  // OnGotFocus, OnLeave, and OnEnter


		#endregion // Public Properties

		#region PerformAction

		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode"></param>
		public virtual bool PerformAction( UltraComboAction actionCode  )
		{
			return this.PerformAction( actionCode, false, false );
		}

		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode">The action that wants to be performed</param>
		/// <param name="shift">Determines whether the shift key is being pressed.</param>
		/// <param name="control">Determines whether control key is being pressed.</param>
		public virtual bool PerformAction( UltraComboAction actionCode, bool shift, bool control )
		{
			return this.PerformAction( actionCode, shift, control, false );
		}// end of PerformAction

		internal ComboKeyActionMappings AllActionsMappings
		{
			get
			{
				if ( null == this.allActionsMappings )
				{
					this.allActionsMappings = new ComboKeyActionMappings( );
					this.allActionsMappings.InternalLoadAllActions( );
				}

				return this.allActionsMappings;
			}
		}

		/// <summary>
		/// all keyboard action perform through this method
		/// </summary>
		/// <param name="actionCode">enum indicating action to be performed</param> 
		/// <param name="shift">indicates if shift key is pressed or not</param>
		/// <param name="control">indicates if ctrl key is pressed or not</param>
		/// <param name="checkIfActionIsAllowed">checks if action is allowed in current state</param>
		internal bool PerformAction( UltraComboAction actionCode, bool shift, 
			bool control, bool checkIfActionIsAllowed )
		{	
			switch( actionCode )
			{
				case UltraComboAction.ToggleDropdown:
					
					this.ToggleDropdown();
					return true;

				case UltraComboAction.Dropdown:
					
					this.DropDownList();
					return true;

				case UltraComboAction.CloseDropdown:
					
					this.CloseUpList( );
					return true;

				default:
					// Unless the caller requires the action to be allowed in the current state, it
					// still has to be a known combo action.
					bool allowed = true;
					if ( checkIfActionIsAllowed )
					{
						allowed = this.KeyActionMappings.IsActionAllowed( (Enum)actionCode, (long)this.CurrentState );
					}
					else // make sure if we are not checking if actioncode is allowed,that it is one of actions in our enum
					{
						allowed = this.AllActionsMappings.IsActionAllowed( (Enum)actionCode, (long)this.CurrentState );
					}
								
					if ( allowed )
					{		
						UltraGridAction action = this.MapToGridAction( actionCode );
						ISelectableItem  itemToActivate = this.DisplayLayout.GetSelectableItem( action, ref shift, control );

						if ( null != itemToActivate )
						{
							ISelectionStrategy selStrategy = ((ISelectionManager)this).GetSelectionStrategy( itemToActivate );
                            
							if ( null != selStrategy )
							{
								bool success =  selStrategy.ProcessKeyBoardItem(  itemToActivate, shift, control );
								if ( success )
								{
									// Notify the owner that the selected item has changed.
									// This will give us a chance to synch ourselves up with
									// the selected row, if it changed.
									//
									((IValueListOwner)this).OnSelectedItemChanged();

									// Scroll the row into view if needed
									// 
									if ( this.IsDroppedDown )
										this.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView( itemToActivate as UltraGridRow );
							
									// since we are causing scrolling the repaint event
									// might not be processed immediately by the message loop
									// so force it to now
									this.Update( );

								}
                                
								return success;
							} // if( selStrategy != null )
						}
					}

					return false;
			}
		}

		/// <summary>
		/// maps combo action to grid action
		/// </summary>
		/// <param name="comboAction">action of type UltraComboAction to be mapped to UltraGridAction</param>
		/// <returns>UltraGridAction corresponding to UltraComboAction</returns>
		private UltraGridAction MapToGridAction( UltraComboAction comboAction )
		{
			UltraGridAction action = UltraGridAction.NextRow;

			switch( comboAction )
			{
				case UltraComboAction.FirstRow: 
					action = UltraGridAction.FirstRowInGrid;
					break;
				case UltraComboAction.LastRow:
					action = UltraGridAction.LastRowInGrid;
					break;
				case UltraComboAction.NextRow:
					action = UltraGridAction.NextRow;
					break;
				case UltraComboAction.PrevRow:
					action = UltraGridAction.PrevRow;
					break;
				case UltraComboAction.PageDown:
					action = UltraGridAction.PageDownRow;
					break;
				case UltraComboAction.PageUp:
					action = UltraGridAction.PageUpRow;
					break;
				default:
					// Only the six row-navigation actions map to grid actions; any other action
					// code throws.
					throw new System.ArgumentException( SR.GetString("LE_ArgumentException_271"),SR.GetString("LE_ArgumentException_362") );
			}
			
			return action;
		}

		#endregion PerformAction

		// Common interface for getting to the UltraGridBase so we can have a common code for 
		// procesing IDataErroInfo for an editor control of UltraGrid or UltraCombo.
		//
		#region IDataErrorInfo/EditorWithText Support

		/// <summary>
		/// ControlUIElement.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				return this.UIElement;
			}
		}

		/// <summary>
		/// Returns the current state. This method is called from the CurrentState property.
		/// </summary>
		/// <returns></returns>
		protected internal override long GetCurrentState( )
		{
			return (long)this.CurrentState;
		}

		/// <summary>
		/// Returns the key action mappings of the combo.
		/// </summary>
		/// <returns></returns>
		protected internal override KeyActionMappingsBase GetKeyActionMappings( )
		{
			return this.KeyActionMappings;
		}
		#endregion // IDataErrorInfo/EditorWithText Support

		#region KeyActionMappings

		/// <summary>
		/// Returns the KeyActionMappings.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ComboKeyActionMappings KeyActionMappings
		{
			get	
			{ 
				if (null == this.keyActionMappings)
					keyActionMappings = new ComboKeyActionMappings();
				return keyActionMappings;
			}
		}
		#endregion KeyActionMappings

		#region InInitializeLayout

		/// <summary>
		/// Returns whether the InitializeLayout event is in progress.
		/// </summary>
		protected internal override bool InInitializeLayout
		{
			get
			{
				return this.EventManager.InProgress( ComboEventIds.InitializeLayout );
			}
		}
		#endregion	// InInitializeLayout


		#region IsEventInProgress

		/// <summary>
		/// Returns whether event is currently in progress or not.
		/// </summary>
		/// <param name="eventId">ID of the event. This should be one of the internal events in the respective derived classes.</param>
		/// <returns>True if the firing of the event is in progress, false otherwise.</returns>
		protected internal override bool IsEventInProgress( Enum eventId )
		{
			ComboEventIds eventId_ = (ComboEventIds)eventId;

			return this.EventManager.InProgress( eventId_ );

		}
		#endregion // IsEventInProgress

		#region Resolve Appearance
		/// <summary>
		/// Resolves the appearance of an emumerated UltraCombo element. This method is typically called by 
		/// the element classes themselves.
		/// </summary>
		public void ResolveAppearance( ref AppearanceData appData,
			AppearancePropFlags requestedProps )
		{
			if ( this.HasAppearance )
				appearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );

			if ( 0 != ( (int)( requestedProps & AppearancePropFlags.BackColorDisabled ) )
				)
			{
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
				{
					// Each default below is applied only when the merged appearance left that
					// property unset, and its flag is cleared so later resolvers skip it.
					appData.BackColorDisabled = SystemColors.Control;
					// The property has been resolved so the flag is removed
					// from requestedProps
					requestedProps &= ~AppearancePropFlags.BackColorDisabled;
				}				
			}

			if ( 0 != ( (int)( requestedProps & AppearancePropFlags.ForeColorDisabled ) )
				)
			{
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
				{
					appData.ForeColorDisabled = SystemColors.GrayText;
					// The property has been resloved so the flag is removed
					// from requestedProps
					requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
				}				
			}

			if ( 0 != ( (int)( requestedProps & AppearancePropFlags.BackColor ) )
				)
			{
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					if (this.IsReadOnly)
						appData.BackColor = SystemColors.Control;
					else
					appData.BackColor = SystemColors.Window;
					// The property has been resolved so the flag is removed
					// from requestedProps
					requestedProps &= ~AppearancePropFlags.BackColor;
				}				
			}

			if ( 0 != ( (int)( requestedProps & AppearancePropFlags.BorderColor ) )
				)
			{
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					appData.BorderColor = SystemColors.WindowFrame;
					// The property has been resolved so the flag is removed
					// from requestedProps
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}				
			}

			if ( 0 != ( (int)( requestedProps & AppearancePropFlags.BorderColor3DBase ) )
				)
			{
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
				{
					appData.BorderColor3DBase = SystemColors.Control;
					// The property has been resolved so the flag is removed
					// from requestedProps
					requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
				}				
			}

			if ( 0 != ( (int)( requestedProps & AppearancePropFlags.ForeColor ) )
				)
			{
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appData.ForeColor = SystemColors.WindowText;
					// The property has been resloved so the flag is removed
					// from requestedProps
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}				
			}
    
			// Some enum property defaults that don't require context

			if ( requestedProps == 0 )
				return;

			if ( 0 != ( (int)( requestedProps & AppearancePropFlags.ImageHAlign ) )
				)
			{
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
				{
					// Default it to left to mimic v1.2 behavior
					appData.ImageHAlign = HAlign.Left;
					// The property has been resloved so the flag is removed
					// from requestedProps
					requestedProps ^= AppearancePropFlags.ImageHAlign;
				}				
			}

			if ( 0 != ( (int)( requestedProps & AppearancePropFlags.ImageVAlign ) )
				)
			{
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
				{
					// Default it to middle to mimic v1.2 behavior
					appData.ImageVAlign = VAlign.Middle;
					// The property has been resolved so the flag is removed
					// from requestedProps
					requestedProps ^= AppearancePropFlags.ImageVAlign;
				}				
			}

			if ( 0 != ( (int)( requestedProps & AppearancePropFlags.TextHAlign ) )
				)
			{
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
				{
					// Default it to left to mimic v1.2 behavior
					appData.TextHAlign = HAlign.Left;
					// The property has been resolved so the flag is removed
					// from requestedProps
					requestedProps ^= AppearancePropFlags.TextHAlign;
				}				
			}

			if ( 0 != ( (int)( requestedProps & AppearancePropFlags.TextVAlign ) )
				)
			{
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
				{
					// Default it to middle to mimic v1.2 behavior
					appData.TextVAlign = VAlign.Middle;
					// The property has been resloved so the flag is removed
					// from requestedProps
					requestedProps ^= AppearancePropFlags.TextVAlign;
				}				
			}
            
			if ( 0 != ( (int)( requestedProps & AppearancePropFlags.ImageBackgroundStyle ) )
				)
			{
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.ImageBackgroundStyle ) )
				{
					// Default it to center to mimic v1.2 behavior
					appData.ImageBackgroundStyle = ImageBackgroundStyle.Centered;
					// The property has been resloved so the flag is removed
					// from requestedProps
					requestedProps ^= AppearancePropFlags.ImageBackgroundStyle;
				}				
			}
		}

		#endregion // Resolve Appearance
		#region SynchTextBoxProperties
		internal void SynchTextBoxProperties()
		{
			if( this.textbox != null )
			{
				AppearanceData appData = new AppearanceData();

				this.ResolveAppearance( ref appData,
					AppearancePropFlags.AllRenderingRequired &
					~( AppearancePropFlags.ImageAlpha
					| AppearancePropFlags.ImageBackground
					| AppearancePropFlags.ImageBackgroundAlpha
					| AppearancePropFlags.ImageBackgroundOrientation
					| AppearancePropFlags.ImageBackgroundStyle
					| AppearancePropFlags.ImageHAlign
					| AppearancePropFlags.ImageVAlign ) );

                // A disabled combo hides its text box, and the text element paints the disabled
                // text instead.
                this.Textbox.Visible = this.Enabled;
                
				if ( !this.Enabled && appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled) )
					this.textbox.BackColor=appData.BackColorDisabled;
				else
					this.textbox.BackColor=appData.BackColor;

				if ( !this.Enabled && appData.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled) )
					this.textbox.ForeColor=appData.ForeColorDisabled;
				else
					this.textbox.ForeColor=appData.ForeColor;
                
				HorizontalAlignment newAlign =  HorizontalAlignment.Left;

				switch ( appData.TextHAlign )
				{					
					case HAlign.Left:
					case HAlign.Default:
						newAlign = HorizontalAlignment.Left;
						break;
					case HAlign.Right:
						newAlign = HorizontalAlignment.Right;
						break;
					case HAlign.Center:
						newAlign = HorizontalAlignment.Center;
						break;
				}
				this.textbox.TextAlign = newAlign;
				// A new font is built only when the resolved appearance differs from the text
				// box's current font; the rest of the text box settings are applied every time.
				if ( !appData.IsSameFont( this.Font, this.textbox.Font ) )
				{
					Font font = this.Font;
					Font newFont = appData.CreateFont( this.Font );
			
					if ( newFont != null )
						font = newFont;
				
					this.textbox.Font = font;
					
					// Don't dispose the font if the text box holds on to the new object.
					//
					if ( null != newFont && !object.ReferenceEquals( this.textbox.Font, newFont ) )
						newFont.Dispose();

					newFont = null;
				}

				this.textbox.ContextMenu = this.ContextMenu;
			}
		}
		#endregion // SynchTextBoxProperties
		#region OnPropertyChanged
		/// <summary>
		/// Notifies of the UltraGridBase portion of this contol that a property value of this control has changed.
		/// </summary>
		/// <param name="e">PropChangeInfo.</param>
		/// <remarks> This method is called to notify of changes in UltraGrid specifc properties that don't
		/// appear as properties of UltraGridBase, for example Appearance, PrintStyle e.t.c. This methodcan
		/// be overriden in derived class to handle notificaitons of those changes. However, it should never
		/// be called directly.</remarks>
		protected override void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
		{
			if ( null != e.ChangeInfo && e.ChangeInfo.PropId is PropertyIds &&
				PropertyIds.Appearance == (PropertyIds)e.ChangeInfo.PropId )
			{
				this.UIElement.DirtyChildElements( true );

				this.UIElement.VerifyChildElements( true );
				this.SetIdealHeight( );
			}

            // Always dirty the child elements in here since UltraCombo
            // can contain lots of different values that are cached
            // in the member elements.
            //
            this.UIElement.DirtyChildElements();
            base.OnPropertyChanged (e);
		}
		#endregion // OnPropertyChanged

		#region OnBasePropChanged
		/// <summary>
		/// Called whenever something has changed on one of the property objects, which are. Appearance, BorderStyle, etc.
		/// </summary>
		/// <param name="propChange">Identifies what and how something has changed.</param>
		protected override void OnBasePropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			try
			{
				// Use the cached RootAppearance instead of the Appearance property value, because we don't 
				// want it to instantiate the value.
				if (this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance)
				{
					this.UIElement.DirtyChildElements( true );

					this.UIElement.VerifyChildElements( true );
					this.SetIdealHeight( );

					this.NotifyPropChange( PropertyIds.Appearance, propChange );
				}
				else if ( this.HasButtonAppearance && propChange.Source == this.buttonAppearanceHolder.RootAppearance)
				{
					this.UIElement.DirtyChildElements( true );

					this.UIElement.VerifyChildElements( true );

					this.NotifyPropChange( PropertyIds.ButtonAppearance, propChange );
				}
				else if ( propChange.Source == this.DisplayLayout )
				{
					// A font change on the layout needs fresh caption metrics and a new ideal
					// height; the general appearance handling below is skipped for it.
					if ( propChange.FindPropId( AppearancePropIds.FontData ) != null )
					{
						this.DisplayLayout.ClearCachedCaptionHeight( );
						this.DisplayLayout.OnBaseFontChanged( );

						this.DisplayLayout.DirtyGridElement( );
						this.SetIdealHeight( );
						// We don't need to go through the normal logic that occurs when an appearance property changes.
						return;
					}

					switch ((PropertyIds)propChange.PropId)
					{
						case PropertyIds.Appearance:

						case PropertyIds.CaptionAppearance:
						{
							bool dirtyLayoutOnly = true;

							// A change with no trigger may involve the font, so the cached caption
							// height is cleared.
							if ( null == propChange.Trigger )
							{
								this.DisplayLayout.ClearCachedCaptionHeight( );
								this.DisplayLayout.OnBaseFontChanged( );
							}

							// Image changes repaint the whole control; other appearance changes
							// only dirty the grid element.
							if ( null != propChange.FindPropId( AppearancePropIds.Image ) )
								dirtyLayoutOnly = false;

							if ( dirtyLayoutOnly )
							{
								this.DisplayLayout.DirtyGridElement( false );
							}
							else 
							{
								this.Invalidate( );
							}
						}
							break;
						case PropertyIds.Caption:
							this.DisplayLayout.DirtyGridElement( );
							break;

						case PropertyIds.BorderStyle:
							{
								this.DisplayLayout.DirtyGridElement( );
							}
							break;

						case PropertyIds.AlphaBlendEnabled:

						case PropertyIds.RowConnectorColor:

						case PropertyIds.RowConnectorStyle:
						{
							bool dirtyLayoutOnly = true;

							if ( null != propChange.FindPropId( AppearancePropIds.Image ) )
								dirtyLayoutOnly = false;

							if ( dirtyLayoutOnly )
							{
								this.DisplayLayout.DirtyGridElement( false );
							}
							else 
							{
								this.Invalidate( );
							}
						}
							break;

						case PropertyIds.ColScrollRegions:

						case PropertyIds.RowScrollRegions:

						{
							// Hiding, removing or scrollbar changes on scroll regions change the
							// layout; any other change only needs a repaint.
							if ( null != propChange.FindPropId( PropertyIds.Hidden )
								|| null != propChange.FindPropId( PropertyIds.Scrollbar )
								|| null != propChange.FindPropId( PropertyIds.Remove ) )
							{
								this.DisplayLayout.DirtyGridElement( );	
							}
							else
							{
								this.Invalidate( );	
							}

							break;
						}
						case PropertyIds.Scrollbars:
							this.DisplayLayout.UIElement.DirtyChildElements();
							break;
					}
				}
			}
			finally
			{
				base.OnBasePropChanged( propChange );
			}
		}
		#endregion // OnBasePropChanged

		/// <summary>
		/// PerformKeyAction
		/// </summary>
		/// <param name="actionCode"></param>
		/// <param name="shiftKeyDown"></param>
		/// <param name="ctlKeyDown"></param>
		protected internal override bool PerformKeyAction
		
			(
				System.Enum actionCode,
				bool shiftKeyDown, 
				bool ctlKeyDown
			)
		{
			return this.PerformAction( (UltraComboAction)actionCode, shiftKeyDown, ctlKeyDown, true );
		}

		#region State
		/// <summary>
		/// Returns the current state of the combo.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraComboState CurrentState
		{
			get
			{
				long	state = 0;

				if ( ActiveRow != null )
					state |= (long)UltraComboState.HasActiveRow;

				if ( IsDroppedDown )
					state |= (long)UltraComboState.DroppedDown;

				if ( DropDownStyle != UltraComboStyle.DropDownList )
					state |= (long)UltraComboState.Editable;

				return (UltraComboState)state;
			}
		}
		#endregion // State

		#region SelectDropDownItemFromText

		/// <summary>
		/// Selects the item from the drop down corresponding to the text specified.
		/// </summary>
		/// <param name="text"></param>
		/// <returns>The selected text.</returns>
		internal string SelectDropDownItemFromText( string text )
		{
			// Call initialize value memeber to make sure we have the DisplayMember initialized.
			// Call this before the below code in case it sets the DisplayMember.
			//
			this.InitializeValueMemberIfToFirstColumn( );

			// pick the column/index to match with the text
			string displayMemberResolved = this.DisplayMemberResolved;

            if (displayMemberResolved == null || displayMemberResolved.Length < 1)
            {
                return null;
            }
            if (text == null)
			{
				text = string.Empty;
			}
			int lenBeforeString = 0;

			int selectedItemIndex = -1;
            // With AutoEdit the lookup matches a partial prefix; otherwise only a whole item text
            // matches.
            if (autoEdit)
            {
                ((Infragistics.Win.IValueList)this).GetValue(text, ref selectedItemIndex, lenBeforeString, true);
            }
            else
            {
                ((Infragistics.Win.IValueList)this).GetValue(text, ref selectedItemIndex);
            }
			((Infragistics.Win.IValueList)this).SelectedItemIndex = selectedItemIndex;
			// The index is range-checked because a failed lookup leaves -1, and then null is
			// returned.
			if ( selectedItemIndex >= 0 && selectedItemIndex < ((Infragistics.Win.IValueList)this).ItemCount )
				return ((Infragistics.Win.IValueList)this).GetText( selectedItemIndex );

			return null;
		}
		#endregion // SelectDropDownItemFromText

		#region AutoEdit

		/// <summary>
		/// Determines whether the item in the list highlights when text is entered that matches.
		/// </summary>
				/// <remarks>
		/// <p class="body">AutoEdit is the property that determines whether or not when a character(s) are typed, the TextBox will highlight the matching item, which in turn will copy that item into the TextBox. If AutoEdit is set to False, text typed will not be copied to the TextBox.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Behavior"), 
		  LocalizedDescription("LD_UltraCombo_P_AutoEdit") ]
		public bool AutoEdit
		{
			get
			{
				return this.autoEdit;
			}

			set
			{
				if( this.autoEdit != value )
				{
					this.autoEdit = value;
					this.NotifyPropChange( PropertyIds.AutoEdit );
				}
			}
		}
		/// <summary>
		/// Indicates whether the AutoEdit should be serialized at design time.
		/// </summary>
		protected bool ShouldSerializeAutoEdit()
		{ 
			return false == this.autoEdit;
		} 
		
		/// <summary>
		/// Restores the AutoEdit property to its default value.
		/// </summary>
		public void ResetAutoEdit()
		{
			this.AutoEdit = true;
		}
		#endregion // AutoEdit

		#region EventManager

		/// <summary>
		/// Returns the event manager of the combo.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ComboEventManager EventManager
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new ComboEventManager( this );

				return this.eventManager;
			}
		}
		#endregion // EventManager

		#region UltraCombo.Value

		/// <summary>
		/// Called when the data source has finished initializing.
		/// </summary>
		internal void InternalDataSourceInitialized( )
		{
			// This applies only when a Value was set before the rows existed and no text has been
			// shown yet; text that is already set is left alone.
			if ( null != this.selectedValue )
			{
				if ( null == this.Text || this.Text.Length <= 0 )
				{
					// get the index from the value member column
					//
					((IValueList)this).GetText( this.selectedValue, ref this.lastIndex );

					// notify the value list that the selected index has changed
					//
					((IValueList)this).SelectedItemIndex = this.lastIndex;

					// update the combo's text
					//
					string newVal = "";
                    
					if ( this.lastIndex >= 0 )
						newVal = ((IValueList)this).GetText( this.lastIndex );

					// The conditional returns newVal unchanged; an unmatched value gives an empty
					// string, because newVal starts out empty.
					this.Text = null != newVal ? newVal : null;
				}
			}
		}

		/// <summary>
		/// Used to get/set the bound data value.  This is the "hidden"
		/// data from the ValueMemberColumn that used to bind data in an
		/// underlying non-displayed data source to the combo's SelectedValue property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		 Browsable( false ),
		 DefaultValue( null ),
		 Bindable( true )]
		public object Value
		{
			get
			{
				if( DesignMode )
					return null;

				return this.selectedValue;
			}

			set
			{
                // Check for null instead of always calling Equals, since Equals throws a NullReferenceException
                if (!dontCheckValueBeingOldValue && value != null && selectedValue != null && value.Equals(selectedValue))
                    return;

				// if the value is actually changing then set the value
				// and synchronize out selected index and text with it
				//
				if ( dontCheckValueBeingOldValue || value != this.selectedValue )
				{
                    // inValueSet stops recursion: setting Text below runs the Text setter, which
                    // would otherwise map the text back to a value and set Value again.
                    if (!this.inValueSet)
                    {
    					this.inValueSet = true;
	
						try
						{
							// save the new value
							//
							this.selectedValue = value;

							// Call GetText to synchronize our internal state
							//
							if ( !this.Initializing )
							{

								if ( null == this.selectedValue )
								{
									this.lastIndex = -1;
									this.Text = String.Empty;
									((IValueList)this).SelectedItemIndex = this.lastIndex;
								}
								else
								{
									// get the index from the value member column
									//
									((IValueList)this).GetText( this.selectedValue, ref this.lastIndex );

									// notify the value list that the selected index has changed
									//
									((IValueList)this).SelectedItemIndex = this.lastIndex;

									// update the combo's text
									//
									string text = null;
	    
									if ( this.lastIndex >= 0 )
										text = ((IValueList)this).GetText( this.lastIndex );

									if ( null != text )
									{
										bool inAutoEdit = false;

										if ( null != this.Textbox )
											inAutoEdit = this.Textbox.InAutoEditMode;

										// Outside auto-edit, UpdateDisplayText also records
										// lastIndex and repaints or selects the text; during
										// auto-edit the text is assigned directly so the typed
										// prefix is not replaced.
										if (!inAutoEdit && !this.Text.Equals( text ))
										{
											this.UpdateDisplayText( text );
										}
										else if (!this.Text.Equals( text ))
										{
											this.Text = text;
										}

									}
									else
									{
										this.Text = String.Empty;
										this.lastIndex = -1;
										((IValueList)this).SelectedItemIndex = this.lastIndex;
									}
								}

								// Invalidate the UIElements rect since we changed the value
								//
								this.UIElement.Invalidate();

								// The Text setter clears this flag again in its finally block, so
								// suppression covers only the one nested set it makes.
								if( !this.dontFireValueChanged )
									this.FireEvent( ComboEventIds.ValueChanged, new EventArgs() );
							}
						}
						finally
						{
							this.inValueSet = false;
						}
					}
				}
			}
		}
		#endregion // UltraCombo.Value

		#region Event Firing Methods

		#region FireInitializeLayout
		/// <summary>
		/// Raises the InitializeLayout event of an object.
		/// </summary>
		/// <param name="e"><see cref="Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs"/> that contains the event data.</param>
		protected internal override void FireInitializeLayout( InitializeLayoutEventArgs e )
		{
			base.FireInitializeLayout (e);

			// use FireEvent
			this.FireEvent( ComboEventIds.InitializeLayout, e );
		}
		#endregion //FireInitializeLayout

		#region OnInitializeLayout

		/// <summary>
		/// Invokes the InitializeLayout event
		/// </summary>
		/// <param name="e">InitializeLayoutEventArgs object that provides the arguments for the event</param>
		protected virtual void OnInitializeLayout( InitializeLayoutEventArgs e )
		{
			InitializeLayoutEventHandler eh = (InitializeLayoutEventHandler)this.Events[ EVENT_INTIALIZELAYOUT ];

			if ( null != eh )
				eh( this, e );    		
		}

		#endregion //OnInitializeLayout

		#region OnAfterDropDown

		/// <summary>
		/// Invokes the AfterDropDown event
		/// </summary>
		/// <param name="e">EventArgs object that provides the arguments for the event</param>
		protected virtual void OnAfterDropDown( EventArgs e )
		{
            EventHandler eh = (EventHandler)this.Events[ EVENT_AFTERDROPDOWN ];

			if ( null != eh )
				eh( this, e );    
		}

		#endregion //OnAfterDropDown

		#region OnAfterCloseUp

		/// <summary>
		/// Invokes the AfterCloseUp event
		/// </summary>
		/// <param name="e">EventArgs object that provides the arguments for the event</param>
		protected virtual void OnAfterCloseUp( EventArgs e )
		{
            EventHandler eh = (EventHandler)this.Events[ EVENT_AFTERCLOSEUP ];

			if ( null != eh )
				eh( this, e );    		
		}	
		#endregion //OnAfterCloseUp

		#region OnBeforeDropDown

		/// <summary>
		/// Invokes the BeforeDropDown event
		/// </summary>
		/// <param name="e">CancelEventArgs object that provides the arguments for the event</param>
		protected virtual void OnBeforeDropDown( System.ComponentModel.CancelEventArgs e )
		{
            CancelEventHandler eh = (CancelEventHandler)this.Events[ EVENT_BEFOREDROPDOWN ];

			if ( null != eh )
				eh( this, e );    
		}

		#endregion //OnBeforeDropDown

		#region FireRowSelected

		/// <summary>
		/// Raises the RowSelected event
		/// </summary>
		protected override void FireRowSelected(RowSelectedEventArgs e)
		{

			RowSelectedEventHandler eh = (RowSelectedEventHandler)this.Events[ EVENT_ROWSELECTED ];

			if ( null != eh )
			{
				// Use FireEvent 
				this.FireEvent( ComboEventIds.RowSelected, e );
			}
		}

		#endregion // FireRowSelected

		#region OnRowSelected

		/// <summary>
		/// Invokes the RowSelected event
		/// </summary>
		/// <param name="e">RowSelectedEventArgs object that provides the arguments for the event</param>
		protected virtual void OnRowSelected( RowSelectedEventArgs e )
		{
            RowSelectedEventHandler eh = (RowSelectedEventHandler)this.Events[ EVENT_ROWSELECTED ];

			if ( null != eh )
				eh( this, e );    
		}	
		#endregion //OnRowSelected

		#region FireInitializeRow

		/// <summary>
		/// Raises the InitializeRow event
		/// </summary>
		protected internal override void FireInitializeRow(InitializeRowEventArgs e)
		{
			InitializeRowEventHandler eh = (InitializeRowEventHandler)this.Events[ EVENT_INTIALIZEROW ];

			if ( null != eh )
			{
				// Use FireEvent 
				this.FireEvent( ComboEventIds.InitializeRow, e );
			}
		}

		#endregion //FireInitializeRow

		#region OnSelectingNextControl

		/// <summary>
		/// Called when the selection is changing to another control. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called before OnLeave and OnValidating when the focus changes.</p>
		/// </remarks>
		protected internal override void OnSelectingNextControl()
		{
			// The list is closed before focus leaves, since this runs ahead of OnLeave and
			// validation.
			if ( this.IsDroppedDown )
				this.CloseUpList();
		}

		#endregion // OnSelectingNextControl

		#region OnInitializeRow

		/// <summary>
		/// Invokes the InitializeRow event
		/// </summary>
		/// <param name="e">InitializeRowEventArgs object that provides the arguments for the event</param>
		protected virtual void OnInitializeRow( InitializeRowEventArgs e )
		{
			InitializeRowEventHandler eh = (InitializeRowEventHandler)this.Events[ EVENT_INTIALIZEROW ];

			if ( null != eh )
				eh( this, e );    		
		}

		#endregion //OnInitializeRow

		#region OnActiveRowChange

		/// <summary>
		/// Invoked when the ActiveRow has been set for this ultracombo 
		/// either thru keyboard or thru code
		/// </summary>
		/// <param name="newActiveRow">Newly active row.</param>
		/// <param name="scrollIntoView">Determines whether the active row should be scrolled into visible area.</param>
        protected internal override bool OnActiveRowChange(UltraGridRow newActiveRow, bool scrollIntoView)
		{
			if ( newActiveRow == null )
			{
				// Clearing the active row clears the value and the displayed text. Returning false
				// leaves it to the ActiveRow setter to clear currentActiveRow.
				this.Value = null;
				this.UpdateDisplayText( string.Empty );

                // Return false so that the ActiveRow property setter 
                // properly sets the currentActiveRow.
                //
				return false;
			}
            
            // currentActiveRow is assigned here, before Value is set, because the Value setter
            // moves the selected index, and that can reach this method again.
            this.currentActiveRow = newActiveRow;

			this.lastIndex = this.currentActiveRow.Index;

			// Make the Value setter apply the value even if it equals the old value.
			//
			this.dontCheckValueBeingOldValue = true;

			try
			{
				this.Value = ((IValueList)this).GetValue( this.lastIndex );
			}
			finally
			{
				this.dontCheckValueBeingOldValue = false;
			}
              
            return true;
		}

		#endregion OnActiveRowChange

        /// <summary>
        /// Called when the active row is cleared
        /// </summary>
        /// <param name="update">Notification of whether to update</param>
        protected internal override bool OnActiveRowCleared(bool update)
        {
            this.currentActiveRow = null;
            return true;
        }

		#endregion // Event Firing Methods

		#region OnClick/OnDoubleClick...

        private void TextBox_Click(object sender, System.EventArgs e)
        {
            this.OnClick(e);
        }

        private void TextBox_DoubleClick(object sender, System.EventArgs e)
        {
            this.OnDoubleClick(e);
        }

		private void MapPointFromText( ref System.Drawing.Point point )
		{
			if ( null == this.textbox ) return;

			// The point is mapped from text-box coordinates to combo coordinates through screen
			// space, so the combo's handlers see positions in their own client area.
			point = this.textbox.PointToScreen( point );
			point = this.PointToClient( point );
		}

        private void TextBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			Point textBoxPoint = new Point( e.X, e.Y );
			this.MapPointFromText( ref textBoxPoint );

			System.Windows.Forms.MouseEventArgs ee = 
				new System.Windows.Forms.MouseEventArgs
				( e.Button, e.Clicks, textBoxPoint.X, textBoxPoint.Y, e.Delta );

			this.OnMouseDown( ee );
        }

        private void TextBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Point textBoxPoint = new Point(e.X, e.Y);
            this.MapPointFromText(ref textBoxPoint);

            System.Windows.Forms.MouseEventArgs ee =
                new System.Windows.Forms.MouseEventArgs
                (e.Button, e.Clicks, textBoxPoint.X, textBoxPoint.Y, e.Delta);

            this.OnMouseMove(ee);
        }
        private void TextBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			Point textBoxPoint = new Point( e.X, e.Y );
			this.MapPointFromText( ref textBoxPoint );

			System.Windows.Forms.MouseEventArgs ee = 
				new System.Windows.Forms.MouseEventArgs
				( e.Button, e.Clicks, textBoxPoint.X, textBoxPoint.Y, e.Delta );

			this.OnMouseUp( ee );
        }

        private void TextBox_MouseEnter(object sender, System.EventArgs e)
        {
            if (null != this.element)
				this.element.DirtyChildElements( );
		}

        private void TextBox_MouseLeave(object sender, System.EventArgs e)
        {
            if (null != this.element)
				this.element.DirtyChildElements( );
		}

        private void TextBox_GotFocus(object sender, System.EventArgs e)
        {
            if (null != this.element)
				this.element.DirtyChildElements( );
		}

        private void TextBox_LostFocus(object sender, System.EventArgs e)
        {
            if (null != this.element)
				this.element.DirtyChildElements( );
		}

        private void TextBox_MouseHover(object sender, System.EventArgs e)
        {
            this.OnMouseHover(e);
        }

        private void TextBox_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			Point textBoxPoint = new Point( e.X, e.Y );
			this.MapPointFromText( ref textBoxPoint );

			System.Windows.Forms.MouseEventArgs ee = 
				new System.Windows.Forms.MouseEventArgs
				( e.Button, e.Clicks, textBoxPoint.X, textBoxPoint.Y, e.Delta );

			// Wheel events go to base.OnMouseWheel; the combo's own override, if any, is skipped.
			base.OnMouseWheel( ee );
		}

		#endregion // OnClick/OnDoubleClick...
		#region SizingPropertyCalculation

		/// <summary>
		/// Returns text height - best fit height for the current font.
		/// </summary>
		internal int TextHeight
		{
			get
			{

				AppearanceData appearanceData = new AppearanceData();
				AppearancePropFlags resolveProperties =
					AppearancePropFlags.FontData |
					AppearancePropFlags.FontName |
					AppearancePropFlags.FontSizeDelta |
					AppearancePropFlags.FontBold |
					AppearancePropFlags.FontItalic |
					AppearancePropFlags.FontStrikeout |
					AppearancePropFlags.FontUnderline;

				this.ResolveAppearance( ref appearanceData, resolveProperties );

				Font font = this.Font;
				Font newFont = null;

				newFont = appearanceData.CreateFont( this.Font );
			
				if ( newFont != null )
					font = newFont;

				// A font created from the appearance is used only for measuring and then disposed;
				// the control's own font is never disposed here.
				int height = font.Height;

				if ( newFont != null )
					newFont.Dispose();

				return height;
			}
		}

		/// <summary>
		/// Returns ideal height 
		/// </summary>
		private int IdealHeight
		{
			get
			{
				int idealHeight = this.TextHeight;

				UIElementBorderWidths borderInfo = this.UIElement.GetBorderWidths( this.UIElement.BorderStyle, 
					this.UIElement.BorderSides );

				// The Office display styles draw 2-pixel top and bottom borders whatever the
				// element's border style.
				switch ( this.DisplayStyle )
				{
					case EmbeddableElementDisplayStyle.Office2000:
						borderInfo.Top = borderInfo.Bottom = 2;
						break;
					case EmbeddableElementDisplayStyle.OfficeXP:
					case EmbeddableElementDisplayStyle.Office2003:
						borderInfo.Top = borderInfo.Bottom = 2;
						break;
					default:
						break;
				}

                // Add one pixel for the std border size
                idealHeight += 2 * this.Padding.Height + ( borderInfo.Top + borderInfo.Bottom ) + 2;
                		
				return idealHeight;
			}
		}

		/// <summary>
		/// Makes sure that the property is set
		/// </summary>
		private void SetIdealHeight()
		{
			this.SynchTextBoxProperties();

			// Explicit heights survive when AutoSize is off; the text box is synced either way.
			if ( this.AutoSize )
				this.Height = this.IdealHeight;
		}

		/// <summary>
		/// True will make the combo height readjust to the ideal height of the text element, whenever the Font property changes. Set to false if you want to explicitly set the Height of the control at design-time.
		/// </summary>
		[LocalizedDescription("LD_UltraCombo_P_AutoSize")]
		[LocalizedCategory("LC_Behavior")]
		public bool AutoSize
		{
			get
			{
				return this.autoSize;
			}

			set
			{
				if ( value != this.autoSize )
				{
					this.autoSize = value;

					if ( this.autoSize )
					    this.SetIdealHeight( );

					this.NotifyPropChange( PropertyIds.AutoSize );
				}
			}
		}
        
		/// <summary>
		/// Indicates whether the AutoSize should be serialized at design time.
		/// </summary>
		protected internal bool ShouldSerializeAutoSize()
		{ 
			return false == this.autoSize;
		} 
		
		/// <summary>
		/// Restores the AutoSize property to its default value.
		/// </summary>
		public bool ResetAutoSize()
		{
			return this.AutoSize = true;
		}

		/// <summary>
		/// Amount of space between the text box or label and the edge of the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">The default setting for Padding is 1-pixel, larger values will increase the height of the control.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraCombo_P_Padding")]
		public System.Drawing.Size Padding
		{
			get{ return this.padding; }

			set
			{
				if ( value != this.padding )
				{
					// Negative padding would shrink the text rect below the text element, so it
					// throws before any state changes.
					if ( value.Width < 0 || value.Height < 0 )
						throw new ArgumentOutOfRangeException
							( SR.GetString( "LER_Exception_326" ), value, SR.GetString( "LER_Exception_327" ) );

					this.padding = value;
					this.SetIdealHeight();

					this.NotifyPropChange( PropertyIds.Padding );
				}
			}
		}

		/// <summary>
		/// Indicates whether the Padding should be serialized at design time.
		/// </summary>
		protected bool ShouldSerializePadding()
		{ 
			return ( DEFAULT_PADDING != this.padding.Width ) || ( DEFAULT_PADDING != this.padding.Height );
		} 
		
		/// <summary>
		/// Restores Padding to the default setting (1,1).
		/// </summary>
		public void ResetPadding()
		{
			this.Padding = new Size( DEFAULT_PADDING, DEFAULT_PADDING );
		}

		/// <summary>
		/// OnFontChanged
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFontChanged( System.EventArgs e )
		{
			base.OnFontChanged(e);

			this.SetIdealHeight();

			// invalidate appearance of all children.
			//
			this.UIElement.DirtyChildElements( false );
		}

		#endregion // SizingPropertyCalculation

		#region DisplayMode

		/// <summary>
		/// Gets/Sets the display mode of the combo.
		/// </summary>
		/// <seealso cref="EmbeddableElementDisplayStyle"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LDR_UltraCombo_P_DisplayMode")]
		public EmbeddableElementDisplayStyle DisplayStyle
		{
			get
			{
				return this.displayStyle;
			}

			set
			{
				if ( value != this.displayStyle )
				{
					this.displayStyle = value;

					// The null check covers a call made while fields are still being initialized,
					// before layout can run.
					if ( null != this.UIElement ) // might get called from the field initializer
					{
						// We need to set the height, because the Combo has to recalculate
						// and resize itself to account for the space required for the border.
						//
						this.SetIdealHeight();
						
						this.UIElement.DirtyChildElements();
					}

					this.NotifyPropChange( Infragistics.Win.UltraWinMaskedEdit.PropertyIds.DisplayStyle );
				}
			}
		}

		/// <summary>
		/// Indicates whether the DisplayStyle should be serialized at design time.
		/// </summary>
		protected bool ShouldSerializeDisplayStyle()
		{ 
			return EmbeddableElementDisplayStyle.Standard != this.displayStyle;
		} 
		
		/// <summary>
		/// Restores DisplayStyle.Default to the default (Standard).
		/// </summary>
		public void ResetDisplayStyle()
		{
			this.DisplayStyle = EmbeddableElementDisplayStyle.Standard;
		}
		#endregion // DisplayMode

		/// <summary>
		/// DefaultSize
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				// The default size is 100 x 21
				return new Size( 100, 21 );
			}
		}
	}
}
