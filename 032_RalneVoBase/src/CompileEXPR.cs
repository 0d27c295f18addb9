using System;
using System.Collections.Generic;
using System.Collections;

namespace RalneVo.Base
{
    /// <summary>
    /// Stack di valori.
    /// Permette di mettere nella pila sia tipi double sia RalneVo.Base.Operand
    /// tipi double si trasformano in tipi Double
    /// </summary>
    class StackOfValues : Stack
    {
        /// <summary>
        /// Ritorna due valori sialla testa, ma la testa non viene tolta
        /// </summary>
        public void Peek(out Object left, out Object right)
        {
            // Pops the top so the element beneath it can be read, then restores it; the stack is
            // unchanged afterwards and needs at least two items or Stack throws.
            right = Pop();								// top
            left = Peek();								// next to top
            Push(right);
        }

        /// <summary>
        /// Scambia i due valori in cima alla pila
        /// </summary>
        public void Exchange()
        {
            // Swaps the top two items. With fewer than two items the second Pop throws and the
            // first item is already gone.
            Object top = Pop();
            Object next = Pop();
            Push(top);
            Push(next);
        }

        /// <summary>
        /// Same swap, but the out values are the old top (left) and the old second (right), so
        /// after the call left is second from the top and right is on top.
        /// </summary>
        public void Exchange(out Object left, out Object right)
        {
            left = Pop();
            right = Pop();
            Push(left);
            Push(right);
        }
    }

    /// <summary>
    /// Compilatore delle espressioni
    /// 
    /// Coversione di una forma normale in una forma prefissa (notazione polacca):
    /// es. "3 + 5*4 - 2*(1+7)" => "-,+,3,*,5,4,*,2,+,1,7"
    /// I valori tipo double vengono tenuti più o meno come sono; X e Y sono i dispositivi
    /// X e Y di NetVis (si determinano allo scaricamento nella macchina).
    /// 
    /// Attenzione!
    /// La conversione mantiene gli eventuali spazi bianchi; i tokens, cioè le stringhe
    /// numeriche, le stringhe contenenti un operando o un dispositivo devono essere separate
    /// fra loro da spazi bianchi.
    /// </summary>
    public class CompileEXPR
    {
        /// <summary>
        /// Tokens of the input after collapsing repeated spaces, so an expression like "3+4" with
        /// no spaces is a single token.
        /// </summary>
        private String[] m_tokens;  //parole
        private Object[] m_prefix;  //parole della forma prefissa
        private String m_err;
        private int m_livParentesi;
        /// <summary>
        /// Values and operators are pushed in postfix order as they are parsed; PrefixCopy later
        /// reorders them into prefix form.
        /// </summary>
        private StackOfValues m_a = new StackOfValues(); //pila di valori nella trasformazione delle forme

        /// <summary>
        /// Index of the next unread token; Compile treats any token left over after parsing as an
        /// error.
        /// </summary>
        protected int m_nIndex;  //indice corrente nella compilazione


        /// <summary>
        /// Converte un'espressione vettoriale in forma prefissa
        /// </summary>
        /// <param name="expr">espressione da convertire</param>
        /// <returns>ritorna l'espressione</returns>
        public Object[] CompileExpr(String expr)
        {
			// Collapsing double spaces and trimming one space at each end keeps Split from
			// producing empty tokens, which would be pushed as names. Tabs and other whitespace
			// are left as they are.
			while (expr.Contains("  "))
				expr = expr.Replace("  ", " ");
            if (expr.StartsWith(" "))
            {
                expr = expr.Substring(1);
            }
            if (expr.EndsWith(" "))
            {
                expr = expr.Substring(0, expr.Length - 1);
            }
            m_tokens = expr.Split(' ');
            
            // Errors are collected in m_err rather than thrown from the parser, so the exception
            // is raised here with only the message text.
            Compile();
            if (m_err != null)
            {
                throw new Exception(m_err);
            }
            return m_prefix;
        }

