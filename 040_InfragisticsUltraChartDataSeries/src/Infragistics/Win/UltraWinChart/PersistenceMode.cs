using System;

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>
	/// Whether a property is serialized as an attribute or as an inner property.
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

	/// <summary>
	/// Marks how a property of a chart object is serialized.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class PersistenceModeAttribute : Attribute
	{
		private PersistenceMode mode;

		/// <summary>
		/// Constructor.
		/// </summary>
		public PersistenceModeAttribute(PersistenceMode mode)
		{
			this.mode = mode;
		}

		/// <summary>
		/// How the property is serialized.
		/// </summary>
		public PersistenceMode Mode
		{
			get { return this.mode; }
		}
	}
}
