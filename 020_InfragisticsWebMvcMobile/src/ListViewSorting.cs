/*
 * Server-side sorting feature for the list view, whose options live in the inherited option store.
 * TransformDataSource turns the request's sort parameters, or else the configured SortState, into
 * OrderBy calls on the data source. When auto-generation is on, it first adds one ascending preset
 * per binding key. If the bindings mark divider rows and no filtering feature is present, it sets
 * "filter" as the client's filter URL key and, when sorting, adds a divider-field predicate. The
 * divider template is taken out of the HTML options and rendered as a hidden list item that the
 * client finds through RenderTemplates' selector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile
{
    public class ListViewSorting : ListViewFeature, ITemplateFeature
    {
        #region fields.
        public const string DEFAULT_SORT_KEY = "sort";
        public const string DEFAULT_ASC_KEY = "asc";
        public const string DEFAULT_DESC_KEY = "desc";
        /// <summary>
        /// Divider template markup kept outside the store. The DividerTemplate setter and
        /// HtmlFromModelStore set it, and RenderTemplates reads it after the store entry has been
        /// removed.
        /// </summary>
        private string _dividerTemlate = null;
        #endregion

        #region CTOR
        public ListViewSorting()
        {
            SortUrlKey = DEFAULT_SORT_KEY;
            SortUrlKeyAscValue = DEFAULT_ASC_KEY;
            SortUrlKeyDescValue = DEFAULT_DESC_KEY;

            Presets = new List<SortingPreset>();

            // Defaults to true, so presets are generated on the server unless this is turned off.
            AutoGenerateSortPresets = true;

            // Name returns this stored value.
            SetString("name", "Sorting");
        }
        #endregion

        #region ListViewFeature Overrides
        public override string Name
        {
            get { return GetString("name"); }
        }

        /// <summary>
        /// Stored lower-cased and parsed back case-insensitively, so "Local" and "local" both
        /// resolve to OpType.Local; null removes the option.
        /// </summary>
        public OpType? Type
        {
            get
            {
                // Enum.Parse throws ArgumentException if the stored text names no OpType member.
                if(GetString("type") != null)
                    return (OpType)Enum.Parse(typeof(OpType), GetString("type"), true);
                return null;
            }
            set { SetString("type", value == null ? null : value.ToString().ToLower()); }
        }
        #endregion

        #region Options
        public bool? CaseSensitive
        {
            get { return GetBool("caseSensitive"); }
            set { SetBool("caseSensitive", value); }
        }

        public String SortState
        {
            get { return GetString("sortState"); }
            set { SetString("sortState", value); }
        }

        public bool? AutoGenerateSortPresets
        {
            get { return GetBool("autoGenerateSortPresets"); }
            set { SetBool("autoGenerateSortPresets", value); }
        }

        public bool? ShowGrouping
        {
            get { return GetBool("showGrouping"); }
            set { SetBool("showGrouping", value); }
        }

        public string GroupComparerFunction
        {
            get { return GetString("groupComparerFunction"); }
            set { SetString("groupComparerFunction", value); }
        }

        public string GroupNameFunction
        {
            get { return GetString("groupNameFunction"); }
            set { SetString("groupNameFunction", value); }
        }

        public string DividerTemplate
        {
            get { return GetString("dividerTemplate"); }
            set
            {
                SetString("dividerTemplate", value);
                this._dividerTemlate = value;
            }
        }

        /// <summary>
        /// A plain property, not written to the option store. Only RenderTemplates reads it, as a
        /// fallback when no divider template is set.
        /// </summary>
        public string DividerTemplateContainerSelector { get; set; }

        public string SortUrlKey
        {
            get { return GetString("sortUrlKey"); }
            set { SetString("sortUrlKey", value); }
        }

        public string SortUrlKeyAscValue
        {
            get { return GetString("sortUrlKeyAscValue"); }
            set { SetString("sortUrlKeyAscValue", value); }
        }

        public string SortUrlKeyDescValue
        {
            get { return GetString("sortUrlKeyDescValue"); }
            set { SetString("sortUrlKeyDescValue", value); }
        }

        public string SortPresetsLabel
        {
           get { return GetString("sortPresetsLabel"); }
           set { SetString("sortPresetsLabel", value); } 
        }

        public List<SortingPreset> Presets
        {
            get { return GetIEnumerable<List<SortingPreset>>("presets"); }
            set { SetIEnumerable<List<SortingPreset>>("presets", value); }
        }

        public List<ListViewSortedField> SortedFields
        {
            get { return GetIEnumerable<List<ListViewSortedField>>("sortedFields"); }
            set { SetIEnumerable<List<ListViewSortedField>>("sortedFields", value); }
        }

        public GroupingSettingsModel GroupingSettings
        {
            get { return GetModel<GroupingSettingsModel>("groupingSettings"); }
            set { SetModel<GroupingSettingsModel>("groupingSettings", value); }
        }
        #endregion
        
        #region Serialize
        /// <summary>
        /// Always sends AutoGenerateSortPresets to the client as false, never undefined.
        /// </summary>
        protected override string JsonFromModelStore(IDictionary<string, object> store)
        {
            // Writes into the store that is passed in, so after this call the caller's dictionary
            // itself holds false for the key.
            if (store.ContainsKey("autoGenerateSortPresets"))
            {
                store["autoGenerateSortPresets"] = false;
            }
            else
            {
                store.Add("autoGenerateSortPresets", false);
            }

            return base.JsonFromModelStore(store);
        }
        #endregion

        #region Implementation
        private bool AutoGenerateSortPresetsResolved
        {
            // An unset (null) value counts as false; the constructor sets it to true.
            get { return AutoGenerateSortPresets == null ? false : AutoGenerateSortPresets.Value; }
        }

        private void GeneratePresets(IListViewModel listView)
        {
            // With keys Name and Age and an existing preset whose first field is Age, one new
            // preset is added: text "Name", sorting Name ascending. Keys already matched this way
            // are skipped.
            foreach(string key in listView.Bindings.AllKeys)
            {
                SortingPreset preset = this.Presets.Find(p => p.SortedFields.Count > 0 && p.SortedFields[0].FieldName == key);
                if(preset == null)
                {
                    preset = new SortingPreset();
                    preset.Text = key;
                    preset.SortedFields.Add(new ListViewSortedField());
                    preset.SortedFields[0].FieldName = key;
                    preset.SortedFields[0].Direction = SortMode.Ascending;
                    this.Presets.Add(preset);
                }
            }
        }

        public override void TransformDataSource(NameValueCollection queryString, IListViewModel listView, out System.Linq.IQueryable queryable)
        {
            var expressions = new List<SortExpression>();
            var initialExpr = new List<SortExpression>();
            // Runs before the layout check below, so presets are generated even when that check
            // returns the data source unsorted.
            if (AutoGenerateSortPresetsResolved)
                GeneratePresets(listView);

            var layoutKey = queryString["layout"];
            // A child layout is sorted only when the query's "layout" value equals its Key. With
            // no layout value, or with layout=Customers against a child keyed Orders, the data
            // source passes through unsorted. Other views always continue.
            if (layoutKey == null && listView is IListViewChildLayoutModel
            || layoutKey != null && listView is IListViewChildLayoutModel && layoutKey != ((IListViewChildLayoutModel)listView).Key)
            {
                queryable = (IQueryable)listView.DataSource;
                return;
            }

            // Reads the request's sort parameters under SortUrlKey; when any are found, they take
            // precedence over SortState.
            expressions.BuildExpressions(queryString, this.SortUrlKey);
            
            // The configured initial sorting applies only to local operation, and only when the
            // request carries no layout value.
            if (layoutKey == null && this.Type == OpType.Local)
                BuildInitialExpressions(initialExpr);

            queryable = (IQueryable)listView.DataSource;

            if(expressions.Count > 0)
            {
                // FilterOutDividers reassigns queryable from the data source, so ordering is
                // applied to its possibly filtered result. The query string lets it check for a
                // divider filter parameter.
                FilterOutDividers(listView, out queryable, queryString);
                queryable = queryable.OrderBy(expressions);
            }
            else if(initialExpr.Count > 0)
            {
                // Passing null makes FilterOutDividers apply the divider predicate without
                // checking the query, whenever its divider condition holds.
                FilterOutDividers(listView, out queryable, null);
                queryable = queryable.OrderBy(initialExpr);
            }
            else
            {
                // With no sorting, the source is returned as it is, but the same divider rule as
                // FilterOutDividers still sets the client filter URL key.
                bool flag = false;
                foreach(ListViewFeature feature in listView.Features)
                {
                    if (feature is ListViewFiltering)
                    {
                        flag = true;
                        break;
                    }
                }

                if (!string.IsNullOrEmpty(listView.Bindings.IsDividerKey) && !flag)
                {
                    this.SetString("filterExprUrlKey", "filter");
                }
                queryable = (IQueryable)listView.DataSource;
            }

        }

        internal void BuildInitialExpressions(List<SortExpression> expressions)
        {
            List<ListViewSortedField> fields = new List<ListViewSortedField>();
            // SortState null or "default" in any letter case uses SortedFields. A numeric string
            // picks that preset, so "1" with two presets uses the second preset's fields. A
            // non-numeric value, or a number at or above Presets.Count, yields no expressions.
            if(this.SortState == null || this.SortState.ToLower() == "default")
            {
                fields = this.SortedFields;
            }
            else
            {
                // Resolve Preset
                int index = -1;
                if(int.TryParse(this.SortState, out index))
                {
                    if(index < this.Presets.Count)
                    {
                        fields = this.Presets[index].SortedFields;
                    }
                }
            }
            
            foreach(ListViewSortedField field in fields)
            {
                // Fields with no direction are skipped; every other field becomes an AND-joined
                // expression, in list order.
                if(field.Direction != SortMode.None)
                {
                    SortExpression expr = new SortExpression();
                    expr.Key = field.FieldName;
                    expr.Logic = "AND";
                    expr.Mode = field.Direction;
                    expressions.Add(expr);
                }
            }
        }

        private void FilterOutDividers(IListViewModel listView, out IQueryable queryable, NameValueCollection queryString)
        {
            queryable = (IQueryable)listView.DataSource;
            bool flag = false;
            foreach (ListViewFeature feature in listView.Features)
            {
                if (feature is ListViewFiltering)
                {
                    flag = true;
                    break;
                }
            }
            // Applies only when a divider field is bound and no ListViewFiltering is among the
            // features.
            if (!string.IsNullOrEmpty(listView.Bindings.IsDividerKey) && !flag)
            {
                this.SetString("filterExprUrlKey", "filter");
                bool dividerUrlParamExists = false;
                if (queryString != null)
                {
                    foreach (string key in queryString.Keys)
                    {
                        if(string.IsNullOrEmpty(key))
                        {
                            continue;
                        }

                        // Matches keys such as "filter(IsDivider)": the text from "(" onward, with
                        // the parentheses removed, gives "IsDivider", which is compared with the
                        // divider key.
                        if (key.StartsWith("filter") && key.Contains("("))
                        {
                            if (key.Substring(key.IndexOf("(")).Replace("(", "").Replace(")", "") == listView.Bindings.IsDividerKey)
                            {
                                dividerUrlParamExists = true;
                                break;
                            }
                        }
                    }
                } 
                else
                {
                    dividerUrlParamExists = true;
                }
                if(dividerUrlParamExists)
                {
                    List<ListViewFilterExpression> dividerExpressions = new List<ListViewFilterExpression>();

                    // A single "and" expression with condition False on the divider field, which a
                    // fresh ListViewFiltering instance turns into a predicate.
                    ListViewFilterExpression dividerExpressionOnly = new ListViewFilterExpression
                    {
                        Logic = "and",
                        Key = listView.Bindings.IsDividerKey,
                        Condition = "False",
                        Expr = "false"
                    };

                    dividerExpressions.Add(dividerExpressionOnly);
                    ListViewFiltering dividerFiltering = new ListViewFiltering();
                    queryable = queryable.Where(dividerFiltering.BuildPredicate(dividerExpressions, listView));
                }
            }
        }

        #endregion

        #region Override HtmlDecorator Members
        protected override IDictionary<string, object> HtmlFromModelStore(string key, IDictionary<string, object> store)
        {
            // Removing the entry keeps the template markup out of the HTML options, while the
            // field keeps it for RenderTemplates.
            if(!string.IsNullOrEmpty(this.DividerTemplate))
            {
                this._dividerTemlate = this.DividerTemplate;
                store.Remove("dividerTemplate");
            }
            return base.HtmlFromModelStore(key, store);
        }
        #endregion

        #region ITemplateFeature Members
        object ITemplateFeature.RenderTemplates(TagBuilder ul, string ulSelector)
        {
            object templateInitData = null;

            // The inline template wins over the container selector; with neither set, the method
            // returns null.
            if (!string.IsNullOrEmpty(this._dividerTemlate) || !string.IsNullOrEmpty(this.DividerTemplateContainerSelector))
            {
                string listViewSelector = ulSelector;
                if (!string.IsNullOrEmpty(this._dividerTemlate))
                {
                    // Create a template for the divider
                    TagBuilder templateLiContainer = new TagBuilder("li");
                    templateLiContainer.MergeAttribute("style", "display:none;");
                    // A hidden item tagged with the jQuery Mobile data role "dividerTemplate",
                    // appended after the list's existing markup.
                    templateLiContainer.MergeAttribute("data-" + MobileModelBase.JQueryMobileNamespace + "role", "dividerTemplate");
                    templateLiContainer.InnerHtml = this._dividerTemlate;

                    ul.InnerHtml += templateLiContainer.ToString(TagRenderMode.Normal);
                    // For ulSelector $('#list') the result is
                    // $('#list').find(":jqmData(role='dividerTemplate')"), JavaScript text that
                    // locates the hidden item.
                    listViewSelector = listViewSelector + ".find(\":jqmData(role='dividerTemplate')\")";
                }
                else
                {
                    listViewSelector = "$('" + this.DividerTemplateContainerSelector + "')";
                }

                // Pairs the selector text with the name "sortingDividerTemplate".
                templateInitData = new Pair(listViewSelector, "sortingDividerTemplate");
            }
            return templateInitData;
        }
        #endregion
    }
}
