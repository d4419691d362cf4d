/*
 * Describes one measure through name, caption, aggregator and display folder keys.
 * MeasureMetadataBuilder appends new measures to the list it was given, such as the one
 * MeasuresDimensionMetadataWrapper.Measures passes in. It then returns a MeasureMetadataWrapper
 * whose setters write into that measure and return the wrapper for chaining.
 */
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
	public class MeasureMetadata : ModelBase
	{
		public MeasureMetadata() {}

		public string Name 
		{
			get { return GetString ("name"); }
			set { SetString ("name", value); }
		}

		public string Caption 
		{
			get { return GetString ("caption"); }
			set { SetString ("caption", value); }
		}

		public string Aggregator
		{
			// Aggregator is kept through the JS-literal accessors, unlike the string-valued keys
			// around it.
			get { return GetJSLiteral ("aggregator"); }
			set { SetJSLiteral ("aggregator", value); }
		}

		public string DisplayFolder 
		{
			get { return GetString ("displayFolder"); }
			set { SetString ("displayFolder", value); }
		}
	}

	public class MeasureMetadataBuilder
	{
		public List<MeasureMetadata> Model { get; set; }

		public MeasureMetadataBuilder (List<MeasureMetadata> model)
		{
			Model = model;
		}

		public MeasureMetadataWrapper AddMeasure()
		{
			var measureMetadata = new MeasureMetadata();

			// The measure is added before the wrapper is returned, so a measure with no settings
			// still lands in the list.
			Model.Add (measureMetadata);

			return new MeasureMetadataWrapper (measureMetadata);
		}
	}

	public class MeasureMetadataWrapper
	{	
		public MeasureMetadata Model { get; set; }

		public MeasureMetadataWrapper (MeasureMetadata model)
		{
			Model = model;
		}

		public MeasureMetadataWrapper Name (string name)
		{
			Model.Name = name;

			return this;
		}

		public MeasureMetadataWrapper Caption (string caption)
		{
			Model.Caption = caption;

			return this;
		}

		public MeasureMetadataWrapper Aggregator (string aggregator)
		{
			Model.Aggregator = aggregator;

			return this;
		}

		public MeasureMetadataWrapper DisplayFolder (string displayFolder)
		{
			Model.DisplayFolder = displayFolder;

			return this;
		}
	}
}
