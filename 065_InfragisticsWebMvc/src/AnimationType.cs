namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents type of animation
	/// </summary>
	public enum AnimationType
    {
        /// <summary>
        /// None option
        /// </summary>
		None,
        /// <summary>
        /// Linear option
        /// </summary>
		Linear
	}
}
