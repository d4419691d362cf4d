namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The EditorSpinDelta class holds the number
    /// by which the value of the Edit Mode Spin Buttons will increment or decrement.
    /// </summary>
    public class EditorSpinDelta : ModelBase
    {
        /// <summary>
        /// Gets or sets the number by which the year part of the value will increment or decrement.
        /// </summary>
        public int? Year
        {
            // Each spin step is stored under its own lower-case option key, so a part left null is
            // never written and the widget falls back to its own step for that part.
            get { return GetInt("year"); }
            set { SetInt("year", value); }
        }

        /// <summary>
        /// Gets or sets the number by which the month part of the value will increment or decrement.
        /// </summary>
        public int? Month
        {
            get { return GetInt("month"); }
            set { SetInt("month", value); }
        }

        /// <summary>
        /// Gets or sets the number by which the day part of the value will increment or decrement.
        /// </summary>
        public int? Day
        {
            get { return GetInt("day"); }
            set { SetInt("day", value); }
        }

        /// <summary>
        /// Gets or sets the number by which the hours part of the value will increment or decrement.
        /// </summary>
        public int? Hours
        {
            get { return GetInt("hours"); }
            set { SetInt("hours", value); }
        }

        /// <summary>
        /// Gets or sets the number by which the minutes part of the value will increment or decrement.
        /// </summary>
        public int? Minutes
        {
            get { return GetInt("minutes"); }
            set { SetInt("minutes", value); }
        }

        /// <summary>
        /// Gets or sets the number by which the seconds part of the value will increment or decrement.
        /// </summary>
        public int? Seconds
        {
            get { return GetInt("seconds"); }
            set { SetInt("seconds", value); }
        }

        /// <summary>
        /// Gets or sets the number by which the milliseconds part of the value will increment or decrement.
        /// </summary>
        public int? Milliseconds
        {
            get { return GetInt("milliseconds"); }
            set { SetInt("milliseconds", value); }
        }
    }
    
    /// <summary>
    /// A helper class, providing a fluent API for the <see cref="EditorSpinDelta"/> class.
    /// </summary>
    public class EditorSpinDeltaWrapper
    {
        /// <summary>
        /// Gets or sets the <see cref="EditorSpinDelta"/> object which marked by this wrapper.
        /// </summary>
        public EditorSpinDelta Model { get; set; }

        /// <summary>
        /// Constructs a <see cref="EditorSpinDeltaWrapper"/> object that marks the passed <see cref="EditorSpinDelta"/> object as settings of type EditorSpinDelta.
        /// </summary>
        /// <param name="model">The underlying <see cref="EditorSpinDelta"/> object.</param>
        public EditorSpinDeltaWrapper(EditorSpinDelta model)
        {
            // The wrapper edits the passed model in place, so every chained call below changes
            // that same instance rather than a copy.
            this.Model = model;
        }

        /// <summary>
        /// Sets the number by which the year part of the value will increment or decrement.
        /// You have to set the Year property of the ValueEditMode object to true in order EditorSpinDelta.Year to be effective.
        /// </summary>
        /// <returns>The <see cref="EditorSpinDeltaWrapper"/> object (i.e. this).</returns>
        public EditorSpinDeltaWrapper Year(int? year) { this.Model.Year = year; return this; }

        /// <summary>
        /// Sets the number by which the month part of the value will increment or decrement.
        /// You have to set the Month property of the ValueEditMode object to true in order EditorSpinDelta.Month to be effective.
        /// </summary>
        /// <returns>The <see cref="EditorSpinDeltaWrapper"/> object (i.e. this).</returns>
        public EditorSpinDeltaWrapper Month(int? month) { this.Model.Month = month; return this; }

        /// <summary>
        /// Sets the number by which the day part of the value will increment or decrement.
        /// You have to set the Day property of the ValueEditMode object to true in order EditorSpinDelta.Day to be effective.
        /// </summary>
        /// <returns>The <see cref="EditorSpinDeltaWrapper"/> object (i.e. this).</returns>
        public EditorSpinDeltaWrapper Day(int? day) { this.Model.Day = day; return this; }

        /// <summary>
        /// Sets the number by which the hours part of the value will increment or decrement.
        /// You have to set the Hours property of the ValueEditMode object to true in order EditorSpinDelta.Hours to be effective.
        /// </summary>
        /// <returns>The <see cref="EditorSpinDeltaWrapper"/> object (i.e. this).</returns>
        public EditorSpinDeltaWrapper Hours(int? hours) { this.Model.Hours = hours; return this; }

        /// <summary>
        /// Sets the number by which the minutes part of the value will increment or decrement.
        /// You have to set the Minutes property of the ValueEditMode object to true in order EditorSpinDelta.Minutes to be effective.
        /// </summary>
        /// <returns>The <see cref="EditorSpinDeltaWrapper"/> object (i.e. this).</returns>
        public EditorSpinDeltaWrapper Minutes(int? minutes) { this.Model.Minutes = minutes; return this; }

        /// <summary>
        /// Sets the number by which the seconds part of the value will increment or decrement.
        /// You have to set the Seconds property of the ValueEditMode object to true in order EditorSpinDelta.Seconds to be effective.
        /// </summary>
        /// <returns>The <see cref="EditorSpinDeltaWrapper"/> object (i.e. this).</returns>
        public EditorSpinDeltaWrapper Seconds(int? seconds) { this.Model.Seconds = seconds; return this; }

        /// <summary>
        /// Sets the number by which the milliseconds part of the value will increment or decrement.
        /// You have to set the Milliseconds property of the ValueEditMode object to true in order EditorSpinDelta.Milliseconds to be effective.
        /// </summary>
        /// <returns>The <see cref="EditorSpinDeltaWrapper"/> object (i.e. this).</returns>
        public EditorSpinDeltaWrapper Milliseconds(int? milliseconds) { this.Model.Milliseconds = milliseconds; return this; }
    }
}
