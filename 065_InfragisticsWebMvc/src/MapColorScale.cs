namespace Infragistics.Web.Mvc
{
	using System;
	using System.Text;


	[Serializable]
	public class ColorScale<T> where T : ColorScaleBaseModel, new()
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

	[Serializable]
	public class ColorScaleBaseModel : ModelBase
	{
		#region constructors

		public ColorScaleBaseModel()
		{
			// As with background content, the runtime type name drives "type". Every "Model"
			// substring is removed, so CustomPaletteModel loses its suffix.
			this.Type = GetBgTypeString(this.GetType().Name);
		}

		#endregion

		#region private

		private string GetBgTypeString(string typeName)
		{
			return this.Camelize(typeName).Replace("Model", "");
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

	public class ColorScaleBuilder
	{
		private ColorScaleBaseModel _colorScale;
		
		/// <summary>
		/// Null until a scale method is called; the last call wins.
		/// </summary>
		public ColorScaleBaseModel ColorScale
		{
			get { return this._colorScale; }
		}


		/// <summary>
		/// The Custom Palette will always interpolate the colors of the defined palette 
		/// according to the specified values. This color scale mode is not affected by the 
		/// minimumValue and maximumValue properties.
		/// </summary>
		public CustomPalette CustomPalette()
		{
			CustomPalette o = new CustomPalette();
			// Stored before the caller configures the returned wrapper; both share one model.
			this._colorScale = o.Model;
			return o;
		}

	}
}
