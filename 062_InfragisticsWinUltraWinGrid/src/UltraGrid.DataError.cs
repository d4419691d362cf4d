using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How a cell draws its value: through its editor in full, or as its text only.</summary>
	public enum CellDisplayStyle
	{
		/// <summary>The default: the full editor display.</summary>
		Default = 0,

		/// <summary>The value's text with its formatting.</summary>
		FormattedText = 1,

		/// <summary>The value's plain text.</summary>
		PlainText = 2,

		/// <summary>The cell draws its editor in full (back color and image background included).</summary>
		FullEditorDisplay = 3,
	}

	/// <summary>Handles <see cref="UltraGrid.BeforeDisplayDataErrorTooltip"/>.</summary>
	public delegate void BeforeDisplayDataErrorTooltipEventHandler( object sender, BeforeDisplayDataErrorTooltipEventArgs e );

	/// <summary>The tool tip a data error icon is about to show; a handler can change its text or cancel it.</summary>
	public class BeforeDisplayDataErrorTooltipEventArgs : CancelEventArgs
	{
		private UltraGridRow row;
		private UltraGridColumn column;
		private IDataErrorInfo dataErrorInfo;
		private string tooltipText;

		/// <summary>Creates the arguments.</summary>
		public BeforeDisplayDataErrorTooltipEventArgs( UltraGridRow row, UltraGridColumn column, IDataErrorInfo dataErrorInfo, string tooltipText )
		{
			this.row = row;
			this.column = column;
			this.dataErrorInfo = dataErrorInfo;
			this.tooltipText = tooltipText;
		}

		/// <summary>The row.</summary>
		public UltraGridRow Row { get { return this.row; } }

		/// <summary>The cell's column; null for the row's own error (the icon in the row selector).</summary>
		public UltraGridColumn Column { get { return this.column; } }

		/// <summary>The row's list item as it reports its errors.</summary>
		public IDataErrorInfo DataErrorInfo { get { return this.dataErrorInfo; } }

		/// <summary>The text the tool tip shows; null or empty shows none.</summary>
		public string TooltipText
		{
			get { return this.tooltipText; }
			set { this.tooltipText = value; }
		}
	}

	public partial class UltraGrid
	{
		/// <summary>Raised before a data error icon shows its error as a tool tip.</summary>
		public event BeforeDisplayDataErrorTooltipEventHandler BeforeDisplayDataErrorTooltip;

		/// <summary>Raises the event of the id with the arguments.</summary>
		internal void FireEvent( GridEventIds id, EventArgs e )
		{
			switch ( id )
			{
				case GridEventIds.BeforeDisplayDataErrorTooltip:
					this.OnBeforeDisplayDataErrorTooltip( (BeforeDisplayDataErrorTooltipEventArgs)e );
					break;
			}
		}

		/// <summary>Raises <see cref="BeforeDisplayDataErrorTooltip"/>.</summary>
		protected virtual void OnBeforeDisplayDataErrorTooltip( BeforeDisplayDataErrorTooltipEventArgs e )
		{
			BeforeDisplayDataErrorTooltipEventHandler handler = this.BeforeDisplayDataErrorTooltip;
			if ( null != handler )
				handler( this, e );
		}
	}

	public abstract partial class UltraGridBase
	{
		private Infragistics.Win.ToolTip tooltipTool;

		/// <summary>The tool tip the grid's elements show their texts in (a data error's, among them).</summary>
		internal Infragistics.Win.ToolTip TooltipTool
		{
			get
			{
				if ( null == this.tooltipTool )
					this.tooltipTool = new Infragistics.Win.ToolTip( this, this.ComponentRole );
				return this.tooltipTool;
			}
		}
	}

	public partial class UltraGridLayout
	{
		/// <summary>The space around a data error icon in its cell or row selector.</summary>
		internal int DATA_ERROR_ICON_DEFAULT_PADDING
		{
			get { return 1; }
		}

		/// <summary>The icon of a data error (the system's error icon).</summary>
		internal static Image DataErrorImage
		{
			get
			{
				if ( null == dataErrorImage )
					dataErrorImage = SystemIcons.Error.ToBitmap();
				return dataErrorImage;
			}
		}

		private static Image dataErrorImage;

		/// <summary>Whether the override shows the rows' errors (forRow) or the cells' errors.</summary>
		internal bool ShowsDataErrors( bool forRow )
		{
			switch ( this.Override.SupportDataErrorInfo )
			{
				case SupportDataErrorInfo.RowsOnly:
					return forRow;
				case SupportDataErrorInfo.CellsOnly:
					return !forRow;
				case SupportDataErrorInfo.RowsAndCells:
					return true;
			}
			return false;
		}
	}

	public partial class UltraGridColumn
	{
		private CellDisplayStyle cellDisplayStyle = CellDisplayStyle.Default;

		/// <summary>How the column's cells draw their values.</summary>
		[DefaultValue( CellDisplayStyle.Default )]
		public CellDisplayStyle CellDisplayStyle
		{
			get { return this.cellDisplayStyle; }
			set
			{
				this.cellDisplayStyle = value;
				this.Band.Layout.DirtyGridElement();
			}
		}

		/// <summary>How the row's cell of the column draws its value: the column's setting, else the full editor display.</summary>
		public CellDisplayStyle GetCellDisplayStyleResolved( UltraGridRow row )
		{
			return CellDisplayStyle.Default != this.cellDisplayStyle ? this.cellDisplayStyle : CellDisplayStyle.FullEditorDisplay;
		}
	}

	public partial class UltraGridRow
	{
		/// <summary>The row's list item as it reports its errors; null when it reports none.</summary>
		public IDataErrorInfo GetDataErrorInfo()
		{
			return this.listObject as IDataErrorInfo;
		}

		/// <summary>The error the row's item reports for the column's value, or for the whole item when the column is null.</summary>
		public string GetDataError( UltraGridColumn column )
		{
			IDataErrorInfo info = this.GetDataErrorInfo();
			if ( null == info )
				return null;
			return null == column ? info.Error : info[ column.PropertyDescriptor.Name ];
		}

		/// <summary>Whether the row shows a data error icon for the column (for the row when null): the override shows such errors and the item reports one.</summary>
		internal bool ShowsDataErrorIcon( UltraGridColumn column )
		{
			if ( this.IsFilterRow || !this.Layout.ShowsDataErrors( null == column ) )
				return false;
			string error = this.GetDataError( column );
			return null != error && error.Length > 0;
		}
	}

	public partial class CellUIElement
	{
		/// <summary>The cell's area less its data error icon (on the left) and its drop-down button (on the right).</summary>
		internal Rectangle ContentRect
		{
			get
			{
				Rectangle rect = this.RectInsideBorders;
				foreach ( UIElement icon in this.ChildElements )
				{
					if ( icon is DataErrorIconUIElement )
						rect = Rectangle.FromLTRB( icon.Rect.Right, rect.Top, rect.Right, rect.Bottom );
					else if ( icon is CellDropDownButtonUIElement )
						rect = Rectangle.FromLTRB( rect.Left, rect.Top, icon.Rect.Left, rect.Bottom );
				}
				return rect;
			}
		}

		/// <summary>The icon of the cell's data error on the cell's left, as wide as the cell is high.</summary>
		private void PositionDataErrorIcon()
		{
			if ( !this.Row.ShowsDataErrorIcon( this.Column ) )
				return;
			Rectangle inside = this.RectInsideBorders;
			DataErrorIconUIElement icon = new DataErrorIconUIElement( this );
			AppearanceData imageAppData = new AppearanceData();
			imageAppData.Image = UltraGridLayout.DataErrorImage;
			icon.InitImageAppData( ref imageAppData );
			icon.Rect = new Rectangle( inside.Left, inside.Top, Math.Min( inside.Height, inside.Width ), inside.Height );
			this.ChildElements.Add( icon );
		}
	}

	public partial class RowSelectorUIElement
	{
		/// <summary>The icon of the row's data error over the row selector.</summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			UltraGridRow row = (UltraGridRow)this.GetContext( typeof( UltraGridRow ) );
			if ( null == row || !row.ShowsDataErrorIcon( null ) )
				return;

			DataErrorIconUIElement icon = new DataErrorIconUIElement( this );
			AppearanceData imageAppData = new AppearanceData();
			imageAppData.Image = UltraGridLayout.DataErrorImage;
			icon.InitImageAppData( ref imageAppData );
			icon.Rect = this.RectInsideBorders;
			this.ChildElements.Add( icon );
		}
	}
}
