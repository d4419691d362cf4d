namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents a grouping setting for the combo's items.
    /// </summary>
    public class ComboGrouping : ModelBase
    {
        public ComboGrouping() { }

        /// <summary>
        /// The one-argument form leaves Dir unset, so no direction is serialised and the client
        /// default applies.
        /// </summary>
        public ComboGrouping(string key)
        {
            Key = key;
        }

        public ComboGrouping(string key, ComboGroupingDirection direction)
        {
            Key = key;
            Dir = direction;
        }

        /// <summary>
        /// Gets or sets the key of the field the items are grouped by.
        /// </summary>
        public string Key
        {
            get { return GetString("key"); }
            set { SetString("key", value); }
        }

        /// <summary>
        /// Gets or sets the direction of the grouping.
        /// </summary>
        public ComboGroupingDirection? Dir
        {
            // Dir is nullable; null means the "dir" option is left out of the output.
            get { return GetStringEnum<ComboGroupingDirection>("dir"); }
            set { SetStringEnum<ComboGroupingDirection>("dir", value); }
        }
    }

    /// <summary>
    /// Wrapper class for <see cref="ComboGrouping"/>
    /// </summary>
    public class ComboGroupingWrapper
    {
        /// <summary>Gets or sets the grouping settings object.</summary>
        public ComboGrouping Model { get; set; }

        /// <summary>
        /// The wrapper edits the passed model in place rather than copying it, so changes show in
        /// the owner of that model.
        /// </summary>
        public ComboGroupingWrapper(ComboGrouping model) { Model = model; }

        /// <summary>Sets Key of the <see cref="ComboGrouping"/> Model to the value provided.</summary>
        public ComboGroupingWrapper Key(string key) { Model.Key = key; return this; }

        /// <summary>Sets Dir of the <see cref="ComboGrouping"/> Model to the value provided.</summary>
        public ComboGroupingWrapper Dir(ComboGroupingDirection direction) { Model.Dir = direction; return this; }
    }
}
