/*
 * Fluent setters fill one private ZoomWindow created with the wrapper. The ZoomWindow property
 * returns that same instance, so later setter calls still change it.
 */
namespace Infragistics.Web.Mvc
{
    public class ZoomWindowWrapper
    {
        private ZoomWindow window = new ZoomWindow();

        public ZoomWindowWrapper Left(int left)
        {
            window.Left = left;
            return this;
        }

        public ZoomWindowWrapper Width(int width)
        {
            window.Width = width;
            return this;
        }

        public ZoomWindow ZoomWindow
        {
            get
            {
                return window;
            }
        }
    }
}
