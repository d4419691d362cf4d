/*
 * Describes the measures dimension: a name, a caption and a list of measures. Its wrapper sets the
 * two strings. Through Measures, the wrapper clears the measure list and lets a callback refill it
 * with a MeasureMetadataBuilder.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
	public class MeasuresDimensionMetadata : ModelBase
	{
		public MeasuresDimensionMetadata()
		{
			// Initialised empty so the Measures wrapper method has a list to clear and the builder
			// has one to append to.
			Measures = new List<MeasureMetadata>();
		}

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

		public List<MeasureMetadata> Measures 
		{
			get { return GetIEnumerable<List<MeasureMetadata>> ("measures"); }
			set { SetIEnumerable<List<MeasureMetadata>> ("measures", value); }
		}
	}

	public class MeasuresDimensionMetadataWrapper
	{	
		public MeasuresDimensionMetadata Model { get; set; }

		public MeasuresDimensionMetadataWrapper (MeasuresDimensionMetadata model)
		{
			Model = model;
		}

		public MeasuresDimensionMetadataWrapper Name (string name)
		{
			Model.Name = name;

			return this;
		}

		public MeasuresDimensionMetadataWrapper Caption (string caption)
		{
			Model.Caption = caption;

			return this;
		}

		public MeasuresDimensionMetadataWrapper Measures (Action<MeasureMetadataBuilder> builderAction)
		{
			// getting rid of the defaults
			Model.Measures.Clear ();

			// The builder works on the list just cleared, so repeated calls replace earlier
			// measures rather than adding to them.
			var measureMetadataBuilder = new MeasureMetadataBuilder (Model.Measures);

			builderAction.Invoke (measureMetadataBuilder);

			return this;
		}
    }
}