        //++ compila la stringa estratta in sequenza
        private bool Compile()
        {
            m_err = null;
            m_nIndex = 0;
            // The same instance can be reused, so all parser state is reset on every compile.
            m_a.Clear();
            m_prefix = null;
			// Paren depth is reset because a throw in the middle of a nested expression leaves it
			// non-zero.
			m_livParentesi = 0;
			try
			{
				Espressione();		//ritorna eccezione se incompleta o errata
			}
			catch (Exception ex)
			{
				// The error is written to the console and then turned into a message; the original
				// exception type and stack trace do not reach the caller.
				Console.WriteLine("FAULT nel metodo: " + ex.TargetSite);
				Console.WriteLine(ex.StackTrace);
				m_err = ex.Message;
				return false;
			}
            // Parsing stops at an unmatched ")" at depth 0 or at any token that is not an
            // operator, so leftover tokens mean a malformed input such as "3 4" or "1 )".
            if (m_nIndex < m_tokens.Length)
            {
                m_err = "Argomento errato.";
                return false;
            }
            // m_a now holds one complete postfix expression with the topmost item being the last
            // operator.
            PrefixCopy(out m_prefix);
            return true;
        }

        //++ risolve la lista secondo l'ordine di priorità
        private void PrefixElabora(Object[] vett, ref int indice,
                        LinkedList<int> prefix, LinkedListNode<int> pos)
        {
            try
            {
                // Walks the postfix array from the top of the stack (index 0 = last pushed), so
                // each operator is followed by its operands in reverse. Each child is inserted
                // right after its parent; the second operand visited is inserted first, which
                // restores left-to-right order.
                if (vett[indice] is Operand)
                {
                    if (pos == null)
                    {
                        pos = prefix.AddFirst(indice);
                    }
                    else
                    {
                        pos = prefix.AddAfter(pos, indice);
                    }
                    // Every Operand from OperandoDoppio (512 + ASCII) on is binary and takes two
                    // sub-trees, the rest take one.
                    if ((Operand)vett[indice++] >= Operand.OperandoDoppio)
                    {
                        PrefixElabora(vett, ref indice, prefix, pos);
                        PrefixElabora(vett, ref indice, prefix, pos);
                    }
                    else
                    {
                        PrefixElabora(vett, ref indice, prefix, pos);
                    }
                }
                else
                {
                    if (pos == null)
                    {
                        // A leaf only reached with pos null is a constant-only expression folded
                        // to one value.
                        prefix.AddFirst(indice++);
                    }
                    else
                    {
                        prefix.AddAfter(pos, indice++);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copia la stringa in prefixt notation
        /// </summary>
        /// <param name="elementi">stringa di elementi</param>
        public void PrefixCopy(out Object[] elementi)
        {
            if (m_a.Count > 0)
            {
                elementi = new Object[m_a.Count];
                // Stack.ToArray returns items from top to bottom, so index 0 is the root operator.
                Object[] prefix = m_a.ToArray();
                int con = 0;
                LinkedList<int> s = new LinkedList<int>();
                PrefixElabora(prefix, ref con, s, null);
                int h = 0;
                foreach (int e in s)
                {
                    elementi[h++] = prefix[e];
                }
            }
            else
            {
                // An empty stack yields null rather than an empty array.
                elementi = null;
            }
        }

        /// <summary>
        /// Fornisce il prossimo elemento della stringa da compilare
        /// </summary>
        /// <returns>fornisce una stringa tra spazi</returns>
        private String GetNext()
        {
            if (m_nIndex == m_tokens.Length)
            {
                throw new Exception("L'espressione non è completa.");
            }
			// At depth 0 a ")" has no opening partner, so it counts as the end of input for the
			// caller.
			if (m_livParentesi == 0 && m_tokens[m_nIndex] == ")")
			{
				throw new Exception("L'espressione non è completa.");
			}

            return m_tokens[m_nIndex++];
        }

        /// <summary>
        /// /fornisce la prossima parola in attesa...
        /// </summary>
        private String PeekNext()
        {
            if (m_nIndex == m_tokens.Length)
            {
                return null;
            }
            // Returns null in the same two cases where GetNext throws, so loops end cleanly
            // instead of failing.
            if (m_livParentesi == 0 && m_tokens[m_nIndex] == ")")
            {
                return null;
            }
            return m_tokens[m_nIndex];
        }

        /// <summary>
        /// Mette in pila un oggetto 
        /// </summary>
        /// <param name="elemento">elemento da mettere in pila</param>
        private void Push(Object elemento)
        {
            m_a.Push(elemento);
        }


        /// <summary>
        /// Aggiunge un'operazione alla stringa
        /// </summary>
        /// <param name="oper">operazione da aggiungere</param>
        private void Push(Operand oper)
        {
            // Unary operators sort below OperandoDoppio in Operand; constant arguments are evaluated at
            // once instead of pushing the operator.
            if (oper < Operand.OperandoDoppio)							//unario (radice) asin..log,log10,etc)
            {
                if (m_a.Count < 1)								//non c'è un op alla sinistra
                {
                    throw new Exception("Manca l'argomento per l'operazione.");
                }
                Object lu = m_a.Peek();
                if (DoOperationForConstArg(oper, ref lu))			//semplifica e mette in pila
                {
                    // Example: "- 5" pushes 5.0, then CambioSegno replaces it with -5.0, leaving
                    // one item and no operator.
                    m_a.Pop();										//toglie l'argomento costante
                    m_a.Push(lu);									//e al suo posto mette la semplificazione
                }
                else
                {
                    Push((Object)oper);
                }
            }
            else                                              //binario
            {
                if (m_a.Count < 2)								//ne occorrono almeno due per l'operazione
                {
                    throw new Exception("Mancano gli argomenti per l'operazione.");
                }
                // Two constants fold into one value; otherwise identities such as x * 1 or x + 0
                // may drop the operator.
                if (ArmonizeConsts())							//mette a posto gli argomenti se sono dello stesso tipo
                {
                    SimplifyForTwoConstArgs(oper);
                }
                else if (ArmonizeVars(oper))
                {
                    SimplifyForTwoVarArgs(oper);
                }
                else
                {
                    // The operands stay on the stack beneath the operator, which is the postfix
                    // order PrefixElabora expects.
                    Push((Object)oper);
                }
            }
        }

        /// <summary>
        /// Mette in pila il simbolo null
        /// </summary>
        private void PushZero()
        {
            // Pushes Operand.Null, not 0.0, so later steps do not treat it as a numeric zero.
            Push((Object)Operand.Null);
        }

        /// <summary>
        /// Mette in pila il valore 1
        /// </summary>
        private void PushOne()
        {
            Push(1.0d);
        }


        /// <summary>
        /// Definisce un termine dell'equazione.
        /// </summary>
        private void Termine()
        {
            String p = GetNext();
            // Function names are matched case-insensitively, and every function and unary minus
            // binds only to the next Termine. For example, "SIN 3 ^ 2" is (SIN 3)^2, and "- 2 ^ 2"
            // gives 4.
            switch (p.ToUpper())
            {
                case "-":
                    Termine();
                    Push(Operand.CambioSegno);
                    break;
                case "SQR":
                    Termine();
                    Push(Operand.Radice);
                    break;
                case "SIN":
                    Termine();
                    Push(Operand.Seno);
                    break;
                case "COS":
                    Termine();
                    Push(Operand.Coseno);
                    break;
                case "TAN":
                    Termine();
                    Push(Operand.Tangente);
                    break;
                case "ARCSIN":
                    Termine();
                    Push(Operand.Arcoseno);
                    break;
                case "ARCCOS":
                    Termine();
                    Push(Operand.Arcocoseno);
                    break;
                case "ARCTAN":
                    Termine();
                    Push(Operand.Arcotangente);
                    break;
                case "ABS":
                    Termine();
                    Push(Operand.Assoluto);
                    break;
                case "ROUND":
                    Termine();
                    Push(Operand.Arrotonda);
                    break;
                case "TRUNC":
                    Termine();
                    Push(Operand.Tronca);
                    break;
                case "LOG":
                    Termine();
                    Push(Operand.LogE);
                    break;
                case "LOGDEC":
                    Termine();
                    Push(Operand.Log10);
                    break;
                case "EXP":
                    Termine();
                    Push(Operand.Esponenziale);
                    break;
                case "(":
					// Depth is raised before peeking so that a ")" is returned as a token instead
					// of being seen as the end of input.
					m_livParentesi++;
					if (PeekNext() == null)
					{
						throw new Exception("Manca ')'.");
					}
					if (PeekNext() == ")")
					{
						throw new Exception("Espressione vuota tra le parentesi.");
					}
                    // The parser is recursive descent: Espressione handles + and -, Fattore
                    // handles * / %, FattoreDiPotenza handles ^, and Termine handles operands.
                    Espressione();
                    if (PeekNext() == null || PeekNext() != ")")
                    {
                        throw new Exception("Manca ')'.");
                    }
                    GetNext();
					m_livParentesi--;
                    break;
                default:
                    // Any other token, numeric strings included, is pushed as a String and is
                    // never parsed into a Double here. Because of this, constant folding only ever
                    // sees values made by PushOne or earlier folds.
                    Push(p);
                    break;
            }
        }

        /// <summary>
        /// Esamina l'elevamento a potenza. Ha alta precedenza.
        /// </summary>
        private void FattoreDiPotenza()
        {
            Termine();
            for (;;)
            {
                // "^" is applied left to right: "2 ^ 3 ^ 2" becomes (2^3)^2.
                String p = PeekNext();
                if (p == null || p != "^")
                {
                    break;
                }
                GetNext();												//peeknext dà '^', getnext lo leva
                Operand op = Operand.Potenza;							//salva l'operatore
                Termine();												//chiude la '^' con i termini
                Push(op);												//lo mette in coda alle rimanenze o unico valore
            }
        }

        /// <summary>
        /// Esamina i fattori a media precedenza.
        /// </summary>
        private void Fattore()
        {
            FattoreDiPotenza();											//un fattore (xy)
            for (;;)
            {
                String p = PeekNext();									//esamina il prossimo
                if (p == null)
                {
                    break;
                }
                Operand op;
                if (p == "*")
                {
                    GetNext();
                    op = Operand.Moltiplicazione;
                }
                else if (p == "/")
                {
                    GetNext();
                    op = Operand.Divisione;
                }
                else if (p == "%")
                {
                    GetNext();
                    op = Operand.Modulo;
                }
                else
                {
                    // A lower-precedence or unknown token is left for the caller.
                    break;												//termina sul + - || &&
                }
                FattoreDiPotenza();
                Push(op);
            }
        }

        /// <summary>
        /// Calcola l'espressione.
        /// </summary>
        private void Espressione()
        {
            // Example: "5 * 3 + 1" is taken by Fattore as 5*3, then this loop adds + 1.
            Fattore();												//il primo è a media precedenza mentre in 5*3+1 va in fattore e poi cicla.
            for (;;)
            {
                String p = PeekNext();
                if (p == null)
                {
                    break;
                }
                Operand op;
                if (p == "+")
                {
                    GetNext();										//è un + lo prende (2+3x o 1-5/10)
                    op = Operand.Somma;
                }
                else if (p == "-")
                {
                    GetNext();
                    op = Operand.Sottrazione;
                }
                else
                {
                    break;
                }
                Fattore();
                Push(op);
            }
        }

        /// <summary>
        /// Esegue l'operazione sul primo elemento della pila, che deve essere un valore
        /// double.
        /// </summary>
        /// <param name="operazione">operazione da eseguire</param>
        /// <param name="valore">valore su cui eseguire l'operazione, e risultato
        /// dell'operazione</param>
        /// <returns>true se l'operazione è stata eseguita, false in caso contrario
        /// </returns>
        private bool DoOperationForConstArg(Operand operazione, ref Object valore)
        {
            // Only boxed Double values are evaluated; a name, string or operator returns false and
            // the operator is kept.
            if (!(valore is Double))
            {
                return false;
            }
            switch (operazione)
            {
                case Operand.CambioSegno:
                    valore = -(Double)valore;
                    break;
                case Operand.Radice:
                    if (IsNegative(valore))
                    {
                        throw new Exception("Radice quadrata di un numero negativo: " + valore.ToString());
                    }
                    valore = Math.Sqrt((Double)valore);
                    break;
                case Operand.Seno:
                    // Trig functions work in degrees: SIN 30 is computed as Math.Sin(30·π/180) =
                    // 0.5.
                    valore = Math.Sin(((Double)valore * Math.PI) / 180);
                    break;
                case Operand.Coseno:
                    valore = Math.Cos(((Double)valore * Math.PI) / 180);
                    break;
                case Operand.Tangente:
                    // Only exactly ±90 is rejected; 270 and other odd multiples of 90 are passed
                    // to Math.Tan.
                    if (!IsTanValue(valore))
                    {
                        throw new Exception("Argomento di TAN fuori dai limiti: " + valore.ToString());
                    }
                    valore = Math.Tan(((Double)valore * Math.PI) / 180);
                    break;
                case Operand.Arcocoseno:
                    if (!IsSinOrCosValue(valore))
                    {
                        throw new Exception("Argomento di ARCCOS fuori dai limiti: " + valore.ToString());
                    }
                    // Inverse functions return degrees; for example, ARCCOS 0 gives 90.
                    valore = Math.Acos((Double)valore) * 180 / Math.PI;
                    break;
                case Operand.Arcoseno:
                    if (!IsSinOrCosValue(valore))
                    {
                        throw new Exception("Argomento di ARCSIN fuori dai limiti: " + valore.ToString());
                    }
                    valore = Math.Asin((Double)valore) * 180 / Math.PI;
                    break;
                case Operand.Arcotangente:
                    valore = Math.Atan((Double)valore) * 180 / Math.PI;
                    break;
                case Operand.Assoluto:
                    valore = Math.Abs((Double)valore);
                    break;
                case Operand.Arrotonda:
                    // Math.Round uses banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4.
                    valore = Math.Round((Double)valore);
                    break;
                case Operand.Tronca:
                    valore = Math.Truncate((Double)valore);
                    break;
                case Operand.LogE:
                    if (IsNegative(valore))
                    {
                        throw new Exception("L'argomento di LOG è negativo: " + valore.ToString());
                    }
                    if (IsZero(valore))
                    {
                        throw new Exception("L'argomento di LOG vale zero.");
                    }
                    valore = Math.Log((Double)valore);
                    break;
                case Operand.Log10:
                    if (IsNegative(valore))
                    {
                        throw new Exception("L'argomento di LOGDEC è negativo: " +
                                            valore.ToString());
                    }
                    if (IsZero(valore))
                    {
                        throw new Exception("L'argomento di LOGDEC vale zero.");
                    }
                    valore = Math.Log10((Double)valore);
                    break;
                case Operand.Esponenziale:
                    valore = Math.Exp((Double)valore);
                    break;
                default:
                    throw new Exception("Operatore sconosciuto: " + operazione);
            }
            return true;
        }

        /// <summary>
        /// Mette a posto gli argomenti quando sono costanti di tipo double e della pila è in cima
        /// </summary>
        /// <returns>true se s'è potuto mettere a posto gli argomenti,
        /// false se almeno un operando non è dello stesso tipo</returns>
        private bool ArmonizeConsts()
        {
            Object primo, secondo;

            // primo is the top of the stack, which is the right operand; secondo is the one below
            // it, the left operand.
            m_a.Peek(out primo, out secondo);
            // only double type for consts
            if (!(primo is Double))
            {
                return false;
            }

            // Both must be Double to fold; if one is Double and the other is not, the later test
            // returns false.
            if (primo.GetType() == secondo.GetType())
            {
                return true;
            }
            if (!(secondo is Double))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Di una coppia di argomenti sulla pila anche se non sono dello stesso
        /// tipo, va a verificare se possono essere accoppiati.
        /// </summary>
        /// <param name="oper">operazione con la quale si vuol accoppiare gli argomenti</param>
        /// <returns>true se la coppia è accettabile, false in caso contrario</returns>
        private bool ArmonizeVars(Operand oper)
        {
            Object primo, secondo;

            m_a.Peek(out primo, out secondo);
            switch (oper)
            {
                case Operand.Moltiplicazione:
                    // x * 0 or x * 1 with the constant on the right: swapping puts the constant on
                    // top so the checks below see it in the same place.
                    if (IsZero(primo) || IsOne(primo))
                    {
                        if (IsValue(secondo))
                        {
                            // After the swap the constant is in secondo's old slot; primo and
                            // secondo hold the swapped values, not a fresh peek.
                            m_a.Exchange(out primo, out secondo);
                        }
                    }
                    return (IsOne(secondo)
                            || (IsZero(secondo) && IsValue(primo)));
                case Operand.Divisione:
                    // Only a Double 0 is detected here, so a divisor that is a name is never
                    // checked.
                    if (IsZero(secondo))
                    {
                        throw new Exception("Divisione per zero");
                    }
                    return IsOne(secondo);
                case Operand.Modulo:
                    if (IsZero(secondo))
                    {
                        throw new Exception("Modulo di zero.");
                    }
                    return IsOne(secondo) && IsValue(primo);
                case Operand.Somma:
                    if (IsZero(primo) && IsValue(secondo))
                    {
                        m_a.Exchange(out primo, out secondo);
                    }
                    return IsZero(secondo);
                case Operand.Sottrazione:
                    // x - 0 reduces to x; 0 - x is kept, because it is not the same as x.
                    return IsZero(secondo);
                case Operand.Potenza:
                    // x ^ 1 reduces, and x ^ 0 when x is a single value; see SimplifyForTwoVarArgs.
                    return IsOne(secondo) || (IsZero(secondo) && IsValue(primo));
                default:
                    return false;
            }
        }

        /// <summary>
        /// Semplifica quando si hanno a che fare con due costanti numeriche di tipo double direttamente
        /// nello stack.
        /// </summary>
        /// <param name="oper">operazione da eseguire sui due operandi - occupa il 3° posto</param>
        private void SimplifyForTwoConstArgs(Operand oper)
        {
            // The top item is the right operand, so it is popped first.
            Object secondo = m_a.Pop();
            Object primo = m_a.Pop();
            switch (oper)
            {
                case Operand.Somma:
                    primo = (Double)primo + (Double)secondo;
                    break;
                case Operand.Sottrazione:
                    primo = (Double)primo - (Double)secondo;
                    break;
                case Operand.Moltiplicazione:
                    primo = (Double)primo * (Double)secondo;
                    break;
                case Operand.Divisione:
                    if (IsZero(secondo))
                    {
                        throw new Exception("Divisione per zero.");
                    }
                    primo = (Double)primo / (Double)secondo;
                    break;
                case Operand.Modulo:
                    if (IsZero(secondo))
                    {
                        throw new Exception("Modulo di zero.");
                    }
                    primo = (Double)primo % (Double)secondo;
                    break;
                case Operand.Potenza:
                    // 0 ^ negative and negative ^ non-integer are rejected: for example, (-8) ^
                    // 0.5 would give NaN from Math.Pow.
                    if (IsZero(primo) && IsNegative(secondo))
                    {
                        throw new Exception("Valore non definito per l'elevamento a potenza: "
                                            + primo.ToString() + " ^ " + secondo.ToString());
                    }
                    if (IsNegative(primo) && !IsIntegral(secondo))
                    {
                        throw new Exception("Valore non definito per l'elevamento a potenza: "
                                            + primo.ToString() + " ^ " + secondo.ToString());
                    }
                    primo = Math.Pow((Double)primo, (Double)secondo);
                    break;
                default:
                    throw new Exception("Operatore sconosciuto: " + oper);
            }
            m_a.Push(primo);
        }

        /// <summary>
        /// Semplifica quando si hanno a che fare con due operandi che sono
        /// dispositivi (o provvisoriamente, qualunque tipo) ma che possono
        /// essere semplificati impilando un nuovo valore al posto delle due
        /// variabili
        /// </summary>
        /// <param name="oper">operazione da eseguire sulle due variabili</param>
        private void SimplifyForTwoVarArgs(Operand oper)
        {
            // These names follow ArmonizeConsts: secondo is the top of the stack.
            Object secondo = m_a.Pop();
            Object primo = m_a.Pop();
            switch (oper)
            {
                case Operand.Moltiplicazione:
                    if (IsZero(secondo))
                    {
                        Push(secondo);
                    }
                    else if (IsOne(secondo))
                    {
                        Push(primo);
                    }
                    else
                    {
                        throw new Exception("Operatore sconosciuto: " + oper);
                    }
                    break;
                case Operand.Somma:
                case Operand.Sottrazione:
                case Operand.Divisione:
                    // x + 0, x - 0 and x / 1 all keep the left operand.
                    Push(primo);
                    break;
                case Operand.Modulo:
                    // x % 1 is replaced by the Operand.Null marker, not by the number 0.
                    PushZero();
                    break;
                case Operand.Potenza:
                    if (IsZero(secondo))
                    {
                        // x ^ 0 gives 1.0, and x ^ 1 gives x.
                        PushOne();
                    }
                    else
                    {
                        Push(primo);
                    }
                    break;
                default:
                    throw new Exception("Operatore sconosciuto: " + oper);
            }
        }

        /// <summary>
        /// Verifica se il valore è double e di valore 0
        /// </summary>
        /// <param name="valore">valore da esaminare</param>
        /// <returns>true se è zero, false in caso contrario</returns>
        private bool IsZero(Object valore)
        {
            // Exact comparison: a computed 1e-17 is not zero.
            return ((valore is Double) && (((Double)valore) == 0.0d));
        }

        /// <summary>
        /// Verifica se il valore è dobule e di valore 1
        /// </summary>
        /// <param name="valore">valore da esaminare</param>
        /// <returns>true se è 1, false in caso contrario</returns>
        private bool IsOne(Object valore)
        {
            return ((valore is Double) && (((Double)valore) == 1.0d));
        }

        /// <summary>
        /// Verifica se il valore è un double e se è negativo.
        /// </summary>
        /// <param name="valore">valore da verificare</param>
        /// <returns>true se è negativo, false in caso contrario</returns>
        private bool IsNegative(Object valore)
        {
            return ((valore is Double) && (((Double)valore) < 0.0d));
        }

        /// <summary>
        /// Verifica se il valore è un double e se è intero
        /// </summary>
        /// <param name="valore">valore da examinare</param>
        /// <returns>true se è intero, false in caso contrario</returns>
        private bool IsIntegral(Object valore)
        {
            return ((valore is Double) &&
                    (((Double)valore) == Math.Truncate((Double)valore)));
        }

        /// <summary>
        /// Verifica se il valore è di tipo double e se è contenuto fra -1 e 1
        /// </summary>
        /// <param name="valore">valore da esaminare</param>
        /// <returns>true se è contento nell'intervallo, false in caso contrario</returns>
        private bool IsSinOrCosValue(Object valore)
        {
            return ((valore is Double) &&
                    ((((Double)valore) >= -1)
                    && (((Double)valore) <= 1)));
        }

        /// <summary>
        /// Verofica se il valore è di tipo double e verifica se non è +o- 90
        /// </summary>
        private bool IsTanValue(Object valore)
        {
            // Exact comparison: values that differ from 90 by only a little still reach Math.Tan
            // and give very large results.
            return ((valore is Double)
                    && (Math.Abs((Double)valore) != 90));
        }

        /// <summary>
        /// Verifica se il valore è un operand
        /// </summary>
        /// <param name="valore">valore da verificare</param>
        /// <returns>true se non è un operand, false in caso contrario</returns>
        private bool IsValue(Object valore)
        {
            if (valore is Operand)
            {
                return false;
            }
            return true;
        }

    }
}
