/*
 * Holds lexed source text as lines of tokens in a balanced tree of LineContainer nodes, and
 * supports reading, editing and token enumeration over it. Each edit method returns a new
 * TokenLineBufferInternal, built by CreateNewBuffer from the root that the tree operations return.
 * The new buffer shares the BufferId, has a version one higher, and takes over the incremental
 * lexing context and scanner from its predecessor. ReplaceText is the core edit: it re-lexes only
 * from a line the edit cannot affect, then swaps in the new lines with RemoveLines followed by
 * InsertLines. Indent, outdent and their undo/redo rebuild the text of the affected lines and pass
 * it through ReplaceText. Reads resolve offsets and indices through the root, and the nested
 * TokenEnumerator walks lines and tokens forwards or backwards within a span.
 */
namespace Infragistics.Documents.Parsing
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;

    using Infragistics.Documents.Lexing;

    #endregion // Using Directives

    /// <summary>
    /// Implements IHierarchicalArray so the shared tree code can call back into this buffer to
    /// build LineContainer nodes and LineInfo wrappers for the lines it stores.
    /// </summary>
    internal class TokenLineBufferInternal
        : IHierarchicalArray<ILineInfo, LineInfo, LineInfoFlags>
    {
        #region Member Variables

        /// <summary>
        /// The public constructors create a new object, and InitializePredecessor copies it into
        /// every later version, so reference equality identifies one buffer's chain.
        /// </summary>
        private object _bufferId; // A reference that is the same across all of the versions created from one buffer.
        /// <summary>
        /// Exposed to the tree code through LoadFactor, and passed to RequiresRebalancing after
        /// lines are inserted.
        /// </summary>
        private const int LOAD_FACTOR = 10;

        /// <summary>
        /// InitializePredecessor moves this to each new version and clears it on the predecessor,
        /// so only the newest version in a chain still holds it. The Sentence constructor never
        /// sets it.
        /// </summary>
        private LexingContext _incrementalLexingContext; // Cached lexing context used for re-lexing an edited branch.
        /// <summary>
        /// Created on the first ReplaceText and then reused through Update; it is moved to the next
        /// version in the same way as the lexing context.
        /// </summary>
        private TokenScanner _incrementalLexingScanner; // The lexing scanner used for re-lexing an edited branch.
        private readonly LanguageBase _language;
        private readonly LineContainer _root;
        /// <summary>
        /// Zero for a buffer built by a public constructor; InitializePredecessor sets it to the
        /// predecessor's version plus one.
        /// </summary>
        private int _version; // The version of this buffer within the chain of versions for a single buffer.

        /// <summary>
        /// The unit that indenting inserts when tabs are not replaced, and the delta that
        /// outdenting records when it removes a single tab.
        /// </summary>
        private const string TAB_AS_STRING = "\t";

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// Used only by CreateNewBuffer. The predecessor must not be null because its fields are
        /// read before anything else is set.
        /// </summary>
        private TokenLineBufferInternal(LineContainer root, LanguageBase language, TokenLineBufferInternal predecessor)
        {
            this.InitializePredecessor(predecessor);

            _language = language;
            _root = root;
        }

        /// <summary>
        /// Wraps lines that have already been lexed. It starts a new buffer chain and a fresh
        /// incremental lexing context for the language's grammar.
        /// </summary>
        internal TokenLineBufferInternal(List<ILineInfo> lines, LanguageBase language)
        {
            _bufferId = new object();

            _language = language;
            _incrementalLexingContext = new LexingContext(_language.Grammar);

            int depthCreated = 0;
            // CreateItemContainerTiers groups the flat line list into tiers of containers. The
            // root LineContainer is built over the returned top tier, and depthCreated is not
            // needed here.
            _root = new LineContainer(((IHierarchicalArray<ILineInfo, LineInfo, LineInfoFlags>)this).CreateItemContainerTiers(lines, ref depthCreated));
        }

        /// <summary>
        /// Builds a one-line buffer from a sentence of terminal symbols plus the grammar's
        /// end-of-stream symbol. Each token gets empty text and the grammar's default lexer state
        /// path, and line index 0.
        /// </summary>
        internal TokenLineBufferInternal(Sentence sentence, LanguageBase language)
        {
            _bufferId = new object();

            _language = language;

            ILineInfo[] lines = new ILineInfo[1];
            lines[0] = LineInfoInternal.Create(
                (from s in sentence.Concat(new TerminalSymbol[] { language.Grammar.EndOfStreamSymbol })
                 select LexerToken.CreateToken(string.Empty, s, language.Grammar.DefaultLexerStatePath)).ToList(), 
                0);

            int depthCreated = 0;
            _root = new LineContainer(((IHierarchicalArray<ILineInfo, LineInfo, LineInfoFlags>)this).CreateItemContainerTiers(lines, ref depthCreated));
        }

        #endregion // Constructors

        #region Properties

        internal object BufferId { get { return _bufferId; } }
        internal LanguageBase Language { get { return _language; } }

        internal int LineCount { get { return _root.LineCount; } }
        internal int Length { get { return _root.Length; } }

        /// <summary>
        /// Null when the buffer has no lines; otherwise the line at LineCount - 1.
        /// </summary>
        internal LineInfo? LastLine { get { return (0 == this.LineCount) ? (LineInfo?)null : this.GetLineAtIndex(this.LineCount - 1); } }

        /// <summary>
        /// Counts a multiline token once, whereas TokenCountSplitByLine counts it once for each
        /// line it spans; both are sums kept by the root container.
        /// </summary>
        internal int TokenCount { get { return _root.FullTokenCount; } }
        internal int TokenCountSplitByLine { get { return _root.TokenCountSplitByLine; } }

        internal int Version { get { return _version; } }

        #endregion // Properties

        #region Methods

        #region Static

        /// <summary>
        /// Lexes the whole input in one pass, then builds the tree from the lines that the context
        /// created.
        /// </summary>
        internal static TokenLineBufferInternal Create(LanguageBase language, string input)
        {
            LexingContext lexingContext = new LexingContext(language.Grammar, input);
            lexingContext.Tokenize();

            return new TokenLineBufferInternal(lexingContext.CreatedLines, language);
        }

        #endregion // Static
        #region Instance

        /// <summary>
        /// An offset equal to Length is accepted and yields '\0' as an end sentinel; negative
        /// offsets and offsets beyond Length throw.
        /// </summary>
        internal char GetCharacter(int offset)
        {
            if (0 > offset || _root.Length < offset)
                throw new ArgumentOutOfRangeException("offset");

            if (_root.Length == offset)
                return '\0';

            return _root.GetCharacter(offset);
        }

        /// <summary>
        /// Negative indices and indices above LineCount throw. The root builds the wrapper with
        /// this buffer as its owner.
        /// </summary>
        internal LineInfo GetLineAtIndex(int lineIndex)
        {
            if (0 > lineIndex || _root.LineCount < lineIndex)
                throw new ArgumentOutOfRangeException("lineIndex");

            return _root.GetItemWrapper(this, lineIndex);
        }

        /// <summary>
        /// An offset equal to Length resolves to the last line only when that line ends with the
        /// end-of-stream token. Otherwise the offset must lie in [0, Length) or the method throws.
        /// </summary>
        internal LineInfo GetLineAtOffset(int charOffset)
        {
            int length = this.Length;
            if (length == charOffset)
            {
                LineInfo? lastLine = this.LastLine;
                if (   lastLine != null
                    && lastLine.Value.LastToken != null
                    && lastLine.Value.LastToken.Value.LexerToken.IsEndOfStream)
                {
                    return lastLine.Value;
                }
            }

            if (0 > charOffset || _root.Length <= charOffset)
                throw new ArgumentOutOfRangeException("charOffset");

            // Passing -1 as the index makes the root search by character offset instead of by line
            // index.
            return _root.GetItemWrapper(this, -1, charOffset);
        }

        public string GetText(int start, int length)
        {
            if (1 > length)
                return string.Empty;

            string lineText = null;

            // Get the line which contains the specified start character offset.
            int lineIndex = this.LineIndexFromOffset(start);
            var lineInfo = this.GetLineAtIndex(lineIndex);

            int lineOverallOffset = lineInfo.OverallOffset;
            int lineLength = lineInfo.Length;

            // If this line contains any of the desired characters, get those characters.
            if (start < lineOverallOffset + lineLength)
            {
                lineText = lineInfo.GetText(true);

                // Start with the desired character at the beginning of our desired text.
                int lineTextOffset = start - lineOverallOffset;
                if (0 < lineTextOffset)
                    lineText = lineText.Substring(lineTextOffset);

                if (lineText.Length == length)
                    return lineText;
                else if (lineText.Length > length)
                    return lineText.Substring(0, length);
            }

            // Capacity is the requested length, because the result never exceeds it.
            StringBuilder builder = new StringBuilder(length);
            builder.Append(lineText);

            int charactersRemaining = length;
            if (null != lineText)
                charactersRemaining -= lineText.Length;

            lineText = string.Empty;

            // Build our resulting string until we have all of the characters we need.
            foreach (var lineInfoInternal in this.Lines(lineInfo.LineIndex + 1))
            {
                lineLength = lineInfoInternal.Length;
                if (lineLength <= charactersRemaining)
                {
                    lineInfoInternal.GetText(builder);

                    charactersRemaining -= lineLength;

                    if (1 > charactersRemaining)
                        break;

                    continue;
                }

                lineText = lineInfoInternal.GetText(true);
                if (lineLength > charactersRemaining)
                    lineText = lineText.Substring(0, charactersRemaining);

                builder.Append(lineText);
                break;
            }

            return builder.ToString();
        }

        /// <summary>
        /// Delegates to IndentOutdentLinesHelper. Each entry of lineDeltas is the string inserted
        /// on that line, or null for an unchanged line, for use by UndoRedoIndentLines.
        /// </summary>
        internal TokenLineBufferInternal IndentLines(
            int lineIndex,
            int lineCount,
            int tabExtent,
            bool replaceTabsWithSpaces,
            out string[] lineDeltas)
        {
            return this.IndentOutdentLinesHelper(
                true,
                lineIndex,
                lineCount,
                tabExtent,
                replaceTabsWithSpaces,
                out lineDeltas);
        }

        /// <summary>
        /// A lineIndex equal to LineCount appends the lines at the end. The tree is rebalanced when
        /// RequiresRebalancing reports it, based on the depth created, the root's item count and
        /// LOAD_FACTOR.
        /// </summary>
        internal TokenLineBufferInternal InsertLines(int lineIndex, IList<ILineInfo> newLines)
        {
            if (0 > lineIndex || _root.LineCount < lineIndex)
                throw new ArgumentOutOfRangeException("lineIndex");

            int depthCreated = 0;
            LineContainer newRoot = (LineContainer)_root.InsertItems(this, lineIndex, newLines, ref depthCreated);

            if (Utilities.RequiresRebalancing(depthCreated, newRoot.ItemCount, LOAD_FACTOR))
            {
                var rebalancedRoot = newRoot.CreateRebalancedRoot(this);
                newRoot = rebalancedRoot as LineContainer;
            }

            return this.CreateNewBuffer(newRoot);
        }

        /// <summary>
        /// An insertion is a replacement of zero characters.
        /// </summary>
        internal TokenLineBufferInternal InsertText(int offset, string text)
        {
            return this.ReplaceText(offset, 0, text);
        }

        /// <summary>
        /// Returns the 0-based index of the line which contains the character at the specified offset.
        /// </summary>
        /// <param name="offset">The zero-based index of the character whose line we want to find.  This offset is relative to the start of the entire document.</param>
        /// <returns>The index of the line that contains the character at the specified index.</returns>
        public int LineIndexFromOffset(int offset)
        {
            // An offset equal to Length passes this check, but GetLineAtOffset still throws for it
            // unless the last line ends with the end-of-stream token.
            if (0 > offset || this.Length < offset)
                throw new ArgumentOutOfRangeException("offset");

            return this.GetLineAtOffset(offset).LineIndex;
        }

        /// <summary>
        /// Lazily yields line wrappers starting at startLineIndex, walking towards lower indices
        /// when enumerateBackwards is set.
        /// </summary>
        public IEnumerable<LineInfo> Lines(int startLineIndex = 0, bool enumerateBackwards = false)
        {
            return HierarchicalArrayItemContainer<ILineInfo, LineInfo, LineInfoFlags>.GetItemEnumerable(this, startLineIndex, enumerateBackwards);
        }

        /// <summary>
        /// Delegates to IndentOutdentLinesHelper. lineDeltas records the exact text removed from
        /// each line, or null where nothing was removed.
        /// </summary>
        internal TokenLineBufferInternal OutdentLines(
            int lineIndex,
            int lineCount,
            int tabExtent,
            bool replaceTabsWithSpaces,
            out string[] lineDeltas)
        {
            return this.IndentOutdentLinesHelper(
                false,
                lineIndex,
                lineCount,
                tabExtent,
                replaceTabsWithSpaces,
                out lineDeltas);
        }

        /// <summary>
        /// linesToRemove may be zero. The removed range must end at or before LineCount.
        /// </summary>
        internal TokenLineBufferInternal RemoveLines(int lineIndex, int linesToRemove)
        {
            if (0 > lineIndex)
                throw new ArgumentOutOfRangeException("lineIndex");

            if (0 > linesToRemove || lineIndex + linesToRemove > _root.LineCount)
                throw new ArgumentOutOfRangeException("linesToRemove");

            return this.CreateNewBuffer((LineContainer)_root.RemoveItems(this, lineIndex, linesToRemove));
        }

        /// <summary>
        /// A removal is a replacement with empty text.
        /// </summary>
        internal TokenLineBufferInternal RemoveText(int offset, int length)
        {
            return this.ReplaceText(offset, length, string.Empty);
        }

        internal TokenLineBufferInternal ReplaceText(int offset, int length, string newText)
        {
            // On every edit we re-lex only the portion that was edited.  We back up to a line whose
            // lexing is not affected by the edit, keep the tokens on that line which precede the edit,
            // and restart the lexer from there.  Because the lexer is deterministic, lexing stops as
            // soon as it reaches a line or token that starts in the same state as the original one,
            // since everything after that point is unchanged.

            int lineStartOffset = offset;
            // Both lineStartOffset and editLineInfo move backwards below, while offset keeps the
            // position of the edit itself.
            var editLineInfo = this.GetLineAtOffset(lineStartOffset);

            // If the lexing of this line started on an earlier line, back up to that line.
            if (0 != editLineInfo.BackupCount)
            {
                editLineInfo = this.GetLineAtIndex(editLineInfo.LineIndex - editLineInfo.BackupCount);
                lineStartOffset = editLineInfo.OverallOffset;
            }
            else if (0 != lineStartOffset)
            {
                // An edit at the very start of a line that doesn't continue a token from the previous line
                // may affect the previous line's ending, so start from the last character of the previous line.
                if (false == editLineInfo.LineInfoInternal.DoesContinueOnPreviousLine && lineStartOffset == editLineInfo.OverallOffset)
                {
                    // Backing up one character puts the restart point inside the last token of the
                    // previous line, which is then re-lexed together with the edit.
                    lineStartOffset--;

                    Debug.Assert(0 <= lineStartOffset, "We should not be able to back up past the beginning of the sentence.");

                    editLineInfo = this.GetLineAtIndex(editLineInfo.LineIndex - 1);
                }
                else // Otherwise re-lex from the start of the edited line.
                    lineStartOffset = editLineInfo.OverallOffset;
            }

            LanguageBase language = _language;
            Grammar grammar = language.Grammar;
            // Each pass lexes from the current restart point. When a pass produces no lines, the
            // restart point moves to an earlier line and the loop tries again.
            while (true)
            {
                // Create the context we can cleanly reload for lexing.
                if (null == _incrementalLexingContext)
                {
                    Utilities.DebugFail("We should not be doing incremental lexing on a token line buffer which was already edited.");
                    // Reached when this version has already handed its context to a successor, or
                    // was built by the Sentence constructor, which never creates one.
                    _incrementalLexingContext = new LexingContext(grammar);
                }
                else
                    _incrementalLexingContext.Reset();

                // Take the tokens that don't change, tokens that were definitely lexed at the beginning of the line
                var lineTokenAtOffset = editLineInfo.LineInfoInternal.GetTokenAtOffset(lineStartOffset - editLineInfo.OverallOffset, out int lineTokenStartOffset, out int nextTokenIndex);
                // The overall offset where the token containing lineStartOffset begins, so lexing
                // always resumes at a token boundary. Tokens with an index below nextTokenIndex
                // are copied unchanged into NextLineTokens.
                int lineRelexOffset = editLineInfo.OverallOffset + lineTokenStartOffset;

                {
                    if (null == _incrementalLexingScanner)
                        _incrementalLexingScanner = new TokenScanner(this, lineRelexOffset, offset, length, newText);
                    else
                        _incrementalLexingScanner.Update(this, lineRelexOffset, offset, length, newText);

                    _incrementalLexingContext.SetScanner(_incrementalLexingScanner);
                    // Restores the lexer state path that was recorded on the restart token, so
                    // lexing resumes in the same mode as before.
                    _incrementalLexingContext.CurrentLexerStatePath = grammar.LexerStatePathFromId(lineTokenAtOffset.LexerStatePathId);
                    // The first re-lexed line keeps the backup count of the line it replaces.
                    _incrementalLexingContext.NextLineBackupCount = editLineInfo.BackupCount;

                    for (int y = 0; y < nextTokenIndex; y++)
                        _incrementalLexingContext.NextLineTokens.Add(editLineInfo.LineInfoInternal.GetTokenAtIndex(y));

                    _incrementalLexingContext.NextLineDFAStartState = editLineInfo.LineInfoInternal.DfaStartState;

                    // Restarting at token 0 of a line that continues a token from the previous
                    // line means the lexer begins inside that token. Otherwise the context is told
                    // whether this line ends a multiline token.
                    if (0 == nextTokenIndex && editLineInfo.LineInfoInternal.DoesContinueOnPreviousLine)
                        _incrementalLexingContext.IsStartingInMiddleOfToken = true;
                    else
                        _incrementalLexingContext.NextLineCompletesMultilineToken = editLineInfo.LineInfoInternal.IsEndOfMultiLineToken;
                }

                // Called with the DFA state after a line is lexed. It returns null when there is
                // no next original line, when that line started in a different DFA state, or when
                // its first token has a different lexer state path. Otherwise it returns the
                // terminal symbol of that first token.
                _incrementalLexingContext.ShouldStopLexingAfterLineCallback =
                    (currentDFAState) =>
                    {
                        var nextLine = _incrementalLexingScanner.NextExistingLineInfoInternal;
                        if (null == nextLine)
                            return null;

                        // See if we're lexing from the same state that we were on originally.
                        if (nextLine.DfaStartState != currentDFAState)
                            return null;

                        var nextLineToken = nextLine.GetTokenAtIndex(0);

                        if (   _incrementalLexingContext.CurrentLexerStatePath.Id != nextLineToken.LexerStatePathId)
                            return null;

                        // The states match, so return the symbol of the first token on the original next line.
                        return (grammar.SymbolFromId(nextLineToken.TerminalSymbolId) as TerminalSymbol);
                    };

                _incrementalLexingContext.ShouldStopLexingAfterMatchCallback =
                    () =>
                    {
                        // Stop lexing only when the next original token was lexed in the same lexer state;
                        // the remaining tokens of the original line can then be reused as they are.
                        var nextToken = _incrementalLexingScanner.NextExistingToken;
                        if (null == nextToken || nextToken.Value.LexerStatePathId != _incrementalLexingContext.CurrentLexerStatePath.Id)
                            return false;

                        // Copies the untouched rest of the original line after the matched token
                        // and finalizes the created lines before reporting that lexing can stop.
                        _incrementalLexingScanner.AddRemainingTokensOnOriginalLine(_incrementalLexingContext);
                        _incrementalLexingContext.FinalizeLines();
                        return true;
                    };

                // Runs the lexer with both callbacks attached. They compare the new lexer state
                // with the original one, so lexing can stop at the first place where the two
                // agree.
                _incrementalLexingContext.Tokenize();

                var createdLines = _incrementalLexingContext.CreatedLines;
                if (0 != createdLines.Count)
                    break;

                // If we didn't create any lines, re-lexing from this starting point changed nothing,
                // so back up to an earlier line and try again from there.
                if (editLineInfo.LineIndex != 0)
                {
                    do
                        editLineInfo = this.GetLineAtIndex(editLineInfo.LineIndex - 1);
                    while (editLineInfo.LineIndex != 0 && false == editLineInfo.LineInfoInternal.IsStartOfMultiLineToken);
                }

                // The next pass restarts at the start of that line's last token, counted split by
                // line. For example, if that token starts 12 characters into a line at overall
                // offset 40, lexing restarts at offset 52.
                editLineInfo.LineInfoInternal.GetTokenAtIndex(editLineInfo.TokenCountSplitByLine - 1, out int lineReplaceStartOffset);
                lineStartOffset = editLineInfo.OverallOffset + lineReplaceStartOffset;
            }

            // This is the same list the context filled, so the Adds below extend the replacement
            // lines in place.
            var newLines = _incrementalLexingContext.CreatedLines;

            // The number of original lines which were spanned by the re-lexing and must be replaced.
            int originalLinesRemoved = _incrementalLexingScanner.GetSpannedOriginalLineCount();

            // Lines following the re-lexed ones may still need their backup counts updated.
            while (_incrementalLexingContext.HasPendingBackupCounts)
            {
                // The line just after the span already counted is the next original line whose
                // backup count depends on the re-lexed lines. It is rewritten with the pending
                // count, joins the replacement, and the context is notified through
                // OnNextLineCreated.
                var nextLineInfoInternal = (LineInfoInternal)this.GetLineAtIndex(editLineInfo.LineIndex + originalLinesRemoved).LineInfoInternal;
                if (null == nextLineInfoInternal)
                {
                    Utilities.DebugFail("Couldn't find the existing line.");
                    break;
                }

                originalLinesRemoved++;
                newLines.Add(nextLineInfoInternal.UpdateBackupCount(_incrementalLexingContext.NextLineBackupCount));
                _incrementalLexingContext.OnNextLineCreated();
            }

            // The replacement is made in two steps, RemoveLines then InsertLines, and each step
            // creates a new version. One ReplaceText therefore raises Version by two, and the
            // lexing state is passed through the intermediate buffer to the final one.
            var newBuffer = this.RemoveLines(editLineInfo.LineIndex, originalLinesRemoved);
            newBuffer = newBuffer.InsertLines(editLineInfo.LineIndex, newLines);

            return newBuffer;
        }

        /// <summary>
        /// Resolves the line first, then looks up the token by its offset relative to that line.
        /// </summary>
        public Token TokenFromOffset(int offset, bool splitMultilineTokensByLine = false)
        {
            var line = this.GetLineAtOffset(offset);

            return line.GetTokenAtOffset(offset - line.OverallOffset, splitMultilineTokensByLine);
        }

        /// <summary>
        /// Enumeration is lazy; every GetEnumerator call starts a new TokenEnumerator over this
        /// buffer and span.
        /// </summary>
        public IEnumerable<Token> Tokens(
            TextSpan span,
            Func<Token, bool> filter = null,
            bool enumerateBackwards = false,
            bool splitMultilineTokensByLine = false)
        {
            return LineContainer.GetTokenEnumerable(this, span, filter, enumerateBackwards, splitMultilineTokensByLine);
        }

        public IEnumerable<Token> Tokens(
            int startOffset = 0,
            Func<Token, bool> filter = null,
            bool enumerateBackwards = false,
            bool splitMultilineTokensByLine = false)
        {
            // Forward enumeration covers startOffset to the end, and backward enumeration covers 0
            // to startOffset. For example, with Length 100 and startOffset 30, the spans are (30,
            // 70) forwards and (0, 30) backwards. Math.Max keeps the length at 0 when startOffset
            // is past the end.
            TextSpan span;
            if (enumerateBackwards)
                span = new TextSpan(0, startOffset);
            else
                span = new TextSpan(startOffset, Math.Max(_root.Length - startOffset, 0));

            return LineContainer.GetTokenEnumerable(this, span, filter, enumerateBackwards, splitMultilineTokensByLine);
        }

        /// <summary>
        /// Applies or reverts a recorded indent from its lineDeltas without recomputing whitespace.
        /// </summary>
        internal TokenLineBufferInternal UndoRedoIndentLines(
            bool isUndoOperation,
            int lineIndex,
            int lineCount,
            string[] lineDeltas)
        {
            return this.UndoRedoIndentOutdentLinesHelper(
                isUndoOperation,
                true,
                lineIndex,
                lineCount,
                lineDeltas);
        }

        /// <summary>
        /// Applies or reverts a recorded outdent from its lineDeltas.
        /// </summary>
        internal TokenLineBufferInternal UndoRedoOutdentLines(
            bool isUndoOperation,
            int lineIndex,
            int lineCount,
            string[] lineDeltas)
        {
            return this.UndoRedoIndentOutdentLinesHelper(
                isUndoOperation,
                false,
                lineIndex,
                lineCount,
                lineDeltas);
        }

        /// <summary>
        /// The new buffer takes over the identity, version chain and incremental lexing objects of
        /// this buffer through the private constructor.
        /// </summary>
        private TokenLineBufferInternal CreateNewBuffer(LineContainer newRoot)
        {
            return new TokenLineBufferInternal(newRoot, _language, this);
        }

        /// <summary>
        /// Appends the text of each affected line into one builder, adjusts that line's leading
        /// whitespace at its position inside the builder, and finally replaces the whole original
        /// range with a single ReplaceText call. Invalid line ranges and negative tab extents
        /// throw.
        /// </summary>
        private TokenLineBufferInternal IndentOutdentLinesHelper(
            bool isIndentOperation,
            int lineIndex,
            int lineCount,
            int tabExtent,
            bool replaceTabsWithSpaces,
            out string[] lineDeltas)
        {
            if (0 > lineIndex || _root.LineCount <= lineIndex)
                throw new ArgumentOutOfRangeException("lineIndex");

            if (1 > lineCount || lineIndex + lineCount > _root.LineCount)
                throw new ArgumentOutOfRangeException("lineCount");

            if (0 > tabExtent)
                throw new ArgumentOutOfRangeException("tabExtent");

            // Allocated before the tabExtent check, so a zero tab extent returns this buffer with
            // every delta left null.
            lineDeltas = new string[lineCount];

            if (0 == tabExtent)
                return this;

            string indentString = null;
            string indentSpaceString = new string(' ', tabExtent);

            if (isIndentOperation)
                indentString = replaceTabsWithSpaces ? indentSpaceString : TAB_AS_STRING;

            int iLineIndex = 0;

            StringBuilder builder = null;
            int overallOffset = 0;
            int originalLength = 0;

            int previousLineOffset = 0;
            foreach (var lineInfo in this.Lines(lineIndex))
            {
                if (null == builder)
                {
                    builder = new StringBuilder();
                    overallOffset = lineInfo.OverallOffset;
                }

                int lineLength = lineInfo.Length;
                // A line of length zero ends the walk, so lines after it are left unchanged.
                if (0 == lineLength)
                    break;

                originalLength += lineLength;

                // Measured on the original line. Because this line's text starts at
                // previousLineOffset inside the builder, the two values together locate the end of
                // its whitespace.
                int lineLeadingWhitespaceLength = lineInfo.GetLeadingWhitespaceLength();

                lineInfo.GetText(builder);

                if (isIndentOperation)
                {
                    char firstCharacter = lineInfo.GetCharacter(0);
                    // Lines that start with a line break are empty, so they get no indent and
                    // their delta stays null.
                    if ('\n' != firstCharacter && '\r' != firstCharacter)
                    {
                        // The indent goes right after the existing leading whitespace. For
                        // example, with 20 characters already in the builder and 4 whitespace
                        // characters, the indent is inserted at 24.
                        int offsetToAdd = previousLineOffset + lineLeadingWhitespaceLength;
                        builder.Insert(offsetToAdd, indentString);
                        lineDeltas[iLineIndex] = indentString;
                    }
                }
                else if (0 < lineLeadingWhitespaceLength)
                {
                    int currentLineOffset = previousLineOffset + lineLeadingWhitespaceLength;
                    // If the last whitespace character before the content is a tab, outdenting
                    // removes just that tab.
                    if ('\t' == builder[currentLineOffset - 1])
                    {
                        builder.Remove(currentLineOffset - 1, 1);
                        lineDeltas[iLineIndex] = TAB_AS_STRING;
                    }
                    else
                    {
                        // Otherwise it counts non-tab characters backwards from the end of the
                        // whitespace, stopping at a tab or at tabExtent. For example, with
                        // tabExtent 4, a tab followed by 6 spaces loses 4 spaces and keeps the tab
                        // and 2 spaces; 2 spaces alone lose both.
                        int spacesToDelete = 0;
                        for (int it = lineLeadingWhitespaceLength - 1; 0 <= it; it--)
                        {
                            if ('\t' == builder[previousLineOffset + it])
                                break;

                            spacesToDelete++;
                            if (spacesToDelete == tabExtent)
                                break;
                        }

                        var deletionStartOffset = (previousLineOffset + lineLeadingWhitespaceLength) - spacesToDelete;
                        // Records exactly the removed characters, so undo can reinsert the same
                        // text.
                        lineDeltas[iLineIndex] = builder.ToString(deletionStartOffset, spacesToDelete);

                        builder.Remove(deletionStartOffset, spacesToDelete);
                    }
                }

                // The next line's text will start at the current end of the builder.
                previousLineOffset = builder.Length;
                iLineIndex++;

                if (iLineIndex >= lineCount)
                    break;
            }

            // An unchanged total length means no line was altered, for example an outdent where no
            // line had leading whitespace, so no new version is created.
            if (null == builder || builder.Length == originalLength)
                return this;

            // One replacement covering all affected lines, so re-lexing and version creation
            // happen once.
            return this.ReplaceText(overallOffset, originalLength, builder.ToString());
        }

        /// <summary>
        /// Ownership of the incremental lexing context and scanner moves to the new version, and
        /// the predecessor's references are cleared. A later ReplaceText on the predecessor
        /// therefore takes the fallback path and creates new lexing objects.
        /// </summary>
        private void InitializePredecessor(TokenLineBufferInternal predecessor)
        {
            _bufferId = predecessor._bufferId;
            _version = predecessor._version + 1;

            // Hand the incremental lexing state over to the new version.
            _incrementalLexingContext = predecessor._incrementalLexingContext;
            predecessor._incrementalLexingContext = null;
            _incrementalLexingScanner = predecessor._incrementalLexingScanner;
            predecessor._incrementalLexingScanner = null;
        }

        /// <summary>
        /// Checks that lineDeltas has one entry per line. It then inserts or removes each recorded
        /// delta at the end of the line's current leading whitespace, and applies all the changes
        /// through one ReplaceText.
        /// </summary>
        internal TokenLineBufferInternal UndoRedoIndentOutdentLinesHelper(
            bool isUndoOperation,
            bool isIndentOperation,
            int lineIndex,
            int lineCount,
            string[] lineDeltas)
        {
            if (0 > lineIndex || _root.LineCount <= lineIndex)
                throw new ArgumentOutOfRangeException("lineIndex");

            if (1 > lineCount || lineIndex + lineCount > _root.LineCount)
                throw new ArgumentOutOfRangeException("lineCount");

            if (null == lineDeltas)
                throw new ArgumentNullException("lineDeltas");

            if (lineDeltas.Length != lineCount)
                throw new ArgumentOutOfRangeException("lineDeltas");

            int iLineDeltaIndex = 0;

            // Inserting is needed when redoing an indent or undoing an outdent, and removing is
            // needed when undoing an indent or redoing an outdent. For example, indent with undo
            // gives false, so the recorded tab is removed.
            bool isRedoOperation = (isIndentOperation ? !isUndoOperation : isUndoOperation);

            StringBuilder builder = null;
            int overallOffset = 0;

            int originalLength = 0;

            int previousLineOffset = 0;
            foreach (var lineInfo in this.Lines(lineIndex))
            {
                if (null == builder)
                {
                    builder = new StringBuilder();
                    overallOffset = lineInfo.OverallOffset;
                }

                int lineLength = lineInfo.Length;

                originalLength += lineLength;

                int lineLeadingWhitespaceLength = lineInfo.GetLeadingWhitespaceLength();

                lineInfo.GetText(builder);

                string lineDelta = lineDeltas[iLineDeltaIndex];
                // Null or empty deltas mark lines that the original operation left untouched.
                if (false == string.IsNullOrEmpty(lineDelta))
                {
                    if (isRedoOperation)
                        builder.Insert(previousLineOffset + lineLeadingWhitespaceLength, lineDelta);
                    else
                    {
                        // The original indent was inserted at the end of the whitespace, so it is
                        // the last characters of the whitespace now. For example, with a previous
                        // offset of 30, 5 whitespace characters and the delta "\t", one character
                        // is removed at offset 34.
                        int offsetToRemove = previousLineOffset + lineLeadingWhitespaceLength - lineDelta.Length;
                        builder.Remove(offsetToRemove, lineDelta.Length);
                    }
                }

                previousLineOffset = builder.Length;
                iLineDeltaIndex++;

                if (iLineDeltaIndex >= lineCount)
                    break;
            }

            // The builder is still null only if enumeration yielded no lines. An unchanged length
            // means every delta was empty.
            if (null == builder || builder.Length == originalLength)
                return this;

            return this.ReplaceText(overallOffset, originalLength, builder.ToString());
        }
        #endregion // Instance
        #endregion // Methods

        #region IHierarchicalArray<ILineInfo, LineInfo, LineInfoFlags> Members

        /// <summary>
        /// The tree code reads this value when it groups lines into containers.
        /// </summary>
        int IHierarchicalArray<ILineInfo, LineInfo, LineInfoFlags>.LoadFactor { get { return LOAD_FACTOR; } }

        IHierarchicalArrayItemContainer<ILineInfo, LineInfo, LineInfoFlags> IHierarchicalArray<ILineInfo, LineInfo, LineInfoFlags>.RootContainer
        {
            get { return _root; }
        }

        IList<ILineInfo> IHierarchicalArray<ILineInfo, LineInfo, LineInfoFlags>.CreateItemContainerTiers(IList<ILineInfo> source, ref int depthCreated)
        {
            return Utilities.CreateItemContainerTiers<ILineInfo, LineInfo, LineInfoFlags>(this, source, ref depthCreated);
        }

        ILineInfo IHierarchicalArray<ILineInfo, LineInfo, LineInfoFlags>.CreateItemContainer(IList<ILineInfo> children)
        {
            // Inner tree nodes are always LineContainers, which total the token counts of their
            // children.
            return new LineContainer(children);
        }

        LineInfo IHierarchicalArray<ILineInfo, LineInfo, LineInfoFlags>.CreateItemWrapper(ILineInfo node, int overallOffset, int overallIndex)
        {
            // Leaves are unwrapped to their LineInfoInternal through ItemToUse. The wrapper
            // carries this buffer together with the line's overall offset and index, which the
            // tree code computes during its search.
            return new LineInfo((LineInfoInternal)node.ItemToUse, this, overallOffset, overallIndex);
        }

        #endregion // IHierarchicalArray<ILineInfo, LineInfo, LineInfoFlags> Members

        #region LineContainer Type

        /// <summary>
        /// Inner node of the line tree. Besides the lengths and item counts kept by the base
        /// container, it keeps both token counts for its subtree, so the buffer can report totals
        /// without visiting every line.
        /// </summary>
        private class LineContainer
            : HierarchicalArrayItemContainer<ILineInfo, LineInfo, LineInfoFlags>
            , ILineInfo
        {
            #region Member Variables

            private int _fullTokenCount; // The number of tokens, counting a multiline token once.
            private int _tokenCountSplitByLine; // The number of tokens, counting a multiline token once for each line it spans.

            #endregion // Member Variables

            #region Constructors

            /// <summary>
            /// The initial counts are the sums over the given children; OnItemsFinalized recomputes
            /// them after later changes.
            /// </summary>
            internal LineContainer(IList<ILineInfo> lines)
                : base(lines)
            {
                for (int i = 0, count = lines.Count; i < count; i++)
                {
                    var lineInfo = lines[i];
                    _fullTokenCount += lineInfo.FullTokenCount;
                    _tokenCountSplitByLine += lineInfo.TokenCountSplitByLine;
                }
            }

            #endregion // Constructors

            #region Properties

            public int LineCount { get { return this.ItemCount; } }
            public int FullTokenCount { get { return _fullTokenCount; } }
            public int TokenCountSplitByLine { get { return _tokenCountSplitByLine; } }

            #endregion // Properties

            #region Methods

            /// <summary>
            /// After children change, both token counts are rebuilt from the children.
            /// </summary>
            protected override void OnItemsFinalized(int fromIndex, int thruIndex)
            {
                _fullTokenCount = 0;
                _tokenCountSplitByLine = 0;
                // Recomputes over all children rather than only the changed range between
                // fromIndex and thruIndex.
                for (int i = this.ChildCount, x = 0; x < i; x++)
                {
                    var child = this.GetChildAtIndex(x);
                    _fullTokenCount += child.FullTokenCount;
                    _tokenCountSplitByLine += child.TokenCountSplitByLine;
                }
            }

            /// <summary>
            /// Walks the children, subtracting each child's length until the offset falls inside
            /// one. For example, with child lengths 10 and 5, offset 12 becomes offset 2 in the
            /// second child. Offsets past the end give '\0'.
            /// </summary>
            public char GetCharacter(int offset)
            {
                for (int i = 0, x = this.ChildCount; i < x; i++)
                {
                    var child = this.GetChildAtIndex(i);
                    int childLength = child.Length;
                    if (childLength > offset)
                        return child.GetCharacter(offset);

                    offset -= childLength;
                }

                return '\0';
            }

            /// <summary>
            /// Uses counts split by line, so a multiline token is addressed once for each line it
            /// covers. An index past the end gives the default token.
            /// </summary>
            public LexerToken GetTokenAtIndex(int index)
            {
                for (int i = 0, x = this.ChildCount; i < x; i++)
                {
                    var child = this.GetChildAtIndex(i);
                    int doubleCountedTokenCount = child.TokenCountSplitByLine;
                    if (doubleCountedTokenCount > index)
                        return child.GetTokenAtIndex(index);

                    index -= doubleCountedTokenCount;
                }

                return default(LexerToken);
            }

            /// <summary>
            /// Descends by character length in the same way as GetCharacter; an offset past the end
            /// gives the default token.
            /// </summary>
            public LexerToken GetTokenAtOffset(int offset)
            {
                for (int i = 0, x = this.ChildCount; i < x; i++)
                {
                    var child = this.GetChildAtIndex(i);
                    int childLength = child.Length;
                    if (childLength > offset)
                        return child.GetTokenAtOffset(offset);

                    offset -= childLength;
                }

                return default(LexerToken);
            }

            internal static IEnumerable<Token> GetTokenEnumerable(
                TokenLineBufferInternal buffer,
                TextSpan span,
                Func<Token, bool> filter,
                bool enumerateBackwards,
                bool shouldSplitTokensOnDifferentLines)
            {
                return new TokenEnumerable(buffer, span, filter, enumerateBackwards, shouldSplitTokensOnDifferentLines);
            }
            #endregion // Methods

            #region TokenEnumerable Type

            /// <summary>
            /// Captures the enumeration arguments only. Each GetEnumerator call creates an
            /// independent TokenEnumerator positioned by its own Reset.
            /// </summary>
            private class TokenEnumerable
                : IEnumerable<Token>
            {
                #region Member Variables

                private TokenLineBufferInternal _tokenLineBuffer;

                private Func<Token, bool> _filter;
                private bool _enumerateBackwards;
                private readonly bool _shouldSplitTokensOnDifferentLines;
                private TextSpan _span;
                #endregion // Member Variables

                #region Constructor

                internal TokenEnumerable(TokenLineBufferInternal buffer, TextSpan span, Func<Token, bool> filter, bool enumerateBackwards, bool shouldSplitTokensOnDifferentLines)
                {
                    _tokenLineBuffer = buffer;
                    _span = span;
                    _filter = filter;
                    _enumerateBackwards = enumerateBackwards;
                    _shouldSplitTokensOnDifferentLines = shouldSplitTokensOnDifferentLines;
                }
                #endregion // Constructor
                #region Methods

                #region Interface Implementations

                #region IEnumerable<Token> implementation

                public IEnumerator<Token> GetEnumerator()
                {
                    return new TokenEnumerator(_tokenLineBuffer, _span, _filter, _enumerateBackwards, _shouldSplitTokensOnDifferentLines);
                }

                #endregion // IEnumerable<Token> implementation

                #region IEnumerable implementation

                IEnumerator IEnumerable.GetEnumerator()
                {
                    return this.GetEnumerator();
                }
                #endregion // IEnumerable implementation

                #endregion // Interface Implementations
                #endregion // Methods
            }
            #endregion // TokenEnumerable Type

            #region TokenEnumerator Type

            /// <summary>
            /// Walks tokens line by line through a line enumerator from the tree, moving the token
            /// index within the current line. Tokens outside the span are skipped until the first
            /// one past the span in the direction of travel.
            /// </summary>
            private class TokenEnumerator
                : IEnumerator<Token>
            {
                #region Member Variables

                private TokenLineBufferInternal _tokenLineBuffer;

                private bool _enumerateBackwards;
                private Func<Token, bool> _filter;
                private TextSpan _span;
                private bool _moveNextCalled;
                private bool _eofReached;
                private LineInfo _currentLine;
                private Token _currentToken;
                private int _currentTokenIndex;
                private IEnumerator<LineInfo> _lineEnumerator;
                /// <summary>
                /// True when the span covers the whole buffer, which lets MoveNext skip the span
                /// tests.
                /// </summary>
                private bool _enumeratingAllTokens;
                private readonly bool _shouldSplitTokensOnDifferentLines;

                #endregion // Member Variables

                #region Constructor

                internal TokenEnumerator(TokenLineBufferInternal buffer, TextSpan span, Func<Token, bool> filter, bool enumerateBackwards, bool shouldSplitTokensOnDifferentLines)
                {
                    _tokenLineBuffer = buffer;
                    _span = span;
                    _filter = filter;
                    _enumerateBackwards = enumerateBackwards;
                    _enumeratingAllTokens = (_span.Offset == 0 && _tokenLineBuffer.Length == span.Length);
                    _shouldSplitTokensOnDifferentLines = shouldSplitTokensOnDifferentLines;

                    // Positions the enumerator before calling Reset, which needs the buffer and
                    // the span.
                    this.Reset();
                }
                #endregion // Constructor
                #region Properties

                /// <summary>
                /// Dispose clears the buffer reference, so any MoveNext or Reset after disposal
                /// throws.
                /// </summary>
                private void VerifyDisposed()
                {
                    if (null == _tokenLineBuffer)
                        throw new InvalidOperationException(Utilities.GetString("LE_InvalidOperationException_EnumeratorDisposed"));
                }

                #endregion // Properties

                #region Interfaces
                #region IEnumerator<Token> Implementation

                public Token Current
                {
                    get
                    {
                        // Current is only valid after a MoveNext that returned true.
                        if (false == _moveNextCalled || _eofReached)
                            throw new InvalidOperationException(Utilities.GetString("LE_InvalidOperationException_EnumeratorPassedEnd"));

                        return _currentToken;
                    }
                }

                #endregion // IEnumerator<Token> Implementation
                #region IDisposable Implementation

                public void Dispose()
                {
                    _tokenLineBuffer = null;

                    if (null != _lineEnumerator)
                    {
                        _lineEnumerator.Dispose();
                        _lineEnumerator = null;
                    }
                }

                #endregion // IDisposable Implementation
                #region IEnumerator Implementation

                object IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }
                #region MoveNext

                public bool MoveNext()
                {
                    this.VerifyDisposed();

                    // Once the end is reached, a further call throws instead of returning false.
                    if (true == _eofReached)
                        throw new InvalidOperationException("Enumerator has passed end of tokens");

                    if (false == _moveNextCalled)
                    {
                        _moveNextCalled = true;
                        // The line enumerator starts at the line that Reset already loaded into
                        // _currentLine, so this first step only moves it onto that line.
                        _lineEnumerator.MoveNext();
                    }

                    for (; ; )
                    {
                        if (true == _enumerateBackwards)
                        {
                            // Going backwards below index 0 moves to the previous line and
                            // continues from its last token, counted split by line.
                            _currentTokenIndex--;
                            if (0 > _currentTokenIndex)
                            {
                                if (false == _lineEnumerator.MoveNext())
                                {
                                    _eofReached = true;
                                    break;
                                }

                                _currentLine = _lineEnumerator.Current;
                                _currentTokenIndex = _currentLine.TokenCountSplitByLine - 1;
                            }
                        }
                        else
                        {
                            _currentTokenIndex++;
                            if (_currentTokenIndex >= _currentLine.TokenCountSplitByLine)
                            {
                                if (false == _lineEnumerator.MoveNext())
                                {
                                    _eofReached = true;
                                    break;
                                }

                                _currentLine = _lineEnumerator.Current;
                                _currentTokenIndex = 0;
                            }
                        }

                        int tokenStart, tokenStartLineIndex, tokenEndLineIndex, tokenEnd;
                        // Also returns the lines where the token starts and ends. For a token
                        // spanning lines, tokenStart and tokenEnd are used below as the token
                        // index on those lines.
                        _currentToken = _currentLine.GetTokenAtIndex(_currentTokenIndex, _shouldSplitTokensOnDifferentLines, out tokenStartLineIndex, out tokenEndLineIndex, out tokenStart, out tokenEnd);

                        // If the token spans multiple lines, move the line enumerator to the line where it continues.
                        if (tokenStartLineIndex != tokenEndLineIndex)
                        {
                            if (_enumerateBackwards)
                            {
                                _currentTokenIndex = tokenStart;
                                while (tokenStartLineIndex != _currentLine.LineIndex)
                                {
                                    if (false == _lineEnumerator.MoveNext())
                                    {
                                        Utilities.DebugFail("We should have another line.");
                                        _eofReached = true;
                                        break;
                                    }

                                    _currentLine = _lineEnumerator.Current;
                                }
                            }
                            else
                            {
                                _currentTokenIndex = tokenEnd;
                                while (tokenEndLineIndex != _currentLine.LineIndex)
                                {
                                    if (false == _lineEnumerator.MoveNext())
                                    {
                                        Utilities.DebugFail("We should have another line.");
                                        _eofReached = true;
                                        break;
                                    }

                                    _currentLine = _lineEnumerator.Current;
                                }
                            }
                        }

                        // Rejected tokens are skipped before the span tests, so a rejected token
                        // past the span does not end the enumeration.
                        if (null != _filter)
                        {
                            if (false == _filter(_currentToken))
                                continue;
                        }

                        if (_enumeratingAllTokens)
                            break;

                        TextSpan tokenSpan = _currentToken.Span;
                        // Any overlap with the span is enough for a token to be yielded.
                        if (tokenSpan.IntersectsWith(_span))
                            break;

                        // A token outside the span ends the enumeration only once it lies beyond
                        // the span in the direction of travel; earlier tokens are skipped. For
                        // example, going forwards over (30, 70), a token ending at 105 stops the
                        // enumeration.
                        if (_enumerateBackwards)
                        {
                            if (_currentToken.OverallOffset < _span.Start)
                            {
                                _eofReached = true;
                                break;
                            }
                        }
                        else
                        {
                            if (_currentToken.Span.End > _span.End)
                            {
                                _eofReached = true;
                                break;
                            }
                        }
                    }

                    return (false == _eofReached);
                }

                #endregion // MoveNext
                #region Reset

                /// <summary>
                /// Finds the token at the starting offset, counted split by line, and places the
                /// index one step before it. The first MoveNext then lands exactly on that token.
                /// </summary>
                public void Reset()
                {
                    this.VerifyDisposed();

                    _moveNextCalled = false;
                    _eofReached = false;

                    int bufferLength = _tokenLineBuffer.Length;

                    int searchOffset = _span.Start;
                    // Backward enumeration starts at the span end, clamped to the buffer length.
                    int maxOffset = Math.Min(Math.Max(bufferLength, 0), _span.End);

                    int startOffset = _enumerateBackwards ? maxOffset : searchOffset;

                    // When startOffset equals Length, this lookup succeeds only if the last line
                    // ends with the end-of-stream token.
                    _currentLine = _tokenLineBuffer.GetLineAtOffset(startOffset);
                    _lineEnumerator = HierarchicalArrayItemContainer<ILineInfo, LineInfo, LineInfoFlags>.GetItemEnumerator(_tokenLineBuffer, _currentLine.LineIndex, _enumerateBackwards);

                    int startOffsetOnLine = startOffset - _currentLine.OverallOffset;
                    Token token = _currentLine.GetTokenAtOffset(startOffsetOnLine, true);

                    _currentTokenIndex = _currentLine.IndexOf(token);

                    if (_enumerateBackwards)
                    {
                        // Moves the index one past the found token, because backward MoveNext
                        // decrements before reading.
                        _currentTokenIndex++;
                    }
                    else
                    {
                        _currentTokenIndex--;
                    }
                }

                #endregion // Reset
                #endregion // IEnumerator Implementation
                #endregion // Interfaces
            }
            #endregion // TokenEnumerator Type
        }
        #endregion // LineContainer Type
    }
}
