using System;
using System.Threading;
using RalneVo.CadGeos.v2;

namespace RalneVo.CnCadOpti
{
    /// <summary>
    /// Ricerca di thread per il Threading su un solo foro
    /// </summary>
    internal class ThreadHole
    {
        /// <summary>
        /// Oggetto per l'accesso alla classe Opti Testa.
        /// </summary>
        OptiTesta _optiTesta;
        /// <summary>
        /// riferimento alla lista dei fori brappresentata.
        /// </summary>
        ListaFori _Fori;
        /// <summary>
        /// Numero facccia appartenenti a un sottoriferimento di faccia TPA
        /// </summary>
        int _numFaceTPA;
        /// <summary>
        /// Indice del foro di riferimento considerato.
        /// </summary>
        internal int _idxHOLE;
        /// <summary>
        /// numero di fori considerati.
        /// </summary>
        int _numTot;

        Thread _threadAnalyse;

        /// <summary>
        /// Se la gestione è in Multy Thread o sequenziale.
        /// </summary>
        bool _bModeThreading;
        /// <summary>
        /// Stato del thread corretto.
        /// </summary>
        internal bool IsActive
        {
            get
            {
                if (ThreadAnalyse == null || !ThreadAnalyse.IsAlive)
                {
                    return false;
                }
                return true;
            }
        } //IsActive

        /// <summary>
        /// Thrrad gestito.
        /// </summary>
        internal Thread ThreadAnalyse { get => _threadAnalyse; }

        /// <summary>
        /// Lista per la definizione del gruppo di fori in abbinamento.
        /// </summary>
        internal ListaMatch lstMatchSolution;
        /// <summary>
        /// Posizione per il soggruppo di fori in lavorazione.
        /// </summary>
        internal CAD_PNT3D _posGroups;
        /// <summary>
        /// rferimento macro comando del sottogruppo di fori.
        /// </summary>
        internal int _rifCOP;
        /// <summary>
        /// riferimento campoX del macro comando.
        /// </summary>
        internal int _rifX;

