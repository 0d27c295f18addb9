using System;

using hsnLdkMtt9W3LiVovy;
namespace RalneVo.CadGeos.v2
{
	/// <summary>
	/// Classe di applicazione della compensazione raggio.
	/// </summary>
    public static class CadCorr
    {
        #region variabili statiche

        /// <summary>
        /// Shared working state for CorrProfile and RfProfile. It is rebuilt on each CorrProfile
        /// call and set to null on every failure return, so calls must not overlap.
        /// </summary>
        private static int m_rfItems = 0;
        private static CadRfOne[] m_RfList = null;
        private static string m_LastError = "";

        #endregion

        #region proprieta

        /// <summary>
        /// Restituisce l'ultimo errore riscontrato (ad es. nelle varie procedure di DLL MDL).
        /// </summary>
        public static string LastError { get { return m_LastError; } }
        #endregion

        #region funzioni pubbliche

        #region compensazione
        /// <summary>
        /// Applica la compensazione-raggio alla geometria di tipi "linea" e "arco" (profilo aperto), 
        /// restituendo il relativo profilo valido.
        /// Le linee devono trovarsi nello stesso piano "orientabile",
        /// e devono essere consecutive.
        /// </summary>
        /// <remarks>
        /// La funzione restituisce "NON_LAVORO" ed il relativo dettaglio in "LastError",
        /// se la chiave di licenza non è valida (vedi <see cref="CadPnt.SetLicenseKey"/>.
        /// </remarks>
        /// <param name="side">Lato di applicazione della compensazione (sinistro, destro) secondo il senso di percorrenza della geometria.</param>
        /// <param name="rf">Raggio dell'elemento compensante (fresa).</param>
        /// <param name="epsQ">Tolleranza ridotta di elaborazione.</param>
        /// <param name="bCorner">
        ///   False = il raggio di fresa tra le geometrie adiacenti è sempre tangente e tutte le geo del profilo compensato se arco devono avere
        ///           un raggio maggiore di quello della fresa.
        ///   True =  il raggio è riaggiustato per consentire l'accoppiamento delle geo anche se tangenti.</param>
        /// <param name="bReduce">
        ///   False = in caso di errore nell'applicazione della compensazione il programma restituisce un errore.
        ///   True = in caso di errore nell'applicazione della comp il programma prova la soluzione togliendo l'ultima geo e riprovando.
        ///   La compensazione geometrica può essere troppo stretta tra due geo (fs. vedi errore specifico). (N.b. Le rampe senza comp.
        ///                                   geometrica associate alla funzione succitata non saranno prese in considerazione.)</param>
        /// <param name="varLines">
        ///   Variant in cui le righe rappresentano i profili di input e le colonne:
        ///           per le linee: [i,0]=10(tipo linea),[i,1]=X,[i,2]=Y,[i,3]=Z,zero se non presente
        ///           per archi orario:  [i,0]=11(tipo arco orario),[i,1]=X finale,[i,2]=Y finale,[i,3]=Z finale,[i,4]=I,[i,5]=J
        ///           per archi antiorario: [i,0]=12(tipo arco antiorario),[i,1]=X finale,[i,2]=Y finale,[i,3]=Z finale,[i,4]=I,[i,5]=J
        /// </param>
        /// <param name="bArcAdjust">Valenza solo se la geometria è un arco.
        ///   True = in caso il raggio non consenta di effettuare la compensazione,restituisce il valore ottimale per quella geometria.
        ///   False = in caso di errore restituisce solo la condizione di errore.</param>
        /// <param name="varRes">
        ///   Variant bidimensionale con le geo compensate.Righe: 0=titoli. 
        ///   Colonna: [-,0]=tipo(vedi check raggio fresa per tipologia profili
        ///                                     [-,1]=X iniziale
        ///                                     [-,2]=Y iniziale
        ///                                     [-,3]=Z iniziale
        ///                                     [-,4]=I centro in caso di arco altrimenti 0.
        ///                                     [-,5]=J centro in caso di arco altrimenti 0.
        ///                                     [-,6]=riga cad di inserimento,in caso vi sia stata un corrispondenza con una entità (punto).
        ///   </param>
        /// <param name="nRowErr">
        ///   In caso di errore restituisce l'indice di riga della geo in cui si è riscontrato l'errore,negativo in caso contrario.
        /// </param>
        /// <returns>Errore nell'applicazione della correzione.</returns>
        public static CAD_RFRET CorrProfile(CAD_SIDE side, double rf, double epsQ, bool bCorner, bool bReduce, double[,] varLines, bool bArcAdjust, ref double[,] varRes, ref int nRowErr)
        {
            // Same compensation with no entry or exit ramps.
            return CorrProfile(side, rf, epsQ, false, false, bCorner, bReduce, varLines, bArcAdjust, ref varRes, ref nRowErr);
        }

