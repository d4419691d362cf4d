using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Infragistics.Collections;
using Infragistics.Documents.Parsing;

namespace Infragistics.Documents.Lexing
{
	internal class LexingContext
	{
		#region Static Fields

		public static readonly Func<FiniteAutomatonState, TerminalSymbol> DefaultShouldStopLexingAfterLineCallback = DefaultShouldStopLexingAfterLine;
		public static readonly Func<bool> DefaultShouldStopLexingAfterMatchCallback = DefaultShouldStopLexingAfterMatch;

		#endregion Static Fields

		#region Constructors

		public LexingContext(Grammar grammar, string input)
			: this(grammar)
		{
			this.SetScanner(new StringScanner(input ?? String.Empty));
		}

		public LexingContext(Grammar grammar)
		{
			this._contentBuffer = new StringBuilder(512);
			this._createdLines = new List<ILineInfo>();
			this._currentLexerStatePath = grammar.DefaultLexerStatePath;
			this._grammar = grammar;
			this._matches = new LexingMatchComplete[4];
			this._nextLineTokens = new List<LexerToken>(16);
			this._parentStateStack = new Stack<LexerStatePath>(4);
			this._potentialMatches = new List<LexingMatchPotential>(4);
			this._stringTable = new StringTable();
			this._subsequentLineBackupCounts = new Queue<int>(16);
			this._touchedLineStartIndexes = new List<int>(16);
			this._touchedLineDFAStartStates = new List<FiniteAutomatonState>(16);
			this._unrecognizedBuffer = new StringBuilder(32);

			this._shouldStopLexingAfterLineCallback = DefaultShouldStopLexingAfterLineCallback;
			this._shouldStopLexingAfterMatchCallback = DefaultShouldStopLexingAfterMatchCallback;
		}

		#endregion Constructors

		#region Methods

		#region Public Methods

		public void AddTokenToNextLine(LexerToken token, int startIndex)
		{
			if (token.Length == 0 && token.IsEndOfStream == false)
				this.HasUsedEndOfStreamInMatch = true;

			int count = this._touchedLineStartIndexes.Count;
			if (count > 0)
			{
				int subsequentLineBackupCount = 0;
				for (int i = 0; i < count; i++)
				{
					int relativePosition = this._touchedLineStartIndexes[i] - startIndex;

					// does the new line start at or after the start of the token to be added?
					if (relativePosition >= 0)
					{
						if (relativePosition == 0)
						{
							this.CreateNextLine();
						}
						else
						{
							// if the token ends before the line starts, set the 'nextLineBackupCount' 
							// accordingly. we don't want to backup into the next line.
							if (token.Length <= relativePosition)
							{
								subsequentLineBackupCount++;
								if (this._subsequentLineBackupCounts.Count < subsequentLineBackupCount)
									this._subsequentLineBackupCounts.Enqueue(subsequentLineBackupCount);
							}
							else
							{
								Utilities.DebugFail("This shouldn't happen.");
							}
						}
					}
				}

				this.ClearTouchedLineInformation();
			}

			this._nextLineTokens.Add(token);
		}

		/// <summary>
		/// Ensures that any pending tokens are grouped together in a line. This should be called
		/// after the end of the line tokenization process is complete.
		/// </summary>
		public void FinalizeLines()
		{
			if (this._nextLineTokens.Count > 0)
				this.CreateNextLine();
		}

		/// <summary>
		/// Performs any cleanup needed after a new line has been successfully created.
		/// </summary>
		public void OnNextLineCreated()
		{
			this._nextLineBackupCount = 0;
			this.NextLineCompletesMultilineToken = false;
			this._nextLineDFAStartState = null;

			if (this._subsequentLineBackupCounts.Count > 0)
				this._nextLineBackupCount = this._subsequentLineBackupCounts.Dequeue();
		}

		/// <summary>
		/// Checks the state flags to determine whether a previous carriage return and/or line feed
		/// were read. These flags are used to determine whether we read past the end of a line,
		/// when we are checking for any carriage returns or line feeds in a character stream.
		/// </summary>
		/// <param name="currentDFAState"></param>
		public void OnNonLineBreakInput(FiniteAutomatonState currentDFAState = null)
		{
			if (this.CarriageReturnCharProcessed || this.LineFeedCharProcessed)
				this.OnReadPastPreviousLine(currentDFAState);
		}

		/// <summary>
		/// Resets this context to prepare it for a subsequent call to <see cref="SetScanner"/> and
		/// <see cref="Tokenize"/>.
		/// </summary>
		public void Reset()
		{
			this._contentBuffer.Clear();
			this._createdLines.Clear();
			this._currentLexerStatePath = this._grammar.DefaultLexerStatePath;
			this._flags = 0;
			this._longestMatchLength = 0;
			this._matchesLength = 0;
			this._nextLineBackupCount = 0;
			this._nextLineDFAStartState = null;
			this._nextLineTokens.Clear();
			this._parentStateStack.Clear();
			this._potentialMatches.Clear();
			this._scanner = null;
			this._shouldStopLexingAfterLineCallback = DefaultShouldStopLexingAfterLineCallback;
			this._shouldStopLexingAfterMatchCallback = DefaultShouldStopLexingAfterMatchCallback;
			this._subsequentLineBackupCounts.Clear();
			this._symbolToJoinCurrentAndNextExistingLine = null;
			this._touchedLineDFAStartStates.Clear();
			this._touchedLineStartIndexes.Clear();
			this._unrecognizedBuffer.Clear();
		}

