using System.Collections.Generic;
using System.Drawing;
using Infragistics.Olap.Core;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinPivotGrid.Internal;

namespace Infragistics.Win.UltraWinPivotGrid
{
	/// <summary>
	/// The ids of the pivot grid's property changes.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>The active cell.</summary>
		ActiveCell,
		/// <summary>The appearance.</summary>
		Appearance,
		/// <summary>The data source.</summary>
		DataSource,
		/// <summary>The filter drop area.</summary>
		FilterDropArea,
	}

	/// <summary>
	/// The styling roles of the pivot grid's pieces. The pivot grid registers no component role,
	/// so with no style set loaded every piece keeps the control's own appearance.
	/// </summary>
	internal static class StyleUtils
	{
		internal enum Role
		{
			Cell,
			ColumnHeader,
			RowHeader,
			DropAreaItem,
		}

		internal static UIRole GetRole( UltraPivotGrid control, Role role )
		{
			return null;
		}
	}

	/// <summary>
	/// Resolves the appearances of the pivot grid's pieces: the role's (when a style gives one),
	/// then the control's Appearance, then the defaults (headers on the control colour, cells on
	/// the window colour).
	/// </summary>
	internal class AppearanceManager
	{
		internal const AppearancePropFlags SizeFlags = AppearancePropFlags.FontData | AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign;

		private readonly UltraPivotGrid control;

		internal AppearanceManager( UltraPivotGrid control )
		{
			this.control = control;
		}

		internal void ResolveDropAreaItemAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, object item, UIStates states, UIRole role )
		{
			this.Resolve( ref appData, ref flags, role, SystemColors.Control, SystemColors.ControlText );
		}

		internal void ResolveColumnHeaderAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, TableViewHeaderCell header, object column, UIStates states, UIRole role )
		{
			this.Resolve( ref appData, ref flags, role, SystemColors.Control, SystemColors.ControlText );
		}

		internal void ResolveRowHeaderAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, TableViewHeaderCell header, object row, UIStates states, UIRole role )
		{
			this.Resolve( ref appData, ref flags, role, SystemColors.Control, SystemColors.ControlText );
		}

		internal void ResolveCellAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, TableViewResultCell cell, int row, int column, UIRole role )
		{
			this.Resolve( ref appData, ref flags, role, SystemColors.Window, SystemColors.WindowText );
		}

		internal void ResolveFilterSelectorAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( this.control.ShouldSerializeFilterSelectorAppearance() )
				this.control.FilterSelectorAppearance.MergeData( ref appData, ref flags );
			this.Resolve( ref appData, ref flags, null, SystemColors.Control, SystemColors.ControlText );
		}

		private void Resolve( ref AppearanceData appData, ref AppearancePropFlags flags, UIRole role, Color backColor, Color foreColor )
		{
			if ( role != null )
				role.ResolveAppearance( ref appData, ref flags, AppStyling.RoleState.Normal );

			if ( this.control.HasAppearance )
				this.control.Appearance.MergeData( ref appData, ref flags );

			if ( ( flags & AppearancePropFlags.BackColor ) != 0 )
			{
				appData.BackColor = backColor;
				flags &= ~AppearancePropFlags.BackColor;
			}

			if ( ( flags & AppearancePropFlags.ForeColor ) != 0 )
			{
				appData.ForeColor = foreColor;
				flags &= ~AppearancePropFlags.ForeColor;
			}
		}
	}

	/// <summary>
	/// The selected cells, columns and rows.
	/// </summary>
	public class PivotGridSelection
	{
		private readonly List<object> cells = new List<object>();
		private readonly List<PivotGridColumn> columns = new List<PivotGridColumn>();
		private readonly List<PivotGridRow> rows = new List<PivotGridRow>();

		/// <summary>The selected cells.</summary>
		public IList<object> Cells { get { return this.cells; } }

		/// <summary>The selected columns.</summary>
		public IList<PivotGridColumn> Columns { get { return this.columns; } }

		/// <summary>The selected rows.</summary>
		public IList<PivotGridRow> Rows { get { return this.rows; } }
	}
}