        /// <summary>
        /// Applica la compensazione-raggio alla geometria di tipi "linea" e "arco" (profilo aperto), 
        /// restituendo il relativo profilo valido.
        /// Le linee devono trovarsi nello stesso piano "orientabile",
        /// e devono essere consecutive.
        /// </summary>
        /// <remarks>
        /// La funzione restituisce "NON_LAVORO" ed il relativo dettaglio in "LastError",
        /// se la chiave di licenza non è valida (vedi <see cref="CadPnt.SetLicenseKey"/>.
        /// </remarks>
        /// <param name="side">Lato di applicazione della compensazione (sinistro, destro) secondo il senso di percorrenza della geometria.</param>
        /// <param name="rf">Raggio dell'elemento compensante (fresa).</param>
        /// <param name="epsQ">Tolleranza ridotta di elaborazione.</param>
        /// <param name="bGradualOpen">True se prima della prima geometria deve essere aggiunta una cosidetta rampa lineare di entrata pari al raggio
        ///   fresa. (La geo relativa deve essere una linea).</param>
        /// <param name="bGradualClose">True se dopo l'ultima geometria deve essere aggiunta una cosidetta rampa lineare di uscita pari al raggio fresa.
        ///   (La geo relativa deve essere una linea).</param>
        /// <param name="bCorner">
        ///   False = il raggio di fresa tra le geometrie adiacenti è sempre tangente e tutte le geo del profilo compensato se arco devono avere
        ///           un raggio maggiore di quello della fresa.
        ///   True =  il raggio è riaggiustato per consentire l'accoppiamento delle geo anche se tangenti.</param>
        /// <param name="bReduce">
        ///   False = in caso di errore nell'applicazione della compensazione il programma restituisce un errore.
        ///   True = in caso di errore nell'applicazione della comp il programma prova la soluzione togliendo l'ultima geo e riprovando.
        ///   La compensazione geometrica può essere troppo stretta tra due geo (fs. vedi errore specifico). (N.b. Le rampe senza comp.
        ///                                   geometrica associate alla funzione succitata non saranno prese in considerazione.)</param>
        /// <param name="varLines">
        ///   Variant in cui le righe rappresentano i profili di input e le colonne:
        ///           per le linee: [i,0]=10(tipo linea),[i,1]=X,[i,2]=Y,[i,3]=Z,zero se non presente
        ///           per archi orario:  [i,0]=11(tipo arco orario),[i,1]=X finale,[i,2]=Y finale,[i,3]=Z finale,[i,4]=I,[i,5]=J
        ///           per archi antiorario: [i,0]=12(tipo arco antiorario),[i,1]=X finale,[i,2]=Y finale,[i,3]=Z finale,[i,4]=I,[i,5]=J
        /// </param>
        /// <param name="bArcAdjust">Valenza solo se la geometria è un arco.
        ///   True = in caso il raggio non consenta di effettuare la compensazione,restituisce il valore ottimale per quella geometria.
        ///   False = in caso di errore restituisce solo la condizione di errore.</param>
        /// <param name="varRes">
        ///   Variant bidimensionale con le geo compensate.Righe: 0=titoli. 
        ///   Colonna: [-,0]=tipo(vedi check raggio fresa per tipologia profili
        ///                                     [-,1]=X iniziale
        ///                                     [-,2]=Y iniziale
        ///                                     [-,3]=Z iniziale
        ///                                     [-,4]=I centro in caso di arco altrimenti 0.
        ///                                     [-,5]=J centro in caso di arco altrimenti 0.
        ///                                     [-,6]=riga cad di inserimento,in caso vi sia stata un corrispondenza con una entità (punto).
        ///   </param>
        /// <param name="nRowErr">
        ///   In caso di errore restituisce l'indice di riga della geo in cui si è riscontrato l'errore,negativo in caso contrario.
        /// </param>
        /// <returns>Errore nell'applicazione della correzione.</returns>
        public static CAD_RFRET CorrProfile(CAD_SIDE side, double rf, double epsQ, bool bGradualOpen, bool bGradualClose, bool bCorner, bool bReduce, double[,] varLines, bool bArcAdjust, ref double[,] varRes, ref int nRowErr)
        {

            CAD_RFRET nRet;
            int nRows = 0;
            int nCols = 0;
            int i = 0;
            int j = 0;
            short nt = 0;
            CAD_ARC3D arc = new CAD_ARC3D();
            CAD_LINE2D lin1 = new CAD_LINE2D();
            CAD_LINE2D lin2 = new CAD_LINE2D();

            // Clears the message first, so a stale text from an earlier call never accompanies
            // this call's result.
            WriteLastError(CAD_RFRET.NON_LAVORO, "");
            if (!CadPnt.IsLicenseKey )
                return WriteLastError(CAD_RFRET.NON_LAVORO, dlLFmbU8fZgjw22Fes.U43RJ2rilf(0));
            // nRowErr and varRes are reset before any later check can fail, so a failure never
            // returns a previous result.
            nRowErr = -1;
            varRes = null;
            // A radius within epsQ of zero is rejected without setting a message.
            if (Math.Abs(rf) < epsQ)
                return CAD_RFRET.RAGGIO_NULLO;
			if (varLines == null || varLines.Rank != 2)
			    return WriteLastError(CAD_RFRET.NON_LAVORO, dlLFmbU8fZgjw22Fes.U43RJ2rilf(48));
            nRows = varLines.GetLength(0);
            nCols = varLines.GetLength(1);
            if (nCols < 6)
                return WriteLastError(CAD_RFRET.NON_LAVORO, dlLFmbU8fZgjw22Fes.U43RJ2rilf(130));
            // Row 0 only carries the start point, so at least two rows are needed for one element.
            // Each ramp needs one more row. Example: both ramps need 4 rows (start, entry ramp,
            // one element, exit ramp).
            if (nRows < 2 || ((bGradualOpen & bGradualClose) == true && nRows < 4)
			    || ((bGradualOpen | bGradualClose) == true && nRows < 3))
                return WriteLastError(CAD_RFRET.NON_LAVORO, dlLFmbU8fZgjw22Fes.U43RJ2rilf(190));
			// Only columns 0 to 5 are read; the seventh column exists only in the output.
			nCols = 6;
			m_RfList = new CadRfOne[nRows];
            if (m_RfList == null || m_RfList.Length != nRows)
			{
			    m_RfList = null;
			    return WriteLastError(CAD_RFRET.NON_LAVORO, dlLFmbU8fZgjw22Fes.U43RJ2rilf(258));
			}
			// Columns are read relative to the array's lower bound; rows are read from index 0.
			int nLB2 = varLines.GetLowerBound(1);
			j = 0;
			nRet = CAD_RFRET.INTERSEZIONE;
			CAD_PNT3D pnt0 = new CAD_PNT3D();
			CAD_PNT3D pnt2 = new CAD_PNT3D();
			CAD_ARC3D arcApp3D = new CAD_ARC3D();
            bool bchange = false;
			m_rfItems = 0;
			// Row 0's type is never read, because it only sets the start point. Reading stops at
			// the first later row whose type is not 10, 11 or 12, and rows past it are ignored.
			for (i = 0; i < nRows; i++)
			{
				nRowErr = i;
                // Defaults are set before the type check, so a row that stops the scan still reads
                // as untyped with no fillet.
                m_RfList[i].tpn = 0;
                m_RfList[i].tpnRac = 10;
				j = 0;
				if (i > 0)
				{
				    j = (int)varLines[i, nLB2];
				    if (j != 10 && j != 11 && j != 12)
				        break;
				}
				m_rfItems++;
				m_RfList[i].tpn = (short)j;
				m_RfList[i].nProg = i;
				pnt0.PntSet(varLines[i, nLB2 + 1], varLines[i, nLB2 + 2], varLines[i, nLB2 + 3]);
				if (i == 0)
				{
				    // The start row has the same start and end point.
				    m_RfList[i].ep = m_RfList[i].sp = pnt0;
				}
				else
				{
    				// Each element starts where the previous row ended.
    				m_RfList[i].sp = pnt2;
    				m_RfList[i].c_sp.PntSet(pnt2.x, pnt2.y);
    				m_RfList[i].ep = pnt0;
    				m_RfList[i].c_ep.PntSet(pnt0.x, pnt0.y);
				    if (j == 10)
				    {
    				    // tpnArc = 1 marks coincident start and end within epsQ: a zero-length
    				    // line, or a full circle for an arc.
    				    m_RfList[i].tpnArc = (byte)((Math.Abs(m_RfList[i].sp.x - m_RfList[i].ep.x) < epsQ) && (Math.Abs(m_RfList[i].sp.y - m_RfList[i].ep.y) < epsQ) ? (byte)1 : (byte)0);
				    }
				    else
				    {
    				    m_RfList[i].cp.PntSet(varLines[i, nLB2 + 4], varLines[i, nLB2 + 5]);
    				    m_RfList[i].tpnArc = (byte)((Math.Abs(m_RfList[i].sp.x - m_RfList[i].ep.x) < epsQ) && (Math.Abs(m_RfList[i].sp.y - m_RfList[i].ep.y) < epsQ) ? (byte)1 : (byte)0);
    				    // An arc the adjustment cannot fix stops the scan with NOK_RAGGIO1 at that
    				    // row. Only the success flag of the adjustment is used here.
    				    if (bArcAdjust == true)
    				    {
                            arcApp3D.sp = m_RfList[i].sp;
                            arcApp3D.ep = m_RfList[i].ep;
                            arcApp3D.cp = m_RfList[i].cp;
                            // Type 11 (clockwise) maps to sr 0 and type 12 to sr 1, the same
                            // convention used by every CorrRaggio overload.
                            arcApp3D.sr = (j == 11 ? (short)0 : (short)1);
                            bchange = false;
                            if (arcApp3D.ArcAdjust(ref bchange) == false)
                            {
                                nRet = CAD_RFRET.NOK_RAGGIO1;
                                nRowErr = i;
                                break;
                            }
    				    }
				    }
				}
				pnt2 = pnt0;
			}
			if (nRet != CAD_RFRET.INTERSEZIONE)
			{
				m_RfList = null;
				return nRet;
			}
			nRowErr = -1;
			// The minimum-row rule is repeated on the rows actually accepted, since the scan may
			// have stopped early.
			nRows = m_rfItems;
			if (nRows < 2 || ((bGradualOpen & bGradualClose) == true && nRows < 4)
			    || ((bGradualOpen | bGradualClose) == true && nRows < 3))
            {
				m_RfList = null;
                return WriteLastError(CAD_RFRET.NON_LAVORO, dlLFmbU8fZgjw22Fes.U43RJ2rilf(190));
            }
            bool bOpen = bGradualOpen;
            bool bEnd = bGradualClose;
            // A requested ramp is kept only when its row is a non-degenerate line. Otherwise the
            // flag is dropped silently and that row is compensated like any other.
            if (bOpen == true)
            {
                if (m_RfList[1].tpn != 10 || m_RfList[1].tpnArc > 0)
                    bOpen = false;
            }
            if (bEnd == true)
            {
                if (m_RfList[m_rfItems - 1].tpn != 10 || m_RfList[m_rfItems - 1].tpnArc > 0)
                    bEnd = false;
            }
            // A single element has no neighbour to join, so it is offset alone and the start row
            // takes the element's compensated start.
            if (nRows == 2)
            {
                if (m_RfList[1].tpn == 10)
                {
                    lin1.p1.PntSet(m_RfList[1].sp.x, m_RfList[1].sp.y);
                    lin1.p2.PntSet(m_RfList[1].ep.x, m_RfList[1].ep.y);
                    nRet = CorrRaggio2Pnt(side, rf, epsQ, lin1, ref lin2);
                    m_RfList[0].c_sp.x = m_RfList[1].c_sp.x = lin2.p1.x;
                   	m_RfList[0].c_sp.y = m_RfList[1].c_sp.y = lin2.p1.y;
                    m_RfList[1].c_ep.x = lin2.p2.x;
                    m_RfList[1].c_ep.y = lin2.p2.y;
                }
                else
                {
                    arc.sp = m_RfList[1].sp;
                    arc.ep = m_RfList[1].ep;
                    arc.cp = m_RfList[1].cp;
                    arc.sr = (short)(m_RfList[1].tpn == 11 ? 0 : 1);
                    nRet = CorrRaggio2Pnt(side, rf, epsQ, arc, ref arcApp3D);
                    m_RfList[0].c_sp.x = m_RfList[1].c_sp.x = arcApp3D.sp.x;
                   	m_RfList[0].c_sp.y = m_RfList[1].c_sp.y = arcApp3D.sp.y;
                    m_RfList[1].c_ep.x = arcApp3D.ep.x;
                    m_RfList[1].c_ep.y = arcApp3D.ep.y;
                    // A compensated arc whose start and end coincide is flagged 1 here.
                    m_RfList[1].c_tpnArc = (byte)((Math.Abs(m_RfList[1].c_sp.x - m_RfList[1].c_ep.x) < epsQ) 
                        && (Math.Abs(m_RfList[1].c_sp.y - m_RfList[1].c_ep.y) < epsQ) ? (byte)1 : (byte)0);
                }
                m_RfList[1].c_rfmode = 0;
                m_RfList[1].tpnRac = 10;
            }
            else
            {
			    nRet = RfProfile(side, rf, epsQ, bCorner, bReduce, bOpen, bEnd, ref nRowErr);
            }
			if (nRet != CAD_RFRET.INTERSEZIONE)
			{
				m_RfList = null;
				return WriteLastError(nRet, dlLFmbU8fZgjw22Fes.U43RJ2rilf(288));
			}
			// Output sizing: nt starts at 1 for the start row, then each kept element adds one row
			// and each fillet one more. Example: three kept elements with one fillet give nt = 5,
			// and the array has 6 rows including the header.
			nRet = CAD_RFRET.INTERSEZIONE;
            nt = 1;
            for (i = 1; i < nRows; i++)
            {
                if (m_RfList[i].c_rfmode <= 0)
                {
                    nt += 1;
                    if (m_RfList[i].tpnRac != 10)
                        nt += 1;
                }
            }
			nRowErr = -1;
            varRes = new double[(int)nt + 1, (int)(nCols = 7)];
			if (varRes == null || varRes.GetLength(0) != nt + 1)
			{
				m_RfList = null;
				varRes = null;	
				return WriteLastError(CAD_RFRET.NON_LAVORO, dlLFmbU8fZgjw22Fes.U43RJ2rilf(258));
			}
			i = 0;
			nt = 0;
            // Row 0 of the result is a header holding the column indexes 0 to 6.
            varRes[nt, nCols = 0] = 0;
            varRes[nt, nCols += 1] = 1;
            varRes[nt, nCols += 1] = 2;
            varRes[nt, nCols += 1] = 3;
            varRes[nt, nCols += 1] = 4;
            varRes[nt, nCols += 1] = 5;
            varRes[nt, nCols += 1] = 6;
			nt += 1;
            // The first data row is a line to the compensated start, with I/J zero and the start
            // row's index.
            varRes[nt, nCols = 0] = 10;
            varRes[nt, nCols += 1] = pnt0.x = m_RfList[i].c_sp.x;
            varRes[nt, nCols += 1] = pnt0.y = m_RfList[i].c_sp.y;
            varRes[nt, nCols += 1] = m_RfList[i].sp.z;
            varRes[nt, nCols += 1] = 0;
            varRes[nt, nCols += 1] = 0;
            varRes[nt, nCols += 1] = m_RfList[i].nProg;
			nt += 1;
			for (i = 1; i < nRows; i++)
			{
				if (m_RfList[i].c_rfmode <= 0)
				{
					varRes[nt, nCols = 0] = (int)m_RfList[i].tpn;
					// An arc whose compensated form collapsed (c_tpnArc 2) is written as a line.
					if (m_RfList[i].tpn != 10 && m_RfList[i].c_tpnArc == 2)
						varRes[nt, nCols] = 10;
					// A zero-length input line repeats the last written point, so it produces no
					// motion.
					if (m_RfList[i].tpn == 10 && m_RfList[i].tpnArc > 0)
					{
						varRes[nt, nCols += 1] = pnt0.x; 
						varRes[nt, nCols += 1] = pnt0.y;
					}
					else
					{
						// pnt0 tracks the last written end point for the next degenerate line.
						varRes[nt, nCols += 1] = pnt0.x = m_RfList[i].c_ep.x; 
						varRes[nt, nCols += 1] = pnt0.y = m_RfList[i].c_ep.y;
					}
                    varRes[nt, nCols += 1] = m_RfList[i].ep.z;
                    // Lines never set cp, so their I/J columns stay zero from the array
                    // allocation.
                    varRes[nt, nCols += 1] = m_RfList[i].cp.x;
                    varRes[nt, nCols += 1] = m_RfList[i].cp.y;
                    varRes[nt, nCols += 1] = m_RfList[i].nProg;
					nt += 1;
                    // A fillet row runs from this element's compensated end to the next element's
                    // compensated start. It is centred on the input corner point, so its radius
                    // equals the cutter radius.
                    if (m_RfList[i].tpnRac == 11 || m_RfList[i].tpnRac == 12)
                    {
                        // Zero-length lines are skipped to reach the element that holds the
                        // compensated start.
                        int k = i + 1;
                        while (k < nRows - 1 && m_RfList[k].tpn == 10 && m_RfList[k].tpnArc > 0)
                            k++;
                        varRes[nt, nCols = 0] = (int)m_RfList[i].tpnRac;
                        varRes[nt, nCols += 1] = pnt0.x = m_RfList[k].c_sp.x; 
						varRes[nt, nCols += 1] = pnt0.y = m_RfList[k].c_sp.y;
                        varRes[nt, nCols += 1] = m_RfList[k].sp.z;
                        varRes[nt, nCols += 1] = m_RfList[i].ep.x;
                        varRes[nt, nCols += 1] = m_RfList[i].ep.y;
                        varRes[nt, nCols += 1] = m_RfList[i].nProg;
						nt += 1;
                    }
				}
			}
			
			// INTERSEZIONE is the success code.
			return nRet;
		}
		
        #endregion

        #region corrispondenze
        /// <summary>
        /// Restituisce il punto in coordinate ridotte di corrispondenza fra geometria di tipo segmento e la relativa geometria
        /// compensata di segmento con raggio <i>"rf"</i> rispetto alla direzione di percorso de segmento.
        /// Necessita del verso di abbordo tra retta compensante e retta iniziale
        /// </summary>
        /// <param name="side">Lato di applicazione della compensazione (sinistro, destro) secondo il senso di percorrenza dei segmenti.</param>
        /// <param name="rf">Raggio dell'elemento compensante (fresa).</param>
        /// <param name="epsQ">Tolleranza ridotta di elaborazione.</param>
        /// <param name="linIn">Segmento in input.</param>
        /// <param name="linOut">Segmento compensato nell'intorno del punto iniziale del segmento in input.</param>
        /// <returns>Errore nella determinazione del punto di corrispondenza fra unico segmento in input e relativo segmento compensato.</returns>
        public static CAD_RFRET CorrRaggio2Pnt(CAD_SIDE side, double rf, double epsQ, CAD_LINE2D linIn, ref CAD_LINE2D linOut)
        {
            // Offsets a single line. The second element passed to raggio_fresa is a zero-length
            // line at the end point, so the library reports the 2-3 coincidence as normal.
            WriteLastError(CAD_RFRET.NON_LAVORO, "");
            CAD_TIPO tp1 = CAD_TIPO.RF_LINEARE;
            CAD_PNT2D pnt1i = new CAD_PNT2D(linIn.p1.x, linIn.p1.y);
            CAD_PNT2D pnt1f = new CAD_PNT2D(linIn.p2.x, linIn.p2.y);
            CAD_PNT2D pcn1 = new CAD_PNT2D(0, 0);

            CAD_PNT2D pnt2f = new CAD_PNT2D(pnt1f.x, pnt1f.y);
            CAD_TIPO tp2 = CAD_TIPO.RF_CIRC_OR;
            CAD_PNT2D pcn2 = new CAD_PNT2D(0, 0);
            CAD_PNT2D pn = new CAD_PNT2D(0, 0);

            short nerr = 0;
            // |rf| is used, so the sign of rf has no effect; side alone picks the direction. A
            // tolerance below 1e-11 is replaced by 1e-8.
            CAD_RFRET nRet = (CAD_RFRET)CadLibrary.raggio_fresa(
                (short)0,
                side,
                Math.Abs(rf),
                epsQ < 1e-11f ? 1e-8f : epsQ,
                false,
                tp1,
                ref pnt1i.x,
                ref pnt1i.y,
                pcn1.x,
                pcn1.y,
                CAD_TIPO.RF_LINEARE,
                ref pnt1f.x,
                ref pnt1f.y,
                0,
                0,
                ref pnt2f.x,
                ref pnt2f.y,
                ref tp2,
                ref pn.x,
                ref pn.y,
                ref pcn2.x,
                ref pcn2.y,
                false,
                0,
                0,
                ref nerr);
            linOut.p1 = pnt1i;
            linOut.p2 = pnt1f;
            // PUNTI_COINC23 is the expected result of the zero-length second element and counts as
            // success. PUNTI_COINC123 leaves only the 1-2 coincidence to report.
            if (nRet == CAD_RFRET.PUNTI_COINC23)
                nRet = CAD_RFRET.INTERSEZIONE;
            else if (nRet == CAD_RFRET.PUNTI_COINC123)
                nRet = CAD_RFRET.PUNTI_COINC12;
            return nRet;
        }

