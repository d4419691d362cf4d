    
/*
 * Holds the display strings for a grid's column filtering interface as a model built on ModelBase.
 * Each string property passes its get to GetString and its set to SetString, using one fixed key.
 * None of the properties has a field of its own, so whatever ModelBase keeps for those keys is the
 * only state. ColumnFilteringLabelsBuilder fills an instance of this class through chained calls
 * and exposes it through its Labels property.
 */
namespace Infragistics.Web.Mvc.Grid.Filtering
{
    /// <summary>
    /// Keys follow one pattern: the property name with its first letter lowercased, so
    /// FilterDialogOkLabel maps to "filterDialogOkLabel" and On maps to "on". A property's getter
    /// and setter must name the same key, because that string is the only link between a written
    /// value and the one read back.
    /// </summary>
    public class ColumnFilteringLabels : ModelBase
    {
        /// <summary>
        /// The properties below all repeat this shape. A new label needs a new property that uses a
        /// matching key in both accessors, plus a matching builder method if it should be settable
        /// by chaining.
        /// </summary>
        public string AdvancedButtonLabel
        {
            get { return GetString("advancedButtonLabel"); }
            set { SetString("advancedButtonLabel", value); }
        }

        public string After
        {
            get { return GetString("after"); }
            set { SetString("after", value); }
        }

        public string Before
        {
            get { return GetString("before"); }
            set { SetString("before", value); }
        }

        public string Clear
        {
            get { return GetString("clear"); }
            set { SetString("clear", value); }
        }

        public string Contains
        {
            get { return GetString("contains"); }
            set { SetString("contains", value); }
        }

        public string DoesNotContain
        {
            get { return GetString("doesNotContain"); }
            set { SetString("doesNotContain", value); }
        }

        public string DoesNotEqual
        {
            get { return GetString("doesNotEqual"); }
            set { SetString("doesNotEqual", value); }
        }

        public string Empty
        {
            get { return GetString("empty"); }
            set { SetString("empty", value); }
        }

        public string EndsWith
        {
            get { return GetString("endsWith"); }
            set { SetString("endsWith", value); }
        }

        public string Equals
        {
            get { return GetString("equals"); }
            set { SetString("equals", value); }
        }

        /// <summary>
        /// False and FalseLabel use different keys ("false" and "falseLabel"), so setting one
        /// leaves the other unchanged. True and TrueLabel further down work the same way.
        /// </summary>
        public string False
        {
            get { return GetString("false"); }
            set { SetString("false", value); }
        }

        public string FalseLabel
        {
            get { return GetString("falseLabel"); }
            set { SetString("falseLabel", value); }
        }

        public string FilterDialogAddLabel
        {
            get { return GetString("filterDialogAddLabel"); }
            set { SetString("filterDialogAddLabel", value); }
        }

        public string FilterDialogAllLabel
        {
            get { return GetString("filterDialogAllLabel"); }
            set { SetString("filterDialogAllLabel", value); }
        }

        public string FilterDialogAnyLabel
        {
            get { return GetString("filterDialogAnyLabel"); }
            set { SetString("filterDialogAnyLabel", value); }
        }

        public string FilterDialogCancelLabel
        {
            get { return GetString("filterDialogCancelLabel"); }
            set { SetString("filterDialogCancelLabel", value); }
        }

        public string FilterDialogCaptionLabel
        {
            get { return GetString("filterDialogCaptionLabel"); }
            set { SetString("filterDialogCaptionLabel", value); }
        }

        public string FilterDialogClearAllLabel
        {
            get { return GetString("filterDialogClearAllLabel"); }
            set { SetString("filterDialogClearAllLabel", value); }
        }

        /// <summary>
        /// The two condition labels are separate keys that differ only in their trailing digit, and
        /// each must be set on its own.
        /// </summary>
        public string FilterDialogConditionLabel1
        {
            get { return GetString("filterDialogConditionLabel1"); }
            set { SetString("filterDialogConditionLabel1", value); }
        }

