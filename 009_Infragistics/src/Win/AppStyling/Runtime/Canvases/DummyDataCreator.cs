using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The sample rows the grid canvases show: a table whose first column, Key, numbers the rows,
	/// then one column per given type, named by the type and its count so far ("String 1",
	/// "Decimal 1", "Decimal 2" ...), with a value of the type in each row differing row to row.
	/// </summary>
	internal static class DummyDataCreator
	{
		private static readonly string[] words = { "Alpha", "Bravo", "Charlie", "Delta", "Echo", "Foxtrot", "Golf", "Hotel", "India", "Juliet" };
		private static readonly Color[] colors = { Color.Red, Color.Green, Color.Blue, Color.Orange, Color.Purple, Color.Teal, Color.Gold, Color.Navy };
		private static Image sampleImage;

		public static DataTable GetData( int numberOfRows, Type[] columnTypes )
		{
			DataTable table = new DataTable( "Data" );
			Dictionary<Type, int> counts = new Dictionary<Type, int>();

			// The first column, Key, numbers the rows: the canvases hide it and relate tables on it.
			table.Columns.Add( "Key", typeof( int ) );

			foreach ( Type type in columnTypes )
			{
				int count;
				counts.TryGetValue( type, out count );
				counts[ type ] = ++count;
				table.Columns.Add( type.Name + " " + count, type );
			}

			for ( int row = 0; row < numberOfRows; row++ )
			{
				object[] values = new object[ columnTypes.Length + 1 ];
				values[ 0 ] = row;
				for ( int col = 0; col < columnTypes.Length; col++ )
					values[ col + 1 ] = DummyDataCreator.GetValue( columnTypes[ col ], row, col );
				table.Rows.Add( values );
			}

			return table;
		}

		private static object GetValue( Type type, int row, int col )
		{
			if ( type == typeof( string ) )
				return words[ row % words.Length ] + " " + ( row + 1 );
			if ( type == typeof( bool ) )
				return row % 2 == 0;
			if ( type == typeof( int ) )
				return ( row + 1 ) * ( col + 1 ) * 7;
			if ( type == typeof( double ) )
				return ( row + 1 ) * 1.5 + col;
			if ( type == typeof( decimal ) )
				return (decimal)( row + 1 ) * 12.25m + col;
			if ( type == typeof( DateTime ) )
				return DateTime.Today.AddDays( row + col );
			if ( type == typeof( Color ) )
				return colors[ ( row + col ) % colors.Length ];
			if ( type == typeof( Image ) )
				return DummyDataCreator.SampleImage;

			return DBNull.Value;
		}

		// A small square image for image columns.
		private static Image SampleImage
		{
			get
			{
				if ( sampleImage == null )
				{
					Bitmap bitmap = new Bitmap( 16, 16 );
					using ( Graphics g = Graphics.FromImage( bitmap ) )
						g.Clear( Color.SteelBlue );
					sampleImage = bitmap;
				}
				return sampleImage;
			}
		}
	}
}