        /// <summary>
        /// Restituisce il punto in coordinate ridotte di corrispondenza fra geometria di tipo arco e la relativa geometria
        /// compensata di un arco avente raggio <i>"rf"</i> rispetto alla direzione di percorso. L'arco deve possedere il suo raggio (preventivamente corretto).
        /// </summary>
        /// <param name="side">Lato di applicazione della compensazione (sinistro, destro) secondo il senso di percorrenza dell'arco.</param>
        /// <param name="rf">Raggio dell'elemento compensante (fresa).</param>
        /// <param name="epsQ">Tolleranza ridotta di elaborazione.</param>
        /// <param name="arcIn">Arco in input.</param>
        /// <param name="arcOut">Arco compensato nell'intorno del punto iniziale dell'arco in input.</param>
        /// <returns>Errore nella determinazione del punto di corrispondenza fra unico arco in input e relativo arco compensato.</returns>
        public static CAD_RFRET CorrRaggio2Pnt(CAD_SIDE side, double rf, double epsQ, CAD_ARC3D arcIn, ref CAD_ARC3D arcOut)
        {
            // Arc form of the single-element offset.
            WriteLastError(CAD_RFRET.NON_LAVORO, "");
            CAD_TIPO tp1 = arcIn.sr == 0 ? CAD_TIPO.RF_CIRC_OR : CAD_TIPO.RF_CIRC_AO;
            CAD_PNT2D pnt1i = new CAD_PNT2D(arcIn.sp.x, arcIn.sp.y);
            CAD_PNT2D pnt1f = new CAD_PNT2D(arcIn.ep.x, arcIn.ep.y);
            CAD_PNT2D pcn1 = new CAD_PNT2D(arcIn.cp.x, arcIn.cp.y);

            CAD_PNT2D pnt2f = new CAD_PNT2D(pnt1f.x, pnt1f.y);
            CAD_TIPO tp2 = CAD_TIPO.RF_CIRC_OR;
            CAD_PNT2D pcn2 = new CAD_PNT2D(0, 0);
            CAD_PNT2D pn = new CAD_PNT2D(0, 0);

            short nerr = 0;
            CAD_RFRET nRet = (CAD_RFRET)CadLibrary.raggio_fresa(
                (short)0,
                side,
                Math.Abs(rf),
                epsQ < 1e-11f ? 1e-8f : epsQ,
                false,
                tp1,
                ref pnt1i.x,
                ref pnt1i.y,
                pcn1.x,
                pcn1.y,
                CAD_TIPO.RF_LINEARE,
                ref pnt1f.x,
                ref pnt1f.y,
                0,
                0,
                ref pnt2f.x,
                ref pnt2f.y,
                ref tp2,
                ref pn.x,
                ref pn.y,
                ref pcn2.x,
                ref pcn2.y,
                false,
                0,
                0,
                ref nerr);
            // Only sp and ep of arcOut are written; its centre, direction and z keep the caller's
            // values.
            arcOut.sp.PntSet(pnt1i);
            arcOut.ep.PntSet(pnt1f);
            if (nRet == CAD_RFRET.PUNTI_COINC23)
                nRet = CAD_RFRET.INTERSEZIONE;
            else if (nRet == CAD_RFRET.PUNTI_COINC123)
                nRet = CAD_RFRET.PUNTI_COINC12;
            return nRet;
        }

