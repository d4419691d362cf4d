/*
 * Describes one hierarchy as a keyed model holding a name, caption, display folder and list of
 * levels, and adds a fluent API to fill it. HierarchyMetadataBuilder appends a new
 * HierarchyMetadata to a list the caller owns and returns a HierarchyMetadataWrapper for it. Each
 * wrapper setter writes straight into that model and returns the same wrapper, so calls chain.
 * Levels passes a LevelMetadataBuilder over the model's level list to a callback, so nested levels
 * are built in place.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
	public class HierarchyMetadata : ModelBase
	{
		public HierarchyMetadata()
		{
			// Starts with an empty list, which the Levels wrapper method later clears and fills.
			Levels = new List<LevelMetadata>();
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

		public string DisplayFolder 
		{
			get { return GetString ("displayFolder"); }
			set { SetString ("displayFolder", value); }
		}

		public List<LevelMetadata> Levels 
		{
			get { return GetIEnumerable<List<LevelMetadata>> ("levels"); }
			set { SetIEnumerable<List<LevelMetadata>> ("levels", value); }
		}
	}

	public class HierarchyMetadataBuilder
	{
		public List<HierarchyMetadata> Model { get; set; }

		public HierarchyMetadataBuilder (List<HierarchyMetadata> model)
		{
			Model = model;
		}

		public HierarchyMetadataWrapper AddHierarchy()
		{
			var hierarchyMetadata = new HierarchyMetadata();

			// The new model is added before the wrapper is returned, so it stays in the list even
			// if the caller sets nothing on it.
			Model.Add (hierarchyMetadata);

			return new HierarchyMetadataWrapper (hierarchyMetadata);
		}
	}

	public class HierarchyMetadataWrapper
	{	
		public HierarchyMetadata Model { get; set; }

		public HierarchyMetadataWrapper (HierarchyMetadata model)
		{
			Model = model;
		}

		public HierarchyMetadataWrapper Name (string name)
		{
			Model.Name = name;

			return this;
		}

		public HierarchyMetadataWrapper Caption (string caption)
		{
			Model.Caption = caption;

			return this;
		}

		public HierarchyMetadataWrapper DisplayFolder (string displayFolder)
		{
			Model.DisplayFolder = displayFolder;

			return this;
		}

		public HierarchyMetadataWrapper Levels (Action<LevelMetadataBuilder> builderAction)
		{
			// getting rid of the defaults
			Model.Levels.Clear ();

			// The builder appends to the list Model.Levels returns, which is the one just cleared.
			// A second call to Levels therefore replaces the first call's levels instead of adding
			// to them.
			var levelMetadataBuilder = new LevelMetadataBuilder (Model.Levels);

			builderAction.Invoke (levelMetadataBuilder);

			return this;
		}
    }
}
