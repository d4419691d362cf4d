using System;
using System.Threading.Tasks;

namespace Infragistics.Olap.Core
{
    internal static class TaskExtensions
    {
        /// <summary>
        /// Runs the continuation when the task ends (also when it faults: the continuation reads
        /// the task's state) and returns the task the continuation gives back.
        /// </summary>
        public static Task<TResult> ContinueWithTask<T, TResult>(this Task<T> task, Func<Task<T>, Task<TResult>> continuation)
        {
            return task.ContinueWith(continuation).Unwrap();
        }
    }
}
