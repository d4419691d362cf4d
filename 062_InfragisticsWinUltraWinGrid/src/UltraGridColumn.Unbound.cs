using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridColumn : IFormulaProvider
	{
		/// <summary>An unbound column: its cells keep their own values.</summary>
		internal UltraGridColumn( UltraGridBand band, string key ) : this( band, new UnboundPropertyDescriptor( key ) )
		{
		}

		/// <summary>Whether the column is bound to no property of the list's items.</summary>
		public bool IsBound
		{
			get { return !( this.propertyDescriptor is UnboundPropertyDescriptor ); }
		}

		/// <summary>The font the column's cells are drawn in.</summary>
		public Font GetResolvedFont()
		{
			UltraGridBase grid = this.band.Layout.Grid;
			return null != grid ? grid.Font : System.Windows.Forms.Control.DefaultFont;
		}

		private void SetUnboundDataType( Type type )
		{
			UnboundPropertyDescriptor unbound = this.propertyDescriptor as UnboundPropertyDescriptor;
			if ( null == unbound )
				throw new NotSupportedException( "The data type of a bound column comes from its property." );
			unbound.SetPropertyType( null != type ? type : typeof( object ) );
		}

		// The grid has no calc manager, so a column gives a formula condition no reference to evaluate.
		IUltraCalcReference IFormulaProvider.Reference { get { return null; } }

		IUltraCalcParticipant IFormulaProvider.Participant { get { return null; } }

		IUltraCalcManager IFormulaProvider.CalcManager { get { return null; } }

		string IFormulaProvider.Formula { get { return string.Empty; } }

		/// <summary>The values of an unbound column's cells, kept per list item.</summary>
		private class UnboundPropertyDescriptor : PropertyDescriptor
		{
			private Type propertyType = typeof( object );
			private Hashtable values = new Hashtable();

			internal UnboundPropertyDescriptor( string name ) : base( name, null )
			{
			}

			internal void SetPropertyType( Type type )
			{
				this.propertyType = type;
			}

			public override Type ComponentType { get { return typeof( object ); } }

			public override bool IsReadOnly { get { return false; } }

			public override Type PropertyType { get { return this.propertyType; } }

			public override bool CanResetValue( object component ) { return false; }

			public override object GetValue( object component )
			{
				return null != component ? this.values[ component ] : null;
			}

			public override void ResetValue( object component )
			{
				this.values.Remove( component );
			}

			public override void SetValue( object component, object value )
			{
				if ( null != component )
					this.values[ component ] = value;
			}

			public override bool ShouldSerializeValue( object component ) { return false; }
		}
	}

	public partial class ColumnsCollection
	{
		/// <summary>Adds an unbound column with the key.</summary>
		public UltraGridColumn Add( string key )
		{
			if ( this.Exists( key ) )
				throw new ArgumentException( "A column with the key exists.", "key" );
			UltraGridColumn column = new UltraGridColumn( this.band, key );
			this.InternalAddColumn( column );
			this.band.Layout.DirtyGridElement();
			return column;
		}
	}

	public partial class CellsCollection
	{
		/// <summary>Whether the row's band has a column with the key.</summary>
		public bool Exists( string key )
		{
			return this.row.Band.Columns.Exists( key );
		}
	}
}