		public void SetScanner(IScanner<Char> scanner)
		{
			scanner.MoveNext();
			this._scanner = scanner;
		}

		/// <summary>
		/// Tokenizes the scanner's input.
		/// </summary>
		public void Tokenize()
		{
			while (true)
			{
				int startPosition = this._scanner.Position;

				this.ResetForNextMatch();
				LexingMatchComplete match = this.GetNextMatch(ref startPosition);

				if (match.Symbol == null)
				{
					if (this.IsStartingInMiddleOfToken)
						return;

					this.AddTokenToNextLine(LexerToken.CreateEndOfStreamToken(this._grammar), startPosition);
					this.FinalizeLines();
					return;
				}

				this.AddMatchToNextLine(this._contentBuffer, match, startPosition);

				if (this._symbolToJoinCurrentAndNextExistingLine != null)
					return;

				LexerStatePath childStatePath;
				if (this._currentLexerStatePath.ShouldEnterChildStateOnSymbol(match.Symbol, out childStatePath))
				{
					this._parentStateStack.Push(this._currentLexerStatePath);
					this._currentLexerStatePath = childStatePath;
				}
				else if (this._currentLexerStatePath.Symbols.IsExitSymbol(match.Symbol))
				{
					this._currentLexerStatePath = this._parentStateStack.Pop();
				}

				if (this._shouldStopLexingAfterMatchCallback())
					return;

				this.IsStartingInMiddleOfToken = false;
			}
		}

		#endregion Public Methods

		#region Private Methods

		private void AddMatchToNextLine(StringBuilder contentBufferResolved, LexingMatchComplete match, int startIndex, bool shouldClearTouchedLineInformation = true)
		{
			TerminalSymbol symbol = match.Symbol;

			int tokenStartIndex = startIndex;
			int touchedLineCount = this._touchedLineStartIndexes.Count;

			if (touchedLineCount > 0)
			{
				// the subsequent line backup count allows us to back up the scanner to the start
				// of the matching line for each successive matching line, after in-line tokens
				// have been added to their respective lines, so the subsequent lines contain the
				// correct tokens.
				// the next line backup counts are the number of characters ahead of each line
				// start we have to back up to place us at the start of the line.
				// we also have to offset the count by one to account for the fact that we will
				// add in-line tokens to the current line before we move the scanner back, which
				// means we are off by one.
				// e.g., 
				// the input is 'A\nB\nC\nD' then the counts will be:
				// * line start index 2: next line backup count: 0, subsequent next line backup count: 1
				// * line start index 4: next line backup count: 0, subsequent next line backup count: 2
				// * line start index 6: next line backup count: 0, subsequent next line backup count: 3
				int subsequentLineBackupCount = 0;

				for (int i = 0; i < touchedLineCount; i++)
				{
					int touchedLineStartIndex = this._touchedLineStartIndexes[i];

					// if the touched line starts after the start of the match, then
					// we need to transfer the token to its new line
					if (touchedLineStartIndex >= startIndex)
					{
						// the line starts at the same index as the match, so start a new line
						if (touchedLineStartIndex == startIndex)
						{
							this.CreateNextLine();
						}

						// if the end of the line occurs after the end of the match, the token does not
						// occupy the line, and therefore, we need to back up the scanner a few characters
						else if (match.PositionAfterMatch <= touchedLineStartIndex && this._symbolToJoinCurrentAndNextExistingLine == null)
						{
							subsequentLineBackupCount++;
							if (this._subsequentLineBackupCounts.Count < subsequentLineBackupCount)
								this._subsequentLineBackupCounts.Enqueue(subsequentLineBackupCount);
						}

						// the line ends within the match
						else
						{
							string content = this._stringTable.GetString(contentBufferResolved, tokenStartIndex - startIndex, touchedLineStartIndex - tokenStartIndex);

							if (symbol.IsUnrecognized)
							{
								// we don't want to transfer any unrecognized tokens, since they are not
								// part of multi-line tokens
								LexerToken partialToken = LexerToken.CreateToken(content, symbol, this._currentLexerStatePath.Id, false);
								this._nextLineTokens.Add(partialToken);
								this.CreateNextLine();
								tokenStartIndex = touchedLineStartIndex;
							}
							else
							{
								// add the token to the line we are currently creating
								LexerToken partialToken = LexerToken.CreateToken(content, symbol, this._currentLexerStatePath.Id, true);
								this._nextLineTokens.Add(partialToken);

								// when the next line is created, we need to know whether the
								// token transferred was a complete token or not
								if (touchedLineStartIndex == match.PositionAfterMatch && this._symbolToJoinCurrentAndNextExistingLine == null)
									this.NextLineCompletesMultilineToken = true;

								// end the line
								this.CreateNextIncompleteLine(this._nextLineDFAStartState, tokenStartIndex != startIndex || this.IsStartingInMiddleOfToken, true);

								// setup the token starting state
								tokenStartIndex = touchedLineStartIndex;
								this._nextLineDFAStartState = this._touchedLineDFAStartStates[i];
							}
						}
					}
				}

				if (shouldClearTouchedLineInformation)
					this.ClearTouchedLineInformation();
			}

			if (tokenStartIndex != startIndex || this.IsStartingInMiddleOfToken)
			{
				if (this._symbolToJoinCurrentAndNextExistingLine != null)
				{
					// the scanner should not be moved beyond the current position because subsequent
					// lines will already have been created
					this._scanner.MoveTo(this._scanner.Position - 1);
					return;
				}

				if (tokenStartIndex != match.PositionAfterMatch)
				{
					string fullContent = this._stringTable.GetString(contentBufferResolved,
						tokenStartIndex - startIndex,
						match.PositionAfterMatch - tokenStartIndex);

					if (symbol.IsUnrecognized)
					{
						LexerToken fullToken = LexerToken.CreateToken(fullContent,
							symbol,
							this._currentLexerStatePath,
							false);
						this._nextLineTokens.Add(fullToken);
					}
					else
					{
						LexerToken fullToken = LexerToken.CreateToken(fullContent,
							symbol,
							this._currentLexerStatePath,
							true);
						this._nextLineTokens.Add(fullToken);
						this.NextLineCompletesMultilineToken = true;
					}
				}

				return;
			}

			string content2 = null;
			if (symbol.Comparison == TerminalSymbolComparison.RegularExpression)
			{
				content2 = this._stringTable.GetString(contentBufferResolved,
					0,
					match.PositionAfterMatch - startIndex);
			}

			this._nextLineTokens.Add(LexerToken.CreateToken(content2, symbol, this._currentLexerStatePath, false));
		}

