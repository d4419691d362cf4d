namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Win;

	/// <summary>
	/// The date editor of a calendar combo: a <see cref="DateTimeEditor"/> whose element also holds
	/// the spin buttons that step the combo's date a day up or down.
	/// </summary>
	public class CalendarComboEditor : DateTimeEditor
	{
		private UltraCalendarCombo calendarCombo;

		/// <summary>Creates the editor of the combo, whose owner, where none is given, is defaultOwner.</summary>
		public CalendarComboEditor( UltraCalendarCombo calendarCombo, EmbeddableEditorOwnerBase defaultOwner )
			: base( defaultOwner )
		{
			this.calendarCombo = calendarCombo;
		}

		/// <summary>The calendar combo the editor belongs to, or null.</summary>
		public UltraCalendarCombo CalendarComboControl
		{
			get { return this.calendarCombo; }
		}

		/// <summary>A calendar combo editor of the same combo with this editor's settings for another default owner.</summary>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			CalendarComboEditor editor = new CalendarComboEditor( this.calendarCombo, defaultOwner );
			editor.InitializeFrom( this );
			editor.MinDate = this.MinDate;
			editor.MaxDate = this.MaxDate;
			editor.DropDownListAlignment = this.DropDownListAlignment;
			return editor;
		}

		/// <summary>The type of element GetEmbeddableElement returns.</summary>
		public override Type GetEmbeddableElementType()
		{
			return typeof( CalendarComboEditorUIElement );
		}

		/// <summary>The element that shows the owner's date with the spin and drop-down buttons (previousElement is reused when it can be).</summary>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			CalendarComboEditorUIElement element = previousElement as CalendarComboEditorUIElement;
			if ( null == element || ( element.Parent != parentElement && element != this.ElementBeingEdited ) )
				return new CalendarComboEditorUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );

			element.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
			return element;
		}
	}

	/// <summary>
	/// The element a calendar combo editor shows a date with: the text, the spin buttons and the
	/// drop-down button at its right.
	/// </summary>
	public class CalendarComboEditorUIElement : DateTimeEditorUIElement
	{
		private const int SpinButtonWidth = 13;

		/// <summary>Creates the element under parentElement for the owner's context.</summary>
		public CalendarComboEditorUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		/// <summary>The area of the spin buttons, left of the drop-down button.</summary>
		internal Rectangle SpinButtonRect
		{
			get
			{
				Rectangle button = this.ButtonRect;
				int width = Math.Min( SpinButtonWidth, Math.Max( 0, button.X - this.RectInsideBorders.X ) );
				return new Rectangle( button.X - width, button.Y, width, button.Height );
			}
		}

		/// <summary>A solid border when the element draws its outer borders (as in the combo control).</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.DrawOuterBorders ? UIElementBorderStyle.Solid : UIElementBorderStyle.None; }
		}

		/// <summary>The owner's appearance; in a calendar combo, the combo's colors for what the owner leaves unset.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			CalendarComboEditor editor = this.Editor as CalendarComboEditor;
			if ( null != this.Owner )
				this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Text, false, null );
			if ( null != editor && null != editor.CalendarComboControl )
				editor.CalendarComboControl.ResolveAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The text's area, left of the spin buttons.</summary>
		public override Rectangle TextRect
		{
			get
			{
				Rectangle rect = base.TextRect;
				rect.Width = Math.Max( 0, this.SpinButtonRect.X - rect.X );
				return rect;
			}
		}

		/// <summary>The text (or the text box over it), the spin buttons and the drop-down button.</summary>
		protected override void PositionChildElements()
		{
			SpinButtonUIElement spinButton = (SpinButtonUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( SpinButtonUIElement ), true );
			base.PositionChildElements();

			if ( null == spinButton )
				spinButton = new SpinButtonUIElement( this, 100, 400 );
			spinButton.Rect = this.SpinButtonRect;
			this.ChildElements.Add( spinButton );
		}
	}

	/// <summary>The app-styling roles of a calendar combo's elements.</summary>
	public enum CalendarComboApplicationStylingRole
	{
		/// <summary>The control's area.</summary>
		CalendarComboControlArea,
	}
}

namespace Infragistics.Win.UltraWinSchedule
{
	using System.Windows.Forms;
	using Infragistics.Win.AppStyling;
	using Infragistics.Win.UltraWinSchedule.CalendarCombo;

	/// <summary>The app-styling role of a calendar combo.</summary>
	public class UltraCalendarComboRole : UltraScheduleControlRoleBase
	{
		/// <summary>Creates the role of the given calendar combo.</summary>
		public UltraCalendarComboRole( Control control )
			: base( control, "UltraCalendarCombo" )
		{
		}

		/// <summary>The role of one of the combo's elements.</summary>
		public UIRole GetRole( CalendarComboApplicationStylingRole role )
		{
			return this.GetRole( role.ToString( ) );
		}
	}

	/// <summary>Helpers of the schedule controls.</summary>
	internal static class ScheduleUtilities
	{
		/// <summary>Gives the control the focus when it can take it.</summary>
		internal static void FocusIGControl( Control control )
		{
			if ( null != control && control.CanFocus && !control.ContainsFocus )
				control.Focus( );
		}
	}
}
