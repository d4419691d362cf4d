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
            if (this.IsInitializing || this.IsInitialized)
                return;

            this.IsInitializing = true;
            OlapDataSourceInternal source = this.DataSourceInternal;
            this.Run(DataSourceChangeType.Initialize, synchronizer,
                () => source.Initialize().ContinueWith(t => { t.Wait(); return source.Update(); }).Unwrap(),
                () => this.IsInitializing = false);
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
        /// Keeps only the given members of the hierarchy on the filters and updates; an empty
        /// list keeps them all. The hierarchy's members are loaded first, as a filter selector
        /// lists them.
        /// </summary>
        public void SetFilterMembersAsync(string hierarchyUniqueName, IList<string> memberUniqueNames, ISynchronizeInvoke synchronizer)
        {
            OlapDataSourceInternal source = this.DataSourceInternal;
            AxisElement element = source.FilterFilters
                .FirstOrDefault(f => f.Name == hierarchyUniqueName || (f.Name != null && f.Name.StartsWith(hierarchyUniqueName + ".", StringComparison.Ordinal)));
            if (element == null)
                return;

            source.GetMembersOfHierarchy(element.Name).Wait();
            element.MemberNames.Clear();
            foreach (string name in memberUniqueNames)
                element.MemberNames.Add(name);
            source.MembersSelectionChangedList.Add(element.Name);
            this.Run(DataSourceChangeType.Filter, synchronizer, () => source.Update(), null);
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
                };

                if (synchronizer != null && synchronizer.InvokeRequired)
                    synchronizer.BeginInvoke(done, null);
                else
                    done();
            }, TaskContinuationOptions.ExecuteSynchronously);
        }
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
