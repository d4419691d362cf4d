using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents data spaning across the geographic map into an area.
	/// </summary>
	public class GeographicScatterAreaSeriesModel : GeographicXYTriangulatingSeriesModel
	{
		#region Properties
		#region Public

		/// <summary>
		/// Gets or sets the name of the ColorMemberPath property.
		/// </summary>
		/// <value>
		/// Property path for going after the data for an color item in the shape.
		/// </value>
		public string ColorMemberPath
		{
			get
			{
				return (string)this.GetString("colorMemberPath");
			}
			set
			{
				this.SetString("colorMemberPath", value);
			}
		}

		#endregion
		#endregion

		#region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="GeographicScatterAreaSeriesModel"/> class.
        /// </summary>
        public GeographicScatterAreaSeriesModel()
        {
        }
        #endregion
	}
}
