using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using Infragistics.Shared;


using Infragistics.Win;
using Infragistics.Win.Misc.CommonControls;

namespace Infragistics.Win.Misc
{
	#region TileContainerPanel Class
	/// <summary>
	/// One container of this type is created per tile state, Normal or Large. It hosts that state's
	/// tiles in a scrollable area.
	/// </summary>
	[Designer("Infragistics.Win.Misc.Design.TileContainerPanelDesigner, Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	public class TileContainerPanel : AutoScrollContainerPanel, IUltraControlElement
	{   
		#region Member Variables
		internal const string NormalPanelName = "TileContainerNormal";
		internal const string LargePanelName = "TileContainerLarge";

		private TileState						containerState;
		private TileContainerPanelUIElement		controlElement;

		private System.Drawing.Size				displaySizeAtStartOfTileDrag = System.Drawing.Size.Empty;		
		private bool							isAddingControlAtDesignTime;
		private bool							isInTileDragOperation;
		#endregion //Member Variables		
	
		#region Constructor
		internal TileContainerPanel(UltraTilePanel panel, TileState containerState) : base(panel)
		{
			this.containerState = containerState;
		}
		#endregion //Constructor	
		
		#region Base Class Overrides
		
		#region CreateControlsInstance
		protected override ControlCollection CreateControlsInstance()
		{
			return new TileContainerPanelControlCollection(this);
		} 
		#endregion //CreateControlsInstance

		#region DirtyOwnerElement
		internal override void DirtyOwnerElement()
		{
			this.Owner.DirtyControlElement();
		} 
		#endregion //DirtyOwnerElement

		#region ExceptionClassName
		internal override string ExceptionClassName
		{
			get { return typeof(TileContainerPanel).Name; }
		}
		#endregion //ExceptionClassName

		#region OnPaint
		protected override void OnPaint(PaintEventArgs e)
		{
			this.ControlUIElement.Draw( e.Graphics, e.ClipRectangle, !this.GetStyle(ControlStyles.OptimizedDoubleBuffer), this.OwnerTilePanel.AlphaBlendMode);

			base.OnPaint(e);
		}
		#endregion //OnPaint

		#region PanelName
		internal override string PanelName
		{
			get
			{
				switch (this.containerState)
				{
					case TileState.Normal:
						return NormalPanelName;
					case TileState.Large:
						return LargePanelName;
				}

                // States other than Normal and Large share the normal panel name.
                return NormalPanelName;
			}
		} 
		#endregion //PanelName	

		#region SetVisibleCore
		protected override void SetVisibleCore(bool value)
		{
			// Visibility changes are ignored while the designer initializes, so the panel's
			// visible state is left as it was.
			if (this.InitializingDesigner)
				return;

			base.SetVisibleCore(value);
		}
		#endregion //SetVisibleCore	
		#endregion //Base Class Overrides

		#region IUltraControlElement Members

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.ControlUIElement; }
		}

		#endregion

		#region Methods
        #region InternalAdjustFormScrollbars
        internal void InternalAdjustFormScrollbars(bool enable)
        {
            this.AdjustFormScrollbars( enable );
        }
        #endregion //InternalAdjustFormScrollbars	
    
		#region OnTileDragBegin
		internal virtual void OnTileDragBegin()
		{
			this.isInTileDragOperation = true;

			// We also need to keep track of the size of the display rect when we start
			// the drag. This is because the size of the display size could grow if a tile
            // has its minimum size increased (e.g. a larger image). The reason this is a problem 
            // is that internally we compute the max scroll values that were based on the display 
            // rect size at the start of the operation. To workaround this we will store the 
            // current display size at the start of the tile drag operation.
            //			
			this.displaySizeAtStartOfTileDrag = this.DisplayRectangle.Size;

		} 
		#endregion //OnTileDragBegin

		#region OnTileDragEnd
		internal void OnTileDragEnd()
		{
			this.isInTileDragOperation = false;
			this.displaySizeAtStartOfTileDrag = System.Drawing.Size.Empty;
		} 
		#endregion //OnTileDragEnd	
    
		#region VerifyBounds
		internal void VerifyBounds()
		{
			// update the container bounds
			System.Drawing.Rectangle bounds = this.OwnerTilePanel.GetContainerClientRectangle(this.ContainerState);
			this.InternalSetBounds( bounds );
		}
		#endregion //VerifyBounds	
		#endregion //Methods	
	
		#region Properties

		#region Public Properties

		#region Controls
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public new ControlCollection Controls
		{						
			get
			{
				return base.Controls;
			}
		}
		#endregion //Controls
		
		#endregion //Public Properties   
 
		#region Internal Properties

		#region ContainerState
		internal TileState ContainerState
		{
			get { return this.containerState; }
		}
		#endregion //ContainerState

		#region ControlUIElement
		internal TileContainerPanelUIElement ControlUIElement
		{
			get
			{
				if (this.controlElement == null)
					this.controlElement = new TileContainerPanelUIElement(this);
				return this.controlElement;
			}
		}
		#endregion //ControlUIElement

		#region IsAddingControlAtDesignTime
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool IsAddingControlAtDesignTime
		{
			get { return this.isAddingControlAtDesignTime; }
			set { this.isAddingControlAtDesignTime = value; }
		}
		#endregion //IsAddingControlAtDesignTime

		#region IsInTileDragOperation
		internal bool IsInTileDragOperation
		{
			get { return this.isInTileDragOperation; }
		}
		#endregion //IsInTileDragOperation
		#endregion //Internal Properties

		#region Protected Properties

		#region HorizontalScrollValue
		/// <summary>
		/// Gets/sets the horizontal scroll value.
		/// </summary>
		/// <remarks><p class="note"><b>Note:</b> If <i>RightToLeft</i> is set to <b>Yes</b>, horizontal scroll values are inverted. I.e. 
		/// Value=Maximum maps to the left of the control, and Value=0 maps to the right.</p></remarks>
		/// <exception cref="ArgumentOutOfRangeException">
		/// The value of a scroll property is being set to a value that is not between Minimum and Maximum.
		/// </exception >

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal virtual int HorizontalScrollValue
		{
			get 
			{ 
				int value = this.HorizontalScroll.Value;

				if (this.RightToLeft == RightToLeft.Yes)
				{
					// we also need to account for the fact that the value corresponds
					// to the small change so we need to subtract the large change
					// to account for scrolling "one view".
					//
					return this.HorizontalScroll.Maximum - this.HorizontalScroll.LargeChange + 1 - value;
				}
				return value;
			
			}
			set 
			{ 
				// The comparison is made in logical, possibly mirrored, units before the value is
				// converted back to raw.
				if (this.HorizontalScrollValue == value)
					return;

				if (this.RightToLeft == RightToLeft.Yes)
					value = this.HorizontalScroll.Maximum - this.HorizontalScroll.LargeChange + 1 - value;

				this.HorizontalScroll.Value = value;
			}
		}
		#endregion //HorizontalScrollValue	
	
		#region MaximumHorizontalScrollValueDuringTileDrag
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal virtual int MaximumHorizontalScrollValueDuringTileDrag
		{
			get 
			{
				// If the display size is 0 then the container panel hasn't been sized yet.
				//
				int originalWidth = this.displaySizeAtStartOfTileDrag.Width;

                // When no drag size has been captured, which happens outside a drag or before
                // sizing, the scrollbar Maximum is used instead.
                if (originalWidth == 0)
                    originalWidth = this.HorizontalScroll.Maximum;

				// Also need to account for the large change value. 
				//
				int maxValue = originalWidth - this.HorizontalScroll.LargeChange;				

				// The result is limited to the range 0 through the width. For example, width 300
				// with LargeChange 120 gives 180, and a LargeChange larger than the width gives 0.
				return Math.Max(0, Math.Min(maxValue, originalWidth));
			}
		}
		#endregion //MaximumHorizontalScrollValueDuringTileDrag

		#region MaximumVerticalScrollValueDuringTileDrag
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal virtual int MaximumVerticalScrollValueDuringTileDrag
		{
			get 
			{ 
				// If the display size is 0 then the container panel hasn't been sized yet.
				//
				int originalHeight = this.displaySizeAtStartOfTileDrag.Height;

				if (originalHeight == 0)
					originalHeight = this.VerticalScroll.Maximum;

				// Also need to account for the large change value. 
				//
				int maxValue = originalHeight - this.VerticalScroll.LargeChange;				

				return Math.Max(0, Math.Min(maxValue, originalHeight));
			}
		}
		#endregion //MaximumVerticalScrollValueDuringTileDrag

		#region OwnerTilePanel

		/// <summary>
		/// Returns the <see cref="UltraTilePanel"/> associated with this control.
		/// </summary>
		internal UltraTilePanel OwnerTilePanel
		{
			get { return (UltraTilePanel)this.Owner.Control; }
		}
		#endregion //OwnerTilePanel		
	
		#region VerticalScrollValue
		/// <summary>
		/// Gets/sets the vertical scroll value.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">
		/// The value of a scroll property is being set to a value that is not between Minimum and Maximum.
		/// </exception >
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal virtual int VerticalScrollValue
		{
			get 
			{ 
				return this.VerticalScroll.Value;
			}
			set 
			{ 
				this.VerticalScroll.Value = value;
			}
		}
		#endregion //VerticalScrollValue
		#endregion //Protected Properties

		#endregion //Properties	

		#region TileContainerPanelControlCollection
		private class TileContainerPanelControlCollection : ControlCollection
		{
			private TileContainerPanel tileContainerPanel;

			public TileContainerPanelControlCollection(TileContainerPanel tileContainerPanel) : base(tileContainerPanel)
			{
				this.tileContainerPanel = tileContainerPanel;
			}

			public override void Add(Control value)
			{
                if ( tileContainerPanel.IsAddingControlAtDesignTime && 
                    ! ( value is UltraTile ) )
				{					
					// While a non-tile control is dropped at design time, the designer's
					// non-public AddTile(Control) is found by reflection so it can wrap the
					// control. If AddTile returns null, the add is cancelled. Any failure in this
					// lookup or call is swallowed, and the control is then added as it is.
					if (this.tileContainerPanel.Site.GetService(typeof(IDesignerHost)) is IDesignerHost host) {
						// if we are in the designer, let the designer
						// do some processing to get the child control
						// placed correctly
						IDesigner designer = host.GetDesigner( tileContainerPanel.OwnerTilePanel );

						if (designer != null) {
							try
							{
								Type type = designer.GetType();

								if (type != null)
								{
									System.Reflection.MethodInfo member = type.GetMethod("AddTile", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new Type[] { typeof(Control) }, new System.Reflection.ParameterModifier[0]);

									if (member != null)
									{
										value = (Control)member.Invoke(designer, new object[] { value });

										if (value == null)
											return;
									}
								}
							}
							catch(Exception)
							{
							}
						}
					}
				}

				base.Add (value);

				// In design mode a newly added tile is scrolled into view.
				if (this.tileContainerPanel.DesignMode && value is UltraTile)
				{
					this.tileContainerPanel.ScrollControlIntoView(value);
				}
			}

			public override int GetChildIndex(Control child, bool throwException)
			{
				if (this.tileContainerPanel.IsAddingControlAtDesignTime && !(child is UltraTile))
				{
					// During a design-time add, the index of a non-tile control is read from and
					// written to its own parent's collection, not this one's.
					return child.Parent.Controls.GetChildIndex(child, throwException);
				}

				return base.GetChildIndex(child, throwException);
			}

			public override void SetChildIndex(Control child, int newIndex)
			{
				if (this.tileContainerPanel.IsAddingControlAtDesignTime && !(child is UltraTile))
				{
				
					child.Parent.Controls.SetChildIndex(child, newIndex);
					return;
				}

				base.SetChildIndex(child, newIndex);
			}
		}

		#endregion //TileContainerPanelControlCollection
	}
	#endregion //TileContainerPanel Class

