/*
 * Evaluates a short text expression with functions, brackets, parentheses and optional point
 * coordinates into a double, returning 0 on success or a negative code on failure. The four public
 * CalcolaStrpar overloads lowercase and trim the text into pst_buf and answer a plain number at
 * once. Otherwise they set the bUseDims and bOnlySintax flags and call the private CalcolaStrpar
 * core. The core checks the text and lets ReplaceFunStr turn function names into one-character
 * codes. It then evaluates each innermost "[...]" argument list with CalcolaQPloop, using
 * RisolveFunMult for codes from 192 up, and splices each value back into the text. CalcolaQPloop
 * evaluates what is left: it rewrites and checks the text, turns it into the parallel token arrays
 * chpar and fpar, and lets CalcolaMolt reduce parentheses, then products, then sums, until the
 * result sits in fpar[0]; all working data lives in static fields that calls overwrite.
 */
using System;
using System.Collections.Generic;

namespace RalneVo.CadGeos.v2
{
    internal static class CadParam
    {
        // Variabili
        static char m_chSep = '.';
        /// <summary>
        /// bUseDims makes the names abs_x, abs_y and abs_z stand for the values in arrDims.
        /// bOnlySintax switches to syntax checking: division by zero, roots of negatives and
        /// similar failures get a dummy value and evaluation goes on instead of returning an error
        /// code. The public overloads set both flags before each evaluation.
        /// </summary>
        static bool bUseDims, bOnlySintax;
        /// <summary>
        /// Absolute x, y and z of the point given to an overload, or zeros; CalcolaQPloop writes
        /// them in place of U, V and W.
        /// </summary>
        static double[] arrDims = new double[3];
        /// <summary>
        /// pst_buf is the expression being evaluated and is rewritten in place as brackets are
        /// resolved. qpbuftri holds one bracket argument while CalcolaQPloop rewrites it, so the
        /// positions the core keeps in pst_buf stay valid meanwhile.
        /// </summary>
        static string pst_buf = string.Empty, qpbuftri = string.Empty;
        /// <summary>
        /// Number value of each token, at the same index as its kind in chpar; after evaluation
        /// fpar[0] holds the result. The core allocates a fresh array for each expression.
        /// </summary>
        static double[] fpar = new double[100];
        /// <summary>
        /// Token kinds: (char)1 marks a number whose value is in fpar at the same index, any other
        /// nonzero character is an operator or parenthesis, and the first '\0' ends the list.
        /// CalcolaMolt also writes '{' and '}' here to mark a parenthesis group being reduced.
        /// </summary>
        static char[] chpar = new char[100];
        /// <summary>
        /// Values of the up to 30 ';'-separated arguments of one multi-argument call, read by
        /// RisolveFunMult.
        /// </summary>
        static double[] fparmulti = new double[30];
        //
        internal static short CalcolaStrpar(string pq, CAD_PNT3D pLHS)
        {
            // Lowercasing first means every uppercase letter seen by the later stages was written
            // by the code itself.
            pst_buf = pq.ToLowerInvariant().Trim();
            double qf = 0;
            // A plain number ends the call with 0 before any flag or dimension is set.
            if (CadType.IsNumeric(pst_buf, false))
            {
                qf = CadType.CastToDbl(pst_buf, 0d, double.MinValue, double.MaxValue);
                return 0;
            }
            bUseDims = true;
            // Syntax-only mode: failing operations do not stop evaluation.
            bOnlySintax = true;
            // Coordinates enter as absolute values, so the point (-3, 4, 0) makes abs_x evaluate
            // to 3.
            arrDims[0] = Math.Abs(pLHS.x); arrDims[1] = Math.Abs(pLHS.y); arrDims[2] = Math.Abs(pLHS.z);
            return CalcolaStrpar(ref qf);
        }
        /// <summary>
        /// Same as the overload above, but with syntax-only mode off, so evaluation errors return
        /// their codes and the result is written to qf.
        /// </summary>
        internal static short CalcolaStrpar(string pq, CAD_PNT3D pLHS, ref double qf)
        {
            pst_buf = pq.ToLowerInvariant().Trim();
            if (CadType.IsNumeric(pst_buf, false))
            {
                qf = CadType.CastToDbl(pst_buf, 0d, double.MinValue, double.MaxValue);
                return 0;
            }
            bUseDims = true;
            bOnlySintax = false;
            arrDims[0] = Math.Abs(pLHS.x); arrDims[1] = Math.Abs(pLHS.y); arrDims[2] = Math.Abs(pLHS.z);
            return CalcolaStrpar(ref qf);
        }
        /// <summary>
        /// Overload without a point: abs_x, abs_y and abs_z are not replaced, and syntax-only mode
        /// is on.
        /// </summary>
        internal static short CalcolaStrpar(string pq)
        {
            pst_buf = pq.ToLowerInvariant().Trim();
            double qf = 0;
            if (CadType.IsNumeric(pst_buf, false))
            {
                qf = CadType.CastToDbl(pst_buf, 0d, double.MinValue, double.MaxValue);
                return 0;
            }
            bUseDims = false;
            bOnlySintax = true;
            arrDims[0] = 0; arrDims[1] = 0; arrDims[2] = 0;
            return CalcolaStrpar(ref qf);
        }
        /// <summary>
        /// Full evaluation without a point: errors are reported and the value goes to qf.
        /// </summary>
        internal static short CalcolaStrpar(string pq, ref double qf)
        {
            pst_buf = pq.ToLowerInvariant().Trim();
            if (CadType.IsNumeric(pst_buf, false))
            {
                qf = CadType.CastToDbl(pst_buf, 0d, double.MinValue, double.MaxValue);
                return 0;
            }
            bUseDims = false;
            bOnlySintax = false;
            arrDims[0] = 0; arrDims[1] = 0; arrDims[2] = 0;
            return CalcolaStrpar(ref qf);
        }
        /// <summary>
        /// Core evaluator working on pst_buf together with the two flags, both set by the caller.
        /// It returns 0 with the value in qf, or a negative code; every early return leaves qf at
        /// 0.
        /// </summary>
        private static short CalcolaStrpar(ref double qf)
        {
            qf = 0;

            string str2;
            int nq, nlst, n, n1, n2, n3, npar;
            char ch;

            nq = pst_buf.Length;

            // Empty text gives -100, text over 100 characters gives -101, and a text holding both
            // '.' and ',' gives -102.
            if (nq == 0)
                return -100;
            if (nq > 100)
                return -101;
            if (pst_buf.IndexOf('.') >= 0 && pst_buf.IndexOf(',') >= 0)
                return -102;
            // The separator is chosen per expression: any comma makes ',' the decimal separator,
            // otherwise '.'. Number scanning, formatting and the name-boundary checks all use this
            // choice.
            m_chSep = pst_buf.IndexOf(',') >= 0 ? ',' : '.';

            // ReplaceFunStr checks the characters and rewrites names into codes before any bracket
            // is scanned.
            if (ReplaceFunStr(ref pst_buf) != 0)
                return -102;

            // Ricerca caratteri Non Ke
            if (pst_buf.IndexOf("i32rfosz") >= 0
                || pst_buf.IndexOf("U6RgXZIY") >= 0
                || pst_buf.IndexOf("H8ZUYLLc") >= 0 )
                          return -102;

            // Alloca buffer parametri e calcolo parametro
            fpar = new double[100];
            fparmulti = new double[30];

            // A '[' is accepted only after one of these characters or after a code from 192 to
            // 253.
            str2 = "AZtckesfdLcv=>Gabq+I"; //nss_azioni
            npar = 0;
            // n2 starts at -1. The loop's step part reads n2 only after the body has run, and the
            // body either returns or sets n2 to a matching ']'.
            n2 = -1;
            // Each pass resolves one innermost bracket. The body computes its value into fpar[0].
            // The step part then removes the text from '[' through ']' and inserts the value
            // formatted by FormattaQuota, or "0" for zero. The character before '[' stays in
            // place, or becomes E or C for a multi-argument code. Passes go on until no '['
            // remains.
            for (; (n = pst_buf.IndexOf('[')) >= 0;
                pst_buf = pst_buf.Remove(n, n2 - n + 1),
                pst_buf = pst_buf.Insert(n, fpar[0] > 0 ? CadType.FormattaQuota(fpar[0], 6, m_chSep) : "0"))
            {
                // A '[' at the start has no function character before it.
                if (n == 0)
                    return -102;
                // The first ']' closes the innermost list; an unmatched '[' gives -102.
                n2 = pst_buf.IndexOf(']', n);
                if (n2 < 0)
                    return -102;
                // Cerco [ESE[A;B]] o compatibili
                n3 = n;
                // Moves n to the last '[' before that ']'. In "x[y[2]]" the first '[' is at 1, the
                // first ']' at 5 and another '[' at 3 lies between, so the argument "2" of y is
                // evaluated first.
                while (true)
                {
                    nq = pst_buf.IndexOf('[', n3 + 1);
                    if (nq < 0 || nq >= n2)
                        break;
                    n3 = nq;
                }
                if (n3 > n)
                    n = n3;
                // The character just before the innermost '[' selects the function; anything not
                // accepted here gives -102.
                ch = pst_buf[n - 1];
                if (str2.IndexOf(ch) < 0)      // Cerca stringa se e' esponenziale
                {
                    if (ch < 192 || ch > 253)  // Carattere funzione fra 192 e 253    
                        return -102;
                }
                //
                // Carattere valutazione funzione multipla
                //
                if (ch >= 192)     // Se funzione di gruppo estrai e inizializza buffer
                {
                    // Multi-argument code: nq marks the start of the current argument, and empty
                    // brackets give -105.
                    nq = n + 1;
                    if (nq == n2)    // Se non ci sono argomenti allora errore
                        return -105;        // Funzione senza argomenti
                    npar = 0;
                    // Each ';'-separated argument is evaluated on its own copy in qpbuftri and its
                    // value collected in fparmulti. For "[4;2;9]" the loop runs three times,
                    // storing 4, 2 and 9. The loop stops once nq passes the ']', so a trailing ';'
                    // as in "[4;2;]" leaves two arguments.
                    do      // Estrai argomenti. Separati da punto ";" All'interno non possono dunque
                    {       // esserci punti e virgola
                        n1 = pst_buf.IndexOf(';', nq);
                        // A ';' beyond the ']' belongs to an outer list, so the argument ends at
                        // ']' instead.
                        if (n1 < 0 || n1 > n2)
                            n1 = n2;   // Aggiunto ultimo valore solo se ci sono stati passaggi
                        // A 31st argument gives -104.
                        if (npar >= 30)          // Sino a 30 argomenti
                            return -104;
                        fpar[0] = 0d;
                        // An empty argument, such as the middle one in "[1;;2]", gives -102.
                        if (n1 == nq)
                            return -102;
                        qpbuftri = pst_buf.Substring(nq, n1 - nq);
                        // CalcolaQPloop returns 1 on success with the value in fpar[0]; a negative
                        // return is passed on as the result.
                        nlst = CalcolaQPloop(ref qpbuftri);
                        if (nlst < 0)
                            return (short)nlst;
                        fparmulti[npar] = fpar[0];
                        npar++;
                        nq = n1 + 1;
                    } while (nq < n2);    // Sino alla fine della stringa
                    // Calcolo funzione multipla
                    if ((nlst = RisolveFunMult(ch, npar)) < 0)
                        return (short)nlst;
                    // Cambio il carattere esponenziale onde poter raggiungere il valore negativo successivamente
                    n1 = n - 1;
                    // The code character is swapped for "E" when the result is not negative and
                    // for "C" when it is, and the step part inserts only the magnitude.
                    // CalcolaQPloop later deletes every "E", leaving a plain number for a
                    // non-negative result.
                    pst_buf = pst_buf.Remove(n1, 1);
                    pst_buf = pst_buf.Insert(n1, fpar[0] >= 0 ? "E" : "C");
                    fpar[0] = Math.Abs(fpar[0]);
                }
                else     // Funzione  normale
                {
                    // Single-argument function: empty brackets give -105; otherwise the whole
                    // bracket text is evaluated as one expression.
                    if (n2 == n + 1)
                        return -105;        // Funzione senza argomenti
                    qpbuftri = pst_buf.Substring(n + 1, n2 - n - 1);
                    nlst = CalcolaQPloop(ref qpbuftri);
                    if (nlst < 0)
                        return (short)nlst;
                    // The sign of the value is folded into the text here, because the step part
                    // inserts only the magnitude.
                    switch (ch)
                    {
                        case 'c':               // Cos
                        case 's':               // Sen
                        case 't':               // Tan
                            // For 'c', 's' and 't' the value is brought into 0..360, so no sign
                            // remains to carry: 400 becomes 40, -30 becomes 330 and -400 becomes
                            // 320.
                            while (fpar[0] > 360)
                                fpar[0] -= 360;
                            if (fpar[0] < 0)
                            {
                                while (fpar[0] < -360)
                                    fpar[0] += 360;
                                fpar[0] += 360;
                            }
                            fpar[0] = Math.Abs(fpar[0]);
                            break;
                        // 'Z' keeps the magnitude only; the sign is dropped.
                        case 'Z':
                            fpar[0] = Math.Abs(fpar[0]);
                            break;
                        default:
                            // A negative value turns the lowercase function character into its
                            // uppercase form (code minus 32), so "q[-4]" becomes Q followed by 4.
                            // CalcolaMolt modes 3 and 5 read an uppercase letter as negating the
                            // number after it.
                            if (fpar[0] < 0)   // Se negativo passo al carattere maiuscolo
                            {
                                n1 = n - 1;
                                pst_buf = pst_buf.Remove(n1, 1);
                                pst_buf = pst_buf.Insert(n1, ((char)(ch - 32)).ToString());
                            }
                            fpar[0] = Math.Abs(fpar[0]);
                            break;
                    }
                }
            }
            // Cerco tutte le stringhe possibili
            nlst = CalcolaQPloop(ref pst_buf);
            // With every bracket replaced, the remaining text is evaluated as a whole.
            if (nlst < 0)
                return (short)nlst;

            // On success CalcolaQPloop leaves the value in fpar[0].
            qf = fpar[0];
            return 0;
        }
        /// <summary>
        /// Checks the characters of the text and rewrites function names into codes in place. Any
        /// character up to and including space, or from '~' upward, gives -102, so the inner spaces
        /// in "1 + 2" are refused; otherwise it returns 0.
        /// </summary>
        static short ReplaceFunStr(ref string qpbuf)
        {
            short nret = 0;

            foreach (char ch in qpbuf)
                if (ch <= ' ' || ch >= '~')
                    return -102;
            // These four-letter tokens are rewritten only when the text contains a '['.
            if (qpbuf.IndexOf('[') >= 0)
            {
                fun_namereplace(ref qpbuf, "RBOU", "[");
                fun_namereplace(ref qpbuf, "RBOV", "(180.0/");    //(180/PI)	// Gradi da radianti
                fun_namereplace(ref qpbuf, "COTS", "C__OITby9vYYD7zmhaaA5A");
                fun_namereplace(ref qpbuf, "LAfi", ")");
                fun_namereplace(ref qpbuf, "MBOU", "]");        // Indirizzamenti in iterate
                fun_namereplace(ref qpbuf, "SENu", "S__EN_;55Wj7yrw_KLPNsEvUzug");
                fun_namereplace(ref qpbuf, "lCcY", "0");
                fun_namereplace(ref qpbuf, "xTCi", "(PI/180.0)");	    // Radianti da gradi
                fun_namereplace(ref qpbuf, "TANG", "T__ANG_0nS0ceZo08ZU_LB3KEgP9g");
            }
            // Names use mode 1. A name is replaced only when no letter, digit or separator comes
            // before it and, if anything follows, a separator, digit or '[' follows. So "cos30"
            // becomes "c30" while "cosx" is left alone. In "acos30" the inner "cos" is skipped
            // because of the 'a' before it, leaving "acos" to become "g30" further down.
            fun_namereplace(ref qpbuf, "cos", "c", 1);
            fun_namereplace(ref qpbuf, "SIN", "d", 1);
            fun_namereplace(ref qpbuf, "SEN", "d", 1);
            fun_namereplace(ref qpbuf, "TAN", "s", 1);
            fun_namereplace(ref qpbuf, "ANG", "W", 1);
            fun_namereplace(ref qpbuf, "asin", "e", 1);
            fun_namereplace(ref qpbuf, "acos", "g", 1);
            fun_namereplace(ref qpbuf, "atan", "f", 1);
            fun_namereplace(ref qpbuf, "sqr", "p", 1);
            fun_namereplace(ref qpbuf, "abs", "a", 1);
            fun_namereplace(ref qpbuf, "int", "i", 1);
            fun_namereplace(ref qpbuf, "raz", "b", 1);
            fun_namereplace(ref qpbuf, "deg", "h", 1);
            fun_namereplace(ref qpbuf, "rec", "n", 1);   // 1/x
            // Mode 3 means "pi" is replaced only when no letter, digit or separator follows it.
            // The bracketed form is later substituted with the 6-decimal value of pi.
            fun_namereplace(ref qpbuf, "pi", "(PI)", 3);
            // Only with a point. "abs_x" survives the "abs" rule above because the '_' after "abs"
            // is not a separator, digit or '['. Mode 3 then turns it into U, V or W, which
            // CalcolaQPloop replaces with the coordinates.
            if (bUseDims)
            {
                fun_namereplace(ref qpbuf, "abs_x", "U", 3);
                fun_namereplace(ref qpbuf, "abs_y", "V", 3);
                fun_namereplace(ref qpbuf, "abs_z", "W", 3);
            }
            return nret;
        }
        /// <summary>
        /// Evaluates one expression with no '[' left in it, returning 1 with the value in fpar[0]
        /// or a negative code. It works in stages. Constants and dimensions are substituted, and
        /// letter functions are computed in the text by CalcolaMolt modes 3 and 5. The syntax is
        /// then checked and normalised, the text is split into chpar and fpar, and CalcolaMolt
        /// reduces the tokens.
        /// </summary>
        static short CalcolaQPloop(ref string qpbuf)
        {
            int pos, nlenpos, nerr, nf, npar, nrettest, n;
            char ch = '\0';

            // A plain number needs no parsing.
            if (CadType.IsNumeric(qpbuf, false))
            {
                fpar[0] = CadType.CastToDbl(qpbuf, 0d, double.MinValue, double.MaxValue);
                return 1;
            }
            // pi goes in before the letter check, which would refuse the letters of "(PI)".
            qpbuf = qpbuf.Replace("(PI)", CadType.FormattaQuota(Math.PI, 6, m_chSep));
            nlenpos = qpbuf.Length - 1;
            // Every 's' directly followed by a digit is rewritten as '7'; an 's' in the last
            // position is left as it is.
            for (pos = 0; (nf = qpbuf.IndexOf('s', pos)) >= 0; pos = nf + 1)
            {
                if (nf == nlenpos)
                    break;
                if (char.IsDigit(qpbuf[nf + 1]))
                {
                    qpbuf = qpbuf.Remove(nf, 1);
                    qpbuf = qpbuf.Insert(nf, "7");  // Non esistono funzioni che incominciano per "s" ma escluso il seno
                }
            }
            // Cerco caratteri validi
            string spsrc = "OIRE?QUA\0\n"; // Caratteri permessi separatori {1}
            // Characters that may follow a ')'; any other non-digit there is a syntax error.
            string spdopo = "*/%#&|+-<>=:;@?)!"; // Caratteri permessi dopo la parentesi chiusa
            char cc;
            // pos runs one ahead of the character being checked, so qpbuf[pos] is the next
            // character, while ch holds the previous one.
            pos = 1; // Verifico se ci sono funzioni o lettere variabili
            nerr = 0;
            nlenpos = qpbuf.Length;

            foreach (char ch2 in qpbuf)
            {
                cc = ch2;
                // A letter or a spsrc character is a code. It may not follow a digit, separator or
                // another code, and may not be followed by a separator or a code. An ordinary
                // letter must be followed by a digit, while a spsrc character must not be: "c30+2"
                // passes and "c+30" fails. A spsrc character in the last place also fails.
                if (Char.IsUpper(cc) || Char.IsLower(cc) || spsrc.IndexOf(cc) >= 0)
                {
                    if (ch > '\0')  // Precedente carattere
                    {
                        if (Char.IsDigit(ch) || ch == m_chSep || Char.IsUpper(ch) || Char.IsLower(ch) || spsrc.IndexOf(ch) >= 0)
                        {
                            nerr = 1;
                            break;
                        }
                    }
                    if (pos < nlenpos)
                    {
                        ch = qpbuf[pos];
                        if (ch == m_chSep || Char.IsUpper(ch) || Char.IsLower(ch) || spsrc.IndexOf(ch) >= 0)
                        {
                            nerr = 1;
                            break;
                        }
                        if (Char.IsDigit(ch) == (spsrc.IndexOf(cc) >= 0))
                        {
                            nerr = 1;
                            break;
                        }
                    }
                    else if (spsrc.IndexOf(cc) >= 0)
                    {
                        nerr = 1;
                        break;
                    }
                }
                else if ("$~`´^\"'§!°_".IndexOf(cc) >= 0)
                {
                    // These characters are refused anywhere in the text.
                    nerr = 1;
                    break;
                }
                else if (pos == 1 && "\\[]".IndexOf(cc) >= 0)
                {
                    // A backslash or square bracket as the first character is refused.
                    nerr = 1;
                    break;
                }
                ch = cc;
                pos++;
            }
            // Any refusal above gives -102.
            if (nerr > 0)
                return -102;

            // U, V and W become the absolute coordinates of the point.
            if (bUseDims)
            {
                qpbuf = qpbuf.Replace("U", CadType.FormattaQuota(arrDims[0], 6, m_chSep));
                qpbuf = qpbuf.Replace("V", CadType.FormattaQuota(arrDims[1], 6, m_chSep));
                qpbuf = qpbuf.Replace("W", CadType.FormattaQuota(arrDims[2], 6, m_chSep));
            }
            // Deletes every 'E', including the marker the core writes before a non-negative
            // multi-argument result.
            qpbuf = qpbuf.Replace("E", null);   // Toglie separatori per il formato standard
            // From here on a '}' reads as a minus sign.
            qpbuf = qpbuf.Replace('}', '-');    // Trasforma la chiave chiusa identica al segno meno
            // Letter codes directly followed by a number are computed in the text, mode 3 for the
            // angle functions and then mode 5 for the others. Each leaves a plain number in place
            // of the code and its argument, and an error code stops evaluation.
            if ((nerr = CalcolaMolt(3, ref qpbuf)) != 0)
                return (short)nerr;
            if ((nerr = CalcolaMolt(5, ref qpbuf)) != 0)
                return (short)nerr;
            // Metto in evidenza gli impliciti (non ci sono simboli singoli circolari)
            qpbuf = qpbuf.Replace("I)", "I*1)");
            qpbuf = qpbuf.Replace("R)", "R*1)");
            qpbuf = qpbuf.Replace("E)", "E*1)");
            qpbuf = qpbuf.Replace("Q)", "Q*1)");
            qpbuf = qpbuf.Replace(")I", ")*I");
            qpbuf = qpbuf.Replace(")R", ")*R");
            qpbuf = qpbuf.Replace(")E", ")*E");
            qpbuf = qpbuf.Replace(")Q", ")*Q");
            qpbuf = qpbuf.Replace(")C", ")*C");
            qpbuf = qpbuf.Replace(")c", ")*c");
            // Sign pairs collapse with one pass per rule, in this order: "2---3" becomes "2+-3"
            // under the first rule and "2-3" under the second.
            qpbuf = qpbuf.Replace("--", "+");
            qpbuf = qpbuf.Replace("+-", "-");
            qpbuf = qpbuf.Replace("-+", "-");
            qpbuf = qpbuf.Replace("++", "+");
            qpbuf = qpbuf.Replace("*+", "*");
            qpbuf = qpbuf.Replace("?", "");
            qpbuf = qpbuf.Replace(")(", ")*(");
            // Syntax scan. It checks each token's neighbours, counts open parentheses in npar and
            // patches a few forms in place. qpbuf may grow during the scan, so the loop test
            // rereads its length.
            pos = 0; // Incremento parentesi
            npar = 0;
            nerr = 0;
            do
            {
                ch = qpbuf[pos];
                switch (ch)
                {
                    // A '(' needs some ')' later and must be followed by a digit, '-' or '('.
                    // After that '-' a digit or '(' must come next, so "(-2)" passes and "(-)"
                    // fails.
                    case '(':
                        if (qpbuf.IndexOf(')', pos) < 0)
                        {
                            nerr = 1;
                        }
                        else
                        {
                            pos++;
                            if (pos < qpbuf.Length)
                                ch = qpbuf[pos];
                            else
                                ch = '\0';
                            if (!Char.IsDigit(ch) && ch != '-' && ch != '(')
                            {
                                nerr = 1;
                            }
                            else
                            {
                                if (ch == '-')
                                {
                                    if (pos + 1 >= qpbuf.Length || (!Char.IsDigit(qpbuf[pos + 1]) && qpbuf[pos + 1] != '('))
                                    {
                                        nerr = 1; ;
                                        break;
                                    }
                                }
                            }
                            npar++; // Aumenta il numero di sottoparentesi aperte
                        }
                        break;
                    // A ')' must close an open parenthesis and follow a digit or ')'. What comes
                    // after it must be a spdopo character, or a digit, which gets an 'O' inserted
                    // in front of it.
                    case ')':
                        if (npar == 0)
                        {
                            nerr = 1;
                            break;
                        }
                        if (pos > 0)
                            ch = qpbuf[pos - 1];
                        else
                            ch = '\0';
                        if (!Char.IsDigit(ch) && ch != ')')
                        {
                            nerr = 1;
                            break;
                        }
                        pos++;
                        npar--;
                        if (pos != qpbuf.Length)
                        {
                            ch = qpbuf[pos];
                            if (Char.IsDigit(ch))
                            {
                                qpbuf = qpbuf.Insert(pos, "O");
                            }
                            else if (spdopo.IndexOf(ch) < 0)
                            {
                                nerr = 1;
                                break;
                            }
                        }
                        break;
                    // Every operator must be followed by a digit or '(', so "2*-3" fails while
                    // "2*(-3)" passes.
                    case '!':
                    case '?':
                    case '*':
                    case '/':
                    case '%': //Modulo
                    case '#': //Intero
                    case '&': //AND
                    case '|': // OR
                    case '+':
                    case '-':
                    case '<':
                    case '>':
                    case '=':
                    case ':':
                    case ';':
                    case '@':
                        pos++;  // Successivo se non esiste
                        if (pos < qpbuf.Length)
                            ch = qpbuf[pos];
                        else
                            ch = '\0';
                        if (!Char.IsDigit(ch) && ch != '(')
                        {
                            nerr = 1;
                            break;
                        }
                        break;
                    // Numbers, with '.' as separator. A separator at the very start gets a '0'
                    // before it (".5" becomes "0.5"); elsewhere a number may not begin with one. A
                    // separator not followed by a digit gets a '0' after it ("2." becomes "2.0",
                    // "2.+1" becomes "2.0+1"). A second separator in one number fails, and a '('
                    // right after a number gets an 'O' in front.
                    default:
                        if (!Char.IsDigit(ch))
                        {
                            if (ch == m_chSep && pos == 0)
                                qpbuf = qpbuf.Insert(pos, "0");
                            else
                                nerr = 1;
                            break;
                        }
                        while (pos < qpbuf.Length && Char.IsDigit(qpbuf[pos]))
                            pos++;
                        if (pos < qpbuf.Length && qpbuf[pos] == m_chSep)
                        {
                            pos++;
                            if (pos == qpbuf.Length)
                                qpbuf = qpbuf + "0";
                            else
                            {
                                if (qpbuf[pos] == m_chSep)
                                {
                                    nerr = 1;
                                    break;
                                }
                                else if (Char.IsDigit(qpbuf[pos]))
                                {
                                    while (pos < qpbuf.Length && Char.IsDigit(qpbuf[pos]))
                                        pos++;
                                    if (pos < qpbuf.Length && qpbuf[pos] == m_chSep)
                                    {
                                        nerr = 1;
                                        break;
                                    }
                                }
                                else
                                    qpbuf = qpbuf.Insert(pos, "0");
                            }
                        }
                        if (pos < qpbuf.Length)
                        {
                            ch = qpbuf[pos];
                            if (ch == '(')
                            {
                                qpbuf = qpbuf.Insert(pos, "O");
                            }
                        }
                        break;
                }
            } while (nerr == 0 && pos < qpbuf.Length);
            // Se tutto ok ricalcola il buffer
            if (nerr > 0 || npar > 0)
                return -102;

            // Ottimizza l'incremento e decremento
            qpbuf = qpbuf.Replace("a+", "+");
            qpbuf = qpbuf.Replace("a-", "-");
            qpbuf = qpbuf.Replace("+ECOA-", "+0");
            qpbuf = qpbuf.Replace("-ECOA+", "-0");
            qpbuf = qpbuf.Replace("+ECOA+", "+");
            qpbuf = qpbuf.Replace("-ECOA-", "-");
            qpbuf = qpbuf.Replace("aEC", "aECOA");
            // chpar is cleared so the slot after the last token is '\0', which ends every later
            // scan of the list.
            npar = 0;
            while (npar < 100)
                chpar[npar++] = '\0';
            // Converto da stringa a numeri nell'array di numeri
            // Rimuovendo le variabili nel buffer
            pos = 0;
            // Splits the text into chpar and fpar, one slot per token. "2*(3+4)" gives the kinds 1
            // * ( 1 + 1 ), with the values 2, 3 and 4 in fpar at slots 0, 3 and 5.
            npar = 0;
            do
            {
                ch = qpbuf[pos];
                switch (ch)
                {
                    case '#':
                    case '%':
                    case '&':
                    case '(':
                    case ')':
                    case '*':
                    case '/':
                    case '?':
                    case '|':
                        chpar[npar] = ch;
                        pos++;
                        break;
                    case '+':
                    case '-':
                        // A sign at the very start, or one just after '(', becomes a number
                        // token. Before '(' it becomes the factor -1 or 1 followed by '*';
                        // otherwise the signed number is read. For example, "-(2)" becomes -1*(2).
                        if (npar == 0 ||
                            (pos > 0 && pos + 1 < qpbuf.Length && qpbuf[pos - 1] == '('))
                        {
                            chpar[npar] = (char)1;
                            if (qpbuf[pos + 1] == '(')
                            {
                                fpar[npar++] = (ch == '-' ? -1d : 1d);
                                chpar[npar] = '*';
                            }
                            else
                                fpar[npar] = StrQToDouble(qpbuf, pos);
                            pos++;
                            while (pos < qpbuf.Length && (Char.IsDigit(qpbuf[pos]) || qpbuf[pos] == m_chSep))
                                pos++;
                        }
                        else
                        {
                            // After one of = < > : @, a sign followed by anything but '(' is read
                            // as part of the number.
                            if (pos > 0 && pos + 1 < qpbuf.Length && "=<>:@".IndexOf(qpbuf[pos - 1]) >= 0 && qpbuf[pos + 1] != '(')
                            {
                                chpar[npar] = (char)1;
                                fpar[npar] = StrQToDouble(qpbuf, pos);
                                pos++;
                                while (pos < qpbuf.Length && (Char.IsDigit(qpbuf[pos]) || qpbuf[pos] == m_chSep))
                                    pos++;
                            }
                            else
                            {
                                chpar[npar] = ch;
                                pos++;
                            }
                        }
                        break;
                    // Any other character starts a number token: StrQToDouble reads from pos, then
                    // the scan skips the digits and separators after the first character.
                    default:
                        chpar[npar] = (char)1;
                        fpar[npar] = StrQToDouble(qpbuf, pos);
                        pos++;
                        while (pos < qpbuf.Length && (Char.IsDigit(qpbuf[pos]) || qpbuf[pos] == m_chSep))
                            pos++;
                        break;
                }
                // Each branch fills one slot, except a sign before '(', which fills two.
                npar++;
            } while (pos < qpbuf.Length);


            // Start merge iterazione
            do
            {
                // Each pass reduces the innermost parenthesis groups. Mode 4 evaluates the
                // products inside and marks the group with '{' and '}', then mode 1 evaluates the
                // sums inside the marks. For "2*(3+4)" one pass leaves 1 * { 1 } with 7 in the
                // middle slot.
                nrettest = CalcolaMolt(4, ref qpbuf);
                if (nrettest != 0)
                    return (short)nrettest;
                nrettest = CalcolaMolt(1, ref qpbuf);
                // Togli parentesi e '{' e '}' se ci sono
                npar = 0;
                // The marks are removed by shifting the rest of both arrays one slot left, leaving
                // 1 * 1 in the example.
                while (chpar[npar] != '\0')
                {
                    if (chpar[npar] == '{' || chpar[npar] == '}')
                    {
                        n = npar + 1;
                        while (true)
                        {
                            chpar[n - 1] = chpar[n];
                            fpar[n - 1] = fpar[n];
                            if (chpar[n - 1] == '\0')
                                break;
                            n++;
                        }
                    }
                    if (chpar[npar] == '\0')
                        break;
                    npar++;
                }
                npar = 0;
                // Another pass runs while any '(' is left, so nested groups are reduced from the
                // inside out.
                while (chpar[npar] != '\0')
                {
                    if (chpar[npar] == '(')
                    {
                        npar = -1;
                        break;
                    }
                    npar++;
                }
            } while (npar < 0);

            // Calcolo moltiplicazioni divisioni e infine somme e sottrazioni
            if ((nrettest = CalcolaMolt(0, ref qpbuf)) != 0)
                return (short)nrettest;
            // Mode 0 then applies the multiplication-level operators left to right at one
            // precedence level, and mode 2 applies the remaining + and - left to right; the
            // example ends as 14 in fpar[0].
            CalcolaMolt(2, ref qpbuf);

            // Success is 1 here, unlike the 0 of CalcolaStrpar; the core treats only negative
            // values as errors.
            return 1;
        }
        /// <summary>
        /// Mode 0: only the rule about the character before a match applies.
        /// </summary>
        static bool fun_namereplace(ref string str, string old, string nuova)
        {
            return fun_namereplace(ref str, old, nuova, 0);
        }
        /// <summary>
        /// Replaces each stand-alone occurrence of old with nuova and reports whether any was
        /// replaced. An occurrence preceded by a letter, digit or the separator is skipped in every
        /// mode. tstright adds rules for the character after the match, checked only when one
        /// exists, so a match at the end of the text is replaced under every mode. Scanning resumes
        /// after the inserted text, which is never rescanned.
        /// </summary>
        static bool fun_namereplace(ref string str, string old, string nuova, int tstright)
        {
            char ch;
            int lenold = old.Length;
            int lennew = nuova.Length;
            bool retb = false;
            int nr = 0, pos = 0;
            while (pos < str.Length && (nr = str.IndexOf(old, pos)) >= 0)
            {
                if (nr > 0)
                {
                    ch = str[nr - 1];
                    if (ch == m_chSep || Char.IsLetterOrDigit(ch))
                    {
                        pos = nr + 1;
                        continue;
                    }
                }
                int t = nr + lenold;
                if (tstright > 0 && t < str.Length)
                {
                    ch = str[t];
                    // In every mode above 0, a following character from 192 up blocks the
                    // replacement.
                    if (ch >= 192) // Escluso caratteri funzioni esplicite
                    {
                        pos = nr + lenold;
                        continue;
                    }
                    // Mode 1 needs the separator, a digit or '[' next.
                    if (tstright == 1) // Il successivo per functions d o c o s o diveso da '_"
                    {
                        if (ch != m_chSep && !Char.IsDigit(ch) && ch != '[')
                        {
                            pos = nr + lenold;
                            continue;
                        }
                    }
                    else if (tstright == 2) // Il successivo per functions d o c o s o diveso da '_"
                    {
                        // Mode 2 needs a digit next.
                        if (!Char.IsDigit(ch))
                        {
                            pos = nr + lenold;
                            continue;
                        }
                    }
                    else if (tstright == 3)
                    {
                        // Mode 3 needs anything but a letter, digit or separator next, so "pi2"
                        // and "pix" keep their text while "pi*2" is replaced.
                        if (ch == m_chSep || Char.IsLetterOrDigit(ch))
                        {
                            pos = nr + lenold;
                            continue;
                        }
                    }
                }
                str = str.Remove(nr, lenold);
                str = str.Insert(nr, nuova);
                retb = true;
                pos = nr + lennew;
            }
            return retb;
        }

