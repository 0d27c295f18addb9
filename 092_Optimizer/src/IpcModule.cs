using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using RalneVo.ClassLibraries;
using RalneVo.Elaborator.v2;
using RalneVo.MacTecno.v2;
using RalneVo.GplIpc.v2;

namespace Optimizer
{
    /// <summary>
    /// Classe per la gestione del buffer di comunicazione tra eseguibile Gpl
    ///  e eseguibile di calcolo.
    /// Ogni eseguibile ha un buffer in scrittura e uno in lettura per ogni
    ///  modulo di lavoro
    /// </summary>
    public class IpcModule
    {
        public enum ModuleState
        {
            moduleOnEnd,
            moduleOnWaitPezzo
        }

        #region constants

        // La dimensione della striga comandi a 10 stringhe
        private const int NUMSTRING_COMMANDROW = 10;
        // Il nome del canale IPC per la scrittura dell'MxPezzoOutFrame
        private const string IPCWRITEMXPEZZO = @"MxPezzo32";
        // Il nome dell canale IPC per l'invio di comandi
        private const string IPCCOMMAND = @"GplCommand";
        // Il nome del canale IPC per l'invio dello stato
        private const string IPCCOMMANDSTATE = @"PcCommandState";
        // Il numero di righe per ogni frame
        private const int NUMROWS_FOR_FRAME = 20;
        // Dimensione massima in byte del frame di MxPezzoOut
        private const int MAX_BYTE_MXPEZZO_FRAME = 9360;
        // La dimensione di una striga per CxIPCManager in byte
        private const int IPC_STRING_LENGTH = 256;
        // Restituisce il valore corretto con stringhe di massimo 128 byte
        private const int MAX_SHORT_STRING = IPC_STRING_LENGTH / 2;
        // La dimensione di uno short
        private const int IPC_SHORT_LENGTH = (int)sizeof(short);
        // La dimensione di un double
        private const int IPC_DOUBLE_LENGTH = 4;
        
        // Comandi
        private const int CMD_NULL         = 0;
        private const int CMD_GPLTOPC_NEWP = 1;
        private const int CMD_GPLTOPC_NEWF = 2;
        private const int CMD_GPLTOPC_ENDMODULE = 3;
        private const int CMD_GPLTOPC_INITSTATE = 4;
        private const int CMD_GPLTOPC_GETNUMMODULE = 5;
        private const int CMD_GPLTOPC_CREATESIMOUTFIT = 7;
        private const int CMD_GPLTOPC_GETMESSAGE = 8;
        private const int CMD_GPLTOPC_SETDISABLEDWORKS = 9;
        private const int CMD_GPLTOPC_SETSEQUENCEDWORKS = 10;
        private const int CMD_GPLTOPC_FILTERWORKSTYPES = 11;
        
        // Parametri di stato per la comunicazione con Clipper
        private const int CMD_PCTOGPL_OK        =  0;
        private const int CMD_PCTOGPL_ERROR     =  -1;

        // Dimensioni massime del file di report del modulo
        public const int MAX_BYTE_REPORTFILE = 1000000;

        #endregion constants

        #region variables

        // Comanda inerenti l'elaborazione
        private short[]           _commandData;
        // Stato Gpl
        private short[]           _commandDataState;
        // Array per contenete i dati inviati da Gpl
        private string[]          _command;          
        // Stringa di stato della elaborazione
        private string            _commandState;     
        // Numero del modulo
        private int               _module;           
        // Tipo di stato del modulo
        private ModuleState _moduleState;      
        // Gestore del'IPC del modulo
        private IpcManager _ipcManager;
        // IPC che ricevo i comandi da Pocket
        private GplIpc _IPC_GplToPC_command;
        // IPC che trasmetto lo stato della elaborazione a Pocket  
        private GplIpc _IPC_PcToGpl_commandState;
        // IPC che trasmetto il frame elaborato a Clipper
        private GplIpc _IPC_PcToGpl_MxPezzoOutFrame;
        // Timer per emulare IPC
        // ..Visualizzazione IPC ATTIVA/NON ATTIVA
        private Timer _timerIpc = new Timer();
        // Flag per la genrazione del file di report
        private bool _debug;
        // Nome del file di report
        private string _debugFile;
        // Oggetto Optimize per l'elaborazione del programma
        private Optimize _optimize;
        // Informazioni del programma di taglio
        private ProgramInfo _pgmInfo;
        // Riga di MxPezzoOut da cui iniziare a copiare
        private int  _rowSend;
        // Buffer per la trasmissione del frame
        private short[] _frame;
        // Righe in uscita da Optimize
        private int _totalRecords;
        // Avvio conversione
        private Boolean _unicodeConversion;
        // Controllo chiavetta
        private bool _keyTested;
        // Lista delle lavorazioni escluse dalla disposizione
        List<int> _disabledWorks = new List<int>();
        // Lista delle lavorazioni con disposizione sequenziale
        List<int> _sequencedWorks = new List<int>();

