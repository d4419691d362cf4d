using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// This class defines the column bindings that map columns in the SeriesDataTable to series properties.
	/// </summary>
	public class FourDimensionalNumericSeriesDataAppearance : SeriesDataAppearance
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public FourDimensionalNumericSeriesDataAppearance() : this(null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public FourDimensionalNumericSeriesDataAppearance(IChartComponent chartComponent) : base(chartComponent)
		{
		}
		#endregion Constructor

		#region Properties

		#region ValueWColumn

		/// <summary>
		/// Empty string is the default, matching DefaultValue, so an unset column is not
		/// serialized.
		/// </summary>
		private string _ValueWColumn = "";
		/// <summary>
		/// Identifies the name of the tree column holding the value W data series.
		/// </summary>
		/// <seealso cref="Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor"/>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		public string ValueWColumn
		{
			get { return this._ValueWColumn; }
			set { this._ValueWColumn = value; }
		}

		/// <summary>
		/// Determines if the property value should be serialized because it does not equal default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeValueWColumn()
		{
			// Null and empty both count as default, so neither is written out by the designer.
			return (null != this.ValueWColumn && this.ValueWColumn.Length > 0);
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetValueWColumn()
		{
			// Reset goes back to empty, not null, to match the field default and DefaultValue.
			this.ValueWColumn = "";
		}
		#endregion ValueWColumn

		#region ValueXColumn

		/// <summary>
		/// Empty by default; ShouldSerializeValueXColumn skips both null and empty.
		/// </summary>
		private string _ValueXColumn = "";
		/// <summary>
		/// Identifies the name of the tree column holding the value X data series.
		/// </summary>
		/// <seealso cref="Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor"/>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		public string ValueXColumn
		{
			get { return this._ValueXColumn; }
			set { this._ValueXColumn = value; }
		}

		/// <summary>
		/// Determines if the property value should be serialized because it does not equal default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeValueXColumn()
		{
			// Only a non-empty column name is serialized.
			return (null != this.ValueXColumn && this.ValueXColumn.Length > 0);
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetValueXColumn()
		{
			// Restores the empty default that matches DefaultValue.
			this.ValueXColumn = "";
		}
		#endregion ValueXColumn

		#region ValueYColumn

		/// <summary>
		/// Empty by default; ShouldSerializeValueYColumn skips both null and empty.
		/// </summary>
		private string _ValueYColumn = "";
		/// <summary>
		/// Identifies the name of the tree column holding the value Y data series.
		/// </summary>
		/// <seealso cref="Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor"/>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		public string ValueYColumn
		{
			get { return this._ValueYColumn; }
			set { this._ValueYColumn = value; }
		}

		/// <summary>
		/// Determines if the property value should be serialized because it does not equal default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeValueYColumn()
		{
			// Only a non-empty column name is serialized.
			return (null != this.ValueYColumn && this.ValueYColumn.Length > 0);
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetValueYColumn()
		{
			// Restores the empty default that matches DefaultValue.
			this.ValueYColumn = "";
		}
		#endregion ValueYColumn

		#region ValueZColumn

		/// <summary>
		/// Empty by default; ShouldSerializeValueZColumn skips both null and empty.
		/// </summary>
		private string _ValueZColumn = "";
		/// <summary>
		/// Identifies the name of the tree column holding the value Z data series.
		/// </summary>
		/// <seealso cref="Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor"/>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		public string ValueZColumn
		{
			get { return this._ValueZColumn; }
			set { this._ValueZColumn = value; }
		}

		/// <summary>
		/// Determines if the property value should be serialized because it does not equal default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeValueZColumn()
		{
			// Only a non-empty column name is serialized.
			return (null != this.ValueZColumn && this.ValueZColumn.Length > 0);
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetValueZColumn()
		{
			// Restores the empty default that matches DefaultValue.
			this.ValueZColumn = "";
		}
		#endregion ValueZColumn

		#endregion Properties
	}
}
