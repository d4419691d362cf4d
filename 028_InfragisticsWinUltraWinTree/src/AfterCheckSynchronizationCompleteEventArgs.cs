using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// This class is used in the AfterCheckSynchronizationComplete event.
    /// </summary>
    public class AfterCheckSynchronizationCompleteEventArgs : EventArgs
    {
        private List<UltraTreeNode> affectedNodes;

        /// <summary>
        /// Initializes a new instance of <see cref="AfterCheckSynchronizationCompleteEventArgs"/> class.
        /// </summary>
        /// <param name="affectedNodes">A list of nodes whose check states were affected by the sync event.</param>
        public AfterCheckSynchronizationCompleteEventArgs( List<UltraTreeNode> affectedNodes )
        {
            // Stored as given, not copied, so handler changes reach the caller's list; null passes
            // through to AffectedNodes.
            this.affectedNodes = affectedNodes;
        }

        internal AfterCheckSynchronizationCompleteEventArgs(IEnumerable<UltraTreeNode> affectedNodesSet)
        {
            // Copying into a new list detaches the event data from the caller's set; a null set
            // throws ArgumentNullException here.
            var affectedNodesList = new List<UltraTreeNode>(affectedNodesSet );

            this.affectedNodes = affectedNodesList;
        }

        /// <summary>
        /// Gets a list of nodes whose check states were affected by the sync event.
        /// </summary>
        public List<UltraTreeNode> AffectedNodes { get { return this.affectedNodes; } }
    }
}