        /// <summary>
        /// Effettua, con raggio predefinito, la correzione fra geometrie di tipo lineare e/o arco
        /// al fine di raccordare tali geometrie, informazioni per la generazione dello stesso,
        /// restituendo eventuali lineari/archi correttamente compensati.
        /// Le geometrie devono trovarsi tutte nello stesso piano "orientabile".
        /// </summary>
        /// <param name="side">Lato di applicazione della compensazione (sinistro, destro) secondo il senso di percorrenza.</param>
        /// <param name="rf">Raggio dell'elemento compensante (fresa).</param>
        /// <param name="epsQ">Tolleranza ridotta di elaborazione.</param>
        /// <param name="bCorner">FALSE = il raggio di fresa tra le geometrie adiacenti è sempre tangente.
        ///   TRUE = il raggio è riaggiustato per consentire l'accoppiamento delle geo anche se tangenti.</param>
        /// <param name="lin1">Geometria lineare iniziale.</param>
        /// <param name="lin2">Geometria lineare finale.</param>
        /// <param name="lin1Out">Geometria lineare corretta iniziale(in caso di raccordo).</param>
        /// <param name="lin2Out">Geometria lineare corretta finale(in caso di raccordo).</param>
        /// <param name="arcRac">Geometria di raccordo fra le due passate in input.</param>
        /// <param name="pnt_pre">TRUE = forza la correzione secondo il punto nelle vicinanze del punto corretto.</param>
        /// <param name="pntPre">Punto guida per la correzione(facoltativo)</param>
        /// <param name="nErr">
        ///   In caso di errore nella correzione riporta la motivazione di tale errore. Vedi <see cref="CorrProfile"/>.
        /// </param>
        /// <returns>Errore nella correzione.</returns>
        public static CAD_RFRET CorrRaggio3Pnt(CAD_SIDE side, double rf, double epsQ, bool bCorner,
            CAD_LINE2D lin1, CAD_LINE2D lin2, ref CAD_LINE2D lin1Out, ref CAD_LINE2D lin2Out, ref CAD_ARC3D arcRac, bool pnt_pre, CAD_PNT2D pntPre, ref short nErr)
        {

            // Joins two offset lines. The outputs start as copies of the inputs and are left
            // unchanged for any result not handled below.
            WriteLastError(CAD_RFRET.NON_LAVORO, "");
            lin1Out = lin1;
            lin2Out = lin2;
            CAD_TIPO tp1 = CAD_TIPO.RF_LINEARE;
            CAD_PNT2D pnt1i = new CAD_PNT2D(lin1.p1.x, lin1.p1.y);
            CAD_PNT2D pnt1f = new CAD_PNT2D(lin1.p2.x, lin1.p2.y);
            CAD_PNT2D pcn1 = new CAD_PNT2D(0, 0);

            CAD_TIPO tp2 = CAD_TIPO.RF_LINEARE;
            CAD_PNT2D pnt2f = new CAD_PNT2D(lin2.p2.x, lin2.p2.y);
            CAD_PNT2D pcn2 = new CAD_PNT2D(0, 0);

            CAD_TIPO nTpArc = CAD_TIPO.RF_CIRC_OR;
            CAD_PNT2D pnt2app2D = new CAD_PNT2D();
            CAD_PNT2D pnt2pcn2D = new CAD_PNT2D();
            CAD_RFRET nRet = (CAD_RFRET)CadLibrary.raggio_fresa(
                (short)0,
                side,
                Math.Abs(rf),
                epsQ < 1e-11f ? 1e-8f : epsQ,
                bCorner,
                tp1,
                ref pnt1i.x,
                ref pnt1i.y,
                pcn1.x,
                pcn1.y,
                tp2,
                ref pnt1f.x,
                ref pnt1f.y,
                pcn2.x,
                pcn2.y,
                ref pnt2f.x,
                ref pnt2f.y,
                ref nTpArc,
                ref pnt2app2D.x,
                ref pnt2app2D.y,
                ref pnt2pcn2D.x,
                ref pnt2pcn2D.y,
                pnt_pre,
                pntPre.x,
                pntPre.y,
                ref nErr);
            // NON_LAVORO: the two offset elements are returned separately, and the second starts
            // at its own offset point, not at a shared corner.
            if (nRet == CAD_RFRET.NON_LAVORO)
            {
                lin1Out.p1 = pnt1i;
                lin1Out.p2 = pnt1f;
                lin2Out.p1 = pnt2app2D;
                lin2Out.p2 = pnt2f;
            }
            else if (nRet == CAD_RFRET.PUNTI_COINC12 || nRet == CAD_RFRET.PUNTI_COINC23 || (short)nRet == 0)
            {
                lin1Out.p1 = pnt1i;
                lin1Out.p2 = pnt1f;
                lin2Out.p1 = pnt1f;
                lin2Out.p2 = pnt2f;
            }
            else if (nRet == CAD_RFRET.RACCORDO)
            {
                lin1Out.p1 = pnt1i;
                lin1Out.p2 = pnt2app2D;
                arcRac.sp.PntSet(pnt2app2D, 0);
                arcRac.ep.PntSet(pnt1f, 0);
                lin2Out.p1 = pnt1f;
                lin2Out.p2 = pnt2f;
                arcRac.cp = pnt2pcn2D;
                arcRac.sr = (short)(nTpArc == CAD_TIPO.RF_CIRC_OR ? 0 : 1);
                arcRac.rad = Math.Abs(rf);
            }
            return nRet;
        }
        /// <summary>
        /// Effettua, con raggio predefinito, la correzione fra geometria lineare e geometria arco
        /// al fine di raccordare tali geometrie, informazioni per la generazione dello stesso,
        /// restituendo eventuali lineari/archi correttamente compensati.
        /// Le geometrie devono trovarsi tutte nello stesso piano "orientabile".
        /// </summary>
        /// <param name="side">Lato di applicazione della compensazione (sinistro, destro) secondo il senso di percorrenza.</param>
        /// <param name="rf">Raggio dell'elemento compensante (fresa).</param>
        /// <param name="epsQ">Tolleranza ridotta di elaborazione.</param>
        /// <param name="bCorner">FALSE = il raggio di fresa tra le geometrie adiacenti è sempre tangente.
        ///   TRUE = il raggio è riaggiustato per consentire l'accoppiamento delle geo anche se tangenti.</param>
        /// <param name="lin1">Geometria lineare iniziale.</param>
        /// <param name="arc2">Geometria arco finale.</param>
        /// <param name="lin1Out">Geometria lineare corretta iniziale(in caso di raccordo).</param>
        /// <param name="arc2Out">Geometria arco corretta finale(in caso di raccordo).</param>
        /// <param name="arcRac">Geometria di raccordo fra le due passate in input.</param>
        /// <param name="pnt_pre">TRUE = forza la correzione secondo il punto nelle vicinanze del punto corretto.</param>
        /// <param name="pntPre">Punto guida per la correzione(facoltativo)</param>
        /// <param name="nErr">
        ///   In caso di errore nella correzione riporta la motivazione di tale errore. Vedi <see cref="CorrProfile"/>.
        /// </param>
        /// <returns>Errore nella correzione.</returns>
        public static CAD_RFRET CorrRaggio3Pnt(CAD_SIDE side, double rf, double epsQ, bool bCorner,
            CAD_LINE2D lin1, CAD_ARC3D arc2, ref CAD_LINE2D lin1Out, ref CAD_ARC3D arc2Out, ref CAD_ARC3D arcRac, bool pnt_pre, CAD_PNT2D pntPre, ref short nErr)
        {

            // Line-to-arc form of the join. The result handling is the same as for two lines.
            WriteLastError(CAD_RFRET.NON_LAVORO, "");
            lin1Out = lin1;
            arc2Out = arc2;
            CAD_TIPO tp1 = CAD_TIPO.RF_LINEARE;
            CAD_PNT2D pnt1i = new CAD_PNT2D(lin1.p1.x, lin1.p1.y);
            CAD_PNT2D pnt1f = new CAD_PNT2D(lin1.p2.x, lin1.p2.y);
            CAD_PNT2D pcn1 = new CAD_PNT2D(0, 0);

            CAD_TIPO tp2 = (arc2.sr == 0 ? CAD_TIPO.RF_CIRC_OR : CAD_TIPO.RF_CIRC_AO);
            CAD_PNT2D pnt2f = new CAD_PNT2D(arc2.ep.x, arc2.ep.y);
            CAD_PNT2D pcn2 = new CAD_PNT2D(arc2.cp.x, arc2.cp.y);

            CAD_TIPO nTpArc = CAD_TIPO.RF_CIRC_OR;
            CAD_PNT2D pnt2app2D = new CAD_PNT2D();
            CAD_PNT2D pnt2pcn2D = new CAD_PNT2D();
            CAD_RFRET nRet = (CAD_RFRET)CadLibrary.raggio_fresa(
                (short)0,
                side,
                Math.Abs(rf),
                epsQ < 1e-11f ? 1e-8f : epsQ,
                bCorner,
                tp1,
                ref pnt1i.x,
                ref pnt1i.y,
                pcn1.x,
                pcn1.y,
                tp2,
                ref pnt1f.x,
                ref pnt1f.y,
                pcn2.x,
                pcn2.y,
                ref pnt2f.x,
                ref pnt2f.y,
                ref nTpArc,
                ref pnt2app2D.x,
                ref pnt2app2D.y,
                ref pnt2pcn2D.x,
                ref pnt2pcn2D.y,
                pnt_pre,
                pntPre.x,
                pntPre.y,
                ref nErr);
            if (nRet == CAD_RFRET.NON_LAVORO)
            {
                lin1Out.p1 = pnt1i;
                lin1Out.p2 = pnt1f;
                arc2Out.sp.PntSet(pnt2app2D);
                arc2Out.ep.PntSet(pnt2f);
            }
            else if (nRet == CAD_RFRET.PUNTI_COINC12 || nRet == CAD_RFRET.PUNTI_COINC23 || (short)nRet == 0)
            {
                lin1Out.p1 = pnt1i;
                lin1Out.p2 = pnt1f;
                arc2Out.sp.PntSet(pnt1f);
                arc2Out.ep.PntSet(pnt2f);
            }
            else if (nRet == CAD_RFRET.RACCORDO)
            {
                lin1Out.p1 = pnt1i;
                lin1Out.p2 = pnt2app2D;
                arcRac.sp.PntSet(pnt2app2D, 0);
                arcRac.ep.PntSet(pnt1f, 0);
                arc2Out.sp.PntSet(pnt1f);
                arc2Out.ep.PntSet(pnt2f);
                arcRac.cp = pnt2pcn2D;
                arcRac.sr = (short)(nTpArc == CAD_TIPO.RF_CIRC_OR ? 0 : 1);
                arcRac.rad = Math.Abs(rf);
            }
            return nRet;
        }
        /// <summary>
        /// Effettua, con raggio predefinito, la correzione fra geometria arco e geometria lineare
        /// al fine di raccordare tali geometrie, informazioni per la generazione dello stesso,
        /// restituendo eventuali archi/lineari correttamente compensati.
        /// Le geometrie devono trovarsi tutte nello stesso piano "orientabile".
        /// </summary>
        /// <param name="side">Lato di applicazione della compensazione (sinistro, destro) secondo il senso di percorrenza.</param>
        /// <param name="rf">Raggio dell'elemento compensante (fresa).</param>
        /// <param name="epsQ">Tolleranza ridotta di elaborazione.</param>
        /// <param name="bCorner">FALSE = il raggio di fresa tra le geometrie adiacenti è sempre tangente.
        ///   TRUE = il raggio è riaggiustato per consentire l'accoppiamento delle geo anche se tangenti.</param>
        /// <param name="arc1">Geometria arco iniziale.</param>
        /// <param name="lin2">Geometria lineare finale.</param>
        /// <param name="arc1Out">Geometria arco corretto iniziale(in caso di raccordo).</param>
        /// <param name="lin2Out">Geometria lineare corretta finale(in caso di raccordo).</param>
        /// <param name="arcRac">Geometria di raccordo fra le due passate in input.</param>
        /// <param name="pnt_pre">TRUE = forza la correzione secondo il punto nelle vicinanze del punto corretto.</param>
        /// <param name="pntPre">Punto guida per la correzione(facoltativo)</param>
        /// <param name="nErr">
        ///   In caso di errore nella correzione riporta la motivazione di tale errore. Vedi <see cref="CorrProfile"/>.
        /// </param>
        /// <returns>Errore nella correzione.</returns>
        public static CAD_RFRET CorrRaggio3Pnt(CAD_SIDE side, double rf, double epsQ, bool bCorner,
            CAD_ARC3D arc1, CAD_LINE2D lin2, ref CAD_ARC3D arc1Out, ref CAD_LINE2D lin2Out, ref CAD_ARC3D arcRac, bool pnt_pre, CAD_PNT2D pntPre, ref short nErr)
        {

            // Arc-to-line form of the join. The result handling is the same as for two lines.
            WriteLastError(CAD_RFRET.NON_LAVORO, "");
            arc1Out = arc1;
            lin2Out = lin2;
            CAD_TIPO tp1 = (arc1.sr == 0 ? CAD_TIPO.RF_CIRC_OR : CAD_TIPO.RF_CIRC_AO);
            CAD_PNT2D pnt1i = new CAD_PNT2D(arc1.sp.x, arc1.sp.y);
            CAD_PNT2D pnt1f = new CAD_PNT2D(arc1.ep.x, arc1.ep.y);
            CAD_PNT2D pcn1 = new CAD_PNT2D(arc1.cp.x, arc1.cp.y);

            CAD_TIPO tp2 = CAD_TIPO.RF_LINEARE;
            CAD_PNT2D pnt2f = new CAD_PNT2D(lin2.p2.x, lin2.p2.y);
            CAD_PNT2D pcn2 = new CAD_PNT2D(0, 0);

            CAD_TIPO nTpArc = CAD_TIPO.RF_CIRC_OR;
            CAD_PNT2D pnt2app2D = new CAD_PNT2D();
            CAD_PNT2D pnt2pcn2D = new CAD_PNT2D();
            CAD_RFRET nRet = (CAD_RFRET)CadLibrary.raggio_fresa(
                (short)0,
                side,
                Math.Abs(rf),
                epsQ < 1e-11f ? 1e-8f : epsQ,
                bCorner,
                tp1,
                ref pnt1i.x,
                ref pnt1i.y,
                pcn1.x,
                pcn1.y,
                tp2,
                ref pnt1f.x,
                ref pnt1f.y,
                pcn2.x,
                pcn2.y,
                ref pnt2f.x,
                ref pnt2f.y,
                ref nTpArc,
                ref pnt2app2D.x,
                ref pnt2app2D.y,
                ref pnt2pcn2D.x,
                ref pnt2pcn2D.y,
                pnt_pre,
                pntPre.x,
                pntPre.y,
                ref nErr);
            if (nRet == CAD_RFRET.NON_LAVORO)
            {
                arc1Out.sp.PntSet(pnt1i);
                arc1Out.ep.PntSet(pnt1f);
                lin2Out.p1 = pnt2app2D;
                lin2Out.p2 = pnt2f;
            }
            else if (nRet == CAD_RFRET.PUNTI_COINC12 || nRet == CAD_RFRET.PUNTI_COINC23 || (short)nRet == 0)
            {
                arc1Out.sp.PntSet(pnt1i);
                arc1Out.ep.PntSet(pnt1f);
                lin2Out.p1 = pnt1f;
                lin2Out.p2 = pnt2f;
            }
            else if (nRet == CAD_RFRET.RACCORDO)
            {
                arc1Out.sp.PntSet(pnt1i);
                arc1Out.ep.PntSet(pnt2app2D);
                arcRac.sp.PntSet(pnt2app2D, 0);
                arcRac.ep.PntSet(pnt1f, 0);
                lin2Out.p1 = pnt1f;
                lin2Out.p2 = pnt2f;
                arcRac.cp = pnt2pcn2D;
                arcRac.sr = (short)(nTpArc == CAD_TIPO.RF_CIRC_OR ? 0 : 1);
                arcRac.rad = Math.Abs(rf);
            }
            return nRet;
        }
        /// <summary>
        /// Effettua, con raggio predefinito, la correzione fra due geometrie di tipo arco
        /// al fine di raccordare tali geometrie, informazioni per la generazione dello stesso,
        /// restituendo eventuali archi correttamente compensati.
        /// Le geometrie devono trovarsi tutte nello stesso piano "orientabile".
        /// </summary>
        /// <param name="side">Lato di applicazione della compensazione (sinistro, destro) secondo il senso di percorrenza.</param>
        /// <param name="rf">Raggio dell'elemento compensante (fresa).</param>
        /// <param name="epsQ">Tolleranza ridotta di elaborazione.</param>
        /// <param name="bCorner">FALSE = il raggio di fresa tra le geometrie adiacenti è sempre tangente.
        ///   TRUE = il raggio è riaggiustato per consentire l'accoppiamento delle geo anche se tangenti.</param>
        /// <param name="arc1">Geometria arco iniziale.</param>
        /// <param name="arc2">Geometria arco finale.</param>
        /// <param name="arc1Out">Geometria arco corretto iniziale(in caso di raccordo).</param>
        /// <param name="arc2Out">Geometria arco corretto finale(in caso di raccordo).</param>
        /// <param name="arcRac">Geometria di raccordo fra le due passate in input.</param>
        /// <param name="pnt_pre">TRUE = forza la correzione secondo il punto nelle vicinanze del punto corretto.</param>
        /// <param name="pntPre">Punto guida per la correzione(facoltativo)</param>
        /// <param name="nErr">
        ///   In caso di errore nella correzione riporta la motivazione di tale errore. Vedi <see cref="CorrProfile"/>.
        /// </param>
        /// <returns>Errore nella correzione.</returns>
        public static CAD_RFRET CorrRaggio3Pnt(CAD_SIDE side, double rf, double epsQ, bool bCorner,
            CAD_ARC3D arc1, CAD_ARC3D arc2, ref CAD_ARC3D arc1Out, ref CAD_ARC3D arc2Out, ref CAD_ARC3D arcRac, bool pnt_pre, CAD_PNT2D pntPre, ref short nErr)
        {

            // Arc-to-arc form of the join. The result handling is the same as for two lines.
            WriteLastError(CAD_RFRET.NON_LAVORO, "");
            arc1Out = arc1;
            arc2Out = arc2;
            CAD_TIPO tp1 = (arc1.sr == 0 ? CAD_TIPO.RF_CIRC_OR : CAD_TIPO.RF_CIRC_AO);
            CAD_PNT2D pnt1i = new CAD_PNT2D(arc1.sp.x, arc1.sp.y);
            CAD_PNT2D pnt1f = new CAD_PNT2D(arc1.ep.x, arc1.ep.y);
            CAD_PNT2D pcn1 = new CAD_PNT2D(arc1.cp.x, arc1.cp.y);

            CAD_TIPO tp2 = (arc2.sr == 0 ? CAD_TIPO.RF_CIRC_OR : CAD_TIPO.RF_CIRC_AO);
            CAD_PNT2D pnt2f = new CAD_PNT2D(arc2.ep.x, arc2.ep.y);
            CAD_PNT2D pcn2 = new CAD_PNT2D(arc2.cp.x, arc2.cp.y);

            CAD_TIPO nTpArc = CAD_TIPO.RF_CIRC_OR;
            CAD_PNT2D pnt2app2D = new CAD_PNT2D();
            CAD_PNT2D pnt2pcn2D = new CAD_PNT2D();
            CAD_RFRET nRet = (CAD_RFRET)CadLibrary.raggio_fresa(
                (short)0,
                side,
                Math.Abs(rf),
                epsQ < 1e-11f ? 1e-8f : epsQ,
                bCorner,
                tp1,
                ref pnt1i.x,
                ref pnt1i.y,
                pcn1.x,
                pcn1.y,
                tp2,
                ref pnt1f.x,
                ref pnt1f.y,
                pcn2.x,
                pcn2.y,
                ref pnt2f.x,
                ref pnt2f.y,
                ref nTpArc,
                ref pnt2app2D.x,
                ref pnt2app2D.y,
                ref pnt2pcn2D.x,
                ref pnt2pcn2D.y,
                pnt_pre,
                pntPre.x,
                pntPre.y,
                ref nErr);
            if (nRet == CAD_RFRET.NON_LAVORO)
            {
                arc1Out.sp.PntSet(pnt1i);
                arc1Out.ep.PntSet(pnt1f);
                arc2Out.sp.PntSet(pnt2app2D);
                arc2Out.ep.PntSet(pnt2f);
            }
            else if (nRet == CAD_RFRET.PUNTI_COINC12 || nRet == CAD_RFRET.PUNTI_COINC23 || (short)nRet == 0)
            {
                arc1Out.sp.PntSet(pnt1i);
                arc1Out.ep.PntSet(pnt1f);
                arc2Out.sp.PntSet(pnt1f);
                arc2Out.ep.PntSet(pnt2f);
            }
            else if (nRet == CAD_RFRET.RACCORDO)
            {
                arc1Out.sp.PntSet(pnt1i);
                arc1Out.ep.PntSet(pnt2app2D);
                arcRac.sp.PntSet(pnt2app2D, 0);
                arcRac.ep.PntSet(pnt1f, 0);
                arc2Out.sp.PntSet(pnt1f);
                arc2Out.ep.PntSet(pnt2f);
                arcRac.cp = pnt2pcn2D;
                arcRac.sr = (short)(nTpArc == CAD_TIPO.RF_CIRC_OR ? 0 : 1);
                arcRac.rad = Math.Abs(rf);
            }
            return nRet;
        }
        /// <summary>
        /// Restituisce l'intersezione fra due geometrie generiche di tipo lineare e/o arco, nell'intorno della
        /// coordinata minima di quota comune (min_z) fra le due geometria.
        /// Le geometrie devono trovarsi tutte nello stesso piano "orientabile".
        /// </summary>
        /// <param name="epsQ">Tolleranza ridotta di elaborazione.</param>
        /// <param name="bModo">
        ///   False=prolunga fino all'intersezione senza porvare vincoli.
        ///   True=intersezione prolungando la geometria minore fino al punto di confine con l'altra geometria.
        /// </param>
        /// <param name="tp1">Tipo della geometria iniziale.</param>
        /// <param name="pnt1i">Punto iniziale della geometria iniziale.</param>
        /// <param name="pnt1f">Punto finale della geometria iniziale.</param>
        /// <param name="pcn1">Centro della geometria iniziale in caso di arco.</param>
        /// <param name="tp2">Tipo della geometria finale.</param>
        /// <param name="pnt2i">Punto iniziale della geometria finale.</param>
        /// <param name="pnt2f">Punto finale della geometria finale.</param>
        /// <param name="pcn2">Centro della geometria finale in caso di arco.</param>
        /// <param name="pn">Punto di intersezione fra le due geometrie.</param>
        /// <returns>Errore nell'individuazione dell'intersezione fra le due geometrie.</returns>
        public static CAD_RFRET CorrPnt2dInt(double epsQ, short bModo, CAD_TIPO tp1, CAD_PNT2D pnt1i, CAD_PNT2D pnt1f, CAD_PNT2D pcn1,
            CAD_TIPO tp2, CAD_PNT2D pnt2i, CAD_PNT2D pnt2f, CAD_PNT2D pcn2, ref CAD_PNT2D pn)
        {
            // Any nonzero bModo becomes 1. The second centre value returned by DaRacACont is
            // discarded.
            WriteLastError(CAD_RFRET.NON_LAVORO, "");
            CAD_PNT2D pnt2pcn2D = new CAD_PNT2D();
            return CadLibrary.DaRacACont(epsQ < 1e-11f ? 1e-8f : epsQ, bModo == 0 ? (short)0 : (short)1,
                tp1, pnt1i.x, pnt1i.y, pnt1f.x, pnt1f.y, pcn1.x, pcn1.y,
                tp2, pnt2i.x, pnt2i.y, pnt2f.x, pnt2f.y, pcn2.x, pcn2.y,
                ref pn.x, ref pn.y, ref pnt2pcn2D.x, ref pnt2pcn2D.y);
        }
        /// <summary>
        /// Restituisce l'intersezione fra due geometrie di tipo lineare e/o arco, nell'intorno della
        /// coordinata minima di quota comune (min_z) fra le due geometria.
        /// Le geometrie devono trovarsi tutte nello stesso piano "orientabile".
        /// </summary>
        /// <param name="epsQ">Tolleranza ridotta di elaborazione.</param>
        /// <param name="bModo">
        ///   False=prolunga fino all'intersezione senza porvare vincoli.
        ///   True=intersezione prolungando la geometria minore fino al punto di confine con l'altra geometria.
        /// </param>
        /// <param name="lin1">Geometria lineare iniziale.</param>
        /// <param name="lin2">Geometria lineare finale.</param>
        /// <param name="pn">Punto di intersezione fra le due geometrie.</param>
        /// <returns>Errore nell'individuazione dell'intersezione fra le due geometrie.</returns>
        public static CAD_RFRET CorrPnt2dInt(double epsQ, short bModo, CAD_LINE2D lin1, CAD_LINE2D lin2, ref CAD_PNT2D pn)
        {
            WriteLastError(CAD_RFRET.NON_LAVORO, "");
            CAD_TIPO tp1 = CAD_TIPO.RF_LINEARE;
            CAD_TIPO tp2 = CAD_TIPO.RF_LINEARE;
            CAD_PNT2D pnt2pcn2D = new CAD_PNT2D();
            return CadLibrary.DaRacACont(epsQ < 1e-11f ? 1e-8f : epsQ, bModo == 0 ? (short)0 : (short)1,
                tp1, lin1.p1.x, lin1.p1.y, lin1.p2.x, lin1.p2.y, 0, 0,
                tp2, lin2.p1.x, lin2.p1.y, lin2.p2.x, lin2.p2.y, 0, 0,
                ref pn.x, ref pn.y, ref pnt2pcn2D.x, ref pnt2pcn2D.y);
        }
        /// <summary>
        /// Restituisce l'intersezione fra due geometrie di tipo lineare e/o arco, nell'intorno della
        /// coordinata minima di quota comune (min_z) fra le due geometria.
        /// Le geometrie devono trovarsi tutte nello stesso piano "orientabile".
        /// </summary>
        /// <param name="epsQ">Tolleranza ridotta di elaborazione.</param>
        /// <param name="bModo">
        ///   False=prolunga fino all'intersezione senza porvare vincoli.
        ///   True=intersezione prolungando la geometria minore fino al punto di confine con l'altra geometria.
        /// </param>
        /// <param name="lin1">Geometria lineare iniziale.</param>
        /// <param name="arc2">Geometria arco finale.</param>
        /// <param name="pn">Punto di intersezione fra le due geometrie.</param>
        /// <returns>Errore nell'individuazione dell'intersezione fra le due geometrie.</returns>
        public static CAD_RFRET CorrPnt2dInt(double epsQ, short bModo, CAD_LINE2D lin1, CAD_ARC3D arc2, ref CAD_PNT2D pn)
        {
            WriteLastError(CAD_RFRET.NON_LAVORO, "");
            CAD_TIPO tp1 = CAD_TIPO.RF_LINEARE;
            CAD_TIPO tp2 = (arc2.sr == 0 ? CAD_TIPO.RF_CIRC_OR : CAD_TIPO.RF_CIRC_AO);
            CAD_PNT2D pnt2pcn2D = new CAD_PNT2D();
            return CadLibrary.DaRacACont(epsQ < 1e-11f ? 1e-8f : epsQ, bModo == 0 ? (short)0 : (short)1,
                tp1, lin1.p1.x, lin1.p1.y, lin1.p2.x, lin1.p2.y, 0, 0,
                tp2, arc2.sp.x, arc2.sp.y, arc2.ep.x, arc2.ep.y, arc2.cp.x, arc2.cp.y,
                ref pn.x, ref pn.y, ref pnt2pcn2D.x, ref pnt2pcn2D.y);
        }

