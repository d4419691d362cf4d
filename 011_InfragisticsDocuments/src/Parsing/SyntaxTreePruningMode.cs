using System;

namespace Infragistics.Documents.Parsing
{
    /// <summary>
    /// Provides options for when <see cref="AbstractSyntaxTreeNode"/> nodes should be removed from the syntax tree to abstract it.
    /// </summary>
    [Flags]
    public enum SyntaxTreePruningMode
    {
        /// <summary>
        /// Keep all nodes in the syntax tree.
        /// </summary>
        None,

        /// <summary>
        /// Prune nodes that have exactly zero or one child and the same span as its parent.
        /// </summary>
        BasedOnChildren        = 0x0001,

        /// <summary>
        /// Prune nodes that do not have a <see cref="SyntaxRule.Name"/>.
        /// </summary>
        BasedOnName            = 0x0002,

        /// <summary>
        /// Prune nodes based on both the <see cref="SyntaxTreePruningMode.BasedOnChildren" /> and <see cref="SyntaxTreePruningMode.BasedOnName" /> flags.
        /// </summary>
        BasedOnChildrenAndName = BasedOnChildren | BasedOnName
    }
}
