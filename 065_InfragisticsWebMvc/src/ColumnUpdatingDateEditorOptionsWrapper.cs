namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the DateEditorModel a column's updating editor uses (created by
    /// ColumnUpdatingSettingWrapper with the setting's own model).
    /// </summary>
    public class ColumnUpdatingDateEditorOptionsWrapper : DateEditorWrapperBase<DateEditorModel, ColumnUpdatingDateEditorOptionsWrapper>
    {
        public ColumnUpdatingDateEditorOptionsWrapper(DateEditorModel model)
            : base(null)
        {
            this.Model = model;
        }
    }
}