		private void CheckForNewLines(FiniteAutomatonState currentDFAState, char input)
		{
			switch (input)
			{
				case '\n':
					if (this.LineFeedCharProcessed)
					{
						this.OnReadPastPreviousLine(currentDFAState);
					}

					this.LineFeedCharProcessed = true;
					break;
				case '\r':
					if (this.CarriageReturnCharProcessed || this.LineFeedCharProcessed)
					{
						this.OnReadPastPreviousLine(currentDFAState);
					}

					this.CarriageReturnCharProcessed = true;
					break;
				default:
					this.OnNonLineBreakInput(currentDFAState);
					break;
			}
		}

		private void ClearTouchedLineInformation()
		{
			int currentPosition = this._scanner.Position;
			// this is used to optimize lexing to make it line oriented
			for (int i = this._touchedLineStartIndexes.Count - 1; i >= 0; i--)
			{
				int index = this._touchedLineStartIndexes[i];
				// if there are any line starting positions before the current position,
				// then remove information related to those positions to aid in subsequent queries
				if (index < currentPosition || (index == currentPosition && this.HasUsedEndOfStreamInMatch))
				{
					// the starting index for the removal is >= 0 so we can remove the indices 0..i
					// we can perform this optimized RemoveRange() call due to the fact that we know that
					// all elements from 0..i will be less than the current position, so that they
					// can be removed because those lines are complete
					this._touchedLineStartIndexes.RemoveRange(0, i + 1);
					this._touchedLineDFAStartStates.RemoveRange(0, i + 1);
					break;
				}
			}
		}

		private void CreateNextIncompleteLine(FiniteAutomatonState dfaStartState, Boolean isContinuationFromPrevious, Boolean hasContinuationToNext)
		{
			if (isContinuationFromPrevious == false && this.NextLineCompletesMultilineToken)
				isContinuationFromPrevious = true;

			this._createdLines.Add(LineInfoInternal.CreateIncompleteLine(this._nextLineTokens,
				dfaStartState,
				this.NextLineCompletesMultilineToken,
				isContinuationFromPrevious,
				hasContinuationToNext,
				this._nextLineBackupCount));
			this._nextLineTokens.Clear();

			this.OnNextLineCreated();
		}

		private void CreateNextLine()
		{
			if (this.NextLineCompletesMultilineToken || this.NextLineStartsMultilineToken)
			{
				this.CreateNextIncompleteLine(this._nextLineDFAStartState,
					this.NextLineCompletesMultilineToken,
					this.NextLineStartsMultilineToken);
			}
			else
			{
				this._createdLines.Add(LineInfoInternal.Create(this._nextLineTokens, this._nextLineBackupCount));
				this._nextLineTokens.Clear();

				this.OnNextLineCreated();
			}
		}

		private static TerminalSymbol DefaultShouldStopLexingAfterLine(FiniteAutomatonState currentDFAState)
		{
			return null;
		}

		private static Boolean DefaultShouldStopLexingAfterMatch()
		{
			return false;
		}

		private void IncreaseCapacityForMatches()
		{
			LexingMatchComplete[] newMatches = new LexingMatchComplete[this._matches.Length * 2];
			Array.Copy(this._matches, newMatches, this._matchesLength);
			this._matches = newMatches;
		}

