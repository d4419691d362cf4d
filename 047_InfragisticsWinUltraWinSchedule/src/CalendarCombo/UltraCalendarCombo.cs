namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinSchedule.CalendarCombo;

	/// <summary>
	/// A date box with a drop-down month: a <see cref="CalendarComboEditor"/> shows the control's <see cref="Value"/>
	/// inside a border; taking the focus puts the editor in edit mode, where a typed date or a day picked
	/// in the drop-down month becomes the value and raises <see cref="ValueChanged"/>. Its spin buttons (and
	/// the SpinUp and SpinDown key actions) step the date a day up or down within the editor's MinDate and MaxDate.
	/// </summary>
	[DefaultProperty( "Value" ), DefaultEvent( "ValueChanged" )]
	public class UltraCalendarCombo : UltraControlBase, ISupportInitialize
	{
		private CalendarComboEditor editor;
		private CalendarComboOwner owner;
		private UltraCalendarComboUIElement controlElement;
		private Infragistics.Win.UltraWinSchedule.CalendarCombo.KeyActionMappings keyActionMappings;
		private AppearanceBase appearance;
		private object value = DateTime.Today;
		private bool readOnly;
		private bool synchronizing;

		/// <summary>Raised when the value changed (typed, picked or set from code).</summary>
		public event EventHandler ValueChanged;

		/// <summary>Creates a calendar combo showing today.</summary>
		public UltraCalendarCombo()
		{
			this.owner = new CalendarComboOwner( this );
			this.editor = new CalendarComboEditor( this, this.owner );
			this.editor.ValueChanged += new EventHandler( this.OnEditorValueChanged );
			this.SetStyle( ControlStyles.Selectable, true );
			EditorControlUIElement.FollowOwner( this, this.ApplyAppearance );
			this.Size = new Size( 121, 21 );
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new UltraCalendarComboUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The date editor that shows and edits the value.</summary>
		[Browsable( false )]
		public CalendarComboEditor Editor
		{
			get { return this.editor; }
		}

		/// <summary>The owner the editor shows the control's value for.</summary>
		[Browsable( false )]
		public EmbeddableEditorOwnerBase EmbeddableOwner
		{
			get { return this.owner; }
		}

		/// <summary>The keys the control acts on while it (not its text box) has the focus.</summary>
		[Browsable( false )]
		public Infragistics.Win.UltraWinSchedule.CalendarCombo.KeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
				{
					this.keyActionMappings = new Infragistics.Win.UltraWinSchedule.CalendarCombo.KeyActionMappings( );
					this.keyActionMappings.LoadDefaultMappings( );
				}
				return this.keyActionMappings;
			}
		}

		/// <summary>The control's state the key mappings are matched against.</summary>
		[Browsable( false )]
		public CalendarComboState CurrentState
		{
			get
			{
				CalendarComboState state = 0;
				if ( this.value is DateTime )
					state |= CalendarComboState.ActiveDay;
				if ( this.editor.IsDroppedDown )
					state |= CalendarComboState.DroppedDown;
				return state;
			}
		}

		/// <summary>Whether the date can be stepped in the direction: a date is shown, the control takes edits and the day next to it is in range.</summary>
		public bool CanSpin( ScrollButton direction )
		{
			DateTime date;
			return this.Enabled && !this.readOnly && this.TryGetSpunDate( direction, out date );
		}

		/// <summary>Steps the date a day up (ScrollButton.Up) or down (ScrollButton.Down) when it can.</summary>
		public void Spin( ScrollButton direction )
		{
			DateTime date;
			if ( this.CanSpin( direction ) && this.TryGetSpunDate( direction, out date ) )
				this.Value = date;
		}

		// The date a day after (Up) or before (Down) the value; false when there is none in range.
		private bool TryGetSpunDate( ScrollButton direction, out DateTime date )
		{
			date = DateTime.MinValue;
			if ( !( this.value is DateTime ) )
				return false;

			DateTime current = (DateTime)this.value;
			int days = direction == ScrollButton.Up ? 1 : direction == ScrollButton.Down ? -1 : 0;
			if ( days == 0 || ( days > 0 && current.Date >= this.editor.MaxDate.Date ) || ( days < 0 && current.Date <= this.editor.MinDate.Date ) )
				return false;

			date = current.AddDays( days );
			return true;
		}

		/// <summary>Performs the key action: spins, drops down or closes the month, or moves the date by a day, week or month.</summary>
		public bool PerformAction( CalendarComboAction action, bool shift, bool control )
		{
			switch ( action )
			{
				case CalendarComboAction.SpinUp:
				case CalendarComboAction.SpinDown:
					ScrollButton direction = action == CalendarComboAction.SpinUp ? ScrollButton.Up : ScrollButton.Down;
					if ( !this.CanSpin( direction ) )
						return false;
					this.Spin( direction );
					return true;
				case CalendarComboAction.DropDown:
				case CalendarComboAction.ToggleDropDown:
					if ( this.editor.IsDroppedDown )
					{
						this.editor.CloseUp( );
						return true;
					}
					if ( this.readOnly )
						return false;
					if ( !this.editor.IsInEditMode )
						this.OnGotFocus( EventArgs.Empty );
					return this.editor.DropDown( );
				case CalendarComboAction.CloseUp:
				case CalendarComboAction.CancelCloseUp:
					if ( !this.editor.IsDroppedDown )
						return false;
					this.editor.CloseUp( );
					return true;
				case CalendarComboAction.PreviousDay:
				case CalendarComboAction.PreviousDayKeepSelection:
					return this.MoveDate( date => date.AddDays( -1 ) );
				case CalendarComboAction.NextDay:
				case CalendarComboAction.NextDayKeepSelection:
					return this.MoveDate( date => date.AddDays( 1 ) );
				case CalendarComboAction.SameDayInPreviousWeek:
				case CalendarComboAction.SameDayInPreviousWeekKeepSelection:
					return this.MoveDate( date => date.AddDays( -7 ) );
				case CalendarComboAction.SameDayInNextWeek:
				case CalendarComboAction.SameDayInNextWeekKeepSelection:
					return this.MoveDate( date => date.AddDays( 7 ) );
				case CalendarComboAction.SameDayInPreviousMonth:
				case CalendarComboAction.SameDayInPreviousMonthKeepSelection:
					return this.MoveDate( date => date.AddMonths( -1 ) );
				case CalendarComboAction.SameDayInNextMonth:
				case CalendarComboAction.SameDayInNextMonthKeepSelection:
					return this.MoveDate( date => date.AddMonths( 1 ) );
				case CalendarComboAction.FirstDayOfMonth:
				case CalendarComboAction.FirstDayOfMonthKeepSelection:
					return this.MoveDate( date => date.AddDays( 1 - date.Day ) );
				case CalendarComboAction.LastDayOfMonth:
				case CalendarComboAction.LastDayOfMonthKeepSelection:
					return this.MoveDate( date => date.AddDays( DateTime.DaysInMonth( date.Year, date.Month ) - date.Day ) );
				case CalendarComboAction.PreviousControl:
				case CalendarComboAction.NextControl:
					Form form = this.FindForm( );
					return null != form && form.SelectNextControl( this, action == CalendarComboAction.NextControl, true, true, true );
			}

			return false;
		}

		// Moves the date as given, within the editor's MinDate and MaxDate.
		private bool MoveDate( Func<DateTime, DateTime> move )
		{
			if ( this.readOnly || !( this.value is DateTime ) )
				return false;

			DateTime date;
			try
			{
				date = move( (DateTime)this.value );
			}
			catch ( ArgumentOutOfRangeException )
			{
				return false;
			}

			if ( date < this.editor.MinDate || date > this.editor.MaxDate )
				return false;

			this.Value = date;
			return true;
		}

		/// <summary>The combo's look: its Appearance, over the window colors.</summary>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.appearance )
				this.appearance.MergeData( ref appearance, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = this.Enabled ? SystemColors.Window : SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = this.Enabled ? SystemColors.WindowText : SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>The combo's app-styling role.</summary>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole( )
		{
			return new UltraCalendarComboRole( this );
		}

		/// <summary>The value: a date, DBNull for an empty text, or the typed text while it is no date.</summary>
		[Bindable( true )]
		public object Value
		{
			get { return this.value; }
			set
			{
				if ( Equals( this.value, value ) )
					return;

				this.value = value;
				if ( this.editor.IsInEditMode && !this.synchronizing )
				{
					this.synchronizing = true;
					try
					{
						this.editor.Value = value;
					}
					finally
					{
						this.synchronizing = false;
					}
				}
				this.OnValueChanged( EventArgs.Empty );
			}
		}

		/// <summary>The value as the editor shows it.</summary>
		public override string Text
		{
			get
			{
				if ( null == this.editor )
					return string.Empty;
				if ( this.editor.IsInEditMode )
					return this.editor.CurrentEditText;
				return this.value is DateTime ? ( (DateTime)this.value ).ToString( "d" ) : ( null == this.value || DBNull.Value == this.value ? string.Empty : this.value.ToString() );
			}
			set { this.Value = value; }
		}

		/// <summary>Whether the value can't be edited: the editor does not enter edit mode.</summary>
		[DefaultValue( false )]
		public bool ReadOnly
		{
			get { return this.readOnly; }
			set
			{
				if ( this.readOnly == value )
					return;

				this.readOnly = value;
				if ( value && this.editor.IsInEditMode )
					this.editor.ExitEditMode( true, true );
				this.DirtyChildElements();
			}
		}

		/// <summary>The look of the box: back, text and border colors and the font.</summary>
		public AppearanceBase Appearance
		{
			get { return AppearanceProperty.Get( ref this.appearance, this.OnAppearancePropChanged ); }
			set { AppearanceProperty.Set( ref this.appearance, value, this.OnAppearancePropChanged ); }
		}

		/// <summary>Raises <see cref="ValueChanged"/> and TextChanged, and redraws the value.</summary>
		protected virtual void OnValueChanged( EventArgs e )
		{
			this.DirtyChildElements();

			EventHandler handler = this.ValueChanged;
			if ( null != handler )
				handler( this, e );
			this.OnTextChanged( e );
		}

		/// <summary>The focus puts the editor in edit mode over the date (or goes on to its text box while editing).</summary>
		protected override void OnGotFocus( EventArgs e )
		{
			base.OnGotFocus( e );

			if ( this.readOnly )
				return;

			if ( !this.editor.IsInEditMode )
			{
				this.controlElement = (UltraCalendarComboUIElement)this.ControlUIElement;
				this.controlElement.VerifyChildElements( true );
				EmbeddableUIElementBase element = this.owner.GetEditorElement( null );
				if ( null != element )
					this.editor.EnterEditMode( element );
			}
			else
				this.editor.Focus();
		}

		// A typed or picked date while editing is the control's new value.
		private void OnEditorValueChanged( object sender, EventArgs e )
		{
			if ( this.synchronizing )
				return;

			this.synchronizing = true;
			try
			{
				this.Value = this.editor.Value;
			}
			finally
			{
				this.synchronizing = false;
			}
		}

		private void DirtyChildElements()
		{
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();
			this.Invalidate();
		}

		private void OnAppearancePropChanged( PropChangeInfo propChange )
		{
			this.ApplyAppearance();
		}

		private void ApplyAppearance()
		{
			if ( this.editor.IsInEditMode && null != this.editor.TextBox )
				this.editor.TextBox.ApplyAppearance();
			this.DirtyChildElements();
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		// What the date editor asks of the control: its value, read-only state and appearance.
		private class CalendarComboOwner : UltraEditorProxyOwnerBase
		{
			private UltraCalendarCombo combo;

			internal CalendarComboOwner( UltraCalendarCombo combo )
			{
				this.combo = combo;
			}

			public override object GetValue( object ownerContext )
			{
				return this.combo.value;
			}

			public override Control GetControl( object ownerContext )
			{
				return this.combo;
			}

			public override bool IsReadOnly( object ownerContext )
			{
				return this.combo.readOnly;
			}

			public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
			{
				if ( null != this.combo.appearance )
					this.combo.appearance.MergeData( ref appearance, ref requestedProps );
				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
			}

			public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
			{
				if ( null == this.combo.controlElement || this.combo.controlElement.ChildElements.Count == 0 )
					return null;
				return this.combo.controlElement.ChildElements[ 0 ] as EmbeddableUIElementBase;
			}

			// Leaving the box ends editing, keeping the typed date.
			public override void OnLeaveEditor( EmbeddableEditorBase editor )
			{
				editor.ExitEditMode( false, true );
			}

			public override EmbeddableEditorBase GetEditor( object ownerContext )
			{
				return this.combo.editor;
			}
		}
	}
}
