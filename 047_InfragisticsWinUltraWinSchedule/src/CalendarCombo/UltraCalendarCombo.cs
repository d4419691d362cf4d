namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinEditors;

	/// <summary>
	/// A date box with a drop-down month: a <see cref="DateTimeEditor"/> shows the control's <see cref="Value"/>
	/// inside a border; taking the focus puts the editor in edit mode, where a typed date or a day picked
	/// in the drop-down month becomes the value and raises <see cref="ValueChanged"/>.
	/// </summary>
	[DefaultProperty( "Value" ), DefaultEvent( "ValueChanged" )]
	public class UltraCalendarCombo : UltraControlBase, ISupportInitialize
	{
		private DateTimeEditor editor;
		private CalendarComboOwner owner;
		private CalendarComboControlUIElement controlElement;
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
			this.editor = new DateTimeEditor( this.owner );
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
					this.controlElement = new CalendarComboControlUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The date editor that shows and edits the value.</summary>
		[Browsable( false )]
		public DateTimeEditor Editor
		{
			get { return this.editor; }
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
				this.controlElement = (CalendarComboControlUIElement)this.ControlUIElement;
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

		// The control's element: the editors' border and back color, with the date editor's element inside.
		private class CalendarComboControlUIElement : EditorControlUIElement
		{
			private EmbeddableUIElementBase editorElement;

			internal CalendarComboControlUIElement( UltraCalendarCombo combo )
				: base( combo, delegate { return combo.appearance; } )
			{
			}

			internal EmbeddableUIElementBase EditorElement
			{
				get { return this.editorElement; }
			}

			protected override void PositionChildElements()
			{
				UltraCalendarCombo combo = (UltraCalendarCombo)this.Control;
				this.ChildElements.Clear();
				this.editorElement = combo.editor.GetEmbeddableElement( this, combo.owner, null, true, true, false, this.editorElement );
				this.editorElement.Rect = this.RectInsideBorders;
				this.ChildElements.Add( this.editorElement );
			}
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
				return null != this.combo.controlElement ? this.combo.controlElement.EditorElement : null;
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
