using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Infragistics.Olap.Core.Data;
using Infragistics.Olap.Xmla;

namespace Infragistics.Olap.Mdx
{
    public delegate void GetCatalogsAsyncCompletedHandler(object sender, GetCatalogsAsyncCompletedEventArgs e);

    public delegate void SetCatalogAsyncCompletedHandler(object sender, SetCatalogAsyncCompletedEventArgs e);

    /// <summary>
    /// A data source that queries its cube with MDX (Core's MdxDataSourceInternal): it has
    /// catalogs, and the catalog it reads can be listed and switched.
    /// </summary>
    public abstract class MdxDataSource : OlapDataSource
    {
        public event GetCatalogsAsyncCompletedHandler GetCatalogsAsyncCompleted;

        public event SetCatalogAsyncCompletedHandler SetCatalogAsyncCompleted;

        internal MdxDataSourceInternal MdxDataSourceInternal
        {
            get { return (MdxDataSourceInternal)this.DataSourceInternal; }
        }

        /// <summary>The catalog read; null before the source is initialized.</summary>
        public Catalog Catalog
        {
            get { return this.IsInitialized ? this.MdxDataSourceInternal.Catalog : null; }
        }

        /// <summary>
        /// Lists the catalogs (initializing the source first when needed) and raises
        /// GetCatalogsAsyncCompleted with them on the synchronizer's thread.
        /// </summary>
        public void GetCatalogsAsync(ISynchronizeInvoke synchronizer)
        {
            OlapDataSourceInternalTask(synchronizer, () => this.EnsureInitialized(), t =>
            {
                var handler = this.GetCatalogsAsyncCompleted;
                if (handler != null)
                    handler(this, new GetCatalogsAsyncCompletedEventArgs(t.IsFaulted ? new Catalog[0] : this.DataSourceInternal.Catalogs.ToList(), t.IsFaulted ? t.Exception.GetBaseException() : null));
            });
        }

        /// <summary>
        /// Reads the named catalog (its cubes are loaded) and raises SetCatalogAsyncCompleted; with
        /// update the result is queried again.
        /// </summary>
        public void SetCatalogAsync(string catalogName, bool update, ISynchronizeInvoke synchronizer)
        {
            OlapDataSourceInternalTask(synchronizer, () => this.MdxDataSourceInternal.SetCatalog(catalogName), t =>
            {
                var handler = this.SetCatalogAsyncCompleted;
                if (handler != null)
                    handler(this, new SetCatalogAsyncCompletedEventArgs(catalogName, t.IsFaulted ? t.Exception.GetBaseException() : null));
                if (update && !t.IsFaulted)
                    this.UpdateAsync(synchronizer);
            });
        }

        private static void OlapDataSourceInternalTask(ISynchronizeInvoke synchronizer, Func<Task> work, Action<Task> done)
        {
            Task task;
            try
            {
                task = work();
            }
            catch (Exception ex)
            {
                var failed = new TaskCompletionSource<object>();
                failed.SetException(ex);
                task = failed.Task;
            }

            task.ContinueWith(t =>
            {
                Action end = () => done(t);
                if (synchronizer != null && synchronizer.InvokeRequired)
                    synchronizer.BeginInvoke(end, null);
                else
                    end();
            }, TaskContinuationOptions.ExecuteSynchronously);
        }
    }

    /// <summary>The catalogs a GetCatalogsAsync call listed.</summary>
    public class GetCatalogsAsyncCompletedEventArgs : EventArgs
    {
        public GetCatalogsAsyncCompletedEventArgs(IList<Catalog> catalogs, Exception error)
        {
            this.Catalogs = catalogs;
            this.Error = error;
        }

        public IList<Catalog> Catalogs { get; private set; }

        public Exception Error { get; private set; }
    }

    /// <summary>The end of a SetCatalogAsync call.</summary>
    public class SetCatalogAsyncCompletedEventArgs : EventArgs
    {
        public SetCatalogAsyncCompletedEventArgs(string catalogName, Exception error)
        {
            this.CatalogName = catalogName;
            this.Error = error;
        }

        public string CatalogName { get; private set; }

        public Exception Error { get; private set; }
    }
}
