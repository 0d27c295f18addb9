using System;

namespace RalneVo.Base
{
	/// <summary>
	/// Classe C# che permette di verificare la correttezza sintattica di un'espressione e di ottenere l'espressione convertita in forma prefissa
	/// </summary>
	public class Expression
	{
		/// <summary>
		/// Excetption: Generic Syntax Exception
		/// </summary>
		public class SyntaxException: System.Exception
		{
			/// <summary>
			/// The full input expression that failed.
			/// </summary>
			private string exprInError;
			/// <summary>
			/// Get the first expression which is wrong
			/// </summary>
			public string ExprInError
			{
				get{return this.exprInError;}
			}

			/// <summary>
			/// The single word blamed for the error, which may be the word next to the one being
			/// checked.
			/// </summary>
			private string wordInError;
			/// <summary>
			/// Get the word in expression which is wrong
			/// </summary>
			public string WordInError
			{
				get{return this.wordInError;}
			}

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="exprError"></param>
			/// <param name="wordError"></param>
			public SyntaxException(string exprError, string wordError)
			{
				this.exprInError = exprError;
				this.wordInError = wordError;
			}
		}


		/// <summary>
		/// Exception: the infix expression conversion to prefix has a problem, specific exception is in inner exception
		/// </summary>
		public class PreFixExprConversionException: System.Exception
		{
			private string exprInError;
			/// <summary>
			/// Get the first expression whiche is wrong
			/// </summary>
			public string ExprInError
			{
				get{ return this.exprInError;}
			}

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="exprError"></param>
			/// <param name="ex"></param>
			public PreFixExprConversionException(string exprError, Exception ex):base(ex.Message)
			{
				// Only the message is copied into the base exception; the inner exception itself
				// is not passed on.
				this.exprInError = exprError;
			}

		}


		private string expr;								// raw expression in input
		private string[] wordsExpr;						// words contained into the expression
		private string[] inFixExpr;						// infix expression
		private object[] preFixExpr;				// and the same expression in prefix form

		private CompileEXPR cExpr;						// expression compiler
		#region public proecperties
		/// <summary>
		/// Get the raw expression
		/// </summary>
		public string Expr
		{
			get{ return this.expr; }
		}

		/// <summary>
		/// Get the expression converted in infix form
		/// </summary>
		public string[] InFixExpr
		{
			get{ return this.inFixExpr; }
		}

		/// <summary>
		/// Get the expression converted in prefix form
		/// </summary>
		public object[] PreFixExpr
		{
			get { return this.preFixExpr;}
		}
		#endregion


		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="expression"></param>
		public Expression(string expression)
		{
            // The compiler must exist before GetPreFixExpression runs, and the constructor calls
            // it.
            cExpr = new CompileEXPR();
			this.expr = expression;
			// A syntax error here throws SyntaxException from the constructor, so no object is
			// created.
			this.wordsExpr = this.GetWordsExpr(expression);
			this.inFixExpr = this.GetInFixExpression(expression);
			// The syntax check runs again inside this call, and any failure is wrapped as
			// PreFixExprConversionException.
			this.preFixExpr = this.GetPreFixExpression(expression);
		}
		#endregion


		#region public methods

		/// <summary>
		/// Get the words of expr
		/// </summary>
		/// <param name="expr"></param>
		/// <returns></returns>
		private string[] GetWordsExpr(string expr)
		{
			char[] sepChars;				// delimiters array
			sepChars = new char[1]{' '};	// delimiters contains: ' '
			// Splitting on single spaces turns double spaces into empty words, and
			// IsVariableOrDevice accepts an empty word as a name.
			return expr.Split(sepChars);
		}