	#region TileContainerPanelUnsafe
	/// <summary>
	/// This variant routes scrolling, window messages and scroll info through
	/// AutoScrollContainerPanelUnsafeHelper. It also freezes scrollbar updates while a tile is
	/// dragged.
	/// </summary>
	internal class TileContainerPanelUnsafe : TileContainerPanel, IAutoScrollContainerPanelUnsafe
	{
		private const int WM_SETREDRAW = 0x000B;

		private const int SWP_NOSIZE = 0x0001;
		private const int SWP_NOMOVE = 0x0002;
		private const int SWP_NOZORDER = 0x0004;
		private const int SWP_NOREDRAW = 0x0008;
		private const int SWP_NOACTIVATE = 0x0010;
		private const int SWP_FRAMECHANGED = 0x0020;
		private const int SWP_NOOWNERZORDER = 0x0200;
		private const int SWP_NOSENDCHANGING = 0x0400;

		AutoScrollContainerPanelUnsafeHelper unsafeHelper = null;

		internal TileContainerPanelUnsafe(UltraTilePanel panel, TileState containerState) : base(panel, containerState)
		{
		}

		protected override void AdjustFormScrollbars(bool enable)
		{
			this.UnsafeHelper.AdjustFormScrollbars(enable);
		}

		internal override bool ShouldUpdateScrollInfo
		{
			get
			{
				// If we are in the middle of a tile drag operation then the scrollbars have been adjusted
				// to reflect their size at the start of the operation so they should not be updated.
				//
				if ( this.IsInTileDragOperation )
					return false;

				return base.ShouldUpdateScrollInfo;
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams requestedParams = base.CreateParams;

				this.UnsafeHelper.UpdateCreateParams(requestedParams);

				return requestedParams;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal override int HorizontalScrollValue
		{
			get
			{
				Infragistics.Win.UltraWinScrollBar.ScrollBarInfo horizInfo = this.GetHorizontalScrollbarInfo();

				// If no horizontal scrollbar info is available, the value reads as 0 and writes
				// are dropped.
				return null != horizInfo ? horizInfo.Value : 0;
			}
			set
			{
				Infragistics.Win.UltraWinScrollBar.ScrollBarInfo horizInfo = this.GetHorizontalScrollbarInfo();

				if (null != horizInfo)
					horizInfo.Value = value;
			}
		}

		internal override void InitializeScrollInfo( bool vertical, Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollBarInfo )
		{
			this.UnsafeHelper.InitializeScrollInfo( vertical, scrollBarInfo );
		}

        #region ShouldInterceptAdjustFormScrollbars
        internal override bool ShouldInterceptAdjustFormScrollbars
        {
            get
            {
				// In the middle of a tile drag operation, we don't to worry about any scrollbar
				// management. In a tile drag operation, we are adjusting the scrollbar values
				// locally for efficiency.
				//
				if ( this.IsInTileDragOperation )
					return false;

                return base.ShouldInterceptAdjustFormScrollbars;
            }
        }
        #endregion // ShouldInterceptAdjustFormScrollbars

        #region IsFullTrust
        internal override bool IsFullTrust
        {
            get { return true; }
        }
        #endregion // IsFullTrust

		#region IsHorizontalScrollbarVisible
		/// <summary>
		/// Indicates if the horizontal scrollbar is visible.
		/// </summary>
		internal override bool IsHorizontalScrollbarVisible
		{
			get
			{
				if (!this.IsInTileDragOperation)
					return base.IsHorizontalScrollbarVisible;

                // During a drag, scrollbar visibility comes from the owning panel for this
                // container's state, not from the live scrollbar.
                OwnerTilePanel.AreScrollBarsVisible(this.ContainerState, out bool horz_bar, out bool vert_bar);
				return horz_bar;
			}
		}
		#endregion //IsHorizontalScrollbarVisible

		#region IsVerticalScrollbarVisible
		/// <summary>
		/// Indicates if the vertical scrollbar is visible.
		/// </summary>
		internal override bool IsVerticalScrollbarVisible
		{
			get
			{
				if (!this.IsInTileDragOperation)
					return base.IsVerticalScrollbarVisible;

                OwnerTilePanel.AreScrollBarsVisible(this.ContainerState, out bool horz_bar, out bool vert_bar);
				return vert_bar;
			}
		}
		#endregion //IsVerticalScrollbarVisible
		
		#region MaximumHorizontalScrollValueDuringTileDrag
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override int MaximumHorizontalScrollValueDuringTileDrag
		{
			get
			{
				Infragistics.Win.UltraWinScrollBar.ScrollBarInfo horizInfo = this.GetHorizontalScrollbarInfo();
                // MaximumDragValue minus one is used when the scrollbar info is available.
                // Otherwise the limit captured at the start of the drag is used.
                return horizInfo != null ? horizInfo.MaximumDragValue - 1 : base.MaximumHorizontalScrollValueDuringTileDrag;
			}
		}
		#endregion //MaximumHorizontalScrollValueDuringTileDrag

		#region MaximumVerticalScrollValueDuringTileDrag
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override int MaximumVerticalScrollValueDuringTileDrag
		{
			get
			{
				Infragistics.Win.UltraWinScrollBar.ScrollBarInfo vertInfo = this.GetVerticalScrollbarInfo();
                return vertInfo != null ? vertInfo.MaximumDragValue - 1 : base.MaximumVerticalScrollValueDuringTileDrag;
			}
		}
		#endregion //MaximumVerticalScrollValueDuringTileDrag

		#region OnTileDragBegin
		internal override void OnTileDragBegin()
		{
			base.OnTileDragBegin ();

            try
            {
                // Redrawing is switched off while AutoScroll is disabled and the position is
                // restored. The finally block always switches it back on and repaints both the
                // frame and the client area, even if an exception is thrown.
                CommonControls.NativeWindowMethods.SendMessage( this.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero );

                Point pt = this.AutoScrollPosition;
                this.InternalSetAutoScroll( false );

                // Reposition the container at the new location.
                this.AutoScrollPosition = new Point( -pt.X, -pt.Y );
            }
            finally
            {
                // Repaint the non-client area of the control.
                CommonControls.NativeWindowMethods.SetWindowPos( this.Handle.ToInt32(), 0, 0, 0, 0, 0,
                    SWP_NOSIZE | 
                    SWP_NOMOVE | 
                    SWP_NOZORDER | 
                    SWP_NOREDRAW | 
                    SWP_NOACTIVATE |
                    SWP_FRAMECHANGED |
                    SWP_NOOWNERZORDER |
                    SWP_NOSENDCHANGING );

                CommonControls.NativeWindowMethods.SendMessage( this.Handle, WM_SETREDRAW, new IntPtr( 1 ), IntPtr.Zero );

                // Repaint the client area of the control.
                this.UnsafeHelper.RedrawWindow();
            }
		}
		#endregion //OnTileDragBegin
	
		#region ScrollToControl
		protected override Point ScrollToControl(Control activeControl)
		{
			return this.UnsafeHelper.ScrollToControl(activeControl);
		}
		#endregion //ScrollToControl

		#region UpdateScrollInfo
		internal override void UpdateScrollInfo(System.Windows.Forms.ScrollEventArgs e, bool vertical, Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollBarInfo)
		{
            this.UnsafeHelper.UpdateScrollInfo(e, vertical, scrollBarInfo);

			// The previous flag is restored in the finally block, so nested calls keep the outer
			// setting.
			bool oldOSVal = OwnerTilePanel.PreventDirtyOfDesignerGlyphs;
			try
			{
				OwnerTilePanel.PreventDirtyOfDesignerGlyphs = true;
				// the container is double-buffered so the container panel scrolling
				// will simply update the double buffer's origin which will result in
				// it being repainted. However, we still need to layout the tiles
				// since the arrow buttons should be updated.
				//
				this.OwnerTilePanel.LayoutTiles();
			}
			finally
			{
				OwnerTilePanel.PreventDirtyOfDesignerGlyphs = oldOSVal;
			}
		}
		#endregion //UpdateScrollInfo

		#region VerticalScrollValue
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal override int VerticalScrollValue
		{
			get
			{
				Infragistics.Win.UltraWinScrollBar.ScrollBarInfo vertInfo = this.GetVerticalScrollbarInfo();
				return null != vertInfo ? vertInfo.Value : 0;
			}
			set
			{
				Infragistics.Win.UltraWinScrollBar.ScrollBarInfo vertInfo = this.GetVerticalScrollbarInfo();

				if (null != vertInfo)
					vertInfo.Value = value;
			}
		}
		#endregion //VerticalScrollValue

		#region WndProc
		/// <summary>
		/// Processes Windows messages.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
            // Every message goes through the helper, which passes messages to base.WndProc through
            // InternalWndProc.
            this.UnsafeHelper.WndProc(ref m);
		}
		#endregion //WndProc

		#region IAutoScrollContainerPanelUnsafe Implementation

		void IAutoScrollContainerPanelUnsafe.InternalAdjustFormScrollbars( bool enable )
		{
			base.AdjustFormScrollbars( enable );
		}

		Point IAutoScrollContainerPanelUnsafe.InternalScrollToControl( Control activeControl )
		{
			return base.ScrollToControl( activeControl );
		}

		void IAutoScrollContainerPanelUnsafe.InternalWndProc( ref Message m )
		{
			base.WndProc( ref m );
		}

		#endregion

		#region UnsafeHelper
		private AutoScrollContainerPanelUnsafeHelper UnsafeHelper
		{
			get
			{
				// The helper is created on first use. This can happen during base construction,
				// through CreateParams.
				if (null == this.unsafeHelper)
					this.unsafeHelper = new AutoScrollContainerPanelUnsafeHelper(this, this);

				return this.unsafeHelper;
			}
		}
		#endregion //UnsafeHelper
	}
	#endregion //TileContainerPanelUnsafe
}
