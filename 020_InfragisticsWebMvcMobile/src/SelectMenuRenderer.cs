/*
 * Renders a select menu model as an HTML select element whose inner HTML is the joined markup of
 * its items, with an optional label placed around it. The base renderer drives the work: it calls
 * BeforeRenderingElement with the tag builder and AddLabel with the rendered element, and this
 * class fills in the name, the multiple attribute and the options, then places the label.
 * Selection is settled in two passes. Explicit Selected flags on items take priority, and the
 * model's SelectedValues are matched against item values only where that leaves room.
 */
using System;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    internal class SelectMenuRenderer : FormWidgetRendererBase
    {
        private SelectMenuModel _selectMenu; 

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="helper">The html helper to render the <see cref="Infragistics.Web.Mvc.Mobile.SelectMenuModel"/> to</param>
        /// <param name="model">Element model</param>
        public SelectMenuRenderer(HtmlHelper helper, SelectMenuModel model)
            : base(helper, model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _selectMenu = model;
        }
        

        /// <summary>
        /// Tag name of the element currently being rendered.
        /// </summary>
        /// <value>select</value>
        protected override string TagName
        {
            get
            {
                return "select";
            }
        }

        /// <summary>
        /// The ID of the framework assembly resource
        /// </summary>
        public override string Resource
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Inserts the options into the tag
        /// </summary>
        /// <param name="tag">Tag used to render element</param>
        protected override void BeforeRenderingElement(TagBuilder tag)
        {
            base.BeforeRenderingElement(tag);

            string options = "";
            bool multiple = _selectMenu.Multiple;
            var items = _selectMenu.Items;
            int i;
            SelectMenuItem o;
            // A null Items list counts as zero items, so both loops are skipped and the select
            // renders with no options.
            int itemcount = items == null ? 0 : items.Count;
            bool selectedSet = false;
            string[] selectedVals = _selectMenu.SelectedValues;
            for(i = -1; ++i < itemcount;)
            {
                o = items[i];
                // First pass: in single-select mode only the first item flagged Selected=true
                // keeps its flag, and later ones are reset to null. For example, items A and B
                // both set to true leave A selected and B unset.
                if (o.Selected.HasValue == true && o.Selected.Value == true)
                {
                    if (!multiple)
                    {
                        if (selectedSet)
                        {
                            o.Selected = null;
                        }
                    }
                    selectedSet = true;
                    if (!multiple)
                    {
                        // Once any item is explicitly selected in single mode, SelectedValues are
                        // dropped so they cannot add a second selection.
                        selectedVals = null;
                    }
                }
            }

            string inputName = _selectMenu.InputName;
            if (string.IsNullOrEmpty(inputName) == false)
            {
                tag.MergeAttribute("name", inputName);
            }

            if(_selectMenu.Multiple == true)
            {
                tag.MergeAttribute("multiple", "multiple");
            }

            bool renderedOptGroup = false;

            int valCount = selectedVals == null ? 0 : selectedVals.Length;
            for(i = -1; ++i < itemcount;)
            {
                o = items[i];
                // Second pass: values are matched for every item in multiple mode, but in single
                // mode only while nothing is selected yet.
                if (!selectedSet || (selectedSet && multiple))
                {
                    for (int j = 0; j < valCount; j++)
                    {
                        if (string.IsNullOrEmpty(selectedVals[j]) == false && selectedVals[j].Equals(items[i].Value))
                        {
                            // Clearing the matched entry writes into the model's SelectedValues
                            // array itself, so each value selects at most one item.
                            selectedVals[j] = null;
                            if (!o.Selected.HasValue)
                            {
                                o.Selected = true;;
                            }
                            // An item whose Selected flag was explicitly false stays unselected
                            // and does not count as the selection. For example, with values {"x"}
                            // and item x set to false, selectedSet stays false and later items may
                            // still match.
                            if (!o.Selected.Value)
                            {
                                break;
                            }
                            // In single mode the first match ends value matching for the remaining
                            // items; in multiple mode matching continues.
                            selectedSet = !multiple;
                            break;
                        }
                    }
                }
                // The flag tells each item whether a group option was rendered before it. Once a
                // group appears the flag stays true, and a single closing optgroup tag is appended
                // after the loop.
                options += o.Render(renderedOptGroup);
                renderedOptGroup |= o is SelectMenuGroupOption;
            }
            if (renderedOptGroup)
            {
                options += "</optgroup>";
            }

            tag.InnerHtml = options;
        }

        #region Overrides

        /// <summary>
        /// Adds the label for the input field
        /// </summary>
        /// <param name="baseElement">Prefix or Suffix of the element currently being rendered.</param>
        /// <returns>Rendered label string</returns>
        protected override string AddLabel(string baseElement )
        {
            TagBuilder labelBuilder = new TagBuilder("label");
            labelBuilder.MergeAttribute("for", ElementId(_selectMenu.ID));

            // hide the label, if needed
            if (_selectMenu.HideLabel == true)
            {
                labelBuilder.MergeAttribute("class", "ui-hidden-accessible");
            }

            if (string.IsNullOrEmpty(_selectMenu.Label) == false)
            {
                labelBuilder.InnerHtml = _selectMenu.Label;
            }

            // Left and Right alignments give the label width:inherit, and below they wrap label
            // and select in a fieldcontain div.
            if (_selectMenu.LabelAlignment == Alignment.Right || _selectMenu.LabelAlignment == Alignment.Left)
            {
                labelBuilder.MergeAttribute("style", "width:inherit;");
            }

            // Top and Left put the label before the element, while Right and Bottom put it after.
            // Top is the default because it is the first enum value.
            if (_selectMenu.LabelAlignment == Alignment.Top || _selectMenu.LabelAlignment == Alignment.Left)
            {
                baseElement = labelBuilder.ToString() + baseElement;
            }
            else
            {
                baseElement += labelBuilder.ToString();
            }

            // wrap everything in a div
            if (_selectMenu.LabelAlignment == Alignment.Right || _selectMenu.LabelAlignment == Alignment.Left)
            {
                baseElement = "<div data-" + MobileModelBase.JQueryMobileNamespace + "role='fieldcontain'>" + baseElement + "</div>";
            }
                   
            return baseElement;
        }
        /// <summary>
        /// Name of the jQuery Mobile role to apply to the element.
        /// </summary>
        /// <value>Data-role string</value>
        protected override string RoleName
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
