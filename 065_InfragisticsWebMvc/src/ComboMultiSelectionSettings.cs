using System;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The igCombo.multiSelection option: whether several items can be selected, how (with a key
    /// modifier, with check boxes) and the separator between the selected items' texts.
    /// </summary>
    public class ComboMultiSelectionSettings : ModelBase
    {
        public bool? Enabled
        {
            get { return GetBool("enabled"); }
            set { SetBool("enabled", value); }
        }

        public bool? AddWithKeyModifier
        {
            get { return GetBool("addWithKeyModifier"); }
            set { SetBool("addWithKeyModifier", value); }
        }

        public bool? ShowCheckboxes
        {
            get { return GetBool("showCheckboxes"); }
            set { SetBool("showCheckboxes", value); }
        }

        public string ItemSeparator
        {
            get { return GetString("itemSeparator"); }
            set { SetString("itemSeparator", value); }
        }
    }

    /// <summary>
    /// Fluent setters over a <see cref="ComboMultiSelectionSettings"/> object.
    /// </summary>
    public class ComboMultiSelectionSettingsWrapper
    {
        public ComboMultiSelectionSettingsWrapper(ComboMultiSelectionSettings model)
        {
            this.Model = model;
        }

        public ComboMultiSelectionSettings Model { get; set; }

        public ComboMultiSelectionSettingsWrapper Enabled(bool? enabled)
        {
            Model.Enabled = enabled;
            return this;
        }

        public ComboMultiSelectionSettingsWrapper AddWithKeyModifier(bool? addWithKeyModifier)
        {
            Model.AddWithKeyModifier = addWithKeyModifier;
            return this;
        }

        public ComboMultiSelectionSettingsWrapper ShowCheckboxes(bool? showCheckboxes)
        {
            Model.ShowCheckboxes = showCheckboxes;
            return this;
        }

        public ComboMultiSelectionSettingsWrapper ItemSeparator(string itemSeparator)
        {
            Model.ItemSeparator = itemSeparator;
            return this;
        }
    }

    /// <summary>
    /// Builds a new <see cref="ComboMultiSelectionSettings"/> object (ComboWrapper.MultiSelectionSettings
    /// with a builder replaces the settings with the one built here).
    /// </summary>
    public class ComboMultiSelectionSettingsBuilder : ComboMultiSelectionSettingsWrapper
    {
        public ComboMultiSelectionSettingsBuilder()
            : base(new ComboMultiSelectionSettings())
        {
        }

        public ComboMultiSelectionSettings Settings
        {
            get { return Model; }
        }
    }
}
