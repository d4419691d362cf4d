/*
 * Holds a zoom window's left position and width as optional integers, stored under the keys left
 * and width.
 */
namespace Infragistics.Web.Mvc
{
    public class ZoomWindow : ModelBase
    {
        public int? Left
        {
            get
            {
                return GetInt("left");
            }
            set
            {
                SetInt("left", value);
            }
        }

        public int? Width
        {
            get
            {
                return GetInt("width");
            }
            set
            {
                SetInt("width", value);
            }
        }
    }
}
