/*
 * Fluent configuration for one ToolbarItemIgCombo, returned by ToolbarItemBuilder.AddIgComboItem
 * once the combo is already in the toolbar's item list. Each method assigns one property of the
 * wrapped model, mostly ones inherited from ComboModel, and returns this wrapper. Calls therefore
 * chain, and a repeated call keeps only the last value. Values pass through unchanged, except in
 * FilteringCondition, which turns a string into a ComboFilteringCondition.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    public class ToolbarItemIgComboWrapper : ModelBase
    {
        /// <summary>
        /// The combo that every setter below edits. It is the same instance ToolbarItemBuilder
        /// added to the item list, so changes appear in the toolbar model without being written
        /// back.
        /// </summary>
        public ToolbarItemIgCombo Model { get; set; }

        public ToolbarItemIgComboWrapper(ToolbarItemIgCombo item)
        {
            this.Model = item;
        }

        public ToolbarItemIgComboWrapper Action(string action)
        {
            this.Model.Action = action;
            return this;
        }

        /// <summary>
        /// The wrapper passes the object on as given; which kinds of source are accepted is up to
        /// the model's DataSource property.
        /// </summary>
        public ToolbarItemIgComboWrapper DataSource(Object dataSource)
        {
            this.Model.DataSource = dataSource;
            return this;
        }

        public ToolbarItemIgComboWrapper CompactData(bool compact)
        {
            this.Model.CompactData = compact;
            return this;
        }

        /// <summary>
        /// Indexes and values are separate options; setting one here does not touch the other.
        /// </summary>
        public ToolbarItemIgComboWrapper SelectedIndexes(int[] indexes)
        {
            this.Model.SelectedIndexes = indexes;
            return this;
        }

        public ToolbarItemIgComboWrapper SelectedValues(Object[] values)
        {
            this.Model.SelectedValues = values;
            return this;
        }

        public ToolbarItemIgComboWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            this.Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        public ToolbarItemIgComboWrapper ID(string id)
        {
            this.Model.ID = id;
            return this;
        }

        public ToolbarItemIgComboWrapper InputName(string name)
        {
            this.Model.InputName = name;
            return this;
        }

        public ToolbarItemIgComboWrapper ValueKey(string key)
        {
            this.Model.ValueKey = key;
            return this;
        }

        public ToolbarItemIgComboWrapper TextKey(string key)
        {
            this.Model.TextKey = key;
            return this;
        }

        /// <summary>
        /// Width and Height are strings and go to properties inherited from ComboModel, not ones
        /// declared on ToolbarItemIgCombo.
        /// </summary>
        public ToolbarItemIgComboWrapper Width(string width)
        {
            this.Model.Width = width;
            return this;
        }

        public ToolbarItemIgComboWrapper Height(string height)
        {
            this.Model.Height = height;
            return this;
        }

        public ToolbarItemIgComboWrapper ItemSeparator(string separator)
        {
            this.Model.ItemSeparator = separator;
            return this;
        }

        public ToolbarItemIgComboWrapper Text(string text)
        {
            this.Model.Text = text;
            return this;
        }

        public ToolbarItemIgComboWrapper NoMatchFoundText(string text)
        {
            this.Model.NoMatchFoundText = text;
            return this;
        }

        public ToolbarItemIgComboWrapper DropDownButtonTitle(string title)
        {
            this.Model.DropDownButtonTitle = title;
            return this;
        }

        public ToolbarItemIgComboWrapper ClearButtonTitle(string title)
        {
            this.Model.ClearButtonTitle = title;
            return this;
        }

        /// <summary>
        /// The three template methods pass their strings on unchanged; no markup is checked or
        /// altered here.
        /// </summary>
        public ToolbarItemIgComboWrapper ItemTemplate(string template)
        {
            this.Model.ItemTemplate = template;
            return this;
        }

        public ToolbarItemIgComboWrapper HeaderTemplate(string template)
        {
            this.Model.HeaderTemplate = template;
            return this;
        }

        public ToolbarItemIgComboWrapper FooterTemplate(string template)
        {
            this.Model.FooterTemplate = template;
            return this;
        }

        public ToolbarItemIgComboWrapper ResponseTotalRecCountKey(string key)
        {
            this.Model.ResponseTotalRecCountKey = key;
            return this;
        }

        public ToolbarItemIgComboWrapper ResponseDataKey(string key)
        {
            this.Model.ResponseDataKey = key;
            return this;
        }

        public ToolbarItemIgComboWrapper Format(string format)
        {
            this.Model.Format = format;
            return this;
        }

        /// <summary>
        /// Null clears the option. Any other text goes through Enum.Parse with ignoreCase true, so
        /// a member name in any letter case, or a numeric string, is accepted. An empty string or
        /// an unknown name throws ArgumentException before the model is touched.
        /// </summary>
        public ToolbarItemIgComboWrapper FilteringCondition(string condition)
        {
            this.Model.FilteringCondition = condition == null ? (ComboFilteringCondition?)null : (ComboFilteringCondition)Enum.Parse(typeof(ComboFilteringCondition), condition, true);
            return this;
        }



        /// <summary>
        /// From here on, the bool? parameters let a caller pass null through to the model, unlike
        /// CompactData and DropDownOnFocus, which take a plain bool.
        /// </summary>
        public ToolbarItemIgComboWrapper SelectItemBySpaceKey(bool? enable)
        {
            this.Model.SelectItemBySpaceKey = enable;
            return this;
        }

        /// <summary>
        ///  Indicates whether a new value (item) may be added to a combo if it is not matching any existing value (item).
        /// </summary>
        public ToolbarItemIgComboWrapper AllowCustomValue(bool? enable)
        {
            this.Model.AllowCustomValue = enable;
            return this;
        }

        public ToolbarItemIgComboWrapper Disabled(bool? disabled)
        {
            this.Model.Disabled = disabled;
            return this;
        }

        public ToolbarItemIgComboWrapper AutoComplete(bool? enable)
        {
            this.Model.AutoComplete = enable;
            return this;
        }

        /// <summary>
        /// Takes the enum value directly, unlike FilteringCondition; the model's setter writes it
        /// through SetCamelizedStringEnum.
        /// </summary>
        public ToolbarItemIgComboWrapper MultiSelection(Infragistics.Web.Mvc.ComboMultiSelection? enable)
        {
            this.Model.MultiSelection = enable;
            return this;
        }

        public ToolbarItemIgComboWrapper EnableActiveItem(bool? enable)
        {
            this.Model.EnableActiveItem = enable;
            return this;
        }

        public ToolbarItemIgComboWrapper DropDownAsChild(bool? enable)
        {
            this.Model.DropDownAsChild = enable;
            return this;
        }

        #region Virtualization

        public ToolbarItemIgComboWrapper Virtualization(bool? enable)
        {
            this.Model.Virtualization = enable;
            return this;
        }

        #endregion //Virtualization   
   
        public ToolbarItemIgComboWrapper ShowDropDownButton(bool? show)
        {
            this.Model.ShowDropDownButton = show;
            return this;
        }

        public ToolbarItemIgComboWrapper EnableClearButton(bool? enable)
        {
            this.Model.EnableClearButton = enable;
            return this;
        }

        public ToolbarItemIgComboWrapper CaseSensitive(bool? enable)
        {
            this.Model.CaseSensitive = enable;
            return this;
        }

        /// <summary>
        /// The int? methods from here down pass numbers through unchecked, so a negative index,
        /// width or duration reaches the model as given.
        /// </summary>
        public ToolbarItemIgComboWrapper TabIndex(int? index)
        {
            this.Model.TabIndex = index;
            return this;
        }

        public ToolbarItemIgComboWrapper DropDownWidth(int? width)
        {
            this.Model.DropDownWidth = width;
            return this;
        }

        /// <summary>
        /// DropDownMaxHeight and DropDownMinHeight set properties that ToolbarItemIgCombo declares
        /// itself, stored through SetInt.
        /// </summary>
        public ToolbarItemIgComboWrapper DropDownMaxHeight(int? height)
        {
            this.Model.DropDownMaxHeight = height;
            return this;
        }

        public ToolbarItemIgComboWrapper DropDownMinHeight(int? height)
        {
            this.Model.DropDownMinHeight = height;
            return this;
        }

        public ToolbarItemIgComboWrapper AnimationShowDuration(int? duration)
        {
            this.Model.AnimationShowDuration = duration;
            return this;
        }

        public ToolbarItemIgComboWrapper AnimationHideDuration(int? duration)
        {
            this.Model.AnimationHideDuration = duration;
            return this;
        }

        /// <summary>
        /// Like MultiSelection, the enum goes straight to the model, and null is allowed.
        /// </summary>
        public ToolbarItemIgComboWrapper FilteringType(Infragistics.Web.Mvc.ComboFilteringType? type)
        {
            this.Model.FilteringType = type;
            return this;
        }

        public ToolbarItemIgComboWrapper RenderMatchItemsCondition(Infragistics.Web.Mvc.ComboRenderMatchItemsCondition? condition)
        {
            this.Model.RenderMatchItemsCondition = condition;
            return this;
        }

        /// <summary>
        /// Plain bool, so this option can be switched on or off here but not reset to null.
        /// </summary>
        public ToolbarItemIgComboWrapper DropDownOnFocus(bool enable)
        {
            this.Model.DropDownOnFocus = enable;
            return this;
        }

        /// <summary>
        /// ValueKeyType and TextKeyType set the key data types separately from ValueKey and
        /// TextKey; the model writes them with SetStringEnum rather than the camelized form.
        /// </summary>
        public ToolbarItemIgComboWrapper ValueKeyType(ComboDataType? type)
        {
            this.Model.ValueKeyType = type;
            return this;
        }

        public ToolbarItemIgComboWrapper TextKeyType(ComboDataType? type)
        {
            this.Model.TextKeyType = type;
            return this;
        }

        public ToolbarItemIgComboWrapper Mode(ComboMode? mode)
        {
            this.Model.Mode = mode;
            return this;
        }
    }
}
