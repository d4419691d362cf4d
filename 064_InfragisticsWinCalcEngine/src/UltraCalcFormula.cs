using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A formula compiled for the reference it belongs to. The infix text (numbers, "text",
	/// TRUE/FALSE, [references], [from]:[to] ranges, name(arguments) calls and the operators) is
	/// compiled to a postfix list of value and function tokens; Evaluate runs the list on a stack.
	/// A formula that does not compile keeps its UltraCalcException and evaluates to an error.
	/// </summary>
	public class UltraCalcFormula : IUltraCalcFormula
	{
		private IUltraCalcReference baseReference;
		private string formulaString;
		private UltraCalcFunctionFactory functionFactory;
		private UltraCalcFormulaTokenCollection tokens = new UltraCalcFormulaTokenCollection();
		private ArrayList references = new ArrayList();
		private UltraCalcException syntaxError;

		public UltraCalcFormula(IUltraCalcReference baseReference, string formulaString, UltraCalcFunctionFactory functionFactory)
		{
			this.baseReference = baseReference;
			this.formulaString = formulaString;
			this.functionFactory = functionFactory != null ? functionFactory : new UltraCalcFunctionFactory();

			try
			{
				// Compile writes tokens and references straight into this formula. On failure both
				// are reset, so a partly compiled list is never run, and Evaluate returns a Name
				// error carrying the message.
				new Compiler(this).Compile();
				this.tokens.TrimToSize();
			}
			catch (UltraCalcException e)
			{
				this.syntaxError = e;
				this.tokens = new UltraCalcFormulaTokenCollection();
				this.references.Clear();
			}
		}

		public IUltraCalcReference BaseReference
		{
			get { return this.baseReference; }
		}

		public string FormulaString
		{
			get { return this.formulaString; }
		}

		public UltraCalcFormulaTokenCollection Tokens
		{
			get { return this.tokens; }
		}

		public IUltraCalcReference[] References
		{
			get { return (IUltraCalcReference[])this.references.ToArray(typeof(IUltraCalcReference)); }
		}

		public bool HasSyntaxError
		{
			get { return this.syntaxError != null; }
		}

		public string SyntaxError
		{
			get { return this.syntaxError == null ? null : this.syntaxError.Message; }
		}

		public UltraCalcException SyntaxErrorException
		{
			get { return this.syntaxError; }
		}

		/// <summary>
		/// Evaluates the formula for a reference: each reference token is resolved against it
		/// (for a cell, a column of the same grid means the cell of the same row).
		/// </summary>
		public UltraCalcValue Evaluate(IUltraCalcReference reference)
		{
			if (this.syntaxError != null)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Name, this.syntaxError.Message));

			UltraCalcNumberStack stack = new UltraCalcNumberStack();
			foreach (UltraCalcFormulaToken token in this.tokens)
			{
				if (token.Type() == UltraCalcFormulaTokenType.eValue)
				{
					UltraCalcValue value = ((UltraCalcValueToken)token).Value;
					IUltraCalcReference tokenReference = value.ToReference();
					// Reference tokens are resolved against the reference being evaluated. With a
					// null reference, the compiled reference is pushed unchanged.
					if (tokenReference != null && reference != null)
						value = new UltraCalcValue(reference.ResolveReference(tokenReference, ResolveReferenceType.RightHandSide));
					stack.Push(value);
				}
				else if (token.Type() == UltraCalcFormulaTokenType.eFunction)
				{
					UltraCalcFunctionToken functionToken = (UltraCalcFunctionToken)token;
					functionToken.Function.PerformEvaluation(stack, functionToken.ArgumentCount);
				}
			}

			// A well-formed formula leaves exactly one value on the stack; any other count gives a
			// Value error.
			if (stack.Count != 1)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value));

			return stack.Pop();
		}

		public override string ToString()
		{
			return this.formulaString;
		}

		#region Compiler

		private enum Kind
		{
			Number,
			Text,
			Reference,
			Identifier,
			Operator,
			LeftParen,
			RightParen,
			Comma,
			Colon,
			End
		}

		private class Lexeme
		{
			public Kind Kind;
			public string Text;
			public int Line;
			public int Column;
		}

		/// <summary>
		/// Splits the text into lexemes, then parses by precedence (lowest first): comparison,
		/// &amp;, + -, * /, ^, signs, ranges and primaries, emitting tokens in postfix order.
		/// </summary>
		private class Compiler
		{
			private UltraCalcFormula formula;
			private ArrayList lexemes = new ArrayList();
			private int position;

			public Compiler(UltraCalcFormula formula)
			{
				this.formula = formula;
			}

			public void Compile()
			{
				// A null formula is compiled as empty text, which fails with an unexpected-end
				// error.
				this.Scan(this.formula.formulaString == null ? string.Empty : this.formula.formulaString);
				this.Comparison();
				// Text left over after a complete expression, as in "1 2", is an error.
				if (this.Current.Kind != Kind.End)
					throw this.Unexpected(this.Current);
			}

			private Lexeme Current
			{
				get { return (Lexeme)this.lexemes[this.position]; }
			}

			/// <summary>
			/// Next never moves past End, so Current stays valid after the last lexeme.
			/// </summary>
			private Lexeme Next()
			{
				Lexeme lexeme = this.Current;
				if (lexeme.Kind != Kind.End)
					this.position++;
				return lexeme;
			}

			private bool IsOperator(params string[] ops)
			{
				if (this.Current.Kind != Kind.Operator)
					return false;
				return Array.IndexOf(ops, this.Current.Text) >= 0;
			}

			private void EmitFunction(string name, int argumentCount, Lexeme at)
			{
				UltraCalcFunction function = this.formula.functionFactory[name];
				if (function == null)
					throw this.Error("LER_Calc_UnknownFunction", at, name);
				// Argument counts are checked when compiling, so "name()" (a count of 0) fails for
				// every function whose MinArgs is 1.
				if (argumentCount < function.MinArgs || argumentCount > function.MaxArgs)
					throw this.Error("LER_Calc_ArgumentCount", at, name);

				this.formula.tokens.Add(new UltraCalcFunctionToken(function, argumentCount));
			}

			private void EmitValue(object value)
			{
				this.formula.tokens.Add(new UltraCalcValueToken(new UltraCalcValue(value)));
			}

			private void Comparison()
			{
				this.Concatenation();
				// Comparisons chain to the left: 1<2<3 compiles as (1<2)<3.
				while (this.IsOperator("=", "<>", "<", ">", "<=", ">="))
				{
					Lexeme op = this.Next();
					this.Concatenation();
					this.EmitFunction(op.Text, 2, op);
				}
			}

			private void Concatenation()
			{
				this.Additive();
				while (this.IsOperator("&"))
				{
					Lexeme op = this.Next();
					this.Additive();
					this.EmitFunction(op.Text, 2, op);
				}
			}

			private void Additive()
			{
				this.Multiplicative();
				while (this.IsOperator("+", "-"))
				{
					Lexeme op = this.Next();
					this.Multiplicative();
					this.EmitFunction(op.Text, 2, op);
				}
			}

			private void Multiplicative()
			{
				this.Power();
				while (this.IsOperator("*", "/"))
				{
					Lexeme op = this.Next();
					this.Power();
					this.EmitFunction(op.Text, 2, op);
				}
			}

			private void Power()
			{
				this.Unary();
				// ^ is left-associative and binds looser than a sign: 2^3^2 is (2^3)^2 = 64, and
				// -2^2 is (-2)^2 = 4.
				while (this.IsOperator("^"))
				{
					Lexeme op = this.Next();
					this.Unary();
					this.EmitFunction(op.Text, 2, op);
				}
			}

			private void Unary()
			{
				if (this.IsOperator("+", "-"))
				{
					Lexeme op = this.Next();
					this.Unary();
					// The sign is emitted after its operand, as postfix requires; an argument
					// count of 1 selects the sign form of + and -.
					this.EmitFunction(op.Text, 1, op);
					return;
				}
				this.Primary();
			}

			private void Primary()
			{
				Lexeme lexeme = this.Next();
				switch (lexeme.Kind)
				{
					case Kind.Number:
						// Numbers are parsed in the invariant culture, so "." is always the
						// decimal point.
						this.EmitValue(double.Parse(lexeme.Text, NumberStyles.Float, CultureInfo.InvariantCulture));
						return;

					case Kind.Text:
						this.EmitValue(lexeme.Text);
						return;

					case Kind.Reference:
						this.Reference(lexeme);
						return;

					case Kind.Identifier:
						if (this.Current.Kind == Kind.LeftParen)
						{
							this.Next();
							int count = 0;
							if (this.Current.Kind != Kind.RightParen)
							{
								this.Comparison();
								count++;
								while (this.Current.Kind == Kind.Comma)
								{
									this.Next();
									this.Comparison();
									count++;
								}
							}
							this.Expect(Kind.RightParen);
							this.EmitFunction(lexeme.Text, count, lexeme);
							return;
						}
						// TRUE and FALSE are matched ignoring case, and only when no "(" follows.
						// Any other bare name is a compile error.
						if (string.Compare(lexeme.Text, "true", true) == 0 || string.Compare(lexeme.Text, "false", true) == 0)
						{
							this.EmitValue(string.Compare(lexeme.Text, "true", true) == 0);
							return;
						}
						throw this.Error("LER_Calc_UnknownName", lexeme, lexeme.Text);

					// Parentheses emit no token; the grouping lives only in the order of the
					// tokens.
					case Kind.LeftParen:
						this.Comparison();
						this.Expect(Kind.RightParen);
						return;

					default:
						throw this.Unexpected(lexeme);
				}
			}

			/// <summary>
			/// A reference, or a range when a ':' and a second reference follow; both are created
			/// by the formula's own reference, and one that can't be made is a compile error.
			/// </summary>
			private void Reference(Lexeme lexeme)
			{
				IUltraCalcReference baseReference = this.formula.baseReference;
				if (baseReference == null)
					throw this.Error("LER_Calc_InvalidReference", lexeme, lexeme.Text);

				IUltraCalcReference reference;
				if (this.Current.Kind == Kind.Colon)
				{
					this.Next();
					Lexeme to = this.Expect(Kind.Reference);
					reference = baseReference.CreateRange(lexeme.Text, to.Text);
				}
				else
					reference = baseReference.CreateReference(lexeme.Text);

				// CreateReference or CreateRange may return an UltraCalcReferenceError; its
				// message goes into the compile error.
				UltraCalcReferenceError error = reference as UltraCalcReferenceError;
				if (reference == null || error != null)
				{
					string message = error != null ? error.Message : null;
					throw new UltraCalcException(Utilities.GetString("LER_Calc_ReferenceError"), lexeme.Line, lexeme.Column,
						new object[] { lexeme.Text, message, UltraCalcException.LocationPlaceholder });
				}

				// Every reference that is compiled is recorded, duplicates included, and
				// References returns a copy of the list.
				this.formula.references.Add(reference);
				this.EmitValue(reference);
			}

			private Lexeme Expect(Kind kind)
			{
				if (this.Current.Kind != kind)
					throw this.Unexpected(this.Current);
				return this.Next();
			}

			private UltraCalcException Unexpected(Lexeme lexeme)
			{
				if (lexeme.Kind == Kind.End)
					return this.Error("LER_Calc_UnexpectedEnd", lexeme, string.Empty);
				return this.Error("LER_Calc_UnexpectedToken", lexeme, lexeme.Text);
			}

			private UltraCalcException Error(string resourceName, Lexeme at, string text)
			{
				return new UltraCalcException(Utilities.GetString(resourceName), at.Line, at.Column,
					new object[] { text, UltraCalcException.LocationPlaceholder });
			}

			private void Scan(string text)
			{
				int line = 1;
				int lineStart = 0;
				int i = 0;
				while (i < text.Length)
				{
					char c = text[i];
					Lexeme lexeme = new Lexeme();
					lexeme.Line = line;
					lexeme.Column = i - lineStart + 1;

					// Only '\n' starts a new line; '\r' is skipped as white space. Columns count
					// from 1 within each line.
					if (c == '\n')
					{
						line++;
						lineStart = ++i;
						continue;
					}
					if (char.IsWhiteSpace(c))
					{
						i++;
						continue;
					}

					int start = i;
					// A number starts with a digit, or with "." followed by a digit. "1.2.3" scans
					// as one lexeme and fails TryParse. An "e" with no digits after it is not
					// consumed, so "2e" scans as the number 2 followed by the identifier e.
					if (char.IsDigit(c) || (c == '.' && i + 1 < text.Length && char.IsDigit(text[i + 1])))
					{
						while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.'))
							i++;
						if (i < text.Length && (text[i] == 'e' || text[i] == 'E'))
						{
							int exponent = i + 1;
							if (exponent < text.Length && (text[exponent] == '+' || text[exponent] == '-'))
								exponent++;
							if (exponent < text.Length && char.IsDigit(text[exponent]))
							{
								i = exponent;
								while (i < text.Length && char.IsDigit(text[i]))
									i++;
							}
						}
						lexeme.Kind = Kind.Number;
						lexeme.Text = text.Substring(start, i - start);
						double check;
						if (!double.TryParse(lexeme.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out check))
							throw this.Unexpected(lexeme);
					}
					else if (c == '"')
					{
						StringBuilder sb = new StringBuilder();
						i++;
						while (true)
						{
							if (i >= text.Length)
							{
								lexeme.Kind = Kind.Text;
								lexeme.Text = text.Substring(start);
								throw this.Error("LER_Calc_UnterminatedString", lexeme, lexeme.Text);
							}
							if (text[i] == '"')
							{
								// A doubled quote inside text is a literal quote: "a""b" gives
								// a"b.
								if (i + 1 < text.Length && text[i + 1] == '"')
								{
									sb.Append('"');
									i += 2;
									continue;
								}
								i++;
								break;
							}
							sb.Append(text[i++]);
						}
						lexeme.Kind = Kind.Text;
						lexeme.Text = sb.ToString();
					}
					else if (c == '[')
					{
						i++;
						while (i < text.Length && text[i] != ']')
							i += text[i] == '\\' ? 2 : 1;
						if (i >= text.Length)
						{
							lexeme.Kind = Kind.Reference;
							lexeme.Text = text.Substring(start);
							throw this.Error("LER_Calc_UnterminatedReference", lexeme, lexeme.Text);
						}
						lexeme.Kind = Kind.Reference;
						lexeme.Text = text.Substring(start + 1, i - start - 1);
						i++;
					}
					else if (char.IsLetter(c) || c == '_')
					{
						while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '.'))
							i++;
						lexeme.Kind = Kind.Identifier;
						lexeme.Text = text.Substring(start, i - start);
					}
					else
					{
						// Two-character operators are checked first, so "<=" is not split into "<"
						// and "=".
						string two = i + 1 < text.Length ? text.Substring(i, 2) : null;
						if (two == "<>" || two == "<=" || two == ">=")
						{
							lexeme.Kind = Kind.Operator;
							lexeme.Text = two;
							i += 2;
						}
						else
						{
							lexeme.Text = c.ToString();
							i++;
							switch (c)
							{
								case '+': case '-': case '*': case '/': case '^': case '&': case '=': case '<': case '>':
									lexeme.Kind = Kind.Operator;
									break;
								case '(':
									lexeme.Kind = Kind.LeftParen;
									break;
								case ')':
									lexeme.Kind = Kind.RightParen;
									break;
								case ',':
									lexeme.Kind = Kind.Comma;
									break;
								case ':':
									lexeme.Kind = Kind.Colon;
									break;
								default:
									throw this.Error("LER_Calc_UnexpectedToken", lexeme, lexeme.Text);
							}
						}
					}
					this.lexemes.Add(lexeme);
				}

				Lexeme end = new Lexeme();
				end.Kind = Kind.End;
				end.Text = string.Empty;
				end.Line = line;
				// End sits one column past the last character, where an unexpected-end error is
				// reported.
				end.Column = text.Length - lineStart + 1;
				this.lexemes.Add(end);
			}
		}

		#endregion // Compiler
	}
}
