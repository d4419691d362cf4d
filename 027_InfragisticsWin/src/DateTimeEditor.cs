using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win
{
	/// <summary>
	/// A text editor for dates with a drop-down button that drops down a <see cref="MonthDropDown"/>: a day
	/// picked there becomes the value. A typed text that is no date (or a date outside MinDate and MaxDate)
	/// makes the editor invalid, and the editor then refuses to leave edit mode with it.
	/// </summary>
	public class DateTimeEditor : EditorWithText
	{
		private DateTime minDate = DateTimePicker.MinimumDateTime;
		private DateTime maxDate = DateTimePicker.MaximumDateTime;
		private DropDownListAlignment dropDownListAlignment = DropDownListAlignment.Left;
		private MonthDropDown monthDropDown;
		private DateTimeEditInfo editInfo;

		/// <summary>The month drop-down last closed, kept until the next close-up (see CacheForDisposal).</summary>
		internal MonthDropDown lastMonthDropDown;

		/// <summary>Raised when a day is picked in the drop-down.</summary>
		public event EventHandler SelectionChanged;

		/// <summary>Creates a date editor with no default owner.</summary>
		public DateTimeEditor()
		{
		}

		/// <summary>Creates a date editor whose owner, where none is given, is defaultOwner.</summary>
		public DateTimeEditor( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}

		/// <summary>The earliest date the editor takes.</summary>
		public DateTime MinDate
		{
			get { return this.minDate; }
			set { this.minDate = value; }
		}

		/// <summary>The latest date the editor takes.</summary>
		public DateTime MaxDate
		{
			get { return this.maxDate; }
			set { this.maxDate = value; }
		}

		/// <summary>Where the month drop-down lines up with the editor.</summary>
		public DropDownListAlignment DropDownListAlignment
		{
			get { return this.dropDownListAlignment; }
			set { this.dropDownListAlignment = value; }
		}

		/// <summary>Whether the month drop-down is open.</summary>
		public bool IsDroppedDown
		{
			get { return null != this.monthDropDown; }
		}

		/// <summary>The range of dates the editor takes.</summary>
		internal DateTimeEditInfo EditInfo
		{
			get
			{
				if ( null == this.editInfo )
					this.editInfo = new DateTimeEditInfo( this );
				return this.editInfo;
			}
		}

		/// <summary>
		/// The value being edited: the typed date, DBNull for an empty text, or the text itself when it is no
		/// date. Setting it puts the date's text in the editor.
		/// </summary>
		internal object EditorWithMaskValue
		{
			get { return this.GetEditorValue(); }
			set { this.SetEditorValueInternal( value ); }
		}

		/// <summary>The text being edited (the editor has no mask, so every mask mode gives the same text).</summary>
		internal string GetText( MaskMode maskMode )
		{
			return this.CurrentEditText;
		}

		/// <summary>Drops down the month of the element being edited; returns whether it is dropped down.</summary>
		public override bool DropDown()
		{
			if ( !this.IsInEditMode )
				return false;

			if ( !this.IsDroppedDown )
			{
				if ( this.RaiseBeforeDropDownEvent() )
					return false;

				this.monthDropDown = new MonthDropDownWithUIPermissions( this );
				this.monthDropDown.DoDropDown( this.ElementBeingEdited );
				this.RaiseAfterDropDownEvent();
			}
			return this.IsDroppedDown;
		}

		/// <summary>
		/// Closes the month drop-down (the month itself calls this once it has closed): the month closed before is
		/// disposed, and the editor's text box gets the focus back.
		/// </summary>
		public override void CloseUp()
		{
			MonthDropDown dropDown = this.monthDropDown;
			if ( null == dropDown )
				return;

			this.monthDropDown = null;
			MonthDropDown previous = this.lastMonthDropDown;

			// Asked while the month is still shown: it is closed without calling back here.
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			Control control = null != element && null != element.Owner ? element.Owner.GetControl( element.OwnerContext ) : null;
			if ( null != control && DropDownManager.GetCurrentDropDownControl( control ) == dropDown )
				dropDown.DoCloseUp( true, false );

			if ( null != previous && previous != dropDown )
			{
				previous.Dispose();
				if ( this.lastMonthDropDown == previous )
					this.lastMonthDropDown = null;
			}

			this.Focus();
			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements();
			this.RaiseAfterCloseUpEvent();
		}

		/// <summary>Keeps a closed month drop-down until the next close-up disposes it (its late date events are then ignored).</summary>
		internal void CacheForDisposal( MonthDropDown dropDown )
		{
			this.lastMonthDropDown = dropDown;
		}

		/// <summary>Raises SelectionChanged.</summary>
		internal void RaiseSelectionChangedEvent()
		{
			if ( null != this.SelectionChanged )
				this.SelectionChanged( this, EventArgs.Empty );
		}

		// The typed text as a date with the owner's format provider; false when it is no date.
		private bool TryParseEditText( out DateTime date )
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			string format = null;
			IFormatProvider provider = null;
			if ( null != element && null != element.Owner )
				element.Owner.GetFormatInfo( element.OwnerContext, out format, out provider );
			return DateTime.TryParse( this.CurrentEditText, provider ?? CultureInfo.CurrentCulture, DateTimeStyles.None, out date );
		}

		#region EditorWithText

		/// <summary>Whether the typed text is empty or a date from MinDate to MaxDate.</summary>
		public override bool IsValid
		{
			get
			{
				if ( !this.IsInEditMode )
					return false;
				if ( this.CurrentEditText.Length == 0 )
					return true;

				DateTime date;
				return this.TryParseEditText( out date ) && date >= this.minDate && date <= this.maxDate;
			}
		}

		/// <summary>The typed date; DBNull for an empty text; the text when it is no date.</summary>
		protected override object GetEditorValue()
		{
			if ( !this.IsInEditMode )
				return null;
			if ( this.CurrentEditText.Length == 0 )
				return DBNull.Value;

			DateTime date;
			return this.TryParseEditText( out date ) ? (object)date : this.CurrentEditText;
		}

		/// <summary>A date is shown in the owner's format (its short date when the owner has none).</summary>
		protected override string GetValueText( object value, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( !( value is DateTime ) || null == owner )
				return base.GetValueText( value, owner, ownerContext );

			string format;
			IFormatProvider provider;
			owner.GetFormatInfo( ownerContext, out format, out provider );
			return ( (DateTime)value ).ToString( string.IsNullOrEmpty( format ) ? "d" : format, provider );
		}

		/// <summary>Shows a date in the owner's format (its short date when the owner has none).</summary>
		public override void SetEditorValueInternal( object newVal )
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			if ( newVal is DateTime && null != element )
				newVal = this.GetValueText( newVal, element.Owner, element.OwnerContext );
			else if ( newVal == DBNull.Value )
				newVal = string.Empty;

			base.SetEditorValueInternal( newVal );
		}

		/// <summary>Dates, and values shown as text.</summary>
		public override bool CanEditType( Type type )
		{
			return type == null || type == typeof( DateTime ) || type == typeof( DateTime? ) || type == typeof( string ) || type == typeof( object );
		}

		/// <summary>A date editor with this editor's settings for another default owner.</summary>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			DateTimeEditor editor = new DateTimeEditor( defaultOwner );
			editor.InitializeFrom( this );
			editor.minDate = this.minDate;
			editor.maxDate = this.maxDate;
			editor.dropDownListAlignment = this.dropDownListAlignment;
			return editor;
		}

		/// <summary>The type of element GetEmbeddableElement returns.</summary>
		public override Type GetEmbeddableElementType()
		{
			return typeof( DateTimeEditorUIElement );
		}

		/// <summary>The element that shows the owner's date with the drop-down button (previousElement is reused when it can be).</summary>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			DateTimeEditorUIElement element = previousElement as DateTimeEditorUIElement;
			if ( null == element || ( element.Parent != parentElement && element != this.ElementBeingEdited ) )
				return new DateTimeEditorUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );

			element.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
			return element;
		}

		/// <summary>Leaving edit mode closes the month drop-down.</summary>
		protected override void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
		{
			base.OnBeforeExitEditMode( ref cancel, forceExit, applyChanges );
			if ( !cancel && null != this.monthDropDown )
				this.monthDropDown.DoCloseUp( true, true );
		}

		#endregion EditorWithText
	}

	/// <summary>The dates a <see cref="DateTimeEditor"/> takes, as its month drop-down limits itself to them.</summary>
	internal class DateTimeEditInfo
	{
		private DateTimeEditor editor;

		internal DateTimeEditInfo( DateTimeEditor editor )
		{
			this.editor = editor;
		}

		/// <summary>The earliest date taken.</summary>
		internal object CalculateTrueMinValue()
		{
			return this.editor.MinDate;
		}

		/// <summary>The latest date taken.</summary>
		internal object CalculateTrueMaxValue()
		{
			return this.editor.MaxDate;
		}
	}

	/// <summary>The element a date editor shows an owner's date with: the text and the drop-down button at its right.</summary>
	public class DateTimeEditorUIElement : EditorWithTextUIElement
	{
		/// <summary>Creates the element under parentElement for the owner's context.</summary>
		public DateTimeEditorUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		/// <summary>The area of the drop-down button.</summary>
		internal Rectangle ButtonRect
		{
			get
			{
				Rectangle rect = this.RectInsideBorders;
				int width = Math.Min( SystemInformation.VerticalScrollBarWidth, rect.Width );
				return new Rectangle( rect.Right - width, rect.Y, width, rect.Height );
			}
		}

		/// <summary>The text's area, left of the button.</summary>
		public override Rectangle TextRect
		{
			get
			{
				Rectangle rect = base.TextRect;
				rect.Width = Math.Max( 0, this.ButtonRect.X - rect.X );
				return rect;
			}
		}

		/// <summary>The text (or the text box over it) and the drop-down button.</summary>
		protected override void PositionChildElements()
		{
			DateTimeEditorDropDownButtonUIElement button = (DateTimeEditorDropDownButtonUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( DateTimeEditorDropDownButtonUIElement ), true );
			base.PositionChildElements();

			if ( null == button )
				button = new DateTimeEditorDropDownButtonUIElement( this );
			button.Rect = this.ButtonRect;
			this.ChildElements.Add( button );
		}
	}

	/// <summary>The drop-down button of a date editor: a press drops down (or closes) the month.</summary>
	public class DateTimeEditorDropDownButtonUIElement : UIElement
	{
		private UIElementButtonState buttonState = UIElementButtonState.Normal;

		/// <summary>Creates the button of a date editor's element.</summary>
		public DateTimeEditorDropDownButtonUIElement( DateTimeEditorUIElement parent )
			: base( parent )
		{
		}

		/// <summary>How the button is drawn.</summary>
		public UIElementButtonState ButtonState
		{
			get { return this.buttonState; }
			set { this.buttonState = value; }
		}

		/// <summary>Puts the editor in edit mode on its element and drops down the month, or closes the open month.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			EmbeddableUIElementBase element = (EmbeddableUIElementBase)this.Parent;
			DateTimeEditor editor = element.Editor as DateTimeEditor;
			if ( null == editor )
				return false;

			if ( editor.IsDroppedDown )
				editor.ExitEditMode( false, true );
			else if ( editor.EnterEditMode( element ) )
				editor.DropDown();
			return true;
		}

		/// <summary>A button face with a down arrow.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			ButtonState state = ( this.buttonState & UIElementButtonState.MouseDown ) != 0 ? System.Windows.Forms.ButtonState.Pushed : System.Windows.Forms.ButtonState.Normal;
			ControlPaint.DrawButton( drawParams.Graphics, rect, state );

			int size = Math.Max( 2, Math.Min( rect.Width, rect.Height ) / 4 );
			int x = rect.X + rect.Width / 2;
			int y = rect.Y + ( rect.Height - size ) / 2;
			Point[] arrow = new Point[] { new Point( x - size, y ), new Point( x + size + 1, y ), new Point( x, y + size + 1 ) };
			using ( Brush brush = new SolidBrush( SystemColors.ControlText ) )
				drawParams.Graphics.FillPolygon( brush, arrow );
		}
	}
}