        private List<int> _includedCodes = new List<int>();
        private List<int> _excludedCodes = new List<int>();

        #endregion variables

        /// <summary>
        /// Creatore di classe
        /// </summary>
        /// <param name="module">Numero del modulo per ipc</param>
        public IpcModule (int module, IpcManager ipcManager, Optimize optimize)
        {

            System.Reflection.MethodInfo infoMethod = typeof(TpaIni).GetMethod("IsAlbatrosVer3p2");
            if (infoMethod == null)
            {
                this._unicodeConversion = false;
            }
            else
            {
                // The method is looked up by reflection so the class also runs against a TpaIni
                // that lacks it; when it is absent, strings are exchanged in the thread's ANSI
                // code page instead of UTF-8.
                this._unicodeConversion = (Boolean)infoMethod.Invoke(typeof(TpaIni), new object[] { });
            }
            
            bool bIpcEmulation = TpaIni.IsClipperHW();            
            
            RecMxPezzoOut MxPezzo = new RecMxPezzoOut();

            int totalBytes;
            try 
            {
                // One frame holds 20 records, so the buffer is 20 times the record size; if the
                // size cannot be read the fixed maximum of 9360 bytes is used, i.e. 468 bytes per
                // row.
                totalBytes = NUMROWS_FOR_FRAME * (MxPezzo.VarFields_bytesize); }
            catch
            {
                // Ci sono errori
                totalBytes = MAX_BYTE_MXPEZZO_FRAME;
            }

            _module = module;
            _debugFile = TpaIni.GetDirTmp() + @"\" + Application.ProductName +
                         "_mod" + module + ".log";
			
            // Riferimento al manager IPC
            _ipcManager = ipcManager;
            // Optimizer
            _optimize = optimize;
            // Program Info dell'ottimizzatore
            _pgmInfo = optimize.ProgramInfo;

            // Stato iniziale 
            _moduleState = ModuleState.moduleOnEnd;

            // dimensione di IPC in shortint
            _commandData = new short[NUMSTRING_COMMANDROW * 128];

            _command = new string[NUMSTRING_COMMANDROW];
            _commandDataState = new short[128];

            // The frame is handled as shorts, so the byte count is halved; 9360 bytes give a
            // 4680-element array.
            _frame = new short[totalBytes / 2];

            // Costruisco gli oggetti IPC
            _IPC_PcToGpl_MxPezzoOutFrame = new GplIpc(bIpcEmulation);
            _IPC_PcToGpl_MxPezzoOutFrame.SetName(_module + ":" + IPCWRITEMXPEZZO);

            _IPC_PcToGpl_commandState = new GplIpc(bIpcEmulation);
            _IPC_PcToGpl_commandState.SetName(_module + ":" + IPCCOMMANDSTATE);

            _IPC_GplToPC_command = new GplIpc(bIpcEmulation);
            _IPC_GplToPC_command.SetName(_module + ":" + IPCCOMMAND);

            // The command buffer is 10 strings of 128 shorts, i.e. 10 blocks of 256 bytes,
            // matching the 256-byte reads in the event handler.
            _IPC_GplToPC_command.TestData(ref (_commandData[0]), _commandData.Length);
            _IPC_GplToPC_command.OnIpc += new OnIpcEventHandler(
                                             IPC_GplToPC_command_OnIpc);

            // Attivo i timer per emulare IPC
            this._timerIpc.Interval = 10; // 10 millisecondi
            // The channel is polled from a Windows Forms timer, so Check and the command handler
            // run on the UI thread every 10 ms while the timer is enabled.
            this._timerIpc.Tick += new EventHandler(timerIpc_Tick);
            // attivazione timer
            this._timerIpc.Enabled = true;
        }

        #region class property

        public ModuleState State
        {
            get {return this._moduleState;}
        }

        public Int32 Module
        {
            get {return this._module;}
        }

        public Boolean DebugActive
        {
            set{this._debug = value;}
            get{return this._debug;}
        }

        #endregion class property
        #region timer

        /// <summary>
        ///  Timer per l'emulazione su hardware pocket
        /// </summary>
        /// <param name="sender">Il controller</param>
        /// <param name="e">Gli arg dell'evento</param>
        private void timerIpc_Tick(object sender, EventArgs e)
        {        
            _IPC_GplToPC_command.Check();
        }
        #endregion timer
        #region IPC managements

