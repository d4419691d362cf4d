namespace Infragistics.UltraChart.Data.Series
{
	using System;
	using System.Data;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing.Design;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Resources.Editor;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Shared.Providers;
	using Infragistics.Win.UltraWinChart;

	/// <summary>
    /// SeriesBase has the property definitions and declarations for being able to specify a series with XML.
	/// </summary>
	[Editor( "Infragistics.UltraChart.Resources.Editor.DataPointCollectionEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
    [TypeConverter(typeof(ChartCollectionObjectConverter))]
	public abstract class SeriesBase : ISeries, ICloneable, Infragistics.UltraChart.Resources.IProvideChartComponent
	{
		private IChartComponent _ChartComponent;
		/// <summary>
		/// constructor
		/// </summary>
		protected SeriesBase() : this( null )
		{}
		
		/// <summary>
		/// Starts as "", so ToString returns "" for a series whose key was never set.
		/// </summary>
		private string _Key = "";
		/// <summary>
        /// Gets or Sets a key that represents this SeriesBase object. The Key is set to the type of series by default.
		/// </summary>
        [Infragistics.UltraChart.Resources.LocalizedDescription("SR_20053_31")]
		[DefaultValue( "" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[PersistenceMode( PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		public virtual string Key
		{
			get{ return this._Key; }
			set{ this._Key = value; }
		}
		private Infragistics.UltraChart.Resources.Appearance.PaintElementCollection _Palette;
        private string _Label = "";
        /// <summary>
        /// Records every handler attached to the source view so they can all be detached later.
        /// </summary>
        private System.Collections.ArrayList ListChangedDelegates = new System.Collections.ArrayList();

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="chartComponent"></param>
		protected SeriesBase( IChartComponent chartComponent ) : base( )
		{
			// The palette is created with the same component, so the series and its paint elements
			// share one owner.
			_ChartComponent = chartComponent;
			_Palette = new Infragistics.UltraChart.Resources.Appearance.PaintElementCollection( chartComponent );
		}

		/// <summary>
		/// Sets the paint elements.
		/// </summary>
		/// <param name="pes"></param>
		protected void SetPEs( Infragistics.UltraChart.Resources.Appearance.PaintElementCollection pes )
		{
			_Palette = pes;
			// A palette passed in is moved onto this series' component, replacing any component it
			// had.
			_Palette.Component = this.ChartComponent;
		}

		/// <summary>
		/// The ChartComponent that owns this series.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.UltraChart.Resources.IChartComponent ChartComponent
		{
			get
			{
				return _ChartComponent;
			}
			set
			{
				_ChartComponent = value;
				// The palette component is set only when it has none, so a palette tied to another
				// component keeps that link.
				if ( this.PEs.Component == null )
				{
					this.PEs.Component = value;
				}

				// The points provider gets the new component too when it can take one.
				IProvideChartComponent pcc = this.ProvidePoints() as IProvideChartComponent;
				if ( pcc != null )
				{
					pcc.ChartComponent = this.ChartComponent;
				}
			}
		}


		/// <summary>
		/// The PaintElements that are used in rendering this series.
		/// </summary>
        [Infragistics.UltraChart.Resources.LocalizedDescription("SR_20053_32")]
        [Editor("Infragistics.UltraChart.Resources.Editor.PaintElementCollectionEditor, Infragistics.Win.UltraChart.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]        
		[PersistenceMode( PersistenceMode.InnerProperty )]
        public virtual PaintElementCollection PEs
		{
			get{ return this._Palette; }
		}



		/// <summary>
        /// Gets the string representation for this SeriesBase object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.Key;
		}

		#region Clone

		/// <summary>
		/// Performs a deep copy of this object.
		/// </summary>
		/// <returns></returns>
		object ICloneable.Clone()
		{
			return OnClone();
		}
		/// <summary>
		/// Clones this value type.
		/// NOTE: Handling of appearances is done inside DataPointCollection.Clone() or
		///  	  DataPointCategoryCollection.Clone()
		/// </summary>
		protected abstract ISeries OnClone();
		#endregion //Clone


		/// <summary>
		/// Gets or sets the label by which this series is displayed in the elements  that support it, such as the legend.
		/// </summary>
        [Infragistics.UltraChart.Resources.LocalizedDescription("SR_20053_33")]
        [DefaultValue("")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[PersistenceMode( PersistenceMode.Attribute )]
        [NotifyParentProperty(true)]
        [Localizable(true)]
		public virtual string Label
		{
			get
			{
				return _Label;
			}
			set
			{
				_Label = value;
			}
		}


		#region ISeries Members

        /// <summary>
        /// Implements ISeries interface.
        /// </summary>
        /// <returns></returns>
		IProvideDataPoints ISeries.GetPoints()
		{
			return ProvidePoints();
		}

		/// <summary>
		/// Implements ISeries interface.
		/// </summary>
		/// <returns></returns>
		public abstract IProvideDataPoints ProvidePoints();

		#endregion



		#region DataBinding

		/// <summary>
		/// Initializes datapoints
		/// </summary>
		protected virtual void InitializeData()
		{
			IProvideDataPoints provider = this.ProvidePoints();

			// Only a DataPointCollection can have points removed; any other provider is left as it
			// is.
			DataPointCollection col = provider as DataPointCollection;
			if ( col != null )
			{
				for ( int i = 0; i < provider.Count; i++ )
				{
					DataPointBase point = provider[ i ] as DataPointBase;
					if ( point != null )
					{
						if ( point.DataBound )
						{
							// Data-bound points from the last bind are dropped, and points added
							// by hand stay.
							col.Remove( point );
							// The index steps back after a removal so the item that moves into
							// slot i is not skipped.
							i--;
						}
					}
				}
			}
		}

		/// <summary>
		/// Bind to the data source.
		/// </summary>
        public virtual void DataBind()
		{
			// Old bound points are removed first so a new bind does not duplicate them.
			InitializeData();

			// Old handlers are detached before a new one is attached, so repeated DataBind calls
			// leave one handler.
			ClearListChangedEventHandlers();
			this.ListChanged += new System.ComponentModel.ListChangedEventHandler( this.BindingListChanged );
		}

		/// <summary>
		/// Returns a DataView for the source data.
		/// </summary>
		/// <returns></returns>
		private DataView GetSourceDataView( )
		{
			object dataSource = this.GetDataAppearance().DataSource;
			// Only a DataTable source is watched; for any other source the result is null and no
			// change tracking is set up.
			if ( dataSource is DataTable )
			{
				DataTable table = dataSource as DataTable;
				return table.DefaultView;
			}

			return null;
		}

		#region ListChanged
		/// <summary>
		/// Defines the add and remove operations for a ListChanged event bound to the series datasource.
		/// </summary>
		private event System.ComponentModel.ListChangedEventHandler ListChanged
		{
			add
			{
				// With no DataTable source, adding a handler does nothing and it is not recorded.
				DataView view = this.GetSourceDataView();
				if ( view != null )
				{
					view.ListChanged += value;
                    ListChangedDelegates.Add(value);
				}
			}
			remove
			{
				// Handlers are detached from the current source view; if the source has changed,
				// the old view keeps its handler.
				DataView view = this.GetSourceDataView();
				if (view != null)
				{
					view.ListChanged -= value;
                    ListChangedDelegates.Remove( value );
				}
			}
		}
        internal void ClearListChangedEventHandlers()
        {
			// Handlers are detached only from the view of the current source.
			DataView view = this.GetSourceDataView();
			if (view != null)
			{
                foreach ( System.ComponentModel.ListChangedEventHandler handler in ListChangedDelegates )
                    view.ListChanged -= handler;
			}

            // The record is cleared even when there is no view, so stale handlers are forgotten.
            ListChangedDelegates.Clear();
        }


		/// <summary>
		/// Called when the data source has changed. Invalidates the cache so that the chart can be repainted with the latest data.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BindingListChanged( object sender, ListChangedEventArgs e )
		{
			// With no owning chart, a data change does nothing.
			if ( this.ChartComponent != null )
			{
				// A change in the bound table invalidates the layer cache so the chart redraws
				// with current data.
				this.ChartComponent.Invalidate( Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache );
			}
		}
		#endregion //ListChanged

		/// <summary>
		/// Disables synchronization operations for the points collections to avoid over refreshing the chart.
		/// Useful for initialization times where multiple updates occur within a short time span.
		/// Followup to this call should be the call on passing in false so that normal data updates can occur.
		/// </summary>
		/// <param name="noUpdate"></param>
		public virtual void SetNoUpdate( bool noUpdate )
		{
			// This has an effect only when the provider is a DataPointCollection; callers must
			// pair a true call with a false call.
			DataPointCollection col = this.ProvidePoints() as DataPointCollection;
			if ( col != null )
			{
				col.SetNoUpdate( noUpdate );
			}
		}

		/// <summary>
		/// Returns the DataAppearance object. This method is used to support the generic
		/// ISeries interface to provide data appearance functionality.
		/// </summary>
		/// <returns></returns>
		protected abstract SeriesDataAppearance GetDataAppearance();

		#endregion


		#region Visible

		private bool _Visible = true;
		/// <summary>
        /// Indicates whether the series is visible (default is true).
		/// </summary>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[PersistenceMode( PersistenceMode.Attribute )]
		[Infragistics.UltraChart.Resources.LocalizedDescription("SR_20063_01")]
		public virtual bool Visible
		{
			get
			{
				return _Visible;
			}
			set
			{
				_Visible = value;
				// Every set redraws the chart, even when the value has not changed.
				Invalidate();
			}
		}

		/// <summary>
		/// Invalidates the chart if one is associated with the series data.
		/// </summary>
		protected virtual void Invalidate()
		{
			// With no owning chart there is nothing to redraw.
			if ( this.ChartComponent != null )
			{
				this.ChartComponent.Invalidate( Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache );
			}
		}

		#endregion //Visible
	}
}
