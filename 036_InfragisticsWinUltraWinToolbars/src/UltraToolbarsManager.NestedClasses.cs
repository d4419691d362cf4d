#region Using directives

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using System.Security;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Automation;
using Infragistics.Win.WelviLia;
using Infragistics.Win.Notifications;

#endregion


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Component that manages tools (buttons, combos, etc.), toolbars and menus and provides access to them.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class maintains the collection of <see cref="ToolbarBase"/> objects through which tools on the user interface can be accessed. 
    /// It serves as the mediator between the <see cref="ToolBase"/> objects on the various toolbars AND the user - passing clicks and changes in 
    /// settings along to the appropriate tool instances and allowing the user to customize the user interface if so desired.</p>
	/// </remarks>
	/// <seealso cref="ToolbarBase"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.ToolbarCollection"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.ButtonTool"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.ComboBoxTool"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.PopupMenuTool"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.StateButtonTool"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.ControlContainerTool"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.ListTool"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.FontListTool"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.MdiWindowListTool"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.PopupColorPickerTool"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.PopupControlContainerTool"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.LabelTool"/>
	/// <seealso cref="P:Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.Ribbon"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.RibbonTab"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.RibbonGroup"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.RibbonGroupCollection"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.RibbonTabCollection"/>
	/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.PopupGalleryTool"/>
	[ ToolboxBitmapAttribute( typeof(UltraToolbarsManager), "ToolboxBitmaps.CLR2.UltraToolbarsManager.png")]
	[ ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow ) ]
	[ Designer( "Infragistics.Win.UltraWinToolbars.Design.UltraToolbarsManagerDesigner, Infragistics.Win.UltraWinToolbars.DesignTools.Server, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" )]
	[ DefaultProperty("DockWithinContainer")]
	[ DefaultEvent("ToolClick") ]
	[ ProvideProperty("ContextMenuUltra", typeof(Component))]
	[ LicenseProvider( typeof(UltraLicenseProvider))]
	[PropertyTab( typeof( Infragistics.Win.UltraWinToolbars.Design.SelectedObjectPropertyTab ), PropertyTabScope.Component )]
    [DesignerSerializer(
		"Infragistics.Win.UltraWinToolbars.UltraToolbarsManagerCodeDomSerializer, Infragistics.Win.UltraWinToolbars.DesignTools.Server, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
		"System.ComponentModel.Design.Serialization.CodeDomSerializer, "
		+ "System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
	)]
	[LocalizedDescription("LD_UltraToolbarsManager")]
	[UltraLicense( "UltraToolbarsManager" )]
	public partial class UltraToolbarsManager: UltraComponentControlManagerBase, 
		ISupportInitialize, IUltraLicensedComponent, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, 
		IImageListProvider, IPopupItemProvider, IToolbarsManager, ICodeDomSerializableEX, ICodeDomSerializable, IValidatorClient, 
		IPersistComponentSettings, IHandleUserPreferenceChanged,
		INotificationBadgeSettingsOwner, IUltraToolbarsManagerDesignerInfo
	{
		private partial class FormSubClasser : NativeWindow
		{
			private void OnDesignSurfaceLoaded( object sender, EventArgs args )
			{
				if ( this.IsManagerDefinedOnBaseForm )
				{
                    this.FixSizeOnNextWindowPosChanging();
				}
			}

			protected override void OnHandleChange()
			{
				// The handle is gone but neither the form nor the manager is disposed, so the
				// handle is being recreated. The window must be reassigned, the hook reinstalled
				// and the cached glass height reset so that the form is measured again.
				if ( !this.form.IsHandleCreated && !this.form.IsDisposed && !this.toolbarsManager.IsDisposed )
				{
					// When the handle is re-created, we want to make sure that we
					// (re)assign the handle, and that we (re)adjust the form 
					// dimensions.
					//
					this.assignHandleNeeded = true;

					this.toolbarsManager.InstallHook();
                    this.toolbarsManager.ResetLastGlassExtensionHeight();
				}

				base.OnHandleChange();
			}

			private void UnhookDesignSurfaceLoaded()
			{
				object obj;
				EventInfo eventInfo_DesignSurfaceLoaded; 
				Delegate delegate_sender_args;
				if ( this.GetDesignSurfaceLoadedEventInfo( out obj, out eventInfo_DesignSurfaceLoaded, out delegate_sender_args) )
				{
                    eventInfo_DesignSurfaceLoaded.RemoveEventHandler( obj, delegate_sender_args );
				}
			}

			private IComponentChangeService ComponentChangeService
			{
				get
				{
					ISite site = this.form.Site;
					if ( site == null )
						return null;

					return (IComponentChangeService)site.GetService( typeof( IComponentChangeService ) );
				}
			}

			private IDesignerHost DesignerHost
			{
				get
				{
					ISite site = this.form.Site;
					if ( site == null )
						return null;

					return (IDesignerHost)site.GetService( typeof( IDesignerHost ) );
				}
			}

			private bool DesignMode
			{
				get
				{
					ISite site = this.form.Site;
					return site != null && site.DesignMode;
				}
			}

			/// <summary>
			/// At design time the edited form's own type is returned. At run time its base type is
			/// returned, so that IsManagerDefinedOnBaseForm can compare it with the type the
			/// manager was docked in.
			/// </summary>
			private Type FormBaseType
			{
				get
				{
					ISite site = this.form.Site;

					Type type_Form = this.form.GetType();

					// in design mode, we need to return the type of the form
					//
					if ( site != null && site.DesignMode )
						return type_Form;

					return type_Form.BaseType;
				}
			}

			private bool FormHasMenu
			{
				get
				{
					if ( ! this.form.TopLevel )
						return false;

					return ContextMenuManager.HasWindowsFormsMainMenu(this.form);
				}
			}

			private bool IsDesignerLoading
			{
				get
				{
					IDesignerHost host = this.DesignerHost;
					if ( host == null )
						return false;

					return host.Loading;
				}
			}

			private bool IsManagerDefinedOnBaseForm
			{
				get 
				{ 
					return this.toolbarsManager.dockWithinContainerBaseType != this.FormBaseType; 
				}
			}

			/// <summary>
			/// Check wm_windowposchanging stuff
			/// </summary>
			public bool ShouldFixSizeOnNextWindowPosChanging
			{
				// Each pending count allows one true result per call. Reading this property
				// consumes the request.
				get
				{
					// first check to see if we've already found that the
					// WINDOWPOS state changed wrt XP manifest
					//
					if (this.correctFormSizeInWindowPosChangingCount > 0)
					{
						this.correctFormSizeInWindowPosChangingCount--;
						return true;
					}

					// if not, see if performAutoScaleBaseSizeCheckCount is greater than 0 and
					// if so, decrement, perform the old .Net 1.1 test and
					// return the result.
					//
					if (this.performAutoScaleBaseSizeCheckCount > 0)
					{
						this.performAutoScaleBaseSizeCheckCount--;

						try
						{
                            // Reads Form's private autoScaleBaseSize by reflection. Any failure,
                            // including a missing field, is swallowed and yields false.
                            FieldInfo fiAutoScaleBaseSize = typeof(Form).GetField("autoScaleBaseSize", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                            if (((Size)fiAutoScaleBaseSize.GetValue(this.form)).IsEmpty == false)
                                return true;
						}
						catch
						{
						}
					}

					return false;
				}
			}
			[Conditional("DEBUG_OUTPUT_WNDPROC")]
			private void Debug_OUTPUT_WNDPROC(object value)
			{
			}
			[Conditional("DEBUG_OUTPUT_WNDPROC")]
			private void Debug_OUTPUT_WNDPROC(object value, string category )
			{
			}
			[Conditional("DEBUG_OUTPUT_WNDPROC")]
			private void Debug_NCCALCSIZE_PARAMS(NativeWindowMethods.NCCALCSIZE_PARAMS ncParams, string variableName)
			{
			}
			[Conditional("DEBUG_OUTPUT_WNDPROC")]
			private void Debug_WINDOWPOS(NativeWindowMethods.WINDOWPOS wpos, string variableName)
			{
			}
            private string Debug_GetString_RECT( NativeWindowMethods.RECT rect )
            {
                string rectFormat = "L: {0}, T: {1}, R:{2} B:{3} ({4}x{5})";
                return string.Format(rectFormat, rect.left, rect.top, rect.right, rect.bottom, rect.right - rect.left, rect.bottom - rect.top );
            }
        }

		private class NotifyIconOwnerForm : Form
		{
			private PopupToolBase tool;
			internal NotifyIconOwnerForm( PopupToolBase tool )
			{
				this.tool = tool;
				this.tool.AfterToolCloseup += new ToolDropdownEventHandler( this.OnToolCloseUp );
			}

			private void OnToolCloseUp( object sender, ToolDropdownEventArgs e )
			{
				this.tool.AfterToolCloseup -= new ToolDropdownEventHandler( this.OnToolCloseUp );
				this.Close();
			}
		}

		private class ToolProvider : IToolProvider
		{
			internal ToolProvider()
			{
				try
				{
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.BUTTON_TOOLID,							SR.GetString("CustomizeToolTypeButton"),						SR.GetString("CustomizeToolTypeButtonInstanceName"),				false								);
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.COMBOBOX_TOOLID,						SR.GetString("CustomizeToolTypeCombobox"),					SR.GetString("CustomizeToolTypeComboboxInstanceName"),				false								);
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.CONTROLCONTAINER_TOOLID,				SR.GetString("CustomizeToolTypeControlContainer"),			SR.GetString("CustomizeToolTypeControlContainerInstanceName"),		false								);
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.FONTLIST_TOOLID,						SR.GetString("CustomizeToolTypeFontList"),					SR.GetString("CustomizeToolTypeFontListInstanceName"),				false								);
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.LABEL_TOOLID,							SR.GetString("CustomizeToolTypeLabel"),						SR.GetString("CustomizeToolTypeLabelInstanceName"),					false								);
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.LIST_TOOLID,							SR.GetString("CustomizeToolTypeList"),						SR.GetString("CustomizeToolTypeListInstanceName"),					false								);
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.MDIWINDOWLIST_TOOLID,					SR.GetString("CustomizeToolTypeMDIWindowList"),				SR.GetString("CustomizeToolTypeMDIWindowListInstanceName"),			false								);
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.POPUPCOLORLIST_TOOLID,					SR.GetString("CustomizeToolTypePopupColorList"),			SR.GetString("CustomizeToolTypePopupColorListInstanceName"),		false								);
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.POPUPCONTROLCONTAINER_TOOLID,			SR.GetString("CustomizeToolTypePopupControlContainer"),		SR.GetString("CustomizeToolTypePopupControlContainerInstanceName"),	false								);
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.POPUPMENU_TOOLID,						SR.GetString("CustomizeToolTypePopupMenu"),					SR.GetString("CustomizeToolTypePopupMenuInstanceName"),				false								);
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.STATEBUTTON_TOOLID,					SR.GetString("CustomizeToolTypeStateButton"),				SR.GetString("CustomizeToolTypeStateButtonInstanceName"),			false								);
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.TEXTBOX_TOOLID,						SR.GetString("CustomizeToolTypeTextbox"),					SR.GetString("CustomizeToolTypeTextboxInstanceName"),				false								);
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.TASKPANE_TOOLID,						SR.GetString("CustomizeToolTypeTaskPane"),					SR.GetString("CustomizeToolTypeTaskPaneInstanceName"),				false								);
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.PROGRESSBAR_TOOLID,					SR.GetString("CustomizeToolTypeProgressBar"),				SR.GetString("CustomizeToolTypeProgressBarInstanceName"),			false								);
					UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.MASKEDEDIT_TOOLID,						SR.GetString("CustomizeToolTypeMaskedEdit"),				SR.GetString("CustomizeToolTypeMaskedEditInstanceName"),			false								);
                    UltraToolbarsManager.RegisterToolType(this, UltraToolbarsManager.POPUPGALLERY_TOOLID,					SR.GetString("CustomizeToolTypePopupGallery"), SR.GetString("CustomizeToolTypePopupGalleryInstanceName"), false);

				}
				catch (Exception e)
				{
					if ( null == this)
						throw e;
				}
			}


			/// <summary>
			/// Every newly created tool is made its own root tool, so its shared properties point
			/// back to this instance.
			/// </summary>
			ToolBase IToolProvider.CreateToolInstance(Guid toolID, string key)
			{
				ToolBase tool = this.CreateToolInstanceHelper( toolID, key );
				if (tool != null)
					tool.SharedProps.InternalSetRootTool( tool );

				return tool;
			}


			/// <summary>
			/// Returns null for an unregistered tool type ID.
			/// </summary>
			private ToolBase CreateToolInstanceHelper(Guid toolID, string key)
			{
				if (toolID == UltraToolbarsManager.BUTTON_TOOLID)
					return new ButtonTool(key);

				if (toolID == UltraToolbarsManager.COMBOBOX_TOOLID)
					return new ComboBoxTool(key);

				if (toolID == UltraToolbarsManager.CONTROLCONTAINER_TOOLID)
					return new ControlContainerTool(key);

				if (toolID == UltraToolbarsManager.FONTLIST_TOOLID)
					return new FontListTool(key);

				if (toolID == UltraToolbarsManager.LABEL_TOOLID)
					return new LabelTool(key);

				if (toolID == UltraToolbarsManager.LIST_TOOLID)
					return new ListTool(key);

				if (toolID == UltraToolbarsManager.MDIWINDOWLIST_TOOLID)
					return new MdiWindowListTool(key);

				if (toolID == UltraToolbarsManager.POPUPCOLORLIST_TOOLID)
					return new PopupColorPickerTool(key);

				if (toolID == UltraToolbarsManager.POPUPCONTROLCONTAINER_TOOLID)
					return new PopupControlContainerTool(key);

				if (toolID == UltraToolbarsManager.POPUPMENU_TOOLID)
					return new PopupMenuTool(key);

				if (toolID == UltraToolbarsManager.STATEBUTTON_TOOLID)
					return new StateButtonTool(key);

				if (toolID == UltraToolbarsManager.TEXTBOX_TOOLID)
					return new TextBoxTool(key);

				if (toolID == UltraToolbarsManager.TASKPANE_TOOLID)
					return new TaskPaneTool(key);

				if (toolID == UltraToolbarsManager.PROGRESSBAR_TOOLID)
					return new ProgressBarTool(key);

				if (toolID == UltraToolbarsManager.MASKEDEDIT_TOOLID)
					return new MaskedEditTool(key);

                if (toolID == UltraToolbarsManager.POPUPGALLERY_TOOLID)
                    return new PopupGalleryTool( key );

				return null;
			}

		}

		private class MessageFilterManager : IMessageFilter
		{
			/// <summary>
			/// One filter instance exists per UI thread, because message filters and managers
			/// belong to the thread that pumps their messages.
			/// </summary>
			[ThreadStatic]
			private static MessageFilterManager instance;

			/// <summary>
			/// Weak references keep this thread-static registry from holding disposed forms and
			/// managers alive. Dead entries are pruned whenever the list is walked.
			/// </summary>
			private List<WeakReference> managerList;
			private bool isMessageFilterActive;

			private static MessageFilterManager Instance
			{ 
				get 
				{
					if ( instance == null )
					{
						instance = new MessageFilterManager();
					}

					return instance;
				}
			}

			internal static void AddManager( UltraToolbarsManager manager )
			{
                MessageFilterManager.Instance.AddToolbarManager(manager);
			}

			internal static void RemoveManager( UltraToolbarsManager manager )
			{
                MessageFilterManager.Instance.RemoveToolbarManager(manager);
			}

            private Message _previousMessage;

            private long _previousMessageTime = long.MinValue; 

			private MessageFilterManager()
			{				
			}

			private void AddToolbarManager( UltraToolbarsManager manager )
			{
				if ( this.managerList == null )
				{
					this.managerList = new List<WeakReference>();
				}

				// The list is walked backwards so that dead entries can be removed during the same
				// pass that checks for a duplicate. Adding the same manager twice leaves one
				// entry.
				bool alreadyExists = false;
				for ( int i = this.managerList.Count - 1; i >= 0 ; i-- )
				{
					UltraToolbarsManager existingMgr = (UltraToolbarsManager)ToolbarsManagerUtilities.GetWeakReferenceTarget( this.managerList[i] );
					if ( existingMgr == null )
					{
						this.managerList.RemoveAt( i );
						continue;
					}
	
					if ( existingMgr.Equals( manager ) )
					{
						alreadyExists = true;
					}
				}

				if ( !alreadyExists )
				{
					this.managerList.Add( new WeakReference( manager ) );
				}

				// The filter is installed once, on the first registration. A failure is swallowed
				// and retried on the next add, since the flag stays false.
				if ( !this.isMessageFilterActive )
				{
					try
					{
                        SecurityPermission unmanaged = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                        if (Utilities.CanAssert)
                            unmanaged.Assert();

                        Utilities.AddMessageFilter(this);
						this.isMessageFilterActive = true;
					}
					catch
					{
					}
				}
			}

			private void RemoveToolbarManager( UltraToolbarsManager manager )
			{
				if ( this.managerList == null || this.managerList.Count == 0 )
				{
					return;
				}

				for ( int i = this.managerList.Count - 1; i >= 0 ; i-- )
				{
					UltraToolbarsManager mgr = (UltraToolbarsManager)ToolbarsManagerUtilities.GetWeakReferenceTarget( this.managerList[i] );
					if ( mgr == null )
					{
						this.managerList.RemoveAt( i );
						continue;
					}

					if ( mgr.Equals( manager ) )
					{
						this.managerList.RemoveAt( i );
					}
				}

				// The application filter is removed only when no live manager is left on this
				// thread.
				if ( this.isMessageFilterActive && this.managerList.Count == 0 )
				{
					try
					{
                        SecurityPermission unmanaged = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                        if (Utilities.CanAssert)
                            unmanaged.Assert();

                        Utilities.RemoveMessageFilter(this);
						this.isMessageFilterActive = false;
					}
					catch
					{
					}
				}			
			}

			#region IMessageFilter Members

			bool IMessageFilter.PreFilterMessage(ref Message msg)
			{
				return this.PreFilterMessageHelper(ref msg);
			}

            private bool PreFilterMessageHelper(ref Message msg, UltraToolbarsManager manager = null)
			{
				if ( this.managerList == null || this.managerList.Count == 0 )
				{
					return false;
				}

                long time = NativeWindowMethods.GetMessageTimeApi();

                // A keydown with the same Message value and the same message time as the previous
                // one is treated as a repeat delivery of one keystroke. The repeat still reaches
                // the switch, but keydowns return false for it so no manager processes the key
                // twice.
                bool ignoreDuplicateKeydownMsgs = UltraToolbarsManager.ignoreDuplicateKeydownMessages &&
                    this._previousMessage == msg &&
                    this._previousMessageTime == time;

                // The stored previous message is left alone for a repeat, so a third copy with the
                // same time is caught as well.
                if (ignoreDuplicateKeydownMsgs == false)
                {
                    this._previousMessage = msg;
                    this._previousMessageTime = time;
                }

				switch ( msg.Msg )
				{
					case WM.KEYDOWN:
					case WM.SYSKEYDOWN:
                        {
                            if (ignoreDuplicateKeydownMsgs)
                                return false;

                            DeadKeyInfo deadKeyInfo;

                            char[] charArray = NativeWindowMethods.VKeyToAscii(msg.WParam, out deadKeyInfo);

                            UltraToolbarsManager.KeyDownInfo keyDownInfo = new UltraToolbarsManager.KeyDownInfo(charArray, msg.WParam, deadKeyInfo);
                            
                            bool ret;
                            if ( manager == null )
                                ret = this.ProcessMessage(ref msg, keyDownInfo );
                            else
                                ret = this.ProcessMessage(ref msg, manager, keyDownInfo );

                            // When no manager handles the key, the dead key state read by
                            // VKeyToAscii is put back so that the next character still combines
                            // with the accent. When a manager does handle it, the buffer is
                            // cleared by a second call instead.
                            if ( ! ret )
                                keyDownInfo.RestoreDeadKeys();
                            else
                            {
                                // If the message was handled then clear out any dead keys in the
                                // buffer. This needs to be done only if processed since we don't 
                                // want to clear the buffer otherwise which will prevent dead key
                                // processing for the toolbars manager.
                                //
                                NativeWindowMethods.VKeyToAscii(msg.WParam, true, out deadKeyInfo);
                            }

                            return ret;
                        }

                    case WM.CONTEXTMENU: 
                    case WM.NCLBUTTONDOWN: 
                    case WM.NCRBUTTONDOWN: 
                    case WM.NCMBUTTONDOWN: 
                    case WM.KEYUP: 
                    case WM.SYSKEYUP: 
                    case WM.LBUTTONDOWN: 
                    case WM.RBUTTONDOWN: 
                    case WM.MBUTTONDOWN: 
                    case WM.MOUSEWHEEL: 
                        if ( manager == null )
                            return this.ProcessMessage(ref msg);
                        else
                            return this.ProcessMessage(ref msg, manager, null );                    

                    default:
                        {
                            return false;
                        }
                }
			}
            


			private bool ProcessMessage(ref Message msg)
			{
				return this.ProcessMessage( ref msg, null );
			}


            private bool ProcessMessage(ref Message msg, UltraToolbarsManager.KeyDownInfo keyDownInfo )
            {
                // The snapshot keeps the registration order of the managers. Entries are nulled
                // out as they get a chance at the message, so no manager sees the same message
                // twice within one call.
                UltraToolbarsManager[] mgrList = this.VerifyManagerList();
				try
				{
					if ( mgrList.Length == 0 )
					{
						return false;
					}
	
					// The active control is taken from the first live manager that finds one. All managers
					// share this thread's active form; with none, each offers only its own focused form.
					Control activeControl = null;
					for ( int i = 0; i < mgrList.Length && null == activeControl; i++ )
						activeControl = mgrList[i].ActiveControlOfActiveForm;
                    bool isCapturingWpfToolInteraction = false;

					if ( activeControl == null )
                    {
                        // Unable to determine the active control based on the currently active form.
                        // The focus may be in a WPF window/control, so ask for the active WinForms control
                        // and remember whether the focus is in WPF without a WinForms control.
                        // 
                        bool isFocusInWpf;
                        activeControl = WPFInteropUtilities.GetActiveWinFormsControl( out isFocusInWpf );
                        isCapturingWpfToolInteraction = isFocusInWpf && null == activeControl;
                    }

                    // The managers may have been disposed in the meantime so verify the list again.
                    //
                    VeryifyManagerList(mgrList);

					// first loop through the managers and handle any messages for them if the
					// dockWithinContainer for the manager is an ancestor of the activeControl
					//
                    Control topMostActiveControl = activeControl;
					// First pass: walk up through the parents of the focused control. Each
					// container that hosts a manager gets the message, nearest container first.
					while( activeControl != null )
					{
						for ( int i = 0; i < mgrList.Length; i++ )
						{
							UltraToolbarsManager mgr = mgrList[ i ];

							if ( mgr != null && mgr.dockWithinContainer == activeControl )
							{
                                // currentKeyDownInfo is swapped in only for the duration of the
                                // PreFilterMessage call and is restored in finally. This still
                                // holds when the filter throws or returns early.
                                UltraToolbarsManager.KeyDownInfo saved = mgr.currentKeyDownInfo;
                                try
                                {
                                    mgr.currentKeyDownInfo = keyDownInfo;
								    if ( ( (IMessageFilter)mgr ).PreFilterMessage( ref msg ) )
								    {
									    return true;
								    }
                                }
                                finally
                                {
                                    mgr.currentKeyDownInfo = saved;
                                }

								// don't let it get rehandled
								//
								mgrList[ i ] = null;

								// no other managers can use up the same container so break out
								//
								break;
							}
						}

						activeControl = ToolbarsManagerUtilities.GetParent( activeControl );
					}

                    // now loop through the active controls of the managers and forward the message to the active control of the first
					// manager it finds
					//
					activeControl = topMostActiveControl;
                    Control lastActiveControlChecked = null;
					while( activeControl != null )
					{
						UltraToolbarsManager mgr = null;
						for ( int i = 0; i < mgrList.Length; i++ )
						{
							UltraToolbarsManager candidate = mgrList[ i ];

							if ( candidate != null && candidate.dockWithinContainer == activeControl )
							{
                                UltraToolbarsManager.KeyDownInfo saved = candidate.currentKeyDownInfo;
                                try
                                {
                                    candidate.currentKeyDownInfo = keyDownInfo;
								    if ( ( (IMessageFilter)candidate ).PreFilterMessage( ref msg ) )
								    {
									    return true;
								    }
                                }
                                finally
                                {
                                    candidate.currentKeyDownInfo = saved;
                                }

								// don't let it get rehandled
								//
								mgrList[ i ] = null;
								mgr = candidate;
								break;
                            }
                        }

                        // We need to walk thru sibling toolbars managers as well to handle sibling
                        // MDI children that don't belong to the same MDI parent. I.e. if there are
                        // 3 toolbars managers in which 2 belong to the MDI children of one MDI 
                        // parent, and third one belongs to a MDI child of another parent, then 
                        // we need to still handle the message for the third one.
                        // 
                        if ( IsMessageHandledBySiblingToolbarManager( ref msg, activeControl, lastActiveControlChecked, mgr, mgrList, keyDownInfo ) )
                            return true;

						// If we are in a modal dialog and we have reached that dialog,
						// then exit the loop.
						//
						if ( activeControl is Form && ( (Form)activeControl ).Modal )
							return false;

                        lastActiveControlChecked = activeControl;
						Control parent = ToolbarsManagerUtilities.GetParent(activeControl);
						if ( parent == null )
						{
							if ( activeControl is Form )
							{
								// lastActiveControlChecked is reset when the walk jumps to an
								// owner form. The new chain shares no ancestors with the old one,
								// so the sibling test must not stop at a control from the previous
								// chain.
								activeControl = UltraToolbarsManager.GetActiveControl( ToolbarsManagerUtilities.GetOwner( (Form)activeControl ) );
                                lastActiveControlChecked = null;
							}
							else
							{
								activeControl = null;
							}
						}
						else
						{
							activeControl = parent;
						}
					}

					// Focus is inside a WPF window with no WinForms control behind it. Only
					// managers whose container sits on the active WPF window are offered the
					// message.
					if ( isCapturingWpfToolInteraction )
					{
						for ( int i = 0; i < mgrList.Length; i++ )
						{
							UltraToolbarsManager mgr = mgrList[ i ];
							// When checking for WPF window, we should pass in false to check only for parent window.
							// 
							if ( mgr != null && WPFInteropUtilities.IsControlOnActiveWpfWindow( mgr.DockWithinContainer, false ) )
							{
								UltraToolbarsManager.KeyDownInfo saved = mgr.currentKeyDownInfo;
                                try
                                {
                                    mgr.currentKeyDownInfo = keyDownInfo;
									if ( ( (IMessageFilter)mgr ).PreFilterMessage( ref msg ) )
										return true;
                                }
                                finally
                                {
                                    mgr.currentKeyDownInfo = saved;
                                }

								// don't let it get rehandled
								//
								mgrList[ i ] = null;
							}
						}
					}
				}
				catch  ( System.Security.SecurityException  )
				{
				}

				return false;
			}


			/// <summary>
			/// Routes the message to one given manager, bypassing the focus walk. False is returned
			/// if that manager is not registered, is disabled, or has a hidden container.
			/// </summary>
			internal bool ProcessMessage( ref Message msg, UltraToolbarsManager manager, UltraToolbarsManager.KeyDownInfo keyDownInfo )
			{
				if ( this.managerList == null || this.managerList.Count == 0 )
				{
					return false;
				}

                UltraToolbarsManager[] mgrList = this.VerifyManagerList();
				if ( mgrList.Length == 0 )
				{
					return false;
				}

				// After VeryifyManagerList nulls out a disabled or hidden manager, IndexOf returns
				// -1 for it, so that manager is skipped.
				VeryifyManagerList( mgrList );

				int index = Array.IndexOf( mgrList, manager );
				if ( index == -1 )
				{
					return false;
				}

                UltraToolbarsManager.KeyDownInfo saved = manager.currentKeyDownInfo;
                try
                {
                    manager.currentKeyDownInfo = keyDownInfo;
				    if ( ( (IMessageFilter)manager ).PreFilterMessage( ref msg ) )
				    {
					    return true;
				    }
                }
                finally
                {
                    manager.currentKeyDownInfo = saved;
                }

				return false;
			}

            private static bool IsMessageHandledBySiblingToolbarManager( ref Message msg, Control container, Control lastCheckedContainer, UltraToolbarsManager mgrToSkip, UltraToolbarsManager[] mgrList, UltraToolbarsManager.KeyDownInfo keyDownInfo )
            {
                // We need to walk thru sibling toolbars managers as well to handle sibling
                // MDI children that don't belong to the same MDI parent. I.e. if there are
                // 3 toolbars managers in which 2 belong to the MDI children of one MDI 
                // parent, and third one belongs to a MDI child of another parent, then 
                // we need to still handle the message for the third one.
                // 
                for ( int i = 0; i < mgrList.Length; i++ )
                {
                    UltraToolbarsManager mgr = mgrList[i];

                    // If the toolbars manager isn't nulled out, then it means that it hasn't been precessed yet.
                    // Since we are going upwards and haven't encountered it first as an ancestor of either as 
                    // effective parent or owner, then it must be a sibling. Or if MDI parent hierarch the parent
                    // of the sibling control is not a decendent of this container, then again the mdi child is
                    // a sibling.
                    // 
                    if ( mgr != mgrToSkip && null != mgr && IsSiblingToolbarManagerContainer( mgr.DockWithinContainer, container, lastCheckedContainer ) )
                    {
                        mgrList[i] = null;

                        // The key down info may be null if we are being called from PreFilterMessageHelper.
                        UltraToolbarsManager.KeyDownInfo saved = mgr.currentKeyDownInfo;
                        try
                        {
                            // The key info of the current keystroke is passed on whether or not a
                            // manager was found at this level. It may be null for
                            // mouse messages.
                            if ( null != mgrToSkip )
                                mgr.currentKeyDownInfo = keyDownInfo;
                            else
                                mgr.currentKeyDownInfo = keyDownInfo;

                            if ( ( (IMessageFilter)mgr ).PreFilterMessage( ref msg ) )
                                return true;
                        }
                        finally
                        {
                            mgr.currentKeyDownInfo = saved;
                        }
                    }
                }

                return false;
            }

            private static bool IsSiblingToolbarManagerContainer( Control mgrContainer, Control container, Control lastContainerChecked )
            {
                try
                {
                    UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
                    if ( Utilities.CanAssert )
                        uiPermission.Assert( );

                    while ( null != mgrContainer )
                    {
                        // Reaching the container checked at the previous level means the manager
                        // is inside a branch that was already walked, so it is not a sibling.
                        if ( mgrContainer == lastContainerChecked )
                            return false;

                        Form formMgrContainer = mgrContainer as Form;
                        if ( mgrContainer == container )
                            return true;

                        // For MDI children we need to check if their effective parents are
                        // one of the parents in the hierarchy. Otherwise, we would move up
                        // to the common MDI parent and handle the message even though the
                        // MDI child doesn't belong to the same MDI parent.
                        // 
                        if ( null != formMgrContainer && formMgrContainer.IsMdiChild )
                            return false;

                        mgrContainer = mgrContainer.Parent;
                    }
                }
                catch ( SecurityException )
                {
                }

                return false;
            }

            internal static bool ProcessPreFilterMessage( ref Message msg, UltraToolbarsManager manager = null )
            {
                return Instance.PreFilterMessageHelper( ref msg, manager );
            }

            /// <summary>
            /// Rebuilds a strong list from the weak references in registration order. Entries whose
            /// target was collected are removed from managerList as a side effect.
            /// </summary>
            private UltraToolbarsManager[] VerifyManagerList()
			{
				List<UltraToolbarsManager> mgrList = new List<UltraToolbarsManager>();
				for ( int i = this.managerList.Count -1; i >= 0; i-- )
				{
					UltraToolbarsManager target = (UltraToolbarsManager)ToolbarsManagerUtilities.GetWeakReferenceTarget( this.managerList[i] );
					if ( target == null )
					{
						this.managerList.RemoveAt( i );
						continue;
					}

					mgrList.Insert( 0, target );
				}

				return mgrList.ToArray();
			}

			/// <summary>
			/// Nulls out, in place, managers that are disabled or whose dock container is not
			/// visible. A null container is kept.
			/// </summary>
			private static void VeryifyManagerList( UltraToolbarsManager[] mgrList )
			{
				for ( int i = 0; i < mgrList.Length; i++ )
				{
					UltraToolbarsManager mgr = mgrList[i];
					if ( mgr == null )
					{
						continue;
					}

					if ( ! mgr.isEnabled )
					{
						mgrList[i] = null;
						continue;
					}

					if ( mgr.dockWithinContainer != null && !mgr.dockWithinContainer.Visible )
					{
						mgrList[i] = null;
					}
				}
			}

			#endregion
		}

		/// <summary>
		/// The AccessibleObject for the DockArea.
		/// </summary>
		public partial class DockAreaAccessibleObject : UltraControlBase.UltraControlAccessibleObject
		{
			private UltraToolbarsDockArea dockArea;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="dockArea">UltraToolbardDockArea that this is the object for.</param>
			public DockAreaAccessibleObject(UltraToolbarsDockArea dockArea) : 
				base(dockArea)
			{
				this.dockArea = dockArea;

			}
			
			/// <summary>
			/// Gets the location and size of the accessible object.
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					return base.Bounds;
				}// get
			}// Bounds	
			
			/// <summary>
			/// Gets the default action for the object
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return base.DefaultAction;
				}// get
			}// DefaultAction	

			/// <summary>
			/// Performs the default action associated with this accessible object.
			/// </summary>
			public override void DoDefaultAction() 
			{

			}// DoForDefaultAction

			/// <summary>
			/// Retrieves an accessible object that is a child of the current object.
			/// </summary>
			/// <param name="index">Index</param>
			/// <returns>AccessibleObject</returns>
			public override System.Windows.Forms.AccessibleObject GetChild(int index)
			{        
				try
				{
					if ( index < this.dockArea.ToolbarCount )
					{
						return this.dockArea.GetToolbarAtIndex( index ).AccessibilityObject;
					}
					else
					{
						index = index - this.dockArea.ToolbarCount;

						if (this.dockArea.ToolbarsManager.HasFocusedAccessibleObject())
						{
							if (index == 0)
							{
								return this.dockArea.ToolbarsManager.GetFocusedAccessibleObject();
							}
							else
								--index;
						}

						if (this.dockArea.IsRibbonVisibleInDockArea) 
						{
							if (index == 0)
							{
								return this.dockArea.ToolbarsManager.Ribbon.AccessibilityObject;
							}
							else 
								--index;
						}
						else if (this.DockArea.OwningMenuAgent is RibbonMenuAgentBase)
						{
							if ( index == 0)
							{
								// The tab menu agent shows its own group area, so the ribbon's
								// group area accessibility object is returned here instead of the
								// one that is not on screen.
								if (this.DockArea.OwningMenuAgent is RibbonTabMenuAgent)
									// Use the tab's group area instead of the Ribbon's Group area which is not the one being shown.
									//
									return this.dockArea.ToolbarsManager.Ribbon.RibbonGroupAreaAccessibilityObject;
								
								RibbonGroupMenuAgent groupMenuAgent = this.DockArea.OwningMenuAgent as RibbonGroupMenuAgent;
								if (groupMenuAgent != null) 
								{
									return groupMenuAgent.Group.RibbonGroupAccessiblilityObject;
								}
							}
							else
								--index;
						}

						if (this.dockArea.IsNavigationToolbarVisibleInDockArea) 
						{
							if (index == 0)
							{
								return this.dockArea.ToolbarsManager.NavigationToolbar.AccessibilityObject;
							}
							else 
								--index;
						}


						return base.GetChild(index);
					}


				}
				catch (Exception e)
				{
					if ( null == e )
						throw;
				}

				// An exception while resolving a child yields null instead of propagating.
				return null;
			}

		}

    }
}