        /// <summary>
        /// Gestione evento IPC
        /// </summary>
        private void IPC_GplToPC_command_OnIpc()
        {
            // Leggo i dati
            this._IPC_GplToPC_command.WaitData(ref (_commandData[0]),
                                                 _commandData.Length);

            // Scrivo su memorystream
            MemoryStream mem = new MemoryStream();
            // The shorts are re-serialised to bytes so each 256-byte string can be sliced out;
            // BinaryWriter writes them little-endian, two bytes per short.
            BinaryWriter wr = new BinaryWriter(mem);
            foreach (short d in _commandData)
                wr.Write(d);

            //Leggo da memorystrem i comandi
            wr.Seek(0, SeekOrigin.Begin);

            // Ora ho scritto i 10 parametri su wr
            BinaryReader reader = new BinaryReader(mem);

            // Lettura ANSI Code Page
            int anCodePage = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ANSICodePage;
            // Creazione encoding per conversione
            Encoding anConversion = this._unicodeConversion ? Encoding.UTF8 : Encoding.GetEncoding(anCodePage);

            // Leggo i comandi
            for (int i = 0; i < NUMSTRING_COMMANDROW; i++)
            {

                // Legge i byte da convertire in stringa
                byte[] data = reader.ReadBytes(IPC_STRING_LENGTH);
                // Converte e scrive direttamente il comando
                this._command[i] = anConversion.GetString(data);
                // Cerca l'indice del fine stringa
                this._command[i] = this._command[i].Split('\0')[0];
                // Pulisce la stringa
                this._command[i] = this._command[i].Trim();

            }

            // The command code is always the first of the ten decoded strings; a non-numeric or
            // empty first string makes int.Parse throw out of the event handler before any reply
            // is sent.
            int command = int.Parse(_command[0]);

            // Logging stops once the file passes 1000000 bytes; the size check happens before each
            // write, so the last entry can push it slightly past the cap.
            if (this._debug == true && ReportFileToMaxDimension() == false)
            {
                StreamWriter line = new StreamWriter(_debugFile, true);
                line.WriteLine("GplCommand Command:" + infoCommand(command) +
                               " Message:[" + _command[0] +
                               "][" + _command[1] + "][" + _command[2] +
                               "][" + _command[3] + "][" + _command[4] + 
                               "][" + _command[5] + "][" + _command[6] + 
                               "][" + _command[7] + "][" + _command[8] + 
                               "][" + _command[9] + "]");
                line.Close();
            }

            // Esamino il tipo di comando
            switch(command)
            {
                // Requesting a new piece reserves this module against the others before anything
                // can fail, so an error reply still leaves the others locked until an end command
                // or the last frame unlocks them.
                case CMD_GPLTOPC_NEWP        :
                {
                    // Nuova elaborazione
                    this._moduleState = ModuleState.moduleOnWaitPezzo;
                    // Prenoto tutti i moduli
                    this._ipcManager.LockOtherModules(this._module);
                    // Richiede la chiavetta dell'optimizer se non la si e' gia' richiesta
                    if (_keyTested == false && HwKey.RequestOptimizerLicense(Program.module, ref this._pgmInfo.compileError) == false)
                    {
                        SendToGplCommandExecuteError();
                        break;
                    }
                    // The licence is requested only once per instance; after the first success
                    // later pieces skip the request.
                    _keyTested = true;
                    if (OptimizeProgram() == false)
                    {
                        SendToGplCommandExecuteError();
                        break;
                    }

                    SendToGplCommandExecuteOK();
                    break;
                }
                // A frame request with nothing left to send answers with the error string, but a
                // frame that was sent gets no status reply; the frame channel itself is the
                // answer.
                case CMD_GPLTOPC_NEWF        :
                {
                    if (SendProgramFrame() == false)
                    {
                        SendToGplCommandExecuteError();
                        break;
                    }
                    break;
                }
                // The end command is ignored for locking purposes unless a piece is still pending,
                // so repeated ends never unlock twice.
                case CMD_GPLTOPC_ENDMODULE   :
                {
                    // Lo sblocco deve avvenire solo se il modulo è ancora prenotato
                    // (se la fine arriva prima del primo frame il modulo non risulta mai prenotato)
                    if (this._moduleState == ModuleState.moduleOnWaitPezzo)
                    {
                        this._ipcManager.UnlockModules();
                    }
                    this._moduleState = ModuleState.moduleOnEnd;
                    break;
                }
                case CMD_GPLTOPC_INITSTATE      :
                {
                    SendToGplInizializationState();
                    break;                
                }
                case CMD_GPLTOPC_GETNUMMODULE:
                {
                    SendToGplNumModule();
                    break;
                }
                case CMD_GPLTOPC_CREATESIMOUTFIT :
                {
                    if (CreateSimulatorOutfit() == false)
                    {
                        SendToGplCommandExecuteError();
                        break;
                    }
                    SendToGplCommandExecuteOK();
                    break;
                }
                case CMD_GPLTOPC_GETMESSAGE:
                {
                    // The second string must hold the message number; a non-numeric value throws
                    // here without a reply.
                    string mex = this._optimize.GetMessageString(int.Parse(this._command[1]));
                    SendMessageStringToGpl(mex);
                    break;
                }
                case CMD_GPLTOPC_SETDISABLEDWORKS:
                {
                    try 
                    {
                        if (this._debug == true)
                        {
                            StreamWriter lineState = new StreamWriter(_debugFile, true);
                            lineState.WriteLine("PcCommandState Command:CMD_PCTOGPL_OK Message:[" + CMD_GPLTOPC_SETDISABLEDWORKS +"]");
                            lineState.Close();
                        }


                        // The list is rebuilt from scratch, so each command replaces rather than
                        // extends the previous set; parsing stops at the first empty string.
                        this._disabledWorks.Clear();

                        for (int cnt = 1; cnt < _command.Length; cnt++)
                        {
                            if (String.IsNullOrEmpty(_command[cnt]) == true)
                            {
                                break;
                            }
                            string[] splitStrings = _command[cnt].Split(new char[] { ';' });

                            foreach (string splitString in splitStrings)
                            {
                                if ((!String.IsNullOrEmpty(splitString)))
                                {
                                    // Any non-integer token aborts the whole command with an
                                    // error, leaving the list partly filled.
                                    this._disabledWorks.Add(int.Parse(splitString));
                                }
                            }
                        }

                        SendToGplCommandExecuteOK();
                    }
                    catch
                    {
                        SendToGplCommandExecuteError();
                    }                              
                    break;
                }
                case CMD_GPLTOPC_SETSEQUENCEDWORKS:
                {
                    try 
                    {

                        if (this._debug == true)
                        {
                            StreamWriter lineState = new StreamWriter(_debugFile, true);
                            lineState.WriteLine("PcCommandState Command:CMD_PCTOGPL_OK Message:[" + CMD_GPLTOPC_SETSEQUENCEDWORKS +"]");
                            lineState.Close();
                        }

                        // Same rules as the disabled list: replaced on each command, read until
                        // the first empty string, one bad token makes the reply an error.
                        this._sequencedWorks.Clear();

                        for (int cnt = 1; cnt < _command.Length; cnt++)
                        {
                            if (String.IsNullOrEmpty(_command[cnt]) == true)
                            {
                                break;
                            }
                            string[] splitStrings = _command[cnt].Split(new char[] { ';' });

                            foreach (string splitString in splitStrings)
                            {
                                if ((!String.IsNullOrEmpty(splitString)))
                                {
                                    this._sequencedWorks.Add(int.Parse(splitString));
                                }
                            }
                        }

                        SendToGplCommandExecuteOK();
                    }
                    catch
                    {
                        SendToGplCommandExecuteError();
                    }                              
                    break;
                }
                case CMD_GPLTOPC_FILTERWORKSTYPES:
                {
                    // Empty or malformed codes in the list are skipped silently; only an unknown
                    // filter type gives an error.
                    if (ReadFilterInfo(_command[1], _command[2]))
                    {
                        SendToGplCommandExecuteOK();
                    }
                    else
                    {
                        SendToGplCommandExecuteError();
                    }
                    break;
                }

                default:
                {
                    // Error, Unknow ..
                    break;
                }
            }
        }

