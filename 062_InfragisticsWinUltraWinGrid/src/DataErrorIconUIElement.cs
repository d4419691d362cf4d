using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region DataErrorIconUIElement Class

	/// <summary>
	/// Element that displays the data error icon of a cell or a row and shows the error as a tooltip.
	/// </summary>
	public class DataErrorIconUIElement : Infragistics.Win.UIElement
	{
		#region Member Variables

		/// <summary>
		/// Supplied by the owner through InitImageAppData and merged ahead of any other appearance
		/// resolution.
		/// </summary>
		private AppearanceData imageAppData;
		/// <summary>
		/// Limits the tooltip to one showing per mouse entry; it is reset in OnMouseEnter.
		/// </summary>
		private bool hasShownTooltipSinceLastMouseEnter = false;
		/// <summary>
		/// Tracks whether this element showed the shared grid tooltip, so OnMouseLeave hides only a
		/// tooltip it showed itself.
		/// </summary>
		private bool showingTooltip = false;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public DataErrorIconUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		#region InitAppearance

		/// <summary>
		/// Overridden. Merges the image appearance into the resolved appearance.
		/// </summary>
		/// <param name="appData">Appearance data to be updated</param>
		/// <param name="flags">Flags indicating which properties still need to be resolved</param>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// The image appearance is merged first, so its values win over whatever the base call
			// resolves afterwards.
			AppearanceData.Merge( ref appData, ref this.imageAppData, ref flags );
			base.InitAppearance( ref appData, ref flags );
		}

		#endregion // InitAppearance

		#region InitImageAppData

		internal void InitImageAppData( ref AppearanceData imageAppData )
		{
			this.imageAppData = imageAppData;
		}

		#endregion // InitImageAppData

		#region Row

		/// <summary>
		/// The row associated with this element.
		/// </summary>
		public UltraGridRow Row
		{
			get { return (UltraGridRow)this.GetContext( typeof( UltraGridRow ) ); }
		}

		#endregion // Row

		#region Column

		/// <summary>
		/// The column associated with this element. Null when the element is in a row selector.
		/// </summary>
		public UltraGridColumn Column
		{
			get { return (UltraGridColumn)this.GetContext( typeof( UltraGridColumn ) ); }
		}

		#endregion // Column

		#region IsOverCell

		private bool IsOverCell
		{
			// A column context exists only when the element sits in a cell; in a row selector it
			// is null.
			get { return this.Column != null; }
		}

		#endregion // IsOverCell

		#region IsOverRowSelector

		private bool IsOverRowSelector
		{
			get { return ! this.IsOverCell; }
		}

		#endregion // IsOverRowSelector

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected override void OnMouseEnter()
		{
			this.hasShownTooltipSinceLastMouseEnter = false;
			base.OnMouseEnter();
		}

		#endregion // OnMouseEnter

		#region OnMouseHover

		/// <summary>
		/// Called when the mouse hovers over the element. Shows the data error tooltip.
		/// </summary>
		protected override void OnMouseHover()
		{
			UltraGridRow row = this.Row;

			// Repeated hovers within one entry do nothing once the tooltip has been shown.
			if ( ! this.hasShownTooltipSinceLastMouseEnter && row != null )
			{
				UltraGridColumn column = this.Column;
				// The column is null over a row selector, so this asks for the row-level error.
				string tooltipText = row.GetDataError( column );
				bool cancel = false;

				UltraGridBase grid = row.Layout.Grid;

				// The cancelable event is raised only for UltraGrid; other grid types show the
				// stored error text unchanged.
				if ( grid is UltraGrid )
				{
					BeforeDisplayDataErrorTooltipEventArgs e = new BeforeDisplayDataErrorTooltipEventArgs( row, column, row.GetDataErrorInfo(), tooltipText );
					( (UltraGrid)grid ).FireEvent( GridEventIds.BeforeDisplayDataErrorTooltip, e );

					// The handler may replace the text; null or empty text suppresses the tooltip
					// just as Cancel does.
					tooltipText = e.TooltipText;
					cancel = e.Cancel;
				}

				if ( ! cancel && tooltipText != null && tooltipText.Length > 0 )
				{
					Infragistics.Win.ToolTip toolTip = grid != null ? grid.TooltipTool : null;

					if ( toolTip != null )
					{
						toolTip.ToolTipText = tooltipText;
						toolTip.Show();

						// Both flags are set only after the tooltip is actually shown, so a
						// missing tooltip tool lets a later hover try again.
						this.showingTooltip = true;
						this.hasShownTooltipSinceLastMouseEnter = true;
					}
				}
			}
		}

		#endregion // OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the element. Hides the tooltip if it is showing.
		/// </summary>
		protected override void OnMouseLeave()
		{
			if ( this.showingTooltip )
			{
				// Reached only after a successful show, which required a row, so Row is expected
				// to be non-null here.
				UltraGridBase grid = this.Row.Layout.Grid;
				Infragistics.Win.ToolTip toolTip = grid != null ? grid.TooltipTool : null;

				if ( toolTip != null )
					toolTip.Hide();

				this.showingTooltip = false;
			}

			base.OnMouseLeave();
		}

		#endregion // OnMouseLeave

		#region WantsMouseHoverNotification

		/// <summary>
		/// Returns true so that the element is notified of mouse hovers.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get { return true; }
		}

		#endregion // WantsMouseHoverNotification

		#region DrawBackColor

		/// <summary>
		/// Draws the back color only when the cell displays its full editor.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Over a row selector nothing is painted behind the icon; in a cell only the full
			// editor display style paints it.
			if ( this.IsOverCell )
			{
				CellDisplayStyle displayStyle = this.Column.GetCellDisplayStyleResolved( this.Row );

				if ( CellDisplayStyle.FullEditorDisplay == displayStyle )
					base.DrawBackColor( ref drawParams );
			}
		}

		#endregion // DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Draws the image background only when the cell displays its full editor.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			if ( this.IsOverCell )
			{
				CellDisplayStyle displayStyle = this.Column.GetCellDisplayStyleResolved( this.Row );

				if ( CellDisplayStyle.FullEditorDisplay == displayStyle )
					base.DrawImageBackground( ref drawParams );
			}
		}

		#endregion // DrawImageBackground

		#region PositionChildElements

		/// <summary>
		/// Positions the image element that shows the data error icon.
		/// </summary>
		protected override void PositionChildElements()
		{
			ImageUIElement imageElement = (ImageUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( ImageUIElement ), true );

			UltraGridBase grid = this.Row.Layout.Grid;
			// The image may be a key into the grid's image list, so the list is passed when a grid
			// exists.
			Image image = this.imageAppData.GetImage( grid != null ? grid.ImageList : null );

			if ( imageElement == null )
				imageElement = new ImageUIElement( this, image );
			else if ( imageElement.Image != image )
				imageElement.Image = image;

			Rectangle rect = this.RectInsideBorders;
			int padding = this.Row.Layout.DATA_ERROR_ICON_DEFAULT_PADDING;
			// Shrinks the icon area by the layout padding on every side; for example a 20x20 area
			// with padding 2 gives 16x16.
			rect.Inflate( -padding, -padding );

			imageElement.Rect = rect;
			imageElement.MaintainAspectRatio = true;
			// Scales only when the image is larger than the area, so small icons keep their native
			// size instead of being stretched.
			imageElement.Scaled = image != null && ( image.Width > rect.Width || image.Height > rect.Height );

			// Clearing and re-adding the reused element keeps exactly one image child.
			this.ChildElements.Clear();
			this.ChildElements.Add( imageElement );
		}

		#endregion // PositionChildElements
	}

	#endregion // DataErrorIconUIElement Class
}
