/*
 * Covers part of the day view control: resize handling for appointments, hit-testing, scroll
 * clamping and appearance resolution. FireAppointmentResizingHelper raises the resizing event from
 * either the all-day resize info or AppointmentResizeData, and CancelAppointmentResize rolls an
 * appointment back to its saved times. The hit-test helpers walk up the UI element tree from a
 * point to find an appointment or time slot element. The appearance resolvers for time slot
 * descriptors, appointments and all-day events or holidays layer their sources in one pattern:
 * styling before, control-level appearances, styling after, then view-style defaults, the control
 * helper and font defaults. Each default is applied only if its flag is still requested and the
 * property is still unset, and the code then clears that flag, so the earliest source to supply a
 * property wins.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{

	#region UltraDayView Class

	public partial class UltraDayView : ControlWithActivityBase, 
		Infragistics.Shared.IUltraLicensedComponent, 
		ISelectionManager,
		ISilentTextBoxOwner,
		IEmbeddableEditorOwner,
		IValidatorClient,
		Touch.IGestureConsumer
	{					
		#region FireAppointmentResizingHelper

		// Fires the AppointmentResizing event for an appointment or an all-day event
		// that is being resized.
		//
		internal bool FireAppointmentResizingHelper( System.DateTime newDateTime, AppointmentResizePhase phase, bool allDayEvent )
		{
			// The appointment, the resize edge and the time that edge had before the drag are read
			// from one of two sources, chosen by allDayEvent.
			Appointment appointment = null;
			bool bottomResize = false;
			DateTime originalAppointmentTime = DateTime.MinValue;

			// For all-day events the resize state is kept in allDayEventResizeInfo, so a call with
			// allDayEvent set and no active all-day resize returns false, as if cancelled.
			if ( allDayEvent )
			{
				if ( null == allDayEventResizeInfo )
				{
					Debug.Assert( false, "Not supposed to get here !" );
					return false;
				}

				appointment = allDayEventResizeInfo.AppointmentBeingResized;
				// For all-day events a right-edge resize plays the role of a bottom resize: it
				// moves the end time, so the original end time is reported.
				bottomResize = allDayEventResizeInfo.IsRightResize;
				originalAppointmentTime = bottomResize ?
					allDayEventResizeInfo.originalEndDateTime : allDayEventResizeInfo.originalStartDateTime;
			}
			else
			{
				AppointmentResizeData ard = this.AppointmentResizeData;                
			
				appointment = ard.Appointment;
				bottomResize = ard.ResizingFromBottom;
				originalAppointmentTime = bottomResize ? ard.OriginalAppointmentEndTime : ard.OriginalAppointmentStartTime;
			}

			// The edge maps to the resize type the handler sees: a bottom or right edge changes
			// the end time slot, the top or left edge the start time slot.
			AppointmentResizeType resizeType = bottomResize ? AppointmentResizeType.EndTimeSlotKey : AppointmentResizeType.StartTimeSlotKey;

			AppointmentResizingEventArgs e = new AppointmentResizingEventArgs( phase,
				appointment, resizeType, originalAppointmentTime, newDateTime );           

			// Handlers may set Cancel and, in the Beginning phase, SelectionAction; both are read
			// back from e below.
			this.FireEvent( ControlWithActivityBaseEventIds.AppointmentResizing, e );

			if ( ! e.Cancel )
			{
				// If we are in the beginning phase, then call the SelectOnAppointmentResizingHelper 
				// to start and or end the selection processing.
				//
				if ( AppointmentResizePhase.Beginning == phase )
				{
					// Selection is only touched when the drag starts and the handler allows it,
					// using the selection action the handler may have changed.
					this.SelectOnAppointmentResizingHelper( appointment, e.SelectionAction );
				}
				else if ( AppointmentResizePhase.Moving == phase )
				{
					// The moved flag is set only for Moving phases the handler lets through, so a
					// resize that never got past a cancelled move still shows as not moved.
					if ( allDayEvent )
						allDayEventResizeInfo.wasMoved = true;
					else
						this.AppointmentResizeData.WasMoved = true;
				}
			}

			// Returns true when the handler let this phase go ahead, false when it set Cancel.
			return ! e.Cancel;
		}

		#endregion // FireAppointmentResizingHelper

		#region CancelAppointmentResize

		/// <summary>
		/// Cancels appointment resize operation.
		/// </summary>
		private void CancelAppointmentResize( )
		{
			// Both saved times are restored before EndResize, so the appointment is back in its
			// original slot when the resize state is ended; with a start-edge drag the end is
			// rewritten with its unchanged value too.
			AppointmentResizeData ard = this.AppointmentResizeData;
			Appointment appt = ard.Appointment;

			appt.StartDateTime = ard.OriginalAppointmentStartTime;
			appt.EndDateTime = ard.OriginalAppointmentEndTime;

			ard.EndResize( );
		}

		#endregion // CancelAppointmentResize

		#region GetAppointmentUIElementFromPoint

		/// <summary>
		/// Returns the appointment ui element if on is present at the specified point.
		/// </summary>
		/// <param name="point">Control client co-ordinates.</param>
		/// <returns></returns>
		private UIElement GetAppointmentUIElementFromPoint( Point point )
		{
			// ElementFromPoint gives the deepest element under the point, which may be text or an
			// image inside an appointment, so the loop climbs the Parent chain to the first
			// matching ancestor.
			UIElement elem = this.ControlUIElement.ElementFromPoint( point );

			if ( null != elem )
			{
				for ( UIElement tmpElem = elem; null != tmpElem; tmpElem = tmpElem.Parent )
				{
					// The innermost match wins: an appointment element nested in another matching
					// element is returned before its container.
					if ( tmpElem is AppointmentUIElement )
						return tmpElem;

					// All-day event elements that represent appointments are treated as appointments.
					//
					if ( tmpElem is AllDayEventUIElement && ((AllDayEventUIElement)tmpElem).IsAppointment )
						return tmpElem;
				}
			}

			// Null when the point lies outside any appointment, or outside the control element
			// entirely.
			return null;
		}

		#endregion // GetAppointmentUIElementFromPoint

		#region GetTimeSlotUIElementFromPoint

		/// <summary>
		/// Gets the time slot UI element that has the given point.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		private Infragistics.Win.UltraWinSchedule.DayView.TimeSlotUIElement GetTimeSlotUIElementFromPoint( Point point )
		{
			// Same upward walk as GetAppointmentUIElementFromPoint, so a point over an appointment
			// or other child drawn on a time slot still resolves to that time slot element.
			UIElement elem = this.ControlUIElement.ElementFromPoint( point );

			if ( null != elem )
			{
				for ( UIElement tmpElem = elem; null != tmpElem; tmpElem = tmpElem.Parent )
				{
					if ( tmpElem is Infragistics.Win.UltraWinSchedule.DayView.TimeSlotUIElement )
						return (Infragistics.Win.UltraWinSchedule.DayView.TimeSlotUIElement)tmpElem;					
				}
			}

			return null;
		}

		#endregion // GetTimeSlotUIElementFromPoint

		#region VerifyColumnGroupScrollPositions

		// Verifies that the scroll positions are within range such as after 
		// removing groups or columns.
		//
		private void VerifyColumnGroupScrollPositions( )
		{
			// Only the upper bounds of the scroll positions are clamped here: the most a position
			// can be is the number of layout columns or groups minus the number in view.
			int totalColumns = this.InViewColumnCount;
			int totalColumnsInLayout = this.LogicalColumnCount;
			int totalGroups = this.LogicalGroupCount;

			// When columns scroll across groups, or there is only one group, all columns form one
			// strip and the group position is fixed at 0. Example: 10 layout columns, 4 in view,
			// columnScrollPosition 8 gives Math.Min(8, 6) = 6.
			if ( DayViewColumnScrolling.ColumnsAcrossGroups == this.ColumnScrollingResolved || 1 == totalGroups )
			{
				this.groupScrollPosition = 0;

				// Make sure column scroll position is within range.
				//
				this.columnScrollPosition = Math.Min( this.columnScrollPosition, totalColumnsInLayout - totalColumns );
			}
			else
			{
				// Otherwise groups and columns within a group scroll apart. Example: 6 columns in
				// view over 2 in-view groups is 3 per group; 12 layout columns over 3 groups is 4
				// per group; groupScrollPosition is capped at 3 - 2 = 1 and columnScrollPosition
				// at 4 - 3 = 1.
				int inViewGroupCount = this.InViewGroupCount;
				int inViewLayoutColumnsPerGroup = totalColumns / inViewGroupCount;
				int layoutColumnsPerGroup = totalColumnsInLayout / totalGroups;

				// Make sure that group scroll position is within range.
				this.groupScrollPosition = Math.Min( this.groupScrollPosition, 
					totalGroups - inViewGroupCount );

				// Make sure that column scroll position is within range.
				this.columnScrollPosition = Math.Min( this.columnScrollPosition,
					layoutColumnsPerGroup - inViewLayoutColumnsPerGroup );
			}
		}

		#endregion // VerifyColumnGroupScrollPositions

		#region ResolveTimeSlotDescriptorAppearance
		
		/// <summary>
		/// Builds the time slot descriptor appearance from the descriptor styling role, the
		/// control's descriptor appearance, view-style defaults, the control appearance and then
		/// fixed large-font defaults.
		/// </summary>
		internal void ResolveTimeSlotDescriptorAppearance( ref AppearanceData appearanceData, 
			ref AppearancePropFlags requestedProps )
		{
			// Without a day view styling role the defaults leave styling off and control info on,
			// so only the control's own appearances take part.
			UltraDayViewRole role = this.ComponentRole as UltraDayViewRole;

			bool useStyleBefore = false, useStyleAfter = false, useControlInfo = true;

			UIRole uiRole = null;
			RoleState curState = RoleState.Normal;
			
			if ( null != role )
			{
				ResolutionOrderInfo orderInfo = role.GetResolutionOrderInfo( );
				useStyleBefore = orderInfo.UseStyleBefore;
				useControlInfo = orderInfo.UseControlInfo;
				useStyleAfter = orderInfo.UseStyleAfter;

				uiRole = role.GetRole( DayViewApplicationStylingRole.DayViewTimeSlotDescriptor );
			}

			// The styling role is consulted before or after the control appearance per the
			// resolution order, and both use the Normal state since the descriptor has no other
			// state here.
			if ( useStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearanceData, ref requestedProps );

			if ( useControlInfo && this.HasTimeSlotDescriptorAppearance )
			{
				this.timeSlotDescriptorAppearanceHolder.Appearance.MergeData( ref appearanceData, ref requestedProps );
			}
            
			if ( useStyleAfter )
				ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearanceData, ref requestedProps );
				
			// The Office 2007 look pulls its colors from the default color scheme; other view
			// styles use system colors.
			bool isUsingOffice2007	= this.ViewStyleResolved == ViewStyle.Office2007;
			Outlook2007ColorScheme colorScheme = isUsingOffice2007 ? this.CalendarLook.Outlook2007ColorSchemes.DefaultScheme : null;

			// Now for resolving defaults etc...
			//
			AppearancePropFlags flag;
			flag = AppearancePropFlags.BorderColor;
			if ( ( requestedProps & flag ) == flag && ! appearanceData.HasPropertyBeenSet( flag ) )
			{
				// The border defaults to the scheme's control border color in Office 2007 and to
				// ControlDark otherwise.
				appearanceData.BorderColor = isUsingOffice2007 ? colorScheme.ControlBorderColor : System.Drawing.SystemColors.ControlDark;
				requestedProps &= ~flag;
			}

			if ( isUsingOffice2007 )
			{
				flag = AppearancePropFlags.ForeColor;
				if ( ( requestedProps & flag ) == flag && ! appearanceData.HasPropertyBeenSet( flag ) )
				{
					// In Office 2007 the descriptor text uses the same color as the border, unless
					// a source above set ForeColor.
					appearanceData.ForeColor = colorScheme.ControlBorderColor;
					requestedProps &= ~flag;
				}
			}

			// Both gradient flags are removed before the control helper runs, so the descriptor
			// never takes the control's gradient style or gradient alignment.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientAlignedElement ))
				requestedProps &= ~AppearancePropFlags.BackGradientAlignedElement;
			if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ))
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;

			// resolve appearance only down the chain
			this.ResolveControlAppearanceHelper( ref appearanceData, ref requestedProps, this.ComponentRole as UltraDayViewRole );

			// Alpha defaults to Transparent only when BackColor is also still unresolved after the
			// control helper, so a back color supplied by any source keeps its own alpha.
			flag = AppearancePropFlags.BackColorAlpha;
			if ( ( requestedProps & flag ) == flag && ! appearanceData.HasPropertyBeenSet( flag )
				&& ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor )
				&& ! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearanceData.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.BackColor;
			if ( ( requestedProps & flag ) == flag && ! appearanceData.HasPropertyBeenSet( flag ) )
			{
				// Not really necessary because control knows how to resolve its backcolor.
				try
				{
					// If reading the control's BackColor throws, SystemColors.Control is used, and
					// the flag is cleared either way.
					appearanceData.BackColor = this.BackColor;
				}
				catch
				{
					appearanceData.BackColor = System.Drawing.SystemColors.Control;
				}
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ForeColor;
			if ( ( requestedProps & flag ) == flag && ! appearanceData.HasPropertyBeenSet( flag ) )
			{
				try
				{
					// Not really necessary because control knows how to resolve its forecolor.
					appearanceData.ForeColor = this.ForeColor;
				}
				catch
				{
					appearanceData.ForeColor = System.Drawing.SystemColors.ControlText;
				}
				requestedProps &= ~flag;
			}

			// The font defaults come after the control helper, so these large-font constants only
			// apply to parts of the font that no source has supplied.
			flag = AppearancePropFlags.FontDataName;
			if ( 0 != ( requestedProps & flag ) && ! appearanceData.HasPropertyBeenSet( flag ) )
			{
				appearanceData.FontData.Name = TimeSlotDescriptorUIElement.LARGE_FONT_NAME;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.FontDataSizeInPoints;
			if ( 0 != ( requestedProps & flag ) && ! appearanceData.HasPropertyBeenSet( flag ) )
			{
				appearanceData.FontData.SizeInPoints = (float)TimeSlotDescriptorUIElement.LARGE_FONT_SIZE;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.FontDataBold;
			if ( 0 != ( requestedProps & flag ) && ! appearanceData.HasPropertyBeenSet( flag ) )
			{
				appearanceData.FontData.Bold = TimeSlotDescriptorUIElement.LARGE_FONT_BOLD;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.FontDataItalic;
			if ( 0 != ( requestedProps & flag ) && ! appearanceData.HasPropertyBeenSet( flag ) )
			{
				appearanceData.FontData.Italic = TimeSlotDescriptorUIElement.LARGE_FONT_ITALIC;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.FontDataStrikeout;
			if ( 0 != ( requestedProps & flag ) && ! appearanceData.HasPropertyBeenSet( flag ) )
			{
				appearanceData.FontData.Strikeout = TimeSlotDescriptorUIElement.LARGE_FONT_STRIKEOUT;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.FontDataUnderline;
			if ( 0 != ( requestedProps & flag ) && ! appearanceData.HasPropertyBeenSet( flag ) )
			{
				appearanceData.FontData.Underline = TimeSlotDescriptorUIElement.LARGE_FONT_UNDERLINE;
				requestedProps &= ~flag;
			}
		}

		#endregion // ResolveTimeSlotDescriptorAppearance

		#region ResolveAppointmentAppearance

        /// <summary>
        /// Resolves the appearance.
        /// </summary>
        /// <param name="appointment">The appointment.</param>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested props.</param>
        /// <param name="isClickToAddIndicator">if set to <c>true</c> [is click to add indicator].</param>
		protected internal override void ResolveAppointmentAppearance( Appointment appointment,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isClickToAddIndicator )
		{
			// Resolve the isSelected argument based on the Appointment's IsSelected property and the
			// HideSelection property.
			//
			bool isSelected = ! this.HideSelection && appointment.IsSelected;
			// The internal overload is given the computed selection state, which lets a caller
			// resolve an appointment as selected or unselected regardless of HideSelection.
			this.ResolveAppointmentAppearance( appointment, ref appearance, ref requestedProps, isClickToAddIndicator, isSelected );
		}

		internal void ResolveAppointmentAppearance( Appointment appointment,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isClickToAddIndicator, bool isSelected ) 
		{
			// Precedence runs from editing, to selected, to the appointment's own appearance, to
			// the normal state, then to defaults, because requestedProps is narrowed as each step
			// fills properties.
			bool isEditing = this.EditorInfoProvider.IsActivityInEditMode( appointment );

			UltraCalendarLook look = this.CalendarLook;

			UltraDayViewRole role = this.ComponentRole as UltraDayViewRole;

			bool useStyleBefore = false, useStyleAfter = false, useControlInfo = true;

			UIRole uiRole = null;
			RoleState curState;
			
			if ( null != role )
			{
				ResolutionOrderInfo orderInfo = role.GetResolutionOrderInfo( );
				useStyleBefore = orderInfo.UseStyleBefore;
				useControlInfo = orderInfo.UseControlInfo;
				useStyleAfter = orderInfo.UseStyleAfter;

				uiRole = role.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleAppointment );
			}

			// When printing with a positive print font size, that size is set first and its flag
			// cleared, so it overrides every appearance source below.
			if ( this.IsPrint 
				&& Utilities.DoubleGreater( this.printTimeSlotFontSize, 0 ) 
				&& ( 0 != ( requestedProps & AppearancePropFlags.FontDataSizeInPoints ) ) )				
			{
				appearance.FontData.SizeInPoints = this.printTimeSlotFontSize;
				requestedProps &= ~AppearancePropFlags.FontDataSizeInPoints;
			}

			// Set prop defaults.
			bool isOffice2007 = this.ViewStyleResolved == ViewStyle.Office2007;
			
			// In Office 2007 left text alignment is fixed before any source is merged, so neither
			// styling nor control appearances can change TextHAlign there.
			if ( isOffice2007 && ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign )) && !appearance.HasPropertyBeenSet (AppearancePropFlags.TextHAlign)) 
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}


			// The edit-state sources run only while this appointment is in edit mode and come
			// before the selected ones, so editing wins over selection.
			if ( isEditing )
			{
				curState = RoleState.Editing;

				if( useStyleBefore )
					ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );

				if ( useControlInfo && this.HasEditAppearance )
					this.EditAppearance.MergeData( ref appearance, ref requestedProps );

				if ( useStyleAfter )
					ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );
			}

			if ( isSelected )
			{
				curState = RoleState.Selected;
				
				if( useStyleBefore )
					ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );

				if ( useControlInfo && look.HasSelectedAppointmentAppearance )
					look.SelectedAppointmentAppearance.MergeData( ref appearance, ref requestedProps );

				if ( useStyleAfter )
					ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );
			}

			// The appointment's own appearance ranks below edit and selected state but above the
			// Normal styling role and the look's appointment appearance.
			if ( useControlInfo )
				appointment.ResolveAppearance( ref appearance, ref requestedProps );

			curState = RoleState.Normal;
		
			if ( useStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );

			if ( useControlInfo && this.CalendarLook.HasAppointmentAppearance )
			{
				// Do not call ResolveAppearance() on the appointment appearance because appointment's
				// make sure BackColor is opaque and BackColorAlpha is not transparent. We don't
				// want that here.
				//
				if ( useControlInfo && look.HasAppointmentAppearance )
					look.AppointmentAppearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( useStyleAfter )
				ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );

			// Now for resolving defaults etc...
			//
			AppearancePropFlags flag;
			
			// Office 2007
			//
			Outlook2007ColorSchemeCollection colorSchemes = isOffice2007 ? look.Outlook2007ColorSchemes : null;

			// Per-owner color schemes are used only when the view shows more than one group; in
			// single-group mode the default scheme applies even if the appointment has an owner.
			bool needOwnerColorScheme = GroupingStyle != DayViewGroupingStyle.SingleGroup;
			Owner owner = ! needOwnerColorScheme ? null : appointment.Owner;

			Outlook2007ColorScheme outlook2007ColorScheme = ! isOffice2007 ? null
				: null != owner 
				? owner.GetResolvedOutlook2007ColorScheme( colorSchemes )
				: colorSchemes.DefaultScheme;
						
			// Set prop defaults.
			flag = AppearancePropFlags.BackColor;
			if ( ( requestedProps & flag ) == flag && !appearance.HasPropertyBeenSet( flag ) )
			{
				// The default back color is the scheme's appointment color in Office 2007 and
				// SystemColors.Window otherwise.
				appearance.BackColor = isOffice2007 
					? outlook2007ColorScheme.AppointmentBackColor
					: System.Drawing.SystemColors.Window;
				requestedProps &= ~flag;				
			}

			if ( isOffice2007 )
			{
				flag = AppearancePropFlags.BackColor2;
				if ( ( requestedProps & flag ) == flag && !appearance.HasPropertyBeenSet( flag ) )
				{
					appearance.BackColor2 = outlook2007ColorScheme.AppointmentBackColor2;
					requestedProps &= ~flag;				
				}
			}
						
			flag = AppearancePropFlags.BorderColor;
			if ( ( requestedProps & flag ) == flag && !appearance.HasPropertyBeenSet( flag ) )
			{
				// In Office 2007 a selected appointment gets a black border, other appointments
				// the scheme's border color; other view styles use WindowText.
				appearance.BorderColor = isOffice2007 
					? ( isSelected ? System.Drawing.Color.Black : outlook2007ColorScheme.AppointmentBorderColor)
					: System.Drawing.SystemColors.WindowText;
				requestedProps &= ~flag;	
			}	

			flag = AppearancePropFlags.BackGradientStyle;
			if ( isOffice2007 && ( ( requestedProps & flag ) == flag && !appearance.HasPropertyBeenSet( flag ) ) )
			{
				// While editing, the Office 2007 gradient is turned off so the edit area has a
				// flat back color.
				appearance.BackGradientStyle = isEditing ? GradientStyle.None : GradientStyle.Vertical;
				requestedProps &= ~flag;				
			}

			// Individual flags.
			//
			flag = AppearancePropFlags.TextHAlign;
			// These alignment defaults are also applied outside Office 2007: text and image go to
			// the top left.
			if ( ( requestedProps & flag ) == flag && ! appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.TextVAlign;
			if ( ( requestedProps & flag ) == flag && ! appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.TextVAlign = VAlign.Top;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ImageHAlign;
			if ( ( requestedProps & flag ) == flag && ! appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ImageVAlign;
			if ( ( requestedProps & flag ) == flag && ! appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.ImageVAlign = VAlign.Top;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ImageBackground;
			if ( ( requestedProps & flag ) == flag && ! appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.ImageBackground = null;
				requestedProps &= ~flag;
			}

			// Office 2007 appointments default to bold text when no source has set Bold.
			if ( isOffice2007 
				&& (0 != ( requestedProps & AppearancePropFlags.FontDataBold ))
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.FontDataBold ))
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontDataBold;
			}

			// The gradient alignment flag is dropped so the control helper cannot supply it for an
			// appointment.
			if (  0 != ( requestedProps & AppearancePropFlags.BackGradientAlignedElement ))
				requestedProps &= ~AppearancePropFlags.BackGradientAlignedElement;

			this.ResolveControlAppearanceHelper( ref appearance, ref requestedProps, 
				this.ComponentRole as UltraDayViewRole );

			// Set prop defaults.

			flag = AppearancePropFlags.FontDataName;
			// Font name and size default to the appointment element's constants only after the
			// control helper, so a control-level font takes precedence.
			if ( 0 != ( requestedProps & flag ) && ! appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.FontData.Name = AppointmentUIElement.FONT_NAME;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.FontDataSizeInPoints;
			if ( 0 != ( requestedProps & flag ) && ! appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.FontData.SizeInPoints = (float)AppointmentUIElement.FONT_SIZE;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ForeColor;
			if ( ( requestedProps & flag ) == flag && ! appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.ForeColor = System.Drawing.SystemColors.WindowText;				
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.TextTrimming;
			// In Office 2007 text is trimmed with an ellipsis at a word boundary within the line
			// limit.
			if ( isOffice2007 && ( 0 != ( requestedProps & flag ) && !appearance.HasPropertyBeenSet( flag ) ) )
			{
				appearance.TextTrimming = TextTrimming.EllipsisWordWithLineLimit;
				requestedProps &= ~flag;
			}

			// Editing runs last so the final resolved font can be checked against the in-place
			// editor element; when no editor is found, null is passed as the element.
			if ( isEditing )
			{
				// Get the editor embeddable element that was created for the item being edited.
				//
				EmbeddableEditorBase info = this.EditorInfoProvider.GetEditor( appointment );
                EmbeddableUIElementBase editorElement = null != info ? info.ElementBeingEdited : null;
						

				this.InPlaceApptEditManager.EnsureFontFitsInEditor( ref appearance, editorElement );
			}
				
		}

		#endregion // ResolveAppointmentAppearance

		#region ResolveAllDayEventAppearance

		/// <summary>
		/// Resolves the appearances for the all day event.
		/// </summary>
		/// <param name="allDayEvent">All Day event object. Can be Appointment or Holiday.</param>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		internal void ResolveAllDayEventAppearance( object allDayEvent,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Resolves with edit appearances allowed and no excluded properties, through the
			// overload chain below.
			this.ResolveAllDayEventAppearance( allDayEvent, ref appearance, ref requestedProps, true );
		}
		
		internal void ResolveAllDayEventAppearance( object allDayEvent,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool includeEditAppearance )
		{
			// An excluded mask of 0 removes nothing from requestedProps in the full overload.
			AppearancePropFlags excludedProps = 0;
			this.ResolveAllDayEventAppearance( allDayEvent, ref appearance, ref requestedProps, 
				includeEditAppearance, ref excludedProps );
		}

		internal void ResolveAllDayEventAppearance( object allDayEvent,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			bool includeEditAppearance, ref AppearancePropFlags excludedProps )
		{
			UltraDayViewRole role = this.ComponentRole as UltraDayViewRole;

			bool useStyleBefore = false, useStyleAfter = false, useControlInfo = true;

			UIRole uiRole = null;
			RoleState curState = RoleState.Normal;
			
			if ( null != role )
			{
				ResolutionOrderInfo orderInfo = role.GetResolutionOrderInfo( );
				useStyleBefore = orderInfo.UseStyleBefore;
				useControlInfo = orderInfo.UseControlInfo;
				useStyleAfter = orderInfo.UseStyleAfter;
			}

			UltraCalendarLook look = this.CalendarLook;
			
			ViewStyle		viewStyle			= this.ViewStyleResolved;
			IEmbeddableEditorOwner	editorOwner			= (IEmbeddableEditorOwner)this;

			Appointment appointment = allDayEvent as Appointment;
			Holiday     holiday     = allDayEvent as Holiday;

			// Selection is read from whichever type the object is, and edit mode is only possible
			// for appointments.
			bool        isSelected          = (null != appointment && appointment.IsSelected) 
				|| (null != holiday && holiday.IsSelected);

			bool		isInEditMode		= appointment != null ? editorOwner.IsActivityInEditMode( appointment ) : false;

			if ( ( null != appointment )  )
			{
                // Appointments use the all-day event styling role, holidays below use the holiday
                // role.
                uiRole = null != role ? role.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleAllDayEvent) : null;

				// if the appointment is selected in other day view and is shown somewhere there,
				// the edit appearance must not be applied to the appointment displayed in other view.
				//
				if ( includeEditAppearance && isInEditMode )
				{
					// In edit mode the text alignment is set without checking HasPropertyBeenSet,
					// ahead of every other source, so an edited all-day appointment always gets
					// left and middle alignment when those flags are requested.
					if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) )
					{
						appearance.TextHAlign = HAlign.Left;
						requestedProps &= ~AppearancePropFlags.TextHAlign;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
					{
						appearance.TextVAlign = VAlign.Middle;
						requestedProps &= ~AppearancePropFlags.TextVAlign;
					}

					curState = RoleState.Editing;
					
					if ( useStyleBefore )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );

					if ( useControlInfo && this.HasEditAppearance )
						this.EditAppearance.MergeData( ref appearance, ref requestedProps );

					if ( useStyleAfter )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );
				}

				// The selected back color default is set right after the selected sources and
				// before the appointment's own appearance, so in the selected state it overrides
				// that appearance.
				if ( isSelected )
				{
					curState = RoleState.Selected;
					
					if ( useStyleBefore )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );

					if ( useControlInfo && look.HasSelectedAppointmentAppearance )
						look.SelectedAppointmentAppearance.MergeData( ref appearance, ref requestedProps );

					if ( useStyleAfter )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );

					// First set some defaults based on the current view style.
					//
					if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) 
						&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						// If the editor is null, set the BackColor with viewstyle's default.
						// Otherwise replicate the behaviour of embedded element's background.
						//
						if ( ! isInEditMode )
						{
							// Set the opaque BackColor with viewstyles default BackColor.
							if ( ( viewStyle == ViewStyle.Office2003 ) || ( viewStyle == ViewStyle.VisualStudio2005 ) )
								appearance.BackColor = System.Drawing.SystemColors.Control;
							else
								appearance.BackColor = System.Drawing.Color.White;

							requestedProps &= ~AppearancePropFlags.BackColor;
						}
						else
						{
							// Set the transparent BackColor with the text boxes default BackColor.
							appearance.BackColor = System.Drawing.SystemColors.Window;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}
					}
				}

				// Order for appointments after selection: the appointment's appearance, then the
				// look's all-day event appearance, then the Normal styling role and the look's
				// appointment appearance.
				if ( useControlInfo && appointment.HasAppearance )
					appointment.ResolveAppearance( ref appearance, ref requestedProps );

				if ( useControlInfo && look.HasAllDayEventAppearance )
					look.AllDayEventAppearance.MergeData( ref appearance, ref requestedProps );

				curState = RoleState.Normal;
				if ( useStyleBefore )
					ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );

				if ( useControlInfo && look.HasAppointmentAppearance )
					look.AppointmentAppearance.MergeData( ref appearance, ref requestedProps );

				if ( useStyleAfter )
					ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );

			}
			else if ( null  != holiday )
			{
                uiRole = null != role ? role.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleHoliday) : null;
				
				// if the holiday is selected in other day view and is shown somewhere there,
				//the selected appearance shouldn't be applied to this holiday displayed in other view.
				if ( isSelected )
				{
					curState = RoleState.Selected;
					
					if( useStyleBefore )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );

                    if (useControlInfo && look.HasSelectedHolidayAppearance)
					    look.SelectedHolidayAppearance.MergeData( ref appearance, ref requestedProps );

					if ( useStyleAfter )
						ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );   

					// First set some defaults based on the current view style.
					//
					if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) 
						&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						if ( ( viewStyle == ViewStyle.Office2003 ) || ( viewStyle == ViewStyle.VisualStudio2005 ) )
							appearance.BackColor = System.Drawing.SystemColors.Control;
						else
							appearance.BackColor = System.Drawing.Color.White;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}
				}
				
				// The holiday's own appearance ranks below selection but above the look's holiday
				// appearance.
				if ( useControlInfo && holiday.HasAppearance )
				{
					holiday.Appearance.MergeData( ref appearance, ref requestedProps );
				}

				curState = RoleState.Normal;
				if ( useStyleBefore )
					ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );

				if ( useControlInfo && look.HasHolidayAppearance )
					this.CalendarLook.HolidayAppearance.MergeData( ref appearance, ref requestedProps );

				if ( useStyleAfter )
					ApplicationStylingUtilities.ResolveAppearance( uiRole, curState, ref appearance, ref requestedProps );   
			}

			// Properties in excludedProps are dropped only after the object's own sources ran, so
			// the defaults, Office 2007 values and the control helper below never fill them.
			requestedProps &= ~excludedProps;

			// Office 2007
			//
			AppearanceData officeAppData = new AppearanceData();

			bool isOffice2007 = this.ViewStyleResolved == ViewStyle.Office2007;

			if ( isOffice2007 )
			{
				// As for timed appointments, an owner's color scheme is used only in multi-group
				// views, and holidays always use the default scheme.
				bool needOwnerColorScheme = (this.GroupingStyle != DayViewGroupingStyle.SingleGroup) && (appointment != null);
				Owner owner = ! needOwnerColorScheme ? null : appointment.Owner;

				Outlook2007ColorSchemeCollection colorSchemes = look.Outlook2007ColorSchemes;

				Outlook2007ColorScheme outlook2007ColorScheme = null != owner 
					? owner.GetResolvedOutlook2007ColorScheme( colorSchemes )
					: colorSchemes.DefaultScheme;

				if ( null != appointment )
				{

					officeAppData.BackColor = outlook2007ColorScheme.AppointmentBackColor;
					officeAppData.BackColor2 = outlook2007ColorScheme.AppointmentBackColor2;
					officeAppData.BorderColor = isSelected ? System.Drawing.Color.Black : outlook2007ColorScheme.AppointmentBorderColor;
				}
				else
				{
					officeAppData.BackColor = outlook2007ColorScheme.HolidayBackColor;
					officeAppData.BackColor2 = outlook2007ColorScheme.HolidayBackColor2;
					officeAppData.BorderColor = isSelected ? System.Drawing.Color.Black : outlook2007ColorScheme.HolidayBorderColor;
				}
				// The gradient is turned off while editing or when the system is in high contrast.
				officeAppData.BackGradientStyle = isInEditMode || Utilities.IsHighContrast ? GradientStyle.None : GradientStyle.Vertical;
				officeAppData.FontData.Bold = DefaultableBoolean.True;                

				AppearanceData.Merge( ref appearance, ref officeAppData, ref requestedProps );
			}

			// For the non-selected default, Office 2003 and Visual Studio 2005 get White and other
			// view styles SystemColors.Control, which is the reverse of the selected defaults
			// above.
			if ( viewStyle == ViewStyle.Office2003 || viewStyle == ViewStyle.VisualStudio2005 )
			{
				// Set the control opaque BackColor with default or viewstyles default BackColor.
				officeAppData.BackColor = System.Drawing.Color.White;
			}
			else
				officeAppData.BackColor = System.Drawing.SystemColors.Control;

			officeAppData.BorderColor = System.Drawing.SystemColors.WindowFrame;
			officeAppData.TextHAlign = HAlign.Center;
			officeAppData.TextVAlign = VAlign.Middle;
			officeAppData.ImageHAlign = HAlign.Left;
			officeAppData.ImageVAlign = VAlign.Top;

			// This merge comes before the control helper, so these colors and alignments take
			// precedence over the control's appearance for all-day events.
			AppearanceData.Merge( ref appearance, ref officeAppData, ref requestedProps );
				
			this.ResolveControlAppearanceHelper( ref appearance, ref requestedProps,
				this.ComponentRole as UltraDayViewRole );
            
			// Foreground color, font and opaque alphas are merged only after the control helper,
			// so control-level values for these win over the defaults.
			officeAppData.ForeColor = System.Drawing.SystemColors.WindowText;
			officeAppData.FontData.Name = AllDayEventUIElement.FONT_NAME;
			officeAppData.FontData.SizeInPoints = (float)AllDayEventUIElement.FONT_SIZE;
			officeAppData.BackColorAlpha = Alpha.Opaque;
			officeAppData.ForegroundAlpha = Alpha.Opaque;
				
			AppearanceData.Merge( ref appearance, ref officeAppData, ref requestedProps );
		}

		#endregion // ResolveAllDayEventAppearance

		#region ResolveAllDayEventAreaAppearance

		internal void ResolveAllDayEventAreaAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps ) 
		{
			// Passes fixed values false and true for the two extra arguments of the fuller
			// overload.
			this.ResolveAllDayEventAreaAppearance( ref appearance, ref requestedProps, false, true );
		}

		#endregion // ResolveAllDayEventAreaAppearance
    }

	#endregion // UltraDayView Class	
}
