namespace ISOCNC.ISO {
    /// <summary>
    /// Rappresenta la struttura di inizializzazione dati per la manipolazione del sorgente ISO alla base di una sua compilazione
    /// </summary>
    sealed public class SourceISOFileData {
        /// <summary>
        /// Modella il campo Property
        /// </summary>
        string _FilePath;

        /// <summary>
        /// Ottiene il percorso del file ISO in esame
        /// </summary>
        public string FilePath {
            get {
                return (_FilePath);
            }
        }//fine di get FilePath


        /// <summary>
        /// Modella il campo Property
        /// </summary>
        string _FileName;

        /// <summary>
        /// Ottiene il nome del file ISO in esame
        /// </summary>
        public string FileName {
            get {
                return (_FileName);
            }
        }//fine di get FileName


        /// <summary>
        /// Lista dei LineString corrispondenti ai LineISO in esame
        /// </summary>
        RalneVo.Base.ScintillaNET.SimpleLinesCollection _SimpleLinesCollection;

        /// <summary>
        /// Ottiene la lista dei LineString corrispondenti ai LineISO in esame
        /// </summary>
        public RalneVo.Base.ScintillaNET.SimpleLinesCollection ISOLinesCollection {
            get {
                return (_SimpleLinesCollection);
            }
        }//fine di get LineStrings



        /// <summary>
        /// Inizializza una nuova istanza della struttura per la manipolazione del sorgente ISO alla base di una sua compilazione
        /// </summary>
        /// <param name="FilePath">Percorso del file ISO in esame</param>
        /// <param name="FileName">Nome del file ISO in esame</param>
        /// <param name="LinesCollection">Lista delle linee ISO in esame</param>
        public SourceISOFileData(string FilePath, string FileName, RalneVo.Base.ScintillaNET.SimpleLinesCollection LinesCollection) {
            // Values are stored as given, with no checks. ToString therefore needs a non-null
            // lines collection.
            this._FilePath = FilePath;
            this._FileName = FileName;

            this._SimpleLinesCollection = LinesCollection;
        }//fine di SourceISOFileData



        /// <summary>
        /// Stampa a video le caratteristiche dello stream ISO in esame
        /// </summary>
        public override string ToString() {
            string FilePath = "FilePath=\"" + this._FilePath + "\"";
            // The Italian plural suffix: 1 gives "1 lin" and any other count gives "lin" plus
            // "ee", e.g. "3 linee".
            string LineStringsCount = _SimpleLinesCollection.Count + " lin" + ((_SimpleLinesCollection.Count == 1) ? ("") : ("ee"));
            return (FilePath + ", " + LineStringsCount);
        }//fine di ToString
    }//fine della classe SourceISOFileData
}
