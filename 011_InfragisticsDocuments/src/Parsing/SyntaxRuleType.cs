using System;

namespace Infragistics.Documents.Parsing
{
    /// <summary>
    /// Identifies the type of a <see cref="SyntaxRule"/>.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// See the definitions of individual syntax rules for ISO 14977 and an explanation of how they relate to uSyntax.
    /// </para>
    /// </remarks>
    public enum SyntaxRuleType
    {
        /// <summary>
        /// Empty rule.
        /// </summary>
        Empty,

        /// <summary>
        /// Exception rule.
        /// </summary>
        Exception,
        
        /// <summary>
        /// Factor rule.
        /// </summary>
        Factor,
        
        /// <summary>
        /// Symbol reference rule. This is a shorthand, uSyntax-specific rule that points to a <see cref="TerminalSymbol"/> or <see cref="NonterminalSymbol"/>.
        /// </summary>
        SymbolReference,

        /// <summary>
        /// Alternation rule.
        /// </summary>
        Alternation,
        
        /// <summary>
        /// Concatenation rule.
        /// </summary>
        Concatenation,
        
        /// <summary>
        /// Optional rule.
        /// </summary>
        Optional,

        /// <summary>
        /// Repetition rule.
        /// </summary>
        Repetition
    }
}
