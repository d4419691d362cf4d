using System;
using System.Linq;
using Infragistics.Documents.Lexing;
using Infragistics.Documents.Parsing;
using Xunit;

namespace Core.Tests
{
	public class DocumentsTokenLineBufferTests
	{
		private class TestLanguage : LanguageBase
		{
			/// <summary>
			/// Reuses the lexing test grammar, so tokens carry the same symbol names.
			/// </summary>
			public TestLanguage() : base(CreateGrammar()) { }

			private static Grammar CreateGrammar()
			{
				LexerStatePath stringState;
				return DocumentsLexingTests.CreateGrammar(out stringState);
			}
		}

		private static string At(TokenLineBufferInternal buffer, int offset)
		{
			Token token = buffer.TokenFromOffset(offset);
			// Reports the token's own start offset, which can differ from the offset asked for.
			return token.Symbol.Name + "(" + token.Text + ")@" + token.OverallOffset;
		}

		[Fact]
		public void TokenAtAPositionAfterAnEdit()
		{
			var buffer = TokenLineBufferInternal.Create(new TestLanguage(), "x = 1\ny = 2");
			Assert.Equal(2, buffer.LineCount);
			// "x = 1\n" is 6 characters and "y = " is 4 more, so offset 10 is the "2".
			Assert.Equal("Number(2)@10", At(buffer, 10));

			var edited = buffer.InsertText(4, "00");

			Assert.Equal("x = 001\ny = 2", edited.GetText(0, edited.Length));
			// Offset 6 falls inside "001", which starts at 4.
			Assert.Equal("Number(001)@4", At(edited, 6));
			// Text after the insertion shifts by the two inserted characters, from 10 to 12.
			Assert.Equal("Number(2)@12", At(edited, 12));
			Assert.Equal("Identifier(y)@8", At(edited, 8));
			// the old version is kept as it was
			Assert.Equal("Number(1)@4", At(buffer, 4));
			// removing the old lines and inserting the new ones each make a version
			Assert.Equal(buffer.Version + 2, edited.Version);
			Assert.Same(buffer.BufferId, edited.BufferId);
		}

		[Fact]
		public void EditsThatAddAndJoinLinesRelexTheLines()
		{
			var buffer = TokenLineBufferInternal.Create(new TestLanguage(), "x = 1\ny = 2");

			var split = buffer.InsertText(1, "\nz");
			Assert.Equal(3, split.LineCount);
			// Inserting "\nz" after "x" splits the first line into "x" and "z = 1", which puts "z"
			// at offset 2.
			Assert.Equal("Identifier(z)@2", At(split, 2));
			Assert.Equal("Number(2)@12", At(split, 12));

			// Removing the "\n" at offset 5 joins the two lines, so "y" now starts right after
			// "1".
			var joined = buffer.RemoveText(5, 1);
			Assert.Equal(1, joined.LineCount);
			Assert.Equal("Number(1)@4", At(joined, 4));
			Assert.Equal("Identifier(y)@5", At(joined, 5));
			Assert.Equal("x = 1y = 2", joined.GetText(0, joined.Length));
		}

		[Fact]
		public void ManyLinesAreFoundAndEnumeratedAcrossContainers()
		{
			// Builds 25 lines, "v0 = 0" to "v24 = 24", so lookups and enumeration must cross
			// containers.
			string text = string.Join("\n", Enumerable.Range(0, 25).Select(i => "v" + i + " = " + i));
			var buffer = TokenLineBufferInternal.Create(new TestLanguage(), text);
			Assert.Equal(25, buffer.LineCount);

			int line17 = text.IndexOf("v17 ");
			// Replaces the three characters "v17" with "w".
			var edited = buffer.ReplaceText(line17, 3, "w");
			Assert.Equal(25, edited.LineCount);
			Assert.Equal("Identifier(w)@" + line17, At(edited, line17));
			Assert.Equal(17, edited.LineIndexFromOffset(line17));
			// only the edited line is lexed again; the lines after it are the same objects
			Assert.Same(buffer.GetLineAtIndex(18).LineInfoInternal, edited.GetLineAtIndex(18).LineInfoInternal);
			Assert.NotSame(buffer.GetLineAtIndex(17).LineInfoInternal, edited.GetLineAtIndex(17).LineInfoInternal);

			var numbers = edited.Tokens(0, t => t.Symbol.Name == "Number").Select(t => t.Text).ToList();
			Assert.Equal(Enumerable.Range(0, 25).Select(i => i.ToString()), numbers);

			// Valid line indexes are 0 to 24.
			Assert.Throws<ArgumentOutOfRangeException>(() => edited.GetLineAtIndex(26));
		}
	}
}
