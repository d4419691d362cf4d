using System;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Fluent builder for ListViewSorting; every method sets one option on the shared instance
    /// exposed by Sorting and returns this wrapper for chaining.
    /// </summary>
    public class ListViewSortingWrapper<T>
        where T : class
    {
        #region M:Template
        /// <summary>
        /// Sets the sorting presets
        /// </summary>
        /// <returns></returns>
        public ListViewSortingWrapper<T> Presets(Action<SortingPresetBuilder<T>> builder)
        {
            SortingPresetBuilder<T> presetBuilder = new SortingPresetBuilder<T>();
            builder.Invoke(presetBuilder);

            // Replaces every preset set earlier, including any the caller added directly to
            // Sorting.Presets.
            s.Presets = presetBuilder.Presets; 
            return this;
        }
        #endregion

        #region Options
        /// <summary>
        /// Sets the Sorting Operation Type
        /// </summary>
        /// <returns></returns>
        public ListViewSortingWrapper<T> Type(OpType type)
        {
            s.Type = type;
            return this;
        }

        /// <summary>
        /// Sets the CaseSensitive
        /// </summary>
        /// <param name="caseSensitive"></param>
        /// <returns></returns>
        public ListViewSortingWrapper<T> CaseSensitive(bool caseSensitive)
        {
            s.CaseSensitive = caseSensitive;
            return this;
        }

        /// <summary>
        /// Sets the SortUrlKey and if not set it will the default ("sort")
        /// </summary>
        /// <param name="sortUrlKey"></param>
        /// <returns></returns>
        public ListViewSortingWrapper<T> SortUrlKey(string sortUrlKey)
        {
            s.SortUrlKey = sortUrlKey;
            return this;
        }

        /// <summary>
        /// Sets the SortUrlAscValue and if not set it will the default ("asc")
        /// </summary>
        /// <param name="sortUrlKeyAscValue"></param>
        /// <returns></returns>
        public ListViewSortingWrapper<T> SortUrlAscValueKey(string sortUrlKeyAscValue)
        {
            s.SortUrlKeyAscValue = sortUrlKeyAscValue;
            return this;
        }

        /// <summary>
        /// Sets the SortUrlKeyDescValue and if not set it will the default ("desc")
        /// </summary>
        /// <param name="sortUrlKeyDescValue"></param>
        /// <returns></returns>
        public ListViewSortingWrapper<T> SortUrlKeyDescValue(string sortUrlKeyDescValue)
        {
            s.SortUrlKeyDescValue = sortUrlKeyDescValue;
            return this;
        }

        /// <summary>
        /// Sets the SortState ("default" or the index of a preset)
        /// </summary>
        /// <param name="sortState"></param>
        /// <returns></returns>
        public ListViewSortingWrapper<T> SortState(string sortState)
        {
            s.SortState = sortState;
            return this;
        }

        /// <summary>
        /// Sets whether a sorting preset is generated for every binding key
        /// </summary>
        /// <param name="autoGenerateSortPresets"></param>
        /// <returns></returns>
        public ListViewSortingWrapper<T> AutoGenerateSortPresets(bool autoGenerateSortPresets)
        {
            s.AutoGenerateSortPresets = autoGenerateSortPresets;
            return this;
        }

        /// <summary>
        /// Sets ShowGrouping option of the sorting
        /// </summary>
        /// <param name="showGrouping"></param>
        /// <returns></returns>
        public ListViewSortingWrapper<T> ShowGrouping(bool showGrouping)
        {
            s.ShowGrouping = showGrouping;
            return this;
        }

        /// <summary>
        /// Sets the GroupComparerFunction
        /// </summary>
        /// <param name="groupComparerFunction"></param>
        /// <returns></returns>
        public ListViewSortingWrapper<T> GroupComparerFunction(string groupComparerFunction)
        {
            s.GroupComparerFunction = groupComparerFunction;
            return this;
        }

        /// <summary>
        /// Sets the GroupNameFunction
        /// </summary>
        /// <param name="groupNameFunction"></param>
        /// <returns></returns>
        public ListViewSortingWrapper<T> GroupNameFunction(string groupNameFunction)
        {
            s.GroupNameFunction = groupNameFunction;
            return this;
        }

        /// <summary>
        /// Sets the templates for the dividers.
        /// </summary>
        public ListViewSortingWrapper<T> DividerTemplate(string dividerTemplate)
        {
            s.DividerTemplate = dividerTemplate;
            return this;
        }


        /// <summary>
        /// Sets a jQuery selector for a divider template kept elsewhere on the page; it is used
        /// only when no inline DividerTemplate is set.
        /// </summary>
        public ListViewSortingWrapper<T> DividerTemplateContainerSelector(string dividerTemplateContainerSelector)
        {
            s.DividerTemplateContainerSelector = dividerTemplateContainerSelector;
            return this;
        }
        /// <summary>
        /// Sets the Sort Presets label.
        /// </summary>
        /// <param name="sortPresetsLabel"></param>
        public ListViewSortingWrapper<T> SortPresetsLabel(string sortPresetsLabel)
        {
            s.SortPresetsLabel = sortPresetsLabel;
            return this;
        }

        /// <summary>
        /// Sets the Sorting SortedFields option.
        /// </summary>
        /// <param name="fieldsBuilder"></param>
        /// <returns></returns>
        public ListViewSortingWrapper<T> SortedFields(Action<SortingSortedFieldsBuilder<T>> fieldsBuilder)
        {
            SortingSortedFieldsBuilder<T> builder = new SortingSortedFieldsBuilder<T>();
            fieldsBuilder.Invoke(builder);
            // Replaces the whole SortedFields list and does not append to it.
            s.SortedFields = builder.SortedFields;
            return this;
        }

        /// <summary>
        /// Sets the Sorting GroupingSettings option.
        /// </summary>
        /// <param name="builder"></param>
        public ListViewSortingWrapper<T> GroupingSettings(Action<GroupingSettingsWrapper> builder)
        {
            GroupingSettingsWrapper wrapper = new GroupingSettingsWrapper();
            builder.Invoke(wrapper);

            s.GroupingSettings = wrapper.GroupingSettings;
            return this;
        }
        #endregion

        /// <summary>
        /// Created together with the wrapper, so each wrapper configures its own sorting instance.
        /// </summary>
        private ListViewSorting s = new ListViewSorting();

        public ListViewSorting Sorting
        {
            get { return s; }
        }
    }
}
