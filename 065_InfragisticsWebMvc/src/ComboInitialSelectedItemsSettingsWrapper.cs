using System;

namespace Infragistics.Web.Mvc 
{
	///<summary>
	/// An object exposing the settings of the InitialSelectedItems of the IgCombo widget.
	/// </summary>
	///<typeparam name="T">The custom object type defined in the model upon which the wrapper is being created.</typeparam>
	public class ComboInitialSelectedItemsSettingsWrapper<T> where T : class
	{
		/// <summary>
		/// Used by the builder to access the setting during initialsation.
		/// </summary>
		public ComboInitialSelectedItemsSettings Settings
		{
			get { return this.settings; }
		}
		/// <summary>
		/// One settings object per wrapper. Settings always returns this same instance, so calls
		/// made after reading it still change it.
		/// </summary>
		private ComboInitialSelectedItemsSettings settings = new ComboInitialSelectedItemsSettings();

		/// <summary>
		/// Gets or sets the index of the selected item.
		/// </summary>
		public ComboInitialSelectedItemsSettingsWrapper<T> Index(Int32 index)
		{
			// Index and Value both write to the same settings object, so both can be set on one
			// item.
			settings.Index = index;
			return this;
		}

		/// <summary>
		/// Gets or sets the value of the selected item.
		/// </summary>
		public ComboInitialSelectedItemsSettingsWrapper<T> Value(string value)
		{
			// Only strings are accepted here, although the settings type stores any object.
			settings.Value = value;
			return this;
		}
	}
}