        public string FilterDialogConditionLabel2
        {
            get { return GetString("filterDialogConditionLabel2"); }
            set { SetString("filterDialogConditionLabel2", value); }
        }

        public string FilterDialogErrorLabel
        {
            get { return GetString("filterDialogErrorLabel"); }
            set { SetString("filterDialogErrorLabel", value); }
        }

        public string FilterDialogOkLabel
        {
            get { return GetString("filterDialogOkLabel"); }
            set { SetString("filterDialogOkLabel", value); }
        }

        public string FilterSummaryTitleLabel
        {
            get { return GetString("filterSummaryTitleLabel"); }
            set { SetString("filterSummaryTitleLabel", value); }
        }

        public string GreaterThan
        {
            get { return GetString("greaterThan"); }
            set { SetString("greaterThan", value); }
        }

        public string GreaterThanOrEqualTo
        {
            get { return GetString("greaterThanOrEqualTo"); }
            set { SetString("greaterThanOrEqualTo", value); }
        }

        /// <summary>
        /// LastMonth, LastYear, NextMonth, NextYear, ThisMonth, ThisYear, Today and Yesterday each
        /// read and write their own key. None of them takes its text from another.
        /// </summary>
        public string LastMonth
        {
            get { return GetString("lastMonth"); }
            set { SetString("lastMonth", value); }
        }

        public string LastYear
        {
            get { return GetString("lastYear"); }
            set { SetString("lastYear", value); }
        }

        public string LessThan
        {
            get { return GetString("lessThan"); }
            set { SetString("lessThan", value); }
        }

        public string LessThanOrEqualTo
        {
            get { return GetString("lessThanOrEqualTo"); }
            set { SetString("lessThanOrEqualTo", value); }
        }

        public string NextMonth
        {
            get { return GetString("nextMonth"); }
            set { SetString("nextMonth", value); }
        }

        public string NextYear
        {
            get { return GetString("nextYear"); }
            set { SetString("nextYear", value); }
        }

        public string NoFilter
        {
            get { return GetString("noFilter"); }
            set { SetString("noFilter", value); }
        }

        public string NotEmpty
        {
            get { return GetString("notEmpty"); }
            set { SetString("notEmpty", value); }
        }

        /// <summary>
        /// NotNull ("notNull") and NullLabel ("nullLabel") are unrelated keys. Keys are string
        /// literals, not built from the property name at run time, so renaming a property keeps its
        /// old key unless the literal is edited too.
        /// </summary>
        public string NotNull
        {
            get { return GetString("notNull"); }
            set { SetString("notNull", value); }
        }

        public string NotOn
        {
            get { return GetString("notOn"); }
            set { SetString("notOn", value); }
        }

        public string NullLabel
        {
            get { return GetString("nullLabel"); }
            set { SetString("nullLabel", value); }
        }

        public string On
        {
            get { return GetString("on"); }
            set { SetString("on", value); }
        }

        public string StartsWith
        {
            get { return GetString("startsWith"); }
            set { SetString("startsWith", value); }
        }

        public string ThisMonth
        {
            get { return GetString("thisMonth"); }
            set { SetString("thisMonth", value); }
        }

        public string ThisYear
        {
            get { return GetString("thisYear"); }
            set { SetString("thisYear", value); }
        }

        public string Today
        {
            get { return GetString("today"); }
            set { SetString("today", value); }
        }

        /// <summary>
        /// The "true" key holds a string like every other key here. The bool-like name does not
        /// make the stored value a boolean.
        /// </summary>
        public string True
        {
            get { return GetString("true"); }
            set { SetString("true", value); }
        }

        public string TrueLabel
        {
            get { return GetString("trueLabel"); }
            set { SetString("trueLabel", value); }
        }

        /// <summary>
        /// Reading this or any other property before it is set returns whatever GetString gives for
        /// an unset key. This class supplies no default text of its own.
        /// </summary>
        public string Yesterday
        {
            get { return GetString("yesterday"); }
            set { SetString("yesterday", value); }
        }
    }
}
