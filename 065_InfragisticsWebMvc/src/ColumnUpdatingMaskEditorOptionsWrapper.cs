namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the MaskEditorModel a column's updating editor uses (created by
    /// ColumnUpdatingSettingWrapper with the setting's own model).
    /// </summary>
    public class ColumnUpdatingMaskEditorOptionsWrapper : MaskEditorWrapperBase<MaskEditorModel, ColumnUpdatingMaskEditorOptionsWrapper>
    {
        public ColumnUpdatingMaskEditorOptionsWrapper(MaskEditorModel model)
            : base(null)
        {
            this.Model = model;
        }
    }
}
