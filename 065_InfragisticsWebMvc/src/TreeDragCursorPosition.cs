/*
 * Holds a top and a left offset as nullable integers, stored under the keys "top" and "left"
 * through ModelBase.
 */
namespace Infragistics.Web.Mvc
{
    #region Using
    #endregion

    public class TreeDragCursorPosition : ModelBase
    {
        public TreeDragCursorPosition()
        {
        }

        public int? Top
        {
            get { return GetInt("top"); }
            set { SetInt("top", value); }
        }

        public int? Left
        {
            get { return GetInt("left"); }
            set { SetInt("left", value); }
        }
    }
}
