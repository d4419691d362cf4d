using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Olap.Core
{
    /// <summary>
    /// Base of the OLAP data sources: the catalogs and cubes, the metadata of the current cube,
    /// the elements placed on the rows, columns, filters and measures, the pending expand and
    /// collapse requests and the last Result. Subclasses load the data through
    /// DataProviderFactory.
    /// </summary>
    internal abstract class OlapDataSourceInternal
    {
        /// <summary>
        /// Expand requests pile up here, in call order and with repeats kept, until
        /// ClearPendingChanges empties them.
        /// </summary>
        readonly IList<PositionInfo> _positionsToExpand = new List<PositionInfo>();
        readonly IList<PositionInfo> _positionsToCollapse = new List<PositionInfo>();
        /// <summary>
        /// There is only ever this one instance. UpdateMeasureList and UpdateMeasureListIndex find
        /// the measure list on an axis by this reference.
        /// </summary>
        readonly MeasureList _measureList = new MeasureList();

        protected OlapDataSourceInternal(DataSourceBaseOptions options)
        {
            this.Options = options;
            this.ColumnAxis = new ObservableCollection<ICoreOlapElement>();
            this.RowAxis = new ObservableCollection<ICoreOlapElement>();
            this.Filters = new ObservableCollection<ICoreOlapElement>();
            this.Measures = new ObservableCollection<Measure>();
            this.ColumnFilters = new List<AxisElement>();
            this.RowFilters = new List<AxisElement>();
            this.FilterFilters = new List<AxisElement>();
            this.MembersSelectionChangedList = new List<string>();
            this.Catalogs = new ArrayListCollection<Catalog>();
            this.Cubes = new ArrayListCollection<Cube>();
            this.CubeCache = new CubeMetaItemsCache();
            // Stays -1 until UpdateMeasureListIndex finds the measure list on the axis that
            // MeasureListLocation names.
            this.MeasureListIndex = -1;
            // Without options the measure list goes on the columns.
            this.MeasureListLocation = options != null ? options.MeasureListLocation : MeasureListLocation.Columns;
        }

        public event EventHandler<InitializationErrorEventArgs> InitializationError;

        public DataSourceBaseOptions Options { get; private set; }

        public IOlapDataProviderFactory DataProviderFactory { get; protected set; }

        public bool IsInitialized { get; private set; }

        public MetadataTreeItem MetadataTree { get; protected set; }

        public IList<Catalog> Catalogs { get; protected set; }

        public IList<Cube> Cubes { get; protected set; }

        public Cube Cube { get; protected set; }

        public IList<MeasureGroup> MeasureGroups { get; protected set; }

        public MeasureGroup MeasureGroup { get; protected set; }

        public CubeMetaItemsCache CubeCache { get; protected set; }

        public IList<ICoreOlapElement> ColumnAxis { get; private set; }

        public IList<ICoreOlapElement> RowAxis { get; private set; }

        public IList<ICoreOlapElement> Filters { get; private set; }

        public IList<Measure> Measures { get; private set; }

        public IList<AxisElement> ColumnFilters { get; private set; }

        public IList<AxisElement> RowFilters { get; private set; }

        public IList<AxisElement> FilterFilters { get; private set; }

        public IList<string> MembersSelectionChangedList { get; private set; }

        public MeasureListLocation MeasureListLocation { get; set; }

        /// <summary>
        /// Index of the measure list on the axis that MeasureListLocation names, or -1.
        /// </summary>
        public int MeasureListIndex { get; protected set; }

        public Result Result { get; protected set; }

        public ResultView ResultView { get; protected set; }

        protected bool IsColumnsAxisChanged { get; set; }
        protected bool IsRowsAxisChanged { get; set; }
        protected bool IsFiltersAxisChanged { get; set; }
        protected bool IsMeasuresAxisChanged { get; set; }
        protected bool IsMeasureListLocationChanged { get; set; }

        #region Public methods

        public Task<MetadataTreeItem> Initialize()
        {
            return this.OnInitialize();
        }

        /// <summary>
        /// Runs the query of the current axes and returns its Result.
        /// </summary>
        public Task<Result> Update()
        {
            // This throws at once rather than faulting the task. IsInitialized only turns true
            // through InitializeCompleted.
            if (!this.IsInitialized)
                throw new InvalidOperationException("Data source is not initialized.");
            return this.OnUpdate();
        }

        public Task<MetadataTreeItem> SetCube(string cubeName)
        {
            return this.OnSetCube(cubeName);
        }

        public Task<MetadataTreeItem> SetMeasureGroup(string measureGroupName)
        {
            return this.OnSetMeasureGroup(measureGroupName);
        }

        public void ExpandTupleMember(string axisName, int tupleIndex, int memberIndex)
        {
            // Only the position is queued here. Nothing checks whether the axis, tuple or member
            // exists.
            this._positionsToExpand.Add(new PositionInfo { AxisName = axisName, TupleIndex = tupleIndex, MemberIndex = memberIndex });
        }

        public void CollapseTupleMember(string axisName, int tupleIndex, int memberIndex)
        {
            this._positionsToCollapse.Add(new PositionInfo { AxisName = axisName, TupleIndex = tupleIndex, MemberIndex = memberIndex });
        }

        public bool TryGetMember(string memberUniqueName, out Member member)
        {
            return this.CubeCache.TryGetMember(memberUniqueName, out member);
        }

        public virtual IList<KeyValueItem> GetProviderDefaultProperties()
        {
            return new List<KeyValueItem>();
        }

        public virtual IList<KeyValueItem> GetProviderDefaultRestrictions()
        {
            return new List<KeyValueItem>();
        }

        public abstract Task<IEnumerable<Member>> GetMembersOfLevel(string levelUniqueName);

        public abstract Task<IEnumerable<Member>> GetMembersOfHierarchy(string hierarchyUniqueName);

        public abstract Task<IEnumerable<Member>> GetMembersOfMember(string memberUniqueName);

        #endregion

        #region Protected methods

        protected abstract Task<MetadataTreeItem> OnInitialize();

        protected abstract Task<Result> OnUpdate();

        /// <summary>
        /// Loads the metadata of the cubes' cube named cubeName and builds MetadataTree from it.
        /// </summary>
        protected virtual Task<MetadataTreeItem> OnSetCube(string cubeName)
        {
            // Names match exactly and case-sensitively, and the first cube with that name wins.
            var cube = this.Cubes.FirstOrDefault(c => c.Name == cubeName);
            if (cube == null)
            {
                // An unknown name faults the task and leaves the current cube, cache and tree as
                // they were, because nothing has been cleared yet.
                var tcs = new TaskCompletionSource<MetadataTreeItem>();
                tcs.SetException(new ArgumentException("Cube '" + cubeName + "' not found.", "cubeName"));
                return tcs.Task;
            }

            // ClearCubeCache sets Cube to null, so the new cube must be assigned after it.
            this.ClearCubeCache();
            this.Cube = cube;
            return this.CacheCubeMetaItems().ContinueWith(t =>
            {
                // This rethrows the first inner exception so the task faults with the loader's own
                // error. BuildMetadataTree is then skipped and MetadataTree stays null.
                if (t.Exception != null)
                    throw t.Exception.InnerException;
                this.MetadataTree = this.BuildMetadataTree();
                return this.MetadataTree;
            });
        }

        protected virtual Task<MetadataTreeItem> OnSetMeasureGroup(string measureGroupName)
        {
            // A null MeasureGroups counts as empty. An unknown name sets MeasureGroup to null
            // without an error, and the tree is returned unchanged in an already completed task.
            this.MeasureGroup = (this.MeasureGroups ?? new List<MeasureGroup>()).FirstOrDefault(mg => mg.Name == measureGroupName);
            var tcs = new TaskCompletionSource<MetadataTreeItem>();
            tcs.SetResult(this.MetadataTree);
            return tcs.Task;
        }

        protected abstract Task CacheCubeMetaItems();

        protected Task<IList<Cube>> LoadCubes(string catalogName)
        {
            // Discovery is restricted to the cubes of the one catalog.
            var restrictions = new List<KeyValueItem> { new KeyValueItem { Key = "CATALOG_NAME", Value = catalogName } };
            var provider = this.DataProviderFactory.CreateDataProvider();
            return provider.DiscoverCubesAsync(this.GetProviderDefaultProperties(), restrictions).ContinueWith<IList<Cube>>(t =>
            {
                // Cubes gets a new collection instead of being filled in place, so a reference to
                // the old list does not see the new cubes. If discovery failed, t.Result throws
                // and the continuation faults.
                this.Cubes = new ArrayListCollection<Cube>(t.Result);
                return this.Cubes;
            });
        }

        /// <summary>
        /// MeasureGroups stays null when the cube has no measure groups.
        /// </summary>
        protected Task LoadMeasureGroups()
        {
            var provider = this.DataProviderFactory.CreateDataProvider();
            return provider.DiscoverMeasureGroupsAsync(this.GetProviderDefaultProperties(), this.GetProviderDefaultRestrictions()).ContinueWith(t =>
            {
                var groups = t.Result.ToList();
                // An empty answer is stored as null, not as an empty list. OnSetMeasureGroup copes
                // with the null.
                this.MeasureGroups = groups.Count > 0 ? new ArrayListCollection<MeasureGroup>(groups) : null;
            });
        }

        /// <summary>
        /// This resets everything tied to the old cube. The axes, the measures and the pending
        /// changes are left as they are.
        /// </summary>
        protected void ClearCubeCache()
        {
            this.Cube = null;
            this.MeasureGroups = null;
            this.MeasureGroup = null;
            this.MetadataTree = null;
            // The cache is a new instance, so TryGetMember and the Find lookups only see what is
            // loaded for the new cube.
            this.CubeCache = new CubeMetaItemsCache();
            this.Result = null;
            this.ResultView = null;
        }

        protected void InitializeCompleted()
        {
            this.IsInitialized = true;
        }

        protected void RaiseInitializationError(Exception exception)
        {
            // The handler is copied first so an unsubscribe between the check and the call cannot
            // turn it null.
            var handler = this.InitializationError;
            if (handler != null)
                handler(this, new InitializationErrorEventArgs(exception));
        }

        /// <summary>
        /// Places the elements the options name on the axes (hierarchies or levels on the rows,
        /// columns and filters, measures on the measures) and completes the initialization. A
        /// name the cube does not have faults the task.
        /// </summary>
        protected Task<MetadataTreeItem> InitializeAxes()
        {
            var tcs = new TaskCompletionSource<MetadataTreeItem>();
            try
            {
                if (this.Options != null)
                {
                    // Columns, rows, filters, then measures. Elements added before a name that is
                    // not found stay on their axes.
                    this.AddAxisElements(this.ColumnAxis, this.Options.Columns);
                    this.AddAxisElements(this.RowAxis, this.Options.Rows);
                    this.AddAxisElements(this.Filters, this.Options.Filters);
                    foreach (var name in SplitNames(this.Options.Measures))
                    {
                        var measure = this.CubeCache.FindMeasure(name);
                        if (measure == null)
                            throw new ArgumentException("Measure '" + name + "' not found.");
                        this.Measures.Add(measure);
                    }
                }
                // As after an initialization without a cube: an empty Result until the first
                // update with something on the axes.
                if (this.Result == null)
                    this.Result = new Result { IsEmpty = true };
                // This is reached only when every name was found. On failure IsInitialized stays
                // false, so Update keeps throwing.
                this.InitializeCompleted();
                tcs.SetResult(this.MetadataTree);
            }
            catch (Exception ex)
            {
                // Handlers of the event run before anything waiting on the faulted task.
                this.RaiseInitializationError(ex);
                tcs.SetException(ex);
            }
            return tcs.Task;
        }

        protected IList<PositionInfo> GetPositionsToExpand()
        {
            // This returns the live list, not a copy. ClearPendingChanges empties it.
            return this._positionsToExpand;
        }

        protected IList<PositionInfo> GetPositionsToCollapse()
        {
            return this._positionsToCollapse;
        }

        /// <summary>
        /// The change flags and all queued expand, collapse and selection requests are reset
        /// together.
        /// </summary>
        protected void ClearPendingChanges()
        {
            this.IsColumnsAxisChanged = false;
            this.IsRowsAxisChanged = false;
            this.IsFiltersAxisChanged = false;
            this.IsMeasuresAxisChanged = false;
            this.IsMeasureListLocationChanged = false;
            this._positionsToExpand.Clear();
            this._positionsToCollapse.Clear();
            this.MembersSelectionChangedList.Clear();
        }

        /// <summary>
        /// Keeps the filters list in step with the elements of its axis: one AxisElement, with no
        /// member selected, per element.
        /// </summary>
        protected void UpdateAxisState(NotifyCollectionChangedEventArgs e, IList<AxisElement> axisFilters)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    for (int i = 0; i < e.NewItems.Count; i++)
                    {
                        var element = (ICoreOlapElement)e.NewItems[i];
                        // Each item goes in at its event index, clamped to the end. For example,
                        // with 2 filters and NewStartingIndex 5 the filter is inserted at index 2.
                        axisFilters.Insert(Math.Min(e.NewStartingIndex + i, axisFilters.Count), new AxisElement(element.UniqueName, new List<string>()));
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Filters match elements by UniqueName, and only the first filter with that
                    // name is removed per removed element.
                    foreach (ICoreOlapElement element in e.OldItems)
                    {
                        var filter = axisFilters.FirstOrDefault(f => f.Name == element.UniqueName);
                        if (filter != null)
                            axisFilters.Remove(filter);
                    }
                    break;
                // Replace and Move leave the filters list unchanged.
                case NotifyCollectionChangedAction.Reset:
                    axisFilters.Clear();
                    break;
            }
        }

        protected void UpdateMeasureListIndex(NotifyCollectionChangedEventArgs e, IList<ICoreOlapElement> axis)
        {
            // Any location other than Columns means the rows.
            var listAxis = this.MeasureListLocation == MeasureListLocation.Columns ? this.ColumnAxis : this.RowAxis;
            if (axis == listAxis)
            {
                // IndexOf gives -1 once the measure list is no longer on the axis.
                this.MeasureListIndex = axis.IndexOf(this._measureList);
            }
        }

        /// <summary>
        /// With more than one measure the measure list goes on the axis MeasureListLocation names;
        /// with one or none it is taken off, and the measure goes to the slicer.
        /// </summary>
        protected void UpdateMeasureList()
        {
            var listAxis = this.MeasureListLocation == MeasureListLocation.Columns ? this.ColumnAxis : this.RowAxis;
            bool onAxis = listAxis.Contains(this._measureList);
            // The list is appended at the end of the axis. For example, going from 1 to 2 measures
            // adds it, and dropping back to 1 removes it.
            if (this.Measures.Count > 1 && !onAxis)
            {
                listAxis.Add(this._measureList);
            }
            else if (this.Measures.Count <= 1 && onAxis)
            {
                listAxis.Remove(this._measureList);
            }
        }

        #endregion

        #region Private methods

        void AddAxisElements(IList<ICoreOlapElement> axis, string names)
        {
            foreach (var name in SplitNames(names))
            {
                // When a name matches both a hierarchy and a level, the hierarchy wins.
                ICoreOlapElement element = (ICoreOlapElement)this.CubeCache.FindHierarchy(name) ?? this.CubeCache.FindLevel(name);
                if (element == null)
                    throw new ArgumentException("Hierarchy or level '" + name + "' not found.");
                axis.Add(element);
            }
        }

        static IEnumerable<string> SplitNames(string names)
        {
            if (string.IsNullOrEmpty(names))
                return new string[0];
            // For example, " A, B,,C " gives A, B and C. Blank entries are dropped and duplicates
            // are kept.
            return names.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0);
        }

        MetadataTreeItem BuildMetadataTree()
        {
            var cache = this.CubeCache;
            // The caption falls back to the cube name when it is null.
            var root = new MetadataTreeItem { Caption = this.Cube.Caption ?? this.Cube.Name, ItemType = MetadataTreeItemType.Cube, DataObject = this.Cube };

            var measures = new MetadataTreeItem { Caption = "Measures", ItemType = MetadataTreeItemType.Measures };
            foreach (var measure in cache.Measures)
                measures.Children.Add(new MetadataTreeItem { Caption = measure.Caption, ItemType = MetadataTreeItemType.Measure, DataObject = measure });
            root.Children.Add(measures);

            // The measure dimension is skipped because its measures are already listed under the
            // Measures node, which comes first.
            foreach (var dimension in cache.DimensionItems.Where(d => d.DimensionType != DimensionType.Measure))
            {
                var dimItem = new MetadataTreeItem { Caption = dimension.Caption, ItemType = MetadataTreeItemType.Dimension, DataObject = dimension };
                foreach (var hierarchy in cache.HierarchyItems.Where(h => h.DimensionUniqueName == dimension.UniqueName))
                {
                    var hierItem = new MetadataTreeItem { Caption = hierarchy.Caption, ItemType = MetadataTreeItemType.Hierarchy, DataObject = hierarchy };
                    // Levels are ordered by Depth. Dimensions and hierarchies keep the cache
                    // order.
                    foreach (var level in cache.LevelItems.Where(l => l.HierarchyUniqueName == hierarchy.UniqueName).OrderBy(l => l.Depth))
                        hierItem.Children.Add(new MetadataTreeItem { Caption = level.Caption, ItemType = MetadataTreeItemType.Level, DataObject = level });
                    dimItem.Children.Add(hierItem);
                }
                root.Children.Add(dimItem);
            }
            return root;
        }

        #endregion
    }

    internal class InitializationErrorEventArgs : EventArgs
    {
        public InitializationErrorEventArgs(Exception error)
        {
            this.Error = error;
        }

        public Exception Error { get; private set; }
    }
}