		private bool IsBracket(string word)
		{
			return (IsOpeningBracket(word) || this.IsClosingBracket(word));
		}
		private bool IsOpeningBracket(string word)
		{
			if(word.Length == 1)
			{
				if(word == "(")
				{
					return true;
				}
				return false;
			}
			return false;
		}
		private bool IsClosingBracket(string word)
		{
			if(word.Length == 1)
			{
				if(word == ")")
				{
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Check if expr (inFixExpr) syntax is correct
		/// </summary>
		/// <param name="inFixExpr">expr: infix expression</param>
		/// <returns>true if expr syntax is corretc, false otherwise</returns>
		/// <exception cref="Expression.SyntaxException">If a syntax error is found</exception>
		public bool CheckExprSyntax(string inFixExpr)
		{
			string[] words = this.GetWordsExpr(inFixExpr);
			for(int i = 0; i < words.Length ; i++)
			{
				// Every word must be a number, an operator or function, a name, or a bracket.
				if(!IsNumber(words[i]) && !IsOperand(words[i]) && !IsVariableOrDevice(words[i]) && !this.IsBracket(words[i]))
				{
					throw new SyntaxException(inFixExpr, words[i]);
				}
				if(this.IsNumber(words[i]) || this.IsVariableOrDevice(words[i]))
				{
					if(i == 0)
					{
						// The word after a leading operand must be an operator or function;
						// brackets are not allowed there.
						if(i+1 < words.Length && !this.IsOperand(words[i+1]))
						{
							throw new SyntaxException(inFixExpr, words[i+1]);
						}
					}
					else if(i == words.Length - 1)
					{
						if(i != 0 && !this.IsOperand(words[i-1]))
						{
							throw new SyntaxException(inFixExpr, words[i-1]);
						}
					}
					else
					{
						// An inner operand must sit between operators or brackets; "3 4" fails
						// here.
						if(!IsOperand(words[i-1]) && !IsOpeningBracket(words[i-1]))
						{
							throw new SyntaxException(inFixExpr, words[i-1]);
						}
						if(!IsOperand(words[i+1]) && !IsClosingBracket(words[i+1]))
						{
							throw new SyntaxException(inFixExpr, words[i+1]);
						}
					}
				}
				else if(IsOperand(words[i]))
				{
					// An operator or function may not end the expression. Pairs of operators in a
					// row, and bracket balance, are left to CompileEXPR.
					if(i == words.Length - 1)
					{
						throw new SyntaxException(inFixExpr, words[i]);
					}
				}
				else if(IsOpeningBracket(words[i]))
				{
					if(i == words.Length - 1)
					{
						throw new SyntaxException(inFixExpr, words[i]);
					}
					if(i > 0 && this.IsClosingBracket(words[i-1]))
					{
						throw new SyntaxException(inFixExpr, words[i-1]);
					}
				}
				else if(IsClosingBracket(words[i]))
				{
					if(i == 0)
					{
						throw new SyntaxException(inFixExpr, words[i]);
					}
					if(i < words.Length - 1 && IsOpeningBracket(words[i+1]))
					{
						throw new SyntaxException(inFixExpr, words[i+1]);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Check if a word can be a number
		/// </summary>
		/// <param name="word"></param>
		/// <returns>true if it is a number, false otherwise</returns>
		public bool IsNumber(string word)
		{
			double v;
			// TryParse uses the current culture, so whether "1,5" or "1.5" counts as a number
			// depends on the machine's settings.
			return Double.TryParse(word, out v);
		}


		/// <summary>
		/// Check if a word can be an operand
		/// </summary>
		/// <param name="word"></param>
		/// <returns>true if it is an operand, false otherwise</returns>
		public bool IsOperand(string word)
		{
			// "Operand" here covers both operators and function names, matched case-insensitively.
			switch (word.ToUpper())
			{
				case "+":
				case "-":
				case "*":
				case "/":
				case "%":
				case "^":
				case "ABS":
				case "ROUND":
				case "TRUNC":
				case "LOG":
				case "LOGDEC":
				case "EXP":
				case "SQR":
				case "SIN":
				case "COS":
				case "TAN":
				case "ARCSIN":
				case "ARCCOS":
				case "ARCTAN":                                          
					return true;
				default:
					return false;
			}
		}


		/// <summary>
		/// Check if a word can be a variable or a device
		/// </summary>
		/// <param name="word"></param>
		/// <returns>true if it is a variable or device, false otherwise</returns>
		public bool IsVariableOrDevice(string word)
		{
			if(this.IsNumber(word) || this.IsOperand(word) || this.IsOpeningBracket(word) || this.IsClosingBracket(word) )
			{
				return false;
			}
			string capsWord = word.ToUpper();
			// Operator symbols and brackets inside a word are rejected; function names are
			// matched only as whole words by IsOperand.
			if(capsWord.Contains("+") || capsWord.Contains("-") ||
				capsWord.Contains("*") || capsWord.Contains("/") ||
				capsWord.Contains("%") || capsWord.Contains("^") ||
				capsWord.Contains("(") ||
				capsWord.Contains(")") 
				)
			{
				return false;
			}
			return true;
		}


		/// <summary>
		/// Extracts the words from the input exression, to check words and infix expression if syntax is correct
		/// </summary>
		/// <param name="expression"></param>
		/// <returns>words from expression</returns>
		public string[] GetInFixExpression(string expression)
		{
			if(this.CheckExprSyntax(expression))
			{
				return this.GetWordsExpr(expression);
			}
			return null;
		}

		/// <summary>
		/// Gets the expression converted in prefix mode (Polish notation)
		/// </summary>
		/// <param name="expression"></param>
		/// <returns>the expression in prefix mode, expr (inFixExpr) converted into prefix expr (preFixExpr)</returns>
		/// <exception cref="Expression.PreFixExprConversionException">If some problem occurs converting infix into prefix form</exception>
		public object[] GetPreFixExpression(string expression)
		{
			try
			{
				if(this.CheckExprSyntax(expression))
				{
					return cExpr.CompileExpr(expression);
				}
				return null;
			}
			catch(Exception ex)
			{
				throw new PreFixExprConversionException(this.expr, ex);
			}
		}
		#endregion
	}
}
