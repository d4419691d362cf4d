using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Infragistics.Olap.Core;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Olap
{
    /// <summary>
    /// The data source the pivot grid and its data selector are given: a public face over Core's
    /// OLAP engine (OlapDataSourceInternal). Each change runs the engine's update and raises
    /// DataSourceChanging before and DataSourceChanged (or DataSourceError) after, on the thread
    /// of the ISynchronizeInvoke passed in.
    /// </summary>
    public abstract class OlapDataSource
    {
        private OlapDataSourceInternal dataSourceInternal;
        private int pending;
        private int cancelledUpdates;
        private Task initialization;
        private bool initializeRequested;

        public event EventHandler<DataSourceChangingEventArgs> DataSourceChanging;
        public event EventHandler<DataSourceChangedEventArgs> DataSourceChanged;
        public event EventHandler<DataSourceErrorEventArgs> DataSourceError;

        internal OlapDataSourceInternal DataSourceInternal
        {
            get
            {
                if (this.dataSourceInternal == null)
                    this.dataSourceInternal = this.CreateDataSourceInternal();
                return this.dataSourceInternal;
            }
        }

        internal abstract OlapDataSourceInternal CreateDataSourceInternal();

        /// <summary>
        /// The last result the engine gave; null before the first update.
        /// </summary>
        public Result Result
        {
            get { return this.dataSourceInternal == null ? null : this.dataSourceInternal.Result; }
        }

        public bool IsInitialized
        {
            get { return this.dataSourceInternal != null && this.dataSourceInternal.IsInitialized; }
        }

        public bool IsInitializing { get; private set; }

        /// <summary>
        /// True while a change started through this source has not ended.
        /// </summary>
        public bool IsBusy
        {
            get { return this.pending > 0 || this.IsInitializing; }
        }

        public void InitializeAsync(ISynchronizeInvoke synchronizer)
        {
            // Once per source: a data selector may have initialized the engine already, and the
            // first update still runs here.
            if (this.initializeRequested)
                return;

            this.initializeRequested = true;
            this.IsInitializing = true;
            OlapDataSourceInternal source = this.DataSourceInternal;
            this.Run(DataSourceChangeType.Initialize, synchronizer,
                () => this.EnsureInitialized().ContinueWith(t => { t.Wait(); return source.Update(); }).Unwrap(),
                () => this.IsInitializing = false);
        }

        /// <summary>
        /// The engine's initialization, started once whoever asks first (the grid or a data
        /// selector listing catalogs).
        /// </summary>
        internal Task EnsureInitialized()
        {
            if (this.initialization == null)
                this.initialization = this.DataSourceInternal.Initialize();
            return this.initialization;
        }

        public void UpdateAsync(ISynchronizeInvoke synchronizer)
        {
            OlapDataSourceInternal source = this.DataSourceInternal;
            this.Run(DataSourceChangeType.Update, synchronizer, () => source.Update(), null);
        }

        public void ExpandAxisTupleMemberAsync(AxisType axisType, int tupleIndex, int memberIndex, bool update, ISynchronizeInvoke synchronizer)
        {
            this.DataSourceInternal.ExpandTupleMember(this.AxisNameFromType(axisType), tupleIndex, memberIndex);
            if (update)
                this.Run(DataSourceChangeType.Expand, synchronizer, () => this.DataSourceInternal.Update(), null);
        }

        public void CollapseAxisTupleMemberAsync(AxisType axisType, int tupleIndex, int memberIndex, bool update, ISynchronizeInvoke synchronizer)
        {
            this.DataSourceInternal.CollapseTupleMember(this.AxisNameFromType(axisType), tupleIndex, memberIndex);
            if (update)
                this.Run(DataSourceChangeType.Collapse, synchronizer, () => this.DataSourceInternal.Update(), null);
        }

        /// <summary>
        /// True while a change or a member load started through this source has not ended.
        /// </summary>
        public bool IsAsyncOperationPending
        {
            get { return this.IsBusy; }
        }

        /// <summary>
        /// Loads the members of the hierarchy (its All member and the members below it) and
        /// raises GetHierarchyMembersAsyncCompleted with them on the synchronizer's thread.
        /// </summary>
        public void GetHierarchyMembersAsync(string hierarchyUniqueName, ISynchronizeInvoke synchronizer)
        {
            this.pending++;
            Task<IEnumerable<Member>> task = this.DataSourceInternal.GetMembersOfHierarchy(hierarchyUniqueName);
            task.ContinueWith(t =>
            {
                Action done = () =>
                {
                    this.pending--;
                    var handler = this.GetHierarchyMembersAsyncCompleted;
                    if (handler != null)
                        handler(this, new GetHierarchyMembersAsyncCompletedEventArgs(hierarchyUniqueName, t.IsFaulted ? new Member[0] : t.Result.ToList(), t.IsFaulted ? t.Exception.GetBaseException() : null));
                };
                Invoke(synchronizer, done);
            }, TaskContinuationOptions.ExecuteSynchronously);
        }

        public event GetHierarchyMembersAsyncCompletedHandler GetHierarchyMembersAsyncCompleted;

        public event UpdateAsyncCompletedHandler UpdateAsyncCompleted;

        /// <summary>
        /// The members the filter of the hierarchy keeps; none when it keeps them all.
        /// </summary>
        public IEnumerable<string> GetFilterMemberNames(string hierarchyUniqueName)
        {
            AxisElement element = this.FindFilter(hierarchyUniqueName);
            return element == null ? new string[0] : element.MemberNames.ToArray();
        }

        /// <summary>
        /// Keeps every member of the hierarchy (drops its filter); updates when asked.
        /// </summary>
        internal void RemoveAllFilterMembersAsync(Hierarchy hierarchy, bool update, ISynchronizeInvoke synchronizer = null)
        {
            AxisElement element = hierarchy == null ? null : this.FindFilter(hierarchy.UniqueName);
            if (element == null)
                return;

            element.MemberNames.Clear();
            this.DataSourceInternal.MembersSelectionChangedList.Add(element.Name);
            if (update)
                this.UpdateAsync(synchronizer);
        }

        /// <summary>
        /// Takes the hierarchy off the filters axis (its filter goes with it); updates when asked.
        /// False when it is not on the filters.
        /// </summary>
        internal bool RemoveFilterAsync(Hierarchy hierarchy, bool update, ISynchronizeInvoke synchronizer)
        {
            OlapDataSourceInternal source = this.DataSourceInternal;
            ICoreOlapElement placed = hierarchy == null ? null : source.Filters.FirstOrDefault(e => e.UniqueName == hierarchy.UniqueName);
            if (placed == null)
                return false;

            source.Filters.Remove(placed);
            if (update)
                this.UpdateAsync(synchronizer);
            return true;
        }

        /// <summary>
        /// Adds a member to those the hierarchy's filter keeps; updates when asked.
        /// </summary>
        public void AddFilterMemberAsync(string hierarchyUniqueName, string memberUniqueName, bool update, ISynchronizeInvoke synchronizer = null)
        {
            AxisElement element = this.FindFilter(hierarchyUniqueName);
            if (element == null)
                return;

            if (!element.MemberNames.Contains(memberUniqueName))
                element.MemberNames.Add(memberUniqueName);
            this.DataSourceInternal.MembersSelectionChangedList.Add(element.Name);
            if (update)
                this.UpdateAsync(synchronizer);
        }

        /// <summary>
        /// Drops the completion of an update still running: UpdateAsyncCompleted is not raised for
        /// it (the grid still shows its result).
        /// </summary>
        public void CancelUpdate()
        {
            this.cancelledUpdates = this.pending;
        }

        private AxisElement FindFilter(string hierarchyUniqueName)
        {
            OlapDataSourceInternal source = this.DataSourceInternal;
            return source.RowFilters.Concat(source.ColumnFilters).Concat(source.FilterFilters)
                .FirstOrDefault(f => f.Name == hierarchyUniqueName);
        }

        private static void Invoke(ISynchronizeInvoke synchronizer, Action done)
        {
            if (synchronizer != null && synchronizer.InvokeRequired)
                synchronizer.BeginInvoke(done, null);
            else
                done();
        }

        /// <summary>
        /// Places a hierarchy, level or measure (by unique name) on an axis, taking it off the
        /// axis it was on, and updates.
        /// </summary>
        public void AddToAxisAsync(AxisType axisType, string uniqueName, ISynchronizeInvoke synchronizer)
        {
            OlapDataSourceInternal source = this.DataSourceInternal;
            Measure measure = source.CubeCache.FindMeasure(uniqueName);
            if (measure != null)
            {
                if (!source.Measures.Contains(measure))
                    source.Measures.Add(measure);
            }
            else
            {
                ICoreOlapElement element = (ICoreOlapElement)source.CubeCache.FindHierarchy(uniqueName) ?? source.CubeCache.FindLevel(uniqueName);
                if (element == null)
                    throw new ArgumentException("'" + uniqueName + "' not found.");

                foreach (IList<ICoreOlapElement> axis in new[] { source.RowAxis, source.ColumnAxis, source.Filters })
                {
                    ICoreOlapElement placed = axis.FirstOrDefault(e => e.UniqueName == element.UniqueName);
                    if (placed != null)
                        axis.Remove(placed);
                }

                IList<ICoreOlapElement> target = axisType == AxisType.Columns ? source.ColumnAxis : axisType == AxisType.Rows ? source.RowAxis : source.Filters;
                target.Add(element);
            }
            this.Run(DataSourceChangeType.Update, synchronizer, () => source.Update(), null);
        }

        /// <summary>
        /// The result axis of the rows or columns: "Axis0" is the columns when there are any.
        /// </summary>
        public string AxisNameFromType(AxisType axisType)
        {
            OlapDataSourceInternal source = this.DataSourceInternal;
            if (axisType == AxisType.Columns)
                return "Axis0";

            return source.ColumnAxis.Count > 0 ? "Axis1" : "Axis0";
        }

        internal bool TryGetMember(string memberUniqueName, out Member member)
        {
            member = null;
            return this.dataSourceInternal != null && this.dataSourceInternal.TryGetMember(memberUniqueName, out member);
        }

        /// <summary>
        /// Raises DataSourceChanging, runs the work, and raises DataSourceChanged or
        /// DataSourceError back on the synchronizer's thread.
        /// </summary>
        private void Run(DataSourceChangeType changeType, ISynchronizeInvoke synchronizer, Func<Task<Result>> work, Action ended)
        {
            var changing = this.DataSourceChanging;
            if (changing != null)
                changing(this, new DataSourceChangingEventArgs(changeType));

            this.pending++;
            Task<Result> task;
            try
            {
                task = work();
            }
            catch (Exception ex)
            {
                var failed = new TaskCompletionSource<Result>();
                failed.SetException(ex);
                task = failed.Task;
            }

            task.ContinueWith(t =>
            {
                Action done = () =>
                {
                    this.pending--;
                    if (ended != null)
                        ended();

                    if (t.IsFaulted)
                    {
                        var error = this.DataSourceError;
                        if (error != null)
                            error(this, new DataSourceErrorEventArgs(changeType.ToString(), t.Exception.GetBaseException()));
                    }
                    else
                    {
                        var changed = this.DataSourceChanged;
                        if (changed != null)
                            changed(this, new DataSourceChangedEventArgs(changeType));
                    }

                    if (this.cancelledUpdates > 0)
                    {
                        this.cancelledUpdates--;
                        return;
                    }

                    var completed = this.UpdateAsyncCompleted;
                    if (completed != null)
                        completed(this, new UpdateAsyncCompletedEventArgs(t.IsFaulted ? t.Exception.GetBaseException() : null));
                };

                Invoke(synchronizer, done);
            }, TaskContinuationOptions.ExecuteSynchronously);
        }
    }

    public delegate void GetHierarchyMembersAsyncCompletedHandler(object sender, GetHierarchyMembersAsyncCompletedEventArgs e);

    public delegate void UpdateAsyncCompletedHandler(object sender, UpdateAsyncCompletedEventArgs e);

    /// <summary>
    /// The members of a hierarchy a GetHierarchyMembersAsync call loaded.
    /// </summary>
    public class GetHierarchyMembersAsyncCompletedEventArgs : EventArgs
    {
        internal GetHierarchyMembersAsyncCompletedEventArgs(string hierarchyUniqueName, IList<Member> members, Exception error)
        {
            this.HierarchyUniqueName = hierarchyUniqueName;
            this.Members = members;
            this.Error = error;
        }

        public string HierarchyUniqueName { get; private set; }

        internal IList<Member> Members { get; private set; }

        public Exception Error { get; private set; }
    }

    /// <summary>
    /// The end of an update; Error is set when it failed.
    /// </summary>
    public class UpdateAsyncCompletedEventArgs : EventArgs
    {
        public UpdateAsyncCompletedEventArgs(Exception error)
        {
            this.Error = error;
        }

        public Exception Error { get; private set; }
    }

    public enum AxisType
    {
        Columns,
        Rows,
        Filters,
    }

    public enum DataSourceChangeType
    {
        Initialize,
        Update,
        Expand,
        Collapse,
        Filter,
    }

    public class DataSourceChangingEventArgs : EventArgs
    {
        public DataSourceChangingEventArgs(DataSourceChangeType changeType)
        {
            this.ChangeType = changeType;
        }

        public DataSourceChangeType ChangeType { get; private set; }
    }

    public class DataSourceChangedEventArgs : EventArgs
    {
        public DataSourceChangedEventArgs(DataSourceChangeType changeType)
        {
            this.ChangeType = changeType;
        }

        public DataSourceChangeType ChangeType { get; private set; }
    }

    public class DataSourceErrorEventArgs : EventArgs
    {
        public DataSourceErrorEventArgs(string reason, Exception exception)
        {
            this.Reason = reason;
            this.Exception = exception;
        }

        public string Reason { get; private set; }

        public Exception Exception { get; private set; }
    }
}