		private LexingMatchComplete GetFinalKnownMatch()
		{
			// if there were no matches (that is, no potential symbol matches), then return the default value
			Int32 currentMatchesLength = this._matchesLength;
			if (currentMatchesLength == 0)
			{
				return default(LexingMatchComplete);
			}

			LexingMatchComplete minimumIndexMatch = this._matches[0];
			LexerStateTerminalSymbolCollection symbols = null;

			for (Int32 i = 1; i < currentMatchesLength; i++)
			{
				if (symbols == null)
					symbols = this._currentLexerStatePath.Symbols;

				LexingMatchComplete currentMatch = this._matches[i];
				if (symbols.IndexOf(currentMatch.Symbol) < symbols.IndexOf(minimumIndexMatch.Symbol))
					minimumIndexMatch = currentMatch;
			}

			MoveScannerTo(minimumIndexMatch.PositionAfterMatch);

			return minimumIndexMatch;
		}

		private Boolean GetFlag(InternalFlags flag)
		{
			return (this._flags & flag) == flag;
		}

		private LexingMatchComplete GetNextKnownMatch()
		{
			FiniteAutomatonState currentDFAState = this._currentLexerStatePath.InitialState;

			if (this.IsStartingInMiddleOfToken && this._nextLineDFAStartState != null)
				currentDFAState = this._nextLineDFAStartState;

			IScanner<Char> currentScanner = this.Scanner;

			/*
			 * A DFA can stop accepting input in the middle of a lexing operation for
			 * the following two possible reasons:
			 * 
			 * 1. The DFA matches a small pattern (like 'A') and stops accepting input
			 *    at the state that accepts the pattern.
			 * 
			 *    This results in an accepted match being available right away.
			 * 
			 * 2. The DFA matches a small pattern (like 'A') and stops accepting input
			 *    at a state that is described as a 'potential match'. 
			 *    
			 *    A 'potential match' is one that is likely to be the chosen symbol match
			 *    because it was further indicated as a match by the DFA when another match,
			 *    with a smaller substring length (e.g., 'A' in the earlier example), was 
			 *    considered to be an accepted match.
			 *    
			 *    This can occur when the DFA is defining a pattern that must be initiated with
			 *    specific characters, and also includes a lookahead statement (e.g., 'A(B)?').
			 *    
			 *    This results in the match being deferred until the end of the input or a state
			 *    is achieved in the lookahead DFA where we determine we should throw away the
			 *    potential match in favor of another one or no match at all.
			 */
			while (currentDFAState.HasTransitions || this._potentialMatches.Count > 0)
			{
				if (currentScanner.HasCurrent)
				{
					this.ProcessCharacter(currentScanner, ref currentDFAState);

					// if a symbol was returned for joining the current and next existing line, stop here
					if (this._symbolToJoinCurrentAndNextExistingLine != null)
						return new LexingMatchComplete(this._symbolToJoinCurrentAndNextExistingLine, this._scanner.Position);
				}
				else
				{
					this.ProcessEndOfStream(ref currentDFAState);
					break;
				}
			}

			return this.GetFinalKnownMatch();
		}

		/// <summary>
		/// Called when the current is valid for either a symbol match or an unknown character match.
		/// </summary>
		/// <param name="startPosition">The current character position.</param>
		/// <returns>
		/// The next known match (if any). Since <see cref="LexingMatchComplete"/>
		/// is a struct, a non-match would show 'Symbol' as null.
		/// </returns>
		private LexingMatchComplete GetNextMatch(ref int startPosition)
		{
			LexingMatchComplete match = this.GetNextKnownMatch();
			if (match.Symbol != null)
				return match;

			if (this.IsStartingInMiddleOfToken)
				return default(LexingMatchComplete);

			this.MoveScannerTo(startPosition);

			LexingMatchComplete unknownMatch = default(LexingMatchComplete);
			while (this._scanner.HasCurrent)
			{
				unknownMatch = this.ProcessUnknownCharacter();
				if (unknownMatch.Symbol != null)
					break;
			}

			if (unknownMatch.Symbol == null)
				unknownMatch = this.ProcessUnknownEndOfStream();

			if (this._unrecognizedBuffer.Length > 0)
			{
				int positionAfterUnrecognized = startPosition + this._unrecognizedBuffer.Length;
				LexingMatchComplete unrecognizedMatch = new LexingMatchComplete(this._grammar.UnrecognizedSymbol, positionAfterUnrecognized);
				this.AddMatchToNextLine(this._unrecognizedBuffer, unrecognizedMatch, startPosition, false);
				startPosition = positionAfterUnrecognized;
			}

			return unknownMatch;
		}

		private void InitializeParentStateStack(LexerStatePath statePath)
		{
			LexerStatePath parentState = statePath.Parent;
			if (parentState == null)
				return;

			this.InitializeParentStateStack(parentState);
			// this recursion builds the pause stack in a way that causes the top of the
			// pause stack to reflect the parent state path first
			this._parentStateStack.Push(parentState);
		}

		private void MoveScannerTo(Int32 position)
		{
			Int32 currentPosition = this._scanner.Position;
			this._scanner.MoveTo(position);

			if (this.CarriageReturnCharProcessed || this.LineFeedCharProcessed)
			{
				Int32 delta = currentPosition - position;
				switch (delta)
				{
					case 0:
						// the scanner was not moved
						break;
					case 1:
						Char c = this._scanner.Current;
						switch (c)
						{
							case '\r':
								this.CarriageReturnCharProcessed = false;
								break;
							case '\n':
								this.LineFeedCharProcessed = false;
								break;
							default:
								Utilities.DebugFail("This is unexpected.");
								break;
						}
						break;
					default:
						if (0 < delta)
						{
							this.CarriageReturnCharProcessed = false;
							this.LineFeedCharProcessed = false;
						}
						break;
				}
			}
		}