        #endregion IPC managements

        #region Lock\Unlock Module

        public void LockModule()
        {
            // Stopping the timer stops polling, so this module's commands are not read while
            // another module holds the lock.
            this._timerIpc.Enabled = false;
        }
        public void UnlockModule()
        {
            this._timerIpc.Enabled = true;
        }

        #endregion Lock\Unlock Module

        private bool ReadFilterInfo(string filterType, string codesList)
        {
            string[] values = codesList.Split(new char[] { ';' });
            List<int> codes = new List<int>();
            int codeValue;

            // The type is matched case-insensitively, so "include" and "Include" both work.
            filterType = filterType.ToUpperInvariant();

            foreach (string value in values)
            {
                if (int.TryParse(value, out codeValue) == true)
                {
                    codes.Add(codeValue);
                }
            }

            // Both lists are cleared before the type is checked, so even a rejected filter type
            // removes any earlier filter.
            this._includedCodes.Clear();
            this._excludedCodes.Clear();

            if (filterType == "INCLUDE")
            {
                this._includedCodes.AddRange(codes);
                return true;
            }
            else if (filterType == "EXCLUDE")
            {
                this._excludedCodes.AddRange(codes);
                return true;
            }

            return false;
        }

        #region Send State String to CLIPPER


        private void SendToGplCommandExecuteOK()
        {
            this._commandState = CMD_PCTOGPL_OK.ToString();
            // Scrivo su memorystream
            MemoryStream mem = new MemoryStream();
            BinaryWriter wr = new BinaryWriter(mem);
            this._commandState = this._commandState.PadRight(IPC_STRING_LENGTH,
                                                             '\0');

            // Scrivo la stringa nel BinaryWriter
            this.WriteStringToBinaryWriter(this._commandState, wr);

            //Leggo da memorystrem gli shrt
            wr.Seek(0, SeekOrigin.Begin);

            // Ora ho scritto i dati su wr
            BinaryReader reader = new BinaryReader(mem);
            // The count comes from the character length, not the encoded length; with UTF-8 only
            // the first 256 bytes are written, and in the ANSI path a multi-byte code page yields
            // more bytes than are read back.
            for (int i = 0; i < (_commandState.Length / IPC_SHORT_LENGTH); i++) 
                _commandDataState[i] = reader.ReadInt16();

            _IPC_PcToGpl_commandState.SendData(0, ref(_commandDataState[0]),
                                               _commandDataState.Length);
            if (this._debug == true && ReportFileToMaxDimension() == false)
            {
                StreamWriter lineState = new StreamWriter(_debugFile, true);
                lineState.WriteLine("PcCommandState Command:CMD_PCTOGPL_OK Message:[" + CMD_PCTOGPL_OK + "]");
                lineState.Close();
            }
        }

