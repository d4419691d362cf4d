namespace Infragistics.Win
{   
	
	/// <summary>
	/// A control that displays a dropdown of months, used by the <see cref="DateTimeEditor"/>.
	/// </summary>    
	/// <seealso cref="MonthDropDown"/>
	/// <seealso cref="DateTimeEditor"/>
	[System.ComponentModel.ToolboxItem(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class MonthDropDownWithUIPermissions : global::Infragistics.Win.MonthDropDown, Infragistics.Win.UIAutomation.IProvideUIAutomation
	{
        /// <summary>
        /// The instance of the UIAProviderStub created in the UIAutomationProvider property.
        /// </summary>
        private MonthDropDownUIAProviderStub uiAutomationProviderStub;

		#region CreateParams

		/// <summary>
		/// The Win32 WS_BORDER window style, which gives the window a thin-line border.
		/// </summary>
		const int WS_BORDER = 0x00800000;

		protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				System.Windows.Forms.CreateParams createParams = base.CreateParams;

				// OR-ing adds the border while keeping every style the base class set.
				createParams.Style |= MonthDropDownWithUIPermissions.WS_BORDER;

				return createParams;
			}
		}

		#endregion //CreateParams

		#region UIAutomationProvider

        /// <summary>
        /// Returns the provider for the object that supports UIAutomation.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.ComponentModel.Browsable(false)]
        public System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                // When coded UI testing is disabled, no stub is ever created and WM_GETOBJECT
                // falls through to the base handling.
                if (UltraControlBase.UIAutomationForCodedUITestingEnabled == false) return null;
                // The stub is created once and reused for the life of the control. Overriding
                // CreateUIAutomationProvider is the way to supply a different stub.
                if (this.uiAutomationProviderStub == null)
                {
                    MonthDropDownWithUIPermissions.MonthDropDownUIAProviderStub stub = CreateUIAutomationProvider(this);
                    this.uiAutomationProviderStub = stub;
                }

                // This assumes CreateUIAutomationProvider returned a non-null stub.
                return this.uiAutomationProviderStub.Provider;
            }
        }

        #endregion UIAutomationProvider

        #region CreateUIAutomationProvider

        /// <summary>
        /// For internal use only. Creates an instance of FragmentRootUIAProviderStub.
        /// </summary>
		public virtual MonthDropDownWithUIPermissions.MonthDropDownUIAProviderStub CreateUIAutomationProvider(object context)
		{
			// The context argument is not used here. The stub is always bound to this control.
			return new MonthDropDownWithUIPermissions.MonthDropDownUIAProviderStub(this);
		}

        #endregion //CreateUIAutomationProvider

		#region Constructor

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="editor">The editor that is associated with this <see cref="MonthDropDown"/> (cannot be null).</param>
		public MonthDropDownWithUIPermissions(DateTimeEditor editor) : base(editor)
		{
        }

		#endregion //Constructor

		#region WndProc

		/// <summary>
		/// Processes window messages.
		/// </summary>
		/// <param name="m">The Windows <see cref="System.Windows.Forms.Message"/> to process.</param>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			switch (m.Msg)
			{
				case Win32.WM_GETOBJECT:
                    // Only the UI Automation root object request is answered here. Other object
                    // ids, and all requests while the provider is null, fall through to
                    // base.WndProc.
                    if (m.LParam.ToInt64() == Win32.UiaRootObjectId && this.UIAutomationProvider != null)
                    {
                        UIAutomation.Utilities.VerifyAutomationCache();

                        m.Result = System.Windows.Automation.Provider.AutomationInteropProvider.ReturnRawElementProvider(
                                        m.HWnd, m.WParam, m.LParam, this.UIAutomationProvider);
                        // Returning keeps base.WndProc from processing the message again and
                        // replacing m.Result.
                        return;
                    }

					break;

				// When this is an embeddable editor we need to process WM_LBUTTONDOWN in order
				// to check the Control.MouseButtons property to see if a button is down
				case Win32.WM_LBUTTONDOWN:
					{
						// Captured before DefWndProc so that a change in the pressed buttons
						// caused by the default processing can be detected afterwards.
						System.Windows.Forms.MouseButtons mouseButtons = System.Windows.Forms.Control.MouseButtons;

                        // Make sure we call the default wndproc.
						this.DefWndProc(ref m);

                        // DefWndProc could have disposed of the control so simply return after
                        // that. Otherwise things like b/g erase can cause NRE because the hwnd
                        // will be destroyed by the time we get to that.
                        // 
                        if (this.IsDisposed)
                            return;

						// If the value of the Mouse property hasn't changed as a result of the 
						// WM_LBUTTONDOWN message, then we can assume that the button was clicked
						// with the EmbeddableEditorHost in free mouse mode since the message wouldn't
						// get to the InfragisticsWindow in fixed mouse mode.  
						//
						if (mouseButtons == System.Windows.Forms.Control.MouseButtons && this.Enabled)
						{
							// OnMouseDown is protected, so call it directly
							this.OnMouseDown(new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 
											 Utilities.GetXLParam(m.LParam), Utilities.GetYLParam(m.LParam), 0));
						}
					}
					// Returning skips base.WndProc, because DefWndProc has already processed this
					// message. MouseDown is raised only by the branch above.
					return;
			}

			base.WndProc(ref m);
		}

		#endregion WndProc

        #region Nested Class MonthDropDownUIAProviderStub

        /// <summary>
        /// A UIAutomation class that exposes the accessibility features of the <see cref="MonthDropDown"/>.
        /// </summary>
        public class MonthDropDownUIAProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub
        {
            #region Constructor

            /// <summary>
            /// Initializes a new instance of the MonthDropDownUIAProviderStub class.
            /// </summary>
            /// <param name="monthDropDown">The associated MonthDropDown.</param>
            public MonthDropDownUIAProviderStub(MonthDropDown monthDropDown)
                : base(monthDropDown)
            {
                // This check runs only after the base constructor has already received the
                // argument.
                if (monthDropDown == null)
                    throw new System.ArgumentNullException("monthDropDown");
            }

            #endregion //Constructor

            #region MonthDropDown

            /// <summary>
            /// Returns the associated MonthDropDown in this stub.
            /// </summary>
            public MonthDropDown MonthDropDown { get { return this.Context as MonthDropDown; } }

            #endregion //MonthDropDown

            #region ElementProviderFromPoint

            /// <summary>
            /// Returns the descendant element at the specified point.
            /// </summary>
            /// <param name="clientPoint">A point in client coordinates of the provider’s client area.</param>
            /// <returns>Always null.</returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment ElementProviderFromPoint(System.Drawing.Point clientPoint)
            {
                // No child elements are exposed, so a hit test never resolves to a descendant.
                return null;
            }

            #endregion //ElementProviderFromPoint

            #region CreateAutomationId

            /// <summary>
            /// Returns a unique identifier for the UI Automation element.
            /// </summary>
            protected override string CreateAutomationId()
            {
                // The id is fixed, so every instance reports the same AutomationId.
                return "MonthDropDown";
            }

            #endregion //CreateAutomationId

            #region GetBoundingRectangle

            /// <summary>
            /// Returns the bounding rectangle of the element in screen coordinates.
            /// </summary>
            /// <returns>The screen coordinates of the rectangle that contains the element.</returns>
            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                System.Windows.Forms.Control monthDropDown = this.MonthDropDown;

                // While the control is disposing or already disposed, an empty rectangle is
                // reported instead of querying its bounds.
                if (null != monthDropDown && false == monthDropDown.Disposing && false == monthDropDown.IsDisposed)
                    return monthDropDown.Parent.RectangleToScreen(monthDropDown.Bounds);

                return System.Drawing.Rectangle.Empty;
            }

            #endregion //GetBoundingRectangle

            #region GetControlType

            /// <summary>
            /// Returns the control type for the element that is associated with this UI Automation provider.
            /// </summary>
            /// <returns>A System.Windows.Automation.ControlType.Calendar for this instance.</returns>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                // Test tools identify this element as a calendar.
                return System.Windows.Automation.ControlType.Calendar;
            }

            #endregion //GetControlType

            #region GetFragmentRoot

            /// <summary>
            /// Gets the root element(ProviderStub) of the super class that implements System.Windows.Automation.Provider.IRawElementProviderFragmentRoot.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                // Because GetParent returns null, this element is its own fragment root.
                return (System.Windows.Automation.Provider.IRawElementProviderFragmentRoot)this.Provider;
            }

            #endregion //GetFragmentRoot

            #region GetIsContentElement

            /// <summary>
            /// Returns true indicating that this is a content element.
            /// </summary>
            protected override bool GetIsContentElement()
            {
                return true;
            }

            #endregion //GetIsContentElement

            #region GetIsControlElement

            /// <summary>
            /// Returns true indicating that this is a control element.
            /// </summary>
            protected override bool GetIsControlElement()
            {
                return true;
            }

            #endregion //GetIsControlElement

            #region GetIsEnabled

            /// <summary>
            /// Gets a value indicating whether the control is enabled.
            /// </summary>
            protected override bool GetIsEnabled()
            {
                return this.MonthDropDown.Enabled;
            }

            #endregion //GetIsEnabled

            #region GetIsKeyboardFocusable

            /// <summary>
            /// Gets a value indicating whether the control can accept focus.
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                return this.MonthDropDown.CanFocus;
            }

            #endregion //GetIsKeyboardFocusable

            #region GetMarshallingControl

            /// <summary>
            /// Gets the month dropdown control.
            /// </summary>
            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return this.MonthDropDown;
            }

            #endregion //GetMarshallingControl

            #region GetParent

            /// <summary>
            /// This control is topmost and has no parents.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                // Returning null makes this element a top-level fragment with no automation
                // parent.
                return null;
            }

            #endregion //GetParent
        }

        #endregion //Nested Class MonthDropDownUIAProviderStub
    }
}
