/*
 * Describes one combo entry of a toolbar. It inherits the general combo options from ComboModel
 * and adds the item kind, an action option and the further combo options the wrapper sets. Every
 * option is read and written by name through the inherited Get and Set helpers. The constructor
 * writes the type option first, so each instance carries igCombo from the start.
 * ToolbarItemBuilder.AddIgComboItem creates it, adds it to the item list and hands it to
 * ToolbarItemIgComboWrapper.
 */
using System;
using System.Text;

namespace Infragistics.Web.Mvc
{
    public class ToolbarItemIgCombo : ComboModel, IToolbarItem 
    {
        /// <summary>
        /// Assigned only at declaration; the constructor copies it into the type option and Type
        /// returns it.
        /// </summary>
        private string _type = "igCombo";


        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarItemIgCombo"/> class.
        /// </summary>
        public ToolbarItemIgCombo()
            : base()
        {
            this.SetString("type", _type);
        }

        /// <summary>
        /// Read-only and backed by the field rather than the stored option, so the reported kind
        /// stays igCombo whatever is later written under type.
        /// </summary>
        public string Type 
        {
            get { return this._type; }
        }

        public string Action
        {
            get
            {
                return this.GetString("action");
            }
            set
            {
                this.SetString("action", value);
            }
        }

        // The combo options below are the ones the toolbar's combo item takes (see
        // ToolbarItemIgComboWrapper), stored under the igCombo option names.

        public string ItemSeparator
        {
            get { return this.GetString("itemSeparator"); }
            set { this.SetString("itemSeparator", value); }
        }

        public string Text
        {
            get { return this.GetString("text"); }
            set { this.SetString("text", value); }
        }

        public string NoMatchFoundText
        {
            get { return this.GetString("noMatchFoundText"); }
            set { this.SetString("noMatchFoundText", value); }
        }

        public string DropDownButtonTitle
        {
            get { return this.GetString("dropDownButtonTitle"); }
            set { this.SetString("dropDownButtonTitle", value); }
        }

        public string ClearButtonTitle
        {
            get { return this.GetString("clearButtonTitle"); }
            set { this.SetString("clearButtonTitle", value); }
        }

        /// <summary>
        /// MultiSelection and RenderMatchItemsCondition are written with SetCamelizedStringEnum,
        /// while ValueKeyType and TextKeyType use SetStringEnum; all four are read back with
        /// GetStringEnum. Keep each property on its current setter so the written form of its value
        /// does not change.
        /// </summary>
        public ComboMultiSelection? MultiSelection
        {
            get { return this.GetStringEnum<ComboMultiSelection>("multiSelection"); }
            set { this.SetCamelizedStringEnum<ComboMultiSelection>("multiSelection", value); }
        }

        public bool? EnableActiveItem
        {
            get { return this.GetBool("enableActiveItem"); }
            set { this.SetBool("enableActiveItem", value); }
        }

        public bool? DropDownAsChild
        {
            get { return this.GetBool("dropDownAsChild"); }
            set { this.SetBool("dropDownAsChild", value); }
        }

        public bool? ShowDropDownButton
        {
            get { return this.GetBool("showDropDownButton"); }
            set { this.SetBool("showDropDownButton", value); }
        }

        /// <summary>
        /// Both dropdown heights are nullable ints, and the matching wrapper methods take int?, so
        /// a caller can pass null straight through to SetInt.
        /// </summary>
        public int? DropDownMaxHeight
        {
            get { return this.GetInt("dropDownMaxHeight"); }
            set { this.SetInt("dropDownMaxHeight", value); }
        }

        public int? DropDownMinHeight
        {
            get { return this.GetInt("dropDownMinHeight"); }
            set { this.SetInt("dropDownMinHeight", value); }
        }

        public ComboRenderMatchItemsCondition? RenderMatchItemsCondition
        {
            get { return this.GetStringEnum<ComboRenderMatchItemsCondition>("renderMatchItemsCondition"); }
            set { this.SetCamelizedStringEnum<ComboRenderMatchItemsCondition>("renderMatchItemsCondition", value); }
        }

        public ComboDataType? ValueKeyType
        {
            get { return this.GetStringEnum<ComboDataType>("valueKeyType"); }
            set { this.SetStringEnum<ComboDataType>("valueKeyType", value); }
        }

        public ComboDataType? TextKeyType
        {
            get { return this.GetStringEnum<ComboDataType>("textKeyType"); }
            set { this.SetStringEnum<ComboDataType>("textKeyType", value); }
        }
    }
}
