using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The combo's element: its text (under the text box when the text can be edited) and the drop-down
	/// button on the right. A click on the button (or, in a DropDownList combo, on the text) drops the
	/// list down or closes it; the keys run through the combo's key mappings.
	/// </summary>
	public class UltraComboUIElement : ControlUIElementBase
	{
		private UltraCombo combo;
		private ComboTextUIElement textElement;
		private UltraComboDropDownButtonUIElement buttonElement;

		/// <summary>Creates the combo's element.</summary>
		public UltraComboUIElement( UltraCombo combo ) : base( combo, combo )
		{
			this.combo = combo;
		}

		/// <summary>The combo.</summary>
		public UltraCombo Combo
		{
			get { return this.combo; }
		}

		/// <summary>The element of the combo's text.</summary>
		public ComboTextUIElement TextElement
		{
			get
			{
				this.VerifyChildElements( false );
				return this.textElement;
			}
		}

		/// <summary>The drop-down button.</summary>
		public UIElement DropDownButtonElement
		{
			get
			{
				this.VerifyChildElements( false );
				return this.buttonElement;
			}
		}

		/// <summary>The combo's border style (solid by default).</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Default == this.combo.BorderStyle ? UIElementBorderStyle.Solid : this.combo.BorderStyle; }
		}

		/// <summary>The widths of the borders of the style on the sides.</summary>
		public UIElementBorderWidths GetBorderWidths( UIElementBorderStyle borderStyle, Border3DSide sides )
		{
			int width = UIElement.GetBorderWidth( borderStyle );
			return new UIElementBorderWidths(
				( sides & Border3DSide.Left ) != 0 ? width : 0,
				( sides & Border3DSide.Top ) != 0 ? width : 0,
				( sides & Border3DSide.Right ) != 0 ? width : 0,
				( sides & Border3DSide.Bottom ) != 0 ? width : 0 );
		}

		/// <summary>The combo is the context of its elements.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.combo ) )
				return this.combo;
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The combo's resolved appearance.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.combo.ResolveAppearance( ref appearance, requestedProps );
			requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.BorderColor );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The text on the left, the button on the right.</summary>
		protected override void PositionChildElements()
		{
			if ( null == this.textElement )
				this.textElement = new ComboTextUIElement( this );
			if ( null == this.buttonElement )
				this.buttonElement = new UltraComboDropDownButtonUIElement( this );

			Rectangle inside = this.RectInsideBorders;
			int buttonWidth = Math.Min( inside.Width, SystemInformation.VerticalScrollBarWidth );
			this.buttonElement.Rect = new Rectangle( inside.Right - buttonWidth, inside.Top, buttonWidth, inside.Height );
			this.textElement.Rect = new Rectangle( inside.Left, inside.Top, inside.Width - buttonWidth, inside.Height );

			this.ChildElements.Clear();
			this.ChildElements.Add( this.textElement );
			this.ChildElements.Add( this.buttonElement );
		}

		/// <summary>The combo's key mappings.</summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get { return this.combo.GetKeyActionMappings(); }
		}

		/// <summary>The combo's state.</summary>
		protected override long CurrentState
		{
			get { return this.combo.GetCurrentState(); }
		}

		/// <summary>Runs the combo's action.</summary>
		protected override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			return this.combo.PerformKeyAction( actionCode, shiftKeyDown, ctlKeyDown );
		}

		/// <summary>A click on the text of a DropDownList combo drops the list down or closes it.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left || !this.combo.Enabled )
				return false;
			if ( this.combo.CanFocus && !this.combo.ContainsFocus )
				this.combo.Focus();
			if ( UltraComboStyle.DropDownList == this.combo.DropDownStyle && !this.combo.ReadOnly )
			{
				this.combo.ToggleDropdown();
				return true;
			}
			return false;
		}
	}

	/// <summary>The combo's drop-down button: a click drops the list down or closes it.</summary>
	public class UltraComboDropDownButtonUIElement : UIElement
	{
		/// <summary>Creates the button.</summary>
		public UltraComboDropDownButtonUIElement( UltraComboUIElement parent ) : base( parent )
		{
		}

		/// <summary>A left click toggles the drop-down of an editable combo.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			UltraCombo combo = this.GetContext( typeof( UltraCombo ) ) as UltraCombo;
			if ( e.Button != MouseButtons.Left || null == combo || !combo.Enabled || combo.ReadOnly )
				return false;
			combo.ToggleDropdown();
			return true;
		}

		/// <summary>A push button with an arrow pointing down.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			ControlPaint.DrawButton( drawParams.Graphics, rect, this.Enabled ? ButtonState.Normal : ButtonState.Inactive );
			int size = Math.Max( 2, Math.Min( rect.Width, rect.Height ) / 4 );
			int x = rect.X + rect.Width / 2;
			int y = rect.Y + ( rect.Height - size ) / 2;
			Point[] arrow = new Point[] { new Point( x - size, y ), new Point( x + size + 1, y ), new Point( x, y + size + 1 ) };
			using ( Brush brush = new SolidBrush( this.Enabled ? SystemColors.ControlText : SystemColors.GrayText ) )
				drawParams.Graphics.FillPolygon( brush, arrow );
		}
	}

	/// <summary>The window the combo's rows are shown in when dropped down: it draws the grid's element and passes the mouse on to it.</summary>
	[System.ComponentModel.ToolboxItem( false )]
	internal class ComboDropDownControl : Control
	{
		private UltraDropDownBase dropDown;

		internal ComboDropDownControl( UltraDropDownBase dropDown )
		{
			this.dropDown = dropDown;
			this.SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true );
			this.SetStyle( ControlStyles.Selectable, false );
			this.BackColor = SystemColors.Window;
			this.Font = dropDown.Font;
		}

		/// <summary>The drop-down control whose rows are shown.</summary>
		internal UltraDropDownBase DropDown
		{
			get { return this.dropDown; }
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			this.dropDown.DisplayLayoutUIElement.Draw( e.Graphics, e.ClipRectangle, false, AlphaBlendMode.Disabled );
			base.OnPaint( e );
		}

		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			this.dropDown.DisplayLayoutUIElement.DirtyChildElements( true );
		}

		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );
			this.dropDown.DisplayLayoutUIElement.ProcessMouseDown( this, e );
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );
			this.dropDown.DisplayLayoutUIElement.ProcessMouseMove( this, e );
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );
			this.dropDown.DisplayLayoutUIElement.ProcessMouseUp( this, e );
		}

		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );
			this.dropDown.FirstVisibleItem -= 3 * Math.Sign( e.Delta );
		}
	}
}
