using System;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Keeps track of the links that have been visited (clicked) so that they can be drawn
	/// with the visited link appearance.
	/// </summary>
	public interface IVisitedLinksManager
	{
		/// <summary>Records the link as visited.</summary>
		void AddToVisitedList( string linkRef, string linkText, Object context );

		/// <summary>True when the link has been recorded as visited.</summary>
		bool IsLinkVisited( string linkRef, string linkText, Object context );
	}
}