        /// <summary>
        /// Restituisce l'intersezione fra due geometrie di tipo lineare e/o arco, nell'intorno della
        /// coordinata minima di quota comune (min_z) fra le due geometria.
        /// Le geometrie devono trovarsi tutte nello stesso piano "orientabile".
        /// </summary>
        /// <param name="epsQ">Tolleranza ridotta di elaborazione.</param>
        /// <param name="bModo">
        ///   False=prolunga fino all'intersezione senza porvare vincoli.
        ///   True=intersezione prolungando la geometria minore fino al punto di confine con l'altra geometria.
        /// </param>
        /// <param name="arc1">Geometria arco iniziale.</param>
        /// <param name="arc2">Geometria arco finale.</param>
        /// <param name="pn">Punto di intersezione fra le due geometrie.</param>
        /// <returns>Errore nell'individuazione dell'intersezione fra le due geometrie.</returns>
        public static CAD_RFRET CorrPnt2dInt(double epsQ, short bModo, CAD_ARC3D arc1, CAD_ARC3D arc2, ref CAD_PNT2D pn)
        {
            WriteLastError(CAD_RFRET.NON_LAVORO, "");
            CAD_TIPO tp1 = (arc1.sr == 0 ? CAD_TIPO.RF_CIRC_OR : CAD_TIPO.RF_CIRC_AO);
            CAD_TIPO tp2 = (arc2.sr == 0 ? CAD_TIPO.RF_CIRC_OR : CAD_TIPO.RF_CIRC_AO);
            CAD_PNT2D pnt2pcn2D = new CAD_PNT2D();
            return CadLibrary.DaRacACont(epsQ < 1e-11f ? 1e-8f : epsQ, bModo == 0 ? (short)0 : (short)1,
                tp1, arc1.sp.x, arc1.sp.y, arc1.ep.x, arc1.ep.y, arc1.cp.x, arc1.cp.y,
                tp2, arc2.sp.x, arc2.sp.y, arc2.ep.x, arc2.ep.y, arc2.cp.x, arc2.cp.y,
                ref pn.x, ref pn.y, ref pnt2pcn2D.x, ref pnt2pcn2D.y);
        }

        /// <summary>
        /// Restituisce l'intersezione fra due geometrie di tipo lineare e/o arco, nell'intorno della
        /// coordinata minima di quota comune (min_z) fra le due geometria.
        /// Le geometrie devono trovarsi tutte nello stesso piano "orientabile".
        /// </summary>
        /// <param name="epsQ">Tolleranza ridotta di elaborazione.</param>
        /// <param name="bModo">
        ///   False=prolunga fino all'intersezione senza porvare vincoli.
        ///   True=intersezione prolungando la geometria minore fino al punto di confine con l'altra geometria.
        /// </param>
        /// <param name="arc1">Geometria arco iniziale.</param>
        /// <param name="lin2">Geometria lineare finale.</param>
        /// <param name="pn">Punto di intersezione fra le due geometrie.</param>
        /// <returns>Errore nell'individuazione dell'intersezione fra le due geometrie.</returns>
        public static CAD_RFRET CorrPnt2dInt(double epsQ, short bModo, CAD_ARC3D arc1, CAD_LINE2D lin2, ref CAD_PNT2D pn)
        {
            WriteLastError(CAD_RFRET.NON_LAVORO, "");
            CAD_TIPO tp1 = (arc1.sr == 0 ? CAD_TIPO.RF_CIRC_OR : CAD_TIPO.RF_CIRC_AO);
            CAD_TIPO tp2 = CAD_TIPO.RF_LINEARE;
            CAD_PNT2D pnt2pcn2D = new CAD_PNT2D();
            return CadLibrary.DaRacACont(epsQ < 1e-11f ? 1e-8f : epsQ, bModo == 0 ? (short)0 : (short)1,
                tp1, arc1.sp.x, arc1.sp.y, arc1.ep.x, arc1.ep.y, arc1.cp.x, arc1.cp.y,
                tp2, lin2.p1.x, lin2.p1.y, lin2.p2.x, lin2.p2.y, 0, 0,
                ref pn.x, ref pn.y, ref pnt2pcn2D.x, ref pnt2pcn2D.y);
        }
        #endregion

        #endregion

        #region funzioni private


        /// <summary>
        /// Stores the message and passes the code through, so failures can be returned in one
        /// statement.
        /// </summary>
        private static CAD_RFRET WriteLastError(CAD_RFRET nRet, string stErrore)
        {
            m_LastError = stErrore;
            return nRet;
        }

