namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the RatingModel a column's updating editor uses (created by
    /// ColumnUpdatingSettingWrapper with the setting's own model).
    /// </summary>
    public class ColumnUpdatingRatingEditorOptionsWrapper : RatingWrapper
    {
        public ColumnUpdatingRatingEditorOptionsWrapper(RatingModel model)
            : base(null)
        {
            this.Model = model;
        }
    }
}
