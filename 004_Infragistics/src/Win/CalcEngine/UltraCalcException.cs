using System;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
	#pragma warning disable 1591

    /// <summary>
	/// This exception is used to communicate information about exceptions occurring within the 
    /// <c>UltraCalcManager</c> classs. 
	/// </summary>
	/// <remarks>
	/// This exception does NOT implement a type-specific GetObjectData method. Any derived exception
	/// that contains members that are not set with the [NonSerialized] attribute must keep track
	/// of that information manually with a type-specific GetObjectData derived from the base-class.
	/// </remarks>
	public class UltraCalcException : Exception
	{
		private int		column;
		private int		line;
		private object[] messageParams;
		private string	messageRaw;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public UltraCalcException( string messageRaw, int line, int column, object[] messageParams )
			: base( ConstructMessage( messageRaw, line, column, messageParams ) )
		{		
			this.messageRaw = messageRaw;
			this.line = line;
			this.column = column;
			this.messageParams = messageParams;
		}

		/// <summary>
		/// This is compared by reference, so only this exact instance marks where the location text
		/// goes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly object LocationPlaceholder = new object();

		/// <summary>
		/// This is static because it runs in the base constructor call, before any field is
		/// assigned. messageParams must not be null; an empty array formats messageRaw with no
		/// arguments.
		/// </summary>
		private static string ConstructMessage( string messageRaw, int line, int column, object[] messageParams )
		{
			object[] parameters = new object[ messageParams.Length ];
		
			for ( int i=0; i<messageParams.Length; i++ )
			{
				object param = messageParams[ i ];

				if ( param == LocationPlaceholder )
				{
					parameters[ i ] = Utilities.GetString( "Error_Location", new object[] { line, column } );
				}
				else
				{
					parameters[ i ] = param;
				}
			}

			return String.Format( messageRaw, parameters );
		}

		internal int Column
		{
			get
			{
				return this.column;
			}
		}

		internal string ErrorLocationRaw
		{
			get
			{
				return Utilities.GetString( "Error_Location" );
			}
		}

		internal bool HasDynamicMessage
		{
			get
			{
				// Only the four-argument constructor assigns messageRaw; the other constructors
				// leave it null and leave Line and Column at 0.
				return this.messageRaw != null;
			}
		}

		internal int Line
		{
			get
			{
				return this.line;
			}
		}

		internal object[] MessageParams
		{
			get
			{
				return this.messageParams;
			}
		}
		
		internal string MessageRaw
		{
			get
			{
				return this.messageRaw;
			}
		}

		public UltraCalcException() { }

		public UltraCalcException( string message ) : base( message ) { }

		public UltraCalcException( string message, Exception innerException ) : base( message, innerException ) { }
	}
}
