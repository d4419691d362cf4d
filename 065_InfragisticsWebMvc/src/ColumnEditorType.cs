namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the editor used for a column.
    /// </summary>
    public enum ColumnEditorType
    {
        /// <summary>
        /// Text editor.
        /// </summary>
        Text = 0,

        /// <summary>
        /// Mask editor.
        /// </summary>
        Mask = 1,

        /// <summary>
        /// Date editor.
        /// </summary>
        Date = 2,

        /// <summary>
        /// Date picker.
        /// </summary>
        DatePicker = 3,

        /// <summary>
        /// Numeric editor.
        /// </summary>
        Numeric = 4,

        /// <summary>
        /// Currency editor.
        /// </summary>
        Currency = 5,

        /// <summary>
        /// Percent editor.
        /// </summary>
        Percent = 6,

        /// <summary>
        /// Checkbox editor.
        /// </summary>
        Checkbox = 7,

        /// <summary>
        /// Combo editor.
        /// </summary>
        Combo = 10,

        /// <summary>
        /// Rating editor.
        /// </summary>
        Rating = 11,

        /// <summary>
        /// Time picker.
        /// </summary>
        TimePicker = 12
    }
}
