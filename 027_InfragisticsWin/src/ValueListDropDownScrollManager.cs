using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win
{
	/// <summary>
	/// Scrolls a <see cref="ValueListDropDown"/>'s rows: the first row shown, a vertical scroll bar when more rows than
	/// fit, and the scrolling while the mouse is dragged above or below the list.
	/// </summary>
	internal class ValueListDropDownScrollManager : IDisposable
	{
		private ValueListDropDown dropDown;
		private int scrollPosition;
		private bool isDirty = true;
		private ScrollBarInfo vScrollBarInfo;
		private ScrollBarLook scrollBarLook;
		private ScrollBarViewStyle viewStyle = ScrollBarViewStyle.Default;
		private Timer dragScrollTimer;
		private int dragScrollDirection;
		private bool synchronizing;

		internal ValueListDropDownScrollManager( ValueListDropDown dropDown )
		{
			this.dropDown = dropDown;
		}

		/// <summary>The index of the first row shown.</summary>
		internal int ScrollPosition
		{
			get { return this.scrollPosition; }
		}

		internal bool IsDirty
		{
			get { return this.isDirty; }
			set { this.isDirty = value; }
		}

		internal ScrollBarLook ScrollBarLook
		{
			get { return this.scrollBarLook; }
			set { this.scrollBarLook = value; }
		}

		internal ScrollBarViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set { this.viewStyle = value; }
		}

		internal bool HasVScrollBarInfo
		{
			get { return null != this.vScrollBarInfo; }
		}

		internal ScrollBarInfo VScrollBarInfo
		{
			get
			{
				if ( null == this.vScrollBarInfo )
				{
					this.vScrollBarInfo = new ScrollBarInfo( this.dropDown, Orientation.Vertical, null );
					this.vScrollBarInfo.ScrollBarLook = this.scrollBarLook;
					this.vScrollBarInfo.ValueChanged += new EventHandler( this.OnScrollBarValueChanged );
				}
				return this.vScrollBarInfo;
			}
		}

		/// <summary>The rows shown at once.</summary>
		internal int VisibleRowCount
		{
			get { return Math.Max( 1, Math.Min( this.dropDown.MaxDropDownItems, this.dropDown.Items.Count ) ); }
		}

		/// <summary>The size of the widest row by the rows' heights together.</summary>
		internal System.Drawing.Size ScrollExtent
		{
			get
			{
				ValueListDropDownItemsCollection items = this.dropDown.Items;
				ValueListItemMetrics metrics = this.dropDown.ValueList.ItemMetrics;
				int width = 0, height = 0;
				for ( int i = 0; i < items.Count; i++ )
				{
					System.Drawing.Size size = metrics.GetItemSize( items[ i ], i, true, null );
					width = Math.Max( width, size.Width );
					height += size.Height;
				}
				return new System.Drawing.Size( width, height );
			}
		}

		/// <summary>Whether the rows need a scroll bar in a drop-down of the height.</summary>
		internal bool NeedsVerticalScrollbar( int height )
		{
			return this.dropDown.Items.Count > this.dropDown.MaxDropDownItems;
		}

		/// <summary>Makes the row the first shown (as far as the rows below fill the list).</summary>
		internal void SetScrollPosition( int position )
		{
			int max = Math.Max( 0, this.dropDown.Items.Count - this.VisibleRowCount );
			position = Math.Max( 0, Math.Min( position, max ) );
			if ( position == this.scrollPosition )
				return;

			this.scrollPosition = position;
			this.SynchronizeScrollBar();
			if ( null != this.dropDown.UIElement )
				this.dropDown.UIElement.DirtyChildElements();
		}

		/// <summary>Sets the scroll bar's range and page from the rows.</summary>
		internal void RecalculateMetrics()
		{
			if ( !this.isDirty )
				return;
			this.isDirty = false;
			this.SetScrollPosition( this.scrollPosition );
			this.SynchronizeScrollBar();
		}

		private void SynchronizeScrollBar()
		{
			if ( !this.NeedsVerticalScrollbar( 0 ) )
				return;

			ScrollBarInfo info = this.VScrollBarInfo;
			this.synchronizing = true;
			try
			{
				info.Minimum = 0;
				info.LargeChange = this.VisibleRowCount;
				info.Maximum = this.dropDown.Items.Count - 1;
				info.Value = this.scrollPosition;
			}
			finally
			{
				this.synchronizing = false;
			}
		}

		private void OnScrollBarValueChanged( object sender, EventArgs e )
		{
			if ( !this.synchronizing )
				this.SetScrollPosition( this.vScrollBarInfo.Value );
		}

		/// <summary>Scrolls by delta rows.</summary>
		internal void DoDragScroll( int delta )
		{
			this.SetScrollPosition( this.scrollPosition + delta );
		}

		/// <summary>The mouse is dragged amount pixels above (direction -1) or below (1) the list: rows scroll by a timer until it comes back (direction 0).</summary>
		internal void OnDragScrollPositionChanged( int dragAmount, int dragDirection )
		{
			this.dragScrollDirection = dragDirection;
			if ( 0 == dragDirection )
			{
				this.KillDragScrollTimer( false );
				return;
			}

			if ( null == this.dragScrollTimer )
			{
				this.dragScrollTimer = Utilities.CreateTimer();
				this.dragScrollTimer.Tick += new EventHandler( this.OnDragScrollTimerTick );
			}
			this.dragScrollTimer.Interval = Math.Max( 20, 200 - 10 * dragAmount );
			this.dragScrollTimer.Enabled = true;
		}

		private void OnDragScrollTimerTick( object sender, EventArgs e )
		{
			int index = this.dropDown.HighlightItemIndex + this.dragScrollDirection;
			if ( index >= 0 && index < this.dropDown.Items.Count )
				this.dropDown.SelectItemByKeyboard( index, this.dragScrollDirection < 0 ? ValueListDropDownAction.SelectPreviousItem : ValueListDropDownAction.SelectNextItem, true );
		}

		/// <summary>Stops the drag scrolling.</summary>
		internal void KillDragScrollTimer( bool dispose )
		{
			if ( null == this.dragScrollTimer )
				return;
			this.dragScrollTimer.Enabled = false;
			if ( dispose )
			{
				this.dragScrollTimer.Tick -= new EventHandler( this.OnDragScrollTimerTick );
				this.dragScrollTimer.Dispose();
				this.dragScrollTimer = null;
			}
		}

		public void Dispose()
		{
			this.KillDragScrollTimer( true );
			if ( null != this.vScrollBarInfo )
			{
				this.vScrollBarInfo.ValueChanged -= new EventHandler( this.OnScrollBarValueChanged );
				this.vScrollBarInfo.Dispose();
				this.vScrollBarInfo = null;
			}
		}
	}
}