        private void SendMessageStringToGpl(string mex)
        {
            this._commandState = CMD_PCTOGPL_OK.ToString() + ";" + mex;
            // Scrivo su memorystream
            MemoryStream mem = new MemoryStream();
            BinaryWriter wr = new BinaryWriter(mem);
            this._commandState = this._commandState.PadRight(IPC_STRING_LENGTH,
                                                             '\0');

            // Scrivo la stringa nel BinaryWriter
            this.WriteStringToBinaryWriter(this._commandState, wr);

            //Leggo da memorystrem gli shrt
            wr.Seek(0, SeekOrigin.Begin);

            // Ora ho scritto i dati su wr
            BinaryReader reader = new BinaryReader(mem);
            for (int i = 0; i < (IPC_STRING_LENGTH / IPC_SHORT_LENGTH); i++) 
                _commandDataState[i] = reader.ReadInt16();

            _IPC_PcToGpl_commandState.SendData(0, ref(_commandDataState[0]),
                                               _commandDataState.Length);
            if (this._debug == true && ReportFileToMaxDimension() == false)
            {
                StreamWriter lineState = new StreamWriter(_debugFile, true);
                lineState.WriteLine("PcCommandState Command:CMD_PCTOGPL_OK Message:[" + CMD_PCTOGPL_OK + ";" + mex + "]");
                lineState.Close();
            }            
        }

        private void SendToGplCommandExecuteError()
        {
            // The error reply carries the last compile error text after "-1;", so the caller sees
            // why the request failed.
            this._commandState = CMD_PCTOGPL_ERROR.ToString() + ";" + this._pgmInfo.compileError;
            // Scrivo su memorystream
            MemoryStream mem = new MemoryStream();
            BinaryWriter wr = new BinaryWriter(mem);
            this._commandState = this._commandState.PadRight(IPC_STRING_LENGTH,
                                                             '\0');

            // Scrivo la stringa nel BinaryWriter
            this.WriteStringToBinaryWriter(this._commandState, wr);

            //Leggo da memorystrem gli shrt
            wr.Seek(0, SeekOrigin.Begin);

            // Ora ho scritto i dati su wr
            BinaryReader reader = new BinaryReader(mem);
            for (int i = 0; i < (IPC_STRING_LENGTH / IPC_SHORT_LENGTH); i++) 
                _commandDataState[i] = reader.ReadInt16();

            _IPC_PcToGpl_commandState.SendData(0, ref(_commandDataState[0]),
                                               _commandDataState.Length);
            if (this._debug == true && ReportFileToMaxDimension() == false)
            {
                StreamWriter lineState = new StreamWriter(_debugFile, true);
                lineState.WriteLine("PcCommandState Command:CMD_PCTOGPL_ERROR Message:[" + CMD_PCTOGPL_ERROR + ";" + this._pgmInfo.compileError + "]");
                lineState.Close();
            }
        }
#endregion Send State String to CLIPPER
        #region debug method
        private void Report (string line)
        {
            //riempimento file con le info del pezzo
            StreamWriter lineState = new StreamWriter(_debugFile, true);
            lineState.WriteLine("    debug:[" + line + "]");
            lineState.Close();
        }
        #endregion debug method
        #region optimize method

