using System.Web;

namespace Infragistics.Web.Mvc
{
    //#: Widgets\IG.GridColumnFiltering.js
    /// <summary>
    /// Renders the text column filtering UI.
    /// </summary>
    public class ColumnFilteringTextEditorOptionsWrapper : TextEditorWrapperBase<TextEditorModel, ColumnFilteringTextEditorOptionsWrapper>
    {
        /// <summary>
        /// No HtmlHelper is passed because these wrappers only fill option models that the grid
        /// serialises, and never render markup themselves.
        /// </summary>
        public ColumnFilteringTextEditorOptionsWrapper(TextEditorModel model) : base(null) { Model = model; }
    }

    //#: Widgets\IG.GridColumnFiltering.js
    /// <summary>
    /// Renders the mask column filtering UI.
    /// </summary>
    public class ColumnFilteringMaskEditorOptionsWrapper : MaskEditorWrapperBase<MaskEditorModel, ColumnFilteringMaskEditorOptionsWrapper>
    {
        public ColumnFilteringMaskEditorOptionsWrapper(MaskEditorModel model) : base(null) { Model = model; }
    }

    //#: Widgets\IG.GridColumnFiltering.js
    /// <summary>
    /// Renders the numeric column filtering UI.
    /// </summary>
    public class ColumnFilteringNumericEditorOptionsWrapper : NumericEditorWrapperBase<NumericEditorModel, ColumnFilteringNumericEditorOptionsWrapper>
    {
        public ColumnFilteringNumericEditorOptionsWrapper(NumericEditorModel model) : base(null) { Model = model; }
    }

    //#: Widgets\IG.GridColumnFiltering.js
    /// <summary>
    /// Renders the date column filtering UI.
    /// </summary>
    public class ColumnFilteringDateEditorOptionsWrapper : DateEditorWrapperBase<DateEditorModel, ColumnFilteringDateEditorOptionsWrapper>
    {
        public ColumnFilteringDateEditorOptionsWrapper(DateEditorModel model) : base(null) { Model = model; }
    }

    //#: Widgets\IG.GridColumnFiltering.js
    /// <summary>
    /// Renders the time picker column filtering UI.
    /// </summary>
    public class ColumnFilteringTimePickerOptionsWrapper : TimePickerWrapperBase<TimePickerModel, ColumnFilteringTimePickerOptionsWrapper>
    {
        public ColumnFilteringTimePickerOptionsWrapper(TimePickerModel model) : base(null) { Model = model; }
    }

    //#: Widgets\IG.GridColumnFiltering.js
    /// <summary>
    /// Renders the check box column filtering UI.
    /// </summary>
    public class ColumnFilteringCheckBoxEditorOptionsWrapper : CheckBoxEditorWrapperBase<CheckBoxEditorModel, ColumnFilteringCheckBoxEditorOptionsWrapper>
    {
        public ColumnFilteringCheckBoxEditorOptionsWrapper(CheckBoxEditorModel model) : base(null) { Model = model; }
    }

    //#: Widgets\IG.GridColumnFiltering.js
    /// <summary>
    /// Renders the combo column filtering UI.
    /// </summary>
    public class ColumnFilteringComboEditorOptionsWrapper : ComboWrapper
    {
        /// <summary>
        /// Compact data is turned off here so the combo options nested in the filter are serialised
        /// in full form.
        /// </summary>
        public ColumnFilteringComboEditorOptionsWrapper(ComboModel model) : base(null)
        {
            Model = model;
            // This must run after Model is assigned, since it changes the model just set.
            CompactData(false);
        }
    }
}
