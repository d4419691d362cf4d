using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Lexing;
using Infragistics.Documents.Parsing;
using Xunit;

namespace Core.Tests
{
	public class DocumentsLexingTests
	{
		/// <summary>
		/// LiteralIgnoreCase lets "IF" and "If" lex as this keyword too.
		/// </summary>
		private static readonly TerminalSymbol If = new TerminalSymbol("If", "if", TerminalSymbolComparison.LiteralIgnoreCase);
		private static readonly TerminalSymbol Identifier = new TerminalSymbol("Identifier", @"[A-Za-z_]\w*", TerminalSymbolComparison.RegularExpression);
		private static readonly TerminalSymbol Number = new TerminalSymbol("Number", @"\d+", TerminalSymbolComparison.RegularExpression);
		private static readonly TerminalSymbol Whitespace = new TerminalSymbol("Whitespace", @"[ \t]+", TerminalSymbolComparison.RegularExpression);
		private static readonly TerminalSymbol NewLine = new TerminalSymbol("NewLine", @"\r\n|\n|\r", TerminalSymbolComparison.RegularExpression);
		private static readonly TerminalSymbol Equal = new TerminalSymbol("Equal", "=");
		private static readonly TerminalSymbol Quote = new TerminalSymbol("Quote", "\"");
		/// <summary>
		/// The content can hold neither a quote nor a newline, so a string token stops at its
		/// closing Quote and never crosses a line.
		/// </summary>
		private static readonly TerminalSymbol StringContent = new TerminalSymbol("StringContent", "[^\"\\n]+", TerminalSymbolComparison.RegularExpression);

		internal static Grammar CreateGrammar(out LexerStatePath stringState)
		{
			// "if" is listed before Identifier, so it wins when both match the same text
			var grammar = new Grammar(new[] { If, Identifier, Number, Whitespace, NewLine, Equal, Quote });
			// Quote enters this state from the default one, only StringContent is lexed inside it,
			// and the next Quote returns to the default state. The out value lets tests compare
			// token state ids.
			stringState = grammar.AddLexerState(grammar.DefaultLexerStatePath, Quote, new[] { StringContent }, Quote);
			return grammar;
		}

		private static List<LineInfoInternal> Lex(Grammar grammar, string text)
		{
			var context = new LexingContext(grammar, text);
			context.Tokenize();
			return context.CreatedLines.Cast<LineInfoInternal>().ToList();
		}

		private static string Describe(LineInfoInternal line)
		{
			// Each token is written as Name(text) with single spaces between tokens. The last line
			// ends with an EndOfStream token whose text is empty.
			return string.Join(" ", Enumerable.Range(0, line.TokenCount).Select(i => line.GetTokenAtIndex(i)).Select(t => t.Symbol.Name + "(" + t.Text + ")"));
		}

		[Fact]
		public void LexingContextTurnsALineIntoTokens()
		{
			LexerStatePath stringState;
			var lines = Lex(CreateGrammar(out stringState), "if count = 42");

			Assert.Single(lines);
			Assert.Equal("If(if) Whitespace( ) Identifier(count) Whitespace( ) Equal(=) Whitespace( ) Number(42) EndOfStream()", Describe(lines[0]));
		}

		[Fact]
		public void LinesSplitAfterTheLineBreakAndUnknownTextBecomesUnrecognized()
		{
			LexerStatePath stringState;
			var lines = Lex(CreateGrammar(out stringState), "ifx = 1\r\n$y");

			Assert.Equal(2, lines.Count);
			// the longest match wins: "ifx" is an identifier, not the keyword
			Assert.Equal("Identifier(ifx) Whitespace( ) Equal(=) Whitespace( ) Number(1) NewLine(\r\n)", Describe(lines[0]));
			// "$" matches no terminal symbol, so it becomes an Unrecognized token and lexing
			// resumes at "y".
			Assert.Equal("Unrecognized($) Identifier(y) EndOfStream()", Describe(lines[1]));
		}

		[Fact]
		public void AResetContextLexesTheNextInput()
		{
			LexerStatePath stringState;
			var context = new LexingContext(CreateGrammar(out stringState), "x = 1\ny");
			context.Tokenize();

			// After Reset, CreatedLines holds only the lines of the new input, which the count of
			// 2 depends on.
			context.Reset();
			context.SetScanner(new StringScanner("a = 2\nb"));
			context.Tokenize();

			var lines = context.CreatedLines.Cast<LineInfoInternal>().ToList();
			Assert.Equal(2, lines.Count);
			Assert.Equal("Identifier(a) Whitespace( ) Equal(=) Whitespace( ) Number(2) NewLine(\n)", Describe(lines[0]));
		}

		[Fact]
		public void QuoteEntersAndLeavesTheStringLexerState()
		{
			LexerStatePath stringState;
			var grammar = CreateGrammar(out stringState);
			var line = Lex(grammar, "s=\"a = b\"=")[0];

			Assert.Equal("Identifier(s) Equal(=) Quote(\") StringContent(a = b) Quote(\") Equal(=) EndOfStream()", Describe(line));
			// The opening quote is lexed in the default state and the closing one in the string
			// state, because the state changes only after each quote token.
			Assert.Equal(grammar.DefaultLexerStatePath.Id, line.GetTokenAtIndex(2).LexerStatePathId);
			Assert.Equal(stringState.Id, line.GetTokenAtIndex(3).LexerStatePathId);
			Assert.Equal(stringState.Id, line.GetTokenAtIndex(4).LexerStatePathId);
			Assert.Equal(grammar.DefaultLexerStatePath.Id, line.GetTokenAtIndex(5).LexerStatePathId);
		}
	}
}
