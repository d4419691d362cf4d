/*
 * Records one mouse-down on a tree node cell: the mouse arguments, the cell element that was hit,
 * whether the point lay in the edit or button area, and two flags, EatMessage and
 * NotifyParentElement, that stay writable so code handling the press can change them after
 * construction.
 */
namespace Infragistics.Win.UltraWinTree
{
    internal class CellMouseDownInfo
    {
        private System.Windows.Forms.MouseEventArgs         mouseEventArgs;
        private UltraTreeNodeCellUIElement                  cellElement;
        private bool                                        pointInEditArea;
        private bool                                        pointInButtonArea;
        private bool                                        eatMessage;
        private bool                                        notifyParentElement;

        internal CellMouseDownInfo( EmbeddableMouseDownEventArgs e,
            bool pointInEditArea )
        {
            // The cast with as yields null when the embeddable element has no
            // UltraTreeNodeCellUIElement ancestor, so CellElement can be null on this path.
            this.cellElement = e.EmbeddableElement.GetAncestor( typeof(UltraTreeNodeCellUIElement) ) as UltraTreeNodeCellUIElement;
            this.mouseEventArgs = e.MouseArgs;
            this.pointInButtonArea = e.IsButton;
            this.pointInEditArea = pointInEditArea;
            this.eatMessage = e.EatMessage;
        }

        internal CellMouseDownInfo( 
            System.Windows.Forms.MouseEventArgs e, 
            UltraTreeNodeCellUIElement cellElement,
            bool pointInEditArea )
        {
            this.cellElement = cellElement;
            this.mouseEventArgs = e;
            // Raw mouse arguments carry no button hit information, so this path reports false, and
            // eatMessage and notifyParentElement keep their false defaults.
            this.pointInButtonArea = false;
            this.pointInEditArea = pointInEditArea;
        }

        internal System.Windows.Forms.MouseEventArgs MouseEventArgs
        {
            get { return this.mouseEventArgs; }
        }

        internal UltraTreeNodeCellUIElement CellElement
        {
            get { return this.cellElement; }
        }

        internal bool PointInEditArea
        {
            get { return this.pointInEditArea; }
        }

        internal bool PointInButtonArea
        {
            get { return this.pointInButtonArea; }
        }

        internal bool EatMessage
        {
            get { return this.eatMessage; }
            set { this.eatMessage = value; }
        }

        internal bool NotifyParentElement
        {
            get { return this.notifyParentElement; }
            set { this.notifyParentElement = value; }
        }
    }
}
