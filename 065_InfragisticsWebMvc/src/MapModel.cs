namespace Infragistics.Web.Mvc
{
	using System;
	using System.Text;

	/// <summary>
	/// Wrapper returned by BackgroundContentBuilder.BingMaps, which has already set the key;
	/// ImagerySet can then be chained.
	/// </summary>
	[Serializable]
	public class BingMaps : BackgroundContent<BingMapsModel>
	{
		/// <summary>
		/// The default set of routes to be used: road, aerial or birdseye.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public BingMaps ImagerySet(ImagerySet? type)
		{
			// Null is accepted and passed to the model setter as it is.
			Model.ImagerySet = type;
			return this;
		}
		
	}

	/// <summary>
	/// Its "type" value is derived from this class name in the BackgroundContentModel constructor.
	/// </summary>
	public class BingMapsModel : BackgroundContentModel
	{
		/// <summary>
		/// Gets or sets the key assigned to the application to access the Bing Maps Server.
		/// </summary>
		/// 
		public string Key
		{
			get { return this.GetString("key"); }
			set { SetString("key", value); }
		}

		/// <summary>
		/// Gets or sets the type of Imagery Set to be used when requesting a new tile.
		/// </summary>
		/// 
		public ImagerySet? ImagerySet
		{
			get { return this.GetStringEnum<ImagerySet>("imagerySet"); }
			set { this.SetCamelizedStringEnum<ImagerySet>("imagerySet" ,value); }
		}

	}

	[Serializable]
	public class CloudMadeMaps : BackgroundContent<CloudMadeMapsModel>
	{
		
		/// <summary>
		/// Request a settings parameter to be used in the request URI. Some available parameters are:
		/// 1 - No building outlines.
		/// 80% - some smudginess, some detail
		/// 768 - default high resolution including most of the points of interest
		/// 4096 - higher resolution, but some points of interest are not included.
		/// 63667 - highest resolution.
		/// </summary>
		/// <param name="parameter"></param>
		/// <returns></returns>
		public CloudMadeMaps Parameter(double parameter)
		{
			// Stored as a double, so only numeric settings can be passed.
			Model.Parameter = parameter;
			return this;
		}

	}

	public class CloudMadeMapsModel : BackgroundContentModel
	{
		/// <summary>
		/// Gets or sets the key assigned to the application to access the CloudMade server imagery. 
		/// </summary>
		/// 
		public string Key
		{
			get { return this.GetString("key"); }
			set { SetString("key", value); }
		}

		/// <summary>
		/// Gets or sets a settings parameter to be used in the request URI. Some available settings are:
		/// 1 - Removes building outlines.
		/// 80% - Adds some smudginess, with some detail.
		/// 768 - Provides default high resolution including most of the points of interest.
		/// 4096 - Provides a higher resolution, although not all points of interest are included.
		/// 63667 - Provides the highest resolution.
		/// </summary>
		/// 
		public double? Parameter
		{
			get { return this.GetDouble("parameter"); }
			set { this.SetDouble("parameter", value); }
		}
	}

	/// <summary>
	/// Carries no settings of its own; its model holds only the "type" value set by the base
	/// constructor.
	/// </summary>
	[Serializable]
	public class OpenStreetMaps : BackgroundContent<OpenStreetMapsModel>
	{
	}

	public class OpenStreetMapsModel : BackgroundContentModel
	{
	}
}
