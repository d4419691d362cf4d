/*
 * Fluent wrapper over one SortingPreset: each option call sets a value on that preset and returns
 * the wrapper for chaining.
 */
using System;
using Er = System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile
{
    public class SortingPresetWrapper<T>
        where T : class
    {
        public SortingPreset Preset
        {
            get { return s; }
        }

        public SortingPresetWrapper<T> ShowGrouping(bool showGrouping)
        {
            s.ShowGrouping = showGrouping;
            return this;
        }

        public SortingPresetWrapper<T> GroupComparerFunction(string groupComparerFunction)
        {
            s.GroupComparerFunction = groupComparerFunction;
            return this;
        }

        public SortingPresetWrapper<T> GroupNameFunction(string groupNameFunction)
        {
            s.GroupNameFunction = groupNameFunction;
            return this;
        }


        public SortingPresetWrapper<T> Text(string text)
        {
            s.Text = text;
            return this;
        }

        public SortingPresetWrapper<T> SortedFields(Action<SortingSortedFieldsBuilder<T>> fieldsBuilder)
        {
            SortingSortedFieldsBuilder<T> builder = new SortingSortedFieldsBuilder<T>();
            fieldsBuilder.Invoke(builder);
            // Replaces the preset's list with the builder's, discarding fields from any earlier
            // call and the constructor's empty list.
            s.SortedFields = builder.SortedFields;
            return this;
        }
        /// <summary>
        /// Created together with the wrapper, so Preset can be read before any option call.
        /// </summary>
        private SortingPreset s = new SortingPreset();
    }
}
