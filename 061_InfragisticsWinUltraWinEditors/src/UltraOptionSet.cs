using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A set of option buttons, one for each item of <see cref="Items"/>, of which one is checked: a click
	/// on an item or the arrow keys check another one, which raises <see cref="ValueChanged"/>.
	/// </summary>
	[LicenseProvider( typeof( UltraLicenseProvider ) ), UltraLicense( "UltraOptionSet" )]
	[DefaultProperty( "Items" ), DefaultEvent( "ValueChanged" )]
	public class UltraOptionSet : UltraControlBase, IUltraLicensedComponent, ISupportInitialize
	{
		private UltraLicense license;
		private ValueList valueList = new ValueList();
		private OptionSetUIElement controlElement;
		private int checkedIndex = -1;
		private int itemSpacingVertical;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

		/// <summary>Raised when another item was checked.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Creates an option set.</summary>
		public UltraOptionSet()
		{
			try
			{
				// A missing license file is tolerated, leaving the license null.
				this.license = LicenseManager.Validate( this.GetType(), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.valueList.ValueListItems.Changed += new EventHandler( this.OnItemsChanged );
			this.SetStyle( ControlStyles.Selectable, true );
		}

		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new OptionSetUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The items, one option button each.</summary>
		public ValueListItemsCollection Items
		{
			get { return this.valueList.ValueListItems; }
		}

		/// <summary>The index of the checked item; -1 when none is checked.</summary>
		public int CheckedIndex
		{
			get { return this.checkedIndex; }
			set
			{
				if ( value < -1 || value >= this.Items.Count )
					throw new ArgumentOutOfRangeException( "CheckedIndex", value, "No item has this index." );

				if ( value == this.checkedIndex )
					return;

				this.checkedIndex = value;
				this.InvalidateLayout();
				this.OnValueChanged( EventArgs.Empty );
			}
		}

		/// <summary>The checked item; null when none is checked.</summary>
		public ValueListItem CheckedItem
		{
			get { return this.checkedIndex >= 0 ? this.Items[ this.checkedIndex ] : null; }
			set { this.CheckedIndex = null != value ? this.Items.IndexOf( value ) : -1; }
		}

		/// <summary>The data value of the checked item; null when none is checked. Setting it checks the
		/// first item with that data value (text compared ignoring case), or none.</summary>
		public object Value
		{
			get { return null != this.CheckedItem ? this.CheckedItem.DataValue : null; }
			set
			{
				int index = -1;
				for ( int i = 0; i < this.Items.Count && index < 0; i++ )
				{
					object dataValue = this.Items[ i ].DataValue;
					if ( object.Equals( dataValue, value ) || ( dataValue is string && value is string && string.Compare( (string)dataValue, (string)value, true ) == 0 ) )
						index = i;
				}
				this.CheckedIndex = index;
			}
		}

		/// <summary>The space in pixels between two items.</summary>
		public int ItemSpacingVertical
		{
			get { return this.itemSpacingVertical; }
			set
			{
				this.itemSpacingVertical = value;
				this.InvalidateLayout();
			}
		}

		/// <summary>The border drawn around the items.</summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				this.borderStyle = value;
				this.InvalidateLayout();
			}
		}

		/// <summary>Raises <see cref="ValueChanged"/>.</summary>
		protected virtual void OnValueChanged( EventArgs e )
		{
			EventHandler handler = this.ValueChanged;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>The arrow keys move the check to the previous or next item.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			switch ( keyData )
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					return true;
			}
			return base.IsInputKey( keyData );
		}

		/// <summary>Up and Left check the previous item, Down and Right the next one (none past the ends).</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( e.Handled || 0 == this.Items.Count )
				return;

			int index = this.checkedIndex;
			if ( Keys.Up == e.KeyCode || Keys.Left == e.KeyCode )
				index = Math.Max( 0, index - 1 );
			else if ( Keys.Down == e.KeyCode || Keys.Right == e.KeyCode )
				index = Math.Min( this.Items.Count - 1, index + 1 );
			else
				return;

			this.CheckedIndex = index;
			e.Handled = true;
		}

		private void OnItemsChanged( object sender, EventArgs e )
		{
			if ( this.checkedIndex >= this.Items.Count )
			{
				this.checkedIndex = -1;
				this.OnValueChanged( EventArgs.Empty );
			}
			this.InvalidateLayout();
		}

		private void InvalidateLayout()
		{
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();
			this.Invalidate();
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		/// <summary>The root element of an option set: one item element per item, from the top down.</summary>
		internal class OptionSetUIElement : ControlUIElementBase
		{
			internal OptionSetUIElement( UltraOptionSet optionSet )
				: base( optionSet, optionSet )
			{
			}

			private UltraOptionSet OptionSet
			{
				get { return (UltraOptionSet)this.Control; }
			}

			public override UIElementBorderStyle BorderStyle
			{
				get { return this.OptionSet.BorderStyle; }
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && appearance.BackColor.IsEmpty )
					appearance.BackColor = this.Control.BackColor;
				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && appearance.ForeColor.IsEmpty )
					appearance.ForeColor = this.Control.ForeColor;
			}

			protected override void PositionChildElements()
			{
				this.ChildElements.Clear();

				UltraOptionSet optionSet = this.OptionSet;
				Rectangle rect = this.RectInsideBorders;
				int itemHeight = Math.Max( UIElementDrawParams.StandardRadioButtonGlyphInfo.GlyphSize.Height, optionSet.Font.Height ) + 2;
				int top = rect.Y;

				for ( int i = 0; i < optionSet.Items.Count; i++ )
				{
					OptionSetItemUIElement item = new OptionSetItemUIElement( this, i );
					item.Rect = new Rectangle( rect.X, top, rect.Width, itemHeight );
					this.ChildElements.Add( item );
					top += itemHeight + optionSet.ItemSpacingVertical;
				}
			}
		}

		/// <summary>An option button of the set: the radio glyph of its check state and the item's text.</summary>
		internal class OptionSetItemUIElement : UIElement
		{
			private int index;

			internal OptionSetItemUIElement( UIElement parent, int index )
				: base( parent )
			{
				this.index = index;
			}

			private UltraOptionSet OptionSet
			{
				get { return (UltraOptionSet)this.Control; }
			}

			/// <summary>The index of the item shown.</summary>
			internal int Index { get { return this.index; } }

			/// <summary>A left click checks the item.</summary>
			protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
			{
				if ( MouseButtons.Left != e.Button )
					return false;

				UltraOptionSet optionSet = this.OptionSet;
				if ( optionSet.CanFocus )
					optionSet.Focus();
				optionSet.CheckedIndex = this.index;
				return true;
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				UltraOptionSet optionSet = this.OptionSet;
				GlyphInfoBase glyph = UIElementDrawParams.StandardRadioButtonGlyphInfo;
				Size glyphSize = glyph.GlyphSize;
				Rectangle rect = this.Rect;
				Rectangle glyphRect = new Rectangle( rect.X + 1, rect.Y + ( rect.Height - glyphSize.Height ) / 2, glyphSize.Width, glyphSize.Height );

				UIElementButtonState state = this.Enabled ? UIElementButtonState.Normal : UIElementButtonState.Inactive;
				if ( this.index == optionSet.CheckedIndex )
					state |= UIElementButtonState.StateButtonDown;
				glyph.DrawGlyph( drawParams.Graphics, glyphRect, state );

				Rectangle textRect = Rectangle.FromLTRB( glyphRect.Right + 3, rect.Y, rect.Right, rect.Bottom );
				if ( textRect.Width > 0 )
					TextRenderer.DrawText( drawParams.Graphics, optionSet.Items[ this.index ].DisplayText, optionSet.Font, textRect, optionSet.ForeColor,
						TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis );
			}
		}
	}
}
