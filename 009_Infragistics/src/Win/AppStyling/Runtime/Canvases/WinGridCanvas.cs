using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The grid canvas: a grid of two bands of sample rows (each row of the first band has child
	/// rows), with GridOptions as its options control.
	/// </summary>
	public class WinGridCanvas : CanvasBase
	{
		private UltraGrid ultraGrid1;
		private GridOptions gridOptions;
		private DataSet dsSource;
		private Type[] columnTypes = new Type[] { typeof( string ), typeof( int ), typeof( decimal ), typeof( DateTime ), typeof( double ), typeof( bool ) };

		public WinGridCanvas()
		{
			this.ultraGrid1 = new UltraGrid();
			this.ultraGrid1.Dock = DockStyle.Fill;
			this.ultraGrid1.InitializeLayout += new InitializeLayoutEventHandler( this.ultraGrid1_InitializeLayout );
			this.pnlMain.Controls.Add( this.ultraGrid1 );
			this.Text = SR.GetString( "Canvases_Grid_Title" );
		}

		public override bool LoadUserControls()
		{
			if ( !base.LoadUserControls() )
				return false;

			if ( this.dsSource == null )
			{
				this.BuildDataSet();
				this.ultraGrid1.BindingContext = this.BindingContext;
				this.ultraGrid1.DataSource = this.dsSource;
			}
			if ( this.gridOptions == null )
			{
				this.gridOptions = new GridOptions();
				this.gridOptions.Grid = this.ultraGrid1;
				this.OptionsControl = this.gridOptions;
			}
			return true;
		}

		/// <summary>
		/// Puts the grid options back to their defaults and the grid with them.
		/// </summary>
		public void ResetLayout()
		{
			if ( this.gridOptions != null )
				this.gridOptions.ResetLayout();
		}

		/// <summary>
		/// Closes the active row's edit template if it is shown.
		/// </summary>
		public void CloseTemplate()
		{
			UltraGridRow row = this.ultraGrid1.ActiveRow;
			if ( row != null && row.RowEditTemplateResolved != null && row.RowEditTemplateResolved.IsShown )
				row.RowEditTemplateResolved.Close();
		}

		/// <summary>
		/// Twenty parent rows and three child rows for each, related by the parents' Key.
		/// </summary>
		private void BuildDataSet()
		{
			DataTable parents = DummyDataCreator.GetData( 20, this.columnTypes );
			parents.TableName = SR.GetString( "Canvases_Grid_Band0_Caption" );
			DataTable children = DummyDataCreator.GetData( 60, this.columnTypes );
			children.TableName = SR.GetString( "Canvases_Grid_Band1_Caption" );
			children.Columns.Add( "ParentKey", parents.Columns[ "Key" ].DataType );
			for ( int i = 0; i < children.Rows.Count; i++ )
				children.Rows[ i ][ "ParentKey" ] = parents.Rows[ i / 3 ][ "Key" ];

			this.dsSource = new DataSet();
			this.dsSource.Tables.Add( parents );
			this.dsSource.Tables.Add( children );
			this.dsSource.Relations.Add( parents.Columns[ "Key" ], children.Columns[ "ParentKey" ] );
		}

		private void ultraGrid1_InitializeLayout( object sender, InitializeLayoutEventArgs e )
		{
			// Updates are not written anywhere: the sample rows are read only.
			e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
			foreach ( UltraGridBand band in e.Layout.Bands )
			{
				if ( band.Columns.Exists( "Key" ) )
					band.Columns[ "Key" ].Hidden = true;
				if ( band.Columns.Exists( "ParentKey" ) )
					band.Columns[ "ParentKey" ].Hidden = true;
			}

			// The column the grid options' "Show row prompts" shows and hides (hidden unless the option is saved on).
			UltraGridBand band0 = e.Layout.Bands[ 0 ];
			if ( !band0.Columns.Exists( "PromptColumn" ) )
				band0.Columns.Add( "PromptColumn" ).Hidden = CanvasBase.CanvasOptions == null || !CanvasBase.CanvasOptions.Grid_ShowRowPrompts;
		}
	}
}