		private void OnCurrentDFAStateAccepts(FiniteAutomatonState currentDFAState, ref Int32 originalPotentialMatchCount)
		{
			Int32 positionAfterMatch = this._scanner.Position;

			TerminalSymbol[] symbols = currentDFAState.Symbols;
			Int32 symbolCount = symbols.Length;
			for (Int32 i = 0; i < symbolCount; i++)
			{
				TerminalSymbol symbol = symbols[i];
				FiniteAutomatonState lookaheadPatternState = symbol.LookaheadPatternInitialState;
				if (lookaheadPatternState == null)
				{
					if (originalPotentialMatchCount > 0)
					{
						// a symbol without a lookahead pattern has been accepted, so discard any
						// previous 'matches'
						this._potentialMatches.RemoveRange(0, originalPotentialMatchCount);
						originalPotentialMatchCount = 0;
					}

					this.OnMatchCurrent(symbol, positionAfterMatch);
					continue;
				}

				this._potentialMatches.Add(new LexingMatchPotential(symbol,
					positionAfterMatch,
					this._contentBuffer.Length,
					lookaheadPatternState));
			}
		}

		private void OnMatchCurrent(TerminalSymbol symbol, Int32 positionAfterMatch)
		{
			Int32 currentMatchLength = this._contentBuffer.Length;
			if (this._matchesLength > 0)
			{
				if (this._longestMatchLength < currentMatchLength)
				{
					// if the current match is longer than any previous ones, discard the shorter ones
					this._matchesLength = 0;
					this._longestMatchLength = currentMatchLength;
				}
				else if (this._matches.Length == this._matchesLength)
				{
					// if we reach the end of our list of potential matches, we need to ensure we don't
					// run off the end, so increase the capacity
					// this won't occur very often because we don't keep any shorter matches
					this.IncreaseCapacityForMatches();
				}
			}
			else
			{
				this._longestMatchLength = currentMatchLength;
			}

			this._matches[this._matchesLength++] = new LexingMatchComplete(symbol, positionAfterMatch);
		}

		private void OnMatchPrevious(LexingMatchPotential potentialMatch)
		{
			Int32 currentMatchLength = this._contentBuffer.Length;
			if (this._matchesLength > 0)
			{
				Int32 longestMatchLength = this._longestMatchLength;
				if (currentMatchLength < longestMatchLength)
				{
					// if the current match is shorter than another match, do not
					// queue it as a potential match
					return;
				}

				if (longestMatchLength < currentMatchLength)
				{
					// if the current match is longer than any previous ones, discard the shorter ones
					this._matchesLength = 0;
					this._longestMatchLength = currentMatchLength;
				}
				else if (this._matches.Length == this._matchesLength)
				{
					// if we reach the end of our list of potential matches, we need to ensure we don't
					// run off the end, so increase the capacity
					// this won't occur very often because we don't keep any shorter matches
					this.IncreaseCapacityForMatches();
				}
			}
			else
			{
				this._longestMatchLength = currentMatchLength;
			}

			this._matches[this._matchesLength++] = new LexingMatchComplete(potentialMatch.Symbol, potentialMatch.PositionAfterMatch);
		}

		private void OnReadPastPreviousLine(FiniteAutomatonState currentDFAState)
		{
			int position = this.Scanner.Position;
			int touchedLineStartIndexCount = this._touchedLineStartIndexes.Count;
			if (touchedLineStartIndexCount == 0 || this._touchedLineStartIndexes[touchedLineStartIndexCount - 1] < position)
			{
				this._touchedLineStartIndexes.Add(position);
				this._touchedLineDFAStartStates.Add(currentDFAState);

				if (currentDFAState != null)
					this._symbolToJoinCurrentAndNextExistingLine = this._shouldStopLexingAfterLineCallback(currentDFAState);
			}

			this.CarriageReturnCharProcessed = false;
			this.LineFeedCharProcessed = false;
		}

		private void ProcessCharacter(IScanner<Char> scanner, ref FiniteAutomatonState currentDFAState)
		{
			char input = scanner.Current;

			this.CheckForNewLines(currentDFAState, input);
			if (this._symbolToJoinCurrentAndNextExistingLine != null)
				return;

			currentDFAState = currentDFAState.TransitionOn(input);
			this._contentBuffer.Append(input);
			scanner.MoveNext();

			Int32 originalPotentialMatchCount = this._potentialMatches.Count;
			if (currentDFAState.IsAcceptor)
			{
				this.OnCurrentDFAStateAccepts(currentDFAState, ref originalPotentialMatchCount);
			}

			this.ProcessPotentialMatches(originalPotentialMatchCount, input);
		}

