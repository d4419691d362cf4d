namespace Infragistics.Web.Mvc
{
    using System;

    #region GridStartEditTriggers enum
    /// <summary>
    /// Represents values describing when an edit op for an edit control of a Template is entered (triggered).
    /// </summary>
    [Flags]
    public enum GridStartEditTriggers
    {
        #region public
        /// <summary>
        /// No editing will start.
        /// </summary>
		None = 0,
		
        /// <summary>
        /// Editing will start on move and on click.
        /// </summary>
		Click	= 0x1,

		/// <summary>
        /// Editing will start on double click.
        /// </summary>
		DblClick = 0x2,

		/// <summary>
        /// Editing will start when the ENTER key is hit on the keyboard.
        /// </summary>
		Enter = 0x4,

        /// <summary>
        /// Editing will start when the F2 key is hit on the keyboard.
        /// </summary>
        F2 = 0x8
        #endregion // public
    }
    #endregion // GridStartEditTriggers enum
}