        /// <summary>
        /// Walks the working list two elements at a time: nli is the current row and nri the next
        /// non-degenerate row. It offsets both to the chosen side and fixes the current row's
        /// compensated end and any fillet. When bReduce allows it, a pair that cannot be joined is
        /// retried after marking one element as dropped (c_rfmode = 1). The result is INTERSEZIONE
        /// (0) on success. On failure the error code is returned with nRowErr set to the input row,
        /// or 0 when no row was recorded.
        /// </summary>
        private static CAD_RFRET RfProfile(CAD_SIDE side, double rf, double epsQ, bool bCorner, bool bReduce, bool bGradualOpen, bool bGradualClose, ref int nRowErr)
        {

            CAD_RFRET nRetProfile = CAD_RFRET.INTERSEZIONE;
            CAD_RFRET nRet = CAD_RFRET.INTERSEZIONE;
            CAD_RFRET nret1;
            bool bbase = true;
            bool bramp = false;
            bool bret = true;
            double xpp = 0;
            double ypp = 0;
            double xrc = 0;
            double yrc = 0;
            int ncs = 0;
            int nfound = 0;
            double xa = 0;
            double ya = 0;
            CAD_TIPO tp0 = CAD_TIPO.RF_LINEARE;
            CAD_TIPO tpa = CAD_TIPO.RF_LINEARE;
            CAD_TIPO tpb = CAD_TIPO.RF_LINEARE;
            double xa1 = 0;
            double ya1 = 0;
            double ypa = 0;
            double xpa = 0;
            double ypb = 0;
            double xpb = 0;
            double xi = 0;
            double yi = 0;
            double xf = 0;
            double yf = 0;
            double xpb1 = 0;
            double ypb1 = 0;
            double xpb2 = 0;
            double ypb2 = 0;
            double xpa3 = 0;
            double ypa3 = 0;
            short nerr = 0;
            double adim1 = 0;
            double adim2 = 0;
            double adim3 = 0;
            double adim4 = 0;
            double adim5 = 0;
            double adim6 = 0;
            double xn = 0;
            double yn = 0;
            double xcn = 0;
            double ycn = 0;
            short tpn = 0;
            short ndone = 0;

            // nendrow is the row that holds the profile start (1 when an opening ramp occupies row
            // 1). nstartrow is the last row to compensate (one less when a closing ramp occupies
            // the last row), so ramp rows are never offset here.
            int nRows = m_rfItems;
            int nendrow = 0;
            int nstartrow = nRows - 1;
            if (bGradualOpen == true)
                nendrow += 1;
            if (bGradualClose == true)
                nstartrow -= 1;
            // ntested is the row whose compensated end feeds the current pair; it starts at the
            // start-point row.
            int ntested = nendrow;
            int nli = ntested + 1;
            int nri = ntested + 2;
            while (true)
            {
                if (nli > nstartrow)
                    break;
                // ndone > 0 means this pass retries the same position after a row was dropped, so
                // the pair must be rebuilt around the dropped rows.
                if (ndone > 0)
                {
                    if (m_RfList[nli].c_rfmode > 0)
                    {
                        nRowErr = m_RfList[nli].nProg;
                        // Walk back to the nearest kept, non-degenerate row. If only the start row
                        // remains, nothing can be joined and the profile fails with NON_LAVORO.
                        do
                        {
                            nli -= 1;
                        } while (nli != nendrow && (m_RfList[nli].c_rfmode != 0 || (m_RfList[nli].tpn == 10 && m_RfList[nli].tpnArc > 0)));
                        if (nli == nendrow)
                        {
                            nRetProfile = CAD_RFRET.NON_LAVORO;
                            break;
                        }

                        // Restart from that row's compensated start, which becomes the guide point
                        // for the new pair.
                        xa = m_RfList[nli].c_sp.x;
                        ya = m_RfList[nli].c_sp.y;
                    }
                    if (m_RfList[nri].c_rfmode > 0)
                    {
                        nRowErr = m_RfList[nri].nProg;
                        // Skip forward past zero-length lines after a dropped next row. Running
                        // past nstartrow leaves no partner, so the profile fails.
                        do
                        {
                            nri += 1;
                        } while (nri <= nstartrow && (m_RfList[nri].tpn == 10 && m_RfList[nri].tpnArc > 0));
                        if (nri > nstartrow)
                        {
                            nRetProfile = CAD_RFRET.NON_LAVORO;
                            break;
                        }
                    }
                }
                else
                {
                    // On the first pass, zero-length lines at the head of the profile are skipped,
                    // because they have no direction to offset.
                    if (ntested == nendrow && m_RfList[nli].tpn == 10 && m_RfList[nli].tpnArc > 0)
                    {
                        do
                        {
                            nli += 1;
                        } while (nli <= nstartrow && (m_RfList[nli].tpn == 10 && m_RfList[nli].tpnArc > 0));
                        if (nli > nstartrow)
                        {
                            nRetProfile = CAD_RFRET.NON_LAVORO;
                            break;
                        }
                    }
                    // Find the next row that has a direction. nri = 0 means nli is the last
                    // element, and it is compensated alone.
                    nri = nli + 1;
                    for ( ; nri <= nstartrow && (m_RfList[nri].tpn == 10 && m_RfList[nri].tpnArc > 0); nri += 1)
                    {
                    }
                    if (nri > nstartrow)
                        nri = 0;
                }
                nRowErr = m_RfList[nli].nProg;
                // ncs is 3 when a following element exists (start, corner and end points are
                // passed), and 2 for the last element.
                ncs = (nri > 0 ? 3 : 2);
                tp0 = (CAD_TIPO)m_RfList[nli].tpn;
                // With no following element, the second type defaults to line (10); it is not read
                // further.
                tpa = (CAD_TIPO)(short)(nri <= 0 ? 10 : m_RfList[nri].tpn);
                // After the first successful pair, xa/ya hold the previous compensated end. bramp
                // asks raggio_fresa to keep the solution near that point.
                bramp = (bbase ? false : true);
                // A first attempt lets raggio_fresa compute both offsets and their join in one
                // call. Retries instead offset each element separately with raggio_twopoints and
                // intersect them.
                if (ndone == 0)
                {
                    xi = m_RfList[nli].sp.x;
                    yi = m_RfList[nli].sp.y;
                    xpb1 = m_RfList[nli].ep.x;
                    ypb1 = m_RfList[nli].ep.y;
                    xpb2 = xpb1;
                    ypb2 = ypb1;
                    xpa = ypa = 0;
                    xpb = ypb = 0;
                    if (ncs == 3)
                    {
                        xpb2 = m_RfList[nri].ep.x;
                        ypb2 = m_RfList[nri].ep.y;
                    }
                    if (tp0 != CAD_TIPO.RF_LINEARE)
                    {
                        xpa = m_RfList[nli].cp.x;
                        ypa = m_RfList[nli].cp.y;
                    }
                    if (ncs == 3 && tpa != CAD_TIPO.RF_LINEARE)
                    {
                        xpb = m_RfList[nri].cp.x;
                        ypb = m_RfList[nri].cp.y;
                    }

                    // xpp/ypp and xn/yn keep the uncompensated start and end of nli, and xrc/yrc
                    // its centre. These are used later to compare the input direction or sweep
                    // with the compensated one.
                    xpp = xi;
                    ypp = yi;
                    xrc = xpa;
                    yrc = ypa;
                    xn = xpb1;
                    yn = ypb1;

                    // epsQ is passed as given here. The public wrappers raise values below 1e-11
                    // to 1e-8, but this path does not.
                    nRet = (CAD_RFRET)CadLibrary.raggio_fresa(
                        0,
                        side,
                        rf,
                        epsQ,
                        false,
                        tp0,
                        ref xi,
                        ref yi,
                        xpa,
                        ypa,
                        tpa,
                        ref xpb1,
                        ref ypb1,
                        xpb,
                        ypb,
                        ref xpb2,
                        ref ypb2,
                        ref tpb,
                        ref xcn,
                        ref ycn,
                        ref xpa3,
                        ref ypa3,
                        bramp,
                        xa,
                        ya,
                        ref nerr);
                    // A radius error on the first attempt cannot be cured by dropping rows. It is
                    // reported against the element the library names: NOK_RAGGIO1 for the current
                    // element, NOK_RAGGIO2 for the next.
                    if (nRet == CAD_RFRET.NOK_RAGGIO1 || nRet == CAD_RFRET.NOK_RAGGIO2)
                    {
                        nRowErr = nRet == CAD_RFRET.NOK_RAGGIO1 ? m_RfList[nli].nProg : m_RfList[nri].nProg;
                        nRetProfile = CAD_RFRET.NOK_RAGGIO1;
                        break;
                    }
                }
                else
                {
                    xpa = ypa = 0;
                    xpb = ypb = 0;
                    xi = m_RfList[nli].sp.x;
                    yi = m_RfList[nli].sp.y;
                    xpb1 = m_RfList[nli].ep.x;
                    ypb1 = m_RfList[nli].ep.y;
                    if (ncs == 3)
                    {
                        xpb2 = m_RfList[nri].sp.x;
                        ypb2 = m_RfList[nri].sp.y;
                        xcn = m_RfList[nri].ep.x;
                        ycn = m_RfList[nri].ep.y;
                    }
                    if (tp0 != CAD_TIPO.RF_LINEARE)
                    {
                        xpa = m_RfList[nli].cp.x;
                        ypa = m_RfList[nli].cp.y;
                    }
                    if (tpa != CAD_TIPO.RF_LINEARE)
                    {
                        xpb = m_RfList[nri].cp.x;
                        ypb = m_RfList[nri].cp.y;
                    }
                    xpp = xi;
                    ypp = yi;
                    xrc = xpa;
                    yrc = ypa;
                    xn = xpb1;
                    yn = ypb1;

                    // Offsets the current element alone; xi/yi and xpb1/ypb1 become its
                    // compensated start and end.
                    CadLibrary.raggio_twopoints(
                        0,
                        side,
                        rf,
                        epsQ,
                        tp0,
                        ref xi,
                        ref yi,
                        xpa,
                        ypa,
                        ref xpb1,
                        ref ypb1);

                    // ncs is always 3 on a retry because nri was resolved above, but the
                    // single-element branch is kept for the ncs 2 case.
                    if (ncs == 3)
                    {
                        nRet = (CAD_RFRET)CadLibrary.raggio_twopoints(
                            0,
                            side,
                            rf,
                            epsQ,
                            tpa,
                            ref xpb2,
                            ref ypb2,
                            xpb,
                            ypb,
                            ref xcn,
                            ref ycn);

                        // The next element cannot be offset at this radius, so it is dropped and
                        // the pair is retried.
                        if (nRet == CAD_RFRET.NON_LAVORO)
                        {
                            m_RfList[nri].c_rfmode = 1;
                            continue;
                        }

                        // Mode 1 intersects the two offset elements, extending the shorter one up
                        // to the other. The intersection replaces the current element's
                        // compensated end.
                        nRet = (CAD_RFRET)CadLibrary.DaRacACont(
                            epsQ,
                            (short)1,
                            tp0,
                            xi,
                            yi,
                            xpb1,
                            ypb1,
                            xpa,
                            ypa,
                            tpa,
                            xpb2,
                            ypb2,
                            xcn,
                            ycn,
                            xpb,
                            ypb,
                            ref adim1,
                            ref adim2);
                        // For two lines that are nearly parallel, the intersection is rejected
                        // when it lies 1000 or more times farther away than the compensated
                        // segment is long. Example: an offset segment of length 2 with the
                        // intersection 2000 away is treated as no intersection.
                        if ((short)nRet == 0 && tp0 == CAD_TIPO.RF_LINEARE && tpa == CAD_TIPO.RF_LINEARE)
                        {
                            adim4 = CadGeo.GeoDistancePntToPnt(xi, yi, xpb1, ypb1);
                            double adim7 = CadGeo.GeoDistancePntToPnt(xi, yi, adim1, adim2);
                            adim5 = CadGeo.GeoDistancePntToPnt(xi, yi, xpb1, ypb1);
                            adim6 = CadGeo.GeoDistancePntToPnt(xpb1, ypb1, adim1, adim2);
                            if (adim7 >= adim4 * 1000 || adim6 >= adim5 * 1000)
                                nRet = CAD_RFRET.NON_LAVORO;
                        }
                        // With no usable intersection, both elements of the pair are dropped and
                        // the loop retries.
                        if ((short)nRet != 0)
                        {
                            m_RfList[nri].c_rfmode = 1;
                            m_RfList[nli].c_rfmode = 1;
                            continue;
                        }
                        xpb1 = adim1;
                        ypb1 = adim2;
                        nRet = CAD_RFRET.INTERSEZIONE;
                        nerr = 0;
                    }
                    else
                    {
                        xpb2 = xpb1;
                        ypb2 = ypb1;
                        nRet = CAD_RFRET.INTERSEZIONE;
                    }
                }
                nret1 = CAD_RFRET.NOK_TIPO;
                tpn = 0;
                nfound = 0;
                if (ncs == 3)
                {
                    // When a fillet was produced, or the failure code counts as low-grade, the
                    // plain intersection of the two offset elements (mode 0) is computed as an
                    // alternative. Full circles are excluded, because their start and end meet.
                    if (nRet == CAD_RFRET.RACCORDO || (nRet == CAD_RFRET.NON_LAVORO && LowErroreFresa(nerr)))
                    {
                        if (tp0 == CAD_TIPO.RF_LINEARE || m_RfList[nli].tpnArc != 1)
                        {
                            if (tpa == CAD_TIPO.RF_LINEARE || m_RfList[nri].tpnArc != 1)
                            {
                                if (nRet == CAD_RFRET.RACCORDO)
                                {
                                    // For a fillet, the intersection uses the current element from
                                    // its compensated start to the fillet start xcn/ycn, and the
                                    // next element from the corner to its end.
                                    nret1 = (CAD_RFRET)CadLibrary.DaRacACont(
                                        epsQ,
                                        (short)0,
                                        tp0,
                                        xi,
                                        yi,
                                        xcn,
                                        ycn,
                                        xpa,
                                        ypa,
                                        tpa,
                                        xpb1,
                                        ypb1,
                                        xpb2,
                                        ypb2,
                                        xpb,
                                        ypb,
                                        ref adim1,
                                        ref adim2);
                                    // When the current element is an arc and the intersection
                                    // differs from the fillet start, the intersection must lie
                                    // along the arc's own direction. GeoWiseThreePti's orientation
                                    // (0 gives 11, otherwise 12) must equal the arc type, or the
                                    // intersection is refused.
                                    if ((short)nret1 == 0 && tp0 != CAD_TIPO.RF_LINEARE && (Math.Abs(xcn - adim1) >= epsQ || Math.Abs(ycn - adim2) >= epsQ))
                                    {
                                        if (bramp == true)
                                        {
                                            // After the first pair, the orientation is tested from
                                            // the previous compensated end xa/ya, unless that
                                            // point equals xi/yi.
                                            if (Math.Abs(xi - xa) >= epsQ || Math.Abs(yi - ya) >= epsQ)
                                                bret = CadGeo.GeoWiseThreePti(xa, ya, xcn, ycn, adim1, adim2, ref tpn);
                                            else
                                                bret = CadGeo.GeoWiseThreePti(xi, yi, xcn, ycn, adim1, adim2, ref tpn);
                                        }
                                        else
                                        {
                                            bret = CadGeo.GeoWiseThreePti(xi, yi, xcn, ycn, adim1, adim2, ref tpn);
                                        }
                                        if (bret == true)
                                        {
                                            tpn = (short)(tpn == 0 ? 11 : 12);
                                            if ((short)tp0 != tpn)
                                                nret1 = CAD_RFRET.NON_LAVORO;
                                        }
                                        else
                                        {
                                            nret1 = CAD_RFRET.NON_LAVORO;
                                        }
                                    }
                                }
                                else
                                {
                                    nret1 = (CAD_RFRET)CadLibrary.DaRacACont(
                                        epsQ,
                                        (short)0,
                                        tp0,
                                        xi,
                                        yi,
                                        xpb1,
                                        ypb1,
                                        xpa,
                                        ypa,
                                        tpa,
                                        xpb2,
                                        ypb2,
                                        xcn,
                                        ycn,
                                        xpb,
                                        ypb,
                                        ref adim1,
                                        ref adim2);
                                }
                                // nfound = 1 means xa1/ya1 holds a usable corner intersection.
                                if ((short)nret1 == 0)
                                {
                                    nfound = 1;
                                    xa1 = adim1;
                                    ya1 = adim2;
                                }
                            }
                        }
                    }
                }
                bool bxint = false;
                bool bconst = false;
                bool baddarc = false;
                if (nfound == 1)
                {
                    // With bCorner set, a fillet is replaced by the sharp intersection. A
                    // low-grade failure is also rescued by the intersection.
                    if ((nRet == CAD_RFRET.RACCORDO && bCorner == true) || nRet == CAD_RFRET.NON_LAVORO)
                    {
                        xpb1 = xa1;
                        ypb1 = ya1;
                        nRet = CAD_RFRET.INTERSEZIONE;
                        nerr = 0;
                    }
                    if (nRet == CAD_RFRET.RACCORDO)
                    {
                        // For a line, the fillet start must not lie behind the start. Each axis
                        // product compares the compensated travel with the input travel, and a
                        // product below -epsQ means that axis reversed. Example: input travel +5
                        // in x and compensated travel -0.3 in x gives -1.5, which is reversed.
                        if (tp0 == CAD_TIPO.RF_LINEARE)
                        {
                            if (bramp == true)
                            {
                                adim1 = (xcn - xa) * (xn - xpp);
                                adim2 = (ycn - ya) * (yn - ypp);
                            }
                            else
                            {
                                adim1 = (xcn - xi) * (xn - xpp);
                                adim2 = (ycn - yi) * (yn - ypp);
                            }
                            if (adim1 < -epsQ || adim2 < -epsQ)
                            {
                                xpb1 = xa1;
                                ypb1 = ya1;
                                nRet = CAD_RFRET.INTERSEZIONE;
                                nerr = 0;
                            }
                        }
                        else
                        {
                            // For an arc, the input sweep (2π for a full circle) is compared with
                            // the compensated sweep up to the fillet start. A difference of π or
                            // more means the offset arc turned the other way, and the intersection
                            // is used instead.
                            tpn = (short)(m_RfList[nli].tpn == 11 ? 0 : 1);
                            if (m_RfList[nli].tpnArc == 1)
                            {
                                adim1 = (Math.PI * 2);
                            }
                            else
                            {
                                CadArc.ArcoDim(xpp, ypp, xn, yn, xrc, yrc, tpn, ref adim1, ref adim3);
                            }
                            if (bramp == true)
                            {
                                if (Math.Abs(xi - xa) >= epsQ || Math.Abs(yi - ya) >= epsQ)
                                {
                                    if (Math.Abs(xa - xcn) < epsQ && Math.Abs(ya - ycn) < epsQ)
                                        bxint = true;
                                    CadArc.ArcoDim(xa, ya, xcn, ycn, xrc, yrc, tpn, ref adim2, ref adim3);
                                }
                                else
                                {
                                    if (Math.Abs(xi - xcn) < epsQ && Math.Abs(yi - ycn) < epsQ)
                                        bxint = true;
                                    CadArc.ArcoDim(xi, yi, xcn, ycn, xrc, yrc, tpn, ref adim2, ref adim3);
                                }
                            }
                            else
                            {
                                if (Math.Abs(xi - xcn) < epsQ && Math.Abs(yi - ycn) < epsQ)
                                    bxint = true;
                                CadArc.ArcoDim(xi, yi, xcn, ycn, xrc, yrc, tpn, ref adim2, ref adim3);
                            }
                            // A compensated start equal to the fillet start means zero sweep. The
                            // distance from the centre tells whether a full circle survives
                            // (baddarc) or the arc collapses (bxint).
                            if (bxint == true)
                            {
                                adim3 = CadGeo.GeoDistancePntToPnt(xcn, ycn, xrc, yrc);
                            }
                            if (m_RfList[nli].tpnArc == 1 && bxint == true && adim3 >= epsQ)
                            {
                                bxint = false;
                                baddarc = true;
                            }
                            if (Math.Abs(adim1 - adim2) >= Math.PI && bxint == false)
                            {
                                xpb1 = xa1;
                                ypb1 = ya1;
                                nRet = CAD_RFRET.INTERSEZIONE;
                                nerr = 0;
                            }
                        }
                    }
                }
                // These flags are recomputed for the final decision, so earlier values must not
                // leak into it.
                bconst = false;
                bxint = false;
                baddarc = false;
                // A NOK_RAGGIO1 failure is fatal without bReduce, and also for library codes below
                // 10. Otherwise the next element is dropped and the same position is retried.
                if (nRet == CAD_RFRET.NON_LAVORO && ErroreFresa(nerr) == CAD_RFRET.NOK_RAGGIO1)
                {
                    if (bReduce == false || nerr < 10)
                    {
                        nRowErr = m_RfList[nli].nProg;
                        nRetProfile = CAD_RFRET.NON_LAVORO;
                        break;
                    }
                    m_RfList[nri].c_rfmode = 1;
                    ndone += 1;
                    continue;
                }
                // On success, check that the compensated current element still runs the same way
                // as the input. bconst marks a reversal, using the same per-axis test for lines
                // and the π sweep test for arcs.
                if ((short)nRet == 0)
                {
                    if (tp0 == CAD_TIPO.RF_LINEARE)
                    {
                        if (bramp == true)
                        {
                            adim1 = (xpb1 - xa) * (xn - xpp);
                            adim2 = (ypb1 - ya) * (yn - ypp);
                        }
                        else
                        {
                            adim1 = (xpb1 - xi) * (xn - xpp);
                            adim2 = (ypb1 - yi) * (yn - ypp);
                        }
                        if (adim1 < -epsQ || adim2 < -epsQ) bconst = true;
                    }
                    else
                    {
                        tpn = (short)(tp0 == CAD_TIPO.RF_CIRC_OR ? 0 : 1);
                        if (m_RfList[nli].tpnArc == 1)
                        {
                            adim1 = (Math.PI * 2);
                        }
                        else
                        {
                            CadArc.ArcoDim(xpp, ypp, xn, yn, xrc, yrc, tpn, ref adim1, ref adim3);
                        }
                        if (bramp == true)
                        {
                            if (Math.Abs(xi - xa) >= epsQ || Math.Abs(yi - ya) >= epsQ)
                            {
                                if (Math.Abs(xa - xpb1) < epsQ && Math.Abs(ya - ypb1) < epsQ)
                                    bxint = true;
                                CadArc.ArcoDim(xa, ya, xpb1, ypb1, xrc, yrc, tpn, ref adim2, ref adim3);
                            }
                            else
                            {
                                if (Math.Abs(xi - xpb1) < epsQ && Math.Abs(yi - ypb1) < epsQ)
                                    bxint = true;
                                CadArc.ArcoDim(xi, yi, xpb1, ypb1, xrc, yrc, tpn, ref adim2, ref adim3);
                            }
                        }
                        else
                        {
                            if (Math.Abs(xi - xpb1) < epsQ && Math.Abs(yi - ypb1) < epsQ)
                                bxint = true;
                            CadArc.ArcoDim(xi, yi, xpb1, ypb1, xrc, yrc, tpn, ref adim2, ref adim3);
                        }
                        if (bxint == true)
                        {
                            adim3 = CadGeo.GeoDistancePntToPnt(xpb1, ypb1, xrc, yrc);
                        }
                        if (m_RfList[nli].tpnArc == 1 && bxint == true && adim3 >= epsQ)
                        {
                            bxint = false;
                            baddarc = true;
                        }
                        if (Math.Abs(adim1 - adim2) >= Math.PI && bxint == false)
                            bconst = true;
                    }
                    // A reversal may be cured by intersecting the previous kept element, when it
                    // ended in a fillet and is not a full circle, directly with the current one.
                    // This replaces that fillet by a sharp corner.
                    if (bconst == true)
                    {
                        bret = (nli > nendrow + 1 && m_RfList[nli - 1].c_rfmode == 0 &&
                            m_RfList[nli - 1].tpnRac != 10 && (m_RfList[nli - 1].tpn == 10 || m_RfList[nli - 1].tpnArc != 1) ? true : false);
                        if (bret == true)
                        {
                            nret1 = (CAD_RFRET)CadLibrary.DaRacACont(
                                epsQ,
                                (short)0,
                                (CAD_TIPO)m_RfList[nli - 1].tpn,
                                m_RfList[nli - 1].c_sp.x,
                                m_RfList[nli - 1].c_sp.y,
                                m_RfList[nli - 1].c_ep.x,
                                m_RfList[nli - 1].c_ep.y,
                                m_RfList[nli - 1].cp.x,
                                m_RfList[nli - 1].cp.y,
                                tp0,
                                xi,
                                yi,
                                xpb1,
                                ypb1,
                                xpa,
                                ypa,
                                ref xa1,
                                ref ya1);
                            if ((short)nret1 == 0)
                            {
                                if (tp0 == CAD_TIPO.RF_LINEARE)
                                {
                                    adim1 = (xpb1 - xa1) * (xn - xpp);
                                    adim2 = (ypb1 - ya1) * (yn - ypp);
                                    if (!(adim1 < -epsQ || adim2 < -epsQ))
                                        bconst = false;
                                }
                                else
                                {
                                    bxint = false;
                                    baddarc = false;
                                    if (Math.Abs(xa1 - xpb1) < epsQ && Math.Abs(ya1 - ypb1) < epsQ)
                                    {
                                        bxint = true;
                                        adim3 = CadGeo.GeoDistancePntToPnt(xpb1, ypb1, xrc, yrc);
                                    }
                                    if (m_RfList[nli].tpnArc == 1 && bxint == true && adim3 >= epsQ)
                                    {
                                        bxint = false;
                                        baddarc = true;
                                    }
                                    tpn = (short)(tp0 == CAD_TIPO.RF_CIRC_OR ? 0 : 1);
                                    CadArc.ArcoDim(xa1, ya1, xpb1, ypb1, xrc, yrc, tpn, ref adim2, ref adim3);
                                    if (Math.Abs(adim1 - adim2) < Math.PI || bxint == true)
                                        bconst = false;
                                }
                            }
                            // The cure worked: the previous fillet is removed, and the previous
                            // end and the current start both move to the new corner. If the
                            // previous element is an arc, its collapse or full-circle state is
                            // recomputed.
                            if (bconst == false)
                            {
                                xa = xa1;
                                ya = ya1;
                                m_RfList[nli - 1].tpnRac = 10;
                                m_RfList[nli - 1].c_ep.x = m_RfList[nli].c_sp.x = xa;
                                m_RfList[nli - 1].c_ep.y = m_RfList[nli].c_sp.y = ya;
                                if (m_RfList[nli - 1].tpn != 10)
                                {
                                    bxint = false;
                                    baddarc = false;
                                    if (Math.Abs(m_RfList[nli - 1].c_sp.x - m_RfList[nli - 1].c_ep.x) < epsQ && Math.Abs(m_RfList[nli - 1].c_sp.y - m_RfList[nli - 1].c_ep.y) < epsQ)
                                    {
                                        bxint = true;
                                        adim3 = CadGeo.GeoDistancePntToPnt(m_RfList[nli - 1].c_ep.x, m_RfList[nli - 1].c_ep.y, m_RfList[nli - 1].cp.x, m_RfList[nli - 1].cp.y);
                                    }
                                    if (m_RfList[nli - 1].tpnArc == 1 && bxint == true && adim3 >= epsQ)
                                    {
                                        bxint = false;
                                        baddarc = true;
                                    }
                                    if (baddarc == true)
                                    {
                                        m_RfList[nli - 1].c_tpnArc = 1;
                                    }
                                    else
                                    {
                                        m_RfList[nli - 1].c_tpnArc = (byte)(bxint == true ? 2 : 0);
                                    }
                                }
                            }
                        }
                    }
                    // A reversal is fatal without bReduce, on the first pair, or on the last
                    // element; it is reported at the next row.
                    if (bconst == true)
                    {
                        if (bReduce == false || bbase == true || ncs == 2)
                        {
                            nRowErr = m_RfList[nri].nProg;
                            nRetProfile = CAD_RFRET.NON_LAVORO;
                            break;
                        }
                    }
                }
                // Otherwise the reversed current element is dropped and the loop retries from the
                // previous kept row.
                if (bconst == true)
                {
                    ndone += 1;
                    m_RfList[nli].c_rfmode = 1;
                    continue;
                }
                // Any other failure is fatal under the same three conditions. Otherwise the next
                // element is dropped.
                if (nRet == CAD_RFRET.NON_LAVORO)
                {
                    if (bReduce == false || bbase == true || ncs == 2)
                    {
                        nRowErr = m_RfList[nli].nProg;
                        nRetProfile = ErroreFresa(nerr);
                        break;
                    }
                    ndone += 1;
                    m_RfList[nri].c_rfmode = 1;
                    continue;
                }
                
				// The compensated start of nli is the previous pair's end, except on the first
				// pair, where it is the offset start xi/yi.
				xf = xa;
				yf = ya;
				if (bbase == true)
				{
					xf = xi;
					yf = yi;
					m_RfList[ntested].tpnRac = 10;
					m_RfList[ntested].c_rfmode = 0;
	                // Without an opening ramp, the start row collapses to the compensated start
	                // point.
	                if (bGradualOpen == false)
	                {
	                	m_RfList[ntested].c_sp.x = m_RfList[ntested].c_ep.x = xi;
						m_RfList[ntested].c_sp.y = m_RfList[ntested].c_ep.y = yi;
	                }
                    else
                    {
						// With an opening ramp, the start row keeps its input point. The ramp row
						// then runs uncompensated from its input start to the first compensated
						// point, so the tool moves onto the offset gradually.
						m_RfList[ntested - 1].c_sp.x = m_RfList[ntested - 1].c_ep.x = m_RfList[ntested - 1].sp.x;
						m_RfList[ntested - 1].c_sp.y = m_RfList[ntested - 1].c_ep.y = m_RfList[ntested - 1].sp.y;
						m_RfList[ntested].c_sp.x = m_RfList[ntested].sp.x;
						m_RfList[ntested].c_sp.y = m_RfList[ntested].sp.y;
						m_RfList[ntested].c_ep.x = xi;
						m_RfList[ntested].c_ep.y = yi;
                    }
				}
				bxint = false;
				baddarc = false;
				m_RfList[nli].c_rfmode = 0;
				m_RfList[nli].c_sp.x = xf;
				m_RfList[nli].c_sp.y = yf;
				if (ncs != 2 )
				{
                    if (tp0 != CAD_TIPO.RF_LINEARE)
                    {
						if ((short)nRet == 0)
						{
							if (((bbase == true && Math.Abs(xi - xpb1) < epsQ && Math.Abs(yi - ypb1) < epsQ) ||
							     (bbase == false && Math.Abs(xa - xpb1) < epsQ && Math.Abs(ya - ypb1) < epsQ)))
							{
								bxint = true;
								adim3 = CadGeo.GeoDistancePntToPnt(xpb1, ypb1, m_RfList[nli].cp.x, m_RfList[nli].cp.y);
							}
						}
						if ((short)nRet != 0)
						{
							if (((bbase == true && Math.Abs(xi - xcn) < epsQ && Math.Abs(yi - ycn) < epsQ) ||
							     (bbase == false && Math.Abs(xa - xcn) < epsQ && Math.Abs(ya - ycn) < epsQ)))
							{
								bxint = true;
								adim3 = CadGeo.GeoDistancePntToPnt(xcn, ycn, m_RfList[nli].cp.x, m_RfList[nli].cp.y);
							}
						}
						if (m_RfList[nli].tpnArc == 1 && bxint == true && adim3 >= epsQ)
						{
							bxint = false;
							baddarc = true;
						}
                    }
					// The join point found for this pair becomes the next pair's start.
					xa = xpb1;
					ya = ypb1;
					switch (nRet)
					{
                        case CAD_RFRET.INTERSEZIONE:
	                      	m_RfList[nli].tpnRac = 10;
	    					m_RfList[nli].c_ep.x = xpb1;
	    					m_RfList[nli].c_ep.y = ypb1;
	    					if (tp0 != CAD_TIPO.RF_LINEARE)
	                        {
								if (baddarc == true)
								{
									m_RfList[nli].c_tpnArc = 1;
								}
								else
			                        m_RfList[nli].c_tpnArc = (byte)(bxint == true ? 2 : 0);
						    }
	    					break;
                        // For a fillet, the current element ends at the fillet start xcn/ycn, and
                        // the next element starts at the fillet end xpb1/ypb1. tpb gives the
                        // fillet's turning type.
                        case CAD_RFRET.RACCORDO:
	                      	m_RfList[nli].tpnRac = (byte)(short)tpb;
	    					m_RfList[nli].c_ep.x = xcn;
	    					m_RfList[nli].c_ep.y = ycn;
	                        if (tp0 != CAD_TIPO.RF_LINEARE)
	                        {
								if (baddarc == true)
								{
									m_RfList[nli].c_tpnArc = 1;
								}
								else
			                        m_RfList[nli].c_tpnArc = (byte)(bxint == true ? 2 : 0);
					        }
					    	m_RfList[nri].c_sp.x = xpb1;
	    					m_RfList[nri].c_sp.y = ypb1;
					    	break;
					    default:
					    	break;
                    }
				}
                else
                {
                    // The last element (ncs 2) ends at its own compensated end xpb2/ypb2 and has
                    // no fillet after it.
                    if (tp0 != CAD_TIPO.RF_LINEARE)
                    {
						if (((bbase == true && Math.Abs(xi - xpb2) < epsQ && Math.Abs(yi - ypb2) < epsQ) ||
						     (bbase == false && Math.Abs(xa - xpb2) < epsQ && Math.Abs(ya - ypb2) < epsQ)))
						{
							bxint = true;
							adim3 = CadGeo.GeoDistancePntToPnt(xpb2, ypb2, m_RfList[nli].cp.x, m_RfList[nli].cp.y);
						}
						if (m_RfList[nli].tpnArc == 1 && bxint == true && adim3 >= epsQ)
						{
							bxint = false;
							baddarc = true;
						}
						if (baddarc == true)
						{
							m_RfList[nli].c_tpnArc = 1;
						}
						else
		                    m_RfList[nli].c_tpnArc = (byte)(bxint == true ? 2 : 0);
						
 				    }
					xa = xpb2;
					ya = ypb2;
					m_RfList[nli].tpnRac = 10;
					m_RfList[nli].c_ep.x = xpb2;
					m_RfList[nli].c_ep.y = ypb2;
				}
				if ((short)nRetProfile != 0)
				    break;
				// After any success, later pairs are no longer the first, and the retry counter
				// resets.
				bbase = false;
				ndone = 0;
				// The last element has been placed, so compensation is complete.
				if (ncs != 3)
					break;
				ntested = nli;
				nli = nri;
            }

            if ((short)nRetProfile == 0)
            {
                nRowErr = -1;
				return nRetProfile;
			}
			if (nRowErr < 0 )
				nRowErr = 0;
			return nRetProfile;
		}

