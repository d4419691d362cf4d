/*
 * Holds MDX query options: nullable flags for non-empty filtering and calculated members on each
 * axis, and lists of dimension properties for rows and columns. Each property reads and writes a
 * key in the model store, so a flag left null stays distinct from false. MdxSettingsWrapper edits
 * an existing MdxSettings in place and returns itself so calls chain.
 */
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
	public class MdxSettings : ModelBase 
	{
		public MdxSettings () { }

		/// <summary>
		/// Null means never set. The wrapper methods below take a plain bool, so once a flag is set
		/// through the wrapper it can only be true or false; only a direct assignment to this
		/// property can return it to null.
		/// </summary>
		public bool? NonEmptyOnRows 
		{ 
			get { return GetBool ("nonEmptyOnRows"); }
			set { SetBool ("nonEmptyOnRows", value); }
		}

		public bool? NonEmptyOnColumns
		{ 
			get { return GetBool ("nonEmptyOnColumns"); }
			set { SetBool ("nonEmptyOnColumns", value); }
		}

		public bool? AddCalculatedMembersOnRows
		{ 
			get { return GetBool ("addCalculatedMembersOnRows"); }
			set { SetBool ("addCalculatedMembersOnRows", value); }
		}

		public bool? AddCalculatedMembersOnColumns
		{ 
			get { return GetBool ("addCalculatedMembersOnColumns"); }
			set { SetBool ("addCalculatedMembersOnColumns", value); }
		}

		public List<string> DimensionPropertiesOnRows
		{ 
			get { return GetIEnumerable<List<string>> ("dimensionPropertiesOnRows"); }
			set { SetIEnumerable<List<string>> ("dimensionPropertiesOnRows", value); }
		}

		public List<string> DimensionPropertiesOnColumns
		{ 
			get { return GetIEnumerable<List<string>> ("dimensionPropertiesOnColumns"); }
			set { SetIEnumerable<List<string>> ("dimensionPropertiesOnColumns", value); }
		}
	}

	public class MdxSettingsWrapper
	{	
		public MdxSettings Model { get; set; }

		public MdxSettingsWrapper (MdxSettings model)
		{
			Model = model;
		}

		public MdxSettingsWrapper NonEmptyOnRows (bool nonEmptyOnRows)
		{
			Model.NonEmptyOnRows = nonEmptyOnRows;

			return this;
		}

		public MdxSettingsWrapper NonEmptyOnColumns (bool nonEmptyOnColumns)
		{
			Model.NonEmptyOnColumns = nonEmptyOnColumns;

			return this;
		}

		public MdxSettingsWrapper AddCalculatedMembersOnRows (bool addCalculatedMembersOnRows)
		{
			Model.AddCalculatedMembersOnRows = addCalculatedMembersOnRows;

			return this;
		}

		public MdxSettingsWrapper AddCalculatedMembersOnColumns (bool addCalculatedMembersOnColumns)
		{
			Model.AddCalculatedMembersOnColumns = addCalculatedMembersOnColumns;

			return this;
		}

		/// <summary>
		/// The list reference is passed to the model property unchanged, and a null argument is
		/// passed on as null.
		/// </summary>
		public MdxSettingsWrapper DimensionPropertiesOnRows (List<string> dimensionPropertiesOnRows)
		{
			Model.DimensionPropertiesOnRows = dimensionPropertiesOnRows;

			return this;
		}

		public MdxSettingsWrapper DimensionPropertiesOnColumns (List<string> dimensionPropertiesOnColumns)
		{
			Model.DimensionPropertiesOnColumns = dimensionPropertiesOnColumns;

			return this;
		}
	}
}
