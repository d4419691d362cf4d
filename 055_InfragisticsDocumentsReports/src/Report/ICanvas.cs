namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// A surface shapes are drawn on with the current pen and brush, each shape between
    /// StartShape and EndShape.
    /// </summary>
    public interface ICanvas
    {
        Graphics.Pen Pen { get; set; }

        Graphics.Brush Brush { get; set; }

        void StartShape( Graphics.PaintMode mode );

        void EndShape();

        void DrawRectangle( float x, float y, float width, float height );

        void DrawEllipse( float x, float y, float width, float height );

        void FillEllipse( float x, float y, float width, float height );

        void DrawCurve( Graphics.Point[] points, float tension );
    }
}
