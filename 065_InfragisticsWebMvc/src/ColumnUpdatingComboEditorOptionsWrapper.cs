namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the ComboModel a column's updating editor uses (created by
    /// ColumnUpdatingSettingWrapper with the setting's own model).
    /// </summary>
    public class ColumnUpdatingComboEditorOptionsWrapper : ComboWrapper
    {
        public ColumnUpdatingComboEditorOptionsWrapper(ComboModel model)
            : base(null)
        {
            this.Model = model;
        }
    }
}