		private void ProcessEndOfStream(ref FiniteAutomatonState currentDFAState)
		{
			this.OnNonLineBreakInput(currentDFAState);

			if (this.HasUsedEndOfStreamInMatch)
				return;

			currentDFAState = currentDFAState.TransitionOnEndOfStream();

			Int32 originalPotentialMatchCount = this._potentialMatches.Count;
			if (currentDFAState.IsAcceptor)
			{
				this.HasUsedEndOfStreamInMatch = true;
				this.OnCurrentDFAStateAccepts(currentDFAState, ref originalPotentialMatchCount);
			}

			this.ProcessPotentialMatches(originalPotentialMatchCount, null);
		}

		private void ProcessPotentialMatches(int originalPotentialMatchCount, char? input)
		{
			// walk the list of potential matches backwards to allow the removal of discarded matches
			// without affecting clients
			for (Int32 i = originalPotentialMatchCount - 1; i >= 0; i--)
			{
				LexingMatchPotential potentialMatch = this._potentialMatches[i];
				FiniteAutomatonState lookaheadPatternState = input.HasValue
					? potentialMatch.LookaheadPatternState.TransitionOn(input.Value)
					: potentialMatch.LookaheadPatternState.TransitionOnEndOfStream();

				bool? shouldStop = null;
				if (lookaheadPatternState.IsAcceptor)
				{
					// if the lookahead pattern is satisfied with an input after the positive match state,
					// the positive match is valid, otherwise the potential match fails
					// if the lookahead pattern is satisfied with an input after the negative match state,
					// the positive match is invalid, otherwise the potential match succeeds
					//
					// e.g. consider a positive match 'A' with a positive lookahead pattern '(B)?' and
					// input of 'A'
					// 1. state: ready, input 'A' => match potential state
					// 2. state: match positive state, input: <EOF> => match positive state
					// 3. state: match positive lookahead state, input <EOF> => match positive lookahead state
					// 4. done since this is an acceptor state, the match succeeds
					// 
					// if the input was 'AB', the tokenization was continued to produce these steps
					// 1. state: ready, input 'A' => match potential state
					// 2. state: match positive state, input 'B' => match positive state
					// 3. state: match positive lookahead state, input 'B' => match positive lookahead state
					// 4. done since this is an acceptor state, the match succeeds
					//
					// if the input was 'ABC', the tokenization was continued to produce these steps
					// 1. state: ready, input 'A' => match potential state
					// 2. state: match positive state, input 'B' => match positive state
					// 3. state: match positive lookahead state, input 'B' => match positive state
					// 4. positive lookahead state does not have a transition to an acceptor in these 
					// circumstances, so it becomes an empty state, and the positive match is discared, meaning
					// no match occurs
					shouldStop = lookaheadPatternState.IsAcceptor == potentialMatch.Symbol.IsLookaheadNegative == false;
				}
				else if (lookaheadPatternState.IsEmpty)
				{
					shouldStop = potentialMatch.Symbol.IsLookaheadNegative;
				}

				if (!shouldStop.HasValue)
				{
					// if the lookahead pattern has not been satisfied, then
					// move the lookahead to the next state, which can be the final result state, 
					// or another state that may ultimately become the final state
					this._potentialMatches[i] = new LexingMatchPotential(potentialMatch.Symbol,
						potentialMatch.PositionAfterMatch,
						potentialMatch.Length,
						lookaheadPatternState);
					continue;
				}

				// otherwise, remove the potential match, and only keep it if the lookahead pattern
				// validates it
				this._potentialMatches.RemoveAt(i);

				if (shouldStop.GetValueOrDefault())
				{
					this.OnMatchPrevious(potentialMatch);
				}
			}
		}

		private LexingMatchComplete ProcessUnknownEndOfStream()
		{
			// clear everything, so the matching process looks like we are starting at the beginning,
			// looking for a known pattern
			ResetForNextMatch(false);
			return GetNextKnownMatch();
		}

		private LexingMatchComplete ProcessUnknownCharacter()
		{
			IScanner<Char> scanner = this.Scanner;

			char c = scanner.Current;
			this.CheckForNewLines(null, c);
			this._unrecognizedBuffer.Append(c);

			scanner.MoveNext();
			int position = scanner.Position;

			// clear everything, so the matching process looks like we are starting at the beginning,
			// looking for a known pattern
			ResetForNextMatch(false);
			LexingMatchComplete match = GetNextKnownMatch();

			// if no known match was found, return the scanner to the position before this matching process
			// occurred, since all we wanted to do was go as far as we could to find a known character
			if (match.Symbol == null)
				this.MoveScannerTo(position);

			return match;
		}

		/// <summary>
		/// Resets any internal flags used by the lexing process.
		/// </summary>
		private void ResetForNextMatch(bool isStartOfNextMatch = true)
		{
			this._contentBuffer.Clear();
			this._longestMatchLength = 0;
			this._matchesLength = 0;
			this._potentialMatches.Clear();
			this._symbolToJoinCurrentAndNextExistingLine = null;

			if (isStartOfNextMatch)
				this._unrecognizedBuffer.Clear();
		}

		private void SetFlag(InternalFlags flag, Boolean value)
		{
			if (value)
				this._flags |= flag;
			else
				this._flags &= ~flag;
		}

		#endregion Private Methods

		#endregion Methods

		#region Fields

