/*
 * Wraps a TreeDragCursorPosition with two chainable setters. Each writes one offset to the shared
 * model and returns the same wrapper, so the calls can be chained.
 */
namespace Infragistics.Web.Mvc
{
    #region Using
    using Infragistics.Web.Mvc.Framework;
    #endregion

    public class TreeDragCursorPositionWrapper
    {
        public TreeDragCursorPositionWrapper(TreeDragCursorPosition model)
        {
            Model = model;
        }

        public TreeDragCursorPosition Model { get; set; }

        public TreeDragCursorPositionWrapper Top(int? top)
        {
            Model.Top = top;

            return this;
        }

        public TreeDragCursorPositionWrapper Left(int? left)
        {
            Model.Left = left;

            return this;
        }
    }
}
