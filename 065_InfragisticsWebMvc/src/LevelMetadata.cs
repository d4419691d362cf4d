/*
 * Describes one level of a hierarchy through name, caption and member provider keys. The builder
 * appends levels to a list it is given, and the wrapper's setters edit one level and return the
 * wrapper for chaining.
 */
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
	public class LevelMetadata : ModelBase
	{
		public LevelMetadata() {}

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

		public string MemberProvider 
		{
			// MemberProvider goes through the JS-literal accessors rather than the string ones
			// used by Name and Caption.
			get { return GetJSLiteral ("memberProvider"); }
			set { SetJSLiteral ("memberProvider", value); }
		}
	}

	public class LevelMetadataBuilder
	{
		public List<LevelMetadata> Model { get; set; }

		public LevelMetadataBuilder (List<LevelMetadata> model)
		{
			Model = model;
		}

		public LevelMetadataWrapper AddLevel()
		{
			var levelMetadata = new LevelMetadata();

			// Each call adds a new entry, so two calls with the same settings give two levels;
			// nothing checks for duplicate names.
			Model.Add (levelMetadata);

			return new LevelMetadataWrapper (levelMetadata);
		}
	}

	public class LevelMetadataWrapper
	{	
		public LevelMetadata Model { get; set; }

		public LevelMetadataWrapper (LevelMetadata model)
		{
			Model = model;
		}

		public LevelMetadataWrapper Name (string name)
		{
			Model.Name = name;

			return this;
		}

		public LevelMetadataWrapper Caption (string caption)
		{
			Model.Caption = caption;

			return this;
		}

		public LevelMetadataWrapper MemberProvider (string memberProvider)
		{
			Model.MemberProvider = memberProvider;

			return this;
		}
	}
}
