/*
 * Layers MDX querying over an OLAP data source. It loads catalogs and cube metadata through the
 * provider factory, builds MDX queries from the column, row, filter and measure collections, and
 * keeps the query Result and its ResultView of expanded and collapsed positions in step. The
 * collection-changed handlers only set dirty flags, adjust the axis-provider slots and trim
 * pending expand/collapse requests. OnUpdate later reads those flags, rebuilds or reuses the
 * providers held in _mdxAxes, and then either extends the cached ResultView with partial queries
 * or runs one full query. Member discovery adds its results to CubeCache under a shared lock, and
 * the slicer reads that cache. SetCatalog needs a finished initialization, and setting a cube or
 * measure group needs a catalog.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Infragistics.Olap.Core;
using Infragistics.Olap.Core.Data;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Infragistics.Olap.Xmla
{
/// <summary>
/// Abstract base that adds MDX query building, catalog selection and cached expand/collapse
/// handling on top of OlapDataSourceInternal.
/// </summary>
internal
	abstract class MdxDataSourceInternal : OlapDataSourceInternal
	{
		/// <summary>
		/// Copies the MDX settings, the options and the provider factory from options. The result
		/// view cache starts enabled and then follows EnableResultCache when options are present.
		/// </summary>
		protected MdxDataSourceInternal(MdxDataSourceOptions options) : base(options)
		{
            MdxSettings = options.MdxSettings;
			MdxSourceOptions = options;
			DataProviderFactory = options.DataProviderFactory;
			_useResultViewCache = true;
			if (MdxSourceOptions != null)
			{
				// This flag is the upper bound for cache use. OnUpdate also turns the cache off
				// for any update that changes the axes, measures or filters.
				_useResultViewCache = MdxSourceOptions.EnableResultCache;
			}
		}

        #region Core Properties
		/// <summary>
		/// Kept so initialization can read the configured catalog and cube names, and so the
		/// constructor can read the cache switch.
		/// </summary>
		public MdxDataSourceOptions MdxSourceOptions { get; private set; }
        public MdxSettings MdxSettings { get; set; }
		/// <summary>
		/// Null until OnCatalogChanged finds a catalog by name. ClearCatalogCache resets it, and
		/// OnSetCube and OnSetMeasureGroup refuse to run while it is null.
		/// </summary>
		public Catalog Catalog { get; protected set; }
        private bool _useResultViewCache;

        /// <summary>
        /// One provider slot per non-empty dimension axis, columns first, at most two.
        /// UpdateMdxAxesItems inserts or removes null slots as axes gain or lose elements, and
        /// GetMdxAxis fills a slot when that axis is rebuilt.
        /// </summary>
        private IList<MdxDimensionAxisProvider> _mdxAxes = new List<MdxDimensionAxisProvider>();
        /// <summary>
        /// Serializes additions to CubeCache from member-discovery continuations, which can run on
        /// pool threads, and guards the level-loaded check in PreloadLevelMembers.
        /// </summary>
        private object _locker = new object();

        #endregion

        #region Public methods

        /// <summary>
        /// Throws before initialization. After that, OnCatalogChanged either returns the cubes
        /// already cached for the same catalog or clears the cache and loads the cubes of the newly
        /// named catalog.
        /// </summary>
        public Task<IList<Cube>> SetCatalog(string catalogName)
		{
			if (!IsInitialized)
				throw new InvalidOperationException("Data source is not initialized.");
            return OnCatalogChanged(catalogName);
        }

        /// <summary>
        /// Walks the position tree depth-first and clears the child map of each node whose
        /// PositionItemIndex equals maxValidIndex, which drops expansion state at that depth and
        /// below. For example, with maxValidIndex 1 a node at index 0 recurses into its children,
        /// each child at index 1 is emptied, and nothing deeper is visited. If no node matches, the
        /// walk ends at the leaves because their Values are empty.
        /// </summary>
        private void RemovePositionsAtIndex(PositionItemInfo<string, object> hostPosition, int maxValidIndex)
        {
            if (hostPosition.PositionItemIndex == maxValidIndex)
            {
                hostPosition.Clear();
            }
            else
            {
                foreach (var positionItem in hostPosition.Values)
                {
                    RemovePositionsAtIndex(positionItem, maxValidIndex);
                }
            }
        }
        
        /// <summary>
        /// Builds the slicer input from three filter lists and passes them on in column, row,
        /// slicer order. Each element's name is copied, and only member names that CubeCache knows
        /// and whose Scope has no value are kept. Names missing from the cache are dropped as well,
        /// yet the element stays even with an empty list. For example, members [A, B] where B has a
        /// scope give an element holding [A]. The input lists are not modified.
        /// </summary>
        private MdxSlicerAxisProvider CreateSlicerAxis(
            IList<AxisElement> columnsFilters, IList<AxisElement> rowsFilters, IList<AxisElement> filterFilters,
            MdxSettings mdxSettings)
        {
            IList<AxisElement> slicerFilters = new List<AxisElement>();

            foreach (AxisElement filterElement in filterFilters)
            {
                AxisElement slicerFilterElement = new AxisElement(filterElement.Name, new List<string>());
                for (int i = 0; i < filterElement.MemberNames.Count; i++)
                {
                    string memberUniqueName = filterElement.MemberNames[i];
                    Member member = null;
                    if (CubeCache.TryGetMember(memberUniqueName, out member))
                    {
                        if (!member.Scope.HasValue)
                        {
                            slicerFilterElement.MemberNames.Add(memberUniqueName);
                        }
                    }
                }
                slicerFilters.Add(slicerFilterElement);
            }

            IList<AxisElement> rowFilters = new List<AxisElement>();

            foreach (AxisElement filterElement in rowsFilters)
            {
                AxisElement slicerFilterElement = new AxisElement(filterElement.Name, new List<string>());
                for (int i = 0; i < filterElement.MemberNames.Count; i++)
                {
                    string memberUniqueName = filterElement.MemberNames[i];
                    Member member = null;
                    if (CubeCache.TryGetMember(memberUniqueName, out member))
                    {
                        if (!member.Scope.HasValue)
                        {
                            slicerFilterElement.MemberNames.Add(memberUniqueName);
                        }
                    }
                }
                rowFilters.Add(slicerFilterElement);
            }

            IList<AxisElement> columnFilters = new List<AxisElement>();

            foreach (AxisElement filterElement in columnsFilters)
            {
                AxisElement slicerFilterElement = new AxisElement(filterElement.Name, new List<string>());
                for (int i = 0; i < filterElement.MemberNames.Count; i++)
                {
                    string memberUniqueName = filterElement.MemberNames[i];
                    Member member = null;
                    if (CubeCache.TryGetMember(memberUniqueName, out member))
                    {
                        if (!member.Scope.HasValue)
                        {
                            slicerFilterElement.MemberNames.Add(memberUniqueName);
                        }
                    }
                }
                columnFilters.Add(slicerFilterElement);
            }
            return new MdxSlicerAxisProvider(this, columnFilters, rowFilters, slicerFilters, mdxSettings);
        }

        /// <summary>
        /// Discovers the members of one level through a new provider instance and returns the
        /// provider's task unchanged. The caching continuation is not awaited by the caller and
        /// uses default scheduling, so the returned task can complete before the members reach
        /// CubeCache.
        /// </summary>
        public override Task<IEnumerable<Member>> GetMembersOfLevel(string levelUniqueName)
        {
            IList<KeyValueItem> properties = GetProviderDefaultProperties();
            IList<KeyValueItem> restrictions = GetProviderDefaultRestrictions();
            // When the base returns no restriction list, the discover call runs without the level
            // restriction, and the same holds in the sibling methods below.
            if (restrictions != null)
                restrictions.Add(new KeyValueItem { Key = "LEVEL_UNIQUE_NAME", Value = levelUniqueName });

            IOlapDiscoverDataProvider mdxProvider = DataProviderFactory.CreateDataProvider();
            Task<IEnumerable<Member>> result = mdxProvider.DiscoverMembersAsync(properties, restrictions);

            // Loaded members are added to CubeCache under _locker. If the discover task faults,
            // t.Result throws inside this continuation before the lock is taken, and the returned
            // task is unaffected.
            result.ContinueWith(t =>
            {
                var members = t.Result;
                Monitor.Enter(_locker);
                var cache = CubeCache;
                foreach (var member in members)
                {
                    cache.AddMember(member);
                }
                Monitor.Exit(_locker);
            });

            return result;
        }


        /// <summary>
        /// Same discover-and-cache pattern as GetMembersOfLevel, restricted by hierarchy unique
        /// name. The continuation here is synchronous, as the comment below explains.
        /// </summary>
        public override Task<IEnumerable<Member>> GetMembersOfHierarchy(string hierarchyUniqueName)
        {
            IList<KeyValueItem> properties = GetProviderDefaultProperties();
            IList<KeyValueItem> restrictions = GetProviderDefaultRestrictions();
            if (restrictions != null)
                restrictions.Add(new KeyValueItem { Key = "HIERARCHY_UNIQUE_NAME", Value = hierarchyUniqueName });

            IOlapDiscoverDataProvider mdxProvider = DataProviderFactory.CreateDataProvider();
            Task<IEnumerable<Member>> result = mdxProvider.DiscoverMembersAsync(properties, restrictions);

            // Run on the completing thread ahead of the caller's own synchronous continuation, so
            // the members are in CubeCache when the caller looks them up (the filter selector's
            // tree finds its roots there).
            result.ContinueWith(t =>
            {
                var members = t.Result;
                Monitor.Enter(_locker);
                var cache = CubeCache;
                foreach (var member in members)
                {
                    cache.AddMember(member);
                }

                Monitor.Exit(_locker);
            }, TaskContinuationOptions.ExecuteSynchronously);
            
            return result;
        }

        /// <summary>
        /// Discovers members relative to one member, using its unique name and a TREE_OP
        /// restriction. It then preloads the whole level of the first returned member. The returned
        /// task is the discover task itself, so callers do not wait for that preload.
        /// </summary>
        public override Task<IEnumerable<Member>> GetMembersOfMember(string memberUniqueName)
        {
            IList<KeyValueItem> properties = GetProviderDefaultProperties();
            IList<KeyValueItem> restrictions = GetProviderDefaultRestrictions();
            if (restrictions != null)
            {
                restrictions.Add(new KeyValueItem { Key = "MEMBER_UNIQUE_NAME", Value = memberUniqueName });
                restrictions.Add(new KeyValueItem { Key = "TREE_OP", Value = "1" } );
            }

            IOlapDiscoverDataProvider mdxProvider = DataProviderFactory.CreateDataProvider();
            Task<IEnumerable<Member>> result = mdxProvider.DiscoverMembersAsync(properties, restrictions);

            // Load siblings in a separate code path
            result.ContinueWithTask((t) => PreloadLevelMembers(t.Result));
            return result;
        }

        /// <summary>
        /// Reads the first member under the lock. If CubeCache does not yet mark that member's
        /// level as loaded, it releases the lock and returns a task that loads the level through
        /// GetMembersOfLevel and then yields the original members. Otherwise, and also for an empty
        /// sequence, it returns an already completed task holding the members.
        /// </summary>
        private Task<IEnumerable<Member>> PreloadLevelMembers(IEnumerable<Member> members)
        {
            List<Member> firstMember = new List<Member>();
            Monitor.Enter(_locker);
            // The loop reads at most one element, so a lazily produced sequence is not fully
            // enumerated here.
            foreach (var m in members)
            {
                firstMember.Add(m); 
                break;
            }
            if (firstMember.Count > 0)
            {
                var levelUname = firstMember[0].LevelUniqueName;
                if (!CubeCache.IsLevelLoaded(levelUname))
                {
                    // The lock is released before the level fetch starts, so the check does not
                    // hold _locker while GetMembersOfLevel's own continuation waits to take it.
                    Monitor.Exit(_locker);
                    // The continuation ignores t1's outcome and returns members, so a failed level
                    // load still completes with the original members.
                    return GetMembersOfLevel(levelUname).ContinueWith((t1) => { return members; });
                }
            }
            Monitor.Exit(_locker);

            TaskCompletionSource<IEnumerable<Member>> result = new TaskCompletionSource<IEnumerable<Member>>();
            result.SetResult(members);
            return result.Task;
        }

        /// <summary>
        /// Copies cached ordinals from CubeCache onto every member of every tuple on every result
        /// axis. Members not found in the cache keep their current Ordinal, and an empty result is
        /// left alone.
        /// </summary>
        private void UpdateAxisMemberSortKeys(Result result)
        {
            if (result.IsEmpty)
                return;


            foreach (var axis in result.Axes)
            {
                var axisTuples = axis.Tuples;
                for (int i = 0; i < axisTuples.Count; i++)
                {
                    var members = axisTuples[i].Members;
                    for (int j = 0; j < members.Count; j++)
                    {
                        var member = members[j];
                        int ordinal;
                        if (CubeCache.TryGetMemberOrdinal(member.UniqueName, out ordinal))
                        {
                            member.Ordinal = ordinal;
                        }
                    }
                }
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Called when the measures change. For each axis that is present, in columns-then-rows
        /// order, if the measure list is on that axis at a known index, the cached position tree is
        /// cleared at the level just before the measure list. For example, with the measure list at
        /// index 2 on columns, nodes at index 1 of slot 0 lose their children.
        /// </summary>
        private void UpdateAxisProvidersCache(bool hasColumns, bool hasRows)
        {
            int axisIndex = 0;

            int masureListIndex = MeasureListIndex;

            // If there is columns axis
            if (hasColumns)
            {
                MdxDimensionAxisProvider mdxAxisProvider = GetAxisProvider(axisIndex);

                if (mdxAxisProvider != null && MeasureListLocation == MeasureListLocation.Columns && masureListIndex > -1)
                {
                    // If msearures are not shown on the rows then measure list is shown for the columns (and hence removed)
                    PositionItemInfo<string, object> axisRootInfo = mdxAxisProvider.RootPositionInfo;

                    if (axisRootInfo != null)
                    {
                        RemovePositionsAtIndex(axisRootInfo, masureListIndex - 1);
                    }
                }
                // Rows use slot 1 when columns exist and slot 0 otherwise, which matches how
                // _mdxAxes is laid out.
                axisIndex++;
            }

            if (hasRows)
            {
                MdxDimensionAxisProvider mdxAxisProvider = GetAxisProvider(axisIndex);

                if (mdxAxisProvider != null && MeasureListLocation == MeasureListLocation.Rows && masureListIndex > -1)
                {
                    PositionItemInfo<string, object> axisRootInfo = mdxAxisProvider.RootPositionInfo;
                    if (axisRootInfo != null)
                    {
                        RemovePositionsAtIndex(axisRootInfo, masureListIndex - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Copies each result axis's root position tree into the provider of the same slot, so a
        /// later rebuild of that axis starts from the current expansion state. The parameter order
        /// is rows then columns, and callers pass hasRows first.
        /// </summary>
        private void UpdateAxisProvidersCache(Result result, bool hasRows, bool hasColumns)
        {
            int axisIndex = 0;
            
            // If there is columns axis
            if (hasColumns)
            {
                // A result with fewer axes than expected, such as an empty result with no axes,
                // leaves that provider untouched.
                Axis columnsResultAxis = (axisIndex < result.Axes.Count) ? result.Axes[axisIndex] : null;
                MdxDimensionAxisProvider mdxAxisProvider = (columnsResultAxis != null) ? GetAxisProvider(axisIndex): null;

                if (mdxAxisProvider != null)
                    mdxAxisProvider.RootPositionInfo = columnsResultAxis.PositionResolver.RootPositionInfo;
                axisIndex++;
            }

            // If there is rows axis
            if (hasRows)
            {
                Axis rowsResultAxis = (axisIndex < result.Axes.Count) ? result.Axes[axisIndex] : null;
                MdxDimensionAxisProvider mdxAxisProvider = (rowsResultAxis != null) ? GetAxisProvider(axisIndex) : null;

                if (mdxAxisProvider != null)
                    mdxAxisProvider.RootPositionInfo = rowsResultAxis.PositionResolver.RootPositionInfo;

                axisIndex++;
            }
        }

        /// <summary>
        /// Applies pending expand requests, then pending collapse requests, and returns the partial
        /// axes that still need a server query. With the view cache on, each expand is first tried
        /// on ResultView. If the view already holds the children, the view, Result, ordinals and
        /// provider trees update at once and no query is needed. Positions the view cannot serve,
        /// or every position when the cache is off, are grouped by axis name in axisPositionsMap
        /// for the caller.
        /// </summary>
        private IList<IMdxAxis> ExpandCollapseTupleMembers(bool hasColumns, bool hasRows, bool useResultViewCahce, out IDictionary<string, IList<PositionInfo>> axisPositionsMap)
        {
            axisPositionsMap = new Dictionary<string, IList<PositionInfo>>();

            // ---------------------------------------------
            // Build up the positionss to expand
            // ---------------------------------------------
            var positionsToExpand = GetPositionsToExpand();
            for (int i = 0; i < positionsToExpand.Count; i++)
            {
                var positionInfo = positionsToExpand[i];

                IList<PositionInfo> positionInfos;
                // Every axis named by a request gets a map entry, even when the view serves all
                // its positions, so an entry may hold an empty list.
                if (!axisPositionsMap.TryGetValue(positionInfo.AxisName, out positionInfos))
                {
                    positionInfos = new List<PositionInfo>();
                    axisPositionsMap.Add(positionInfo.AxisName, positionInfos);
                }

                if (useResultViewCahce)
                {
                    // The view is created lazily from the current Result, which serves as both its
                    // full and its visible result.
                    if (ResultView == null)
                    {
                        ResultView = new ResultView(Result, Result, hasColumns, hasRows);
                    }

                    var extendedResultView = ResultView.ExpandTupleMember(positionInfo.AxisName, positionInfo.TupleIndex, positionInfo.MemberIndex);
                    // A null view means the view lacks the child data for this position, so the
                    // position is left for the query.
                    if (extendedResultView == null)
                    {
                        positionInfos.Add(positionInfo);
                    }
                    else
                    {
                        var originalResultView = ResultView;
                        ResultView = extendedResultView;
                        // Expansion flags from the old view are carried over before the new
                        // position is marked, so earlier expansions on this axis stay expanded.
                        ResultViewHelper.SyncPositionExpansionState(positionInfo.AxisName, originalResultView, ResultView);
                        ResultViewHelper.SetPositionIsExpaned(positionInfo.AxisName, positionInfo.TupleIndex, positionInfo.MemberIndex, true, ResultView);
                        Result = ResultView.VisibleResult;
                        UpdateAxisMemberSortKeys(Result);
                        // Provider trees follow the visible result so the next GetMdxAxis rebuild
                        // starts from this expansion state.
                        UpdateAxisProvidersCache(ResultView.VisibleResult, hasRows, hasColumns);
                    }
                }
                else
                {
                    positionInfos.Add(positionInfo);
                }
            }

            // ---------------------------------------------
            // Build up the positions to collapse
            // ---------------------------------------------
            CollapseTupleMembers(hasColumns, hasRows, useResultViewCahce);

            // ---------------------------------------------
            // Build the axis to get data for
            // ---------------------------------------------
            IList<IMdxAxis> axisToQuery = new List<IMdxAxis>();

            foreach (var positionEntry in axisPositionsMap)
            {
                Axis resultAxis = GetResultAxis(positionEntry.Key);
                if (resultAxis != null)
                {
                    // Pending position registrations are completed before tuples and host items
                    // are looked up below.
                    if (resultAxis.PositionResolver.HasUnregisterdPositions )
                    {
                        resultAxis.PositionResolver.CompleteRegisterPositions();
                    }

                    // The provider slot comes from the axis's place in Result.Axes, so a rows-only
                    // result resolves rows to slot 0.
                    int resultAxisIndex = Result.Axes.IndexOf(resultAxis);
                    MdxDimensionAxisProvider mdxAxisProvider = GetAxisProvider(resultAxisIndex);
                    IMdxAxis mdxAxis = mdxAxisProvider.CreateAxis(resultAxisIndex);

                    // Axis provider is recreated to set the correct positions to provide axis data for only. Otherwise we would get the data for all already pre-loaded elements of the axis.
                    IList<IPositionItem<string, object>> axisElements = new List<IPositionItem<string, object>>();
                    foreach (var pos in positionEntry.Value)
                    {
                        // Requests whose tuple index is past the end of the axis are skipped, for
                        // example a request left over after the axis shrank.
                        if (pos.TupleIndex < resultAxis.Tuples.Count)
                        {
                            IPosition<string, object> axisPosition = resultAxis.Tuples[pos.TupleIndex];
                            IPositionItem<string, object> positionItem = axisPosition[pos.MemberIndex];
                            axisElements.Add(positionItem);
                            // Without the view cache the full query shows the expansion: it is
                            // marked on the position, as a collapse is cleared there.
                            var hostPosition = resultAxis.PositionResolver.GetHostPositionItemInfo(axisPosition, pos.MemberIndex);
                            PositionItemInfo<string, object> expandedPosition;
                            if (!useResultViewCahce && hostPosition != null && hostPosition.TryGetValue(positionItem.Key, out expandedPosition))
                                expandedPosition.IsExpanded = true;
                        }
                    }
                    // An axis whose requests were all skipped adds nothing to the query list.
                    if (axisElements.Count > 0)
                    {
                        mdxAxisProvider = new MdxDimensionAxisProvider(resultAxis, mdxAxisProvider.MdxSettings, axisElements);
                        IMdxAxis axis = mdxAxisProvider.ExtendAxis(mdxAxis, mdxAxis.AxisIndex);
                        axisToQuery.Add(axis);
                    }
                }
            }

            // Emptying the list here means a later OnUpdate with nothing else pending takes the
            // no-change path.
            GetPositionsToExpand().Clear();
            return axisToQuery;
        }

        /// <summary>
        /// Returns null when the dimension axis is empty. With rebuildAxis set, a new provider is
        /// built from the current elements and stored in its slot. It reuses the previous
        /// provider's root position tree, so existing expansion state carries into the new axis.
        /// Otherwise the stored provider is reused as is. Index 0 takes the column axis settings
        /// and any other index the row settings.
        /// </summary>
        private IMdxAxis GetMdxAxis(IList<ICoreOlapElement> axisToUpdate, bool rebuildAxis, int axisIndex)
        {
            MdxDimensionAxisProvider axisProvider = null;
            if (axisToUpdate.Count > 0)
            {
                axisProvider = GetAxisProvider(axisIndex);
                if (rebuildAxis)
                {
                    PositionItemInfo<string, object> rootPositionInfo = null;
                    if (axisProvider != null)
                    {
                        rootPositionInfo = axisProvider.RootPositionInfo;
                    }

                    var mdxDimensionAxisSettings = (axisIndex == 0) ? this.MdxSettings.ColumnsAxisSettings : this.MdxSettings.RowsAxisSettings;

                    axisProvider = new MdxDimensionAxisProvider(this, mdxDimensionAxisSettings, axisToUpdate, rootPositionInfo);
                    // SetAxisProvider writes into an existing slot, so UpdateMdxAxesItems must
                    // already have inserted one at this index.
                    SetAxisProvider(axisIndex, axisProvider);
                }
            }
            return (axisProvider != null) ? axisProvider.CreateAxis(axisIndex) : null;
        }

        /// <summary>
        /// Applies pending collapse requests while a Result exists. With the view cache on,
        /// ResultView.CollapseTupleMember yields the new view, and Result, ordinals and provider
        /// trees follow it. Without the cache, the matching child position is marked not expanded
        /// so the next full query leaves its children out. Requests are grouped by axis name first,
        /// as in the expand path.
        /// </summary>
        private void CollapseTupleMembers(bool hasColumns, bool hasRows, bool useResultViewCahce)
        {
            if (Result != null)
            {
                IDictionary<string, IList<PositionInfo>> axisPositionsMap = new Dictionary<string, IList<PositionInfo>>();
                var positionsToCollapse = GetPositionsToCollapse();
                for (int i = 0; i < positionsToCollapse.Count; i++)
                {
                    var positionInfo = positionsToCollapse[i];

                    IList<PositionInfo> positionInfos;
                    if (!axisPositionsMap.TryGetValue(positionInfo.AxisName, out positionInfos))
                    {
                        positionInfos = new List<PositionInfo>();
                        axisPositionsMap.Add(positionInfo.AxisName, positionInfos);
                    }

                    positionInfos.Add(positionInfo);

                    if (useResultViewCahce)
                    {
                        if (ResultView == null)
                        {
                            ResultView = new ResultView(Result, Result, hasColumns, hasRows);
                        }
                        else
                        {
                            // Each collapse builds on the view left by the previous one, so
                            // several collapses on one axis are applied in list order.
                            ResultView = ResultView.CollapseTupleMember(positionInfo.AxisName, positionInfo.TupleIndex, positionInfo.MemberIndex);
                            Result = ResultView.VisibleResult;
                            UpdateAxisMemberSortKeys(Result);
                            UpdateAxisProvidersCache(ResultView.VisibleResult, hasRows, hasColumns);
                        }
                    }
                }

                IList<Axis> collapsedResultAxes = new List<Axis>();

                foreach (var positionEntry in axisPositionsMap)
                {
                    var resultAxis = GetResultAxis(positionEntry.Key);
                    if (resultAxis != null)
                    {
                        // Registrations are completed before GetHostPositionItemInfo is used for
                        // the tuples below.
                        if (resultAxis.PositionResolver.HasUnregisterdPositions)
                        {
                            resultAxis.PositionResolver.CompleteRegisterPositions();
                        }

                        if (!collapsedResultAxes.Contains(resultAxis))
                        {
                            collapsedResultAxes.Add(resultAxis);
                        }

                        if (!useResultViewCahce)
                        {
                            foreach (var pos in positionEntry.Value)
                            {
                                if (pos.TupleIndex < resultAxis.Tuples.Count)
                                {
                                    var resultTuple = resultAxis.Tuples[pos.TupleIndex];
                                    var resultAxisMember = resultTuple[pos.MemberIndex];
                                    var hostPosition = resultAxis.PositionResolver.GetHostPositionItemInfo(resultTuple, pos.MemberIndex);
                                    // The host item's children are searched by key for the
                                    // collapsed member. If none matches, nothing changes for that
                                    // request.
                                    var expandedPosition = hostPosition.Values.Where(pi => pi.Key == resultAxisMember.Key).FirstOrDefault();
                                    if (expandedPosition != null)
                                    {
                                        expandedPosition.IsExpanded = false;
                                    }
                                }
                            }
                        }
                    }
                }

                // Provider trees are refreshed from Result after the flags change, so the next
                // axis rebuild carries the collapsed state into the query.
                if (!useResultViewCahce && !Result.IsEmpty)
                {
                    UpdateAxisProvidersCache(Result, hasRows, hasColumns);
                }
                GetPositionsToCollapse().Clear();
            }
        }

        /// <summary>
        /// Resets the catalog, the cube list and the cube metadata cache together, so nothing from
        /// the previous catalog survives a switch.
        /// </summary>
        private void ClearCatalogCache()
        {
            Catalog = null;
            Cubes = new ArrayListCollection<Cube>();
            ClearCubeCache();
        }

        /// <summary>
        /// Discovers catalogs without restrictions through a new provider. The continuation stores
        /// them in Catalogs and passes the discover task on. OnInitialize and OnCatalogChanged rely
        /// on Catalogs being filled by the time this task finishes.
        /// </summary>
        protected virtual Task<IEnumerable<Catalog>> LoadCatalogs()
        {
            IOlapDiscoverDataProvider mdxProvider = DataProviderFactory.CreateDataProvider();
            IList<KeyValueItem> properties = GetProviderDefaultProperties(); 
            var result = mdxProvider.DiscoverCatalogsAsync(properties, null).ContinueWithTask((t) =>
            {
                Catalogs = ToArrayListCollection(t.Result);
                return t;
            });
            return result;
        }

        /// <summary>
        /// Called on catalog changed
        /// </summary>
        protected virtual Task<IList<Cube>> OnCatalogChanged(string catalogName)
        {
            if (string.IsNullOrEmpty(catalogName))
            {
                if (catalogName == null)
                {
                    throw new System.ArgumentNullException("catalogName");
                }
                else
                {
                    throw new InvalidOperationException("catalogName cannot be empty.");
                }
            }

            TaskCompletionSource<IList<Cube>> setCatalogCompleted = new TaskCompletionSource<IList<Cube>>();

            if (Catalog != null)
            {
                if (Catalog.Name == catalogName)
                {
                    setCatalogCompleted.SetResult(Cubes);
                    return setCatalogCompleted.Task;
                }
                ClearCatalogCache();
            }

            foreach (var catalog in Catalogs)
            {
                if (catalog.Name == catalogName)
                {
                    Catalog = catalog;
                    break;
                }
            }

            // After ClearCatalogCache the cube list is empty, so switching catalogs reloads cubes.
            // The else branch covers a first selection made when Cubes was already filled.
            if (Cubes == null || Cubes.Count == 0)
            {
                LoadCubes(catalogName).ContinueWith((t1) =>
                {
                    // The load's exception or result is forwarded to the returned task, so callers
                    // see LoadCubes' outcome through it.
                    if (t1.Exception == null)
                        setCatalogCompleted.SetResult(t1.Result);
                    else
                        setCatalogCompleted.SetException(t1.Exception);
                });
            }
            else
            {
                setCatalogCompleted.SetResult(Cubes);
            }
            return setCatalogCompleted.Task;
        }

        /// <summary>
        /// Runs the startup chain. It hooks the four collection-changed handlers, loads catalogs,
        /// and then, depending on which names the options give, stops after the catalogs, stops
        /// after selecting the catalog, or selects the cube and initializes the axes. The two early
        /// exits finish initialization with an empty Result and view and a null tree. A call after
        /// initialization returns the existing tree at once.
        /// </summary>
        protected override Task<MetadataTreeItem> OnInitialize()
        {
            TaskCompletionSource<MetadataTreeItem> tcs = new TaskCompletionSource<MetadataTreeItem>();
            if (IsInitialized)
            {
                tcs.SetResult(MetadataTree);
                return tcs.Task;
            }

            var catalogName = MdxSourceOptions.Catalog;
            var cubeName = MdxSourceOptions.Cube;

            // set some handlers
            ((INotifyCollectionChanged)ColumnAxis).CollectionChanged += ColumnsAxisChanged;
            ((INotifyCollectionChanged)RowAxis).CollectionChanged += RowsAxisChanged;
            ((INotifyCollectionChanged)Filters).CollectionChanged += FiltersAxisChanged;
            ((INotifyCollectionChanged)Measures).CollectionChanged += MeasuresAxisChanged;

            Task<IEnumerable<Catalog>> initTask;

            initTask = LoadCatalogs();

            if (string.IsNullOrEmpty(catalogName))
            {
                initTask.ContinueWith((t) =>
                {
                    if (t.Exception == null)
                    {
                        InitializeCompleted();
                        // An empty Result, paired with a view that has neither columns nor rows,
                        // gives OnUpdate and the view cache a non-null starting point.
                        var resultAndri = new Result { IsEmpty = true };
                        ResultView = new ResultView(resultAndri, resultAndri, false, false);
                        Result = resultAndri;
                        tcs.SetResult(null);
                    }
                    else
                    {
                        // Catalog load failures are raised through RaiseInitializationError as
                        // well as faulting the returned task.
                        RaiseInitializationError(t.Exception);
                        tcs.SetException(t.Exception);
                    }
                });

                return tcs.Task;
            }

            // A catalog load failure is turned into a faulted task, so OnCatalogChanged is not
            // called without catalogs.
            var loadCubesTask = initTask.ContinueWithTask<IEnumerable<Catalog>, IList<Cube>>((t) => 
            {
                if (t.Exception == null)
                {
                    return OnCatalogChanged(catalogName);
                }
                else
                {
                    var task = new TaskCompletionSource<IList<Cube>>();
                    task.SetException(t.Exception);
                    return task.Task;
                }
            });

			// if cube name is not provided - complete the initialization without a cube and return
			if (string.IsNullOrEmpty(cubeName))
			{
                // Unlike the catalog-only path, a failure here only faults the returned task and
                // raises no initialization error.
                loadCubesTask.ContinueWith((t) =>
                {
                    if (t.Exception == null)
                    {
                        InitializeCompleted();
                        var resultAndri = new Result { IsEmpty = true };
                        ResultView = new ResultView(resultAndri, resultAndri, false, false);
                        Result = resultAndri;
                        tcs.SetResult(null);
                    }
                    else
                    {
                        tcs.SetException(t.Exception);
                    }
                });
                return tcs.Task;
			}

			var onSetCubeTask = loadCubesTask.ContinueWithTask<IList<Cube>, MetadataTreeItem>((t) =>
			{
				// OnSetCube checks that a catalog is set and then delegates to the base class.
				return OnSetCube(cubeName);
			});

            // The axes are initialized after the cube is set, and the returned task is the one
            // from InitializeAxes.
            return onSetCubeTask.ContinueWithTask((t) => InitializeAxes());
        }

        /// <summary>
        /// Turns pending changes into a new Result. With nothing pending it returns the current
        /// Result, and with no columns, rows or measures it installs an empty result. Otherwise it
        /// consumes the change flags, rebuilds changed axis providers, applies expand and collapse
        /// requests, and builds the slicer. When the view cache applies, only partial queries for
        /// newly expanded positions run and are merged per axis. In every other case one full query
        /// replaces the view.
        /// </summary>
        protected override Task<Result> OnUpdate()
        {
            bool hasPositionsToExpand = GetPositionsToExpand().Count > 0;
            bool hasPositionsToCollapse = GetPositionsToCollapse().Count > 0;
            bool hasSelectionChanges = MembersSelectionChangedList.Count > 0;

            // Each check reads either a flag set by a collection-changed handler or a pending list
            // that callers fill.
            if (!IsColumnsAxisChanged &&
                !IsRowsAxisChanged &&
                !IsMeasuresAxisChanged &&
                !IsFiltersAxisChanged &&
                !hasPositionsToExpand &&
                !hasPositionsToCollapse &&
                !hasSelectionChanges)
            {
                TaskCompletionSource<Result> tcsNoChange = new TaskCompletionSource<Result>();
                tcsNoChange.SetResult(Result);
                return tcsNoChange.Task;
            }            

            bool hasColumns = ColumnAxis.Count > 0;
            bool hasRows = RowAxis.Count > 0;
            bool measuresOrFiltersChanged;

            // With every dimension and the measures empty, no query is sent. The empty result
            // resets the view and provider trees and clears pending changes.
            if (RowAxis.Count == 0 && ColumnAxis.Count == 0 && Measures.Count == 0)
            {
                var resultAndRi = new Result { IsEmpty = true };
                var emptyTask = new TaskCompletionSource<Result>();
                emptyTask.SetResult(resultAndRi);
                ResultView = new ResultView(resultAndRi, resultAndRi, false, false);
                Result = resultAndRi;
                UpdateAxisMemberSortKeys(resultAndRi);
                UpdateAxisProvidersCache(ResultView.VisibleResult, hasRows, hasColumns);
                ClearPendingChanges();
                return emptyTask.Task;
            }
            else
            {
                // A measure change can move or remove the measure list, so provider trees are
                // trimmed before the providers are reused below.
                if (IsMeasuresAxisChanged)
                {
                    // update axis provider caches
                   UpdateAxisProvidersCache(hasColumns, hasRows);
                }

                // Measure and filter changes are consumed here; kept in a local, both force the
                // full query path below.
                measuresOrFiltersChanged = IsMeasuresAxisChanged || IsFiltersAxisChanged;
                IsMeasuresAxisChanged = false;
                IsFiltersAxisChanged = false;

                IsMeasureListLocationChanged = false;
            }

            bool useResultViewCache = false;
            // The result view cache is only valid while the column, row, measure and filter sets
            // are unchanged.
            if (_useResultViewCache && !IsColumnsAxisChanged && !IsRowsAxisChanged && !measuresOrFiltersChanged)
            {
                useResultViewCache = true;
            }

            IMdxAxis mdxColumsAxis = null;
            IMdxAxis mdxRowsAxis = null;

            // columns
            int axisIndex = 0;
            // A changed columns axis is rebuilt into slot 0 and an unchanged one reuses its
            // provider. Null means there are no columns.
            mdxColumsAxis = GetMdxAxis(ColumnAxis, IsColumnsAxisChanged, axisIndex);
            IsColumnsAxisChanged = false;

            if (mdxColumsAxis != null)
            {
                // Query axis numbers follow this running count. Rows become axis 1 behind columns
                // or axis 0 on their own, and the slicer takes the next number.
                axisIndex++;
            }
            
            // rows
            mdxRowsAxis = GetMdxAxis(RowAxis, IsRowsAxisChanged, axisIndex);
            // Both axis flags are cleared only after their providers are rebuilt, because
            // GetMdxAxis reads them as its rebuild switch.
            IsRowsAxisChanged = false;

            if (mdxRowsAxis != null)
            {
                mdxRowsAxis.AxisIndex = axisIndex;
                axisIndex++;
            }

            IDictionary<string, IList<PositionInfo>> axisPositionsToExpand;

            // Expands served from the cached view and all collapses are applied here, before any
            // query. axisPositionsToExpand keeps, per axis name, the positions that still need
            // data.
            IList<IMdxAxis> axisToQuery = ExpandCollapseTupleMembers(hasColumns, hasRows, useResultViewCache, out axisPositionsToExpand);

            // The slicer is rebuilt on every update from the current filter lists.
            MdxSlicerAxisProvider sliceProvider = CreateSlicerAxis(ColumnFilters, RowFilters, FilterFilters, this.MdxSettings);

            IMdxAxis slicerAxis = sliceProvider.CreateAxis(axisIndex);

            var queryBuilder = new MdxQueryBuilder(this.MdxSettings);
            
            IList<KeyValueItem> properties = GetProviderDefaultProperties();
            IList<KeyValueItem> restrictions = GetProviderDefaultRestrictions();

            // The factory's provider is cast to the execute interface, so the factory must return
            // a provider that implements both discovery and execution.
            IOlapExecuteCommandProvider mdxProvider = (IOlapExecuteCommandProvider)DataProviderFactory.CreateDataProvider();

            // Partial queries apply only when the cache is usable and no member selection changed.
            // Otherwise control falls through to the full query.
            if (useResultViewCache && !MembersSelectionChangedList.Any())
            {
                // --------------------------------
                // handle expanded / collapsed positions by getting more data if need be
                // --------------------------------
                if (hasPositionsToExpand || hasPositionsToCollapse)
                {
                    Task<Result> resultTask = null;

                    // if there are changes on the columns axes
                    if(mdxColumsAxis != null)
                    {
                        // Partial axes are matched to the dimension axis by AxisIndex. Null means
                        // no column position needs data.
                        var columnPositionsToExpand = axisToQuery.Where(a => a.AxisIndex == mdxColumsAxis.AxisIndex).FirstOrDefault();


                        IList<PositionInfo> columnsPostiionsToExpand;
                        // The plain positions, looked up by result axis name, are kept so they can
                        // be marked expanded once the data arrives.
                        axisPositionsToExpand.TryGetValue("Axis0", out columnsPostiionsToExpand);

                        if (columnPositionsToExpand != null)
                        {
                            // The query crosses only the newly requested column members with the
                            // current rows axis, so the result carries just the added cells.
                            string mdx = queryBuilder.BuildMdxQuery(columnPositionsToExpand, mdxRowsAxis, slicerAxis, new MdxCalculatedMembersCache(), Cube.Name);
                            resultTask = mdxProvider.ExecuteStatementAsync(mdx, properties, restrictions);
                            resultTask = resultTask.ContinueWithTask((t) =>
                            {
                                if (ResultView == null)
                                {
                                    ResultView = new ResultView(Result, Result, hasColumns, hasRows);
                                }

                                var origResultView = ResultView;
                                // Extend merges the partial result into the view along Axis0, and
                                // Result then points at the merged visible result.
                                ResultView = ResultView.Extend(t.Result, "Axis0");
                                Result = ResultView.VisibleResult;

                                UpdateAxisMemberSortKeys(Result);

                                // Flags from the old view are synced before the requested
                                // positions are marked, as in the local expand path.
                                ResultViewHelper.SyncPositionExpansionState("Axis0", origResultView, ResultView);
                                foreach (var positionInfo in columnsPostiionsToExpand)
                                {
                                    ResultViewHelper.SetPositionIsExpaned(positionInfo.AxisName, positionInfo.TupleIndex, positionInfo.MemberIndex, true, ResultView);
                                }

                                // update axis provider caches
                                UpdateAxisProvidersCache(ResultView.VisibleResult, hasRows, hasColumns);

                                TaskCompletionSource<Result> columnTcs = new TaskCompletionSource<Result>();
                                columnTcs.SetResult(ResultView.VisibleResult);
                                return columnTcs.Task;
                            });
                        }
                    }

                    // if there are changes on the row axes
                    if(mdxRowsAxis != null)
                    {
                        var rowPositionsToExpand = axisToQuery.Where(a => a.AxisIndex == mdxRowsAxis.AxisIndex).FirstOrDefault();

                        // Rows are named Axis1 when the view has columns and Axis0 otherwise,
                        // matching the query's axis numbering.
                        string axisName = (ResultView.HasColumns) ? "Axis1" : "Axis0";
                        IList<PositionInfo> rowPostiionsToExpand;
                        axisPositionsToExpand.TryGetValue(axisName, out rowPostiionsToExpand);

                        if (rowPositionsToExpand != null)
                        {
                            // When a columns query is already chained, the rows query runs after
                            // it and builds the columns axis inside the continuation, after the
                            // columns merge has updated the provider trees.
                            if (resultTask != null)
                            {
                                resultTask = resultTask.ContinueWithTask((t) =>
                                {
                                    var colAxis = GetMdxAxis(ColumnAxis, false, 0);
                                    // The row partial axis crosses with the full columns axis, so
                                    // the rows result covers every visible column.
                                    string mdx = queryBuilder.BuildMdxQuery(colAxis, rowPositionsToExpand, slicerAxis, new MdxCalculatedMembersCache(), Cube.Name);
                                    return mdxProvider.ExecuteStatementAsync(mdx, properties, restrictions);
                                });
                            }
                            else
                            {
                                string mdx = queryBuilder.BuildMdxQuery(mdxColumsAxis, rowPositionsToExpand, slicerAxis, new MdxCalculatedMembersCache(), Cube.Name);
                                resultTask = mdxProvider.ExecuteStatementAsync(mdx, properties, restrictions);
                            }

                            resultTask = resultTask.ContinueWithTask((t) =>
                            {
                                if (ResultView == null)
                                {
                                    ResultView = new ResultView(Result, Result, hasColumns, hasRows);
                                }

                                var origResultView = ResultView;
                                // The rows data merges along axisName, which is Axis0 when the
                                // view has no columns.
                                ResultView = ResultView.Extend(t.Result, axisName);
                                Result = ResultView.VisibleResult;

                                UpdateAxisMemberSortKeys(Result);

                                ResultViewHelper.SyncPositionExpansionState(axisName, origResultView, ResultView);
                                foreach (var positionInfo in rowPostiionsToExpand)
                                {
                                    ResultViewHelper.SetPositionIsExpaned(positionInfo.AxisName, positionInfo.TupleIndex, positionInfo.MemberIndex, true, ResultView);
                                }

                                // update axis provider caches
                                UpdateAxisProvidersCache(ResultView.VisibleResult, hasRows, hasColumns);

                                TaskCompletionSource<Result> rowTcs = new TaskCompletionSource<Result>();
                                rowTcs.SetResult(ResultView.VisibleResult);
                                return rowTcs.Task;
                            });
                        }
                    }

                    // A null task means either every expand was served from the view or only
                    // collapses were pending, so the current Result is returned without a query.
                    if (resultTask != null)
                        return resultTask;
                    else
                    {
                        TaskCompletionSource<Result> resultTcs = new TaskCompletionSource<Result>();
                        resultTcs.SetResult(Result);
                        return resultTcs.Task;
                    }
                }
            }

            // if a drill down amoung the axes occurred we need to clear the selection cache since one axis may not have the selected member the other one does - The selection cache should only work on a per axis basis
            if (MembersSelectionChangedList.Any())
            {
                // Clearing here keeps the selection changes from forcing another full query on the
                // next update.
                MembersSelectionChangedList.Clear();
            }

            // build the mdx query, from the axes built again now that the pending expansions and
            // collapses are marked on their positions
            mdxColumsAxis = GetMdxAxis(ColumnAxis, false, 0);
            // Rows take index 1 behind a columns axis and index 0 on their own.
            mdxRowsAxis = GetMdxAxis(RowAxis, false, (mdxColumsAxis != null) ? 1 : 0);
            // Each query gets a fresh calculated-members cache, so nothing is shared between
            // updates.
            string mdxQuery = queryBuilder.BuildMdxQuery(mdxColumsAxis, mdxRowsAxis, slicerAxis, new MdxCalculatedMembersCache(), Cube.Name); 

            var resultTask2 = mdxProvider.ExecuteStatementAsync(mdxQuery, properties, restrictions);
            
            // The full result becomes both the full and the visible result of a new view,
            // discarding the previous view's cached data.
            return resultTask2.ContinueWith(t => 
             {
                 ResultView = new ResultView(t.Result, t.Result, hasColumns, hasRows);
                 Result = ResultView.VisibleResult;
                 UpdateAxisMemberSortKeys(Result);

                 // update axis provider caches
                 UpdateAxisProvidersCache(ResultView.VisibleResult, hasRows, hasColumns);
                 // Pending changes are cleared only after the full result is installed. The
                 // partial-query path above returns without this step.
                 ClearPendingChanges();
                 return Result;
             }) ;        
        }

        /// <summary>
        /// A catalog is required before a cube can be set, and the base class does the rest.
        /// </summary>
        protected override Task<MetadataTreeItem> OnSetCube(string cubeName)
        {
            if (this.Catalog == null)
                throw new InvalidOperationException("Data source has no Catalog set.");
            return base.OnSetCube(cubeName);
        }

		/// <summary>
		/// Same catalog requirement as OnSetCube, applied before a measure group is set.
		/// </summary>
		protected override Task<MetadataTreeItem> OnSetMeasureGroup(string measureGroupName)
		{
			if (this.Catalog == null)
				throw new InvalidOperationException("Data source has no Catalog set.");
			return base.OnSetMeasureGroup(measureGroupName);
		}

        /// <summary>
        /// Starts six discover calls and the measure group load in parallel on one provider,
        /// installs a fresh CubeMetaItemsCache at once, and fills it when all seven finish. The
        /// continuation casts the tasks by position, so the order they are added in must match the
        /// casts. The measure group task is awaited, but its result is not read here.
        /// </summary>
        protected override Task CacheCubeMetaItems()
        {

            IList<Task> tasks = new List<Task>();
            IList<KeyValueItem> defaultProperties = GetProviderDefaultProperties();
            IList<KeyValueItem> defaultRestrictions = GetProviderDefaultRestrictions();
            
            IOlapDiscoverDataProvider mdxProvider = DataProviderFactory.CreateDataProvider();
            
            tasks.Add(mdxProvider.DiscoverMeasuresAsync(defaultProperties, defaultRestrictions));
            tasks.Add(mdxProvider.DiscoverKpisAsync(defaultProperties, defaultRestrictions));
            tasks.Add(mdxProvider.DiscoverDimensionsAsync(defaultProperties, defaultRestrictions));
            tasks.Add(mdxProvider.DiscoverHierarchiesAsync(defaultProperties, defaultRestrictions));
            tasks.Add(mdxProvider.DiscoverLevelsAsync(defaultProperties, defaultRestrictions));
            tasks.Add(mdxProvider.DiscoverMeasureGroupDimensionsAsync(defaultProperties, defaultRestrictions));
			tasks.Add(LoadMeasureGroups());

            System.Threading.Tasks.Task[] taskArray = new Task[tasks.Count];
            tasks.CopyTo(taskArray, 0);

			TaskFactory taskFactory = new TaskFactory();
            var cubeCache = new CubeMetaItemsCache();
            // CubeCache is replaced before the data arrives, so lookups made during the load see
            // the new cache rather than the previous cube's items.
            this.CubeCache = cubeCache;
            return taskFactory.ContinueWhenAll(taskArray, (t) =>
            {
                Task<IEnumerable <Measure>> mt = (Task<IEnumerable<Measure>>)t[0];
                Task<IEnumerable<Kpi>> kt = (Task<IEnumerable<Kpi>>)t[1];
                Task<IEnumerable<Dimension>> dt = (Task<IEnumerable<Dimension>>)t[2];
                Task<IEnumerable<Hierarchy>> ht = (Task<IEnumerable<Hierarchy>>)t[3];
                Task<IEnumerable<Level>> lt = (Task<IEnumerable<Level>>)t[4];
                Task<IEnumerable<MeasureGroupDimension>> mgdt = (Task<IEnumerable<MeasureGroupDimension>>)t[5];

                cubeCache.Measures = mt.Result;
                cubeCache.DimensionItems = dt.Result;
                cubeCache.HierarchyItems = ht.Result;
                cubeCache.LevelItems = lt.Result;
                cubeCache.Kpis = kt.Result;

                // Measure group dimensions and their derived cache are set only when MeasureGroups
                // is non-null at the time the continuation runs.
                if (this.MeasureGroups != null)
                {
                    cubeCache.MeasureGroupDimensions = mgdt.Result;
                    cubeCache.MeasureGroupDimensionsCache = new MeasureGroupMetaItemsCache(cubeCache.DimensionItems, cubeCache.Measures, cubeCache.Kpis, cubeCache.MeasureGroupDimensions);
                }
            });
        }

        /// <summary>
        /// Copies any sequence into a new ArrayListCollection in enumeration order.
        /// </summary>
        protected ArrayListCollection<T> ToArrayListCollection<T>(IEnumerable<T> enumerable)
        {
            ArrayListCollection<T> ret = new ArrayListCollection<T>();

            foreach (var item in enumerable)
            {
                ret.Add(item);
            }
            return ret;
        }

        /// <summary>
        /// Adds CATALOG_NAME once a catalog is set and CUBE_NAME once a cube is also set, scoping
        /// discover and execute calls to them. A cube without a catalog adds nothing. Callers
        /// extend the returned list with their own restrictions.
        /// </summary>
        public override IList<KeyValueItem> GetProviderDefaultRestrictions()
        {
            IList<KeyValueItem> result = base.GetProviderDefaultRestrictions();

			if (Catalog != null)
			{
				result.Add(new KeyValueItem { Key = "CATALOG_NAME", Value = Catalog.Name });
                if (Cube != null)
                {
                    result.Add(new KeyValueItem { Key = "CUBE_NAME", Value = Cube.Name });
                }
			}
            return result;
        }

        /// <summary>
        /// Marks the columns dirty and keeps the _mdxAxes slots in step with which axes are
        /// non-empty. It also updates the column filter state and the measure list index, then
        /// drops pending Axis0 requests at or beyond the changed member position. For an insert at
        /// index 2, NewStartingIndex is 2 and OldStartingIndex is -1, so requests with MemberIndex
        /// 2 or more are dropped.
        /// </summary>
        private void ColumnsAxisChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            IsColumnsAxisChanged = true;
            // Columns use slot 0 here, and the row axis is passed to decide whether one slot or
            // two exist.
            UpdateMdxAxesItems(0, ColumnAxis, RowAxis);
            UpdateAxisState(e, ColumnFilters);
            UpdateMeasureListIndex(e, ColumnAxis);
            // A Reset is skipped because its starting indexes are -1 and name no position.
            if (e.Action != NotifyCollectionChangedAction.Reset && ColumnAxis != null)
            {
                int validToIndex = Math.Max(e.NewStartingIndex, e.OldStartingIndex);
                UpdateExpandCollapseCache("Axis0", validToIndex);
            }
        }

        private void RowsAxisChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Same steps as ColumnsAxisChanged, for the rows, slot 1 and the row filters.
            IsRowsAxisChanged = true;
            UpdateMdxAxesItems(1, RowAxis, ColumnAxis);
            UpdateAxisState(e, RowFilters);
            UpdateMeasureListIndex(e, RowAxis);
            if (e.Action != NotifyCollectionChangedAction.Reset && RowAxis != null)
            {

                // Rows map to "Axis1" unless ColumnAxis is null or empty, as OnUpdate gives rows
                // index 0 when there are no columns.
                string axisName = (ColumnAxis == null || ColumnAxis.Count == 0) ? "Axis0" : "Axis1";
                int validToIndex = Math.Max(e.NewStartingIndex, e.OldStartingIndex);
                UpdateExpandCollapseCache(axisName, validToIndex);
            }
        }

        /// <summary>
        /// Walks each pending list backward, so RemoveAt does not shift entries that are still to
        /// be checked. A request survives if it is on another axis or its member index is below
        /// validToIndex. With validToIndex 0, every request on the axis is dropped.
        /// </summary>
        private void UpdateExpandCollapseCache(string axisName, int validToIndex)
        {
            IList<PositionInfo> positionsToCollapse = GetPositionsToCollapse();
            for (int i = positionsToCollapse.Count - 1; i >= 0 ; i--)
            {
                PositionInfo positionInfo = positionsToCollapse[i];
                if (positionInfo.AxisName == axisName && (positionInfo.MemberIndex >= validToIndex))
                {
                    positionsToCollapse.RemoveAt(i);
                }
            }
            IList<PositionInfo> positionsToExpand = GetPositionsToExpand();
            for (int i = positionsToExpand.Count - 1; i >= 0; i--)
            {
                PositionInfo positionInfo = positionsToExpand[i];
                if (positionInfo.AxisName == axisName && (positionInfo.MemberIndex >= validToIndex))
                {
                    positionsToExpand.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Keeps the number of _mdxAxes slots tracking the non-empty dimension axes, at most two.
        /// When an axis has elements, a null slot is inserted at its index, or at 0 when it is the
        /// only axis. When it is empty, its slot is removed, or slot 0 when one remains. For
        /// example, rows filling first insert slot 0, and columns filling later insert a new slot
        /// 0, which moves the rows provider to slot 1.
        /// </summary>
        private void UpdateMdxAxesItems(int mdxAxisIndex, IList<ICoreOlapElement> axisToManageForMdx, IList<ICoreOlapElement> opositeAxisToManage)
        {
            if (axisToManageForMdx.Count > 0)
            {
                if (opositeAxisToManage.Count > 0)
                {
                    if (_mdxAxes.Count < 2)
                    {
                        _mdxAxes.Insert(mdxAxisIndex, null);
                    }
                }
                else if (_mdxAxes.Count == 0)
                {
                    _mdxAxes.Insert(0, null);
                }
            }
            else
            {
                if (_mdxAxes.Count > 0)
                {
                    if (_mdxAxes.Count > 1)
                    {
                        _mdxAxes.RemoveAt(mdxAxisIndex);
                    }
                    else
                    {
                        _mdxAxes.RemoveAt(0);
                    }
                }
            }
        }

        /// <summary>
        /// Filter changes only set the flag and update filter state. OnUpdate then turns off the
        /// view cache and runs a full query.
        /// </summary>
        private void FiltersAxisChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            IsFiltersAxisChanged = true;
            UpdateAxisState(e, FilterFilters);
        }

        /// <summary>
        /// A measure change sets the flag that makes OnUpdate trim the provider trees and skip the
        /// view cache.
        /// </summary>
        private void MeasuresAxisChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            IsMeasuresAxisChanged = true;
            UpdateMeasureList();
        }

        /// <summary>
        /// Adds the key with the value only when no entry has that key, so an existing entry keeps
        /// its value. Keys are compared exactly, including case.
        /// </summary>
        protected void EnsureEntryValue(IList<KeyValueItem> entries, string key, string value)
        {
            KeyValueItem entry = null;

            foreach (var item in entries)
            {
                if (item.Key == key)
                {
                    entry = item;
                    break;
                }
            }
            if (entry == null)
            {
                entries.Add(new KeyValueItem() { Key = key, Value = value });
            }
        }

        /// <summary>
        /// Finds a result axis by name, such as Axis0 or Axis1. Returns null when there is no
        /// Result, no axes, or no match.
        /// </summary>
        private Axis GetResultAxis(string axisName)
        {
            if (Result != null && Result.Axes.Count > 0)
            {
                return (Result.Axes.Where(ax => ax.Name == axisName)).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// An index past the end gives null instead of throwing, and a slot that was inserted but
        /// not yet filled also gives null.
        /// </summary>
        private MdxDimensionAxisProvider GetAxisProvider(int axisIndex)
        {
            if (axisIndex < _mdxAxes.Count)
            {
                return _mdxAxes[axisIndex];
            }
            return null;
        }

        /// <summary>
        /// Writes into an existing slot, so the index must be below _mdxAxes.Count.
        /// </summary>
        private void SetAxisProvider(int axisIndex, MdxDimensionAxisProvider mdxAxis)
        {
            _mdxAxes[axisIndex] = mdxAxis;
        }

        #endregion
    }
}
