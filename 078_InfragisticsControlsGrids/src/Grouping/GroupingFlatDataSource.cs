using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Infragistics.Olap;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Controls.Grids.Grouping
{
    /// <summary>
    /// Flat data source of the grouping presenter: besides rows, columns and filters it keeps the
    /// row groups, the row fields shown merged in front of the others. Every row group is also a
    /// row field; the two collections are kept in step.
    /// </summary>
    public class GroupingFlatDataSource : IOlapViewModel
    {
        private Result _result;
        private bool _parentInFrontForColumns;
        private bool _parentInFrontForRows;

        /// <summary>
        /// Creates an instance of <see cref="GroupingFlatDataSource"/> class.
        /// </summary>
        public GroupingFlatDataSource()
        {
            this.Rows = new AreaItemsCollection();
            this.Columns = new AreaItemsCollection();
            this.Filters = new AreaItemsCollection();
            this.RowsGroups = new AreaItemsCollection();
            this.MergeHierarchySettings = new MergeHierarchySettings();

            this.Rows.CollectionChanged += this.OnRowsChanged;
            this.RowsGroups.CollectionChanged += this.OnRowsGroupsChanged;
            this.Columns.CollectionChanged += (s, e) => this.OnPropertyChanged("Columns");
            this.Filters.CollectionChanged += (s, e) => this.OnPropertyChanged("Filters");
            this.MergeHierarchySettings.PropertyChanged += (s, e) => this.OnPropertyChanged("MergeHierarchySettings");
        }

        /// <summary>
        /// Raised when the result, an area or a setting changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Items on the rows axis, row groups first.
        /// </summary>
        public AreaItemsCollection Rows { get; private set; }

        /// <summary>
        /// Items on the columns axis.
        /// </summary>
        public AreaItemsCollection Columns { get; private set; }

        /// <summary>
        /// Items used as filters.
        /// </summary>
        public AreaItemsCollection Filters { get; private set; }

        /// <summary>
        /// The row fields that are grouped.
        /// </summary>
        public AreaItemsCollection RowsGroups { get; private set; }

        /// <summary>
        /// Which hierarchies are shown merged.
        /// </summary>
        public MergeHierarchySettings MergeHierarchySettings { get; private set; }

        /// <summary>
        /// The result for the current areas.
        /// </summary>
        public Result Result
        {
            get { return _result; }
            set
            {
                _result = value;
                this.OnPropertyChanged("Result");
            }
        }

        /// <summary>
        /// Whether parent members are shown before their children on the columns axis.
        /// </summary>
        public bool ParentInFrontForColumns
        {
            get { return _parentInFrontForColumns; }
            set
            {
                if (_parentInFrontForColumns != value)
                {
                    _parentInFrontForColumns = value;
                    this.OnPropertyChanged("ParentInFrontForColumns");
                }
            }
        }

        /// <summary>
        /// Whether parent members are shown before their children on the rows axis.
        /// </summary>
        public bool ParentInFrontForRows
        {
            get { return _parentInFrontForRows; }
            set
            {
                if (_parentInFrontForRows != value)
                {
                    _parentInFrontForRows = value;
                    this.OnPropertyChanged("ParentInFrontForRows");
                }
            }
        }

        /// <summary>
        /// Returns a <see cref="DataSourceState"/> of the current rows and row groups.
        /// </summary>
        public object CreateState()
        {
            return new DataSourceState(this);
        }

        /// <summary>
        /// Raises <see cref="PropertyChanged"/>.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void OnRowsGroupsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A new group that is not yet a row field goes into the rows at its group position.
            if (e.NewItems != null)
            {
                foreach (IAreaItemViewModel item in e.NewItems)
                {
                    if (!this.Rows.Contains(item))
                    {
                        this.Rows.Insert(System.Math.Min(this.RowsGroups.IndexOf(item), this.Rows.Count), item);
                    }
                }
            }

            this.OnPropertyChanged("RowsGroups");
        }

        private void OnRowsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A field taken off the rows is no longer a group.
            foreach (IAreaItemViewModel group in this.RowsGroups.Where(g => !this.Rows.Contains(g)).ToList())
            {
                this.RowsGroups.Remove(group);
            }

            this.OnPropertyChanged("Rows");
        }

        /// <summary>
        /// The rows and row groups of a data source at one time.
        /// </summary>
        public class DataSourceState
        {
            internal DataSourceState(GroupingFlatDataSource dataSource)
            {
                this.Rows = dataSource.Rows.ToList();
                this.RowsGroups = dataSource.RowsGroups.ToList();
            }

            /// <summary>
            /// Items on the rows axis.
            /// </summary>
            public IList<IAreaItemViewModel> Rows { get; private set; }

            /// <summary>
            /// The grouped row fields.
            /// </summary>
            public IList<IAreaItemViewModel> RowsGroups { get; private set; }
        }
    }

    /// <summary>
    /// Which hierarchies a grouping data source shows merged.
    /// </summary>
    public class MergeHierarchySettings : INotifyPropertyChanged
    {
        private bool _allowMergeOfColumns;
        private bool _allowMergeOfRowsGroups;

        /// <summary>
        /// Raised when a setting changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Whether the column hierarchies are merged.
        /// </summary>
        public bool AllowMergeOfColumns
        {
            get { return _allowMergeOfColumns; }
            set
            {
                if (_allowMergeOfColumns != value)
                {
                    _allowMergeOfColumns = value;
                    this.OnPropertyChanged("AllowMergeOfColumns");
                }
            }
        }

        /// <summary>
        /// Whether the row groups are merged.
        /// </summary>
        public bool AllowMergeOfRowsGroups
        {
            get { return _allowMergeOfRowsGroups; }
            set
            {
                if (_allowMergeOfRowsGroups != value)
                {
                    _allowMergeOfRowsGroups = value;
                    this.OnPropertyChanged("AllowMergeOfRowsGroups");
                }
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
