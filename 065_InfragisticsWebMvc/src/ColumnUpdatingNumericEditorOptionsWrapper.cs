namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the NumericEditorModel a column's updating editor uses (created by
    /// ColumnUpdatingSettingWrapper with the setting's own model).
    /// </summary>
    public class ColumnUpdatingNumericEditorOptionsWrapper : NumericEditorWrapperBase<NumericEditorModel, ColumnUpdatingNumericEditorOptionsWrapper>
    {
        public ColumnUpdatingNumericEditorOptionsWrapper(NumericEditorModel model)
            : base(null)
        {
            this.Model = model;
        }
    }
}
