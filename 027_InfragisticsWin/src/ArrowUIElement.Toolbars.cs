namespace Infragistics.Win
{
    // The arrow element's enums that the toolbars manager's designer interface names
    // (IUltraToolbarsManagerDesignerInfo.GetArrowBitmap2).
    public partial class ArrowUIElement
    {
        /// <summary>The direction an arrow points.</summary>
        public enum ArrowOrientation
        {
        }

        /// <summary>The size an arrow is drawn at.</summary>
        public enum ArrowSize
        {
        }
    }
}