        /// <summary>
        /// Gestione dell-optimize
        /// </summary>
        private bool OptimizeProgram()
        {
            // reset dell'informazioni del pezzo
            this._pgmInfo.Reset();

            // Assegno i parametri all'optimizer
            if (ReadPanelInfo())
            {
                if (this._includedCodes.Count > 0)
                {
                    this._optimize.ApplyIncludeFilter(this._includedCodes);
                }
                if (this._excludedCodes.Count > 0)
                {
                    this._optimize.ApplyExcludeFilter(this._excludedCodes);
                }
   
                // Controllo se riesci ad ottimizzarlo...
                if (this._optimize.OptimizeProgram(this._disabledWorks, this._sequencedWorks))
                {
                    // The frame cursor restarts at row 0 only after a successful optimisation;
                    // frames are then sent 20 rows per request.
                    this._totalRecords = RecMxPezzoOut.GetTotalRecords(
                                                       this._optimize.MxPezzoOut);
                    this._rowSend = 0;
                    // Disabled and sequenced works apply to a single optimisation and are cleared
                    // whether it succeeds or fails, so they must be set again before every new
                    // piece.
                    this._disabledWorks.Clear();
                    this._sequencedWorks.Clear();
                    // Tutto è andato a buon fine, comincia a spedire i frame uno alla volta
                    return true;
                }
            }
            // in questi casi nessuna ottimizzazione è possibile
            this._disabledWorks.Clear();
            this._sequencedWorks.Clear();
            // Aborto elaborazione
            return false;
        }

        /// <summary>
        /// Creazione della fustella
        /// </summary>
        private bool CreateSimulatorOutfit()
        {
            // An empty second string means work 0; the value is truncated to short for the
            // optimiser.
            int work = this._command[1] == "" ? 0 : int.Parse(this._command[1]);
            return this._optimize.CreateSimulatorOutfit((short)work);
        }

        #endregion optimize method

        #region send\receive method

        /// <summary>
        /// Lettura info pezzo da buffer IPC
        /// </summary>
        private bool ReadPanelInfo()
        {
            string[] split;

            try
            {
                // Programma
                this._pgmInfo.module  = this._module;
                this._pgmInfo.pgmName = this._command[1];
                // The third string is skipped because it holds the panel parameters parsed below;
                // the other strings are joined with no separator.
                this._pgmInfo.pgmVariables = this._command[2] + this._command[4] + this._command[5] + 
                                             this._command[6] + this._command[7] + this._command[8] + 
                                             this._command[9];
                // Faccio lettura di tutti i parametri
                split = this._command[3].Split
                        (new Char[] {';'} , StringSplitOptions.RemoveEmptyEntries );
                // The field number arrives one-based; if the shifted value is not a defined field,
                // the raw value is used instead.
                this._pgmInfo.pgmField = (ExeField)(short.Parse(split[0]) - 1);
                if (Enum.IsDefined(typeof(ExeField), this._pgmInfo.pgmField) == false)
                {
                    this._pgmInfo.pgmField += 1 ;
                }
                this._pgmInfo.L = Conversion.StringToDouble(split[1]);
                this._pgmInfo.H = Conversion.StringToDouble(split[2]);
                this._pgmInfo.S = Conversion.StringToDouble(split[3]);
                // Any zero dimension rejects the panel with a message listing all three values.
                if (this._pgmInfo.L == 0 || 
                    this._pgmInfo.H == 0 || 
                    this._pgmInfo.S == 0)
                {
                    this._pgmInfo.compileError = "Optimize::ReadPanelInfo() : "+
                                           "Invalid Dimensions L=" + 
                                           Conversion.DoubleToString(this._pgmInfo.L) + 
                                           " H=" + 
                                           Conversion.DoubleToString(this._pgmInfo.H) + 
                                           " S=" + 
                                           Conversion.DoubleToString(this._pgmInfo.S);
                    return false;
                }
                this._pgmInfo.pgmOffsetPiece.X = Conversion.StringToDouble(split[4]);
                this._pgmInfo.pgmOffsetPiece.Y = Conversion.StringToDouble(split[5]);
                this._pgmInfo.pgmOffsetPiece.Z = Conversion.StringToDouble(split[6]);
                
                this._pgmInfo.gplOrderMode = short.Parse(split[7]);
                this._pgmInfo.gplExecutionMode = 0;
                // Fields after the eighth are optional so older senders keep working; absent
                // fields fall back to zero or false, except rotation, mirror and names, which keep
                // their previous values.
                if (split.Length > 8)
	            {
                    this._pgmInfo.gplExecutionMode = (AreaMode)short.Parse(split[8]);
	            }

                // parametri inseriti nella V3.1

                if (split.Length > 9)
	            {
                    this._pgmInfo.forMachine = int.Parse(split[9]);
	            }
                else
                {
                    this._pgmInfo.forMachine = 0;
                }

                if (split.Length > 10)
	            {
                    // Rotation is also sent one-based and shifted down by one.
                    this._pgmInfo.rotationPiece = (PieceRotation)(short.Parse(split[10]) - 1);
	            }

                this._pgmInfo.gplEnabledVices = 0;
                if (split.Length > 11)
                {
                    this._pgmInfo.gplEnabledVices = (VicesMode)short.Parse(split[11]);
                }

                // parametri inseriti nella V3.3

                if (split.Length > 12)
                {
                    this._pgmInfo.mirrorY = int.Parse(split[12]) == 1;
                }

                // parametri inseriti nella V3.110

                if (split.Length > 13)
                {
                    this._pgmInfo.compileWithNames = int.Parse(split[13]) == 1;
                }

                this._pgmInfo.ticknessClamp = 0;
                if (split.Length > 14)
                {
                    // Like the other numbers, these doubles use Conversion.StringToDouble.
                    this._pgmInfo.ticknessClamp = Conversion.StringToDouble(split[14]);
                }

                this._pgmInfo.enableMeasureWithLaser = false;
                if (split.Length > 15)
                {
                    this._pgmInfo.enableMeasureWithLaser = int.Parse(split[15]) == 1;
                }

                // parametri inseriti nella V3.111
                this._pgmInfo.freeRotationPieceDegrees = 0;
                if (split.Length > 16)
                {
                    this._pgmInfo.freeRotationPieceDegrees = Conversion.StringToDouble(split[16]);
                }

                // parametri inseriti nella V3.112
                this._pgmInfo.enableDistortion = false;
                if (split.Length > 17)
                {
                    this._pgmInfo.enableDistortion = int.Parse(split[17]) == 1;
                }
            }
            catch (Exception e)
            {
                this._pgmInfo.compileError = "Syntax error in GPL send string!!! (Attenzione!! a come scrivi il codice GPL) EXC: " + e.Message;
                return false;
            }
            return true;
        }


