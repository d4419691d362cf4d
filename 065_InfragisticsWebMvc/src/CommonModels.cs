using System;
using System.Linq;
using System.Web;
using System.Web.Mvc.Html;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// <para>Do not use this class directly, rather use the wrapper class (e.g. ShapeStyle) of an individual component.
	/// <para> If necessary, you can get the underlying model via the Model property.</para>
	/// </summary>
	public class ShapeStyle
	{
		/// <summary>
		/// Each ShapeStyle owns one model, created with the wrapper. Every setter writes into that
		/// instance and returns this, so calls can be chained.
		/// </summary>
		public ShapeStyleModel Model
		{
			get { return _model; }
		}

		/// <summary>
		/// CSS color
		/// </summary>
		public ShapeStyle Stroke(string stroke)
		{
			Model.Stroke = stroke;
			return this;
		}

		/// <summary>
		/// CSS color
		/// </summary>
		public ShapeStyle Fill(string fill)
		{
			Model.Fill = fill;
			return this;
		}
		
		public ShapeStyle Thickness(double thickness)
		{
			Model.Thickness = thickness;
			return this;
		}

		public ShapeStyle Opacity(double opacity)
		{
			Model.Opacity = opacity;
			return this;
		}

		#region Private
		private ShapeStyleModel _model = new ShapeStyleModel();
		#endregion
	}

	/// <summary>
	/// <para>Do not use this class directly! Rather use its wrapper ShapeStyle...</para>
	/// <para>Defines the style to be applied to a shape.</para>
	/// </summary>
	public class ShapeStyleModel : ModelBase
	{
		/// <summary>
		///  CSS color used as a border of a marker. Default is #222222
		/// </summary>
		public string Stroke
		{
			get { return GetString("stroke"); }
			set { SetString("stroke", value); }
		}
		/// <summary>
		/// CSS color used as background of a marker. Default is transparent
		/// </summary>
		public string Fill
		{
			get { return GetString("fill"); }
			set { SetString("fill", value); }
		}
		/// <summary>
		/// Border thickness in pixels
		/// </summary>
		public double? Thickness
		{
			get { return GetDouble("thickness"); }
			set { SetDouble("thickness", value); }
		}
		/// <summary>
		/// Transparency of a marker, from 0 (fully transparent) to 1 (opaque). Default is 1 (opaque).
		/// </summary>
		public double? Opacity
		{
			get { return GetDouble("opacity"); }
			set { SetDouble("opacity", value); }
		}
	}

	[Serializable]
	public class ContourValueResolver<T> where T : ContourValueResolverModel, new()
	{
		public T Model
		{
			get { return _model; }
		}
		#region Private
		/// <summary>
		/// The new() constraint lets each wrapper create its own model of the concrete resolver
		/// type.
		/// </summary>
		private T _model = new T();
		#endregion
	}

	[Serializable]
	public class ContourValueResolverModel : ModelBase
	{
		/// <summary>
		/// When change this constructor, make sure to consider different versions of .net
		/// </summary>
		public ContourValueResolverModel()
		{
			// GetType() returns the runtime subclass, so each derived model gets its own type
			// string without overriding anything.
			this.Type = GetBgTypeString(GetType().Name);
		}

		private string GetBgTypeString(string typeName)
		{
			// String.Replace is ordinal and case-sensitive. The suffix is stripped only if it
			// survives camelizing with exactly this casing; otherwise the whole camelized name is
			// kept.
			return Camelize(typeName).Replace("ContourValueResolverModel", "");
		}

		protected string Type
		{
			get { return GetString("type"); }
			set { SetString("type", value); }
		}
	}
	/// <summary>
	/// <para>This is class used to build one of the inherited ContourValueResolverModel classes
	/// <para>Use as base class for creating a new building and chanign the ValueResolver property assignment to new type</para>
	/// </summary>
	public class ContourValueResolverBuilder
	{
		private ContourValueResolverModel _valueResolver;
		public ContourValueResolverModel ValueResolver
		{
			get { return _valueResolver; }
		}
		/// <summary>
		/// Returns a concrete builder to allow to add some settings like border width
		/// </summary>
		public LinearContourValueResolver Linear()
		{
			// Each call creates a fresh resolver and replaces the previous one. ValueResolver
			// stays null until the first call.
			var valueResolver = new LinearContourValueResolver();
			// The new wrapper's model is stored before the wrapper is returned, so settings made
			// later on the returned wrapper show up through ValueResolver.
			this._valueResolver = valueResolver.Model;
			return valueResolver;
		}
	}
	[Serializable]
	public class LinearContourValueResolver : ContourValueResolver<LinearContourValueResolverModel>
	{
		/// <summary>
		/// the amount of values used to create the scale between the maximium and minimum values.
		/// </summary>
		public LinearContourValueResolver ValueCount(double valueCount)
		{
			Model.ValueCount = valueCount;
			return this;
		}
	}
	/// <summary>
	/// The linear value resolver used by the ig:ContourSeries.
	/// </summary>
	public class LinearContourValueResolverModel : ContourValueResolverModel
	{
		/// <summary>
		/// the amount of values used to create the scale between the maximium and minimum values.
		/// </summary>
		public double ValueCount
		{
			// Nullable .Value throws InvalidOperationException when valueCount has never been set,
			// so assign it before reading it.
			get { return GetDouble("valueCount").Value; }
			set { SetDouble("valueCount", value); }
		}
	}
}