		private readonly StringBuilder _contentBuffer;
		private readonly List<ILineInfo> _createdLines;
		/// <summary>
		/// Gets or sets the lexer state path that is currently active. The default is the
		/// <see cref="Grammar"/> state path.
		/// </summary>
		private LexerStatePath _currentLexerStatePath;

		private InternalFlags _flags;
		private readonly Grammar _grammar;
		private Int32 _longestMatchLength;
		private LexingMatchComplete[] _matches;
		private Int32 _matchesLength;
		private Int32 _nextLineBackupCount;

		/// <summary>
		/// Gets or sets the DFA state to start from when beginning to match the next line. This should
		/// be non-null when <c>IsStartingInMiddleOfToken</c> is <c>true</c>.
		/// </summary>
		private FiniteAutomatonState _nextLineDFAStartState;

		private readonly List<LexerToken> _nextLineTokens;
		private readonly Stack<LexerStatePath> _parentStateStack;
		private readonly List<LexingMatchPotential> _potentialMatches;
		private IScanner<Char> _scanner;
		private Func<FiniteAutomatonState, TerminalSymbol> _shouldStopLexingAfterLineCallback;
		private Func<bool> _shouldStopLexingAfterMatchCallback;
		private readonly StringTable _stringTable;
		private readonly Queue<Int32> _subsequentLineBackupCounts;
		private TerminalSymbol _symbolToJoinCurrentAndNextExistingLine;
		private readonly List<FiniteAutomatonState> _touchedLineDFAStartStates;
		private readonly List<Int32> _touchedLineStartIndexes;
		private readonly StringBuilder _unrecognizedBuffer;

		#endregion Fields

		#region Properties

		#region Public Properties

		#region CreatedLines

		/// <summary>
		/// Gets the list of lines created during the lexing process. This may include
		/// lines that are not yet complete. Not all lexing operations extract lines.
		/// </summary>
		public List<ILineInfo> CreatedLines
		{
			get { return this._createdLines; }
		}

		#endregion CreatedLines

		#region CurrentLexerStatePath

		/// <summary>
		/// Sets the current lexer state path.
		/// </summary>
		public LexerStatePath CurrentLexerStatePath
		{
			get { return this._currentLexerStatePath; }
			set
			{
				this._currentLexerStatePath = value;
				this._parentStateStack.Clear();
				this.InitializeParentStateStack(this._currentLexerStatePath);
			}
		}

		#endregion CurrentLexerStatePath

		#region HasPendingBackupCounts

		/// <summary>
		/// Gets whether there are any pending line backup counts (e.g., the next 
		/// line or any subsequent lines need one or more characters in the next line
		/// to be backed up, due to a multi-line token being split into several lines).
		/// </summary>
		public Boolean HasPendingBackupCounts
		{
			get { return this._nextLineBackupCount > 0 || this._subsequentLineBackupCounts.Count > 0; }
		}

		#endregion HasPendingBackupCounts

		#region IsStartingInMiddleOfToken

		/// <summary>
		/// Gets or sets whether the <see cref="Scanner"/> is currently positioned in the middle of
		/// a multi-line token. This should be set to <c>true</c> at the start of a 
		/// match when <c>Scanner.Position</c> etc. points to the beginning of a line.
		/// </summary>
		public Boolean IsStartingInMiddleOfToken
		{
			get { return this.GetFlag(InternalFlags.IsStartingInMiddleOfToken); }
			set { this.SetFlag(InternalFlags.IsStartingInMiddleOfToken, value); }
		}

		#endregion IsStartingInMiddleOfToken

		#region NextLineBackupCount

		/// <summary>
		/// Gets or sets the number of characters that the next line is indicating it covers
		/// from a previous line.
		/// </summary>
		public Int32 NextLineBackupCount
		{
			get { return this._nextLineBackupCount; }
			set { this._nextLineBackupCount = value; }
		}

		#endregion NextLineBackupCount

		#region NextLineCompletesMultilineToken

		/// <summary>
		/// Gets or sets whether the next line marks the legnth/boundary of a multi-line token.
		/// </summary>
		public Boolean NextLineCompletesMultilineToken
		{
			get { return this.GetFlag(InternalFlags.NextLineCompletesMultilineToken); }
			set { this.SetFlag(InternalFlags.NextLineCompletesMultilineToken, value); }
		}

		#endregion NextLineCompletesMultilineToken

		#region NextLineDFAStartState

		/// <summary>
		/// Gets or sets the DFA state to start from when beginning to match the next line. This should
		/// be non-null when <see cref="IsStartingInMiddleOfToken"/> and <see cref="NextLineStartsMultilineToken"/>
		/// are <c>true</c>.
		/// </summary>
		public FiniteAutomatonState NextLineDFAStartState
		{
			get { return this._nextLineDFAStartState; }
			set { this._nextLineDFAStartState = value; }
		}

		#endregion NextLineDFAStartState

		#region NextLineMarksStartOfLongToken

		/// <summary>
		/// Gets or sets whether a positive match has been found that should be applied to
		/// the next line to determine its specific token to close out this line, since a 
		/// lookahead pattern has been applied.
		/// </summary>
		public Boolean NextLineStartsMultilineToken
		{
			get { return this.GetFlag(InternalFlags.NextLineStartsMultilineToken); }
			set { this.SetFlag(InternalFlags.NextLineStartsMultilineToken, value); }
		}