        /// <summary>
        /// Carico e invio del frame NUMROW_FOR_FRAME
        /// </summary>
        private bool SendProgramFrame()
        {
            // Controllo se ci sono ancora righe da spedire
            if ((this._totalRecords - this._rowSend) <= 0)
                return false;

            if (this._debug == true)
            {
                StreamWriter line = new StreamWriter(_debugFile, true);
                line.WriteLine("CopyRecordsToShortArray: " + this._totalRecords +
                               ";" + this._rowSend + ";" + NUMROWS_FOR_FRAME);
                if (this._optimize == null)
                {
                    line.WriteLine("_optimize == null");                
                }
                line.Close();
            }

            // NOTA: il frame potrebbe contenere anche dei campi casuali... li riempo con 0
            RecMxPezzoOut.CopyRecordsToShortArray(this._optimize.MxPezzoOut, 
                                                   this._totalRecords, this._rowSend, 
                                                   NUMROWS_FOR_FRAME, this._frame);
            
            this._IPC_PcToGpl_MxPezzoOutFrame.SendData(0, ref(this._frame[0]), 
                                                    this._frame.Length);

            // The cursor advances by a full frame even when fewer rows remained; e.g. 45 records
            // are sent as rows 0, 20 and 40, and after the third frame the cursor is 60.
            this._rowSend += NUMROWS_FOR_FRAME;

            // Tutte le righe di output sono state inviate...
            if ((this._totalRecords - this._rowSend) <= 0) 
            {
                // After the last frame the module ends itself and releases the others, so a
                // following end command finds it already ended and does not unlock again.
                this._moduleState = ModuleState.moduleOnEnd;
                // Riabilito il sistema a funzionare
                this._ipcManager.UnlockModules();
            }
            return true;
        }

        /// <summary>
        /// Invio stato di inizializzazione
        /// </summary>
        private void SendToGplInizializationState()
        {
            this._commandState = "1";
            // Scrivo su memorystream
            MemoryStream mem = new MemoryStream();
            BinaryWriter wr = new BinaryWriter(mem);
            this._commandState = this._commandState.PadRight(IPC_STRING_LENGTH,
                                                             '\0');
            // Scrivo la stringa nel BinaryWriter
            foreach (char c in this._commandState.ToCharArray()) 
                wr.Write(c);

            //Leggo da memorystrem gli shrt
            wr.Seek(0, SeekOrigin.Begin);

            // Ora ho scritto i dati su wr
            BinaryReader reader = new BinaryReader(mem);
            for (int i = 0; i < (_commandState.Length / IPC_SHORT_LENGTH); i++) 
                _commandDataState[i] = reader.ReadInt16();

            _IPC_PcToGpl_commandState.SendData(0, ref(_commandDataState[0]),
                                               _commandDataState.Length);
            if (this._debug == true && ReportFileToMaxDimension() == false)
            {
                StreamWriter lineState = new StreamWriter(_debugFile, true);
                lineState.WriteLine("PcCommandState Command:CMD_GPLTOPC_INITSTATE Message:[1]");
                lineState.Close();
            }
        }