        /// <summary>
        /// Computes a multi-argument code from fparmulti[0..nmulti-1] into fpar[0]. It returns 0 on
        /// success, -105 with no arguments, -106 for a wrong count, -110 for zero raised to a
        /// negative power, and -102 for an unknown code.
        /// </summary>
        static short RisolveFunMult(char chcode, int nmulti)
        {
            double dm;
            int n;


            if (nmulti < 1)
                return -105;    // Funzione senza argomenti

            // The first argument seeds the result, which min and max compare against.
            fpar[0] = fparmulti[0];
            switch (chcode)
            {
                // Two arguments only: Math.Atan2 takes the first as y and the second as x, so
                // [1;1] gives π/4 before tg_degrees is applied.
                case '\u00C0':  // Gradi
                    if (nmulti != 2)
                        return -106;
                    fpar[0] = Math.Atan2(fparmulti[0], fparmulti[1]);
                    fpar[0] = CadLibrary.tg_degrees(fpar[0]);
                    break;
                // Two or three arguments. The exponent is the second truncated toward zero, or,
                // with a nonzero third, the unrounded second divided by the third: [2;3.7] gives 2
                // to the 3 = 8 and [8;1;3] gives about 2. A zero exponent gives 1 even for base 0,
                // and base 0 with a negative exponent gives -110.
                case '\u00C1':  // Potenza in
                    if (nmulti != 2 && nmulti != 3)
                        return -106;
                    dm = (long)fparmulti[1];
                    if (nmulti == 3)
                    {
                        if (fparmulti[2] != 0)
                            dm = fparmulti[1] / fparmulti[2];
                    }
                    if (dm == 0.0)
                        fpar[0] = 1;
                    else
                    {
                        if (fparmulti[0] == 0 && dm < 0)
                            return -110;
                        fpar[0] = Math.Pow(fparmulti[0], dm);
                    }
                    break;
                // Two or three arguments: the length of the vector, so [3;4] gives 5 and [2;3;6]
                // gives 7.
                case '\u00C2':  // Modulo dell'insieme in 2d e 3d
                    if (nmulti != 2 && nmulti != 3)
                        return -106;
                    fpar[0] = fparmulti[0] * fparmulti[0] + fparmulti[1] * fparmulti[1];
                    if (nmulti == 3)
                        fpar[0] += fparmulti[2] * fparmulti[2];
                    fpar[0] = Math.Sqrt(fpar[0]);
                    break;
                // One or more arguments; the smallest is kept.
                case '\u00C3':  // Minimo
                    n = 0;
                    while (n < nmulti)
                    {
                        if (fpar[0] > fparmulti[n])
                            fpar[0] = fparmulti[n];
                        n++;
                    }
                    break;
                // One or more arguments; the largest is kept.
                case '\u00C4':  // Massimo
                    n = 0;
                    while (n < nmulti)
                    {
                        if (fpar[0] < fparmulti[n])
                            fpar[0] = fparmulti[n];
                        n++;
                    }
                    break;
                // The earlier check on nmulti keeps the divisor at least 1: [1;2;6] gives 3.
                case '\u00C5': // Average
                    fpar[0] = 0;
                    n = 0;
                    while (n < nmulti)
                        fpar[0] += fparmulti[n++];
                    fpar[0] /= nmulti;
                    break;
                case '\u00C6': // SUM
                    fpar[0] = 0;
                    n = 0;
                    while (n < nmulti)
                        fpar[0] += fparmulti[n++];
                    break;
                // Exactly one argument: 1 when CadLibrary.tg_parmzero(value, 1e-8f) is true, else
                // 0.
                case '\u00C7': // uno se e' zero
                    if (nmulti != 1)
                        return -106;
                    dm = CadLibrary.tg_parmzero(fparmulti[0], 1e-8f) ? 1d : 0d;
                    fpar[0] = dm;
                    break;
                // Up to three arguments: the value is raised to at least the second, then lowered
                // to at most the third. So [15;0;10] gives 10 and [-2;0;10] gives 0, and a single
                // argument is returned unchanged.
                case '\u00C8':  // Clamp min max
                    if (nmulti > 3)
                        return -106;
                    fpar[0] = fparmulti[0];
                    if (nmulti > 1)
                        if (fpar[0] < fparmulti[1])
                            fpar[0] = fparmulti[1];
                    if (nmulti > 2)
                        if (fpar[0] > fparmulti[2])
                            fpar[0] = fparmulti[2];
                    break;
                default:
                    return -102;
            }
            return 0;
        }
        /// <summary>
        /// Reduces an expression in one of six ways chosen by sel and returns 0 or a negative code.
        /// Modes 0, 1, 2 and 4 work on the token lists chpar and fpar. Modes 3 and 5 rewrite the
        /// text in qpbuffer, replacing a code letter and the number after it with the computed
        /// value. Each reduction of a number-operator-number triple writes the result into the left
        /// slot and shifts the rest of both arrays two slots left.
        /// </summary>
        static short CalcolaMolt(int sel, ref string qpbuffer)
        {
            char ch, chr;
            int npos, nlf, nrf = 0, c, nsq;
            int nrett = 0;
            double fc = 0, fa, fcal = 0, farrot;
            long li1, li2;
            string ts;

            switch (sel)
            {
                // Mode 0: multiplication-level operators over the whole list, left to right, only
                // where both neighbours are number tokens. After a reduction npos steps back, so
                // the same slot, which now holds the next operator, is checked again: "8/2*3"
                // gives 4 and then 12.
                case 0:
                    for (npos = 1; true; npos++)
                    {
                        if (chpar[npos] == 0)
                            break;
                        if ("*/%?#&|".IndexOf(chpar[npos]) >= 0)
                        {
                            nlf = npos - 1;
                            nrf = npos + 1;
                            if (chpar[nlf] == 1 && chpar[nrf] == 1)
                            {
                                // For /, %, ? and # a zero right operand gives -107. In
                                // syntax-only mode it is replaced by 1 so evaluation can go on.
                                // AND and OR are not checked here.
                                if ("/%?#".IndexOf(chpar[npos]) >= 0 && fpar[nrf] == 0)
                                {
                                    if (!bOnlySintax)
                                    {
                                        // The error ends the scan and is returned.
                                        nrett = -107; // Errore divisione per zero;
                                        break;
                                    }
                                    fpar[nrf] = 1;
                                }
                                switch (chpar[npos])
                                {
                                    case '*':
                                        fcal = fpar[nlf] * fpar[nrf];
                                        break;
                                    case '/':
                                        fcal = fpar[nlf] / fpar[nrf];
                                        break;
                                    case '%': // Modulo
                                    case '?': // Round
                                        // '%' keeps the fraction of the quotient times the
                                        // divisor, so the sign follows the left value: 7%3 gives 1
                                        // and -7%3 gives -1, within rounding. '?' keeps the left
                                        // value unless it exceeds the right and the quotient
                                        // exceeds 1. In that case it returns that remainder
                                        // divided by the truncated quotient, plus the truncated
                                        // right value.
                                        farrot = fpar[nlf] / fpar[nrf];
                                        li1 = (long)farrot;
                                        if (chpar[npos] == '?')
                                        {
                                            fcal = fpar[nlf];
                                            if (fpar[nlf] > fpar[nrf] && farrot > 1)
                                            {
                                                fcal = (farrot - li1) * fpar[nrf];
                                                farrot = fcal / li1;
                                                fcal = farrot + (long)fpar[nrf];
                                            }
                                        }
                                        else
                                        {
                                            fcal = (farrot - li1) * fpar[nrf];
                                        }
                                        break;
                                    // '#' divides and truncates toward zero: 7#2 gives 3 and -7#2
                                    // gives -3.
                                    case '#': // intero
                                        fcal = fpar[nlf] / fpar[nrf];
                                        fcal = (long)fcal;
                                        break;
                                    // '&' and '|' truncate both values to int and combine their
                                    // bits: 6&3 gives 2 and 6|3 gives 7.
                                    case '&':
                                        li1 = (int)fpar[nlf];
                                        li2 = (int)fpar[nrf];
                                        li1 = li1 & li2;
                                        fcal = li1;
                                        break;
                                    case '|':
                                        li1 = (int)fpar[nlf];
                                        li2 = (int)fpar[nrf];
                                        li1 = li1 | li2;
                                        fcal = li1;
                                        break;
                                }
                                fpar[nlf] = fcal; // Assegna valore
                                nlf = nrf + 1;
                                while (true)
                                {
                                    chpar[nlf - 2] = chpar[nlf];
                                    fpar[nlf - 2] = fpar[nlf];
                                    if (chpar[nlf - 2] == '\0')
                                        break;
                                    nlf++;
                                }
                                npos--;
                            }
                        }
                    }
                    break;
                // Mode 4. For each '(' it meets, it walks to the first ')' after it and back to
                // the nearest '(' before that ')', so the innermost group is used even when the
                // '(' found is an outer one. That '(' becomes '{', products inside are reduced as
                // in mode 0, and the ')' becomes '}'.
                case 4:
                    for (npos = 0; true; npos++)
                    {
                        if (chpar[npos] == 0)
                            break;
                        if (chpar[npos] == '(')
                        {
                            nsq = npos + 1;
                            while (chpar[nsq] != ')')
                                nsq++;
                            nlf = nsq - 1; // Fine
                            while (chpar[nlf] != '(')
                                nlf--;
                            npos = nlf;
                            chpar[npos++] = '{';
                            while (true)
                            {
                                if (chpar[npos] == ')')
                                {
                                    chpar[npos] = '}';
                                    break; // Ok finito e non couner
                                }
                                if ("*/%?#&|".IndexOf(chpar[npos]) >= 0)
                                {
                                    nlf = npos - 1;
                                    nrf = npos + 1;
                                    if (chpar[nlf] == 1 && chpar[nrf] == 1)
                                    {
                                        if ("/%?#".IndexOf(chpar[npos]) >= 0 && fpar[nrf] == 0)
                                        {
                                            if (!bOnlySintax)
                                            {
                                                // -107 leaves the inner loop and is returned once
                                                // the scan ends.
                                                nrett = -107; // Errore divisione per zero;
                                                break;
                                            }
                                            fpar[nrf] = 1;
                                        }
                                        switch (chpar[npos])
                                        {
                                            case '*':
                                                fcal = fpar[nlf] * fpar[nrf];
                                                break;
                                            case '/':
                                                fcal = fpar[nlf] / fpar[nrf];
                                                break;
                                            case '%': // Modulo
                                            case '?': // Round
                                                farrot = fpar[nlf] / fpar[nrf];
                                                li1 = (long)farrot;
                                                if (chpar[npos] == '?')
                                                {
                                                    fcal = fpar[nlf];
                                                    if (fpar[nlf] > fpar[nrf] && farrot > 1)
                                                    {
                                                        fcal = (farrot - li1) * fpar[nrf];
                                                        farrot = fcal / li1;
                                                        fcal = farrot + (long)fpar[nrf];
                                                    }
                                                }
                                                else
                                                {
                                                    fcal = (farrot - li1) * fpar[nrf];
                                                }
                                                break;
                                            case '#': // intero
                                                fcal = fpar[nlf] / fpar[nrf];
                                                fcal = (long)fcal;
                                                break;
                                            case '&':
                                                li1 = (int)fpar[nlf];
                                                li2 = (int)fpar[nrf];
                                                li1 = li1 & li2;
                                                fcal = li1;
                                                break;
                                            case '|':
                                                li1 = (int)fpar[nlf];
                                                li2 = (int)fpar[nrf];
                                                li1 = li1 | li2;
                                                fcal = li1;
                                                break;
                                        }
                                        fpar[nlf] = fcal; // Assegna valore
                                        nlf = nrf + 1;
                                        while (true)
                                        {
                                            chpar[nlf - 2] = chpar[nlf];
                                            fpar[nlf - 2] = fpar[nlf];
                                            if (chpar[nlf - 2] == '\0')
                                                break;
                                            nlf++;
                                        }
                                        npos--;
                                    }
                                }
                                npos++;
                            }
                        }
                    }
                    break;
                // Mode 1: inside each '{' ... '}' group, + and - are reduced left to right, so
                // "{5-2+1}" gives 3 and then 4.
                case 1:
                    for (npos = 0; true; npos++)
                    {
                        if (chpar[npos] == '\0')
                            break;
                        if (chpar[npos] == '{') // Nuova equazione
                        {
                            npos++;
                            while (true)
                            {
                                if (chpar[npos] == '}')
                                    break;
                                if (chpar[npos] == '+' || chpar[npos] == '-')
                                {
                                    nlf = npos - 1;
                                    nrf = npos + 1;
                                    if (chpar[nlf] == 1 && chpar[nrf] == 1)
                                    {
                                        fcal = chpar[npos] == '+' ? fpar[nlf] + fpar[nrf] : fpar[nlf] - fpar[nrf];
                                        fpar[nlf] = fcal; // Assegna valore
                                        nlf = nrf + 1;
                                        while (true)
                                        {
                                            chpar[nlf - 2] = chpar[nlf];
                                            fpar[nlf - 2] = fpar[nlf];
                                            if (chpar[nlf - 2] == '\0')
                                                break;
                                            nlf++;
                                        }
                                        npos--;
                                    }
                                }
                                npos++;
                            }
                        }
                    }
                    break;
                // Mode 2: the same for + and - over the whole list, starting at slot 1 because an
                // operator needs a left operand.
                case 2:
                    for (npos = 1; true; npos++)
                    {
                        if (chpar[npos] == '\0')
                            break;
                        if (chpar[npos] == '+' || chpar[npos] == '-')
                        {
                            nlf = npos - 1;
                            nrf = npos + 1;
                            if (chpar[nlf] == 1 && chpar[nrf] == 1)
                            {
                                fcal = chpar[npos] == '+' ? fpar[nlf] + fpar[nrf] : fpar[nlf] - fpar[nrf];
                                fpar[nlf] = fcal; // Assegna valore
                                nlf = nrf + 1;
                                while (true)
                                {
                                    chpar[nlf - 2] = chpar[nlf];
                                    fpar[nlf - 2] = fpar[nlf];
                                    if (chpar[nlf - 2] == '\0')
                                        break;
                                    nlf++;
                                }
                                npos--;
                            }
                        }
                    }
                    break;
                // Mode 3: for each letter of ts in turn, every occurrence directly followed by a
                // digit is computed. StrQToDouble reads the number, and nrf receives the index of
                // its last character. An uppercase letter negates the number and is handled as its
                // lowercase form, so "K30" is treated as k with -30.
                case 3:
                    ts = "OfedcsgKkLl";
                    for (c = 0; c < ts.Length; c++)
                    {
                        ch = ts[c];
                        nlf = 0;
                        while (true)
                        {
                            nlf = qpbuffer.IndexOf(ch, nlf);
                            if (nlf < 0)
                                break;
                            nlf++;
                            if (nlf == qpbuffer.Length)
                                break;
                            if (char.IsDigit(qpbuffer[nlf]))
                            {
                                chr = ch;
                                fa = StrQToDouble(qpbuffer, nlf, ref nrf);
                                if (ch < 'a')
                                {
                                    fa = -fa;
                                    chr = (char)(32 + chr);
                                }
                                // For 'k', 'c' and 't' the number is an angle. It is brought into
                                // 0..360 as in the core, so "K30" uses 330, then converted with
                                // tg_radians and passed to Math.Sin, Math.Cos or Math.Tan.
                                if (chr == 'k' || chr == 'c' || chr == 't')
                                {
                                    // Angoli tra 0 e 360 gradi
                                    while (fa > 360)
                                        fa -= 360;
                                    if (fa < 0)
                                    {
                                        while (fa < -360)
                                            fa += 360;
                                        fa += 360;
                                    }
                                    if (chr == 't')
                                    {
                                        // A tangent within 0.001 of 90 or 270 gives -113, which
                                        // stops both loops before the text is changed. In
                                        // syntax-only mode the angle is instead moved by 10 and
                                        // evaluation continues.
                                        if (Math.Abs(fa - 90) < 0.001 || Math.Abs(fa - 270) < 0.001)
                                        {
                                            if (!bOnlySintax)
                                            {
                                                nrett = -113;
                                                break;
                                            }
                                            else
                                            {
                                                fa += 10;
                                            }
                                        }
                                    }
                                    fcal = CadLibrary.tg_radians(fa);  // Da gradi a radianti
                                    switch (chr)
                                    {
                                        case 'k'://Sen
                                            fc = Math.Sin(fcal);
                                            break;
                                        case 'c':// Cos,
                                            fc = Math.Cos(fcal);
                                            break;
                                        case 't':// Tan
                                            fc = Math.Tan(fcal);
                                            break;
                                    }
                                }
                                else
                                {
                                    // For 'd' and 'e', a value outside -1..1 gives -108 before
                                    // Math.Asin or Math.Acos is called; the 'd', 'e' and 'f'
                                    // results go through tg_degrees.
                                    if (chr == 'd' || chr == 'e')
                                    {
                                        if (Math.Abs(fa) > 1)
                                        {
                                            nrett = -108;
                                            break;
                                        }
                                    }
                                    switch (chr)
                                    {
                                        case 'd':// ArcSin,
                                            fcal = Math.Asin(fa);
                                            break;
                                        case 'e':// ArcCos,
                                            fcal = Math.Acos(fa);
                                            break;
                                        case 'f':// ArcTan
                                            fcal = Math.Atan(fa);
                                            break;
                                    }
                                    // Mi riporta in gradi
                                    fc = CadLibrary.tg_degrees(fcal);
                                }
                                // nlf steps back to the letter, and the span from the letter
                                // through the last digit is replaced by the formatted value; the
                                // search for this letter then goes on from that position.
                                nlf--;
                                qpbuffer = qpbuffer.Remove(nlf, nrf - nlf + 1);
                                qpbuffer = qpbuffer.Insert(nlf,
                                    CadType.FormattaQuota(fc, 6, m_chSep));
                                if (nrett != 0)
                                    break;
                            }
                        }
                        if (nrett != 0)
                            break;
                    }
                    break;
                // Mode 5 uses the same scan and sign rule as mode 3 for the other letter codes.
                // 'p' squares, 'q' takes the square root, 'a' the absolute value, and 'i'
                // truncates toward zero. 'b' uses Math.Round, which rounds halves to even (2.5
                // gives 2), 'g' applies tg_degrees and 'n' the reciprocal.
                case 5:
                    ts = "pqaibrghnzJKLMNQR";
                    for (c = 0; c < ts.Length; c++)
                    {
                        ch = ts[c];
                        nlf = 0;
                        while (true)
                        {
                            nlf = qpbuffer.IndexOf(ch, nlf);
                            if (nlf < 0)
                                break;
                            nlf++;
                            if (nlf == qpbuffer.Length)
                                break;
                            if (char.IsDigit(qpbuffer[nlf]))
                            {
                                chr = ch;
                                fa = StrQToDouble(qpbuffer, nlf, ref nrf);
                                if (ch < 'a')
                                {
                                    fa = -fa;
                                    chr = (char)(32 + chr);
                                }
                                switch (chr)
                                {
                                    case 'p': // Quadrato
                                        fc = fa * fa;
                                        break;
                                    case 'q': //Radice quadrata
                                        // A negative root gives -109, or 0 in syntax-only mode.
                                        // The break leaves only the switch, so the text is still
                                        // rewritten before the loops stop.
                                        if (fa < 0)
                                        {
                                            if (!bOnlySintax)
                                            {
                                                nrett = -109; // Errore Negativo
                                                break;
                                            }
                                            fc = 0;     // Fittizio
                                        }
                                        else
                                            fc = Math.Sqrt(fa);
                                        break;
                                    case 'a': //Assoluto
                                        fc = Math.Abs(fa);
                                        break;
                                    case 'i': // Intero
                                        fc = (long)fa;
                                        break;
                                    case 'b':
                                        fc = Math.Round(fa);
                                        break;
                                    case 'g':
                                        fc = CadLibrary.tg_degrees(fa);
                                        break;
                                    case 'n':
                                        // A zero argument gives -107 unless syntax-only mode is
                                        // on.
                                        if (fa == 0)
                                        {
                                            if (!bOnlySintax)
                                            {
                                                nrett = -107; // Errore divisione per zero;
                                                break;
                                            }
                                            fa = 0;     // Fittizio
                                        }
                                        else
                                            fc = 1 / fa;  // Reciproco
                                        break;
                                    // 'z' gives 1 when the whole part of the magnitude is odd: 7.9
                                    // gives 1 and 8 gives 0.
                                    case 'z':
                                        // Uno se dispari
                                        fa = Math.Abs(fa);
                                        li1 = (long)fa;
                                        li2 = li1 / 2;
                                        fc = ((li2 * 2) < li1) ? 1 : 0;
                                        break;
                                    default:  // Nulla
                                        break;
                                }
                                nlf--;
                                qpbuffer = qpbuffer.Remove(nlf, nrf - nlf + 1);
                                qpbuffer = qpbuffer.Insert(nlf, CadType.FormattaQuota(fc, 6, m_chSep));
                                if (nrett != 0)
                                    break;
                            }
                        }
                        if (nrett != 0)
                            break;
                    }
                    break;
                default:
                    break;
            }
            return (short)nrett;
        }
        /// <summary>
        /// Reads a number when the caller does not need the index where it ends.
        /// </summary>
        static double StrQToDouble(string pbufread, int nStart)
        {
            int nlast = 0;
            return StrQToDouble(pbufread, nStart, ref nlast);
        }
        /// <summary>
        /// Reads an optional sign, then a run of digits and separators starting at nStart. It
        /// converts the run with CastToDbl (0 as default) and sets nLast to the index of its last
        /// character: from index 0 of "12.5+3" it reads "12.5" and sets nLast to 3. Null or empty
        /// text, a start out of range, or a start character that is neither sign nor digit gives 0,
        /// with nLast left at nStart.
        /// </summary>
        static double StrQToDouble(string pbufread, int nStart, ref int nLast)
        {

            int n;
            double fa;

            nLast = nStart;
            if (string.IsNullOrEmpty(pbufread))
                return 0;
            if (nStart < 0 || nStart >= pbufread.Length)
                return 0d;
            if (pbufread[nStart] != '-' &&
                pbufread[nStart] != '+' &&
                !Char.IsDigit(pbufread[nStart]))
                return 0;

            n = nStart;
            if (pbufread[n] == '-' || pbufread[nStart] == '+')
                n++;

            // valutati solo i numeri
            while (n < pbufread.Length)
            {
                if (pbufread[n] != m_chSep &&
                    !Char.IsDigit(pbufread[n]))
                    break;
                n++;
            }
            nLast = n - 1;
            fa = CadType.CastToDbl(pbufread.Substring(nStart, n - nStart), 0d);

            return fa;
        }
    }
}