		#endregion NextLineMarksStartOfLongToken

		#region NextLineTokens

		/// <summary>
		/// Gets the list of tokens belonging to the next line.
		/// </summary>
		public List<LexerToken> NextLineTokens
		{
			get { return this._nextLineTokens; }
		}

		#endregion NextLineTokens

		#region Scanner

		public IScanner<Char> Scanner
		{
			get { return this._scanner; }
		}

		#endregion Scanner

		#region ShouldStopLexingAfterLineCallback

		/// <summary>
		/// Gets or sets a callback that will return whether lexing should stop after
		/// lines have been read through.
		/// </summary>
		public Func<FiniteAutomatonState, TerminalSymbol> ShouldStopLexingAfterLineCallback
		{
			get { return this._shouldStopLexingAfterLineCallback; }
			set
			{
				this._shouldStopLexingAfterLineCallback = value ?? DefaultShouldStopLexingAfterLineCallback;
			}
		}

		#endregion ShouldStopLexingAfterLineCallback

		#region ShouldStopLexingAfterMatchCallback

		/// <summary>
		/// Gets or sets a callback that will return whether lexing should stop after
		/// a successful match.
		/// </summary>
		public Func<bool> ShouldStopLexingAfterMatchCallback
		{
			get { return this._shouldStopLexingAfterMatchCallback; }
			set
			{
				this._shouldStopLexingAfterMatchCallback = value ?? DefaultShouldStopLexingAfterMatchCallback;
			}
		}

		#endregion ShouldStopLexingAfterMatchCallback

		#endregion Public Properties

		#region Private Properties

		#region CarriageReturnCharProcessed

		/// <summary>
		/// Gets or sets whether the <see cref="Scanner"/> has moved past a carriage return (ASCII 13)
		/// provided that no line-feed or carriage return occurred between it and the
		/// previous line.
		/// </summary>
		private Boolean CarriageReturnCharProcessed
		{
			get { return this.GetFlag(InternalFlags.CarriageReturnCharProcessed); }
			set { this.SetFlag(InternalFlags.CarriageReturnCharProcessed, value); }
		}

		#endregion CarriageReturnCharProcessed

		#region HasUsedEndOfStreamInMatch

		/// <summary>
		/// Gets or sets whether the current match operation has used the end of the scanner stream.
		/// </summary>
		private bool HasUsedEndOfStreamInMatch
		{
			get { return this.GetFlag(InternalFlags.HasUsedEndOfStreamInMatch); }
			set { this.SetFlag(InternalFlags.HasUsedEndOfStreamInMatch, value); }
		}

		#endregion HasUsedEndOfStreamInMatch

		#region LineFeedCharProcessed

		/// <summary>
		/// Gets or sets whether the <see cref="Scanner"/> has moved past a line feed (ASCII 10)
		/// provided that no line-feed or carriage return occurred between it and the
		/// previous line.
		/// </summary>
		private Boolean LineFeedCharProcessed
		{
			get { return this.GetFlag(InternalFlags.LineFeedCharProcessed); }
			set { this.SetFlag(InternalFlags.LineFeedCharProcessed, value); }
		}

		#endregion LineFeedCharProcessed

		#endregion Private Properties

		#endregion Properties

		#region Nested Classes

		#region InternalFlags

		[Flags]
		private enum InternalFlags : byte
		{
			CarriageReturnCharProcessed = 1,
			HasUsedEndOfStreamInMatch = 2,
			IsStartingInMiddleOfToken = 4,
			LineFeedCharProcessed = 8,
			NextLineCompletesMultilineToken = 16,
			NextLineStartsMultilineToken = 32
		}

		#endregion InternalFlags

		#endregion Nested Classes
	}

	[DebuggerDisplay("{DebuggerDisplayText}")]
	internal struct LexingMatchComplete
	{
		#region Fields

		public readonly Int32 PositionAfterMatch;
		public readonly TerminalSymbol Symbol;

		#endregion Fields

		#region Constructors

		public LexingMatchComplete(TerminalSymbol symbol, Int32 positionAfterMatch)
		{
			this.PositionAfterMatch = positionAfterMatch;
			this.Symbol = symbol;
		}

		#endregion Constructors

		#region Properties

		#region Private Properties

#if DEBUG
		private String DebuggerDisplayText
		{
			get { return String.Format("{0} :: {1}", this.Symbol.Value, this.PositionAfterMatch); }
		}
#endif

		#endregion Private Properties

		#endregion Properties
	}

	internal struct LexingMatchPotential
	{
		#region Fields

		public readonly Int32 Length;
		public readonly FiniteAutomatonState LookaheadPatternState;
		public readonly Int32 PositionAfterMatch;
		public readonly TerminalSymbol Symbol;

		#endregion Fields

		#region Constructors

		public LexingMatchPotential(TerminalSymbol symbol, Int32 positionAfterMatch, Int32 length, FiniteAutomatonState lookaheadPatternState)
		{
			this.Symbol = symbol;
			this.PositionAfterMatch = positionAfterMatch;
			this.Length = length;
			this.LookaheadPatternState = lookaheadPatternState;
		}

		#endregion Constructors
	}
}
