using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Permissions;
using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win;
using System.Drawing;
using System.Windows.Automation.Provider;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// UltraToggleEditorBase is the base class for the <see cref="UltraCheckEditor"/> and <see cref="UltraOptionSet"/> controls.
	/// </summary>

	[ToolboxBitmap( typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraCheckEditor.png" ),
	UltraLicense("UltraCheckEditor")]
	[LicenseProvider(typeof(UltraLicenseProvider)),
	DefaultProperty("Checked"),
	DefaultEvent("CheckedChanged"),
	LocalizedDescription("LD_UltraCheckEditor"),
	DefaultBindingProperty("CheckedValue"),
	Designer("Infragistics.Win.UltraWinEditors.UltraCheckEditorDesigner, " + AssemblyRef.Infragistics_WinDesign, typeof(System.ComponentModel.Design.IDesigner))]
	public abstract class UltraToggleEditorBase : UltraControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent, System.ComponentModel.ISupportInitialize
	{
		#region Nested Classes

		internal class UltraToggleEditorUIAutomationStub : EditorControlUIAProviderStub
		{
			internal UltraToggleEditorUIAutomationStub(UltraToggleEditorBase ultraCheckEditor, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner) : base (ultraCheckEditor, editor, editorOwner)
			{
			}

			internal UltraToggleEditorBase UltraToggleEditorBase
			{
				get
				{
					return this.UltraControl as UltraToggleEditorBase;
				}
			}
		}

		/// <summary>
		/// Returned by the CreateAccessibilityInstance method of the <see cref="UltraToggleEditorBase"/> class.
		/// </summary>
		protected class UltraToggleEditorAccessibleObject : System.Windows.Forms.Control.ControlAccessibleObject
		{
			#region Private Members

            private System.Windows.Forms.AccessibleObject editor;

			#endregion Private Members

			#region Constructor

			/// <summary>
			/// Initializes a new instance of the <see cref="UltraToggleEditorAccessibleObject"/> class.
			/// </summary>
			/// <param name="ownerControl">Specifies the owner UltraCheckEditor control</param>
			public UltraToggleEditorAccessibleObject(UltraToggleEditorBase ownerControl) : base(ownerControl)
			{
			}

			#endregion Constructor

			#region Base Class Overrides

			#region GetChild

			/// <summary>
			/// Overides <see cref="System.Windows.Forms.AccessibleObject.GetChild"/>
			/// </summary>
			/// <param name="index">Specifies the AccessibleObject</param>
			/// <returns>Returns AccessibleObject</returns>
			public override System.Windows.Forms.AccessibleObject GetChild(int index)
			{
				// Child 0 is the editor's accessible object, created on first request and cached;
				// other indexes go to the base.
				if (index == 0)
				{
					if (this.editor == null)
					{
						this.editor = ((UltraToggleEditorBase)this.Owner).ToggleEditor.CreateAccessibilityInstance(this, ((UltraToggleEditorBase)this.Owner).OwnerInfo, this.Owner);
                    }

					return editor;
				}
				return base.GetChild(index);
			}

			#endregion GetChild

			#region GetChildCount

			/// <summary>
			/// Overides <see cref="System.Windows.Forms.AccessibleObject.GetChildCount"/>
			/// </summary>
			/// <returns>1</returns>
			public override int GetChildCount()
			{
				// Always one child, the editor's accessible object returned by GetChild(0).
				return 1;
			}

			#endregion GetChildCount

			#region State

			/// <summary>
			/// Overides <see cref="System.Windows.Forms.AccessibleObject.State"/>
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					AccessibleStates state = base.State;

					// Unchecked adds no flag; Checked and Indeterminate add their matching state.
					switch (((UltraToggleEditorBase)this.Owner).CheckState)
					{
						case CheckState.Checked:
							state |= AccessibleStates.Checked;
							break;
						case CheckState.Indeterminate:
							state |= AccessibleStates.Indeterminate;
							break;
					}

					return state;
				}
			}

			#endregion State

			#region GetFocused

			/// <summary>
			/// Overides <see cref="System.Windows.Forms.AccessibleObject.GetFocused"/>
			/// </summary>
			/// <returns>AccessibleObject Object</returns>
			public override System.Windows.Forms.AccessibleObject GetFocused()
			{
				// Focus is reported by the editor child.
				return this.GetChild(0).GetFocused();
			}

			#endregion GetFocused

			#region Name 

			/// <summary>
			/// Gets or sets the name of Accessible object
			/// </summary>
			public override string Name 
			{
				get 
				{
					string accName = base.Name;

					// When no accessible name is set, the editor child's name is used.
					if (accName == null)
						accName = this.GetChild(0).Name;

					return accName;
				}
				set { base.Name = value; } 
			}
			#endregion Name

			#endregion Base Class Overrides
		}
		#endregion Nested Classes

		#region Private Members

		private UltraToggleEditorUIAutomationStub ultraCheckEditorUIAutomationStub = null;

		private UltraToggleEditorUIAutomationStub UltraCheckEditorUIAutomationStub
		{
			get { return this.ultraCheckEditorUIAutomationStub; }
		}
		#endregion Private Members

		/// <summary>
		/// The previous state is inferred from the current one for the toggle-state change
		/// notification: Unchecked gives Checked, Checked gives Unchecked, and Indeterminate falls
		/// through to Unchecked.
		/// </summary>
		internal virtual System.Windows.Forms.CheckState UIAGetPreviousCheckState()
		{
			System.Windows.Forms.CheckState returnVal = System.Windows.Forms.CheckState.Unchecked;

			System.Windows.Forms.CheckState currentState = this.CheckState;
			switch (currentState)
			{
				case System.Windows.Forms.CheckState.Unchecked:
					returnVal = System.Windows.Forms.CheckState.Checked;
					break;

				case System.Windows.Forms.CheckState.Checked:
					returnVal = System.Windows.Forms.CheckState.Unchecked;
					break;
			}
			return returnVal;
		}

		#region CreateUIAutomationProvider
		/// <summary>
		/// Initialize a UI auotmation provider object.
		/// </summary>
		/// <param name="context">Owning <see cref="UltraControlBase"/> object</param>
		/// <returns>An <see cref="IRawElementProviderFragment"/> object that represents this control</returns>
		protected override IRawElementProviderFragment CreateUIAutomationProvider(object context)
		{
			// Only a request for this control itself builds a provider; the stub is created once
			// and reused so later property change events go to the same provider.
			if (context == this)	//if the context is for this control then we need to create a Provider, else we need to notify the stub
			{
				if (this.ultraCheckEditorUIAutomationStub == null)
					this.ultraCheckEditorUIAutomationStub = new UltraToggleEditorUIAutomationStub(this, this.toggleEditor, this.ownerInfo);

				return this.UltraCheckEditorUIAutomationStub.Provider;
			}

			return base.CreateUIAutomationProvider(context);
		}
		#endregion CreateUIAutomationProvider

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion InitializeComponent

		#region Private Vars

		private static readonly bool defaultUseMnemonics = false;

		private const CheckState defaultCheckState = CheckState.Unchecked;
        internal const bool defaultChecked = false;
		private const ContentAlignment defaultCheckAlign = ContentAlignment.MiddleLeft;

		private const EditCheckStyle defaultStyle = EditCheckStyle.Standard;

		private const int DefaultElementPadding = 2;

		private static readonly int defaultControlWidth = 120;
		private static readonly int defaultControlHeight = 20;

		private System.ComponentModel.Container components;

		private UltraLicense license;

		private Color transparentColor = Color.Transparent;

		private	bool lastCheckedValue;

		private bool useMnemonics = defaultUseMnemonics;

		private object checkedValue = defaultChecked;

		private UIElementButtonStyle buttonStyle = Infragistics.Win.UIElementButtonStyle.Default;
		private Color backColorInternal = Color.Empty;
		private CheckState checkState = defaultCheckState;

		private bool isEnteringEditMode = false;

		private GlyphStyle glyphStyle = Infragistics.Win.GlyphStyle.Default;

		private Size nonAutoSize = Size.Empty;

		private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

		#endregion // Private Vars

		#region Data

        private ToggleEditorBase toggleEditor;
        private ToggleEditorBase providedEditor;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		private AppearanceHolder appearanceHolder;

		private bool						isInitializing	= false;
        private GlyphInfoBase glyphInfo;

		/// <summary>
		/// internal reference to the main element. 
		/// </summary>
		internal UltraToggleControlUIElementBase mainElement;
        private UltraToggleEditorOwnerInfoBase ownerInfo;

		EmbeddableMouseDownEventHandler editorMouseDownEventHandler;

		#endregion  Data

		#region Events

		#region BeforeCheckStateChanged

		/// <summary>
		/// Occurs before the check state of the control is changed.
		/// </summary>
		[
		LocalizedDescription("LD_UltraCheckEditor_E_BeforeCheckStateChanged")
		]
		public event ToggleEditorBase.BeforeCheckStateChangedHandler BeforeCheckStateChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFORECHECKSTATECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_BEFORECHECKSTATECHANGED, value );
			}
        }

		private static readonly object			EVENT_BEFORECHECKSTATECHANGED	= new object();

		#endregion // BeforeCheckStateChanged

		#region AfterCheckStateChanged

		/// <summary>
		/// Occurs when the check state of the control is changed.
		/// </summary>
		[
		LocalizedDescription("LD_UltraCheckEditor_E_AfterCheckStateChanged")
		]
		public event ToggleEditorBase.AfterCheckStateChangedHandler AfterCheckStateChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERCHECKSTATECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_AFTERCHECKSTATECHANGED, value );
			}
		}

		private static readonly object			EVENT_AFTERCHECKSTATECHANGED	= new object();

		#endregion // AfterCheckStateChanged

		#region ValidateCheckState

		/// <summary>
		/// Occurs when the check state of the control is changed.
		/// </summary>
		[
		LocalizedDescription("LD_UltraCheckEditor_E_ValidateCheckState")
		]
		public event ToggleEditorBase.ValidateCheckStateHandler ValidateCheckState
		{
			add
			{
				this.Events.AddHandler( EVENT_VALIDATECHECKSTATE, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_VALIDATECHECKSTATE, value );
			}
        }

		private static readonly object			EVENT_VALIDATECHECKSTATE	= new object();

		#endregion // ValidateCheckState

		#region CheckedChanged

		/// <summary>
		/// Occurs when the check state of the control is changed.
		/// </summary>
		[
		LocalizedDescription("LD_UltraCheckEditor_E_CheckedChanged")
		]
		public event System.EventHandler CheckedChanged
		{
			add
			{
				this.Events.AddHandler(EVENT_CHECKEDCHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_CHECKEDCHANGED, value );
			}
		}


		private static readonly object			EVENT_CHECKEDCHANGED = new object();

		#endregion // CheckedChanged

		#region CheckedValueChanged

		/// <summary>
		/// Occurs when the value of the <see cref="Infragistics.Win.UltraWinEditors.UltraToggleEditorBase.CheckedValue"/> property of the control is changed.
		/// </summary>
		[
		LocalizedDescription("LD_UltraCheckEditor_E_CheckedValueChanged")
		]
		public event System.EventHandler CheckedValueChanged
		{
			add
			{
				this.Events.AddHandler(EVENT_CHECKEDVALUECHANGED, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_CHECKEDVALUECHANGED, value);
			}
		}

		private static readonly object			EVENT_CHECKEDVALUECHANGED = new object();

		#endregion CheckedValueChanged

		#region CheckStateChanged

		/// <summary>
		/// Occurs when the check state of the control is changed.
		/// </summary>
		[
		LocalizedDescription("LD_UltraCheckEditor_E_AfterCheckStateChanged")
		]
		public event System.EventHandler CheckStateChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_CHECKSTATECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_CHECKSTATECHANGED, value );
			}
		}

		private static readonly object			EVENT_CHECKSTATECHANGED = new object();

		#endregion // CheckStateChanged

		#endregion // Events

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraToggleEditorBase"/> class.
		/// </summary>
		public UltraToggleEditorBase() : base()
		{
            // WARNING :: DO NOT CHANGE ORDER OR POSITION OF THIS CODE OR THIS COMMENT.
            try
            {
                // A missing license file is tolerated, leaving the license null.
                this.license = LicenseManager.Validate(this.GetType(), this) as UltraLicense;
            }
            // Exceptions caused by a missing license file are swallowed.
            //
            catch (System.IO.FileNotFoundException)
            {
            }
            // Needed before the control is created in order to paint in the AppDesigner
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			this.InitializeComponent();
		}

        internal void HookIntoEditorMouseEvents(EmbeddableUIElementBase element)
        {
            element.MouseDown += this.EditorMouseDownEventHandler;
        }

		/// <summary>
		/// One delegate instance is cached so repeated hooks add the same handler.
		/// </summary>
		private Infragistics.Win.EmbeddableMouseDownEventHandler EditorMouseDownEventHandler
		{
			get 
			{
				if (null == this.editorMouseDownEventHandler)
					this.editorMouseDownEventHandler = new EmbeddableMouseDownEventHandler(this.Editor_MouseDown);

				return this.editorMouseDownEventHandler;
			}
		}

		private void Editor_MouseDown(object sender, EmbeddableMouseDownEventArgs e) 
		{
			// Mouse down messages on the hooked element are consumed here.
			e.EatMessage = true;
        }

		#endregion // Constructor

		#region Base Overrides

		#region Dispose
		/// <summary>
		/// Releases the unmanaged resources used by the UltraCheckEditor and optionally
		/// releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to releases only unmanaged resources.</param>
		protected override void Dispose(bool disposing) 
		{
			
			if (disposing)
				if (components != null)
					components.Dispose();
			
			// Handlers are removed before the editor is disposed so it can no longer call back
			// into this control.
			if (this.toggleEditor != null)
			{
				this.toggleEditor.BeforeCheckStateChanged -= new  ToggleEditorBase.BeforeCheckStateChangedHandler(this.CheckEditor_BeforeCheckChanged);
				this.toggleEditor.AfterCheckStateChanged -= new  ToggleEditorBase.AfterCheckStateChangedHandler(this.CheckEditor_AfterCheckChanged);
				this.toggleEditor.ValidateCheckState -= new  ToggleEditorBase.ValidateCheckStateHandler(this.CheckEditor_ValidateCheckState);
				this.toggleEditor.BeforeEnterEditMode -= new CancelEventHandler(this.CheckEditor_BeforeEnterEditMode);
				this.toggleEditor.AfterEnterEditMode -= new System.EventHandler(this.CheckEditor_AfterEnterEditMode);
				this.toggleEditor.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.CheckEditor_OnSubObjectPropChange);
				this.toggleEditor.ValueChanged -= new System.EventHandler(this.ToggleEditor_ValueChanged);
				this.toggleEditor.Dispose();
				this.toggleEditor = null;
			}

			if (this.providedEditor != null)
			{
				this.providedEditor.Dispose();
				this.providedEditor = null;
			}

			if (this.mainElement != null)
			{
				this.mainElement.Dispose();
				this.mainElement = null;
			}

			base.Dispose( disposing );
		}
		#endregion

		#region OnGotFocus

		/// <summary>
		/// Moves the focus to the editor when the control receives focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus(EventArgs e)
		{
            // Focus is handed to the internal editor before the base raises GotFocus.
            this.ToggleEditor.Focus();
			base.OnGotFocus(e);
		}
		#endregion OnGotFocus

		#region OnPaint

		protected override void OnPaint(PaintEventArgs pe) 
		{
			base.OnPaint( pe );
		}
		#endregion 

		#region ProcessMnemonic
		[UIPermission(SecurityAction.InheritanceDemand, Window=UIPermissionWindow.AllWindows)]
		[UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
		protected override bool ProcessMnemonic(char ch) 
		{
			// The mnemonic toggles the state only when UseMnemonics is on and focus moves here; if
			// focus fails the mnemonic is reported as not handled.
			if (this.UseMnemonics && System.Windows.Forms.Control.IsMnemonic(ch, this.Text)) 
			{
				if (this.Focus()) 
				{
					this.DoCheck();
					return true;
				}
				return false;
			}
			
			return base.ProcessMnemonic(ch);
		}
		#endregion ProcessMnemonic

		#region IsInputChar

		protected override bool IsInputChar(char charCode) 
		{   
			// If the user holds the alt key down the textEditBox
			// won't generate the appropriate mnemonic character
			// as input so return false
			//
			if ((ModifierKeys & Keys.Alt) == Keys.Alt)
				return false;

			return true;
		}
		#endregion IsInputChar

		#region OnEnabledChanged

		protected override void OnEnabledChanged(EventArgs e) 
		{
			// The resolved back color depends on Enabled, so it is recomputed before the base
			// raises the event.
			this.SyncBackColor();
			
			base.OnEnabledChanged( e );

            if (this.UIElement != null)
                this.UIElement.DirtyChildElements();
		}
		#endregion OnEnabledChanged

		#region BackColor
		/// <summary>
		/// Gets or sets the background color for the control.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override Color BackColor 
		{
			get 
			{
				return base.BackColor;
			}
			// The value also goes to BackColorInternal, whose setter resolves the color again, so
			// the base color ends up as the resolved value rather than exactly what was assigned.
			set 
			{
				base.BackColor = value;
				this.BackColorInternal = value;
			}
		}
		#endregion BackColor

		#region OnCreateControl

		protected override void OnCreateControl() 
		{
			base.OnCreateControl();
			// Resolution needs the created control and its style context, so it runs again once
			// the control exists.
			this.SyncBackColor();
		}
		#endregion OnCreateControl

		#region OnChangeUICues

		 /// <summary>
		/// This method will be informed whenever the UICues are created.
		/// It marks the any changed parent control elements DirtyChildElements.
		/// </summary>
		/// 
		/// <param name="e">The UICuesEventArgs event.</param>
		protected override void OnChangeUICues(UICuesEventArgs e)
		{
			base.OnChangeUICues(e);

            if (e.ChangeKeyboard == true && this.ControlUIElement != null)
                this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion OnChangeUICues

		#endregion Base Overrides

		#region Properties

        /// <summary>
        /// The owner is created lazily by the subclass and shared by the internal editor, the
        /// exposed clone and the automation stub.
        /// </summary>
        internal EmbeddableEditorOwnerBase OwnerInfo
        {
            get
            {
                if ( null == this.ownerInfo)
                    this.ownerInfo = this.CreateEditorOwner();

                return this.ownerInfo;
            }
        }

        #region Editor
		/// <summary>
		/// Returns an editor instance that is owned by the client and that contains all the formatting and state information related to the UltrawinEditors.TextEditor.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns an editor instance that is owned by the client and that contains all the formatting and state information related to the UltrawinEditors.TextEditor. The Editor instance is not part of the GridControl. Instead it is part of the client.</p>
		/// </remarks>
		[
		EditorBrowsable(EditorBrowsableState.Advanced),
		Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public EmbeddableEditorBase Editor
		{
			get
			{
				// The editor given to outside callers is a clone with this control's owner,
				// separate from the internal ToggleEditor; SynchronizeEditorProperties keeps the
				// two in step.
				if ( null == this.providedEditor)
				{
					this.providedEditor = this.ToggleEditor.Clone(this.OwnerInfo) as ToggleEditorBase;
				}
				
				return this.providedEditor;
			}
        }

        #endregion //Editor

		#region IsDesignMode

		internal bool IsDesignMode 
		{
			get 
			{
                return this.DesignMode;
			}
		}
		
		#endregion IsDesignMode

        #region ToggleEditor

        /// <summary>
        /// The internal editor is created once by the subclass and all its events are hooked here;
        /// Dispose unhooks the same handlers.
        /// </summary>
        internal ToggleEditorBase ToggleEditor
        {
            get
            {
                if (this.toggleEditor == null)
                {
                    this.toggleEditor = this.CreateEditor();

                    this.toggleEditor.BeforeCheckStateChanged += new ToggleEditorBase.BeforeCheckStateChangedHandler(this.CheckEditor_BeforeCheckChanged);
                    this.toggleEditor.AfterCheckStateChanged += new ToggleEditorBase.AfterCheckStateChangedHandler(this.CheckEditor_AfterCheckChanged);
                    this.toggleEditor.ValidateCheckState += new ToggleEditorBase.ValidateCheckStateHandler(this.CheckEditor_ValidateCheckState);
                    this.toggleEditor.BeforeEnterEditMode += new CancelEventHandler(this.CheckEditor_BeforeEnterEditMode);
                    this.toggleEditor.AfterEnterEditMode += new System.EventHandler(this.CheckEditor_AfterEnterEditMode);
                    this.toggleEditor.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.CheckEditor_OnSubObjectPropChange);
                    this.toggleEditor.ValueChanged += new System.EventHandler(this.ToggleEditor_ValueChanged);
                }

                return this.toggleEditor;
            }
        }

        internal abstract ToggleEditorBase CreateEditor();

        private void ToggleEditor_ValueChanged(object sender, EventArgs e)
        {
            this.SynchronizeRadioButtons(false);
        }

		#endregion // ToggleEditor

		/// <summary>
		/// Returns/sets the color to be used interpreted as transparent when drawing images
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		public Color ImageTransparentColor
		{
			get
			{
				return this.transparentColor;
			}
			set
			{
				if ( value != this.transparentColor )
				{
					this.transparentColor = value;

                    this.ControlUIElement.DirtyChildElements(true);
                    
                    StyleUtils.DirtyCachedPropertyVals(this);

					this.NotifyPropChange( PropertyID.ImageTransparentColor );
				}
			}
        }

        #region ImageTransparentColorResolved
        /// <summary>
        /// Resolved version of the ImageTransparentColor.
        /// </summary>
        internal Color ImageTransparentColorResolved
        {
            get
            {
                object result;
                // The resolved value is cached through StyleUtils; the ImageTransparentColor
                // setter clears the cache so the next read resolves again.
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ImageTransparentColor, out result))
                {
                    result = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ImageTransparentColor, this.ImageTransparentColor, Color.Transparent, Color.Transparent);
                }

                return (Color)result;
            }
        } 
        #endregion //ImageTransparentColorResolved

        internal bool ShouldShowKeyboardCues
        {
            get
            {
                return this.ShowKeyboardCues;
            }
        }

		/// <summary>
		/// Gets/sets the text of the control
		/// </summary>
		///<remarks>
		///	{adoDotNetAI:DataBindingSupport="false"}
		/// </remarks>
		[DefaultValue("")]
		public override string Text
		{
			get 
			{   
			    return this.ToggleEditor.Text;
			}
			set
			{   
				// The editor's Text is the only storage for the text, so the comparison is made
				// against it.
				if (this.ToggleEditor.Text == value)
					return;

                string oldText = this.ToggleEditor.Text;

				this.ToggleEditor.Text = value;

				this.SynchronizeEditorProperties();
				// The text changes the preferred size, so the size is recalculated after the
				// exposed editor is synchronized.
				this.UpdateSize();

                this.ControlUIElement.DirtyChildElements(true);
                this.OnTextChanged(EventArgs.Empty);

                // The Name change is raised only once an automation provider has been created.
                if (this.ultraCheckEditorUIAutomationStub != null)
                {
                    this.RaiseUIAutomationPropertyChangedEvent(AutomationPropertyIds.Name, oldText, value,
                            this.UltraCheckEditorUIAutomationStub.Provider);
                }
            }
		}

		#region CheckState

		/// <summary>
		/// Gets/sets whether the control is Checked, Unchecked, or in the Indeterminate (gray) state.
		/// </summary>
		///<remarks>
		///	{adoDotNetAI:DataBindingSupport="true"}
		/// </remarks>
		[LocalizedDescription("LD_UltraCheckEditor_P_CheckState")]
		[LocalizedCategory("LC_Appearance")]
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[RefreshProperties(RefreshProperties.All)]
		public CheckState CheckState
		{
			get 
			{
                // While the embedded editor is in edit mode its state is the live one; during the
                // enter-edit-mode window the stored field is still reported so the editor's
                // not-yet-initialized value does not leak out.
                return this.ToggleEditor.IsInEditMode && !this.IsEnteringEditMode ? this.toggleEditor.CheckState : this.checkState;
			}
			set
			{
                // Comparing against the resolved getter means an unchanged value raises no events
                // and does no redraw.
                if (this.CheckState == value)
                    return;

                // Undefined enum values are rejected before any event fires or any state is
                // stored.
                if (!Enum.IsDefined(typeof(System.Windows.Forms.CheckState), value))
                    throw new System.ComponentModel.InvalidEnumArgumentException("CheckState", (int)value, typeof(System.Windows.Forms.CheckState));

                // Outside edit mode this control owns the state and raises the events itself;
                // inside edit mode the value is pushed to the editor, whose own events reach this
                // control through the handlers hooked in ToggleEditor.
                if (!this.ToggleEditor.IsInEditMode)
                {
                    CancelEventArgs args = new CancelEventArgs();

                    // only raise this event if the the new value is different
                    if (value != this.checkState)
                    {
                        // Call the event delegates
                        ToggleEditorBase.BeforeCheckStateChangedHandler eventDelegates =
                            (ToggleEditorBase.BeforeCheckStateChangedHandler)(this.Events[EVENT_BEFORECHECKSTATECHANGED]);

                        if (eventDelegates != null)
                            eventDelegates(this, args);
                    }

                    // A cancelled BeforeCheckStateChanged leaves the stored state untouched, but
                    // the radio button sync below still runs.
                    if (!args.Cancel)
                        this.checkState = value;

                    // don't sync if we are initializing
                    if (!this.isInitializing)
                        this.SynchronizeRadioButtons(false);

                    // AfterCheckChangedHelper stores the state again and raises the after events,
                    // so it runs only when the change was not cancelled.
                    if (!args.Cancel)
                    {
                        this.AfterCheckChangedHelper(value, new EventArgs());
                    }
                }
                else
                {
                    this.ToggleEditor.CheckState = value;
                }
				
				this.ControlUIElement.DirtyChildElements(true);

				this.NotifyPropChange( PropertyID.CheckState );
			}
		}

		/// <summary>
		/// Gets/sets whether the control is Checked or not (indeterminate is translated to false).
		/// </summary>
		///<remarks>
		///	{adoDotNetAI:DataBindingSupport="true"}
		/// <p class="body">
		/// Setting Checked = true is eqivalent to setting CheckState = CheckState.Checked
		/// </p>
		/// <p class="body">
		/// Setting Checked = false is eqivalent to setting CheckState = CheckState.Unchecked
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraCheckEditor_P_Checked")]
		[LocalizedCategory("LC_Appearance")]
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[RefreshProperties(RefreshProperties.All)]
		public bool Checked
		{
			get  
			{   
                // Unlike the CheckState getter, this does not look at IsEnteringEditMode.
                // Indeterminate counts as checked here.
                CheckState checkState = this.ToggleEditor.IsInEditMode ? this.toggleEditor.CheckState : this.checkState;
                return checkState != CheckState.Unchecked;
			}
			set  
			{
				if (this.Checked == value)
					return;

				// using the checked property will override
				// an indeterminate state
				//
				if (value == true)
					this.CheckState = CheckState.Checked;
				else
					this.CheckState = CheckState.Unchecked;
				
				this.ControlUIElement.DirtyChildElements(true);

				this.NotifyPropChange( PropertyID.Checked );
			}
		}
		#endregion // CheckState

		#region CheckedValue

		/// <summary>
		/// Gets/sets mapped value for the checked state of the control.
		/// </summary>
		///<remarks>
		///	{adoDotNetAI:DataBindingSupport="true"}
		/// <p class="body">Gets/sets mapped value for the check state of the control. There is an implicit conversion between Checked states and CheckedValue read/write properties.</p>
		/// </remarks>
		[System.ComponentModel.Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public object CheckedValue
		{
			get
            {
                // The stored value is converted back through the data filter on every read, so a
                // bound source sees its own representation.
                return this.ToggleEditor.GetDataFilteredDestinationValue(this.checkedValue, ConversionDirection.EditorToOwner, this.OwnerInfo, this);
			}
			set 
			{
                // The incoming value first passes through the data filter, so the checks below see
                // the editor-side value.
                value = this.ToggleEditor.GetDataFilteredDestinationValue(value, ConversionDirection.OwnerToEditor, this.OwnerInfo, this);

				// This is a reference comparison on object; two separately boxed equal bools count
				// as different and take the full path.
				if (value != this.checkedValue)
				{
                    // Only bool, CheckState, null and DBNull.Value are accepted; anything else
                    // throws.
                    if (!(value is bool) && value != DBNull.Value && value != null && !(value is System.Windows.Forms.CheckState))
						throw new Exception(Shared.SR.GetString("LER_Exception_UltraCheckEditor_Invalid_CheckedValue" ));

					// Null is stored as DBNull.Value so the stored value has one form for "no
					// value".
					object tempValue = value == null ? DBNull.Value : value;

					// Mapping: a CheckState is used as is, true is Checked, false is Unchecked,
					// and null or DBNull is Indeterminate.
					CheckState newState;
					if (value is CheckState)
						newState = (CheckState)value;
					else // else if we are not an unmapped CheckState
					{
						newState = CheckState.Indeterminate;
						if (tempValue is bool)
							newState = (bool)tempValue ? CheckState.Checked : CheckState.Unchecked;
					}

					this.CheckState = newState;

					// If a BeforeCheckStateChanged handler cancelled the change, the state differs
					// from newState and the new value is not stored or announced.
					if (this.CheckState == newState)
					{
						this.checkedValue = tempValue;

						this.NotifyPropChange( PropertyID.CheckedValue );
						
						if (this.UIElement != null)
                            this.UIElement.DirtyChildElements();
					}
				}
			}
		}

		#endregion // CheckedValue

		#region CheckAlign

		/// <summary>
		/// Gets/sets where the check mark is displayed on the control.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_CheckAlign")]
		[LocalizedCategory("LC_Behavior")]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ContentAlignment CheckAlign
		{
			get
			{
                return this.ToggleEditor.CheckAlign;
			}
			set
			{
				if (this.CheckAlign == value)
					return;

				if ( !Enum.IsDefined( typeof(ContentAlignment), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("CheckAlign", (int)value, typeof(ContentAlignment));

                this.ToggleEditor.CheckAlign = value;
				
				this.SynchronizeEditorProperties();
				this.UpdateSize();

				this.ControlUIElement.DirtyChildElements(true);

				this.NotifyPropChange( PropertyID.CheckAlign );
			}
		}
		#endregion // CheckAlign

		#region Style

		/// <summary>
		/// Gets/sets appearance of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_Style")]
		[LocalizedCategory("LC_Behavior")]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public EditCheckStyle Style
		{
			get
			{
                return this.ToggleEditor.Style;
			}
			set
			{
				if (this.Style == value)
					return;

				if ( !Enum.IsDefined( typeof(EditCheckStyle), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("Style", (int)value, typeof(EditCheckStyle));


                this.ToggleEditor.Style = value;
				this.SynchronizeEditorProperties();
				this.UpdateSize();
				
				this.ControlUIElement.DirtyChildElements(true);

				this.NotifyPropChange( PropertyID.CheckStyle );
			}
		}

		#endregion // Style

		#region Appearance

		/// <summary>
		/// Returns/sets the appearance object used to display the object element.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
                // The holder is created on first read so reading Appearance alone still gives an
                // object whose changes are routed to OnSubObjectPropChanged.
                if (this.appearanceHolder == null)
				{
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

                return this.appearanceHolder.Appearance;
			}
			set
			{
                // The assignment goes through when there is no holder yet, the holder has no
                // appearance, or a different object is given.
                if ( this.appearanceHolder == null || 
                    !this.appearanceHolder.HasAppearance || 
                     value != this.appearanceHolder.Appearance )
                {
                    if (this.appearanceHolder == null)
                    {
                        this.appearanceHolder = new AppearanceHolder();
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    appearanceHolder.Appearance = value;

                    // sync backcolor
                    this.SyncBackColor();

                    this.NotifyPropChange( CheckEditorPropertyIds.Appearance );
                }
			}
		}
		#endregion // Appearance

		#region HasAppearance

		/// <summary>
		/// Returns true if the Appearance property has been set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
                return appearanceHolder != null &&
                    appearanceHolder.HasAppearance;
			}
		}
		#endregion // HasAppearance

		#region HasHotTrackingAppearance

		/// <summary>
		/// Returns true if the HotTrackingAppearance property has been set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackingAppearance
		{
			get
			{
                return this.ToggleEditor.HasHotTrackingAppearance;
 			}
		}
		#endregion // HasHotTrackingAppearance

		#region HasCheckedAppearance

		/// <summary>
		/// Returns true if the CheckedAppearance property has been set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCheckedAppearance
		{
			get
			{
                return this.ToggleEditor.HasCheckedAppearance;
			}
		}
		#endregion // HasCheckedAppearance

		#region HotTrackingAppearance

		/// <summary>
		/// Returns/sets the appearance object used to display the control when the mouse passes over it.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_HotTrackingAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackingAppearance
		{
			get
			{
                return this.ToggleEditor.HotTrackingAppearance;
			}
			set
			{
                // Assigning the current appearance, or null when none is set, is a no-op and
                // raises no change notification.
                if ( this.HasHotTrackingAppearance && this.HotTrackingAppearance == value ||
                    !this.HasHotTrackingAppearance && value == null )
					return;

                this.ToggleEditor.HotTrackingAppearance = value;

                this.NotifyPropChange( PropertyID.HotTrackingAppearance );
			}
		}
		#endregion // HotTrackingAppearance

		#region CheckedAppearance

		/// <summary>
		/// Returns/sets the appearance object used to display the control when the control is checked.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_CheckedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CheckedAppearance
		{
			get
			{
				return this.ToggleEditor.CheckedAppearance;
			}
			set
			{
                if (this.HasCheckedAppearance && this.CheckedAppearance == value ||
                    !this.HasCheckedAppearance && value == null)
					return;

                this.ToggleEditor.CheckedAppearance = value;

				this.NotifyPropChange( PropertyID.CheckedAppearance );
			}
		}

		#endregion // CheckedAppearance

		/// <summary>
		/// Gets/sets whether the control recognizes ampersand (&amp;) characters as shortcut indicators. 
		/// If this property is set to true, the control recognizes ampersands as such, and the next character in the text string is displayed underlined.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_UseMnemonics")]
		[LocalizedCategory("LC_Behavior")]
		public bool UseMnemonics 
		{
			get 
			{
				return this.useMnemonics;
			}
			set 
			{
				if (value != this.useMnemonics) 
				{
					this.useMnemonics = value;

					this.NotifyPropChange( PropertyID.UseMnemonics );

					if (this.UIElement != null)
                        this.UIElement.DirtyChildElements(true);
				}
			}
		}

		#region	Reset/ShouldSerialize methods

		/// <summary>
		/// Returns true if the UseMnemonic property should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeUseMnemonics()
		{
			return !(this.UseMnemonics == UltraToggleEditorBase.defaultUseMnemonics);
		}

		/// <summary>
		/// Resets the UseMnemonics property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseMnemonics()
		{
			this.UseMnemonics = UltraToggleEditorBase.defaultUseMnemonics;
		}

		#endregion // Reset/ShouldSerialize methods

        #region ButtonStyle

        /// <summary>
        /// Determines the 3D effect used for the drawing of the control.
        /// </summary>
        [
        LocalizedDescription("LD_UltraCheckEditor_P_ButtonStyle"),
        LocalizedCategory("LC_Appearance"),
        DefaultValue(UIElementButtonStyle.Default)
        ]
        public UIElementButtonStyle ButtonStyle
        {
            get { return this.buttonStyle; }
            set
            {
                if (this.buttonStyle != value)
                {
                    if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
                        throw new InvalidEnumArgumentException("ButtonStyle", (int)value, typeof(UIElementButtonStyle));

                    this.buttonStyle = value;

                    // The element is dirtied only once a handle exists.
                    if (this.IsHandleCreated)
                        this.UIElement.DirtyChildElements();

                    this.NotifyPropChange(PropertyID.ButtonStyle);
                }
            }
        }

        /// <summary>
        /// Returns the resolved value for ButtonStyle. This is never Inherit or Default.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UIElementButtonStyle ButtonStyleResolved
        {
            get
            {
                return StyleUtils.GetResolvedButtonStyle(this, StyleUtils.GetMainRole(this), this.buttonStyle, UIElementButtonStyle.Button);
            }
        } 

        #endregion // ButtonStyle

        #region BackColorInternal

        /// <summary>
        /// This property insulates the AppearanceHolder/Appearance properties from the BackColor property.
        /// The AppearanceHolder/Appearance properties can not use the BackColor property because if it is 
        /// not set it should provide system samed color, if AppearanceHolder was set with some beckcolor, it 
        /// has to preserve defined appearance.
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        DefaultValue(typeof(Color), ""),
        ]
        public Color BackColorInternal
        {
            get { return this.backColorInternal; }
            set
            {
                // SyncBackColor runs only on a real change.
                if (value != this.backColorInternal)
                {
                    this.backColorInternal = value;

                    this.SyncBackColor();
                }
            }
        }

        #endregion // BackColorInternal

		/// <summary>
		/// Resolves for the current CheckState, which follows the editor while it is in edit mode.
		/// </summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            this.ResolveAppearance(ref appearance, ref requestedProps, this.CheckState);
        }

        public virtual void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, CheckState checkState)
        {
            // do we want the Checked appearance and do we have one
            if (requestedProps != 0 &&
                ( checkState == System.Windows.Forms.CheckState.Checked && this.ToggleEditor.HasCheckedAppearance ) )
            {
                this.ToggleEditor.CheckedAppearance.MergeData(ref appearance, ref requestedProps);
            }
            else if (requestedProps != 0 && checkState == System.Windows.Forms.CheckState.Indeterminate && this.ToggleEditor.HasIndeterminateAppearance)
                this.ToggleEditor.IndeterminateAppearance.MergeData(ref appearance, ref requestedProps);    

            // Resolution order: checked or indeterminate appearance first, then the app style role
            // if it comes before control settings, then this control's Appearance, then the role
            // if it comes after. Each merge only fills properties still requested, so earlier
            // sources win.
            ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder(this);
            UIRole role = StyleUtils.GetMainRole(this);

            if (resOrder.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            if (requestedProps != 0)
            {
                // Check Editor appearance
                if (this.HasAppearance && resOrder.UseControlInfo)
                    this.Appearance.MergeData(ref appearance, ref requestedProps);
            }

            if (resOrder.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// When no source set a vertical text alignment it is forced to Middle, and the flag is
			// cleared so callers treat it as resolved.
			if ( (requestedProps & AppearancePropFlags.TextVAlign) > 0 &&
				// For the checkbox the text had a bottom valign but the default style has a top valign bias
				// so we'll force it to the center if it is not defined.
				//
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

        }

        #region OnSubObjectPropChanged
        /// <summary>
        /// One delegate instance is cached so the same handler can be unhooked later.
        /// </summary>
        protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                if (this.subObjectPropChangeHandler == null)
                    this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

                return this.subObjectPropChangeHandler;
            }
        }

        /// <summary>
        /// Called when the properties of the AppearanceBase change.
        /// </summary>
        /// <param name="propChangeInfo">Caller can modify PropChangeInfo.Trigger object if it is known that an editor has the same behavior for all modified sub object properties.</param>
        protected void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            // Sub-object changes before the control is created are ignored; only changes whose
            // source is the root of this control's Appearance resize, redraw and get forwarded.
            if (this.Created)
            {
                CheckEditorPropertyIds idPropCategory;

                if (this.HasAppearance &&
					propChangeInfo.Source == this.appearanceHolder.RootAppearance ) 
				{
                    idPropCategory = CheckEditorPropertyIds.Appearance;

                    this.UpdateSize();
                    this.ControlUIElement.DirtyChildElements();
                }
                else
                    return;

                this.NotifyPropChange(idPropCategory, propChangeInfo);
            }
        }
        #endregion // OnSubObjectPropChanged

        #region SynchronizeEditorProperties

        /// <summary>
        /// Only CheckAlign, Style and Text are copied to the exposed editor; other settings are not
        /// synchronized here.
        /// </summary>
        internal virtual void SynchronizeEditorProperties()
        {
            // sync our checkedit with the checkeditor of the toggleeditoredit
            ToggleEditorBase checkEditor = this.Editor as ToggleEditorBase;

            if (checkEditor == null)
                return;

            checkEditor.CheckAlign = this.ToggleEditor.CheckAlign;
            checkEditor.Style = this.ToggleEditor.Style;
            checkEditor.Text = this.ToggleEditor.Text;
        }
		#endregion // SynchronizeEditorProperties

        #region DoCheck

        /// <summary>
		/// This method is called to change the state of the check editor. It will cycle
		/// the state based on the current state.
        /// </summary>
        internal virtual void DoCheck()
        {
            // The cycle is Unchecked to Checked, Indeterminate to Checked, Checked to Unchecked;
            // this method never moves to Indeterminate.
            if (this.CheckState == CheckState.Unchecked)
                this.CheckState = CheckState.Checked;
            else if (this.CheckState == CheckState.Indeterminate)
                this.CheckState = CheckState.Checked;
            else
                this.CheckState = CheckState.Unchecked;
        }
		#endregion // DoCheck

		internal void OnAppStyleChanged()
		{
			this.SyncBackColor();
		}

		#region CheckEditor_OnSubObjectPropChange

		[ SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "propChangeInfo")]
		private void CheckEditor_OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
			// We should be invalidating the control, not the elements themselves.
			if ( this.IsHandleCreated )
				this.Invalidate();

            this.NotifyPropChange( propChangeInfo.PropId, propChangeInfo.Trigger );
		}
		#endregion CheckEditor_OnSubObjectPropChange

		#region CheckEditor_BeforeCheckChanged

		private void CheckEditor_BeforeCheckChanged( object sender, CancelEventArgs e )
		{
			// Call the event delegates
			ToggleEditorBase.BeforeCheckStateChangedHandler eventDelegates =
				(ToggleEditorBase.BeforeCheckStateChangedHandler)(this.Events[EVENT_BEFORECHECKSTATECHANGED]);

			if (eventDelegates != null)
				eventDelegates(this, e);
		}
		#endregion // CheckEditor_BeforeCheckChanged

		#region CheckEditor_AfterCheckChanged

		/// <summary>
		/// The order here matters: the state is stored first so every handler reads the new value,
		/// then AfterCheckStateChanged, CheckStateChanged, CheckedChanged only when the boolean
		/// view flipped, and finally CheckedValue is rebuilt and CheckedValueChanged raised on
		/// every call.
		/// </summary>
		private void AfterCheckChangedHelper(CheckState newVal, EventArgs e)
		{
			this.checkState = newVal;

			// Call the event delegates
			ToggleEditorBase.AfterCheckStateChangedHandler eventDelegates =
				(ToggleEditorBase.AfterCheckStateChangedHandler)(this.Events[EVENT_AFTERCHECKSTATECHANGED]);

			if (eventDelegates != null)
				eventDelegates(this, e);

			this.OnCheckStateChanged();

			// Unchecked to Indeterminate flips Checked from false to true and so raises
			// CheckedChanged; Indeterminate to Checked keeps Checked true and does not.
			if (this.lastCheckedValue != this.Checked)
				this.OnCheckedChanged();

			this.lastCheckedValue = this.Checked;

            // CheckedValue is rebuilt from the state: Indeterminate becomes DBNull.Value, the
            // other states become a bool.
            switch (this.CheckState)
            {
                case CheckState.Indeterminate:
                    this.checkedValue = DBNull.Value;
                    break;
                default:
					this.checkedValue = ( CheckState.Checked == this.CheckState );
                    break;
            }

            this.OnCheckedValueChanged();
        }
        
        private void CheckEditor_AfterCheckChanged( object sender, EventArgs e )
		{
            this.AfterCheckChangedHelper( this.ToggleEditor.CheckState, e );
        }
		#endregion // CheckEditor_AfterCheckChanged

		#region CheckEditor_ValidateCheckState

		internal void CheckEditor_ValidateCheckState( object sender, ValidateCheckStateEventArgs e )
		{
			// Call the event delegates
			ToggleEditorBase.ValidateCheckStateHandler eventDelegates =
				(ToggleEditorBase.ValidateCheckStateHandler)(this.Events[EVENT_VALIDATECHECKSTATE]);

			if (eventDelegates != null)
				eventDelegates(this, e);
		}
		#endregion // CheckEditor_ValidateCheckState

		#region OnCheckStateChanged

		/// <summary>
        /// Called after the value of the CheckState property is changed.
		/// </summary>
		protected virtual void OnCheckStateChanged()
		{
			EventHandler eventDelegates = (EventHandler)(this.Events[EVENT_CHECKSTATECHANGED]);

			if (eventDelegates != null) eventDelegates( this, EventArgs.Empty );
        }
		#endregion // OnCheckStateChanged

		#region OnCheckedChanged

		/// <summary>
        /// Called after the value of the Checked property is changed.
		/// </summary>
		protected virtual void OnCheckedChanged()
		{
			EventHandler eventDelegates = (EventHandler)(this.Events[EVENT_CHECKEDCHANGED]);

			if (eventDelegates != null) eventDelegates( this, EventArgs.Empty );
		}
		#endregion // OnCheckedChanged

		#region OnCheckedValueChanged

		/// <summary>
        /// Called after the value of the CheckedValue property is changed.
		/// </summary>
		protected virtual void OnCheckedValueChanged()
		{
			EventHandler eventDelegates = (EventHandler)(this.Events[EVENT_CHECKEDVALUECHANGED]);

			if (eventDelegates != null) eventDelegates( this, EventArgs.Empty );
		}
		#endregion // OnCheckedValueChanged

		#region Reset/Should Serialize methods

		#region ShouldSerializeCheckState

		/// <summary>
		/// Returns true if the Checked property should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCheckState()
		{
			// Only a non-default state is serialized; Unchecked is the default.
			return this.CheckState != CheckState.Unchecked;
		}
		#endregion // ShouldSerializeCheckState

		#region ShouldSerializeCheckAlign

		/// <summary>
		/// Returns true if the CheckAlign property should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCheckAlign()
		{
			return !(this.CheckAlign == defaultCheckAlign);
		}
		#endregion ShouldSerializeCheckAlign

		#region ShouldSerializeChecked

		/// <summary>
		/// Returns true if the Checked property should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeChecked()
		{
			// Indeterminate also counts as checked here, so it is serialized through Checked as
			// well.
			return this.Checked == true;
		}
		#endregion ShouldSerializeChecked

		#region ShouldSerializeStyle

		/// <summary>
		/// Returns true if the Style property should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeStyle()
		{
			return !(this.Style == defaultStyle);
		}
		#endregion ShouldSerializeStyle

		#region ShouldSerializeAppearance

		/// <summary>
		/// Returns true if the Appearance property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}
		#endregion // ShouldSerializeAppearance

		#region ShouldSerializeHotTrackingAppearance

		/// <summary>
		/// Returns true if the HotTrackingAppearance property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeHotTrackingAppearance()
		{
            return this.ToggleEditor.ShouldSerializeHotTrackingAppearance();
        }
        #endregion // ShouldSerializeHotTrackingAppearance

		#region ShouldSerializeCheckedAppearance

		/// <summary>
		/// Returns true if the ShouldSerializeCheckedAppearance property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCheckedAppearance()
		{
            return this.ToggleEditor.ShouldSerializeCheckedAppearance();
		}
		#endregion // ShouldSerializeCheckedAppearance

		#region ResetCheckState

		/// <summary>
		/// Resets the Checked property to default - false
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckState()
		{
			this.CheckState = UltraToggleEditorBase.defaultCheckState;
		}
		#endregion // ResetCheckState

		#region ResetCheckAlign

		/// <summary>
		/// Resets the <see cref="CheckAlign"/> property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The default value for <see cref="CheckAlign"/> is ContentAlignment.MiddleLeft.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckAlign()
		{
			this.CheckAlign = UltraToggleEditorBase.defaultCheckAlign;
		}
		#endregion ResetCheckAlign

		#region ShouldSerializeImageTransparentColor
		/// <summary>
		/// Indicates whether ImageTransparentColor should be serialized.
		/// </summary>
		/// <returns>Returns true if ImageTransparentColor was set.</returns>
		protected bool ShouldSerializeImageTransparentColor()
		{
			return this.transparentColor != Color.Transparent;
		}
		#endregion ShouldSerializeImageTransparentColor

		#region ResetImageTransparentColor
		/// <summary>
		/// Resets ImageTransparentColor to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Transparent;
		}
		#endregion ResetImageTransparentColor

		#region ResetChecked

		/// <summary>
		/// Resets the Checked property to default - false
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetChecked()
		{
			this.Checked = UltraToggleEditorBase.defaultChecked;
		}
		#endregion // ResetChecked

		#region ResetStyle

		/// <summary>
		/// Resets the Style property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyle()
		{
			this.Style = UltraToggleEditorBase.defaultStyle;
		}
		#endregion ResetStyle

		#region ResetAppearance

		/// <summary>
		/// Resets the Appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
                this.appearanceHolder.Reset();

                this.NotifyPropChange( CheckEditorPropertyIds.Appearance );

				this.Invalidate( );
			}
		}

		#endregion // ResetAppearance

		#region ResetCheckedAppearance

		/// <summary>
		/// Resets the CheckedAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckedAppearance()
		{
            if (this.HasCheckedAppearance)
            {
                this.ToggleEditor.ResetCheckedAppearance();
                this.NotifyPropChange(PropertyID.CheckedAppearance);
            }
		}
		#endregion // ResetCheckedAppearance

		#region ResetHotTrackingAppearance

		/// <summary>
		/// Resets the HotTrackingAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackingAppearance()
		{
            if ( this.HasHotTrackingAppearance )
            {
                this.ToggleEditor.ResetHotTrackingAppearance();
                this.NotifyPropChange(PropertyID.HotTrackingAppearance);
            }
		}
		#endregion // ResetHotTrackingAppearance

		#endregion // Reset/Should Serialize methods

        #region IsInputKey

        /// <summary>
        /// Indicates if a specific key value represents an input key that is relevant to this control.
        /// </summary>
        /// <param name="keyData">A <see cref="Keys"/> value the represents the key to test.</param>
        /// <returns>True if the specified key is a regular input key; otherwise, false.</returns>
        protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
        {
            return this.ToggleEditor.IsInputKey(keyData);
        }
        #endregion // IsInputKey

		#region 	 IProvidesEmbeddableEditor.About

		[ 
		DesignOnly(true), 
		LocalizedDescription("LD_UltraCheckEditor_P_About"),
		LocalizedCategory("LC_Design"),
		EditorBrowsable(EditorBrowsableState.Never), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		ParenthesizePropertyName(true),
		Editor( typeof( AboutDialogEditor ), typeof( UITypeEditor ) )
		]
		public object About
		{
			get
			{
				// There's no About box
				return null;
			}
		}
		#endregion 	IProvidesEmbeddableEditor.About

		#region 	 IUltraLicensedComponent.License

		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }
		#endregion	IUltraLicensedComponent.License

        #region OnKeyUp

        /// <summary>
        /// Raises the <see cref="Control.KeyUp"/> event and forwards it to the editor owner if the key is an input key.
        /// </summary>
        /// <param name="e">A <see cref="KeyEventArgs"/> that contains the event data.</param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e); 

            // Only keys the editor treats as input are forwarded to the owner.
            if (this.ToggleEditor.IsInputKey(e.KeyData))
                this.OwnerInfo.RaiseKeyUp(e);
        }
        #endregion //OnKeyUp

        #region ForeColor

        /// <summary>
        /// This property has been removed to eliminate designer code serialization.
        /// Please use the Appearance property to set the foregroud color.
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Advanced),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }
        #endregion // ForeColor

        #region Font
        /// <summary>
        /// This property has been removed to eliminate designer code serialization.
        /// Please use the Appearance property to set the Font.
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Advanced),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }
        #endregion // Font

        #region BackgroundImage
        /// <summary>
        /// This property has been removed to eliminate designer code serialization.
        /// Please use the Appearance.Image property to set the background image.
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Advanced),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }
        #endregion // BackgroundImage

		#region DefaultSize

		/// <summary>
		/// Returns the default size of the control
		/// </summary>
		protected override Size DefaultSize 
		{ 
			get { return new System.Drawing.Size(UltraToggleEditorBase.defaultControlWidth, UltraToggleEditorBase.defaultControlHeight); }
		}
		#endregion DefaultSize

		#region UIElement

		/// <summary>
		/// Returns the total area of the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElement UIElement
		{
            get { return this.ControlUIElement; }
		}
		#endregion // UIElement

		#region DataFilter

		/// <summary>
		/// Returns/sets the UltraWinDataSource.IEditorDataFilter instance used to help in conversions to/from data source representation of cell values.
		/// </summary>
		/// <remarks>
		///	{adoDotNetAI:DataBindingSupport="false"}
		/// </remarks>        
		[DefaultValue((string)null)]
		[LocalizedDescription("LD_UltraEditorControl_P_DataFilter")]
		public IEditorDataFilter DataFilter
		{
			get { IEditorDataFilter value = this.ToggleEditor.DataFilter; return value; }
			set
			{
				// Equality is checked against the internal editor only.
				if (value == this.ToggleEditor.DataFilter)
					return;

				// The filter is set on both the exposed clone and the internal editor, since each
				// converts values on its own.
				this.Editor.DataFilter = value;
				this.ToggleEditor.DataFilter = value;

				this.NotifyPropChange(PropertyID.DataFilter);
			}
		}
        #endregion // DataFilter

        #region OnEditorAccessibleEventOccurred

        /// <summary>
		/// Called when an accessibility event occurs on the editor embeddable element object that is exposed through the Editor property.
		/// </summary>
		/// <param name="eventId">The “AccessibleEvents” that occurred.</param>
		/// <remarks>
		/// <p class="body">By default, this method notifies the accessibility clients of the event and, for a value change, of the state change.</p>
		/// </remarks>
		protected internal virtual void OnEditorAccessibleEventOccurred(AccessibleEvents eventId)
		{
			// No notifications are sent before a window handle exists.
			if (!this.IsHandleCreated)
			{
				return;
			}
			switch (eventId)
			{
				case AccessibleEvents.Reorder:
				case AccessibleEvents.ValueChange:
				{
					base.AccessibilityNotifyClients(eventId, -1);

					// A value change also raises a state change and a toggle-state automation
					// event from the inferred previous state to the current one.
					if (eventId == AccessibleEvents.ValueChange)
					{
						base.AccessibilityNotifyClients(AccessibleEvents.StateChange, -1);

						// Added null parameter since we don't want to send this notificion to anyone in particular.
						// 
						this.RaiseUIAutomationPropertyChangedEvent(AutomationPropertyIds.ToggleToggleState,
							Infragistics.Win.UIAutomation.Utilities.ConvertCheckStateToToggleState(this.UIAGetPreviousCheckState()),
							Infragistics.Win.UIAutomation.Utilities.ConvertCheckStateToToggleState(this.CheckState), null);
					}
					break;
				}
			}
        } 
        #endregion // OnEditorAccessibleEventOccurred

        #region IsEnteringEditMode
        internal bool IsEnteringEditMode
        {
            get { return this.isEnteringEditMode; }
        } 
        #endregion // IsEnteringEditMode

        #region Event Handlers
        /// <summary>
        /// The flag is set only when entering edit mode was not cancelled, and AfterEnterEditMode
        /// clears it; while set, CheckState reports the stored field.
        /// </summary>
        private void CheckEditor_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            this.isEnteringEditMode = !e.Cancel;
        } 

        private void CheckEditor_AfterEnterEditMode(object sender, EventArgs e)
        {
            this.isEnteringEditMode = false;
        } 
        #endregion // Event Handlers

        #region GlyphStyle
        /// <summary>
        /// Gets/sets the style of the mouse hover glyph.
        /// </summary>
        /// <remarks>
        /// <p class="body">Set the value to Style2003 to use the 2003-style hover glyphs if the
        /// control doesn't have the mouse hovering over it.</p>
        /// </remarks>
		[LocalizedDescription        ("LD_UltraCheckEditor_P_GlyphStyle")]
		[LocalizedCategory           ("LC_Appearance")]
        [Obsolete("The GlyphStyle property has been replaced by the GlyphInfo property.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GlyphStyle GlyphStyle
        {
            get
            {
                return this.glyphStyle;
            }
            set
            {
                if (this.glyphStyle == value)
                    return;

                this.glyphStyle = value;
                
                StyleUtils.DirtyCachedPropertyVals(this);

                this.ControlUIElement.DirtyChildElements(true);

                this.NotifyPropChange(PropertyID.GlyphStyle);

                // Setting GlyphStyle also sets GlyphInfo: Default clears it, Standard and
                // Office2007 pick the matching check box glyphs, and other values leave it as is.
                switch (this.glyphStyle)
                {
                    default:
                        return;
                    case Infragistics.Win.GlyphStyle.Default: 
                        this.ResetGlyphInfo();
                        return;
                    case Infragistics.Win.GlyphStyle.Standard: 
                        this.GlyphInfo = UIElementDrawParams.StandardCheckBoxGlyphInfo;
                        return;
                    case Infragistics.Win.GlyphStyle.Office2007: 
                        this.GlyphInfo = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
                        return;
                }
            }
        }

        /// <summary>
        /// Returns true if the GlyphStyle property should be serialized
        /// </summary>
        protected bool ShouldSerializeGlyphStyle()
        {
            return this.glyphStyle != Infragistics.Win.GlyphStyle.Default;
        }

        /// <summary>
        /// Resets the GlyphStyle property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGlyphStyle()
        {
            this.GlyphStyle = Infragistics.Win.GlyphStyle.Default;
        }

        /// <summary>
        /// Resolved version of the GlyphStyle. 
        /// </summary>
        internal GlyphStyle GlyphStyleResolved
        {
            get
            {
                object glyphStyle;
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.GlyphStyle, out glyphStyle))
                {
                    glyphStyle = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.GlyphStyle, this.GlyphStyle, GlyphStyle.Default, GlyphStyle.Default);
                }

                return (GlyphStyle)glyphStyle;
            }
        }
        #endregion

        #region GlyphInfo

        /// <summary>
        /// Gets/sets the GlyphInfo object that provides the glyphs displayed by the control.
        /// </summary>
        [Editor("Infragistics.Win.SupportDialogs.Glyphs.Design.CheckBoxGlyphInfoUITypeEditor, " + AssemblyRef.Infragistics_WinSupportDialogs, typeof(UITypeEditor))]
        [LocalizedDescription("LD_UltraCheckEditor_P_GlyphInfo")]
        [LocalizedCategory("LC_Appearance")]
        public virtual GlyphInfoBase GlyphInfo
        {
            get
            {
                return this.glyphInfo;
            }
            set
            {
                if (this.glyphInfo == value)
                    return;

                // Glyph size affects the preferred size, so cached style values are cleared and
                // the size is recalculated.
                this.glyphInfo = value;

                StyleUtils.DirtyCachedPropertyVals(this);

                this.UpdateSize();

                this.ControlUIElement.DirtyChildElements(true);

                this.NotifyPropChange(PropertyID.GlyphInfo);
            }
        }

        /// <summary>
        /// Returns true if the GlyphInfo property should be serialized
        /// </summary>
        protected bool ShouldSerializeGlyphInfo()
        {
            return this.glyphInfo != null;
        }

        /// <summary>
        /// Resets the GlyphInfo property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGlyphInfo()
        {
            this.GlyphInfo = null;
        }

        internal abstract GlyphInfoBase GlyphInfoResolved
        {
            get;
        }

        #endregion // GlyphInfo

        #region SyncBackColor
        /// <summary>
        /// The base BackColor is overwritten with the value resolved from the app style role, the
        /// Appearance, BackColorInternal and the enabled state; in design mode this is skipped so
        /// the designer keeps the raw value.
        /// </summary>
        private void SyncBackColor()
        {
            if (this.IsDesignMode)
                return;

            base.BackColor = Infragistics.Win.Utilities.ResolveControlBackColor(
                StyleUtils.GetRole(this, StyleUtils.Role.UltraCheckEditor),
                StyleUtils.GetResolutionOrder(this),
                this.HasAppearance ? this.Appearance : null,
                this.BackColorInternal,
                this.Enabled);

        }
        #endregion // SyncBackColor

        #region CreateEditorOwner
        internal abstract UltraToggleEditorOwnerInfoBase CreateEditorOwner();
        #endregion //CreateEditorOwner

        #region AutoSize
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set
            {
                if (value == this.AutoSize) return;
                // The manual size is remembered before auto-sizing takes over so turning AutoSize
                // off restores it.
                if (value) nonAutoSize = Size;
                base.AutoSize = value;
                if (value)
                    UpdateSize();
                else if (nonAutoSize.Width >= 0 && nonAutoSize.Height >= 0)
                    this.Size = nonAutoSize;
                NotifyPropChange(PropertyID.AutoSize);
            }
        }
        #endregion // AutoSize

        #region GetPreferredSize

        /// <summary>
        /// Returns an ideal size for the control
        /// </summary>
        /// <param name="proposedSize">The custom-sized area for a control.</param>
        /// <returns>Returns a <see cref="System.Drawing.Size"/> representing an ideal size.</returns>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
        {
            // Without AutoSize the base preferred size is used unchanged.
            if (!this.AutoSize)
                return base.GetPreferredSize(proposedSize);

            // Both start at -1 as "not measured yet"; an image adds its size plus 4 to width, so a
            // 16 pixel wide image alone gives a width of 19 and a height of 20.
            int height = -1;
            int width = -1;

            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = (AppearancePropFlags)0x3E00108;
            this.ResolveAppearance(ref appData, ref flags);

            // If there is an image, then use the image size for auto-sizing purposes.
            Font resolvedFont = this.Font;
            // The font resolved from the appearance is used for measuring when it exists; it is
            // created here, so it is disposed in the finally block below.
            Font appFont = appData.CreateFont(resolvedFont);

            if ( appFont != null )
                resolvedFont = appFont;

            Image appImg = appData.GetImage( null );

            if ( appImg != null )
            {
                height = appImg.Height + 4;
                width += appImg.Width + 4;
            }

            // Text adds its width plus 4 and raises the height to at least its height plus 4; a 60
            // by 13 string after a 16 by 16 image gives a width of 83 and a height of 20.
            if (!string.IsNullOrEmpty(this.Text))
            {
                Graphics g = this.OwnerInfo.GetCachedGraphics(this);
                try
                {
                    Size textSize = DrawUtility.MeasureString(g, this.Text, resolvedFont, this.OwnerInfo, this).ToSize();
                    width += textSize.Width + 4;
                    height = Math.Max(height, textSize.Height + 4);
                }
                finally
                {
                    // appFont is disposed only inside the text branch, so it is released only when
                    // there is text to measure.
                    if (appFont != null)
                        appFont.Dispose();
                    
                    this.OwnerInfo.ReleaseCachedGraphics(g);
                }
            }

            if (this.Style == EditCheckStyle.Standard)
            {
                Size glyphSize = UIElementDrawParams.GetGlyphSize(GlyphType.Standard, null);

                ControlUIElementBase element = this.ControlUIElement;

                // Once the control element exists the glyph size is resolved against this owner
                // and element; before that the plain standard glyph size is used.
                if (element != null)
                    glyphSize = UIElementDrawParams.GetGlyphSize(GlyphType.Standard, this.OwnerInfo, this, element);

                // Side alignments put the glyph next to the content: width grows by glyph width
                // plus 2 and height becomes at least the glyph height. Center alignments stack the
                // glyph above or below instead.
                switch (this.CheckAlign)
                {
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight:
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopRight:
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomRight:
                        width += glyphSize.Width + 2;
                        height = Math.Max(height, glyphSize.Height);
                        break;
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.BottomCenter:
                        height += glyphSize.Height + 2;
                        width = Math.Max(width, glyphSize.Width);
                        break;

                    case ContentAlignment.MiddleCenter:
                        // MiddleCenter doubles the content height before adding the glyph; with a
                        // content height of 20 and a 13 pixel glyph the result is 55.
                        height *= 2;
                        height += glyphSize.Height + 2;
                        width = Math.Max(width, glyphSize.Width);
                        break;
                }
            }
            else if (this.Style == EditCheckStyle.Button)
            {
                Infragistics.Win.UIElementButtonState buttonState = Infragistics.Win.UIElementButtonState.Focused;
                Infragistics.Win.UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths(this.ButtonStyleResolved, buttonState);
                width += borderWidths.Left + borderWidths.Right;
                height += borderWidths.Bottom + borderWidths.Top;
            }

            bool useTouch = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(this);

            // With touch metrics on, the touch element size is a floor for both dimensions.
            if (useTouch)
            {
                Size touchSize = Infragistics.Win.Touch.TouchUtilities.GetTouchElementSize(this, Infragistics.Win.Touch.TouchElementSizes.Default);
                height = Math.Max(height, touchSize.Height);
                width = Math.Max(width, touchSize.Width);
            } 

            Size size = new Size(width, height);

            // Minimum and maximum size are applied last so auto-sizing never leaves those bounds.
            this.ApplyBoundsConstraints(ref size);

            return size;
        }

        #endregion

        #region ApplyBoundsConstraints

        /// <summary>
        /// A zero maximum dimension means no limit; the minimum is applied after the maximum, so it
        /// wins when they conflict. For example, with a maximum width of 50 and a minimum of 80, a
        /// proposed width of 100 becomes 80.
        /// </summary>
        private void ApplyBoundsConstraints(ref Size proposedSize)
        {
            Size minimumSize = this.MinimumSize;
            Size maximumSize = this.MaximumSize;

            if (maximumSize.Width == 0)
                maximumSize.Width = Int32.MaxValue;

            if (maximumSize.Height == 0)
                maximumSize.Height = Int32.MaxValue;

            proposedSize.Width = Math.Max(minimumSize.Width, Math.Min(proposedSize.Width, maximumSize.Width));
            proposedSize.Height = Math.Max(minimumSize.Height, Math.Min(proposedSize.Height, maximumSize.Height));
        }

        #endregion

        #region UpdateSize

        /// <summary>
        /// During ISupportInitialize the resize is skipped so designer property order does not
        /// cause repeated resizing; EndInit applies it once.
        /// </summary>
        internal void UpdateSize()
        {
            if( this.AutoSize && !this.isInitializing )
                this.Size = this.GetPreferredSize(this.Size);
        }
        #endregion // UpdateSize

        #region ISupportInitialize

        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
            this.isInitializing = true;
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
            // The flag must be cleared before UpdateSize, which does nothing while initializing.
            this.isInitializing = false;
            this.UpdateSize();
        }
        #endregion // ISupportInitialize

        #region BorderStyle

        /// <summary>
        /// Dteermines the Border style of the control.
        /// </summary>
        [LocalizedDescription("LD_UltraCheckEditor_P_BorderStyle")]
        [LocalizedCategory("LC_Appearance")]
        [Bindable(false)]
        public UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.borderStyle;
            }
            set
            {
                // Undefined values throw even when the value equals the current one.
                if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
                    throw new System.ComponentModel.InvalidEnumArgumentException("BorderStyle", (int)value, typeof(UIElementBorderStyle));

                if (value != this.borderStyle)
                {
                    this.borderStyle = value;

                    this.ControlUIElement?.DirtyChildElements();

                    this.NotifyPropChange(PropertyID.BorderStyle);
                }

            }
        }

        /// <summary>
        /// Returns true if the BorderStyle property should be serialized
        /// </summary>
        protected bool ShouldSerializeBorderStyle()
        {
            return this.borderStyle != UIElementBorderStyle.None;
        }

        /// <summary>
        /// Resets the BorderStyle property to its default value.
        /// </summary>
        public void ResetBorderStyle()
        {
            this.BorderStyle = UIElementBorderStyle.None;
        }
        #endregion // BorderStyle

        #region OnTouchProviderRegistrationChanged

        /// <summary>
        /// Called when a touch provider is registered or unregistered with this object.
        /// </summary>
        /// <param name="touchProvider">Registered or unregistered touch provider. Null if the touch provider list changes on its own, such as if one of the registered providers autodiscovers an ultra touch manager.</param>
        /// <param name="touchProviderListVersion">Current version of the touch provider list. This allows this notification to be ignored based on version as each new notification supersedes all earlier ones. Can be checked against Infragistics.Win.Touch.TouchProviderCollection.Version.</param>
        protected internal override void OnTouchProviderRegistrationChanged(Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion)
        {
            // The size is recalculated first because touch metrics change the preferred size.
            this.UpdateSize();

            bool useTouch = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(this);

            // The internal editor and the exposed clone are updated separately so both use the
            // same touch metrics.
            this.ToggleEditor.OnTouchMetricsChanged(useTouch);
            this.Editor.OnTouchMetricsChanged(useTouch);

            base.OnTouchProviderRegistrationChanged(touchProvider, touchProviderListVersion);
        }

        /// <summary>
        /// Called when something in the TouchProvider chain changes such that the control's resolved touch state needs to change.
        /// </summary>
        /// <param name="invalidate">When true, the control should be invalidated after the state change.</param>
        protected internal override void OnTouchProviderStateChange(bool invalidate)
        {
            this.UpdateSize();

            bool useTouch = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(this);

            this.ToggleEditor.OnTouchMetricsChanged(useTouch);
            this.Editor.OnTouchMetricsChanged(useTouch);

            base.OnTouchProviderStateChange(invalidate);
        }
        #endregion // OnTouchProviderRegistrationChanged

        #region SynchronizeRadioButtons

        internal virtual void SynchronizeRadioButtons(bool tabbedInto)
        {
        }
        #endregion // SynchronizeRadioButtons
        #endregion	Properties
    }
}
