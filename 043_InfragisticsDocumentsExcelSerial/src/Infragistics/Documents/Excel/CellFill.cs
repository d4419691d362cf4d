using System.Drawing;

namespace Infragistics.Documents.Excel
{
    /// <summary>
    /// How the background of a cell is filled.
    /// </summary>
    public abstract class CellFill
    {
        /// <summary>
        /// No fill.
        /// </summary>
        public static readonly CellFill NoColor = new CellFillPattern(null, null, FillPatternStyle.None);

        public static CellFill CreateSolidFill(Color color)
        {
            return new CellFillPattern(new WorkbookColorInfo(color), null, FillPatternStyle.Solid);
        }
    }

    /// <summary>
    /// A fill with a pattern drawn in the pattern colour over the background colour; a solid
    /// pattern shows the background colour only.
    /// </summary>
    public class CellFillPattern : CellFill
    {
        public CellFillPattern(WorkbookColorInfo backgroundColorInfo, WorkbookColorInfo patternColorInfo, FillPatternStyle patternStyle)
        {
            this.BackgroundColorInfo = backgroundColorInfo;
            this.PatternColorInfo = patternColorInfo;
            this.PatternStyle = patternStyle;
        }

        public WorkbookColorInfo BackgroundColorInfo { get; private set; }

        public WorkbookColorInfo PatternColorInfo { get; private set; }

        public FillPatternStyle PatternStyle { get; private set; }

        public override bool Equals(object obj)
        {
            CellFillPattern other = obj as CellFillPattern;
            return other != null
                && other.PatternStyle == this.PatternStyle
                && Equals(other.BackgroundColorInfo, this.BackgroundColorInfo)
                && Equals(other.PatternColorInfo, this.PatternColorInfo);
        }

        public override int GetHashCode()
        {
            return (int)this.PatternStyle ^ (this.BackgroundColorInfo == null ? 0 : this.BackgroundColorInfo.GetHashCode());
        }
    }

    public enum FillPatternStyle
    {
        None,
        Solid
    }
}
