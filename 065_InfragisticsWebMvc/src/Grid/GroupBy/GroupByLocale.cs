namespace Infragistics.Web.Mvc.Grid.GroupBy
{
    /// <summary>
    /// Texts for the grouping UI. Each property reads and writes one option key in the model, and
    /// the key spelling must match the client-side option name exactly.
    /// </summary>
    public class GroupByLocale : Infragistics.Web.Mvc.ModelBase
    {
        public string ExpandTooltip {
            get { return GetString("expandTooltip"); }
            set { SetString("expandTooltip", value); }
        }
        public string CollapseTooltip {
            get { return GetString("collapseTooltip"); }
            set { SetString("collapseTooltip", value); }
        }
        public string RemoveButtonTooltip {
            get { return GetString("removeButtonTooltip"); }
            set { SetString("removeButtonTooltip", value); }
        }
        public string ModalDialogGroupByButtonText {
            get { return GetString("modalDialogGroupByButtonText"); }
            set { SetString("modalDialogGroupByButtonText", value); }
        }
        public string ModalDialogCaptionButtonDesc {
            get { return GetString("modalDialogCaptionButtonDesc"); }
            set { SetString("modalDialogCaptionButtonDesc", value); }
        }
        public string ModalDialogCaptionButtonAsc {
            get { return GetString("modalDialogCaptionButtonAsc"); }
            set { SetString("modalDialogCaptionButtonAsc", value); }
        }
        public string ModalDialogCaptionButtonUngroup {
            get { return GetString("modalDialogCaptionButtonUngroup"); }
            set { SetString("modalDialogCaptionButtonUngroup", value); }
        }
        public string ModalDialogCaptionText {
            get { return GetString("modalDialogCaptionText"); }
            set { SetString("modalDialogCaptionText", value); }
        }
        public string ModalDialogDropDownLabel {
            get { return GetString("modalDialogDropDownLabel"); }
            set { SetString("modalDialogDropDownLabel", value); }
        }
        public string ModalDialogRootLevelHierarchicalGrid {
            get { return GetString("modalDialogRootLevelHierarchicalGrid"); }
            set { SetString("modalDialogRootLevelHierarchicalGrid", value); }
        }
        public string ModalDialogDropDownButtonCaption {
            get { return GetString("modalDialogDropDownButtonCaption"); }
            set { SetString("modalDialogDropDownButtonCaption", value); }
        }
        public string ModalDialogClearAllButtonLabel {
            get { return GetString("modalDialogClearAllButtonLabel"); }
            set { SetString("modalDialogClearAllButtonLabel", value); }
        }
        public string EmptyGroupByAreaContentSelectColumnsCaption {
            get { return GetString("emptyGroupByAreaContentSelectColumnsCaption"); }
            set { SetString("emptyGroupByAreaContentSelectColumnsCaption", value); }
        }
        public string ModalDialogButtonApplyText {
            get { return GetString("modalDialogButtonApplyText"); }
            set { SetString("modalDialogButtonApplyText", value); }
        }
        public string ModalDialogButtonCancelText {
            get { return GetString("modalDialogButtonCancelText"); }
            set { SetString("modalDialogButtonCancelText", value); }
        }
    }
    /// <summary>
    /// Fluent builder that fills one GroupByLocale. Every method sets one text and returns this
    /// same builder, so calls can be chained in any order.
    /// </summary>
    public class GroupByLocaleBuilder<T>
    {
        /// <summary>
        /// One locale instance is kept for the builder's whole life. Locale hands out that same
        /// object, so builder calls made after reading it still change it.
        /// </summary>
        private GroupByLocale locale = new GroupByLocale();
        public GroupByLocale Locale {
            get { return locale; }
        }
        /// <summary>
        /// Calling a method twice keeps only the last value.
        /// </summary>
        public GroupByLocaleBuilder<T> ExpandTooltip(string expandTooltip) { locale.ExpandTooltip = expandTooltip; return this; }
        public GroupByLocaleBuilder<T> CollapseTooltip(string collapseTooltip) { locale.CollapseTooltip = collapseTooltip; return this; }
        public GroupByLocaleBuilder<T> RemoveButtonTooltip(string removeButtonTooltip) { locale.RemoveButtonTooltip = removeButtonTooltip; return this; }
        public GroupByLocaleBuilder<T> ModalDialogGroupByButtonText(string modalDialogGroupByButtonText) { locale.ModalDialogGroupByButtonText = modalDialogGroupByButtonText; return this; }
        public GroupByLocaleBuilder<T> ModalDialogCaptionButtonDesc(string modalDialogCaptionButtonDesc) { locale.ModalDialogCaptionButtonDesc = modalDialogCaptionButtonDesc; return this; }
        public GroupByLocaleBuilder<T> ModalDialogCaptionButtonAsc(string modalDialogCaptionButtonAsc) { locale.ModalDialogCaptionButtonAsc = modalDialogCaptionButtonAsc; return this; }
        public GroupByLocaleBuilder<T> ModalDialogCaptionButtonUngroup(string modalDialogCaptionButtonUngroup) { locale.ModalDialogCaptionButtonUngroup = modalDialogCaptionButtonUngroup; return this; }
        public GroupByLocaleBuilder<T> ModalDialogCaptionText(string modalDialogCaptionText) { locale.ModalDialogCaptionText = modalDialogCaptionText; return this; }
        public GroupByLocaleBuilder<T> ModalDialogDropDownLabel(string modalDialogDropDownLabel) { locale.ModalDialogDropDownLabel = modalDialogDropDownLabel; return this; }
        public GroupByLocaleBuilder<T> ModalDialogRootLevelHierarchicalGrid(string modalDialogRootLevelHierarchicalGrid) { locale.ModalDialogRootLevelHierarchicalGrid = modalDialogRootLevelHierarchicalGrid; return this; }
        public GroupByLocaleBuilder<T> ModalDialogDropDownButtonCaption(string modalDialogDropDownButtonCaption) { locale.ModalDialogDropDownButtonCaption = modalDialogDropDownButtonCaption; return this; }
        public GroupByLocaleBuilder<T> ModalDialogClearAllButtonLabel(string modalDialogClearAllButtonLabel) { locale.ModalDialogClearAllButtonLabel = modalDialogClearAllButtonLabel; return this; }
        public GroupByLocaleBuilder<T> EmptyGroupByAreaContentSelectColumnsCaption(string emptyGroupByAreaContentSelectColumnsCaption) { locale.EmptyGroupByAreaContentSelectColumnsCaption = emptyGroupByAreaContentSelectColumnsCaption; return this; }
        public GroupByLocaleBuilder<T> ModalDialogButtonApplyText(string modalDialogButtonApplyText) { locale.ModalDialogButtonApplyText = modalDialogButtonApplyText; return this; }
        public GroupByLocaleBuilder<T> ModalDialogButtonCancelText(string modalDialogButtonCancelText) { locale.ModalDialogButtonCancelText = modalDialogButtonCancelText; return this; }
    }
}
namespace Infragistics.Web.Mvc.Grid.AppendRowsOnDemand
{
    /// <summary>
    /// Texts for the load-more-rows feature. The option key must match the client-side name
    /// exactly.
    /// </summary>
    public class AppendRowsOnDemandLocale : Infragistics.Web.Mvc.ModelBase
    {
        public string LoadMoreDataButtonText {
            get { return GetString("loadMoreDataButtonText"); }
            set { SetString("loadMoreDataButtonText", value); }
        }
    }
    /// <summary>
    /// Fluent builder that fills one AppendRowsOnDemandLocale. Methods return this builder for
    /// chaining.
    /// </summary>
    public class AppendRowsOnDemandLocaleBuilder<T>
    {
        /// <summary>
        /// The same instance is returned by Locale, so later builder calls still affect an object
        /// that was already read.
        /// </summary>
        private AppendRowsOnDemandLocale locale = new AppendRowsOnDemandLocale();
        public AppendRowsOnDemandLocale Locale {
            get { return locale; }
        }
        public AppendRowsOnDemandLocaleBuilder<T> LoadMoreDataButtonText(string loadMoreDataButtonText) { locale.LoadMoreDataButtonText = loadMoreDataButtonText; return this; }
    }
}
