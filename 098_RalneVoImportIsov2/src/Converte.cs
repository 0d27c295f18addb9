using System;

namespace RalneVo.ImportIso.v2
{
    /// <summary>
    /// Classe per la gestione della conversione
    /// </summary>
    public class Converte
    {
        /// <summary>
        /// Gestione interno file ISO
        /// </summary>
        private GestIso _Iso;
        /// <summary>
        /// Costruttore Iso
        /// </summary>
        public Converte()
        {
        }
        /// <summary>
        /// Distruttore Iso
        /// </summary>
        ~Converte()
        {
        }
        /// <summary>
        /// Dispose oggetto
        /// </summary>
        public void Dispose()
        {
            // Only drops the reference. Any later call creates a new GestIso, so the object stays
            // usable.
            _Iso = null;
        }
        /// <summary>
        /// Ritorna l'Info del file
        /// </summary>
        /// <param name="szPathFile">path per CST</param>
        /// <param name="szDescr">descrizione CST</param>
        /// <param name="prgUnit">code unità metriche</param>
        /// <param name="prgDimX">ingombro in X</param>
        /// <param name="prgDimY">ingombro in Y</param>
        /// <param name="prgDimZ">ingombro in Z</param>
        /// <returns>0=ok -1=errore</returns>
        public long InfoToAlb(
            string szPathFile,
            ref string szDescr,
            ref System.Int16 prgUnit,
            ref double prgDimX,
            ref double prgDimY,
            ref double prgDimZ)
        {
            // Each call builds a new GestIso and replaces the previous one, so nothing read from
            // an earlier file is carried into this one.
            _Iso = new GestIso();

            if (_Iso.OpenFile(szPathFile))
            {
                RalneVo.TorriNia.Point3D pntDim = _Iso.Dimensions;

                // valori di ritorno
                szDescr = string.Empty;
                // The unit code is 0 whether or not the file opens.
                prgUnit = 0;
                prgDimX = pntDim.X;
                prgDimY = pntDim.Y;
                prgDimZ = pntDim.Z;

                return 0;
            }
            // valori di ritorno
            szDescr = string.Empty;
            // When the file cannot be opened every output is still set, to zero or empty, so
            // callers always receive defined values along with -1.
            prgUnit = 0;
            prgDimX = 0;
            prgDimY = 0;
            prgDimZ = 0;

            return -1;
        }
        /// <summary>
        /// Verifica apertura file ISO
        /// </summary>
        /// <param name="szPathFile">provenienza</param>
        /// <returns>0=ok -1=errore</returns>
        public long TestToAlb(
            string szPathFile)
        {
            _Iso = new GestIso();

            // Returns 0 only if OpenFile succeeds. No file is written.
            if (_Iso.OpenFile(szPathFile))
            {
                RalneVo.TorriNia.Point3D pntDim = _Iso.Dimensions;

                return 0;
            }
            return -1;
        }
        /// <summary>
        /// Conversione file ISO a TCN
        /// </summary>
        /// <param name="szPathFileCst">file ISO</param>
        /// <param name="szPathFileOut">file TCN</param>
        /// <param name="szArgs">parametri</param>
        /// <param name="szPathConfig">configurazione richiesta</param>
        /// <param name="szError">messaggio su errore</param>
        /// <returns>0=ok -1=errore</returns>
        public long ImportToAlb(
            string szPathFileCst,
            string szPathFileOut,
            string szArgs,
            string szPathConfig,
            ref string szError)
        {
            _Iso = new GestIso();

            if (_Iso.OpenFile(szPathFileCst))
            {
                TcnCreator tcnNew = new TcnCreator();
                tcnNew.Dimensions = _Iso.Dimensions;
                tcnNew.DirCustom = szPathConfig;

                IsoCurbe c = new IsoCurbe();
                // 5-axis interpolation follows WithRot as read from the ISO file.
                c.Interp5Axes = _Iso.WithRot;
                c.NomeCurva = szPathFileCst;
                c.Tool = _Iso.ToolID;
                c.Feed = _Iso.VelInterp;
                // Machine and group are 1 for every conversion.
                c.Machine = 1;
                c.Group = 1;

                // -1 covers both a file that cannot be opened and a failed Create. szError is
                // never set in either case.
                if (tcnNew.Create(szPathFileCst, szPathFileOut, c))
                {
                    return 0;
                }
                return -1;
            }
            return -1;
        }
        /// <summary>
        /// modifica la cartella di lavoro ed il postprocessore
        /// </summary>
        /// <param name="newFolder">nuova cartella di lavoro</param>
        /// <param name="newMachine">attuale postprocessore</param>
        /// <param name="szPathConfig">percorso cfg</param>
        /// <param name="szArgs">attuali parametri di conversione</param>
        /// <returns>0=ok -1=errore</returns>
        public long Settings(
            string newFolder,
            string newMachine,
            string szPathConfig,
            string szArgs)
        {
            // Always returns -1 and changes nothing.
            return -1;
        }
        /// <summary>
        /// Modifica dei parametri interni di conversione
        /// </summary>
        /// <param name="bMode">true=tools 5 assi</param>
        /// <param name="szArgs">parametri modificati</param>
        /// <returns>0=ok -1=errore</returns>
        public long SettingsArgs(
            bool bMode,
            ref string szArgs)
        {
            // Always returns -1 and leaves szArgs as passed.
            return -1;
        }
    }
}
