/*
 * Keeps a rows and a columns axis settings object in step with paired row and column properties.
 * Each boolean setter stores its value and, only when the value changes, writes it to the matching
 * axis, which may pass it on to that axis's MdxSetSettings. The two dimension-property lists are
 * observable, and any change to one rebuilds the matching axis list by a full clear and copy. The
 * constructor sets the defaults: non-empty, dimension properties and calculated members are on for
 * both axes, while visual totals, hierarchize and distinct stay off. Both lists are reset to two
 * default property names.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
namespace Infragistics.Olap.Xmla
{
    public class MdxSettings
    {
      bool _addVisualTotalsOnRows;
      bool _addVisualTotalsOnColumns;
      bool _addCalculatedMembersOnRows;
      bool _addCalculatedMembersOnColumns;
      bool _hierarchizeRows;
      bool _hierarchizeColumns;
      bool _distinctOnRows;
      bool _distinctOnColumns;
      bool _nonEmptyOnRows;
      bool _nonEmptyOnColumns;
      bool _addDimensionPropertiesOnRows;
      bool _addDimensionPropertiesOnColumns;
      public MdxSettings()
      {
          // The axis objects must exist before any flag setter below runs, because each setter
          // writes through to them.
          this.ColumnsAxisSettings = new MdxDimensionAxisSettings();
          this.RowsAxisSettings = new MdxDimensionAxisSettings();
          this.SlicerAxisSettings = new MdxSlicerAxisSettings();

          // True differs from the false default, so the value reaches the axis. A false assignment
          // here would be skipped, though the axis would also be false.
          this.NonEmptyOnRows = true;
          this.NonEmptyOnColumns = true;
          
          var dimRows = new ObservableCollection<string>();
          // The handler is attached before any item is added, so the reset at the end of the
          // constructor also fills the axis list.
          dimRows.CollectionChanged += this.DimensionRowPropertiesCollectionChanged;
          this.DimensionPropertiesOnRows = dimRows;

          var dimColumns = new ObservableCollection<string>();
          dimColumns.CollectionChanged += this.DimensionColumnPropertiesCollectionChanged;
          this.DimensionPropertiesOnColumns = dimColumns;
          
          this.AddDimensionPropertiesOnRows = true;
          this.AddDimensionPropertiesOnColumns = true;
          
          this.AddCalculatedMembersOnRows = true;
          this.AddCalculatedMembersOnColumns = true;
          
          // Clear raises a Reset event and each Add raises an Add event, so the handler runs three
          // times. It leaves RowsAxisSettings.DimensionProperties holding the same two names in
          // the same order.
          this.ResetToDefaultDimensionPropertiesImpl(this.DimensionPropertiesOnRows);
          this.ResetToDefaultDimensionPropertiesImpl(this.DimensionPropertiesOnColumns);
      }

      void DimensionRowPropertiesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
        // The whole axis list is rebuilt instead of applying the event's delta, so the event
        // arguments are not needed.
        this.RowsAxisSettings.DimensionProperties.Clear();
        foreach (var item in this.DimensionPropertiesOnRows)
        {
          this.RowsAxisSettings.DimensionProperties.Add(item);
        }
      }
      void DimensionColumnPropertiesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
        this.ColumnsAxisSettings.DimensionProperties.Clear();
        foreach (var item in this.DimensionPropertiesOnColumns)
        {
          this.ColumnsAxisSettings.DimensionProperties.Add(item);
        }
      }

      public MdxDimensionAxisSettings ColumnsAxisSettings
      {
          get;
          private set;
      }
      public MdxDimensionAxisSettings RowsAxisSettings
      {
          get;
          private set;
      }
      /// <summary>
      /// This object holds no options, and no property of this class writes to it.
      /// </summary>
      public MdxSlicerAxisSettings SlicerAxisSettings
      {
          get;
          private set;
      }

      //on rows
      public bool VisualTotalsOnRows
      {
        get
        {
            return this._addVisualTotalsOnRows;
        }
        set
        {
            // The comparison skips the write-through when the value is unchanged. Because the axis
            // flag also starts false, the two agree as long as the axis is changed only through
            // this class.
            if (this._addVisualTotalsOnRows != value)
            {
                this._addVisualTotalsOnRows = value;
                this.RowsAxisSettings.VisualTotals = value;
            }
        }
      }

      //on columns
      public bool VisualTotalsOnColumns
      {
        get
        {
            return this._addVisualTotalsOnColumns;
        }
        set
        {
            if (this._addVisualTotalsOnColumns != value)
            {
                this._addVisualTotalsOnColumns = value;
                this.ColumnsAxisSettings.VisualTotals = value;
            }
        }
      }
      public bool AddCalculatedMembersOnRows
      {
        get
        {
            return this._addCalculatedMembersOnRows;
        }
        set
        {
            if (this._addCalculatedMembersOnRows != value)
            {
                this._addCalculatedMembersOnRows = value;
                // AddCalculatedMembersOnRows reaches the set settings in two hops: this axis
                // setter in turn updates RowsAxisSettings.MdxSetSettings.AddCalculatedMembers.
                this.RowsAxisSettings.AddCalculatedMembers = value;
            }
        }
      }
      public bool AddCalculatedMembersOnColumns
      {
        get
        {
            return this._addCalculatedMembersOnColumns;
        }
        set
        {
            if (this._addCalculatedMembersOnColumns != value)
            {
                this._addCalculatedMembersOnColumns = value;
                this.ColumnsAxisSettings.AddCalculatedMembers = value;
            }
        }
      }
      public bool HierarchizeRows
      {
        get
        {
            return this._hierarchizeRows;
        }
        set
        {
            if (this._hierarchizeRows != value)
            {
                this._hierarchizeRows = value;
                this.RowsAxisSettings.Hierarchize = value;
            }
        }
      }
      public bool HierarchizeColumns
      {
        get
        {
            return this._hierarchizeColumns;
        }
        set
        {
            if (this._hierarchizeColumns != value)
            {
                this._hierarchizeColumns = value;
                this.ColumnsAxisSettings.Hierarchize = value;
            }
        }
      }
      public bool DistinctOnRows
      {
        get
        {
            return this._distinctOnRows;
        }
        set
        {
            if (this._distinctOnRows != value)
            {
                this._distinctOnRows = value;
                this.RowsAxisSettings.Distinct = value;
            }
        }
      }
      public bool DistinctOnColumns
      {
        get
        {
            return this._distinctOnColumns;
        }
        set
        {
            if (this._distinctOnColumns != value)
            {
                this._distinctOnColumns = value;
                this.ColumnsAxisSettings.Distinct = value;
            }
        }
      }
      public bool NonEmptyOnRows
      {
        get
        {
            return this._nonEmptyOnRows;
        }
        set
        {
            if (this._nonEmptyOnRows != value)
            {
                this._nonEmptyOnRows = value;
                this.RowsAxisSettings.NonEmpty = value;
            }
        }
      }
      public bool NonEmptyOnColumns
      {
        get
        {
            return this._nonEmptyOnColumns;
        }
        set
        {
            if (this._nonEmptyOnColumns != value)
            {
                this._nonEmptyOnColumns = value;
                this.ColumnsAxisSettings.NonEmpty = value;
            }
        }
      }
      public bool AddDimensionPropertiesOnRows
      {
        get
        {
            return this._addDimensionPropertiesOnRows;
        }
        set
        {
            if (this._addDimensionPropertiesOnRows != value)
            {
                this._addDimensionPropertiesOnRows = value;
                this.RowsAxisSettings.AddDimensionProperties = value;
            }
        }
      }
      public bool AddDimensionPropertiesOnColumns
      {
        get
        {
            return this._addDimensionPropertiesOnColumns;
        }
        set
        {
            if (this._addDimensionPropertiesOnColumns != value)
            {
                this._addDimensionPropertiesOnColumns = value;
                this.ColumnsAxisSettings.AddDimensionProperties = value;
            }
        }
      }
      /// <summary>
      /// This is the ObservableCollection created in the constructor; the private setter keeps the
      /// subscribed instance in place.
      /// </summary>
      public IList<string> DimensionPropertiesOnRows
      {
        get;
        private set;
      }
      public IList<string> DimensionPropertiesOnColumns
      {
        get;
        private set;
      }
      
      /// <summary>
      /// This works on any list. Given DimensionPropertiesOnRows or DimensionPropertiesOnColumns,
      /// the reset also updates the matching axis; any other list changes alone.
      /// </summary>
      public virtual void ResetToDefaultDimensionProperties(IList<string> dimensionProperties)
      {
        this.ResetToDefaultDimensionPropertiesImpl(dimensionProperties);
      }
      void ResetToDefaultDimensionPropertiesImpl(IList<string> dimensionProperties)
      {
        // Clearing first means repeated resets still leave exactly two entries.
        dimensionProperties.Clear();

        dimensionProperties.Add("CHILDREN_CARDINALITY");
        dimensionProperties.Add("PARENT_UNIQUE_NAME");
      }
    }
}
