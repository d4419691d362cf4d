/*
 * A full grid configuration that can also be given a key.
 */
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc
{
    public interface IGridColumnLayout<T> : IGrid<T> where T : class
    {
        IGridColumnLayout<T> Key(string key);
    }
}