        #endregion

        #region funzioni private statiche

        /// <summary>
        /// Tells whether a raggio_fresa error code is worth rescuing with a plain intersection.
        /// Codes 0, 1, 2, 11 and 12 are not; 3 to 6, 13 and any unlisted code are.
        /// </summary>
        private static bool LowErroreFresa(short nerr)
        {
            switch (nerr)
            {
                case 0:
                case 1:
                case 2:
                case 11:
                case 12:
                    return false;
                case 3:
                case 4:
                case 5:
                case 6:
                case 13:
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Maps a raggio_fresa error code to a result. 0 maps to RAGGIO_NULLO. 1, 2, 11 and 12 map
        /// to NOK_RAGGIO1 (current element). 3 to 6 and 13 map to NOK_RAGGIO2 (next element).
        /// Anything else maps to NON_LAVORO.
        /// </summary>
        private static CAD_RFRET ErroreFresa(short nerr)
        {
            switch (nerr)
            {
                case 0:
                    return CAD_RFRET.RAGGIO_NULLO;
                case 1:
                case 2:
                case 11:
                case 12:
                    return CAD_RFRET.NOK_RAGGIO1;
                case 3:
                case 4:
                case 5:
                case 6:
                case 13:
                    return CAD_RFRET.NOK_RAGGIO2;
                default:
                    return CAD_RFRET.NON_LAVORO;
            }
        }
        #endregion

        /// <summary>
        /// One working row per accepted input row. sp, ep and cp are the input start, end and
        /// centre; c_sp and c_ep are the compensated start and end. tpnArc is 1 when the input
        /// start and end coincide within epsQ (a zero-length line or a full circle). c_rfmode above
        /// 0 marks a row dropped from the result. tpnRac is 10 for no join, or 11/12 for a fillet
        /// arc written after the row. c_tpnArc is 2 when the compensated arc collapsed and must be
        /// written as a line, and 1 when a full circle is kept whole.
        /// </summary>
        private struct CadRfOne 
        {
            public int nProg;
            public short tpn;
            public byte tpnArc;
            public CAD_PNT3D sp;
            public CAD_PNT3D ep;
            public CAD_PNT2D cp;
            public byte c_rfmode;
            public short tpnRac;
            public CAD_PNT2D c_sp;
            public CAD_PNT2D c_ep;
            public byte c_tpnArc;
        }
    }
}
