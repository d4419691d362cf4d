using System;
using Infragistics.Web.Mvc.Builders;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents the InitialSelectedItemsSettings Object of the IgCombo widget.
	/// </summary>
	public class ComboInitialSelectedItemsSettings : ModelBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ComboInitialSelectedItemsSettings"/> class.
		/// </summary>
		public ComboInitialSelectedItemsSettings()
		{ 

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ComboInitialSelectedItemsSettings"/> class.
		/// </summary>
		/// <param name="index">Gets or sets the index of the selected item.</param>
		public ComboInitialSelectedItemsSettings(int index)
		{
			// Overload resolution sends an int argument here, so new
			// ComboInitialSelectedItemsSettings(2) sets index 2.
			this.Index = index;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ComboInitialSelectedItemsSettings"/> class.
		/// </summary>
		/// <param name="value">Gets or sets the value of the selected item.</param>
		public ComboInitialSelectedItemsSettings(Object value)
		{
			// Any non-int argument lands here, so new ComboInitialSelectedItemsSettings("2") sets
			// value "2", not index 2.
			this.Value = value;
		}

		/// <summary>
		/// Gets or sets the index of the selected item.
		/// </summary>
		public int? Index
		{
			get
			{
				return this.GetInt("index");
			}
			set
			{
				// Stored under the "index" key; a null value goes to SetInt as null.
				this.SetInt("index", value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the selected item.
		/// </summary>
		public object Value
		{
			get
			{
				return this.GetValue<Object>("value");
			}
			set
			{
				// Stored under the "value" key as an untyped object.
				this.SetValue("value", value);
			}
		}
	}
}