        private void SendToGplNumModule()
        {
            this._commandState = this._ipcManager.ConnectedModules.ToString();
            // Scrivo su memorystream
            MemoryStream mem = new MemoryStream();
            BinaryWriter wr = new BinaryWriter(mem);
            this._commandState = this._commandState.PadRight(IPC_STRING_LENGTH,
                                                             '\0');
            // Scrivo la stringa nel BinaryWriter
            foreach (char c in this._commandState.ToCharArray()) 
                wr.Write(c);

            //Leggo da memorystrem gli shrt
            wr.Seek(0, SeekOrigin.Begin);

            // Ora ho scritto i dati su wr
            BinaryReader reader = new BinaryReader(mem);
            for (int i = 0; i < (_commandState.Length / IPC_SHORT_LENGTH); i++) 
                _commandDataState[i] = reader.ReadInt16();

            _IPC_PcToGpl_commandState.SendData(0, ref(_commandDataState[0]),
                                               _commandDataState.Length);
            if (this._debug == true && ReportFileToMaxDimension() == false)
            {
                StreamWriter lineState = new StreamWriter(_debugFile, true);
                lineState.WriteLine("PcCommandState Command:CMD_GPLTOPC_GETNUMMODULE Message:[" + this._ipcManager.ConnectedModules.ToString() + "]");
                lineState.Close();
            }
        }

        // Restituisce il campo per la stringa informatica
        private string infoCommand(int cmd)
        {

            switch(cmd)
            {
                case CMD_NULL               : 
                { return "CMD_NULL==>"; }
                case CMD_GPLTOPC_NEWP       :
                { return "CMD_GPLTOPC_NEWP==>"; }
                case CMD_GPLTOPC_NEWF       :
                { return "CMD_GPLTOPC_NEWF==>"; }
                case CMD_GPLTOPC_ENDMODULE  :
                { return "CMD_GPLTOPC_ENDMODULE==>"; }
                case CMD_GPLTOPC_INITSTATE  :
                { return "CMD_GPLTOPC_INITSTATE==>"; }
                case CMD_GPLTOPC_GETNUMMODULE:
                { return "CMD_GPLTOPC_GETNUMMODULE==>"; }
                case CMD_GPLTOPC_CREATESIMOUTFIT:
                { return "CMD_GPLTOPC_CREATESIMOUTFIT==>"; }
                case CMD_GPLTOPC_GETMESSAGE:
                { return "CMD_GPLTOPC_GETMESSAGE==>"; }
                case CMD_GPLTOPC_SETDISABLEDWORKS:
                { return "CMD_GPLTOPC_SETDISABLEDWORKS==>"; }
                case CMD_GPLTOPC_SETSEQUENCEDWORKS:
                { return "CMD_GPLTOPC_SETSEQUENCEDWORKS==>"; }
                default                     :
                { return "UNKNOW==>"; }                
            }
        }

        private void WriteStringToBinaryWriter(String chars, BinaryWriter bw)
        {
            if (this._unicodeConversion == true)
            {
                Byte[] b = Encoding.UTF8.GetBytes(chars);
                // Exactly 256 bytes are copied; the input is always 256 NUL-padded chars, so the
                // UTF-8 array is at least that long, and any extra bytes from multi-byte
                // characters are dropped.
                bw.Write(b, 0, IPC_STRING_LENGTH);

                return;
            }

            // Accedo alla proprietà di threads per la code page
            int ansiCodePage = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ANSICodePage;
            // Conversione su stringa con code page definita
            Byte[] bytesConvChars = Encoding.GetEncoding(ansiCodePage).GetBytes(chars);
            // Scrittura direttamente su buffer
            bw.Write(bytesConvChars);
        }

        private Boolean ReportFileToMaxDimension()
        {
            if (File.Exists(this._debugFile) == true)
            {
                // The length is cast to Int32; files are kept near the 1000000-byte cap, well
                // inside that range.
                Int32 bytes = (Int32)(new FileInfo(this._debugFile)).Length;
                if (bytes > MAX_BYTE_REPORTFILE)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion send\receive method
    }
    
}
