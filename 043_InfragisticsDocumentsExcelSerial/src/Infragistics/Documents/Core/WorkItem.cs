namespace Infragistics.Documents.Core
{
    /// <summary>
    /// A piece of loading or saving work. A part manager hands one back from Load and Save; a null
    /// work item means the work was finished synchronously.
    /// </summary>
    internal class WorkItem
    {
        /// <summary>
        /// Creates a work item that is already done and holds the given result.
        /// </summary>
        public static WorkItem<T> FromResult<T>(T result)
        {
            return new WorkItem<T>(result);
        }
    }

    /// <summary>
    /// A work item that gives a result when it is done.
    /// </summary>
    internal class WorkItem<T> : WorkItem
    {
        private readonly T _result;

        internal WorkItem(T result)
        {
            _result = result;
        }

        /// <summary>
        /// The result of the work.
        /// </summary>
        public T Result
        {
            get { return _result; }
        }
    }
}
