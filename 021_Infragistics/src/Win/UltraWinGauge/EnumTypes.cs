using System;

namespace Infragistics.Win.UltraWinGauge
{
	/// <summary>
	/// Enumeration of the different visual appearance types that a Preset can apply.
	/// </summary>
	[System.Flags]
	public enum PresetType
	{
		/// <summary>
		/// Appearance
		/// </summary>
		Appearance	= 0x01,

		/// <summary>
		/// Behavior
		/// </summary>
		Behavior	= 0x02,
	
		/// <summary>
		/// All
		/// </summary>
		All			= -1,
	}

	/// <summary>
	/// Enumeration that indicates whether a property is serialized as an attribute or a inner property.
	/// </summary>
	public enum PersistenceMode
	{
		/// <summary>
		/// Attribute
		/// </summary>
		Attribute,

		/// <summary>
		/// Inner Element
		/// </summary>
		InnerProperty
	}
}
