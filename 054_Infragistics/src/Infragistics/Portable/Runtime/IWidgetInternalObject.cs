namespace Infragistics.Portable.Runtime
{
	/// <summary>
	/// A portable object behind a platform's widget object.
	/// </summary>
	internal interface IWidgetInternalObject
	{
		/// <summary>
		/// The platform's object that wraps this one.
		/// </summary>
		object ExternalObject { get; }
	}
}
