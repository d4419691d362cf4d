namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Win.UltraWinSchedule.MonthViewMulti;

	/// <summary>
	/// The popup a multi-month view shows under a month's header: the month and the three before
	/// and after it, within the view's MinDate and MaxDate; clicking one scrolls the view so that it
	/// takes the clicked month's place, as far as those limits let it.
	/// </summary>
	public class UltraMonthPopupControl : UltraControlBase
	{
		internal const int ItemsBeforeAndAfter = 3;

		private UltraMonthViewMultiBase monthViewMulti;
		private VisibleMonth visibleMonth;
		private PopupUIElement controlElement;
		private ToolStripDropDown dropDown;

		/// <summary>Creates the popup for the given month of the view.</summary>
		public UltraMonthPopupControl( UltraMonthViewMultiBase monthViewMulti, VisibleMonth visibleMonth )
		{
			this.monthViewMulti = monthViewMulti;
			this.visibleMonth = visibleMonth;
			this.Font = monthViewMulti.Font;
			this.BackColor = SystemColors.Window;

			Size text = TextRenderer.MeasureText( "September 0000", this.Font );
			this.Size = new Size( text.Width + 16, ( text.Height + 4 ) * ( 2 * ItemsBeforeAndAfter + 1 ) + 2 );
		}

		/// <summary>The view the popup scrolls.</summary>
		public UltraMonthViewMultiBase MonthViewMulti
		{
			get { return this.monthViewMulti; }
		}

		/// <summary>The popup's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new PopupUIElement( this );

				return this.controlElement;
			}
		}

		/// <summary>The first day of the month the item at the given index stands for.</summary>
		internal DateTime GetItemMonth( int index )
		{
			return this.visibleMonth.Month.FirstDay.AddMonths( index - ItemsBeforeAndAfter );
		}

		/// <summary>Shows the popup at the given point of the control.</summary>
		public void Show( Control control, Point location )
		{
			this.dropDown = new ToolStripDropDown( );
			this.dropDown.Padding = Padding.Empty;
			ToolStripControlHost host = new ToolStripControlHost( this );
			host.Margin = Padding.Empty;
			host.Padding = Padding.Empty;
			host.AutoSize = false;
			host.Size = this.Size;
			this.dropDown.Items.Add( host );
			this.dropDown.Closed += delegate { Infragistics.Win.Utilities.ReleaseKeyboardCapture( this.dropDown ); this.dropDown.Dispose( ); this.Dispose( ); };
			this.dropDown.Show( control, location );
		}

		/// <summary>Closes the popup.</summary>
		public void Close( )
		{
			if ( null != this.dropDown )
				this.dropDown.Close( );
		}

		/// <summary>Picks the month under the mouse: the view scrolls to show it in the month's place.</summary>
		public void SelectItem( int index )
		{
			this.monthViewMulti.FirstMonth = this.monthViewMulti.ClampFirstMonth( this.GetItemMonth( index ).AddMonths( -this.visibleMonth.Index ) );
			this.Close( );
		}

		/// <summary>Releasing the mouse over an item picks it.</summary>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );

			MonthPopupItemUIElement item = this.ControlUIElement.ElementFromPoint( e.Location ) as MonthPopupItemUIElement;
			if ( null != item )
				this.SelectItem( item.Index );
		}

		/// <summary>Hot-tracks the item under the mouse.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );
			this.Invalidate( );
		}

		private class PopupUIElement : ControlUIElementBase
		{
			internal PopupUIElement( UltraMonthPopupControl popup ) : base( popup, popup )
			{
			}

			public override UIElementBorderStyle BorderStyle
			{
				get { return UIElementBorderStyle.Solid; }
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = SystemColors.Window;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

			protected override void PositionChildElements( )
			{
				UltraMonthPopupControl popup = (UltraMonthPopupControl)this.Control;
				Rectangle rect = this.RectInsideBorders;
				int count = 2 * ItemsBeforeAndAfter + 1;
				int height = rect.Height / count;

				this.ChildElements.Clear( );

				for ( int i = 0; i < count; i++ )
				{
					DateTime month = popup.GetItemMonth( i );
					// Months wholly outside the view's MinDate and MaxDate are not listed.
					if ( month.AddMonths( 1 ) <= popup.MonthViewMulti.MinDate || month > popup.MonthViewMulti.MaxDate )
						continue;

					MonthPopupItemUIElement item = new MonthPopupItemUIElement( this, popup, i );
					item.Text = popup.MonthViewMulti.GetMonthCaption( popup.MonthViewMulti.CalendarInfo.MonthsOfYear[ month.Month ], month.Year );
					item.TextHAlign = HAlign.Center;
					item.TextVAlign = VAlign.Middle;
					item.Rect = new Rectangle( rect.X, rect.Y + i * height, rect.Width, height );
					this.ChildElements.Add( item );
				}
			}
		}
	}
}
