namespace Infragistics.Web.Mvc
{
	using System;
	using System.Text;


	/// <summary>
	/// Pairs a fluent wrapper with the single model instance it creates; Model always returns that
	/// same object.
	/// </summary>
	[Serializable]
	public class BackgroundContent<T> where T : BackgroundContentModel, new()
	{
		public T Model
		{
			get
			{
				return this._model;
			}
		}

		private T _model = new T();
	}

	public class BackgroundContentBuilder
	{
		private BackgroundContentModel _bg;

		
		/// <summary>
		/// Holds the model of the last provider method called. Each call replaces the previous
		/// choice, and the value stays null until one is called.
		/// </summary>
		public BackgroundContentModel BackgroundContent
		{
			get { return this._bg; }
		}


		/// <summary>
		/// Displays a Microsoft Bing Maps as a background image.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public BingMaps BingMaps(string key)
		{
			BingMaps o = new BingMaps();
			// The reference is stored before Key is set. Because it is the same object, settings
			// made later through the returned wrapper also reach BackgroundContent.
			this._bg = o.Model;
			o.Model.Key = key;
			return o;
		}

		/// <summary>
		/// Displays a CloudMade Maps as a background image.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public CloudMadeMaps CloudMadeMaps(string key)
		{
			CloudMadeMaps o = new CloudMadeMaps();
			this._bg = o.Model;
			o.Model.Key = key;
			return o;
		}

		/// <summary>
		/// Displays an OpenStreet Maps as a background image.
		/// </summary>
		public OpenStreetMaps OpenStreetMaps()
		{
			OpenStreetMaps o = new OpenStreetMaps();
			this._bg = o.Model;
			return o;
		}

		
	}

	public abstract class BackgroundContentModel : ModelBase
	{
		#region constructors

		public BackgroundContentModel()
		{
			// GetType() in a base constructor returns the most derived type, so each provider
			// model records its own "type" value. Renaming a subclass changes the emitted type.
			this.Type = GetBgTypeString(this.GetType().Name);
		}

		#endregion

		#region private

		private string GetBgTypeString(string typeName)
		{
			// Removes "MapsModel" from the camelized class name, leaving only the provider prefix.
			return this.Camelize(typeName).Replace("MapsModel", "");
		}

		#endregion
		#region properties

		protected string Type
		{
			get
			{
				return this.GetString("type");
			}
			set { SetString("type", value); }
		}
		#endregion
	}
}
