using System.Drawing;

namespace Infragistics.Documents.Excel
{
    /// <summary>
    /// A colour of a workbook, or the automatic colour that the workbook resolves as it shows it.
    /// </summary>
    public class WorkbookColorInfo
    {
        /// <summary>
        /// The automatic colour.
        /// </summary>
        public static readonly WorkbookColorInfo Automatic = new WorkbookColorInfo();

        private readonly Color? _color;

        private WorkbookColorInfo()
        {
        }

        public WorkbookColorInfo(Color color)
        {
            _color = color;
        }

        public bool IsAutomatic
        {
            get { return _color == null; }
        }

        /// <summary>
        /// The colour shown: the automatic colour of text is black.
        /// </summary>
        public Color GetResolvedColor(Workbook workbook)
        {
            return _color ?? Color.Black;
        }

        public override bool Equals(object obj)
        {
            WorkbookColorInfo other = obj as WorkbookColorInfo;
            if (other == null)
                return false;

            if (_color == null || other._color == null)
                return _color == null && other._color == null;

            return _color.Value.ToArgb() == other._color.Value.ToArgb();
        }

        public override int GetHashCode()
        {
            return _color == null ? 0 : _color.Value.ToArgb();
        }
    }
}
