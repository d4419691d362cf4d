namespace Infragistics.Win.SupportDialogs.RibbonCustomizationProvider
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinTree;

    /// <summary>
    /// Helpers of the ribbon customization controls.
    /// </summary>
    internal static class Utilities
    {
        internal static DefaultableBoolean ConvertBoolToDefaultableBoolean(bool value)
        {
            return value ? DefaultableBoolean.True : DefaultableBoolean.False;
        }

        // True if a node of the collection stands for an item with the key.
        internal static bool ItemKeyExists(TreeNodesCollection nodes, string key)
        {
            return FindNodeWithItemKey(nodes, key) != null;
        }

        internal static RibbonItemTreeNodeBase FindNodeWithItemKey(TreeNodesCollection nodes, string key)
        {
            foreach (UltraTreeNode node in nodes)
            {
                RibbonItemTreeNodeBase ribbonItemNode = node as RibbonItemTreeNodeBase;

                if (ribbonItemNode != null && ribbonItemNode.ItemKey == key)
                    return ribbonItemNode;
            }

            return null;
        }

        // True if the point lies in the given top fraction of the rectangle.
        internal static bool IsPointWithinTopOfRectangle(Point point, Rectangle rect, double fraction)
        {
            return rect.Contains(point) && point.Y < rect.Top + (int)(rect.Height * fraction);
        }

        // The node itself or its closest ancestor of the type.
        internal static RibbonItemTreeNodeBase FindNodeOfType(UltraTreeNode node, RibbonItemTreeNodeType nodeType)
        {
            while (node != null)
            {
                RibbonItemTreeNodeBase ribbonItemNode = node as RibbonItemTreeNodeBase;

                if (ribbonItemNode != null && ribbonItemNode.RibbonItemNodeType == nodeType)
                    return ribbonItemNode;

                node = node.Parent;
            }

            return null;
        }

        // The last visible node shown under the node (itself when it shows no children).
        internal static UltraTreeNode GetLastVisibleNode(UltraTreeNode node)
        {
            while (node.Expanded && node.HasVisibleNodes)
            {
                UltraTreeNode lastVisible = null;

                for (int i = node.Nodes.Count - 1; i >= 0 && lastVisible == null; i--)
                {
                    if (node.Nodes[i].Visible)
                        lastVisible = node.Nodes[i];
                }

                if (lastVisible == null)
                    break;

                node = lastVisible;
            }

            return node;
        }

        // The tool nodes of the node and of all its descendants.
        internal static IList<ToolNode> GetToolNodes(RibbonItemTreeNodeBase node)
        {
            List<ToolNode> list = new List<ToolNode>();
            AddToolNodes(node, list);
            return list;
        }

        private static void AddToolNodes(UltraTreeNode node, List<ToolNode> list)
        {
            ToolNode toolNode = node as ToolNode;

            if (toolNode != null)
                list.Add(toolNode);

            foreach (UltraTreeNode childNode in node.Nodes)
                AddToolNodes(childNode, list);
        }

        // The manager's file menu style; Default when there is no manager (no application menu).
        internal static FileMenuStyle ResolveFileMenuStyle(UltraToolbarsManager manager)
        {
            if (manager == null)
                return FileMenuStyle.Default;

            return manager.Ribbon.FileMenuStyle;
        }
    }
}
