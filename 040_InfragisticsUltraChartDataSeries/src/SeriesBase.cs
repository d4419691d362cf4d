using System;

using System.Data;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Data.Types;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Settings;
using Infragistics.UltraChart.Shared.Styles;

using Infragistics.UltraChart.Data.Serializer;

using Infragistics.Win.UltraWinChart;



namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// General base implementation of the ISeries interface.  Derived from by NumericSeries, RangeSeries and BoxSeries, etc.
	/// </summary>
	[ Editor("Infragistics.UltraChart.Resources.Editor.DataPointCollectionEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)) ]
	[ TypeConverter( typeof( ChartCollectionObjectConverter ) ) ]
	public abstract class SeriesBase : ISeries, ICloneable, IProvideChartComponent
	{
		#region Member Variables

		private IChartComponent _ChartComponent;		
		private string _Key = "";
		private string _Label = "";
		private PaintElementCollection _Palette;
		/// <summary>
		/// Every handler attached to the source DataView is recorded here so it can be detached
		/// later from the same view.
		/// </summary>
		private ArrayList ListChangedDelegates = new ArrayList();
		private bool _Visible = true;
		
		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		protected SeriesBase() : this( null )
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="chartComponent"></param>
		protected SeriesBase(IChartComponent chartComponent)
		{
			this._ChartComponent = chartComponent;
			// The palette starts with the same component as the series; the ChartComponent setter
			// only fills it if it is still null.
			this._Palette = new PaintElementCollection(chartComponent);
		}

		#endregion Constructor

		#region Methods

		#region Clone

		/// <summary>
		/// Should implement ICloneable
		/// </summary>
		/// <returns></returns>
		object ICloneable.Clone()
		{
			return this.OnClone();
		}

		/// <summary>
		/// Implementation of interface method
		/// </summary>
		/// <returns></returns>
		protected abstract ISeries OnClone();

		#endregion Clone

		#region GetPoints

		IProvideDataPoints ISeries.GetPoints()
		{
			return this.ProvidePoints();
		}

		/// <summary>
		/// Returns the reference to series data points
		/// </summary>
		/// <returns>IProvideDataPoints reference</returns>
		public abstract IProvideDataPoints ProvidePoints();

		#endregion GetPoints

		#region GetDataAppearance

		/// <summary>
		/// Returns the reference to SeriesDataAppearance which provides with the data source and mappings
		/// </summary>
		/// <returns>SeriesDataAppearance reference</returns>
		protected abstract SeriesDataAppearance GetDataAppearance();

		#endregion GetDataAppearance

		#region InitializeData
		
		/// <summary>
		/// InitializeData previously populated points from mappings - not the case anymore - instead 
		/// it delinks points from the DataSource - this results in the distinct behavior between prev 
		/// and new, that does not repopulate the points from the datasource mappings.
		/// </summary>
		protected virtual void InitializeData()
		{
			IProvideDataPoints points = this.ProvidePoints();

			DataPointCollection collection = points as DataPointCollection;
			
			if (collection != null)
			{
				// Count is reread on each pass, so removals shorten the loop.
				for (int index = 0; index < points.Count; index++)
				{
					// cast as datapointbase to allow checking collection type for datasource to remove
					DataPointBase point = points[index] as DataPointBase;
					
					if (point != null && point.DataBound)
					{
						// remove these points - they are artifact points to simulate the datasource while in design time
						collection.Remove(point);
						// Steps back so the item that shifted into the removed slot is checked
						// too.
						index--;
					}
				}
			}
		}

		#endregion InitializeData

		#region DataBind
		/// <summary>
		/// Binds the series data to the associated data source specified in the SeriesDataAppearance.
		/// </summary>
		public virtual void DataBind()
		{
			// Data-bound points are dropped first, so a rebind does not keep points left from a
			// previous bind.
			this.InitializeData( );

			// add this point in the data source manipulation - rebinds when underlying table is changed
			this.ClearListChangedEventHandlers();
			this.ListChanged += new ListChangedEventHandler(BindingListChanged);
		}

		private System.Data.DataView GetSourceDataView()
		{
			Object objSource = this.GetDataAppearance().DataSource;
			// Only a DataTable source is watched; any other source returns null and no change
			// events are attached.
			if ( objSource is System.Data.DataTable )
			{
				DataTable dtView = (System.Data.DataTable) objSource;
				return dtView.DefaultView;
			}
			return null;
		}

		private event ListChangedEventHandler ListChanged
		{
			add
			{
				// The view is looked up on each call, so the handler goes to whichever table is
				// the source at that moment.
				DataView dv =GetSourceDataView();
				if ( dv != null )
				{
					dv.ListChanged += value;
					// Recorded only when it was actually attached, keeping the list in step with
					// the view.
					this.ListChangedDelegates.Add(value);
				}
			}
			remove
			{
				DataView dv =GetSourceDataView();
				if ( dv != null )
				{
					dv.ListChanged -= value;
					this.ListChangedDelegates.Remove(value);
				}
			}
		}

		internal void ClearListChangedEventHandlers()
		{
			// Handlers are removed from the current source's view; if the source was replaced
			// since binding, the old view keeps them even though the list is cleared.
			DataView dv =GetSourceDataView();
			if ( dv != null )
			{
				foreach(ListChangedEventHandler handler in this.ListChangedDelegates)
				{
					dv.ListChanged -= handler;
				}
			}
			this.ListChangedDelegates.Clear();
		}

		/// <summary>
		/// Any change to the bound view forces a layer-level redraw; nothing happens without a
		/// chart component.
		/// </summary>
		private void BindingListChanged(object sender, ListChangedEventArgs e)
		{
			if ( this.ChartComponent != null )
				this.ChartComponent.Invalidate(CacheLevel.LayerLevelCache);
		}

		#endregion DataBind

		#endregion Methods

		#region Properties

		#region Key

		/// <summary>
		/// Holds the key for the series.
		/// </summary>
		[LocalizedDescription("SR_20053_31") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[PersistenceMode(PersistenceMode.Attribute)]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		public virtual string Key
		{
			get
			{
				return this._Key;
			}
			set
			{
				this._Key = value;
			}
		}
		#endregion Key

		#region Label

		/// <summary>
		/// Holds the label text for series.
		/// </summary>
		[LocalizedDescription("SR_20053_33") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[PersistenceMode(PersistenceMode.Attribute)]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Localizable(true) ]
		public virtual string Label
		{
			get
			{
				return this._Label;
			}
			set
			{
				this._Label = value;
			}
		}
		#endregion Label

		#region ChartComponent

		/// <summary>
		/// Get or set the associated chart component this series belongs to.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public IChartComponent ChartComponent
		{
			get
			{
				return this._ChartComponent;
			}
			set
			{
				this._ChartComponent = value;
				// An existing palette component is kept; only a null one is filled in.
				if (this.PEs.Component == null)
				{
					this.PEs.Component = value;
				}

				// Passes the component on to the points collection so it refers to the same chart.
				IProvideChartComponent provider = this.ProvidePoints() as IProvideChartComponent;
				if ( provider != null )
					provider.ChartComponent = this.ChartComponent;
			}
		}
		#endregion ChartComponent

		#region PEs

		/// <summary>
		/// Replaces the PaintElementCollection associated with this series.
		/// </summary>
		/// <param name="pes">The new PaintElementCollection.</param>
		protected void SetPEs(PaintElementCollection pes)
		{
			this._Palette = pes;
			// A replacement palette always takes this series' component, overwriting any it had.
			this._Palette.Component = this.ChartComponent;
		}

		/// <summary>
		/// Gets the associated PaintElementCollection associated with this series.
		/// </summary>
		[LocalizedDescription("SR_20053_32") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.UltraChart.Resources.Editor.PaintElementCollectionEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public virtual PaintElementCollection PEs
		{
			get
			{
				return this._Palette;
			}
		}
		#endregion PEs

		#region Visible

		/// <summary>
		/// Indicates whether or not data in this series is visible.
		/// </summary>
		[DefaultValue(true)]
		[ NotifyParentProperty(true)]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[PersistenceMode(PersistenceMode.Attribute)]	
		[LocalizedDescription("SR_20063_01")]
		public virtual bool Visible
		{
			get { return this._Visible; }
			set
			{
				this._Visible = value;
				// Every assignment redraws, even when the value has not changed.
				this.Invalidate();
			}
		}
		#endregion Visible

		#endregion Properties

		#region SetNoUpdate
		/// <summary>
		/// Wrapper method to set the No_Update state of all data points associated with this series.
		/// </summary>
		/// <param name="noUpdate"></param>
		public virtual void SetNoUpdate(bool noUpdate)
		{
			DataPointCollection points = this.ProvidePoints() as DataPointCollection;
			
			if ( points != null )
			{
				// Only a DataPointCollection supports this; other point providers are left
				// untouched.
				points.SetNoUpdate(noUpdate);
			}
		}		

		#endregion SetNoUpdate

		#region Methods

		#region ToString

		/// <summary>
		/// Overrides ToString()
		/// </summary>
		/// <returns>A string.</returns>
		public override string ToString()
		{
			// Returns the key as is, so an unset series shows as an empty string.
			return this.Key;
		}

		#endregion ToString		

		#region Invalidate

		/// <summary>
		/// Calls the chart component to invalidate the cached state.
		/// </summary>
		protected virtual void Invalidate()
		{
			// Does nothing when the series is not attached to a chart.
			if ( this.ChartComponent != null )
				this.ChartComponent.Invalidate( CacheLevel.LayerLevelCache);
		}

		#endregion Invalidate
		
		#endregion Methods
	} // end class
} // end namespace