        /// <summary>
        /// Inizializzate le variabili a default.
        /// </summary>
        internal ThreadHole()
        {
            _idxHOLE = -1;
            _numTot = 1;
            lstMatchSolution = new ListaMatch(50);
            // The thread is created once here and can only be started once; a second StartThread
            // in threading mode throws and StartThread returns false, so reuse of this object for
            // a new hole must go through sequential mode.
            _threadAnalyse = new Thread(new ThreadStart(ResolMathHole));
            if (_threadAnalyse != null) { _threadAnalyse.Name = "RalneVo.CnCad.OptiThreadHole"; _threadAnalyse.CurrentCulture = Thread.CurrentThread.CurrentCulture; }
        }
        /// <summary>
        /// Distruzione dell'oggetto.
        /// </summary>
        ~ThreadHole()
        {
            _threadAnalyse = null;
        }
        /// <summary>
        /// inizializzazione dell'oggetto
        /// </summary>
        /// <param name="bModeThreading">modalità di utilizzo classi.</param>
        internal bool Initialize(bool bModeThreading, int numFaceTPA, OptiTesta optiTesta, ListaFori Fori, int idxHOLE, int numTot = 1)
        {
            // Threading mode is forced off when no thread exists, so StartThread then runs the
            // search inline on the caller.
            _bModeThreading = _threadAnalyse == null ? false : bModeThreading;
            _numFaceTPA = numFaceTPA;
            _optiTesta = optiTesta;
            _Fori = Fori;
            _idxHOLE = idxHOLE;
            // Values of zero or below are raised to 1, so at least the hole at idxHOLE is always
            // analysed.
            _numTot = numTot > 1 ? numTot : 1;
            // The result list is replaced rather than cleared, so a caller still holding the
            // previous list keeps its old contents.
            lstMatchSolution = new ListaMatch(50);
            // The return value only reports whether idxHOLE is inside the list; the fields are
            // assigned even when it is not.
            return idxHOLE >= 0 && idxHOLE < Fori.Count;
        }
        /// <summary>
        /// Avvio del trhread.
        /// </summary>
        internal bool StartThread()
        {
            try
            {
                // In threading mode this returns as soon as the thread starts; results in
                // lstMatchSolution, _posGroups, _rifCOP and _rifX are only valid once IsActive
                // becomes false.
                if (_bModeThreading) { _threadAnalyse.Start(); }
                else //ELSE IF NOT THREADING
                {
                    ResolMathHole();
                }
            }
            catch (ThreadAbortException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            // Reports true only when no exception was raised, including from the inline search.
            return true;
        }
        private void ResolMathHole()
        {
            double pieceEps = _optiTesta._InfoProg._pieceEps;
            CAD_PNT3D FinalPr = new CAD_PNT3D();        //Coordinessa testa finale del gruppo trovato
            CAD_PNT3D ActualPr = new CAD_PNT3D();
            int actualCodop = 0;
            int actualX = 0;
            double minDastracIni = 0.0;
            ListaMatch lstMatchSolution_ = new ListaMatch(50);
            // Scans up to _numTot starting holes from _idxHOLE, e.g. idxHOLE 3 with numTot 2 tries
            // holes 3 and 4, stopping early at the end of the list.
            for (int inIni = _idxHOLE, tot = 1; inIni < _Fori.Count && tot <= _numTot; inIni++, tot++)
            {
                int numFaceSimile = 0;
                // Similar-face counts are only looked up for faces above 6 that are registered
                // with a positive count; other faces use 0.
                if (_Fori[inIni].FaceTPA > 6 && _optiTesta._InfoProg._lstFacce.IndexOfKey(_Fori[inIni].FaceTPA) >= 0 && _optiTesta._InfoProg._lstFacce[_Fori[inIni].FaceTPA]._numFSimile > 0)
                {
                    numFaceSimile = _optiTesta._InfoProg._lstFacce[_Fori[inIni].FaceTPA]._numFSimile;
                }
                for (int tCnt = 0; tCnt < _optiTesta._lstMandrGr_match.Count; tCnt++)
                {
                    //---->SE non c'è tool assegnato al foro verifico che non ci siano vincoli specifici di dimensione utensile.
                    if (_Fori[inIni].RigaMx.Tool == 0 && Math.Abs(_Fori[inIni].RigaMx.ToolDiam - _optiTesta._lstMandrGr_match[tCnt].ToolDiam) >= pieceEps) { continue; }
                    if (_Fori[inIni].RigaMx.Tool > 0 && _Fori[inIni].RigaMx.Tool != _optiTesta._lstMandrGr_match[tCnt].Tool) { continue; }
                    //---->Verifico che il foro corrente possa essere eseguito con il tcnno preso in esame
                    //----->se il foro ha uno specifico utensile, devo verificare chi sia abilitato ad utilizzarlo
                    if (!_optiTesta._lstMandrGr_match[tCnt].VerificaFaccia(_Fori[inIni].FaceTPA, numFaceSimile)) { continue; }
                    if (!_Fori[inIni].VerificaTipologia(_optiTesta._lstMandrGr_match[tCnt])) { continue; }
                    if (_Fori[inIni].VerificaLimiti(ref _optiTesta._InfoProg, _optiTesta._lstMandrGr_match[tCnt]) != 0) { continue; }
                    // FinalPr is the head position for the starting hole on spindle tCnt; every
                    // other hole joins the group only if its own spindle lands on this same
                    // position within pieceEps.
                    FinalPr = _Fori[inIni].GetPosTestaQuotaLav(_optiTesta._InfoProg, _optiTesta._lstMandrGr_match[tCnt]);
                    actualCodop = _Fori[inIni].RigaMx.Codop;
                    actualX = _Fori[inIni].RigaMx.CampoO;
                    lstMatchSolution_.Clear();
                    lstMatchSolution_.Add(new Match(_Fori[inIni].LineaMxPezzoIn, _optiTesta._lstMandrGr_match[tCnt].Tool));
                    // Spindle indexes already used by the group are kept as "#a#b#", so "#" plus
                    // index plus "#" finds an exact index and 1 is not matched inside 12.
                    string mathIdx = "#";
                    //Analizzo tutti i fori successivi a quello in esame
                    //per gruppizzare i fori successivi
                    //in date coordinate di partenza la prima volta.
                    for (int inCnt = inIni + 1; inCnt < _Fori.Count; inCnt++)
                    {
                        //se la faccia del foro in esame è minore=2, faccio il controllo stretto sulle Quote X e Y
                        if (_numFaceTPA <= 2 && Math.Abs(_Fori[inCnt].RigaMx.EndPoint.x - _Fori[inIni].RigaMx.EndPoint.x) > _optiTesta._qxMaxUtensGr && Math.Abs(_Fori[inCnt].RigaMx.EndPoint.y - _Fori[inIni].RigaMx.EndPoint.y) > _optiTesta._qyMaxUtensGr) { break; }
                        //se non ha lo stesso codop e campoX, lo salto.
                        if (_Fori[inCnt].RigaMx.Codop != actualCodop || _Fori[inCnt].RigaMx.CampoO != actualX) { continue; }
                        //se la faccia di TPA dei 2 fori non è la sessa
                        if (_Fori[inCnt].FaceTPA != _Fori[inIni].FaceTPA) { continue; }
                        if (_Fori[inCnt].RigaMx.isFaccia0 != _Fori[inIni].RigaMx.isFaccia0) { continue; }
                        //------->Verifica di compatibilità di msa tra i 2 fori Ini e InCnt.
                        if (!_optiTesta._InfoProg.mCommonOpti._enMathTool && _Fori[inCnt].RigaMx.Tool != 0) { continue; }
                        if (_Fori[inCnt].RigaMx.ToolPriority != _Fori[inIni].RigaMx.ToolPriority) { continue; }
                        if (!_Fori[inCnt].ConfrontaQuoteRallentamento(_Fori[inIni], pieceEps)) { continue; }
                        if (!_Fori[inCnt].VerificaStepForatura(_Fori[inIni], pieceEps)) { continue; }
                        //<-------
                        //Controllo se, il foro in esame InCnt, può essere fatto con
                        //un mandrino diverso da quello del foro di partenza Ini.
                        for (int gCnt = 0; gCnt < _optiTesta._lstMandrGr_match.Count; gCnt++)
                        {
                            // The starting spindle is already taken by the starting hole and
                            // cannot drill a second hole in the same stroke.
                            if (gCnt == tCnt) { continue; }
                            if (mathIdx.IndexOf("#" + gCnt + "#") >= 0) { continue; }
                            //---->SE non c'è tool assegnato al foro verifico che non ci siano vincoli specifici di dimensione utensile.
                            if (_Fori[inCnt].RigaMx.Tool == 0 && Math.Abs(_Fori[inCnt].RigaMx.ToolDiam - _optiTesta._lstMandrGr_match[gCnt].ToolDiam) >= pieceEps) { continue; }
                            //---->se c'è un'utensile assegnato a questo foro, faccio,controllo se è abilitato ad eseguire il foro
                            if (_Fori[inCnt].RigaMx.Tool > 0 && _Fori[inCnt].RigaMx.Tool != _optiTesta._lstMandrGr_match[gCnt].Tool) { continue; }
                            //Verifico se il foro corrente può essere eseguito dal tool considerato.
                            if (!_optiTesta._lstMandrGr_match[gCnt].VerificaFaccia(_Fori[inCnt].FaceTPA, numFaceSimile)) { continue; }
                            if (!_Fori[inCnt].VerificaTipologia(_optiTesta._lstMandrGr_match[gCnt])) { continue; }
                            ActualPr = _Fori[inCnt].GetPosTestaQuotaLav(_optiTesta._InfoProg, _optiTesta._lstMandrGr_match[gCnt]);
                            // Distance is measured in XYZ, so a spindle that matches in plane but
                            // differs in depth does not join the group.
                            if (CadGeo.GeoDistancePntToPnt(CAD_PLANE.XYZ, ActualPr, FinalPr) >= pieceEps) { continue; }
                            if (_Fori[inCnt].VerificaLimiti(ref _optiTesta._InfoProg, _optiTesta._lstMandrGr_match[gCnt]) != 0) { continue; }
                            //<-------
                            if (!_optiTesta._InfoProg.mCommonOpti._enMathRPM || _Fori[inIni].ConfrontaVelocita(_optiTesta._InfoProg.tecMacc, _optiTesta._lstMandrGr_match[tCnt], _Fori[inCnt], _optiTesta._lstMandrGr_match[gCnt]))
                            {
                                lstMatchSolution_.Add(new Match(_Fori[inCnt].LineaMxPezzoIn, _optiTesta._lstMandrGr_match[gCnt].Tool));
                                mathIdx = mathIdx + gCnt.ToString() + "#";
                                // Each hole takes the first spindle that fits; later spindles are
                                // not tried once one is assigned.
                                break; //exit for
                            }
                        }//FOR
                    }
                    //<---------
                    //Fine analisi e raggruppamento
                    if (lstMatchSolution_.Count > lstMatchSolution.Count || (lstMatchSolution.Count > 0 && lstMatchSolution_.Count == lstMatchSolution.Count && !_optiTesta._isPrimaBattuta && _optiTesta._numFaceTPABattPrev == _numFaceTPA && CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, FinalPr, _optiTesta._posGroupsBattPrev) < minDastracIni))
                    {
                        _posGroups.PntSet(FinalPr.x, FinalPr.y, FinalPr.z);
                        _rifCOP = actualCodop;
                        _rifX = actualX;
                        // The working list is cleared for every spindle, so the winner is cloned
                        // to keep it.
                        lstMatchSolution = lstMatchSolution_.Clone();
                        minDastracIni = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, _posGroups, _optiTesta._posGroupsBattPrev);
                    }
                }//FOR mandrini
            }
        }//ResolMathHole()
    }//END ThreadHole
}
