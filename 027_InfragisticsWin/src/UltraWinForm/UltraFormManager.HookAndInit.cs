using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;


namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// The FormManager component enables you to apply different Form display styles and contains properties to handle them in one interface.
    /// </summary>
    /// <seealso cref="UltraFormDockArea"/>
    public partial class UltraFormManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolbarsManager, IHandleUserPreferenceChanged
    {       
        #region CheckMdiChildWindowState

        /// <summary>
        /// Keeps the parent's menus in step with the active MDI child's window state. Menus are
        /// restored when there is no child, the form is not rounded, or the child is not maximized.
        /// When the child is maximized, the parent's native menu is removed so only the
        /// custom-drawn bar shows.
        /// </summary>
        private void CheckMdiChildWindowState()
        {
            Form activeMdiChildForm = this.ActiveMdiChildForm;

            // None of the code below deals with window state changes if the MdiChild isn't rounded.
            //
            if (activeMdiChildForm == null ||
                !this.IsFormRounded)
            {
                // If there is not active child then there is no chance for any need to restore the menu
                // the only chance was the one time to match to different windows states, therfore we need
                // to restore the menus.
                //
                this.RestoreMenus();
                // Restoring here also covers the case where the last child closed while maximized,
                // which left merged menus behind.
                this.DirtyChildElements();
                return;
            }

            // cachedMdiChildWindowState holds the last state handled, so repeated calls with an
            // unchanged state do nothing.
            if (activeMdiChildForm.WindowState == this.cachedMdiChildWindowState)
                return;

            // Handle the maximize/restore issue where triggering the title 
            // bar layout must occur just after the window state has changed.
            //
            if (null != this.formStyleSettings)
            {
                // The title bar layout must be triggered right after the state changes, on
                // entering or leaving maximized, so both directions are checked before the cache
                // is updated.
                if (FormWindowState.Maximized == this.cachedMdiChildWindowState
                    ||
                    FormWindowState.Maximized == activeMdiChildForm.WindowState
                    )
                {
                    this.formStyleSettings.OnMdiChildMaximizedStateChanged();
                }
            }

            this.cachedMdiChildWindowState = activeMdiChildForm.WindowState;

            if (FormWindowState.Maximized != activeMdiChildForm.WindowState)
            {
                this.RestoreMenus();

                this.cachedMdiChildWindowState = activeMdiChildForm.WindowState;

                return;
            }

            // Make sure the system menu has not been changed out from underneath us.
            //
            try
            {
                IntPtr sysMenuHandle = NativeWindowMethods.GetSystemMenuApi(activeMdiChildForm.Handle, false);

                // A zero handle means the child has no system menu, so there is no control box
                // image to verify.
                if ((IntPtr)0 != sysMenuHandle)
                {
                    this.VerifyMdiChildControlBoxImage();

                    this.DirtyChildElements();
                }

                Form mdiParentForm = this.Form;

                // Make sure the handle has been created before hooking onto window messages.
                //
                if (IntPtr.Zero != mdiParentForm.Handle)
                {
                    this.cachedParentMenu = NativeWindowMethods.GetMenuApi(mdiParentForm.Handle);

                    if (this.cachedParentMenu != IntPtr.Zero)
                    {
                        // Redraw is suspended only for a visible child outside a system command,
                        // so a hidden or in-command window does not get a full-frame repaint.
                        bool visible = !this.processingSysCommand && NativeWindowMethods.IsWindowVisibleApi(activeMdiChildForm.Handle);

                        // SetMenu won't repaint in some situations where the MDIClient
                        // window has been redrawn with SW_MAXIMIZE and therefore calls 
                        // SendMessage(hwndMDIChild, WM_SETREDRAW, FALSE, 0).
                        // Therefore, we must perform the redraw takings into account
                        // the MDI child window's REDRAW state.
                        //
                        if (visible)
                        {
                            NativeWindowMethods.SendMessageApi(mdiParentForm.Handle, NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.FALSE, IntPtr.Zero);
                        }

                        // Removing the native menu leaves the custom caption to draw the maximized
                        // child's buttons. Without the redraw bracket around it, SetMenu may not
                        // repaint after the MDI client has turned redraw off.
                        NativeWindowMethods.SetMenuApi(mdiParentForm.Handle, IntPtr.Zero);

                        if (visible)
                        {
                            NativeWindowMethods.SendMessageApi(mdiParentForm.Handle, NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.TRUE, IntPtr.Zero);

                            // invalidate the entire frame - for some reason, some client/non-client 
                            // areas are not being invalidated after the SETMENU message is sent above.
                            //
                            NativeWindowMethods.RedrawWindowApi(mdiParentForm.Handle, IntPtr.Zero, IntPtr.Zero,
                                NativeWindowMethods.RDW_INVALIDATE | NativeWindowMethods.RDW_INTERNALPAINT | NativeWindowMethods.RDW_ERASE | NativeWindowMethods.RDW_ALLCHILDREN | NativeWindowMethods.RDW_ERASENOW | NativeWindowMethods.RDW_FRAME);
                        }
                    }
                }
            }
            catch { }
        }

        #endregion // CheckMdiChildWindowState

        #region ClearBitmapCache

        /// <summary>
        /// When disposing is false, the entries up to MinimizeWindow and the ContextHelp entry are
        /// kept, because they do not depend on the display style. Every other image is disposed and
        /// its source stream closed, and both slots are set to null so GetCachedBitmap reloads
        /// them.
        /// </summary>
        private void ClearBitmapCache(bool disposing)
        {
            for (int i = 0; i < this.cachedBitmaps.Length; i++)
            {
                // Unless disposing, the standard caption images are kept since they
                // do not depend on the display style.
                //
                if (!disposing)
                {
                    CachedBitmapIndex index = (CachedBitmapIndex)i;

                    if (index <= CachedBitmapIndex.MinimizeWindow || index == CachedBitmapIndex.ContextHelp)
                        continue;
                }

                if (null != this.cachedBitmaps[i])
                {
                    this.cachedBitmaps[i].Dispose();
                    this.cachedBitmaps[i] = null;
                }

                if (null != this.cachedBitmapStreams[i])
                {
                    // The stream is closed after the image because Image.FromStream needs its
                    // stream open for the image's whole lifetime.
                    this.cachedBitmapStreams[i].Close();
                    this.cachedBitmapStreams[i] = null;
                }
            }
        }

        #endregion // ClearBitmapCache

        #region ClearMaximizedMdiChildren

        /// <summary>
        /// Removes the repaint messages that were sent and clears out the collection.
        /// </summary>
        private void ClearMaximizedMdiChildren()
        {
            // Iterates over a copy of the keys because RemoveMaximizedMdiChildForm may remove
            // entries from the dictionary.
            if (null == this.maximizedMdiChildren)
                return;

            // The form could get removed from the maximizedMdiChildren collection
            // while RemoveMaximizedMdiChildForm is still iterating, so iterate
            // over a copy of the keys.
            //
            List<Form> fms = new List<Form>(this.maximizedMdiChildren.Keys);

            foreach (Form child in fms)
            {
                // clear out all the WM_SETREDRAW messages that we sent
                //
                this.RemoveMaximizedMdiChildForm(child);
            }

            this.maximizedMdiChildren = null;
        }

        #endregion // ClearMaximizedMdiChildren

        #region CorrectMaximizedMdiChildSize

        /// <summary>
        /// Applies only when the active child is one of the tracked maximized children. Its
        /// suppressed redraw is released first, then the parent is sent a WM_SIZE with its current
        /// size so the maximized child is laid out again at the right size.
        /// </summary>
        private void CorrectMaximizedMdiChildSize(Form mdiParent)
        {
            if (null == this.maximizedMdiChildren)
                return;

            Form activeMdiChild = mdiParent.ActiveMdiChild;

            if (null == activeMdiChild
                || !this.maximizedMdiChildren.ContainsKey(activeMdiChild)
                )
            {
                return;
            }

            // clear out all the WM_SETREDRAW messages that we sent
            //
            this.RemoveMaximizedMdiChildForm(activeMdiChild);

            // Obtain the non-client parent of the active MDI child. This is either the MdiClient, or 
            // in the case of another container control (UserControl, etc.), that container control.
            Control parentMdiClient = FormManagerUtilities.GetParent(activeMdiChild);

            if (null == parentMdiClient)
                return;

            try
            {
                NativeWindowMethods.SendMessageApi(parentMdiClient.Handle, NativeWindowMethods.WM_SIZE, IntPtr.Zero, NativeWindowMethods.EncodeSize(parentMdiClient.Size));
            }
            catch (SecurityException)
            { }
        }

        #endregion // CorrectMaximizedMdiChildSize

        #region CreateFormSubClasser

        private void CreateFormSubClasser()
        {
            Form form = this.form;

            if (null != form && FormManagerUtilities.CanSubclassWindows)
            {
                this.formSubClasser = new FormSubClasser(this, form, form.Handle);
            }
        }

        #endregion //CreateFormSubClasser

        #region CreateMdiSubClassers

        /// <summary>
        /// The MDI parent subclasser is created only after an MdiClient child has been found. A
        /// form without an MdiClient is never subclassed as a parent.
        /// </summary>
        private void CreateMdiSubClassers(Form form)
        {
            if (!FormManagerUtilities.CanSubclassWindows)
                return;

            // See if there is an mdi client in the control collection
            //
            if (null == this.mdiClientSubClasser)
            {
                Control.ControlCollection childControls = form.Controls;

                foreach (Control control in childControls)
                {
                    // It must be of type either MdiClient
                    //
                    if (control is MdiClient)
                    {
                        this.mdiClientSubClasser = new MdiClientSubClasser(this, control as MdiClient);
                        break;
                    }
                }
            }

            // Don't claim our mdi parent if we don't have have an mdi client.
            //
            if (null != this.mdiClientSubClasser && null == this.mdiParentSubClasser)
                this.mdiParentSubClasser = new MdiParentSubClasser(this, form);
        }

        #endregion // CreateMdiSubClassers

        #region DeactivateFormSubClasser

        private void DeactivateFormSubClasser()
        {
            this.DeactivateFormSubClasser(false);
        }

        private void DeactivateFormSubClasser(bool delay)
        {
            FormSubClasser subclass = this.formSubClasser as FormSubClasser;

            if (null != subclass)
            {
                subclass.Deactivate(delay);
            }
        }

        #endregion //DeactivateFormSubClasser

        #region DeactivateMdiSubClassers
        /// <summary>
        /// Each field is set to null before Deactivate is called, so any re-entrant call made
        /// during deactivation sees nothing left to undo.
        /// </summary>
        private void DeactivateMdiSubClassers()
        {
            MdiClientSubClasser subClass = this.mdiClientSubClasser as MdiClientSubClasser;

            if (null != subClass)
            {
                this.mdiClientSubClasser = null;
                subClass.Deactivate();
            }

            MdiParentSubClasser parentClass = this.mdiParentSubClasser as MdiParentSubClasser;

            if (null != parentClass)
            {
                this.mdiParentSubClasser = null;
                parentClass.Deactivate();
            }
        }
        #endregion // DeactivateMdiSubClassers

        #region DisposeToolTipHelper

        private static void DisposeToolTipHelper(ToolTip toolTip)
        {
            if (null != toolTip)
                toolTip.Dispose();
        }

        #endregion //DisposeToolTipHelper	

        #region DisposeControlBoxImage

        private void DisposeControlBoxImage()
        {
            if (null != this.controlBoxImage)
            {
                this.controlBoxImage.Dispose();
                this.controlBoxImage = null;
            }

            if (null != this.controlBoxImageStream)
            {
                this.controlBoxImageStream.Close();
                this.controlBoxImageStream = null;
            }
        }

        #endregion // DisposeControlBoxImage

        #region DisposeMdiChildControlBoxImage

        private void DisposeMdiChildControlBoxImage()
        {
            if (null != this.mdiChildControlBoxImage)
            {
                this.mdiChildControlBoxImage.Dispose();
                this.mdiChildControlBoxImage = null;
            }

            if (null != this.mdiChildControlBoxImageStream)
            {
                this.mdiChildControlBoxImageStream.Close();
                this.mdiChildControlBoxImageStream = null;
            }
        }

        #endregion //DisposeMdiChildControlBoxImage	

        #region CreateDockingAreas

        /// <summary>
        /// Creates only the dock areas that are missing or invalid for the control, then adds them
        /// all in one AddRange call. Null array slots stand for areas that were not created. In the
        /// designer, the areas are created through the host so they are sited and serialized.
        /// </summary>
        private void CreateDockingAreas(Control control)
        {
            IDesignerHost host = this.DesignerHost;
            UltraFormDockArea[] createdDockingAreas = new UltraFormDockArea[4];
            string name = "_" + control.Name + DOCK_AREA_NAME_SUFFIX;

            // Check the dock area name so we can guarantee its uniqueness.
            // 
            #region SetDockAreaName
            // Verify the the new name is unique in the control's design container. 
            //
            if (null != host)
            {
                ComponentCollection childComponents = host.Container.Components;
                string origName = name;
                // Tries "_<name><suffix>Left" and so on, then appends 1_, 2_ and further until
                // none of the four names is taken. For example "_Form1" plus the suffix becomes
                // "_Form1" plus the suffix plus "1_" when the first set is in use.
                for (int i = 1; null != childComponents[name + "Left"]
                    || null != childComponents[name + "Right"]
                    || null != childComponents[name + "Top"]
                    || null != childComponents[name + "Bottom"];
                    i++)
                {
                    name = origName + i.ToString() + "_";
                }
            }
            #endregion //SetDockAreaName

            if (!IsDockAreaValid(this.dockAreas[(int)DockedPosition.Left], control))
            {
                if (null != host)
                    createdDockingAreas[0] = host.CreateComponent(typeof(UltraFormDockArea), name + "Left") as UltraFormDockArea;
                else
                    createdDockingAreas[0] = new UltraFormDockArea();

                createdDockingAreas[0].Initialize(DockedPosition.Left);
                createdDockingAreas[0].FormManager = this;
            }

            if (!IsDockAreaValid(this.dockAreas[(int)DockedPosition.Right], control))
            {
                if (null != host)
                    createdDockingAreas[1] = host.CreateComponent(typeof(UltraFormDockArea), name + "Right") as UltraFormDockArea;
                else
                    createdDockingAreas[1] = new UltraFormDockArea();

                createdDockingAreas[1].Initialize(DockedPosition.Right);
                createdDockingAreas[1].FormManager = this;
            }

            if (!IsDockAreaValid(this.dockAreas[(int)DockedPosition.Top], control))
            {
                if (null != host)
                    createdDockingAreas[2] = host.CreateComponent(typeof(UltraFormDockArea), name + "Top") as UltraFormDockArea;
                else
                    createdDockingAreas[2] = new UltraFormDockArea();

                createdDockingAreas[2].Initialize(DockedPosition.Top);
                createdDockingAreas[2].FormManager = this;
            }

            if (!IsDockAreaValid(this.dockAreas[(int)DockedPosition.Bottom], control))
            {
                if (null != host)
                    createdDockingAreas[3] = host.CreateComponent(typeof(UltraFormDockArea), name + "Bottom") as UltraFormDockArea;
                else
                    createdDockingAreas[3] = new UltraFormDockArea();

                createdDockingAreas[3].Initialize(DockedPosition.Bottom);
                createdDockingAreas[3].FormManager = this;
            }

            control.Controls.AddRange(createdDockingAreas);
        }

        #endregion //CreateDockingAreas	

        #region DelayedRefreshGlass

        private void DelayedRefreshGlass()
        {
            if (!this.delayedRefreshGlassRequired)
                return;

            this.RefreshGlass();

            this.delayedRefreshGlassRequired = false;
        }

        #endregion // DelayedRefreshGlass

        #region DestroyDockingAreas

        /// <summary>
        /// Removes all four dock areas inside one designer transaction, so an undo restores them
        /// together. Any failure cancels the whole transaction.
        /// </summary>
        private void DestroyDockingAreas()
        {
            // Get the design host before we start destroying dock areas. Otherwise
            // if deleteting the last dock area triggers DestroyDockingAreas, we would
            // fail.
            //
            IDesignerHost host = this.DesignerHost;

            UltraFormDockArea dockingArea;
            DesignerTransaction transaction = null;

            if (null != host)
                transaction = host.CreateTransaction();

            try
            {
                for (int i = 0; i < 4; i++)
                {
                    dockingArea = this.dockAreas[i];

                    if (null != dockingArea)
                    {
                        if (null != host)
                        {
                            // unhook from the manager since we're destroying the docking manager
                            // and dont' want it to alert it that it's being removed from the container
                            // causing it to destry another docking area.
                            //
                            dockingArea.FormManager = null;
                            host.DestroyComponent(dockingArea);
                        }
                        else
                        {
                            this.form.Controls.Remove(dockingArea);

                            dockingArea.FormManager = null;
                            dockingArea.Dispose();
                        }

                        this.dockAreas[i] = null;
                    }
                }

                if (null != transaction)
                    transaction.Commit();
            }
            catch
            {
                if (null != transaction)
                    transaction.Cancel();
            }
        }

        #endregion //DestroyDockingAreas	

        #region DisposeUserPrefChanged

        private void DisposeUserPrefChanged()
        {
            if (this.userPreferenceChangedTracker != null)
            {
                this.userPreferenceChangedTracker.Dispose();
                this.userPreferenceChangedTracker = null;
            }
        }

        #endregion //DisposeUserPrefChanged

        #region ExtendGlass

        // FxCop - Do not cast unnecessarily
		[SuppressMessage("Infragistics.Analyzers", "IG0007:DoNotCastUnnecessarily")]
        private void ExtendGlass(IntPtr handle, int height)
        {
            if (handle == IntPtr.Zero || this.IsDesignMode)
                return;

            NativeWindowMethods.MARGINS margins = new NativeWindowMethods.MARGINS(0, 0, height, 0);

            int result = NativeWindowMethods.DwmExtendFrameIntoClientAreaApi(handle, ref margins);
            // haveExtendedGlass is true only for an S_OK result. The height is recorded even on
            // failure, so it shows the last height requested.
            this.haveExtendedGlass = result == (int)NativeWindowMethods.HRESULT.S_OK;

            this.lastGlassExtensionHeight = margins.Top;
        }

        #endregion // ExtendGlass

        #region ExtendGlassIntoCaption

        private void ExtendGlassIntoCaption(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return;

            if (this.IsDesignMode)
                return;

            if (!FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea(FormStyleSettings.FormDisplayStyleResolved))
                return;
            
            this.ExtendGlass(handle, this.FormStyleSettings.Metrics.CaptionAreaHeight);
        }

        #endregion // ExtendGlassIntoCaption

        #region ForceRecreateHandle

        /// <summary>
        /// Calls the non-public RecreateHandle by reflection. If reflection is denied or the method
        /// does not exist, toggling ShowInTaskbar twice leaves its value unchanged but forces the
        /// handle to be recreated. Returns true only when the reflected call worked.
        /// </summary>
        internal static bool ForceRecreateHandle(Form form)
        {
            try
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod;
                form.GetType().InvokeMember("RecreateHandle", flags, null, form, null);
                return true;
            }
            catch (SecurityException) { }
            catch (MissingMethodException) { }

            // Toggling the same type of property that the underlying recreate
            // would use triggers the re-creation of the handle.
            form.ShowInTaskbar = !form.ShowInTaskbar;
            form.ShowInTaskbar = !form.ShowInTaskbar;

            return false;
        }

        #endregion // ForceRecreateHandle

        #region GetCachedBitmap

        /// <summary>
        /// Loads the image for the index from the embedded resources on first request and caches
        /// both the image and its stream. The stream stays open until ClearBitmapCache. Indexes
        /// without a file name return null and are not cached. A missing resource leaves the slot
        /// null, so the load is retried on the next call.
        /// </summary>
        private Image GetCachedBitmap(CachedBitmapIndex index)
        {
            if (null == this.cachedBitmaps[(int)index])
            {
                string fileName;

                switch (index)
                {
                    case CachedBitmapIndex.CloseWindow:
                        fileName = "CloseWindow.ico";
                        break;
                    case CachedBitmapIndex.RestoreWindow:
                        fileName = "RestoreWindow.ico";
                        break;
                    case CachedBitmapIndex.MaximizeWindow:
                        fileName = "MaximizeWindow.ico";
                        break;
                    case CachedBitmapIndex.MinimizeWindow:
                        fileName = "MinimizeWindow.ico";
                        break;
                    case CachedBitmapIndex.CloseWindow2007Blue:
                        fileName = "CaptionClose2007Blue.png";
                        break;
                    case CachedBitmapIndex.MinimizeWindow2007Blue:
                        fileName = "CaptionMinimize2007Blue.png";
                        break;
                    case CachedBitmapIndex.RestoreWindow2007Blue:
                        fileName = "CaptionRestore2007Blue.png";
                        break;
                    case CachedBitmapIndex.MinimizeWindowMdi2007Blue:
                        fileName = "MdiCaptionMinimize2007Blue.png";
                        break;
                    case CachedBitmapIndex.MaximizeWindow2007Blue:
                        fileName = "CaptionMaximize2007Blue.png";
                        break;
                    case CachedBitmapIndex.MaximizeWindowMdi2007Blue:
                        fileName = "MdiCaptionMaximize2007Blue.png";
                        break;
                    case CachedBitmapIndex.RestoreWindowMdi2007Blue:
                        fileName = "MdiCaptionRestore2007Blue.png";
                        break;
                    case CachedBitmapIndex.CloseWindowMdi2007Blue:
                        fileName = "MdiCaptionClose2007Blue.png";
                        break;
                    case CachedBitmapIndex.CloseWindow2007Black:
                        fileName = "CaptionClose2007Black.png";
                        break;
                    case CachedBitmapIndex.MinimizeWindow2007Black:
                        fileName = "CaptionMinimize2007Black.png";
                        break;
                    case CachedBitmapIndex.RestoreWindow2007Black:
                        fileName = "CaptionRestore2007Black.png";
                        break;
                    case CachedBitmapIndex.MinimizeWindowMdi2007Black:
                        fileName = "MdiCaptionMinimize2007Black.png";
                        break;
                    case CachedBitmapIndex.MaximizeWindow2007Black:
                        fileName = "CaptionMaximize2007Black.png";
                        break;
                    case CachedBitmapIndex.MaximizeWindowMdi2007Black:
                        fileName = "MdiCaptionMaximize2007Black.png";
                        break;
                    case CachedBitmapIndex.RestoreWindowMdi2007Black:
                        fileName = "MdiCaptionRestore2007Black.png";
                        break;
                    case CachedBitmapIndex.CloseWindowMdi2007Black:
                        fileName = "MdiCaptionClose2007Black.png";
                        break;
                    case CachedBitmapIndex.CloseWindow2007Silver:
                        fileName = "CaptionClose2007Silver.png";
                        break;
                    case CachedBitmapIndex.MinimizeWindow2007Silver:
                        fileName = "CaptionMinimize2007Silver.png";
                        break;
                    case CachedBitmapIndex.RestoreWindow2007Silver:
                        fileName = "CaptionRestore2007Silver.png";
                        break;
                    case CachedBitmapIndex.MinimizeWindowMdi2007Silver:
                        fileName = "MdiCaptionMinimize2007Silver.png";
                        break;
                    case CachedBitmapIndex.MaximizeWindow2007Silver:
                        fileName = "CaptionMaximize2007Silver.png";
                        break;
                    case CachedBitmapIndex.MaximizeWindowMdi2007Silver:
                        fileName = "MdiCaptionMaximize2007Silver.png";
                        break;
                    case CachedBitmapIndex.RestoreWindowMdi2007Silver:
                        fileName = "MdiCaptionRestore2007Silver.png";
                        break;
                    case CachedBitmapIndex.CloseWindowMdi2007Silver:
                        fileName = "MdiCaptionClose2007Silver.png";
                        break;
                    case CachedBitmapIndex.ContextHelp2007Blue:
                        fileName = "ContextHelp2007Blue.png";
                        break;
                    case CachedBitmapIndex.ContextHelp2007Black:
                        fileName = "ContextHelp2007Black.png";
                        break;
                    case CachedBitmapIndex.ContextHelp2007Silver:
                        fileName = "ContextHelp2007Silver.png";
                        break;
                    case CachedBitmapIndex.ContextHelp2010:
                        fileName = "ContextHelp2010.png";
                        break;
                    case CachedBitmapIndex.ContextHelp:
                        fileName = "ContextHelp.png";
                        break;
                    case CachedBitmapIndex.MdiCaptionCloseButton:
                        fileName = "MdiCaptionCloseRibbon.png";
                        break;
                    case CachedBitmapIndex.MdiCaptionMinimizeButton:
                        fileName = "MdiCaptionMinimizeRibbon.png";
                        break;
                    case CachedBitmapIndex.MdiCaptionRestoreButton:
                        fileName = "MdiCaptionRestoreRibbon.png";
                        break;
                    case CachedBitmapIndex.CloseWindow2010:
                        fileName = "CaptionClose2010.png";
                        break;
                    case CachedBitmapIndex.MinimizeWindow2010:
                        fileName = "CaptionMinimize2010.png";
                        break;
                    case CachedBitmapIndex.RestoreWindow2010:
                        fileName = "CaptionRestore2010.png";
                        break;
                    case CachedBitmapIndex.MaximizeWindow2010:
                        fileName = "CaptionMaximize2010.png";
                        break;
                    case CachedBitmapIndex.CloseWindow2013:
                        fileName = "CaptionClose2013.png";
                        break;
                    case CachedBitmapIndex.MinimizeWindow2013:
                        fileName = "CaptionMinimize2013.png";
                        break;
                    case CachedBitmapIndex.RestoreWindow2013:
                        fileName = "CaptionRestore2013.png";
                        break;
                    case CachedBitmapIndex.MaximizeWindow2013:
                        fileName = "CaptionMaximize2013.png";
                        break;
                    case CachedBitmapIndex.ContextHelp2013:
                        fileName = "ContextHelp2013.png";
                        break;
                    default:
                        return null;
                }

                Type type = typeof(UltraComponentBase);

                fileName = "UltraWinForm.Images." + fileName;
                // The resource name is resolved relative to UltraComponentBase's namespace, for
                // example "UltraWinForm.Images.CaptionClose2010.png".
                this.cachedBitmapStreams[(int)index] = type.Module.Assembly.GetManifestResourceStream(type, fileName);
                Stream s = this.cachedBitmapStreams[(int)index];

                if (null != s)
                    this.cachedBitmaps[(int)index] = Image.FromStream(s);
            }

            return this.cachedBitmaps[(int)index];
        }

		#endregion //GetCachedBitmap

        #region GetParentForHiddenContainedControls

        /// <summary>
        /// During dispose the container is returned straight away, because the dock areas may
        /// already be gone. Otherwise the first live dock area wins, checked in the order Top,
        /// Left, Bottom, Right.
        /// </summary>
        private Control GetParentForHiddenContainedControls()
        {
            if (this.IsDisposed || this.IsDisposing)
                return this.FindContainer();

            Control parent;

            if (this.GetParentForHiddenContainedControlsHelper(DockedPosition.Top, out parent))
                return parent;

            if (this.GetParentForHiddenContainedControlsHelper(DockedPosition.Left, out parent))
                return parent;

            if (this.GetParentForHiddenContainedControlsHelper(DockedPosition.Bottom, out parent))
                return parent;

            if (this.GetParentForHiddenContainedControlsHelper(DockedPosition.Right, out parent))
                return parent;

            return this.FindContainer();
        }

        private bool GetParentForHiddenContainedControlsHelper( DockedPosition dockedPosition, out Control parent)
        {
            parent = null;

            UltraFormDockArea fda = this.dockAreas[ (int)dockedPosition ];

            if ( null == fda )
                return false;

            if ( fda.IsDisposed || fda.Disposing )
                return false;

            parent = fda.GetParentForHiddenContainedControls( true );

            return true;
        }

        #endregion // GetParentForHiddenContainedControls

        #region HookComponentChangeService
        private void HookComponentChangeService()
        {
            // The flag makes the hook happen once. It is set only when the service exists, so an
            // unsited component can hook later.
            if (this.hookedIntoComponentChangeService == true)
                return;

            // hook into the designer host's component change service if this component
            // has been sited. if not, we'll hook the sservice when the component is sited.
            //
            IComponentChangeService ccs = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

            if (null != ccs)
            {
                this.hookedIntoComponentChangeService = true;

                ccs.ComponentRemoving += new ComponentEventHandler(OnComponentRemoving);
                ccs.ComponentRename += new ComponentRenameEventHandler(OnComponentRename);
                ccs.ComponentAdded += new ComponentEventHandler(OnComponentAdded);

                ccs.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
                ccs.ComponentChanging += new ComponentChangingEventHandler(OnComponentChanging);
            }
        }
        #endregion // HookComponentChangeService

        #region HookFormEvents

        /// <summary>
        /// Does nothing while initializing, because EndInit hooks the events instead. Any earlier
        /// container is always unhooked first, so handlers are never attached twice.
        /// </summary>
        private void HookFormEvents()
        {
            // since we're initializing, wait until the once we call endint we'll
            // call it there.
            //
            if (this.initializing == true)
                return;

            ContainerControl containerControl = this.FindContainer();

            // undo the hooks into the existing form so we'll be able to listen to
            // the new one.
            //
            this.UnhookFormEvents();

            this.hookedContainerControl = containerControl;

            if ( null != containerControl )
            {
                containerControl.Layout += new LayoutEventHandler(this.OnFormLayout);				
                containerControl.Resize += new EventHandler(this.OnFormResize);

                containerControl.ParentChanged += new EventHandler(this.OnFormParentChanged);
                containerControl.PaddingChanged += new EventHandler(this.OnFormPaddingChanged);
            }

            //The following code is related only to Form, since 
            //forms used only with Ultra[Form|Control]Manager,
            //but not UserControl managed with manager.
            Form form = containerControl as Form;
            if ( null != form )
            {
                form.Activated += new EventHandler(this.OnFormActivated);
                form.Closed += new EventHandler(this.OnFormClosed);
                form.Deactivate += new EventHandler(this.OnFormDeactivate);
                // Detect mdi child activation change.
                //
                form.MdiChildActivate += new EventHandler(this.OnFormMdiChildActivated);
                form.SizeChanged += new EventHandler(this.OnFormSizeChanged);
                form.TextChanged += new EventHandler(this.OnFormTextChanged);

                try
                {
                    // Hook into the mdi parent right away rather than waiting
                    // for an activation change.
                    //
                    UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);

                    if (Utilities.CanAssert)
                        permission.Assert();

                    if (null != form.MdiParent)
                        this.HookMdiParentEvents(form.MdiParent);

                    // RevertAssert is skipped if a SecurityException is thrown before it, but the
                    // catch then ends the block.
                    CodeAccessPermission.RevertAssert();
                }
                catch (SecurityException)
                {								// wrap in try/catch in case we are debugging and we don't have UIPermission
                }

                // The window state is cached when the events are hooked, so the first state change
                // can be told apart from the initial state.
                this.cachedFormWindowState = form.WindowState;

                // Called directly so the caption reflects the current text without waiting for a
                // TextChanged event.
                this.OnFormTextChanged(form, EventArgs.Empty);
            }
        }

        #endregion // HookFormEvents

        #region HookActiveMdiChildEvents

        private void HookActiveMdiChildEvents(Form activeMdiChild)
        {
            UnhookActiveMdiChildEvents();

            if (null != activeMdiChild)
            {
                activeMdiChild.Resize += new EventHandler(this.OnActiveMdiChildResize);
                activeMdiChild.Disposed += new EventHandler(this.OnActiveMdiChildDisposed);

                activeMdiChild.Closed += new EventHandler(this.OnActiveMdiChildClosed);
                activeMdiChild.TextChanged += new EventHandler(this.OnActiveMdiChildTextChanged);

                this.hookedActiveMdiChild = activeMdiChild;                
            }
        }

        #endregion //HookActiveMdiChildEvents-

        #region HookEndInitForm

        /// <summary>
        /// Any earlier form is unhooked first. The MDI parent is hooked straight away, because a
        /// child's Load can come after it has been activated.
        /// </summary>
        private void HookEndInitForm(Form form)
        {
            this.UnhookEndInitForm();

            this.hookedEndInitForm = form;

            if (null != form)
            {
                form.Load += new EventHandler(OnFormLoad);
                form.HandleCreated += new EventHandler(this.OnFormHandleCreated);

                form.MdiChildActivate += new EventHandler(this.OnFormMdiChildActivated);

                try
                {
                    UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);

                    if (Utilities.CanAssert)
                        permission.Assert();

                    this.HookMdiParentEvents(form.MdiParent);
                }
                catch (SecurityException)
                {								// wrap in try/catch in case we are debugging and we don't have UIPermission
                }
            }
        }

        #endregion // HookEndInitForm

        #region HookEndInitUserControl
        private void HookEndInitUserControl(UserControl userControl)
        {
            this.UnhookEndInitUserControl();

            this.hookedUserControl = userControl;

            if (null != userControl)
            {
                userControl.Load += new EventHandler(this.OnFormLoad);
                userControl.HandleCreated += new EventHandler(this.OnFormHandleCreated);
            }
        }
        #endregion // HookEndInitUserControl		

        #region HookMdiParentEvents

        private void HookMdiParentEvents(Form mdiParent)
        {
            this.UnhookMdiParentEvents();

            if (null != mdiParent)
            {
                this.hookedMdiParent = mdiParent;

                this.hookedMdiParent.MdiChildActivate += new EventHandler(this.OnMdiParentFormActivationChanged);
                this.hookedMdiParent.Activated += new EventHandler(OnMdiParentFormActivationChanged);
                this.hookedMdiParent.Deactivate += new EventHandler(OnMdiParentFormActivationChanged);
            }
        }

        #endregion // HookMdiParentEvents

        #region HookupDeserializedObjects

        private void HookupDeserializedObjects()
        {
            if (null != this.formStyleSettings)
            {
                this.formStyleSettings.Initialize(this);
                this.formStyleSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            if (null != this.formStyleSettings)
                this.formStyleSettings.Initialize(this);
        }

        #endregion // HookupDeserializedObjects

        #region Initialize
        private void Initialize()
        {
            try
            {
                this.InitUserPreferenceChanged();
            }
            catch { }
        }
        #endregion //Initialize

        #region InitializeForm

        /// <summary>
        /// Assigning the same form again is a no-op, so the docking registration and the event
        /// hooks are never repeated.
        /// </summary>
        private void InitializeForm(Form newForm)
        {
            if (this.form == newForm)
                return;

            this.form = newForm;

            if (this.IsDesignMode )
                this.formBaseType = newForm == null ? null : newForm.GetType();

            // Register for automatic docking area parent assignment
            Infragistics.Win.UltraWinDock.DockingAreaManager.RegisterDockingAreaParent(this.form);

            // hook the component change servcie
            //
            this.HookComponentChangeService();

            // hook the form's events
            //
            this.HookFormEvents();
        }
        #endregion //InitializeForm

        #region InitUserPreferenceChanged

        private void InitUserPreferenceChanged()
        {
            this.userPreferenceChangedTracker = new UserPreferenceChangedTracker(this);
        }
        #endregion //InitUserPreferenceChanged	

        #region InternalSetActiveMdiChildManager

        private void InternalSetActiveMdiChildManager(UltraFormManager newActiveMdiChildManager, bool calledFromMdiChildActivate)
        {
            this.InternalSetActiveMdiChildManager(newActiveMdiChildManager, calledFromMdiChildActivate, false);
        }

        /// <summary>
        /// Sets activeMdiChildManager directly instead of through the property, and suppresses
        /// re-sync through isActiveMdiChildManagerChanging. The previous flag value is restored in
        /// finally so nested calls keep the outer state. When calledFromMdiChildActivate is false,
        /// the passed manager becomes the active one. When it is true, the active child is read
        /// from the parent form instead. remergeIfUnchanged forces a merge even when the manager
        /// did not change.
        /// </summary>
        private void InternalSetActiveMdiChildManager(UltraFormManager newActiveMdiChildManager, bool calledFromMdiChildActivate, bool remergeIfUnchanged)
        {
            // Set the activeMdiChildManager directly rather than going through the property
            // because that expects the new active manager to be set already.
            // 
            UltraFormManager savedActiveMdiChildManager = this.activeMdiChildManager;

            bool wasUpdated = false;
            Form mdiParent = this.Form;
            Form activeMdiChild = null;

            if (null != mdiParent)
            {
                // There is no sense in bothering with mdi child activation-related
                // initialization unless the form is an mdi container.
                //
                if (mdiParent.IsMdiContainer)
                {
                    activeMdiChild = mdiParent.ActiveMdiChild;

                    // Since we skip initialization on endinit, then we'll have
                    // to force the process of the Load event.
                    //
                    if (this.formLoadProcessingDone == false)
                        this.OnFormLoad(mdiParent, EventArgs.Empty);
                }
            }

            // Saved rather than reset to false so a nested call does not clear the flag while an
            // outer call is still running.
            bool wasActiveMdiChildManagerChanging = this.isActiveMdiChildManagerChanging;

            try
            {
                // Ignore changing of the active manager (may be done by us within
                // this method) so it does not cause us to syncronize the toolbars
                // and such.
                this.isActiveMdiChildManagerChanging = true;

                if (false == calledFromMdiChildActivate)
                {
                    this.activeMdiChildManager = newActiveMdiChildManager;
                }
                else if (null == activeMdiChild)
                {
                    // Make sure any existing parenting is removed
                    // and any existing mdi child is unmerged.
                    //
                    this.SetNonManagedActiveMdiChildForm(null);

                    // Setting the nonmanaged child to null is a bit equal to setting the
                    // managed child to null. We want to be sure any existing menus are killed.
                    //
                    this.RestoreMenus();

                    // The early return leaves wasUpdated false, so the finally block skips
                    // DirtyChildElements but still clears newMdiChildInitializing.
                    return;
                }

                if (null == this.activeMdiChildManager)
                {
                    // The active child may be a form without its own manager, so it is recorded as
                    // a non-managed child before the window state is checked.
                    this.SetNonManagedActiveMdiChildForm(activeMdiChild);

                    // We should check the maximize state whether or not the
                    // new manager is managed. This should handle the case
                    // where there is an non-managed mdi child before the manager
                    // was created.
                    //
                    this.CheckMdiChildWindowState();

                    return;
                }

                if (calledFromMdiChildActivate)
                {
                    this.SetNonManagedActiveMdiChildForm(activeMdiChild);
                }
                else
                {
                    this.HookActiveMdiChildEvents(activeMdiChild);
                }


                // If the new active manager is unchanged then there is no need to
                // re-merge the tools.
                // 
                if (this.activeMdiChildManager == savedActiveMdiChildManager && !remergeIfUnchanged)
                {
                    // Even when no re-merge is needed, a maximize or restore of the same child
                    // still has to update the menus.
                    CheckMdiChildWindowState();
                    return;
                }

                this.activeMdiChildManager.InternalSetMdiParentManager(this);

                // Move this code before the merge to prevent
                // unnecessary repaints
                //
                // Because WM_SETMENU causes the menu in UWT to be
                // trounced the method below will reset the menu bar as well.
                //
                this.CheckMdiChildWindowState();

                this.MergeMdiChild(this.activeMdiChildManager);
                this.activeMdiChildManager.DirtyChildElements();

                wasUpdated = true;
            }
            finally
            {
                this.isActiveMdiChildManagerChanging = wasActiveMdiChildManagerChanging;

                // Only dirty if we were updated.
                // 
                if ( wasUpdated )
                {
                    this.DirtyChildElements();

                    // The new child's layout is resumed only after a successful merge, so the
                    // merged tools are laid out once.
                    if (this.newMdiChildInitializing != null && this.newMdiChildInitializing.Form != null)
                    {
                        this.newMdiChildInitializing.Form.ResumeLayout(true);

                        Form parentForm = this.Form;
                        Infragistics.Win.UltraWinTabs.ITabbedMdiManager tabbedMdiManager = parentForm == null
                            ? null
                            : Infragistics.Win.UltraWinTabs.MdiParentManager.GetTabbedMdiManager(parentForm);
                        // With an enabled tabbed MDI manager, the redraw reset is posted so that
                        // it runs after the new child has finished loading.
                        if (tabbedMdiManager != null && tabbedMdiManager.Enabled)
                        {
                            // Changing the redraw state is meaningless here.
                            // Therefore, we'll set it after the new mdi child is loaded.
                            this.Form.BeginInvoke(new System.Windows.Forms.MethodInvoker(ResetDockContainerRedrawState));
                        }
                        else
                        {
                            // Restore the re-draw state as oulined above.
                            this.SetRedraw(true);
                        }
                    }
                }

                // Cleared on every path, including the early returns, so a stale child is never
                // resumed on a later activation.
                this.newMdiChildInitializing = null;
            }
        }

        #endregion // InternalSetActiveMdiChildManager

        #region InvalidateNonClientAreas

        internal void InvalidateNonClientAreas()
        {
            // Non-standard styles repaint all four dock areas. This assumes every slot is filled
            // whenever the array exists.
            if (this.currentFormDisplayStyle != FormDisplayStyle.Standard)
            {
                if (this.dockAreas != null)
                {
                    for (int i = 0; i < this.dockAreas.Length; i++)
                        this.dockAreas[i].InvalidateNonClientAreas();
                }
            }
            else 
			{
                // If the control is standard and the caption area and caption button area
                // are visible then mark them as dirty so they will repaint their non-client
                // regions to handle the case where the standard caption button area
                // are controlled solely by the standard control box settings and we need
                // to relfect any change immediately as opposed to waiting for a resize event.
                //
				if ( this.HasFormStyleSettings )
				    this.FormStyleSettings.DirtyUltraFormCaptionAreaElement();
			}
        }

        #endregion //InvalidateNonClientAreas
    }
}
