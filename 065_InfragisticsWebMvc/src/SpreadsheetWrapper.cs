/*
 * Holds the options for a spreadsheet widget as a server-side model. Most properties read and
 * write one camel-case keyed entry through inherited helpers. ID, WorkbookURL, HtmlAttributes and
 * the internal Helper are plain properties kept outside that keyed store. The validation message
 * position is a nested model with its own x and y entries, attached under a single key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc {
	/// <exclude />
	public class SpreadsheetModel : ModelWidgetBase {
                /// <summary>
                /// Backing field for the internal Helper property; nothing in this class assigns
                /// it, so it stays null until code with internal access sets Helper.
                /// </summary>
                private HtmlHelper _helper;

        public SpreadsheetModel() {
        }

        internal HtmlHelper Helper {
            get { return this._helper; }
            set { this._helper = value; }
        }

        /// <summary>
        /// An auto-property rather than a keyed entry, so the ID is not written through the Set
        /// helpers used by the options below.
        /// </summary>
        public String ID {
            get;
            set;
        }		

        /// <exclude />
        public String Width {
            get { return this.GetString("width"); }
            set { this.SetString("width", value); }
        }

        /// <exclude />
        public String Height {
            get { return this.GetString("height"); }
            set { this.SetString("height", value); }
        }

        /// <exclude />
        public String ActiveCell {
            get { return this.GetString("activeCell"); }
            set { this.SetString("activeCell", value); }
        }

        /// <exclude />
        public Boolean? IsScrollLocked {
            get { return this.GetBool("isScrollLocked"); }
            set { this.SetBool("isScrollLocked", value); }
        }

        /// <exclude />
        public Boolean? AllowAddWorksheet {
            get { return this.GetBool("allowAddWorksheet"); }
            set { this.SetBool("allowAddWorksheet", value); }
        }

        /// <exclude />
        public Boolean? AllowDeleteWorksheet {
            get { return this.GetBool("allowDeleteWorksheet"); }
            set { this.SetBool("allowDeleteWorksheet", value); }
        }

        /// <exclude />
        public Boolean? AreGridlinesVisible {
            get { return this.GetBool("areGridlinesVisible"); }
            set { this.SetBool("areGridlinesVisible", value); }
        }

        /// <exclude />
        public Boolean? AreHeadersVisible {
            get { return this.GetBool("areHeadersVisible"); }
            set { this.SetBool("areHeadersVisible", value); }
        }

        /// <exclude />
        public SpreadsheetEnterKeyNavigationDirection? EnterKeyNavigationDirection {
            get { return this.GetStringEnum<SpreadsheetEnterKeyNavigationDirection>("enterKeyNavigationDirection"); }
            // Written with plain SetStringEnum, whereas SelectionMode further down uses the
            // camelized setter, so the two enums go into the store through different helpers.
            set { this.SetStringEnum<SpreadsheetEnterKeyNavigationDirection>("enterKeyNavigationDirection", value); }
        }

        /// <exclude />
        public Int32? FixedDecimalPlaceCount {
            // FixedDecimalPlaceCount and IsFixedDecimalEnabled are separate keys; this model
            // neither links them nor range-checks the count.
            get { return this.GetInt("fixedDecimalPlaceCount"); }
            set { this.SetInt("fixedDecimalPlaceCount", value); }
        }

        /// <exclude />
        public Boolean? IsEnterKeyNavigationEnabled {
            get { return this.GetBool("isEnterKeyNavigationEnabled"); }
            set { this.SetBool("isEnterKeyNavigationEnabled", value); }
        }

        /// <exclude />
        public Boolean? IsFixedDecimalEnabled {
            get { return this.GetBool("isFixedDecimalEnabled"); }
            set { this.SetBool("isFixedDecimalEnabled", value); }
        }

        /// <exclude />
        public Boolean? IsFormulaBarVisible {
            get { return this.GetBool("isFormulaBarVisible"); }
            set { this.SetBool("isFormulaBarVisible", value); }
        }

        /// <exclude />
        public Boolean? IsInEndMode {
            get { return this.GetBool("isInEndMode"); }
            set { this.SetBool("isInEndMode", value); }
        }

        /// <exclude />
        public Boolean? IsUndoEnabled {
            get { return this.GetBool("isUndoEnabled"); }
            set { this.SetBool("isUndoEnabled", value); }
        }

        /// <exclude />
        public Int32? NameBoxWidth {
			get { return this.GetInt("nameBoxWidth"); }
            set { this.SetInt("nameBoxWidth", value); }
        }

        /// <exclude />
        public SpreadsheetSelectionMode? SelectionMode {
		    // Read with GetStringEnum and written with SetCamelizedStringEnum, both under the
		    // "selectionMode" key.
		    get { return this.GetStringEnum<SpreadsheetSelectionMode>("selectionMode"); }
			set { this.SetCamelizedStringEnum<SpreadsheetSelectionMode>("selectionMode", value); }
        }

        /// <exclude />
        public ValidationInputMessagePosition ValidationInputMessagePosition {
            // The position is a separate ModelBase object handed to SetModel and GetModel under
            // one key; its X and Y live in that object's own store, not in this model's.
            get { return this.GetModel<ValidationInputMessagePosition>("validationInputMessagePosition"); }
            set { this.SetModel<ValidationInputMessagePosition>("validationInputMessagePosition", value); }
        }

        /// <exclude />
        public String WorkbookURL{ get; set; }

        /// <exclude />
        public Int32? ZoomLevel {
            get { return this.GetInt("zoomLevel"); }
            set { this.SetInt("zoomLevel", value); }
        }


        /// <summary>
        /// Like ID, a plain auto-property outside the keyed store; no code in this class sets or
        /// reads it.
        /// </summary>
        public IDictionary<String, Object> HtmlAttributes { get; set; } 
	}
    

    /// <exclude />
    public class ValidationInputMessagePosition : ModelBase{
        /// <summary>
        /// X and Y are independent nullable entries keyed "x" and "y" in the position object's own
        /// store.
        /// </summary>
        public Int32? X { 
            get { return this.GetInt("x"); }
            set { this.SetInt("x", value); }
        }

        public Int32? Y {
            get { return this.GetInt("y"); }
            set { this.SetInt("y", value); }
        }
    }
}
