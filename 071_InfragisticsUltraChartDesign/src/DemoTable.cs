using System.Data;

namespace Infragistics.UltraChart.Design
{
	/// <summary>
	/// The sample data the chart wizard's preview draws before a data source is chosen: a label
	/// column and number columns.
	/// </summary>
	public class DemoTable
	{
		/// <summary>Four series of five positive values, the first column labelling the rows.</summary>
		public static DataTable AllPositive()
		{
			DataTable table = new DataTable( "Demo" );
			table.Columns.Add( "Label", typeof( string ) );
			for ( int c = 1; c <= 4; c++ )
				table.Columns.Add( "Series " + c, typeof( double ) );
			for ( int r = 0; r < 5; r++ )
				table.Rows.Add( "Item " + ( r + 1 ), 10 + 5 * r, 20 + 3 * r, 15 + 7 * ( r % 3 ), 30 - 4 * r );
			return table;
		}

		/// <summary>
		/// The sample of a kind of chart: 1 points (x, y, size) for the scatter and bubble charts,
		/// 4 tasks (start, end) for the Gantt chart, 5 a series per row for the radar chart.
		/// </summary>
		public static DataTable Table( int kind )
		{
			DataTable table = new DataTable( "Demo" + kind );
			switch ( kind )
			{
				case 1:
					table.Columns.Add( "X", typeof( double ) );
					table.Columns.Add( "Y", typeof( double ) );
					table.Columns.Add( "Size", typeof( double ) );
					for ( int r = 0; r < 6; r++ )
						table.Rows.Add( r * 2 + 1, ( r * 7 ) % 10 + 2, r % 3 + 1 );
					break;
				case 4:
					table.Columns.Add( "Task", typeof( string ) );
					table.Columns.Add( "Start", typeof( System.DateTime ) );
					table.Columns.Add( "End", typeof( System.DateTime ) );
					System.DateTime day = new System.DateTime( 2000, 1, 3 );
					for ( int r = 0; r < 4; r++ )
						table.Rows.Add( "Task " + ( r + 1 ), day.AddDays( 2 * r ), day.AddDays( 2 * r + 3 ) );
					break;
				default:
					table.Columns.Add( "Label", typeof( string ) );
					for ( int c = 1; c <= 5; c++ )
						table.Columns.Add( "Axis " + c, typeof( double ) );
					for ( int r = 0; r < 3; r++ )
						table.Rows.Add( "Series " + ( r + 1 ), 5 + r, 8 - r, 6, 4 + 2 * r, 7 );
					break;
			}
			return table;
		}
	}
}
