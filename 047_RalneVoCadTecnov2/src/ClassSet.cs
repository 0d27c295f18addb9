/*
 * Loads the launch settings for two import modes from an XML ini file in the CAD configuration
 * folder. The caller sets the folder and machine fields and then calls LeggiFromXML. That method
 * resets both SET_IMPORT values, finds the file and reads one pipe-separated string per mode.
 * ReadSettings parses each string into an enable flag, an executable path and its arguments, and
 * the command path is then passed through ExamePathSimb.
 */
using System;
using System.IO;
using RalneVo.CadLibrary.v2;

namespace RalneVo.CadTecno.v2
{
    class ClassSet
    {
        #region === Costanti e variabili pubbliche
        /// <summary>
        /// Holds one import mode's settings: a 0/1 enable flag, the command to run and its argument
        /// string.
        /// </summary>
        internal struct SET_IMPORT
        {
            //	l'INI deve contenere tutti i tag abilitati (=1) o meno (=0)
            public byte	   bEnable;
            public string stCommand;
            public string stArgs;
            public void Initialize()
            {
                bEnable   = 0;
                stCommand = string.Empty;
                stArgs    = string.Empty;
            }
            /// <summary>
            /// Parses entries like "#Enable=0|#ExecPath=tool.exe|#ExecArgs=-x". Only pieces
            /// starting with '#' are used, and an entry with an empty value is ignored. Keys match
            /// case-insensitively, but a space before '=' stays in the key, so "#enable =1" is not
            /// recognised.
            /// </summary>
            public void ReadSettings(string strRead)
            {
                // An empty string returns here, so the values from Initialize stay, including
                // bEnable 0.
                if (strRead == "") return;
                bool   lFound = false;
                // Split stops at 20 pieces, so any '|' after the nineteenth separator stays inside
                // the last piece.
                string[] arStr= strRead.Split(new char[] { '|' }, 20);
                foreach (string stLine in arStr)
                {
                    string str = stLine.Trim();     // tolgo tutti i caratteri non stampabili in testa e in coda
                    if (!string.IsNullOrEmpty(str) && (str.IndexOf('#') == 0))
                    {
                        int nPos = str.IndexOf('=');    // get position "VARIABLE=value"
                        if (nPos > 0)
                        {
                            string stVar = str.Substring(0, nPos);
                            if (!string.IsNullOrEmpty(stVar))
                            {
                                string stVal = str.Substring(nPos + 1).Trim();
                                if (!string.IsNullOrEmpty(stVal))
                                {
                                    stVar = stVar.ToLowerInvariant();
                                    if (stVar == "#enable") // abilitazione export
                                    {
                                        lFound = true;
                                        // nPos is reused to hold the parsed number. Any positive
                                        // value gives 1, and zero or a negative gives 0. A
                                        // non-numeric value still counts as found but leaves
                                        // bEnable as it was.
                                        if (int.TryParse(stVal, out nPos))
                                        {
                                            bEnable = (byte)((nPos > 0) ? 1 : 0);
                                        }
                                    }
                                    else if (stVar == "#execpath") // EXE Path
                                    {
                                        stCommand = stVal;
                                    }
                                    else if (stVar == "#execargs") // EXE Args
                                    {
                                        stArgs = stVal;
                                    }
                                }
                            }
                        }
                    }
                }
                // When no #enable key is present, the mode is on by default, e.g.
                // "#ExecPath=a.exe" alone gives bEnable 1.
                if (!lFound) bEnable = 1;
            }
        }
        internal SET_IMPORT	mClsTecno;
        internal SET_IMPORT	mClsTecnoPlane;
        #endregion

        #region === Variabili private di classe.
        /// <summary>
        /// These must be set before LeggiFromXML. If both are empty, the default CadIni is used.
        /// </summary>
        internal string     m_stFolder;
        internal string     m_stMachine;
        #endregion

//============================================================================
// Constructor
//============================================================================
        #region === Costruttore della classe.
        public ClassSet()
        {
            //	inizializzo dei dati membro
            m_stFolder  = string.Empty;
            m_stMachine = string.Empty;
        }
        #endregion

        #region === Leggo impostazioni da file XML.
        /////////////////////////////////////////////////////////////////////////
        // chiave della sezione nel file XML di inizializzazione di Cad Euclide
        //
        // Tag "SEZ_CPROGRAM",			// "<PROGRAM>", in modo da poterla rileggere successivamente con ReadValueString
        // Tag "MACHINE_IMPORT",	    // "<SETTINGS PROGRAM=IMPORT>"
        /////////////////////////////////////////////////////////////////////////
         internal bool LeggiFromXML(string stFileIni)
        {
            // inizializzo le strutture
            mClsTecno.Initialize();
            mClsTecnoPlane.Initialize();

            // Both structs are already reset, so every false return leaves the two modes disabled
            // with empty commands.
            if (string.IsNullOrEmpty(stFileIni)) return false;

            CadIni objIni = null;
            // The two-argument constructor is chosen when at least one of folder or machine is
            // non-empty.
            if(string.IsNullOrEmpty(m_stFolder) && string.IsNullOrEmpty(m_stMachine))
                objIni = new CadIni();
            else
                objIni = new CadIni(m_stFolder, m_stMachine);
            if ((objIni == null) || !objIni.IsIniFile) return false;

            string stFile = objIni.GetDirCadCstConfig();
            // The file name is appended to the config directory with a backslash, e.g. dir + "\" +
            // "import.xml".
            stFile += @"\" + stFileIni;

            if (!File.Exists(stFile)) return false;
            CadIniFile objFileIni = new CadIniFile(stFile, false);
            if ((objFileIni == null) || !objFileIni.XmlIniFile) return false;

            //  leggi i parametri di importazione (Execute TECNO)
            mClsTecno.ReadSettings(objFileIni.IniReadValueString("<PROGRAM>", "<SETTINGS PROGRAM=IMPORT>", ""));
            // controlla path EXE
            if (!string.IsNullOrEmpty(mClsTecno.stCommand))
                mClsTecno.stCommand = objIni.ExamePathSimb(mClsTecno.stCommand, false, false); // converti il percorso di programmi

            //  leggi i parametri di importazione (Execute TECNO)
            mClsTecnoPlane.ReadSettings(objFileIni.IniReadValueString("<PROGRAM>", "<SETTINGS PROGRAM=IMPORTPLANE>", ""));
            // controlla path EXE
            if (!string.IsNullOrEmpty(mClsTecnoPlane.stCommand))
                mClsTecnoPlane.stCommand = objIni.ExamePathSimb(mClsTecnoPlane.stCommand, false, false); // converti il percorso di programmi
            // ho letto i dati, posso rimuovere le classi
            objIni = null;
            objFileIni = null;

            // Returns true once the file has been read, even if neither settings key was present.
            return true;
        }
        #endregion
    }
}
