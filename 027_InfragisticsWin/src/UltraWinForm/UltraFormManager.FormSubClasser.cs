/*
 * Subclasses a form's window so the form manager can replace the standard caption and frame with
 * its own rendering. WndProcImpl intercepts Win32 messages and, for each one, swallows it,
 * rewrites its parameters before or after default processing, or forwards it with style bits
 * cleared through CallWndProcBaseWithoutCaption and CallWndProcBaseWithoutBits. GetNonClientSize
 * derives the system frame size from AdjustWindowRectEx, and that size is removed in WM_NCCALCSIZE
 * and WM_WINDOWPOSCHANGING. Instance flags such as restoringFromMinimizedState,
 * processingWM_WINDOWPOSCHANGED and areStyleBitsBeingRemoved are set around base calls and
 * restored in finally blocks, so messages sent during default processing can see what is in
 * progress. In design mode, component-change and design-surface events arm one-shot size
 * corrections through FixSizeOnNextWindowPosChanging.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

#endregion // Using directives

namespace Infragistics.Win.UltraWinForm
{
	#region UltraFormManager

	public partial class UltraFormManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolbarsManager, IHandleUserPreferenceChanged
	{

		#region FormSubClasser
		private partial class FormSubClasser : NativeWindow
		{
			#region Methods

			#region WndProcImpl


			/// <summary>
			/// Each handled case either returns after setting m.Result or running the default
			/// processing itself, or breaks so that the single base.WndProc call at the end handles
			/// the message. A case that returns without any base call fully suppresses the default
			/// behavior for that message.
			/// </summary>
			private void WndProcImpl( ref Message m )
			{
				// While the subclasser is inactive, every message goes straight to default
				// processing and none of the custom handling below applies.
				if (!this.active)
				{
					base.WndProc( ref m );
					return;
				}

				switch ( m.Msg )
				{
					case NativeWindowMethods.WM_NCPAINT:
							
						// Only tabbed mdi children and rounded forms without a glass area suppress
						// non-client painting; glass forms and other forms fall through to default
						// painting.
						if ( this.formManager.IsTabbedMdiChild ||
							( this.formManager.IsFormRounded && 
							!this.formManager.FormStyleSettings.HasGlassArea ) )
						{
							FormWindowState state = NativeWindowMethods.GetWindowState ( this.form );

							// A minimized window is excluded and still gets default non-client
							// painting.
							if ( state != FormWindowState.Minimized )
							{
								// the non-client area is rendered by the form manager
								m.Result = IntPtr.Zero;

								return;
							}
						}
						
						break;

					case NativeWindowMethods.WM_MDIACTIVATE:
						// Only for a tabbed mdi child, and only when wParam equals this window's
						// own handle, is default processing run with WS_CAPTION temporarily
						// removed.
						if(this.formManager.IsTabbedMdiChild && m.WParam == m.HWnd)
						{
							CallWndProcBaseWithoutCaption(ref m);
							return;			
						}
						break;

					case NativeWindowMethods.WM_NCACTIVATE:
						// Active state is recorded first (a nonzero wParam means active), so it is
						// updated even for minimized and glass forms, which skip the lParam change
						// below.
						this.formManager.IsApplicationActive = m.WParam != IntPtr.Zero;

						if ( this.form.WindowState != FormWindowState.Minimized &&
							!this.formManager.FormStyleSettings.HasGlassArea )
						{
							// Prevent the default processing from repainting the non-client area.
							m.LParam = (IntPtr)(-1);
						}
						break;

					case NativeWindowMethods.WM_PAINT:
					{
						// Painting is suppressed while the mdi parent should not process it.
						if ( this.formManager.PreventMdiParentPaintProcessing )
						{
							m.Result = IntPtr.Zero;
							return;
						}

						break;
					}
					case NativeWindowMethods.WM_ERASEBKGND:
					{
						// Erasing is suppressed while the mdi parent should not process it
						// but the invalidation is remembered.
						if ( this.formManager.PreventMdiParentPaintProcessing )
						{
							this.formManager.UpdateMdiParentInvalidationFlags(WmPaintEvents.WM_ERASEBKGND);
							m.Result = IntPtr.Zero;
							return;
						}

						break;
					}

					case NativeWindowMethods.WM_PRINT:
						// Don't let the default processing print the non-client area (PRF_NONCLIENT).
						if ( NativeWindowMethods.AreBitsPresent( m.LParam, 2 ) && this.form.WindowState != FormWindowState.Minimized )
							m.LParam = NativeWindowMethods.RemoveBits( m.LParam, 2 );
						break;

					case NativeWindowMethods.WM_NCHITTEST:
						{
							// Default processing runs first so that m.Result holds the system
							// hit-test code; the glass branch uses it as a fallback, and the
							// cached code below may replace it.
							base.WndProc(ref m);
							Form form = this.formManager.Form;

							if (this.formManager.FormStyleSettings.HasGlassArea)
							{
								int result;
                                unchecked
								{
									// DwmDefWindowProc lets the desktop window manager hit-test
									// its own caption buttons on a glass frame; its code is placed
									// in result, and zero means it did not claim the point.
									NativeWindowMethods.DwmDefWindowProc(this.Handle, (uint)m.Msg, m.WParam, m.LParam, out result);
								}

								// The result is zero in some cases when it should not be.
								// In this case use the sizing border value returned from base.WndProc.
								if (result == 0 && m.Result != IntPtr.Zero)
								{
									int baseResult = m.Result.ToInt32();
									// Only codes in the sizing-border range are taken from the
									// base result; for example a base HITTEST_CAPTION with a DWM
									// result of 0 leaves result at 0, so no case below matches.
									if (baseResult >= NativeWindowMethods.HITTEST_LEFT && baseResult <= NativeWindowMethods.HITTEST_BOTTOMRIGHT)
										result = baseResult;
								}

								// Caption-button codes are returned unchanged so the system
								// handles the glass buttons; sizing codes fall through to the
								// ribbon check and then to the cached hit test.
								switch (result)
								{
									case NativeWindowMethods.HITTEST_MINBUTTON:
									case NativeWindowMethods.HITTEST_MAXBUTTON:
									case 20: // close button
									case 21: // help button
										m.Result = new IntPtr(result);
										return;

									case NativeWindowMethods.HITTEST_BOTTOM:
									case NativeWindowMethods.HITTEST_BOTTOMLEFT:
									case NativeWindowMethods.HITTEST_BOTTOMRIGHT:
									case NativeWindowMethods.HITTEST_LEFT:
									case NativeWindowMethods.HITTEST_RIGHT:
									case NativeWindowMethods.HITTEST_TOP:
									case NativeWindowMethods.HITTEST_TOPLEFT:
									case NativeWindowMethods.HITTEST_TOPRIGHT:

										// Only the StandardWithRibbon style downgrades sizing
										// hits; sizable border styles and other display styles
										// keep going to the cached hit-test logic below.
										if (this.formManager.currentFormDisplayStyle == UltraWinToolbars.FormDisplayStyle.StandardWithRibbon)
										{
											FormBorderStyle style = form.FormBorderStyle;
											switch (style)
											{
												case FormBorderStyle.FixedSingle:
												case FormBorderStyle.Fixed3D:
												case FormBorderStyle.FixedDialog:
												case FormBorderStyle.FixedToolWindow:
													{
														// fixed forms cannot be resized
														m.Result = new IntPtr(NativeWindowMethods.HITTEST_BORDER);
                                                        return;
													}
											}
										}

										break;
								}
							}

							// The cached code is read and reset to HITTEST_NOWHERE on every pass,
							// so a code stored by the form manager is used for at most one
							// WM_NCHITTEST.
							int cachedLastHitTest = this.formManager.LastNCHitTestCode;
							this.formManager.LastNCHitTestCode = NativeWindowMethods.HITTEST_NOWHERE;

							UltraWinToolbars.FormDisplayStyle formDisplayStyle = this.formManager.currentFormDisplayStyle;
							// If form is in standard mode or there is no cached hit test just return
							if (formDisplayStyle == UltraWinToolbars.FormDisplayStyle.Standard || cachedLastHitTest == NativeWindowMethods.HITTEST_NOWHERE || this.formManager.IsTabbedMdiChild)
								return;

							// With no form the system result from base.WndProc is kept.
							if (null == form )
								return;

							// The cached code replaces whatever the system computed; for example a
							// cached HITTEST_MAXBUTTON is returned even if base reported the
							// client area.
							m.Result = new IntPtr( cachedLastHitTest );

							return;
						}
					
					case NativeWindowMethods.WM_NCCALCSIZE:
						{
                            // correctFormSizeInNCCalcSize is set on WM_CREATE and cleared on
                            // WM_DESTROY, so this first-stage correction runs only while the
                            // handle exists and only for a non-standard resolved style.
                            if (this.correctFormSizeInNCCalcSize && this.formManager.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.Standard)
                            {
                                // A zero wParam means lParam points to a plain RECT holding the
                                // proposed window rectangle; a nonzero wParam means it points to
                                // NCCALCSIZE_PARAMS.
                                if (m.WParam == IntPtr.Zero)
                                {
                                    // The LParam points to the proposed window rectangle.
                                    NativeWindowMethods.RECT rectProposed = (NativeWindowMethods.RECT)m.GetLParam(typeof(NativeWindowMethods.RECT));
                                    // The system frame size is taken off the right and bottom; for
                                    // example a proposed 300x200 rectangle with a 16x39 non-client
                                    // size becomes 284x161 and is written back to lParam.
                                    Size nonClientSize = GetNonClientSize(rectProposed.Rect.Size);
                                    rectProposed.right -= nonClientSize.Width;
                                    rectProposed.bottom -= nonClientSize.Height;
                                    Marshal.StructureToPtr(rectProposed, m.LParam, false);

                                    // Adjust the form size here so that centering the form uses the corrected size.
                                    bool temp = this.correctFormSizeInWindowPosChanging;
                                    // correctFormSizeInWindowPosChanging is cleared while
                                    // form.Size is set, so the WM_WINDOWPOSCHANGING sent by that
                                    // assignment does not subtract the non-client size a second
                                    // time; the saved value is restored even if the assignment
                                    // throws.
                                    try
                                    {
                                        this.correctFormSizeInWindowPosChanging = false;
                                        this.form.Size = rectProposed.Rect.Size;
                                        // For a CenterScreen form that is not yet created, the
                                        // location moves by half the removed size so the smaller
                                        // window stays centered; removing 16x39 moves it 8 right
                                        // and 19 down (integer division).
                                        if (FormStartPosition.CenterScreen == this.form.StartPosition
                                            && !this.form.Created)
                                        {
                                            Point loc = this.form.Location;
                                            loc.X += nonClientSize.Width / 2;
                                            loc.Y += nonClientSize.Height / 2;
                                            this.form.Location = loc;
                                        }
                                    }
                                    finally
                                    {
                                        this.correctFormSizeInWindowPosChanging = temp;
                                    }
                                }
                                else if (!this.DesignMode)
                                {
                                    // With a nonzero wParam outside design mode, the pending
                                    // WINDOWPOS referenced by the parameters is shrunk in place by
                                    // the non-client size; the NCCALCSIZE_PARAMS block itself is
                                    // not written back here.
                                    NativeWindowMethods.NCCALCSIZE_PARAMS sizeParams = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));

                                    NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)Marshal.PtrToStructure(sizeParams.ptrWindowPos, typeof(NativeWindowMethods.WINDOWPOS));

                                    Size nonClientSize = GetNonClientSize(new Size(windowPos.cx, windowPos.cy));
                                    windowPos.cx -= nonClientSize.Width;
                                    windowPos.cy -= nonClientSize.Height;
                                    Marshal.StructureToPtr(windowPos, sizeParams.ptrWindowPos, false);
                                }
                            }

							// The second stage runs for any non-standard current display style,
							// whether or not the first-stage correction above ran.
							if ( this.formManager.currentFormDisplayStyle != FormDisplayStyle.Standard )
							{
								Form frm = this.formManager.Form;
								FormWindowState windowState = NativeWindowMethods.GetWindowState(frm);
								// Only the NCCALCSIZE_PARAMS form (wParam of 1) of a non-minimized
								// window is adjusted; otherwise the break sends the message to
								// default processing.
								if (frm != null                                       
									&& m.WParam.ToInt64() == 1 
									&& windowState != FormWindowState.Minimized)
								{
									// sizeParams is read before default processing, so it holds
									// the original proposed rectangle, which is later used for the
									// top edge or written back whole.
									NativeWindowMethods.NCCALCSIZE_PARAMS sizeParams = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));

                                    // Without glass and with theming off for the application or
                                    // its controls, default processing may run with WS_CAPTION
                                    // stripped so no caption height is reserved: always for an mdi
                                    // container with children, and for a normal non-mdi-child
                                    // window only when it is not restoring from minimized,
                                    // composition is off and the application is unthemed.
                                    if ( ! this.formManager.FormStyleSettings.HasGlassArea &&
                                        (XPThemes.IsAppThemed == false || XPThemes.AppControlsThemeThemed == false) )
									{
									    if(frm.IsMdiContainer == true && frm.MdiChildren.Length > 0)
										    CallWndProcBaseWithoutCaption( ref m );
									    else if ((windowState == FormWindowState.Normal) && frm.IsMdiChild == false
										    && ! restoringFromMinimizedState
										    && ! NativeWindowMethods.IsDWMCompositionEnabled 
										    && XPThemes.IsAppThemed == false)
                                            CallWndProcBaseWithoutCaption( ref m );
                                        else
                                            base.WndProc( ref m );
                                    }
                                    else
                                        base.WndProc( ref m );

									// Maximized mdi children keep the client area of the parent's border.
									if (frm.IsMdiChild && windowState == FormWindowState.Maximized)
									{
										// Re-reading after default processing gives the system's
										// client rectangle; with the caption stripped it is reset
										// to rectClientBeforeMove, otherwise it is widened by
										// RoundedFormBorderWidth on left, right and bottom (a
										// width of 4 adds 8 to the width and 4 to the bottom).
										sizeParams = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));
										if (isCaptionBitStrippedFromStyle)
										{
											sizeParams.rectProposed = sizeParams.rectClientBeforeMove;
										}
										else
										{
											int borderWidth = this.formManager.RoundedFormBorderWidth;
											sizeParams.rectProposed.left -= borderWidth;
											sizeParams.rectProposed.right += borderWidth;
											sizeParams.rectProposed.bottom += borderWidth;
										}
									}
								    else
									{
                                        if (this.formManager.FormStyleSettings.HasGlassArea)
                                        {
                                            // defaultBaseMethod holds the system result after
                                            // default processing, while sizeParams still holds the
                                            // original rectangle, so their top difference is the
                                            // height the system reserved at the top.
                                            NativeWindowMethods.NCCALCSIZE_PARAMS defaultBaseMethod = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));

                                            // Remember the height correction needed when the window is restored
                                            if (windowState == FormWindowState.Normal)
                                            {
                                                // For example a system client top of 31 against an
                                                // original top of 0 stores 31, which
                                                // WM_WINDOWPOSCHANGING later subtracts from the
                                                // height of the next restored window.
                                                this.windowHeightCorrectionAfterRestore = defaultBaseMethod.rectProposed.top - sizeParams.rectProposed.top;
                                            }

                                            // Resetting top to the original value makes the client
                                            // area start at the window's top edge, covering the
                                            // area the system reserved.
                                            defaultBaseMethod.rectProposed.top = sizeParams.rectProposed.top;

                                            // Exclusive full screen mode needs to make bottom client area smaller for rendering purposes
                                            // But not the nonclient area
                                            if (windowState == FormWindowState.Maximized && UltraFormManager.IsFullScreen(defaultBaseMethod.rectProposed.Rect))
                                                defaultBaseMethod.rectProposed.bottom--;

                                            Marshal.StructureToPtr(defaultBaseMethod, m.LParam, false);

                                            return;
                                        }

                                        // Maximized top level forms extend their client area over the left, right and bottom borders
                                        if (windowState == FormWindowState.Maximized && !frm.IsMdiChild)
                                        {
                                            // Half the non-client width is pushed out on each
                                            // side; a 16-pixel non-client width adds 8 to the
                                            // left, right and bottom, while top is reset to the
                                            // original rectangle's top.
                                            NativeWindowMethods.NCCALCSIZE_PARAMS defaultBaseMethod = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));
                                            Size nonClientSize = GetNonClientSize(defaultBaseMethod.rectProposed.Rect.Size);
                                            int halfBorderWidth = nonClientSize.Width / 2;
                                            defaultBaseMethod.rectProposed.left -= halfBorderWidth;
                                            defaultBaseMethod.rectProposed.right += halfBorderWidth;
                                            defaultBaseMethod.rectProposed.bottom += halfBorderWidth;
                                            defaultBaseMethod.rectProposed.top = sizeParams.rectProposed.top;

                                            // Exclusive full screen mode needs to make bottom client area smaller for rendering purposes
                                            // But not the nonclient area
                                            if (UltraFormManager.IsFullScreen(defaultBaseMethod.rectProposed.Rect))
                                            {
                                                // The bottom is placed one pixel above the bottom of
                                                // the screen that contains the rectangle, so a
                                                // full-screen client area stays one pixel short.
                                                Screen screen = Utilities.ScreenFromRectangle(defaultBaseMethod.rectProposed.Rect);
                                                defaultBaseMethod.rectProposed.bottom = screen.Bounds.Bottom - 1;
                                            }

                                            Marshal.StructureToPtr(defaultBaseMethod, m.LParam, false);

                                            return;
                                        }
                                    }

                                    // For maximized mdi children this writes the adjusted
                                    // rectangle; for the remaining non-glass cases it writes the
                                    // original proposed rectangle, so the whole window rectangle
                                    // becomes the client area and the system result is discarded.
                                    Marshal.StructureToPtr(sizeParams, m.LParam, false);
                                    return;
							    }

                                break;
                            }

							// For the standard display style the message is passed to the default
							// processing, which calculates the client area.
							break;
						}

					case NativeWindowMethods.WM_GETMINMAXINFO:
						{
							// let the base class do its thing first
							base.WndProc( ref m );
							
							// MINMAXINFO is read only after base processing has filled in the
							// system limits.
							Form frm = this.formManager.Form;

							if (frm != null)
							{
								NativeWindowMethods.MINMAXINFO minMaxInfo = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(m.LParam, typeof(NativeWindowMethods.MINMAXINFO));

								// Enforce the minimum size required by the docked controls and the caption area.
								if (NativeWindowMethods.GetWindowState(frm) == FormWindowState.Normal )
								{
									// The minimum track size is only ever raised; a system minimum
									// of 136x39 and a calculated 200x30 give 200x39. Outside the
									// normal state the structure is written back unchanged.
									Size sizeMin = CalculateMinSize();
									minMaxInfo.ptMinTrackSize.X = Math.Max( minMaxInfo.ptMinTrackSize.X, sizeMin.Width );
									minMaxInfo.ptMinTrackSize.Y = Math.Max( minMaxInfo.ptMinTrackSize.Y, sizeMin.Height );
								}
								Marshal.StructureToPtr(minMaxInfo, m.LParam, false);
							}

							return;
						}

					// The themed caption and frame must not be drawn by the default processing.
					//
					case 0xAE: // WM_NCUAHDRAWCAPTION
					case 0xAF: // WM_NCUAHDRAWFRAME
						m.Result = IntPtr.Zero;
						return;

					case NativeWindowMethods.WM_SYSCOMMAND:
					{
						// An SC_RESTORE from minimized sets restoringFromMinimizedState during
						// default processing, so nested WM_NCCALCSIZE and WM_WINDOWPOSCHANGING
						// messages see the restore; the previous value is restored afterwards even
						// on an exception.
						if (NativeWindowMethods.GetWindowState(this.form) == FormWindowState.Minimized && (m.WParam.ToInt32() & 0xfff0) == 0xF120)	// SC_RESTORE from minimized state
						{
							bool wasRestoringFromMinimizedState = this.restoringFromMinimizedState;
							try
							{
								this.restoringFromMinimizedState = true;
								base.WndProc( ref m );
							}
							finally
							{
								this.restoringFromMinimizedState = wasRestoringFromMinimizedState;
							}

							return;
						}
						// The low four bits of wParam are masked off, as required when comparing
						// system command values.
						switch ( m.WParam.ToInt32() & 0xfff0 )
						{
							case 0xF100: // SC_KEYMENU
							case 0xF090: // SC_MOUSEMENU

								// A minimized form shows the system menu over its
								// window rectangle on the screen.
								//
								if ( this.form != null && 
									this.form.WindowState ==  
									FormWindowState.Minimized )
								{
									// The menu is positioned at the top-left of the minimized
									// form's screen rectangle and default processing is skipped
									// entirely.
									Rectangle screenRect = this.form.RectangleToScreen( new Rectangle( new Point( 0,0),
										this.form.Size ) );

									Point btnLocation = screenRect.Location;

									this.formManager.ShowSystemMenu( btnLocation, false, this.form, screenRect, true );
									m.Result = IntPtr.Zero;
									return;
								}

								break;
						}

						break;
					}

					// Style changes made by CallWndProcBaseWithoutBits set
					// areStyleBitsBeingRemoved or areStyleBitsBeingReAdded, so those temporary
					// caption strips do not dirty the caption here.
					case NativeWindowMethods.WM_STYLECHANGED:
					{
						// When the system menu or the minimize/maximize boxes change, the caption area must be refreshed.
						if (this.areStyleBitsBeingReAdded == false && 
							this.areStyleBitsBeingRemoved == false)
						{
							const int captionButtonStyles = 0xB0000; // WS_SYSMENU | WS_MINIMIZEBOX | WS_MAXIMIZEBOX
							const int systemMenuStyle = 0x80000; // WS_SYSMENU

							NativeWindowMethods.STYLESTRUCT structStyle = (NativeWindowMethods.STYLESTRUCT)m.GetLParam(typeof(NativeWindowMethods.STYLESTRUCT));

                            // Only a GWL_STYLE change in which some caption-button bit differs
                            // between the old and new style dirties the caption area.
                            if (NativeWindowMethods.AreBitsPresent(m.WParam, NativeWindowMethods.GWL.STYLE) && (structStyle.styleOld & captionButtonStyles) != (structStyle.styleNew & captionButtonStyles))
							{

								this.formManager.FormStyleSettings.DirtyCaptionArea();
								this.formManager.FormStyleSettings.DirtyUltraFormCaptionAreaElement();

								// The caption height metric is dirtied only when all button bits
								// or WS_SYSMENU are absent on either side; toggling only
								// WS_MAXIMIZEBOX while WS_SYSMENU stays set just repaints the
								// caption.
								if ((structStyle.styleOld & captionButtonStyles) == 0 || (structStyle.styleNew & captionButtonStyles) == 0 ||
									(structStyle.styleOld & systemMenuStyle) == 0 || (structStyle.styleNew & systemMenuStyle) == 0 )
								{
									this.formManager.FormStyleSettings.Metrics.Dirty(Infragistics.Win.UltraWinForm.FormStyleSettings.UltraFormMetricsFlags.CaptionAreaHeight);
                                    UltraFormDockArea captionArea = this.formManager.FormStyleSettings.CaptionContainer;
									// Child elements of the caption container are dirtied only
									// when it exists and the manager is not in an update.
									if (captionArea != null && !this.formManager.IsUpdating)
										captionArea.DirtyChildElements();
								}
							}
						}

						break;
					}

					case NativeWindowMethods.WM_SETICON:
						// Both branches pass the icon change through with the caption stripped;
						// rounded forms also mark the system menu and caption area dirty so they
						// are rebuilt with the new icon.
						if ( this.formManager.IsFormRounded )
						{
							CallWndProcBaseWithoutCaption( ref m );
							this.formManager.isSystemMenuDirty = true;

							this.formManager.FormStyleSettings.DirtyCaptionArea();
							this.formManager.FormStyleSettings.DirtyUltraFormCaptionAreaElement();

							return;
						}
						CallWndProcBaseWithoutCaption( ref m );
						return;

					case NativeWindowMethods.WM_SETCURSOR:
					{
						// The hit-test code is the low word of lParam; the cast to short keeps
						// only those 16 bits.
						int codeValue = m.LParam.ToInt32 ();
						short hitTestCode = (short)(codeValue&0xffff);
			
						// Only when the cursor is over this window itself (not a child), outside
						// the client area, in the normal state, and non-client theming is
						// unavailable, is the cursor set with the caption stripped.
						if (	m.WParam == m.HWnd && 
							hitTestCode != NativeWindowMethods.HITTEST_CLIENT &&
							this.form.WindowState == FormWindowState.Normal )
						{
							if ( XPThemes.IsThemeActive == false || 
								 XPThemes.NonClientAreaThemed == false )
							{
								CallWndProcBaseWithoutCaption( ref m );
								return;
							}
						}
						break;

					}

					case NativeWindowMethods.WM_NCLBUTTONDOWN:
					case 0x313: // system menu request from the taskbar
					{
						// Non-mdi-child windows that are not minimized, on systems before Windows
						// 7, handle these clicks and taskbar requests with the caption stripped.
						if ( this.form.IsMdiChild == false && 
							!UltraFormUtilities.IsWindows7OrLater && 
							NativeWindowMethods.GetWindowState( this.form ) != FormWindowState.Minimized )
						{
							CallWndProcBaseWithoutCaption( ref m );
							return;
						}
						break;
					}
					case 0x117: // WM_INITMENUPOPUP
					case 0x125: // WM_UNINITMENUPOPUP
					{
						// The flags are the high word of lParam; only the two listed values take
						// the caption-stripped path, and all others get default processing.
						int menuFlags = (m.LParam.ToInt32() >> 16) & 0xffff;

						if ( menuFlags == 0x2000 || menuFlags == 0x1000 )
						{
							CallWndProcBaseWithoutCaption( ref m );
							return;
						}

						break;
					}

					case NativeWindowMethods.WM_DWMCOMPOSITIONCHANGED:
					{
						if ( ! this.formManager.DesignMode 
							&& this.formManager.FormStyleSettings.IsGlassSupportedResolved
                            && FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea(this.formManager.CurrentFormDisplayStyle))
						{
                            // The composition changed message does not cause the form to be repainted,
                            // so the handle is recreated.
                            ForceRecreateHandle(this.form);
						}
						else
						{
							// Without forced recreation the frame is updated in place;
							// RefreshGlass runs afterwards in both branches.
							this.UpdateWindowFrame();
						}

                        this.formManager.RefreshGlass();

                        break;
					}
					// The layout can be delayed while the user is resizing the form.
					//
					case NativeWindowMethods.WM_ENTERSIZEMOVE:
						// isInResize stays true from WM_ENTERSIZEMOVE to WM_EXITSIZEMOVE; both
						// edges refresh the entered elements and then pass the message on.
						this.formManager.isInResize = true;

                        // Dirty the element on the dock area so it can update state
                        this.formManager.RefreshEnteredElementsOnDockAreas();

						break;
					case NativeWindowMethods.WM_EXITSIZEMOVE:
						this.formManager.isInResize = false;

                        // Dirty the element on the dock area so it can update state
                        this.formManager.RefreshEnteredElementsOnDockAreas();
						break;
					
					case NativeWindowMethods.WM_CREATE:
                        {
                            // Arming the WM_NCCALCSIZE correction here lets it apply to the
                            // non-client calculation the system performs during creation.
                            this.correctFormSizeInNCCalcSize = true;

                            // inWMCreate is true only during default creation processing, and the
                            // saved value is restored so nested creation messages keep the correct
                            // state.
                            bool wasInWMCreate = this.inWMCreate;
                            try
                            {
                                this.inWMCreate = true;
                                base.WndProc( ref m );
                            }
                            finally
                            {
                                this.inWMCreate = wasInWMCreate;
                            }

                            return;
                        }

					case NativeWindowMethods.WM_DESTROY:
                        // Both size corrections are disarmed so no adjustment applies while the
                        // window is torn down.
                        this.correctFormSizeInNCCalcSize = false;

						this.correctFormSizeInWindowPosChanging = false;
                        
                        // Deactivation of the handle is delayed until the window is destroyed.
                        if (this.delayDeactiveUntilDestroyed)
                        {
                            // With deactivation delayed, default destroy processing runs first,
                            // then Deactivate(false); the return stops base.WndProc running a
                            // second time.
                            base.WndProc(ref m);
                            this.Deactivate(false);
                            return;
                        }

						break;

					case 0x129: // WM_QUERYUISTATE
					{
						// In design mode, while the designer loads a form whose manager is defined
						// on a base form, this message arms the WM_WINDOWPOSCHANGING correction.
						if ( this.DesignMode && IsDesignerLoading && this.IsManagerDefinedOnBaseForm)
							this.correctFormSizeInWindowPosChanging = true;
						
						break;
					}

					case NativeWindowMethods.WM_SHOWWINDOW:
					{
						// A nonzero wParam means the window is being shown; hiding does not arm
						// the correction.
						if ( m.WParam != IntPtr.Zero && this.DesignMode && 
							this.IsManagerDefinedOnBaseForm)
						{
							this.correctFormSizeInWindowPosChanging = true;

							// When the form is shown while the designer loads, the size is only
							// corrected once.
							if ( IsDesignerLoading )
							{
								this.correctFormSizeInWindowPosChangingCount = 1;
								this.performAutoScaleBaseSizeCheckCount = 1;
							}
                        }

						break;
					}
					case NativeWindowMethods.WM_SETTEXT:
					{
                        // A maximized mdi child only changes its text through the rounded parent's
                        // caption-stripped path or plain default processing; every other window
                        // sets its text with its own caption stripped.
                        if (this.form.IsMdiChild)
                        {
                            FormWindowState state = NativeWindowMethods.GetWindowState(this.form);
                            if (state == FormWindowState.Maximized)
							{
								// The caption bit is removed from the mdi parent's window, not
								// from this child, for the duration of default processing.
								Form mdiParent = FormManagerUtilities.GetMdiParent(this.form);
								UltraFormManager parentFormMgr = UltraFormManager.FromForm( mdiParent );
								if ( parentFormMgr != null && parentFormMgr.IsFormRounded )
								{
									// The caption of the mdi parent is removed while the text is set.
									//
									this.CallWndProcBaseWithoutBits( ref m, mdiParent.Handle,
										(int)NativeWindowMethods.WindowStyles.WS_CAPTION );

									return;
								}
								
								base.WndProc( ref m );
								return;
							}
						}

						this.CallWndProcBaseWithoutCaption( ref m );

                        return;
					}

					case NativeWindowMethods.WM_WINDOWPOSCHANGED:
					{
                        // processingWM_WINDOWPOSCHANGED is true during default processing so a
                        // nested WM_WINDOWPOSCHANGING can apply the restore-from-minimized
                        // correction.
                        bool wasProcessingWM_WINDOWPOSCHANGED = this.processingWM_WINDOWPOSCHANGED;
                        try
                        {
                            this.processingWM_WINDOWPOSCHANGED = true;
                        base.WndProc( ref m );
                        }
                        finally
                        {
                            this.processingWM_WINDOWPOSCHANGED = wasProcessingWM_WINDOWPOSCHANGED;
                        }

                        // In design mode the form region is recomputed only when the size actually
                        // changed, that is when SWP_NOSIZE is clear.
                        if (formManager.IsDesignMode)
                        {
                            NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));
                            if ((windowPos.flags & NativeWindowMethods.SWP_NOSIZE) == 0)
                                formManager.UpdateFormRegion();
                        }

                        // Layout once the form has been restored from the minimized state
                        if ( this.needsLayoutWhenRestored && this.form.WindowState != FormWindowState.Minimized )
                        {
                            // The flag is cleared before PerformLayout, so a WM_WINDOWPOSCHANGED
                            // raised by the layout does not run it again.
                            this.needsLayoutWhenRestored = false;
                            this.form.PerformLayout();
                        }

                        return;
					}


					case NativeWindowMethods.WM_NCRBUTTONUP:
					{
						base.WndProc( ref m );
						
						// After default processing, a right-button release on the caption of a
						// rounded form shows the system menu at the point carried in lParam.
						if ( m.WParam.ToInt32() == NativeWindowMethods.HITTEST_CAPTION && this.formManager.IsFormRounded)
						{
							Point loc = FormManagerUtilities.PointFromLParam(m.LParam);

							// Show the standard system menu/popup
							this.formManager.ShowSystemMenu( loc, false, this.formManager.Form);
						}

						return;
					}

					case NativeWindowMethods.WM_WINDOWPOSCHANGING:
					{
					    // The correction applies only when armed, when the form region is not
					    // being updated, and when the resolved display style is not Standard.
					    if ( this.correctFormSizeInWindowPosChanging && 
						    ! this.formManager.updatingFormRegion &&
						    this.formManager.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.Standard )
						{
							// ShouldFixSizeOnNextWindowPosChanging decides whether the correction
							// stays armed; when it returns false this correction is one-shot.
							this.correctFormSizeInWindowPosChanging = this.ShouldFixSizeOnNextWindowPosChanging;
	
							NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));

                            // Do this only if the size is changing
                            if ((windowPos.flags & NativeWindowMethods.SWP_NOSIZE) == 0)
                            {
                                // The frame size is taken from the requested window size; a
                                // requested 300x200 with a 16x39 non-client size becomes 284x161.
                                Size nonClientSize = GetNonClientSize(new Size(windowPos.cx, windowPos.cy));
                                windowPos.cx -= nonClientSize.Width;
                                windowPos.cy -= nonClientSize.Height;
                                Marshal.StructureToPtr(windowPos, m.LParam, false);
                            }
						}

						// The state is read before base processing and stored at the end, so the
						// next message can detect a transition into Normal.
						FormWindowState windowState = NativeWindowMethods.GetWindowState(this.form);
                        if (this.formManager.FormStyleSettings.HasGlassArea)
                        {
                            // When the form is restored, the next size change restores the window bounds
                            // and must be corrected by the height remembered in WM_NCCALCSIZE.
                            NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));
                            // A transition from a non-Normal state into Normal arms
                            // nextSizeChangeIndicatesFormRestoringWindowBounds; the next message
                            // with a positive cy consumes it and subtracts the height remembered
                            // in WM_NCCALCSIZE when cy is larger, for example 600 minus 31 gives
                            // 569.
                            if (windowPos.cy > 0 &&                               
                                this.nextSizeChangeIndicatesFormRestoringWindowBounds)
                            {
                                this.nextSizeChangeIndicatesFormRestoringWindowBounds = false;
                                if (this.windowHeightCorrectionAfterRestore > 0 &&
                                    windowPos.cy > this.windowHeightCorrectionAfterRestore)
                                {
                                    windowPos.cy -= this.windowHeightCorrectionAfterRestore;
                                    Marshal.StructureToPtr(windowPos, m.LParam, false);
                                }
                            }
                            else if (windowState == FormWindowState.Normal &&
                                    this.lastWindowStateInWM_WINDOWPOSCHANGING != FormWindowState.Normal)
                            {
                                this.nextSizeChangeIndicatesFormRestoringWindowBounds = true;
                            }
                        }

						// While the form region is being updated, any size change is suppressed by
						// adding SWP_NOSIZE, so the position can still change but the size cannot.
						if ( this.formManager.updatingFormRegion )
						{
							NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));

							if ( (windowPos.flags & NativeWindowMethods.SWP_NOSIZE) == 0 )
							{
								windowPos.flags |= NativeWindowMethods.SWP_NOSIZE;
								Marshal.StructureToPtr(windowPos, m.LParam, false);
							}
						}

						// Remove the non-client size when restoring from minimized state 
						if (this.restoringFromMinimizedState && this.processingWM_WINDOWPOSCHANGED
							&& !this.formManager.FormStyleSettings.HasGlassArea)
						{
							NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));

							Size nonClientSize = this.GetNonClientSize(new Size(windowPos.cx, windowPos.cy));
							windowPos.cx -= nonClientSize.Width;
							windowPos.cy -= nonClientSize.Height;
							Marshal.StructureToPtr(windowPos, m.LParam, false);
                        }

						base.WndProc( ref m );

                        // Save the window state once the base processing is done
                        this.lastWindowStateInWM_WINDOWPOSCHANGING = windowState;

						return;
					}
					
				}
				
				base.WndProc (ref m);
			}
			#endregion WndProcImpl

			#region CallWndProcBaseWithoutBits

			/// <summary>
			/// This overload strips bits from the window that received the message.
			/// </summary>
			private void CallWndProcBaseWithoutBits( ref Message m, int excludedBits )
			{
				this.CallWndProcBaseWithoutBits( ref m, m.HWnd, excludedBits );
			}

			private void CallWndProcBaseWithoutBits( ref Message m, IntPtr hwnd, int excludedBits )
			{
				// Glass forms never have style bits stripped and get plain default processing.
				if ( this.formManager.FormStyleSettings.HasGlassArea )
				{
					base.WndProc( ref m );
					return;
				}

				IntPtr style = NativeWindowMethods.GetWindowLong( hwnd, NativeWindowMethods.GWL.STYLE );
				// removedBits records which of the requested bits were actually set, so only those
				// are put back; bits that were already absent stay absent.
				int removedBits = Convert.ToInt32( NativeWindowMethods.FindBitsInType( style, excludedBits ) );
				IntPtr strippedStyle = NativeWindowMethods.RemoveBits( style, excludedBits );

				// Remove the bits while the default processing runs
				if ( strippedStyle != style )
				{
					bool wasRemovingStyleBits = this.areStyleBitsBeingRemoved;
					try
					{
						// areStyleBitsBeingRemoved is true during SetWindowLong so the
						// WM_STYLECHANGED it sends is ignored by WndProcImpl.
						this.areStyleBitsBeingRemoved = true;
						NativeWindowMethods.SetWindowLong( hwnd, NativeWindowMethods.GWL.STYLE, strippedStyle );
					}
					finally
					{
						this.areStyleBitsBeingRemoved = wasRemovingStyleBits;
					}
				}

				base.WndProc( ref m );

				// and put them back afterwards
				if ( strippedStyle != style )
				{
					// On version 6.1 or later the removed bits are ORed into the current style,
					// keeping any style changes made during default processing, and nothing is
					// written if they are already present; earlier versions write back the full
					// saved style.
					Version osVersion = Environment.OSVersion.Version;

					// On Windows 7 and later only the removed bits are added to the current style.
					if ( osVersion.Major > 6 || ( osVersion.Major == 6 && osVersion.Minor >= 1 ) )
					{
						IntPtr currentStyle = NativeWindowMethods.GetWindowLong( hwnd, NativeWindowMethods.GWL.STYLE );
						style = NativeWindowMethods.AddBits( currentStyle, removedBits );

						if ( currentStyle == style )
							return;
					}

					bool wasReAddingStyleBits = this.areStyleBitsBeingReAdded;
					try
					{
						this.areStyleBitsBeingReAdded = true;
						NativeWindowMethods.SetWindowLong( hwnd, NativeWindowMethods.GWL.STYLE, style );
					}
					finally
					{
						this.areStyleBitsBeingReAdded = wasReAddingStyleBits;
					}
				}
			}

			#endregion // CallWndProcBaseWithoutBits

			#region CallWndProcBaseWithoutCaption

			private void CallWndProcBaseWithoutCaption( ref Message m )
			{
				// The previous value is saved and restored, so a nested call does not clear the
				// flag while an outer call is still running.
				bool wasCaptionBitStripped = this.isCaptionBitStrippedFromStyle;
				try
				{
					this.isCaptionBitStrippedFromStyle = true;
					this.CallWndProcBaseWithoutBits( ref m, (int)NativeWindowMethods.WindowStyles.WS_CAPTION );
				}
				finally
				{
					this.isCaptionBitStrippedFromStyle = wasCaptionBitStripped;
				}
			}

			#endregion // CallWndProcBaseWithoutCaption

			/// <summary>
			/// The first call arms the correction; further calls while it is armed increment
			/// correctFormSizeInWindowPosChangingCount, so two calls leave the flag true and the
			/// count one higher.
			/// </summary>
			private void FixSizeOnNextWindowPosChanging()
			{
				if ( !this.correctFormSizeInWindowPosChanging )
					this.correctFormSizeInWindowPosChanging = true;
				else
					this.correctFormSizeInWindowPosChangingCount++;
			}

            #region CalculateMinSize

            /// <summary>
            /// Visible docked controls are summed per side: left against right widths and top
            /// against bottom heights, the larger side plus RoundedFormBorderWidth. For example
            /// left 100 and 50 against right 80 gives 150 plus the border. Fill and unDocked
            /// controls are ignored; the width, but not the height, is raised to
            /// MinimumCaptionAreaWidth.
            /// </summary>
            private Size CalculateMinSize()
            {
                Size leftTopDockedSize = new Size();
                Size rightBottomDockedSize = new Size();

                Control.ControlCollection controls = this.form.Controls;


                int count = controls.Count;
                for (int i = 0; i < count; i++)
                {
                    Control control = controls[i];
                    if (control.Visible == false)
                        continue;

                    switch (control.Dock)
                    {
                        case DockStyle.Left:
                            leftTopDockedSize.Width = leftTopDockedSize.Width + control.Size.Width;
                            break;

                        case DockStyle.Right:
                            rightBottomDockedSize.Width = rightBottomDockedSize.Width + control.Size.Width;
                            break;

                        case DockStyle.Top:
                            leftTopDockedSize.Height = leftTopDockedSize.Height + control.Size.Height;
                            break;

                        case DockStyle.Bottom:
                            rightBottomDockedSize.Height = rightBottomDockedSize.Height + control.Size.Height;
                            break;
                    }
                }

                Size resultingDockedChildSize = new Size();

                // Add the border width of the form
                //
                int borderWidth = this.formManager.RoundedFormBorderWidth;
                resultingDockedChildSize.Width = Math.Max(leftTopDockedSize.Width, rightBottomDockedSize.Width) + borderWidth;
                resultingDockedChildSize.Height = Math.Max(leftTopDockedSize.Height, rightBottomDockedSize.Height) + borderWidth;

                int minimumCaptionAreaWidth = this.formManager.FormStyleSettings.Metrics.MinimumCaptionAreaWidth;
                resultingDockedChildSize.Width = Math.Max(resultingDockedChildSize.Width, minimumCaptionAreaWidth);

                return resultingDockedChildSize;
            }

            #endregion // CalculateMinSize

            #region CorrectFormSizeInWindowPosChanging

            /// <summary>
            /// The client size is expanded by AdjustWindowRectEx with the window's current style,
            /// extended style and menu flag, and the growth is returned; for example 300x200
            /// adjusted to 316x239 gives 16x39. A SecurityException yields Size.Empty, so callers
            /// subtract nothing.
            /// </summary>
            private Size GetNonClientSize(Size clentSize)
			{
                NativeWindowMethods.RECT rectClient = new NativeWindowMethods.RECT(0, 0, clentSize.Width, clentSize.Height);

				try
				{
					IntPtr ptr2;
					int dwStyle;
					int dwExStyle;

					ptr2  = NativeWindowMethods.GetWindowLong(((Control) this.form).Handle, NativeWindowMethods.GWL.STYLE);
					// The style values are truncated to 32 bits through ToInt64 before being
					// passed to the adjustment.
					dwStyle = (int)ptr2.ToInt64();

					ptr2  = NativeWindowMethods.GetWindowLong(((Control) this.form).Handle, NativeWindowMethods.GWL.EXSTYLE);
					dwExStyle = (int)ptr2.ToInt64();

					// Calculate the window rectangle for the client rectangle.
					//
					NativeWindowMethods.AdjustWindowRectExApi( ref rectClient, dwStyle, this.FormHasMenu, dwExStyle );
				}
				catch (System.Security.SecurityException)
				{
					return Size.Empty;
				}

				// And now determine the difference
				Size adjustedClientSize = rectClient.Rect.Size;

				return new Size(adjustedClientSize.Width - clentSize.Width, adjustedClientSize.Height - clentSize.Height);
			}

			#region HookDesignSurfaceLoaded

			/// <summary>
			/// Obtains the Loaded event of the design surface and a handler for it via reflection, so that
			/// the form size can be corrected once the designer has loaded.
			/// </summary>
			private bool GetDesignSurfaceLoadedEventInfo( out Object designSurface, out EventInfo loadedEvent, out Delegate loadedEventHandler )
			{
				designSurface = null;
				loadedEvent = null;
				loadedEventHandler = null;
				
				try
				{
					IDesignerHost host = this.DesignerHost;
					if ( host == null )
						return false;

					// The design surface type is loaded by name; if it cannot be resolved, or the
					// host or service is missing, false is returned and no handler is attached.
					Type designSurfaceType = Type.GetType( "System.ComponentModel.Design.DesignSurface,System.Design" );

					if ( null == designSurfaceType )
						return false;

					designSurface = host.GetService( designSurfaceType );
					if ( designSurface == null )
						return false;

					Type loadedEventHandlerType = Type.GetType( "System.ComponentModel.Design.LoadedEventHandler,System.Design" );
					loadedEvent = designSurfaceType.GetEvent( "Loaded" );
					// The handler is found by reflection as a non-public instance method named
					// OnDesignSurfaceLoaded on the runtime type of this object.
					MethodInfo delegateInfo = this.GetType().GetMethod( "OnDesignSurfaceLoaded", BindingFlags.NonPublic | BindingFlags.Instance );
					if ( loadedEventHandlerType == null || loadedEvent == null || delegateInfo == null )
						return false;

					// Any exception while resolving the types or creating the delegate makes the
					// method return false, with the out values left as far as they were set.
					loadedEventHandler = Delegate.CreateDelegate( loadedEventHandlerType, this, delegateInfo );
				}
				catch ( Exception )
				{
					return false;
				}

				return true;
			}
			#endregion //HookDesignSurfaceLoaded

			/// <summary>
			/// A new delegate is created on each call, but delegates with the same target and
			/// method compare equal, so UnhookDesignSurfaceLoaded removes the handler added here.
			/// </summary>
			private void HookDesignSurfaceLoaded()
			{
				object designSurface;
				EventInfo loadedEventInfo;
				Delegate loadedDelegate;
				if ( GetDesignSurfaceLoadedEventInfo( out designSurface, out loadedEventInfo, out loadedDelegate ) )
					loadedEventInfo.AddEventHandler( designSurface, loadedDelegate );

			}
			#endregion // CorrectFormSizeInWindowPosChanging
				
			#region OnHandleChange

			/// <summary>
			/// When the form's handle is gone but neither the form nor the manager is disposed,
			/// assignHandleNeeded is set and the hook is installed again before the base
			/// notification runs.
			/// </summary>
			protected override void OnHandleChange()
			{
				// When the handle of the form is gone, the hook has to be installed again
				// once the form gets a new handle.
				if (!form.IsHandleCreated && !form.IsDisposed && !this.formManager.IsDisposed)
				{
					this.assignHandleNeeded = true;

                    this.formManager.InstallHook();
				}
								
				base.OnHandleChange();
			}
			#endregion // OnHandleChange

			#region UnhookDesignSurfaceLoaded

			private void UnhookDesignSurfaceLoaded()
			{
				object designSurface;
				EventInfo loadedEventInfo;
				Delegate loadedDelegate;
				if ( GetDesignSurfaceLoadedEventInfo( out designSurface, out loadedEventInfo, out loadedDelegate ) )
					loadedEventInfo.RemoveEventHandler( designSurface, loadedDelegate );
			}
			#endregion //UnhookDesignSurfaceLoaded

			#region OnComponentChanging

			/// <summary>
			/// Only a ClientSize change on this form, made while no designer transaction is open
			/// (or with no host), arms the size correction; changes inside a transaction are
			/// ignored.
			/// </summary>
			private void OnComponentChanging( object sender, ComponentChangingEventArgs e )
			{
				ComponentChangingEventArgs changingArgs = (ComponentChangingEventArgs)e;

				PropertyDescriptor property = changingArgs.Member as PropertyDescriptor;
		 
				if ( changingArgs.Component == this.form &&
					property != null && property.Name == "ClientSize" )
				{
					IDesignerHost host = this.DesignerHost;
					if ( host == null || ! host.InTransaction)
						this.FixSizeOnNextWindowPosChanging();
				}
			}
			#endregion // OnComponentChanging

			#region OnDesignSurfaceLoaded

			private void OnDesignSurfaceLoaded(object sender, EventArgs args)
			{
				// Once the design surface has loaded, the correction is armed only for a manager
				// defined on a base form.
				if (this.IsManagerDefinedOnBaseForm)
					this.FixSizeOnNextWindowPosChanging();
			}
			#endregion // OnDesignSurfaceLoaded
			#endregion //Methods

			#region Properties

            #region Private Properties

            /// <summary>
            /// Returns null when the form is not sited; otherwise the site's component change
            /// service, which may itself be null.
            /// </summary>
            private System.ComponentModel.Design.IComponentChangeService ComponentChangeService
            {
                get
                {
                    ISite site = this.form.Site;

                    if (site == null)
                        return null;

                    return (System.ComponentModel.Design.IComponentChangeService)site.GetService(typeof(System.ComponentModel.Design.IComponentChangeService));
                }
            }

            #endregion // Private Properties

            #endregion //Properties
		}
		#endregion // FormSubClasser
	}

	#endregion UltraFormManager
}
