using System;
using System.Threading.Tasks;

namespace Infragistics.Olap.Core
{
    internal static class TaskExtensions
    {
        /// <summary>
        /// Runs the continuation when the task completes and returns the task the continuation
        /// gives back; a faulted task faults the returned task with its errors instead.
        /// </summary>
        public static Task<TResult> ContinueWithTask<T, TResult>(this Task<T> task, Func<Task<T>, Task<TResult>> continuation)
        {
            return task.ContinueWith(t =>
            {
                if (!t.IsFaulted)
                    return continuation(t);
                var faulted = new TaskCompletionSource<TResult>();
                faulted.SetException(t.Exception.InnerExceptions);
                return faulted.Task;
            }).Unwrap();
        }
    }
}
