/*
 * Lets the caller pick one map background. Each method creates a wrapper, records its model as
 * BackgroundContent and returns the wrapper so the caller can keep setting it.
 */
namespace Infragistics.Web.Mvc.Mobile
{
	public class BackgroundContentBuilder
	{
        /// <summary>
        /// Each call overwrites this, so only the last background chosen counts; it stays null if
        /// no method is called.
        /// </summary>
        private BackgroundContentModel _bg;
        public BackgroundContentModel BackgroundContent { get { return _bg; } }

        public BingMaps BingMaps(string key)
        {
			var bg = new BingMaps();
            _bg = bg.Model;
			bg.Model.Key = key;
            return bg;
        }

        public CloudMadeMaps CloudMadeMaps(string key)
        {
			var bg = new CloudMadeMaps();
            _bg = bg.Model;
			bg.Model.Key = key;
            return bg;
        }

		public OpenStreetMaps OpenStreetMaps()
        {
			var bg = new OpenStreetMaps();
            _bg = bg.Model;
            return bg;
        }
    }
}
