namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// A helper class to wrap <c>ComboInitialSelectedItemsSettings</c> object.
	/// </summary>
	public class ComboInitialSelectedItemsSettingsWrapper
	{
		/// <summary>
		/// Returns the wrapped settings object.
		/// </summary>
		public ComboInitialSelectedItemsSettings Settings
		{
			get
			{
				return this.settings;
			}
		}

		/// <summary>
		/// Sets the index property of the wrapped <c>ComboInitialSelectedItemsSettings</c> object.
		/// </summary>
		/// <param name="index">The index to be set.</param>
		/// <returns>The current settings wrapper.</returns>
		public ComboInitialSelectedItemsSettingsWrapper Index( int index)
		{
			// No range check is made here; any int, including negative, is stored as given.
			this.settings.Index = index;
			// Returns this wrapper so Index and Value calls can be chained.
			return this;
		}

		/// <summary>
		/// Sets the value of the wrapped <c>ComboInitialSelectedItemsSettings</c> object.
		/// </summary>
		/// <param name="value">The value to be set.</param>
		/// <returns>The current settings wrapper</returns>
		public ComboInitialSelectedItemsSettingsWrapper Value( string value)
		{
			this.settings.Value = value;
			return this;
		}

		/// <summary>
		/// Created with the wrapper and never reassigned, so Settings always returns the same
		/// instance and each call edits it in place.
		/// </summary>
		private ComboInitialSelectedItemsSettings settings = new ComboInitialSelectedItemsSettings();
	}
}
