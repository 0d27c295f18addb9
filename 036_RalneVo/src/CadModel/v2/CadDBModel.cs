/*
 * Keeps an in-memory list of CAD works (CadWModel) that is filled from up to three XML database
 * files (standard, custom and machine) and written back to one of them. Initialize sets the paths,
 * the decimal separator and the write permission, then reads the license file and the matrix
 * prototype file. FileLoadDB, FileLoadOneDB and FileLoadDBExt load XML into docDBWorks and turn it
 * into m_WorkList through LeggiGruppoWork. FileStoreDB rebuilds docDBWorks[0] from the list with
 * ScriviGruppoWork and saves it. Most editing methods do nothing unless bCanWriteWorks is set, and
 * the scratch fields currNode, paramNode, swReport and docDBWorks are shared by these methods, so
 * calls must not overlap.
 */
namespace RalneVo.CadModel.v2
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Xml;
    using RalneVo.CadLibrary.v2;
    using RalneVo.GalriVia;

        //
	// CadDBModel
	//
	// CAD Database Model
	//

	public sealed class CadDBModel:

		ICadDBModel
	{
#region "Constants"
	// Attributes
		public const int MAX_NUMCOP = 1000;					// Maximo numero di operazioni caricate
		public const int MAX_LAVPARS = 300;					// Maximo numero di variabili per lavorazione
		/// <summary>
		/// Besides its limit role, FileStoreDB stores this value in m_nrelease, and it is also the
		/// default for m_releaseMx before the matrix file is read.
		/// </summary>
		public const int MAX_COLMATRICE = 100;				// Maximo numero di colonna disponibili in matrice
		/// <summary>
		/// Used here only as the starting capacity of m_WorkList; the list grows past it as works
		/// are added.
		/// </summary>
		public const int MAX_ASCIINAME = 10;				// Maximo numero di caratteri per il nome lavorazione
		public const int MAX_IDPAR = 10000;					// Maximo numero di parametro Id
		// Field names ("name=value") read from a work's rule and limit texts.
		public const string FldDefault = "Default";			// regola: default del parametro
		public const string FldGeo06D13 = "Geo06D13";		// lavorazione collegata (settore)
		public const string FldGeo21D13 = "Geo21D13";		// lavorazione collegata (geometria)
#endregion

	// Fields

		private bool			m_isCAD_Config;
		private string			cadcfgPath=string.Empty;
		private string			cadCustomPath=string.Empty;
		private string			cadCustomIniFile=string.Empty;
		private string			cadTmpPath=string.Empty;
		private StreamWriter	swReport;
		/// <summary>
		/// When all three files are loaded, slot 0 holds standard, 1 custom and 2 machine.
		/// FileLoadOneDB, FileLoadDBExt, FileVerify, FileLogin and FileStoreDB use slot 0 as a
		/// scratch document. Every load path empties the slots again once parsing ends.
		/// </summary>
		private XmlDocument[]	docDBWorks=new XmlDocument[3];
		private XmlNode			currNode;
		private XmlNode			paramNode;
		/// <summary>
		/// Per-file Progressivo counters: -1 means the file was not selected by FileLoadDB, 0 means
		/// it was selected but is missing or has no counter, and any other value is the counter
		/// read from the file's CAD_DB root.
		/// </summary>
		private long			bLoadDB_std=-1;
		private long			bLoadDB_cst=-1;
		private long			bLoadDB_cli=-1;
		/// <summary>
		/// Last write time of each file when it was loaded; DateTime(1,1,1) marks an unknown time.
		/// ProgDBFiles compares these to decide whether a file must be read again.
		/// </summary>
		private DateTime		m_TimeLoadDB_std=new DateTime(1,1,1,0,0,0);
		private DateTime		m_TimeLoadDB_cst=new DateTime(1,1,1,0,0,0);
		private DateTime		m_TimeLoadDB_cli=new DateTime(1,1,1,0,0,0);
		/// <summary>
		/// True only when m_LicenseKey equalled ClassCM.IdentityText at the last
		/// Initialize(char,bool). It gates every method that changes works or files, and whether
		/// works with View enProtect are kept when loading.
		/// </summary>
		private bool			bCanWriteWorks;
		private XmlDocument		docMXProto=new XmlDocument();
		/// <summary>
		/// Six matrix names indexed by work type 0..5, read from CAD_Config.lav Line elements with
		/// Tipo "0".."5". The array below holds the symbolic names from Tipo "S0".."S5".
		/// </summary>
		private string[]		m_szMatriceTipolav=new string[6];
		private string[]		m_szMatriceTipolavName=new string[6];
		private int				m_releaseMx;
		private long			m_updLoadMx;
		/// <summary>
		/// Only read inside Initialize(char,bool). The constructor runs Initialize while this is
		/// still empty, so a caller must set LicenseKey and then call an Initialize overload to get
		/// write access.
		/// </summary>
		private string			m_LicenseKey=string.Empty;
		private int				m_nrelease;
		/// <summary>
		/// Login, Pass and Code attributes of the CAD_DB root, read only when a file is parsed with
		/// bLogin true (the custom file or an external file). ScriviGruppoWork writes them back for
		/// the custom file.
		/// </summary>
		private string			m_stLoginDB=string.Empty;
		private string			m_stPassDB=string.Empty;
		private string			m_stKeyDB=string.Empty;
		/// <summary>
		/// Login, password and key decoded from the license file by FileLicence. "*" or empty in
		/// the password or key means that the DB must carry none.
		/// </summary>
		private string			m_stLoginLIC=string.Empty;
		private string			m_stPassLIC=string.Empty;
		private string			m_stKeyLIC=string.Empty;
		private string			szFileReport=string.Empty;
		private List<CadWModel>	m_WorkList;
		private char			m_szChrSep='.';
		private string			StReadException=string.Empty;
		/// <summary>
		/// Sum of the Progressivo values of all files parsed since the last reset. FileStoreDB
		/// increments it before writing it as the stored file's counter.
		/// </summary>
		private long			m_updPGDB;
		/// <summary>
		/// Semicolon-framed list of upper-case XMLDOCS values, such as ";A;B;", rebuilt by
		/// WriteNodesDB after each load.
		/// </summary>
		private string			StNodesDB=string.Empty;
		private bool			bCanWriteFileIni;
		private string			IniFilesLoadDB=string.Empty;

	// Constructor, Destructor

		public CadDBModel()
		{
			int		i;

			// Forces "." as decimal separator and no group separator on the calling thread's
			// culture. double.TryParse and ToString for Release, Min and Max then read and write
			// "1.5" whatever the system locale is. The change stays on the thread after this
			// object is gone.
			System.Globalization.CultureInfo myCI = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
			myCI.NumberFormat.NumberDecimalSeparator = ".";
			myCI.NumberFormat.NumberGroupSeparator = "";
			Thread.CurrentThread.CurrentCulture = myCI;

			m_isCAD_Config=false;
			var ci=new RalneVo.CadLibrary.v2.CadIni();
			// Directory values are given a trailing backslash; the custom file names below add
			// another "\" of their own.
			cadcfgPath=ci.GetDirCadConfig()+@"\";
			cadCustomPath=ci.GetDirCadCstConfig()+@"\";
			cadCustomIniFile=cadCustomPath+@"\CAD_Config.ini";
			cadTmpPath=ci.GetDirTmp()+@"\";

			for(i=0;i<3;i++)
				docDBWorks[i]=new XmlDocument();

			m_WorkList=new List<CadWModel>(MAX_ASCIINAME);

			// Full reset: empties the list, reads the license file and loads the matrix names.
			// Because m_LicenseKey is still empty here, write access depends on a later Initialize
			// call.
			Initialize('.');
		}

		// Destructor
		~CadDBModel()
		{
            m_WorkList.Clear();
		}



	// Property
		public
			string LicenseKey
		{
			// Set-only; the value is compared only at the next Initialize(char,bool), so setting
			// it alone changes nothing.
			set { m_LicenseKey=value; }
		}

		public
			char DecimalSep
		{
			get { return(m_szChrSep); }
			private set { m_szChrSep=value; }
		}

		public
			string OpenFileReport
		{
			get { return(szFileReport); }
		}

		public
			string ReadException
		{
			get { return(StReadException); }
			private set { StReadException=value; }
		}

		public
			long ProgDB
		{
			get { return(m_updPGDB); }
			private set { m_updPGDB=value; }
		}

		/// <summary>
		/// Recomputes the summed Progressivo of the files that FileLoadDB selected, opening a file
		/// again only when its write time differs from the one recorded. For example, standard
		/// loaded with 5 and unchanged adds 5 without opening the file; if it was edited and now
		/// says 7, the file is read, 7 is added and bLoadDB_std becomes 7. Works are not reloaded.
		/// </summary>
		public
			long ProgDBFiles		// Somma Progressivi Files Caricati
		{
			get 
			{
				long	nUpdPgs;
				long	nUpd;
				int		i;
				string	stPathIni;
				FileStream	fs;
				XmlDocument	docLoad;

				// FileLoadOneDB, FileLoadDBExt and FileCloseDB leave every counter at -1, so after
				// them this returns the stored ProgDB unchanged.
				if(bLoadDB_std<0 && bLoadDB_cst<0 && bLoadDB_cli<0)
					return(ProgDB);		// File mai caricati con questa modalità

				nUpdPgs=0;
				stPathIni=string.Empty;
				docLoad=new XmlDocument();

				for(i=0;i<3;i++) {
					// Cleared for every index before the skip checks, so any document still held
					// in a slot is dropped even for files that are not re-read.
					docDBWorks[i].RemoveAll();

					if(i==0) {
						if(bLoadDB_std<0)
							continue;	// File standard non caricati
						stPathIni=cadcfgPath+@"CAD_Config.dbs";
					}
					else if(i==1) {
						if(bLoadDB_cst<0)
							continue;	// File custom non caricati
						stPathIni=cadCustomPath+@"\CAD_CSTComm.dbc";
					}
					else {
						if(bLoadDB_cli<0)
							continue;	// File custom macchina non caricati
						stPathIni=cadCustomPath+@"\CAD_CSTComm.dbm";
					}

					DateTime fileDate=new DateTime(1,1,1,0,0,0);			// Unspecified value

					if(File.Exists(stPathIni.ToString()))
					{
						try
						{
							fileDate=File.GetLastWriteTime(stPathIni);
						}
						catch(Exception)
						{
							fileDate=new DateTime(1,1,1,0,0,0);			// Unspecified value
						}
					}

					// A known time equal to the recorded one means the file is unchanged, so its
					// cached counter is reused. An unknown time always falls through to a re-read.
					if(fileDate!=new DateTime(1,1,1,0,0,0))				// 0,0,0,0 unspecified value
					{
						if(i==0 && m_TimeLoadDB_std==fileDate) {
							nUpdPgs+=bLoadDB_std;
							continue;
						}
						else if(i==1 && m_TimeLoadDB_cst==fileDate) {
							nUpdPgs+=bLoadDB_cst;
							continue;
						}
						else if(i==2 && m_TimeLoadDB_cli==fileDate) {
							nUpdPgs+=bLoadDB_cli;
							continue;
						}
					}

					// The new time, or the unknown marker, is recorded before reading, so the next
					// call compares against this state.
					if(i==0)
						m_TimeLoadDB_std=fileDate;
					else if(i==1)
						m_TimeLoadDB_cst=fileDate;
					else
						m_TimeLoadDB_cli=fileDate;
					
					// A file that vanished contributes 0 but keeps its counter at 0 rather than
					// -1, so it is still treated as selected on later calls.
					if(!File.Exists(stPathIni.ToString())) {
						if(i==0)
							bLoadDB_std=0;
						else if(i==1)
							bLoadDB_cst=0;
						else
							bLoadDB_cli=0;

						continue;	// File non presente --> non è errore
					}

					fs=null;
					docLoad.RemoveAll();

					// A file that cannot be parsed leaves docLoad empty, so no CAD_DB node is
					// found and it counts as 0.
					try {
						fs=new FileStream(stPathIni,FileMode.Open,FileAccess.Read,FileShare.Read);
						docLoad.Load(fs);
					}
					catch(Exception) {
						docLoad.RemoveAll();
					}
					finally {
						if(fs!=null)
							fs.Close();
					}

					currNode=docLoad.SelectSingleNode("CAD_DB");
					nUpd=0;
					if(currNode!=null) {
						// A non-numeric or negative Progressivo counts as 0.
						if(!long.TryParse(LeggiAttributo(currNode,"Progressivo"),out nUpd) || nUpd<0)
							nUpd=0;
					}
	
					nUpdPgs+=nUpd;

					if(i==0)
						bLoadDB_std=nUpd;
					else if(i==1)
						bLoadDB_cst=nUpd;
					else
						bLoadDB_cli=nUpd;
				}
					
				return(nUpdPgs);
			}
		}		
				
		public
			long CountWorks			// Numero di work caricati
		{
			get { return(m_WorkList.Count); }
		}

		public
			string NodesDB			// Lista dei nodi letti ;xxx;yyy;zzz;
		{
			get { return(StNodesDB); }
			private set { StNodesDB=value; }
		}

		/// <summary>
		/// When true, FileLoadDB without write access saves an explicit file selection back to the
		/// [CadDB] Load key of the ini file.
		/// </summary>
		public
			bool CanWriteINI		// Se puo' scrivere file .ini per settaggi dei file letti
		{
			get { return(bCanWriteFileIni); }
			set { bCanWriteFileIni=value; }
		}

		/// <summary>
		/// The raw "std;cst;cli" text last read from, or written to, the ini Load key by
		/// FileLoadDB.
		/// </summary>
		public
			string IniFileLoadDB	// Stato di carica DB Standard/Custom/Machine per riscrittura
		{
			get { return(IniFilesLoadDB); }
			private set { IniFilesLoadDB=value; }
		}

    // Public methods

		public void Initialize(string newFolder,string newMachine,char charSep)
		{
			Initialize(newFolder,newMachine,charSep,false);
		}

		/// <summary>
		/// bSelectConfig makes FileLoadDB read its file selection from CAD_CSTComm.cfg instead of
		/// CAD_Config.ini in the custom folder. The paths are set first so the reset below reads
		/// the license and matrix files from the new folders.
		/// </summary>
		public void Initialize(string newFolder,string newMachine,char charSep,bool bSelectConfig)
		{
			var cadini=new RalneVo.CadLibrary.v2.CadIni(newFolder,newMachine);

			m_isCAD_Config=bSelectConfig;

			cadcfgPath=cadini.GetDirCadConfig()+@"\";
			cadCustomPath=cadini.GetDirCadCstConfig()+@"\";
			cadCustomIniFile=cadCustomPath+(!m_isCAD_Config?@"\CAD_Config.ini":@"\CAD_CSTComm.cfg");
			cadTmpPath=cadini.GetDirTmp()+@"\";

			Initialize(charSep,bSelectConfig);
		}

		// The forms 051 (CadOpti) calls: the decimal point is "." there.
		public void Initialize(string newFolder,string newMachine)
		{
			Initialize(newFolder,newMachine,'.');
		}

		public void Initialize()
		{
			Initialize('.');
		}

		public void Initialize(char charSep)
		{
			Initialize(charSep,false);
		}

		/// <summary>
		/// Resets the list, the counters and the DB login values, then reloads the license fields
		/// and the matrix names. The recorded file times and NodesDB are not reset here.
		/// </summary>
		public void Initialize(char charSep,bool bSelectConfig) 
		{
			m_isCAD_Config=bSelectConfig;

			cadCustomIniFile=cadCustomPath+(!m_isCAD_Config?@"\CAD_Config.ini":@"\CAD_CSTComm.cfg");
			// Any character other than ',' is stored as '.'.
			DecimalSep=(charSep==','?',':'.');		// Per impostazione stringhe double curStr Local/American
			m_WorkList.Clear();
			bCanWriteWorks=(string.Compare(m_LicenseKey,ClassCM.IdentityText)==0);
			m_nrelease=0;
			ProgDB=0;
			bLoadDB_std=-1;
			bLoadDB_cst=-1;
			bLoadDB_cli=-1;
			m_stLoginDB=string.Empty;
			m_stPassDB=string.Empty;
			m_stKeyDB=string.Empty;
			ReadException=string.Empty;
			// Read mode: fills m_stLoginLIC, m_stPassLIC and m_stKeyLIC, or leaves them empty when
			// the license file is absent or fails its checks.
			FileLicence(false);
			FileLoadProtoMx();
		}

		// The six kinds this DB knows (enPoint..enSub). enTipoLav also holds other versions' kinds
		// (values from 100) that no DB row or matrix slot has, so Enum.IsDefined is not the test.
		private static bool IsOwnTipoLav(short nTipo)
		{
			// Once this returns true, callers index the six-entry matrix arrays directly with
			// nTipo.
			return nTipo >= (short)enTipoLav.enPoint && nTipo <= (short)enTipoLav.enSub;
		}

		public
			string RigaMatrice(short nTipo)	// Leggi nome matrice usata dal DB
		{
			if(IsOwnTipoLav(nTipo))
				return(m_szMatriceTipolav[nTipo]);

			return(string.Empty);
		}

		public
			string RigaMatriceSimb(short nTipo)	// Leggi nome matrice simb usata dal DB
		{
			if(IsOwnTipoLav(nTipo))
				return(m_szMatriceTipolavName[nTipo]);

			return(string.Empty);
		}

		/// <summary>
		/// Changes one type's matrix names, optionally saving CAD_Config.lav. It is refused without
		/// write access and while works are loaded, because works are checked with ValidateMatrice
		/// against these names only when they are read or inserted.
		/// </summary>
		public
			bool WriteRigaMatrice(short nTipo,string szMatriceId,string szMatriceSimb,bool bStore)
		{	// Aggiornamento valore matrice per DB

			ReadException=string.Empty;

			if(!bCanWriteWorks)
				return(false);

			if(m_WorkList.Count>0)	// DB di matrice va inizializzato per primo
				return(false);

			if(IsOwnTipoLav(nTipo)) {
				m_szMatriceTipolav[nTipo]=szMatriceId;
				m_szMatriceTipolavName[nTipo]=szMatriceSimb;

				// With bStore the result is whether the matrix file was written; without it, only
				// memory changes and the call returns true.
				return(bStore?FileStoreProtoMx():true);
			}

			return(false);
		}

		public
			long FileLoadDB()
		{	// Caricamento del database indicato forzatamente
			// All zeros means that every file choice is taken from the ini Load key, and no report
			// is kept.
			return(FileLoadDB(0,0,0,0));
		}

		/// <summary>
		/// For each of bLoadStd, bLoadCst and bLoadCli: 0 means not set, negative means use the ini
		/// value for that file, and positive means load it. Returns 0, or -1 when the ini cannot be
		/// read, when any selected file fails to parse, or when a parsed file has no CAD_DB root.
		/// Missing files are logged but are not errors.
		/// </summary>
		public
			long FileLoadDB(short bLoadStd,short bLoadCst,short bLoadCli,short bRep)
		{	// Caricamento del database passato come parametro
            m_WorkList.Clear();
			m_nrelease=0;
			ProgDB=0;
			NodesDB=@"";
			bLoadDB_std=-1;
			bLoadDB_cst=-1;
			bLoadDB_cli=-1;
			m_TimeLoadDB_std=new System.DateTime(1,1,1,0,0,0);	// Unspecified value
			m_TimeLoadDB_cst=new System.DateTime(1,1,1,0,0,0);	// Unspecified value
			m_TimeLoadDB_cli=new System.DateTime(1,1,1,0,0,0);	// Unspecified value
			m_stLoginDB=string.Empty;
			m_stPassDB=string.Empty;
			m_stKeyDB=string.Empty;
			StReadException=string.Empty;

			// The ini file is the one chosen by Initialize (CAD_Config.ini or CAD_CSTComm.cfg). If
			// it is not usable, nothing is loaded and ReadException explains why.
			CadIniFile	cadini=new CadIniFile(cadCustomIniFile,Encoding.Default,false);			
			if(cadini==null || !cadini.XmlIniFile) {
				if(cadini!=null)
					StReadException=cadini.ReadException;
				else
					StReadException=@"Class CadIniFile failure";
				return(-1);
			}

			int		nmaxfile=3;
			string	stInis=cadini.IniReadValueString(@"CadDB",@"Load",string.Empty);
			IniFilesLoadDB=stInis;

			// At most four pieces are made and only the first three are read, each reduced to 0 or
			// 1. For example, "2;x" gives {1,0,0}: 2>0 becomes 1, "x" fails to parse and becomes
			// 0, and the missing third piece stays 0.
			var stval=stInis.Split(new char[]{';'},nmaxfile+1);

			var nbFileLoadDB=new short[nmaxfile];
			for(int i=0;i<nmaxfile;i++)
				nbFileLoadDB[i]=0;

			int nInd=0;
			foreach(string stv in stval) {
				if(!short.TryParse(stv.Trim(),out nbFileLoadDB[nInd]))
					nbFileLoadDB[nInd]=0;
				else
					nbFileLoadDB[nInd]=(short)((nbFileLoadDB[nInd]>0)?1:0);

				if(++nInd>=nmaxfile)
					break;
			}

            var	bSet=new short[nmaxfile];		//array di var da assegnare

			// Any negative argument marks a partial request, and partial requests are never
			// written back to the ini.
			bool bBlocca=((bLoadStd<0) || (bLoadCst<0) || (bLoadCli<0));

			bSet[0]=bLoadStd;
			bSet[1]=bLoadCst;
			bSet[2]=bLoadCli;

			// With all three at zero the ini selection is used as is. Otherwise a negative slot
			// takes the ini value and a positive one keeps the caller's value.
			if(bLoadStd==0 && bLoadCst==0 && bLoadCli==0) {		// Tutte non impostate
				for(int j=0;j<nmaxfile;j++)
					bSet[j]=nbFileLoadDB[j];
			}
			else {
				for(int j=0;j<nmaxfile;j++) {
					if(bSet[j]<0)
						bSet[j]=nbFileLoadDB[j];
				}

				if(!bCanWriteWorks) {
					if(!bBlocca) {
						// The caller's raw values are saved (for example "1;0;2", not normalised),
						// and the Seg key is cleared along with them.
						IniFilesLoadDB=bLoadStd.ToString()+@";"+bLoadCst.ToString()+@";"+bLoadCli.ToString();
						if(bCanWriteFileIni) {
							cadini.IniWriteValueString(@"CadDB",@"Load",IniFilesLoadDB);
							cadini.IniWriteValueString(@"CadDB",@"Seg",@"");
							if(!cadini.IniXmlUpdate(@"CadDB"))
								StReadException=cadini.ReadException;
							cadini.XmlChangedOff();
						}
					}
				}
			}

			// Normalised to 0/1 only after the ini text was built, so the ini keeps the original
			// numbers.
			for(int j=0;j<nmaxfile;j++)
				bSet[j]=(short)((bSet[j]!=0)?1:0);

			// Fine costruzione comandetto di carica

			cadini=null;

			// If nothing is selected, the standard file is loaded anyway.
			if(bSet[0]==0 && bSet[1]==0 && bSet[2]==0)
				bSet[0]=1;	// Errore caricamento minimo file standard

			//  Creazione del file di report

			szFileReport=string.Empty;
			swReport=null;

			// The report is named after the first selected file type, and any old log of that name
			// is deleted before it is recreated.
			if(bRep>0) {
				if(bSet[0]>0) {
					szFileReport=cadTmpPath+@"CAD_CADDBStandard.log";
				}
				else if(bSet[1]>0) {
					szFileReport=cadTmpPath+@"CAD_CSTDBCustom.log";
				}
				else {
					szFileReport=cadTmpPath+@"CAD_CSTDBMachine.log";
				}
			}

			if(!string.IsNullOrEmpty(szFileReport)) {

				// cancella il file
				if(File.Exists(szFileReport))
					File.Delete(szFileReport);

				// crea il file in scrittura
				try {
					// If the log cannot be created, swReport stays null and every report line
					// below is skipped.
					swReport=File.CreateText(szFileReport);
				}
				catch {
					swReport=null;
				}
			}

			long lRet=0;
            string stPathDbFile=string.Empty;

			FileStream	fs=null;
			// First pass: parse each selected file into its slot. A selected file gets counter 0
			// even if it turns out to be missing, and a missing or corrupt file is deselected so
			// the second pass skips it.
			for(int i=0;i<=2;i++) {
				docDBWorks[i].RemoveAll();

				if(bSet[i]>0) {
					if(i==0) {
                        stPathDbFile = cadcfgPath+@"CAD_Config.dbs";
						bLoadDB_std=0;
					}
					else if(i==1) {
						stPathDbFile=cadCustomPath+@"\CAD_CSTComm.dbc";
						bLoadDB_cst=0;
					}
					else {
						stPathDbFile=cadCustomPath+@"\CAD_CSTComm.dbm";
						bLoadDB_cli=0;
					}

					if(!File.Exists(stPathDbFile)) {
						if(swReport!=null) {
							swReport.WriteLine(@"File DB non caricato: "+stPathDbFile);
						}
						bSet[i]=0;
					} 
					else{
						if(swReport!=null) {
							swReport.WriteLine(@"File DB caricato: "+stPathDbFile);
						}

						try {
							// The write time recorded here is what ProgDBFiles later compares
							// against.
							if(i==0)
								m_TimeLoadDB_std=File.GetLastWriteTime(stPathDbFile);
							else if(i==1)
								m_TimeLoadDB_cst=File.GetLastWriteTime(stPathDbFile);
							else
								m_TimeLoadDB_cli=File.GetLastWriteTime(stPathDbFile);
						}
						catch(Exception) {
							if(i==0)
								m_TimeLoadDB_std=new System.DateTime(1,1,1,0,0,0);	// Unspecified value
							else if(i==1)
								m_TimeLoadDB_cst=new System.DateTime(1,1,1,0,0,0);	// Unspecified value
							else
								m_TimeLoadDB_cli=new System.DateTime(1,1,1,0,0,0);	// Unspecified value
						}

						// A parse error marks the whole call as failed (-1) but the remaining
						// files are still loaded.
						try {
							fs=new FileStream(stPathDbFile,FileMode.Open,FileAccess.Read,FileShare.Read);
							docDBWorks[i].Load(fs);
						}
						catch(Exception Eccez) {
							if(swReport!=null) {
								swReport.WriteLine(@"File DB corrotto: "+Eccez.Message);
							}
							StReadException=Eccez.Message;
							bSet[i]=0;
							lRet=-1;
						}
						finally {
							if(fs!=null)
								fs.Close();
						}

						fs=null;
					}
				}
			}

			// Second pass: works are built in the order standard, custom, machine. A later file
			// replaces earlier works with the same code or name, and only the custom file (i==1)
			// supplies Login/Pass/Code.
			for(int i=0;i<=2;i++) {
				if(bSet[i]>0) {
					if(swReport!=null) {
						if(i==0) {
							stPathDbFile=cadcfgPath+@"CAD_Config.dbs";
						}
						else if(i==1) {
							stPathDbFile=cadCustomPath+@"\CAD_CSTComm.dbc";
						}
						else {
							stPathDbFile=cadCustomPath+@"\CAD_CSTComm.dbm";
						}

						swReport.WriteLine(@"Lettura gruppo di lavorazioni: "+stPathDbFile);
					}

					long uPrgDB=0;

                    // uPrgDB receives the file's Progressivo, which becomes that file's counter
                    // for ProgDBFiles.
                    if(LeggiGruppoWork((short)i,bRep,(i==1),ref uPrgDB) !=0 )
						lRet=-1;

					if(i==0)
						bLoadDB_std=uPrgDB;
					else if(i==1)
						bLoadDB_cst=uPrgDB;
					else
						bLoadDB_cli=uPrgDB;
				}
			}

			WriteNodesDB();

			if(swReport!=null) {
				swReport.Close();
				swReport=null;
			}

			// Only m_WorkList survives the load; the XML documents are discarded.
			for(var j=0;j<=2;j++)
				docDBWorks[j].RemoveAll();

			// Cancella il file di report

			if(bRep<=0) {
				if(!string.IsNullOrEmpty(szFileReport) && File.Exists(szFileReport))
					File.Delete(szFileReport);

				szFileReport=string.Empty;
			}

			return(lRet);
		}


		/// <summary>
		/// Loads only one file: bMode 0 standard, 1 custom, 2 machine; any other value returns -1.
		/// It is parsed in slot 0 with group index 0, and bLogin is true only for the custom file.
		/// The per-file counters stay -1, so ProgDBFiles afterwards returns ProgDB.
		/// </summary>
		public
			long FileLoadOneDB(short bMode,short bRep)
		{	// Caricamento del database indicato
			ReadException=string.Empty;
			// The list is emptied before anything else, so after this call it holds only the
			// chosen file's works (or none).
			m_WorkList.Clear();
			m_nrelease=0;
			ProgDB=0;
			NodesDB=@"";
			bLoadDB_std=-1;
			bLoadDB_cst=-1;
			bLoadDB_cli=-1;
			m_stLoginDB=string.Empty;
			m_stPassDB=string.Empty;
			m_stKeyDB=string.Empty;
			
			if(bMode<0 || bMode>2)
			{
				return(-1);
			}

			//  Creazione del file di report

			szFileReport=string.Empty;
			swReport=null;

			if(bRep<=0)
				szFileReport=string.Empty;
			else if(bMode==0)
				szFileReport=cadTmpPath+@"CAD_CADDBStandard.log";
			else if(bMode==1)
				szFileReport=cadTmpPath+@"CAD_CSTDBCustom.log";
			else if(bMode==2)
				szFileReport=cadTmpPath+@"CAD_CSTDBMachine.log";

			if(!string.IsNullOrEmpty(szFileReport)) {

				// Cancella il file
				if(File.Exists(szFileReport))
					File.Delete(szFileReport);

				// Crea il file in scrittura
				try {
					swReport=File.CreateText(szFileReport);
				}
				catch {
					swReport=null;
				}
			}

			string stPathDbFile;
			if(bMode==0)
				stPathDbFile=cadcfgPath+@"CAD_Config.dbs";
			else if(bMode==1)
				stPathDbFile=cadCustomPath+@"\CAD_CSTComm.dbc";
			else
				stPathDbFile=cadCustomPath+@"\CAD_CSTComm.dbm";

			// A missing file returns 0, not -1, with ReadException naming the path and an empty
			// work list.
			if(!File.Exists(stPathDbFile.ToString())) {

				if(swReport!=null) {
					swReport.WriteLine(@"File DB non caricato: "+stPathDbFile);
					swReport.Close();
					swReport=null;
				}

				ReadException=stPathDbFile+@" non presente!";
				return(0);
			}

			// Carica il documento DB

			long	lRet=0;
			string	stFile;

			short j=0;

			docDBWorks[j].RemoveAll();

			stFile=stPathDbFile;

			if(swReport!=null) {
				swReport.WriteLine(@"File DB caricato: "+stFile);
			}

			FileStream	fs=null;
			try {
				fs=new FileStream(stFile,FileMode.Open,FileAccess.Read,FileShare.Read);
				docDBWorks[j].Load(fs);
			}
			catch(Exception Eccez) {
				if(swReport!=null) {
					swReport.WriteLine(@"File DB corrotto: "+Eccez.Message);
				}
				StReadException=Eccez.Message;
				lRet=-1;
			}

			if(fs!=null)
				fs.Close();

			fs=null;

			// Carica i lavori senza eliminare il gruppo precedente

			if(lRet==0) {
				if(swReport!=null)
					swReport.WriteLine(@"Lettura gruppo di lavorazioni: ");

				// Parsed only if the XML loaded. The only error it can report is a missing CAD_DB
				// root; bad rows are logged and skipped.
				if(LeggiGruppoWork(j,bRep,(bMode==1))!=0)
					lRet=-1;
			}


			if(swReport!=null) {
				swReport.Close();
				swReport=null;
			}

			docDBWorks[j].RemoveAll();
			WriteNodesDB();

			// Cancella il file di report
			if(bRep<=0) {
				if(!string.IsNullOrEmpty(szFileReport) && File.Exists(szFileReport))
					File.Delete(szFileReport);

				szFileReport=string.Empty;
			}

			return(lRet);
		}

		/// <summary>
		/// Loads any DB file given by path, with write access only. It is parsed as a custom file
		/// (bLogin true), so Login/Pass/Code are taken from it. If the file is missing, the current
		/// list and state are left untouched.
		/// </summary>
		public
			long FileLoadDBExt(string pszPathName,short bRep)
		{
			ReadException=string.Empty;

			if(!bCanWriteWorks)
				return(-1);

			// Controlla esistenza di uno dei files passati come parametro
			if(!File.Exists(pszPathName)) {
				ReadException=pszPathName+@" non presente!";
				return(-1);
			}

			// Carica il documento DB

			short j=0;
			while(j<=2) {
				docDBWorks[j].RemoveAll();
				j=(short)((int)j+1);
			}						

			// The reset happens only after the file is known to exist. The counters are set to -1,
			// so ProgDBFiles returns ProgDB afterwards.
			m_WorkList.Clear();
			m_nrelease=0;
			ProgDB=0;
			NodesDB=@"";
			bLoadDB_std=-1;
			bLoadDB_cst=-1;
			bLoadDB_cli=-1;
			m_stLoginDB=string.Empty;
			m_stPassDB=string.Empty;
			m_stKeyDB=string.Empty;

			long	lRet=0;
			FileStream	fs=null;

			try {
				fs=new FileStream(pszPathName,FileMode.Open,FileAccess.Read,FileShare.Read);
				docDBWorks[0].Load(fs);
			}
			catch(Exception eccez) {
				StReadException=eccez.Message;
				lRet=-1;
			}

			if(fs!=null)
				fs.Close();

			if(lRet==0) {
				lRet=LeggiGruppoWork(0,bRep,true);
			}

			docDBWorks[0].RemoveAll();	// Eventualmente blocco
			WriteNodesDB();

			return(lRet);
		}


		/// <summary>
		/// bMode 1 writes the custom file, 2 the machine file, and any other value the standard
		/// file. A nonzero bOnlyMode writes only works whose IsCustom equals bMode; zero writes
		/// every loaded work. Returns 0 or -1 with ReadException set.
		/// </summary>
		public
			long FileStoreDB(short bMode,short bOnlyMode,short bRep)
		{	// Scrittura Work su database
			string stPathDbFile;

			ReadException=string.Empty;

			if(!bCanWriteWorks)
				return(-1);

			// i selects whether Login attributes are written: only for the custom file.
			short i=bMode;
			if(bMode==1) {
				stPathDbFile=cadCustomPath+@"\CAD_CSTComm.dbc";
			}
			else if(bMode==2) {
				stPathDbFile=cadCustomPath+@"\CAD_CSTComm.dbm";
			}
			else {
				i=0;
				stPathDbFile=cadcfgPath+@"CAD_Config.dbs";
			}

			// Matches the Release "1.0" that ScriviGruppoWork writes, which LeggiGruppoWork turns
			// into 100.
			m_nrelease=MAX_COLMATRICE;
			// ProgDB is the sum over all files parsed. For example, after loading standard with 5
			// and custom with 3, storing any file writes Progressivo 9; at int.MaxValue it wraps
			// to 1.
			if(ProgDB<int.MaxValue) ProgDB++; else ProgDB=1;

			// -1 tells ScriviGruppoWork to write every work regardless of IsCustom.
			int x= bOnlyMode!=0?bMode:-1;
			ScriviGruppoWork((short)x,0,(i==1));

			long lRet=0;
			FileStream fs = null;
			try {
				// FileMode.Create truncates the existing file before the new document is saved.
				fs=new FileStream(stPathDbFile.ToString(),FileMode.Create,FileAccess.Write,FileShare.ReadWrite);
				docDBWorks[0].Save(fs);
			}
			catch(Exception Eccez) {
				ReadException=Eccez.Message;
				lRet=-1;
			}
			finally {
				if(fs!=null)
					fs.Close(); }

			return(lRet);
		}


		/// <summary>
		/// Resets the works and counters in memory only. Files and the recorded load times are not
		/// touched, and no file handles are held between calls.
		/// </summary>
		public
			void FileCloseDB()
		{	// Chiude tutti i files aperti
			short	j;

			m_WorkList.Clear();
			m_nrelease=0;
			ProgDB=0;
			NodesDB=@"";
			m_stLoginDB=string.Empty;
			m_stPassDB=string.Empty;
			m_stKeyDB=string.Empty;
			bLoadDB_std=-1;
			bLoadDB_cst=-1;
			bLoadDB_cli=-1;
            
            for(j=0;j<=2;j++)
				docDBWorks[j].RemoveAll();

			ReadException=string.Empty;
		}

	   public
			bool FileVerify(string stTicket,string pszPathName)
		{	// Verify
			string stName=string.Empty;
			string stPass=string.Empty;
			string stKey=string.Empty;

			return(FileVerify(stTicket,pszPathName,ref stName,ref stPass,ref stKey));
		}

		public
			bool FileVerify(string stTicket,string pszPathName,ref string stName,ref string stPass)
		{	// Verify
			string stKey=string.Empty;

			return(FileVerify(stTicket,pszPathName,ref stName,ref stPass,ref stKey));
		}

		/// <summary>
		/// True only when the DB Login equals the license login and the password and key agree. A
		/// license value of empty or "*" requires the DB value to be empty; otherwise the two must
		/// be equal. For example, license password "*" with no DB Pass passes that step, while a DB
		/// Pass of "x" returns false. The out values are filled only for an operator, and the
		/// password and key only when a login exists.
		/// </summary>
		public
			bool FileVerify(string stTicket,string pszPathName,ref string stName,ref string stPass,ref string stKey)
		{	// Verify
			bool	bOperator;

			stName=string.Empty;
			stPass=string.Empty;
			stKey=string.Empty;

			// Operator means write access or the caller's ticket equals ClassCM.IdentityText;
			// non-operators get empty out values but the same result.
			bOperator=bCanWriteWorks || string.Compare(stTicket,ClassCM.IdentityText)==0;
			StReadException=string.Empty;

			// With no path and works loaded, the values captured at the last load are used instead
			// of reading a file.
			if(string.IsNullOrEmpty(pszPathName) && m_WorkList.Count>0) {	// Verify con lettura precedente

				// Ritorna Name/Password/KeyCode per abilitazione entrando in config

				if(bOperator) {
					stName=m_stLoginDB;
					if(!string.IsNullOrEmpty(m_stLoginDB)) {
						stPass=m_stPassDB;
						stKey=m_stKeyDB;
					}
				}

				// Se non abilita DB con licenza jump direttamente alla fine	

				if(string.IsNullOrEmpty(m_stLoginDB))
					return(false);

				// The checks below are the same as in the file branch further down, applied here
				// to the stored m_st*DB values.
				if(string.Compare(m_stLoginDB,m_stLoginLIC)!=0)
					return(false);

				if(string.IsNullOrEmpty(m_stPassLIC) || string.Compare(m_stPassLIC,@"*")==0) {
					if(!string.IsNullOrEmpty(m_stPassDB))
						return(false);
				}
				else {
					if(string.IsNullOrEmpty(m_stPassDB) || string.Compare(m_stPassDB,m_stPassLIC)!=0)
						return(false);
				}

				if(string.IsNullOrEmpty(m_stKeyLIC) || string.Compare(m_stKeyLIC,@"*")==0) {
					if(!string.IsNullOrEmpty(m_stKeyDB))
						return(false);
				}
				else {
					if(string.IsNullOrEmpty(m_stKeyDB) || string.Compare(m_stKeyDB,m_stKeyLIC)!=0)
						return(false);
				}

				return(true);
			}


			// Verify se verifica chiave

			string	stFile;

			// Without a path the custom .dbc file is checked. It is read into slot 0, which is
			// emptied once the three attributes are taken.
			if(string.IsNullOrEmpty(pszPathName))
				stFile=cadCustomPath+@"\CAD_CSTComm.dbc";
			else
				stFile=pszPathName;

			// Controlla esistenza di uno dei files passati come parametro
			if(!File.Exists(stFile))
				return(false);	// File non presente

			// Carica il documento DB

			FileStream	fs=null;

			try {
				fs=new FileStream(stFile,FileMode.Open,FileAccess.Read,FileShare.Read);
				docDBWorks[0].Load(fs);
			}
			catch(Exception eccez) {
				if(fs!=null)
					fs.Close();

				StReadException=eccez.Message;
				return(false);
			}

			if(fs!=null)
				fs.Close();

			// Statistica da nodo di db

			currNode=docDBWorks[0].SelectSingleNode("CAD_DB");	// DB nodo principale
			if(currNode==null)
				return(false);	// DB non corretto

			string	stDBLogin;
			string	stDBPass;
			string	stDBCode;

			stDBLogin=LeggiAttributo(currNode,"Login");
			stDBPass=LeggiAttributo(currNode,"Pass");
			stDBCode=LeggiAttributo(currNode,"Code");
			docDBWorks[0].RemoveAll();

			// Ritorna Name/Password/KeyCode per abilitazione entrando in config

			if(bOperator) {
				stName=stDBLogin;
				if(!string.IsNullOrEmpty(stDBLogin)) {
					stPass=stDBPass;
					stKey=stDBCode;
				}
			}

			// Se non abilita DB con licenza jump direttamente alla fine	

			if(string.IsNullOrEmpty(stDBLogin))
				return(false);

			if(string.Compare(stDBLogin,m_stLoginLIC)!=0)
				return(false);

			if(string.IsNullOrEmpty(m_stPassLIC) || string.Compare(m_stPassLIC,@"*")==0) {
				if(!string.IsNullOrEmpty(stDBPass))
					return(false);
			}
			else {
				if(string.IsNullOrEmpty(stDBPass) || string.Compare(stDBPass,m_stPassLIC)!=0)
					return(false);
			}

			if(string.IsNullOrEmpty(m_stKeyLIC) || string.Compare(m_stKeyLIC,@"*")==0) {
				if(!string.IsNullOrEmpty(stDBCode))
					return(false);
			}
			else {
				if(string.IsNullOrEmpty(stDBCode) || string.Compare(stDBCode,m_stKeyLIC)!=0)
					return(false);
			}

			return(true);
		}

		/// <summary>
		/// Writes Login/Pass/Code onto the custom DB's CAD_DB root, bumps its Progressivo, saves it
		/// and rewrites the license file from the new values. An empty name removes the login
		/// attributes and deletes the license file. Returns false without changes when any
		/// precondition fails.
		/// </summary>
		public
			bool FileLogin(string stTicket,string stName,string stPass,string stKey)
		{
			FileStream	fs=null;

			ReadException=string.Empty;

			// Allowed with write access or when the ticket equals ClassCM.IdentityText.
			if(!bCanWriteWorks && string.Compare(stTicket,ClassCM.IdentityText)!=0)
				return(false);

			string stFile=cadCustomPath+@"\CTESTAbilitaName.007";
			// Setting a name is refused while the license file exists; clearing the name is
			// allowed and later deletes that file.
			if(!string.IsNullOrEmpty(stName) && File.Exists(stFile))
				return(false);	// Nome non valido

			stFile=cadCustomPath+@"\CAD_CSTComm.dbc";
			if(!File.Exists(stFile))
				return(false);	// File non presente

			// Inizializza nuovo Login entry in DB

			try {
				fs=new FileStream(stFile,FileMode.Open,FileAccess.Read,FileShare.Read);
				docDBWorks[0].Load(fs);
			}
			catch(Exception eccez) {
				docDBWorks[0].RemoveAll();
				if(fs!=null)
					fs.Close();
				ReadException=eccez.Message;
				return(false);
			}

			if(fs!=null)
				fs.Close();

			// Statistica da nodo di db

			currNode=docDBWorks[0].SelectSingleNode("CAD_DB");	// DB nodo principale
			if(currNode==null)
				return(false);	// DB non corretto

			XmlAttribute attr;

			// Riscrive o cancella name e password

			attr=currNode.Attributes["Login"];	// Nome utente
			// An empty name removes Login. A non-empty one is accepted only if Login is absent or
			// empty; an existing non-empty Login refuses the call before anything is saved.
			if(string.IsNullOrEmpty(stName)) {
				if(attr!=null)
					currNode.Attributes.Remove(attr);	// Cancella login se esiste
			}
			else {
				if(attr==null) {	// Crea login se non esiste
					attr=docDBWorks[0].CreateAttribute("Login");
					if(attr!=null) {
						attr.Value = stName;
						currNode.Attributes.Append(attr);
					}
					else
						return(false);
				}
				else if(string.IsNullOrEmpty(attr.Value)) {	// Login esistente, assegna nome 
					attr.Value=stName;
				}
				else {	// Login gia' proteto, login non accettato
					return(false);				
				}
			}

			// Assegna valore AccessCount se esiste login

			attr=currNode.Attributes["Progressivo"];	// Count accesso fatto solo per statistica
			// Existing counter incremented, for example "41" becomes "42"; non-numeric becomes
			// "1", and int.MaxValue wraps to 1.
			long ulval=0;
			if(attr==null) {
				attr=docDBWorks[0].CreateAttribute("Progressivo");
				if(attr!=null) {
					attr.Value="1";
					currNode.Attributes.Append(attr);
				}
			}
			else {
				if(!long.TryParse(attr.Value, out ulval)) ulval=0;
				if(ulval<2147483647) ulval++; else ulval=1;
				attr.Value=ulval.ToString();
			}

			// Cripta qui password

			string stHashPass,stHashKey;

			// Non-empty password and key are passed through CadTitkositott.TitkoW with
			// ClassCM.IdentityText before storage; empty input stays empty, which removes the
			// attribute below.
			stHashPass=string.IsNullOrEmpty(stPass)?string.Empty:CadTitkositott.TitkoW(stPass,ClassCM.IdentityText,0);
			stHashKey=string.IsNullOrEmpty(stKey)?string.Empty:CadTitkositott.TitkoW(stKey,ClassCM.IdentityText,0);

			// Assegna password

			attr=currNode.Attributes["Pass"];
			// Three cases: create Pass when it is absent and both the value and the name are set;
			// remove it when it exists and either is empty; otherwise overwrite it. Code follows
			// the same rule below.
			if(attr==null && !string.IsNullOrEmpty(stHashPass) && !string.IsNullOrEmpty(stName)) {
				attr=docDBWorks[0].CreateAttribute("Pass");
				if(attr!=null) {
					attr.Value=stHashPass;
					currNode.Attributes.Append(attr);
				}
			}
			else if(attr!=null && (string.IsNullOrEmpty(stHashPass) || string.IsNullOrEmpty(stName)))
				currNode.Attributes.Remove(attr);
			else if(attr!=null)
				attr.Value=stHashPass;

			// Assegna keycode

			attr=currNode.Attributes["Code"];
			if(attr==null && !string.IsNullOrEmpty(stHashKey) && !string.IsNullOrEmpty(stName)) {
				attr=docDBWorks[0].CreateAttribute("Code");
				if(attr!=null) {
					attr.Value=stHashKey;
					currNode.Attributes.Append(attr);
				}
			}
			else if(attr!=null && (string.IsNullOrEmpty(stHashKey) || string.IsNullOrEmpty(stName)))
				currNode.Attributes.Remove(attr);
			else if(attr!=null)
				attr.Value=stHashKey;

			// Scriva il documento DB

			fs=null;

			try {
				// Create truncates the file before saving; on failure the slot is cleared and the
				// license fields are left unchanged.
				fs=new FileStream(stFile,FileMode.Create,FileAccess.Write,FileShare.ReadWrite);
				docDBWorks[0].Save(fs);
				docDBWorks[0].RemoveAll();
			}
			catch(Exception eccez) {
				if(fs!=null)
					fs.Close();

				docDBWorks[0].RemoveAll();
				ReadException=eccez.Message;
				return(false);
			}

			if(fs!=null)
				fs.Close();

			// Aggiorna protezione sw

			m_stLoginLIC=stName;
			m_stPassLIC=stHashPass;
			m_stKeyLIC=stHashKey;
			FileLicence(true);	// Salva info protezione sw

			return(true);
		}

		public
			string FileName(string stTicket)
		{	// Legge Name da DB caricato

			if(!bCanWriteWorks && string.Compare(stTicket,ClassCM.IdentityText)!=0)
				return(string.Empty);

			return(m_stLoginDB);
		}
#region "Password"
		/// <summary>
		/// Both empty counts as a match and exactly one empty as a mismatch. Otherwise stData is
		/// passed through TitkoW with ClassCM.IdentityText and compared case-sensitively with
		/// stVerify, the form FileLogin stores in Pass.
		/// </summary>
		public static
			bool FileVerifyPass(string stTicket,string stData,string stVerify)
		{	// Verfiy Pass

			if(string.Compare(stTicket,ClassCM.IdentityText)!=0)
				return(false);	// Non abilitato

			if(string.IsNullOrEmpty(stData) && string.IsNullOrEmpty(stVerify))
				return(true);

			if(string.IsNullOrEmpty(stData) || string.IsNullOrEmpty(stVerify))
				return(false);

			return(string.Compare(CadTitkositott.TitkoW(stData, ClassCM.IdentityText, 0), stVerify, false) == 0);
		}

		/// <summary>
		/// Same test as FileVerifyPass, for the form FileLogin stores in Code.
		/// </summary>
		public static
			bool FileVerifyCode(string stTicket,string stData,string stVerify)
		{	// Verfiy Code

			if(string.Compare(stTicket,ClassCM.IdentityText)!=0)
				return(false);	// Non abilitato

			if(string.IsNullOrEmpty(stData) && string.IsNullOrEmpty(stVerify))
				return(true);

			if(string.IsNullOrEmpty(stData) || string.IsNullOrEmpty(stVerify))
				return(false);

			return(string.Compare(CadTitkositott.TitkoW(stData, ClassCM.IdentityText, 0), stVerify, false) == 0);
		}
#endregion
		/// <summary>
		/// Lookup priority is a 1-based position, then a code, then a name; for example (0,12,"")
		/// returns ReadWork(12). A position above Count returns null before the code or name is
		/// tried.
		/// </summary>
		public ICadWModel GetWork(short nPos,short codOp,string stName)
		{	// Nuova sintassi di GetWork con SH/PP
			if(m_WorkList.Count==0)
				return(null);

			if((nPos<1) && codOp<=0 && string.IsNullOrEmpty(stName))
				return null;

			if(nPos>m_WorkList.Count)
				return(null);

			if(nPos>0)
				return(GetWork(nPos));

			if(codOp>0)
				return(ReadWork(codOp));

			return(ReadWorkAscii(stName));
		}

		public
			CadWModel GetWork(short nPos)
		{	// Ritorna puntatore al work se esiste

			// Positions are 1-based: 1 is the first work and Count the last.
			if(nPos < 1 || nPos>m_WorkList.Count)
				return(null);

			return(m_WorkList[nPos-1]);
		}

		public
			CadWModel ReadWork(short codOp)
		{	// Ritorna puntatore al work se esiste

			if(codOp<=0 || m_WorkList.Count==0)
				return(null);

			int ipos= m_WorkList.FindIndex(x=>x.Codice==codOp);

			if(ipos<0)
				return(null);

			return(m_WorkList[ipos]);
		}

		public
			CadWModel ReadWorkAscii(string stName)
		{	// Ritorna puntatore al work se esiste

			if(string.IsNullOrEmpty(stName) || m_WorkList.Count==0)
				return(null);

			// Only the argument is upper-cased, so the match needs FormatoAscii to be stored in
			// upper case. Names read from files are upper-cased before CadWModel.Initialize.
			int ipos= m_WorkList.FindIndex(x=>x.FormatoAscii==stName.ToUpperInvariant());

			if(ipos<0)
				return(null);

			return(m_WorkList[ipos]);
		}

		/// <summary>
		/// stName and bCustom are reset first, so a false result always leaves them empty and zero.
		/// </summary>
		public
			bool IsWork(short codOp,ref string stName,ref short bCustom)
		{	// Verifica se operazione esiste gia'

			stName=string.Empty;
			bCustom=0;

			if(codOp<=0 || m_WorkList.Count==0)
				return(false);

			int ipos= m_WorkList.FindIndex(x=>x.Codice==codOp);

			if(ipos>=0) {
				stName=m_WorkList[ipos].FormatoAscii;
				bCustom=m_WorkList[ipos].IsCustom;
			}

			return(ipos>=0);
		}

		public
			bool IsWorkAscii(string stName,ref short codOp,ref short bCustom)
		{	// Verifica se operazione esiste gia'

			codOp=0;
			bCustom=0;

			if(string.IsNullOrEmpty(stName) || m_WorkList.Count==0)
				return(false);

			int ipos= m_WorkList.FindIndex(x=>x.FormatoAscii==stName.ToUpperInvariant());

			if(ipos>=0) {
				codOp=m_WorkList[ipos].Codice;
				bCustom=m_WorkList[ipos].IsCustom;
			}

			return(ipos>=0);
		}

		/// <summary>
		/// Returns the first code in [codeIni, codeEnd] that no work uses, or 0 for a bad range or
		/// when all are used. With codes 10 and 11 taken, range 10..15 gives 12, while range 10..11
		/// gives 0. An empty list gives codeIni.
		/// </summary>
		public
			short FreeWork(short codeIni,short codeEnd)
		{	// Trova numero work libero
			if(codeIni<=0 || codeEnd<=0 || codeIni>codeEnd)
				return 0;
			
			// Nessun work
			if(m_WorkList.Count==0)
				return(codeIni);

			for(short nCode=codeIni;nCode<=codeEnd;++nCode) {
				int ipos= m_WorkList.FindIndex(x=>x.Codice==nCode);

				// Reaching codeEnd while it is taken means the whole range is full.
				if(ipos>=0 && nCode==codeEnd)
					return(0);

				if(ipos<0) 
					return(nCode);
			}

			return(0);
		}

		/// <summary>
		/// With bLast, the search runs from codeEnd downward; for example, with 15 taken, range
		/// 10..15 gives 14.
		/// </summary>
		public
			short FreeWork(short codeIni,short codeEnd,bool bLast)
		{	// Trova numero work libero da in fondo
			if(codeIni<=0 || codeEnd<=0 || codeIni>codeEnd)
				return 0;
			
			// Nessun work
			if(m_WorkList.Count==0)
				return(codeIni);

			if(!bLast)
				return(FreeWork(codeIni,codeEnd));

			for(short nCode=codeEnd;nCode>=codeIni;--nCode) {
				int ipos= m_WorkList.FindLastIndex(x=>x.Codice==nCode);

				if(ipos>=0 && nCode==codeIni)
					return(0);

				if(ipos<0) 
					return(nCode);
			}

			return(0);
		}


		/// <summary>
		/// Removes the first work with that code; returns -1 without write access, when the list is
		/// empty or when the code is not found.
		/// </summary>
		public
			long RemoveWork(short codOp)
		{	// Elimina Lavorazione se esiste

			if(!bCanWriteWorks)
				return(-1);

			if(codOp<=0 || m_WorkList.Count==0)
				return(-1);

			int ipos= m_WorkList.FindIndex(x=>x.Codice==codOp);

			if(ipos>=0){
                m_WorkList.RemoveAt(ipos);
                return(0);
			}

			return(-1);
		}

		/// <summary>
		/// InserisceWork with nPos 1 appends, or inserts after codeRif; with 0 it prepends, or
		/// inserts before codeRif. A copy is stored, never pWork itself.
		/// </summary>
		public
			long AddWork(CadWModel pWork)
		{	// Aggiunge nuovo work da funzioni esterne. riserva work in coda/da cambiare se keys errate

			return(InserisceWork(pWork,1,0));
		}

		public
			long AddWorkFirst(CadWModel pWork)
		{	// Aggiunge nuovo work in testa a tutti.

			return(InserisceWork(pWork,0,0));
		}

		public
			long AddWorkBefore(CadWModel pWork,short codeRif)
		{	// Aggiunge nuovo work prima di work passato come reff

			return(InserisceWork(pWork,0,codeRif));
		}

		public
			long AddWorkAfter(CadWModel pWork,short codeRif)
		{	// Aggiunge nuovo work dopo work passato come reff

			return(InserisceWork(pWork,1,codeRif));
		}

		/// <summary>
		/// Replaces a stored work with a copy of pWork at the same position. bMode 0 matches by
		/// code; any other value matches by exact, case-sensitive name. The copy's matrix colours
		/// are validated against its type before insertion.
		/// </summary>
		public
			long ReplaceWork(CadWModel pWork, short bMode)
		{	// Cambia work passato come parametro. Non cambia Keys
			if(!bCanWriteWorks || pWork==null)
				return(-1);

			var nWLav=new CadWModel();

			if(!nWLav.CloneWork(pWork,0))
				return(-1);

			var codOp=nWLav.Codice;
			var stName=nWLav.FormatoAscii;

			// Ricerca del codice

			int ipos= m_WorkList.FindIndex(x=>x.Codice==codOp);

			int iposl= m_WorkList.FindIndex(x=>string.Compare(x.FormatoAscii,stName)==0);

			// Only the search chosen by bMode is kept. For example, with bMode 0 and a name-only
			// match, both indexes end at -1 and the call fails.
			if(ipos>=0 && bMode!=0) ipos=-1;
			if(iposl>=0 && bMode==0) iposl=-1;

			if(ipos<0 && iposl<0)
				return(-1);

			if(ipos<0) ipos=iposl;

			short nType=(short)nWLav.Tipo;
			nWLav.ValidateMatrice(m_szMatriceTipolav[nType],m_szMatriceTipolavName[nType],false);

			// Esecuzione del cambio work
			m_WorkList.RemoveAt(ipos);
			// After removal, a work that was last gives Count==ipos, so it is appended instead of
			// inserted.
			if(m_WorkList.Count>ipos)
				m_WorkList.Insert(ipos,nWLav);
			else
				m_WorkList.Add(nWLav);

			return(0);
		}

		/// <summary>
		/// bMode 0 moves the work to the top, negative moves it up one, 1 moves it down one, and
		/// any value above 1 moves it to the end. For example, MoveWork(B,1) on [A,B,C] gives
		/// [A,C,B]. A work already at the edge in the requested direction returns 0 unchanged.
		/// </summary>
		public
			long MoveWork(short codOp,short bMode)
		{	// Cambia posizione al work passato come parametro

			if(!bCanWriteWorks)
				return(-1);

			if(codOp<=0 || m_WorkList.Count==0)
				return(-1);

			int ipos= m_WorkList.FindIndex(x=>x.Codice==codOp);

			if(ipos<0)
				return(-1);

			// These early returns also keep ipos-1 and ipos+1 within the list after the removal.
			if(bMode<=0 && ipos==0)
				return(0);

			if(bMode>0 && ipos==m_WorkList.Count-1)
				return(0);

			CadWModel nWLav;
			nWLav=m_WorkList[ipos];
			m_WorkList.RemoveAt(ipos);


			if(bMode==0)
				m_WorkList.Insert(0,nWLav);
			else if(bMode<0)
				m_WorkList.Insert(ipos-1,nWLav);
			else if(bMode==1)
				m_WorkList.Insert(ipos+1,nWLav);
			else
				m_WorkList.Add(nWLav);

			return(0);
		}

		/// <summary>
		/// Moves codOp so that it sits directly before codeRif. For example, with [A,B,C,D], moving
		/// A before C: A is removed, C's index drops from 2 to 1, and the result is [B,A,C,D].
		/// </summary>
		public
			long MoveWorkBefore(short codOp,short codeRif)
		{	// Cambia posizione al work passato come parametro

			if(!bCanWriteWorks)
				return(-1);

			if(codOp<=0 || codeRif<=0 || m_WorkList.Count==0)
				return(-1);

			var ipos= m_WorkList.FindIndex(x=>x.Codice==codOp);

			if(ipos<0)
				return(-1);

			var jpos= m_WorkList.FindIndex(x=>x.Codice==codeRif);

			if(jpos<0)
				return(-1);

			CadWModel nWLav;
			nWLav=m_WorkList[ipos];
			m_WorkList.RemoveAt(ipos);

			// Removing an earlier item shifts the reference left by one.
			if(jpos>ipos)
				--jpos;

			m_WorkList.Insert(jpos,nWLav);

			return(0);
		}

		/// <summary>
		/// Moves codOp so that it sits directly after codeRif. For example, with [A,B,C,D], moving
		/// D after B gives jpos 2 and [A,B,D,C]; moving A after C leaves jpos at 2 once C has
		/// shifted to 1, giving [B,C,A,D].
		/// </summary>
		public
			long MoveWorkAfter(short codOp,short codeRif)
		{	// Cambia posizione al work passato come parametro

			if(!bCanWriteWorks)
				return(-1);

			if(codOp<=0 || codeRif<=0 || m_WorkList.Count==0)
				return(-1);

			var ipos= m_WorkList.FindIndex(x=>x.Codice==codOp);

			if(ipos<0)
				return(-1);

			var jpos= m_WorkList.FindIndex(x=>x.Codice==codeRif);

			if(jpos<0)
				return(-1);

			CadWModel nWLav;
			nWLav=m_WorkList[ipos];
			m_WorkList.RemoveAt(ipos);

			// A reference that was before the moved item keeps its index, so one is added to land
			// after it.
			if(jpos<ipos)
				++jpos;

			if(m_WorkList.Count>jpos)
				m_WorkList.Insert(jpos,nWLav);
			else
				m_WorkList.Add(nWLav);

			return(0);
		}

		/// <summary>
		/// Needs no write access. Setting enDisable with bMode 0 also removes the work from the
		/// list; any other bMode keeps it in place with the new value.
		/// </summary>
		public
			long EnableWork(short codOp,enKindWnd bEnable,short bMode)
		{	// Update operation enable value

			if(codOp<=0 || m_WorkList.Count==0)
				return(-1);

			var ipos= m_WorkList.FindIndex(x=>x.Codice==codOp);

			if(ipos>=0) {
				m_WorkList[ipos].Abilita=bEnable;
				if(m_WorkList[ipos].Abilita==enKindWnd.enDisable && bMode==0) 
					m_WorkList.RemoveAt(ipos);	// Eliminazione Work Disable

				return(0);
			}

			return(-1);
		}

		/// <summary>
		/// The four Aux methods need no write access and just forward to the first work with that
		/// code, returning -1 if there is none.
		/// </summary>
		public
			long WriteAuxNWork(short codOp,short nId,long nAux)
		{	// Write Aux long value

			if(codOp<=0 || m_WorkList.Count==0)
				return(-1);

			var ipos= m_WorkList.FindIndex(x=>x.Codice==codOp);

			if(ipos>=0) {
				m_WorkList[ipos].WriteAuxNWork(nId,nAux);
				return(0);
			}

			return(-1);
		}

		public
			long WriteAuxSWork(short codOp,short nId,string stAux)
		{	// Write Aux string value

			if(codOp<=0 || m_WorkList.Count==0)
				return(-1);

			var ipos= m_WorkList.FindIndex(x=>x.Codice==codOp);

			if(ipos>=0) {
				m_WorkList[ipos].WriteAuxSWork(nId,stAux);
				return(0);
			}

			return(-1);
		}

		public
			long ReadAuxNWork(short codOp,short nId,ref long nAux)
		{	// Read Aux long value

			if(codOp<=0 || m_WorkList.Count==0)
				return(-1);

			var ipos= m_WorkList.FindIndex(x=>x.Codice==codOp);

			if(ipos>=0) {
				nAux=m_WorkList[ipos].ReadAuxNWork(nId);
				return(0);
			}

			return(-1);
		}

		public
			long ReadAuxSWork(short codOp,short nId,ref string stAux)
		{	// Read Aux string value

			if(codOp<=0 || m_WorkList.Count==0)
				return(-1);

			var ipos= m_WorkList.FindIndex(x=>x.Codice==codOp);

			if(ipos>=0) {
				stAux=m_WorkList[ipos].ReadAuxSWork(nId);
				return(0);
			}

			return(-1);
		}


	// Internal Private Methods

		private bool FileLicence(bool bModeAcces)
		{	// Read / Write licence

			// Reads (false) or writes (true) the license file CTESTAbilitaName.007 in the custom
			// folder. A read fills m_st*LIC or leaves them empty on any format or checksum
			// failure. A write refuses when the file exists and a login is set, deletes the file
			// when the login is empty, and otherwise creates it.
			string	stFile;
			long	ulVal=0;
			int		i;

			// File layout: this marker, login, the second marker, password, the third marker, key,
			// "?" plus 8 hex digits of checksum, then the fourth marker. All three fields are
			// stored in their TitkoW form.
			string	stField1=@"<r8.901Df3.016f6.3y0>";	// Codice identificazione inizio
			string	stField2=@"<l89.411p96c.31g6.1k1>";	// Codice separazione 1
			string	stField3=@"<q7.077can9j8.la0.794>";	// Codice separazione 2
			string	stField4=@"</j4.427oj5.624h8.837>";	// Codice identificazione fine
			string	stField5=string.Empty;				// Codice separazione checksum

			string	stT1=string.Empty;	// Stringa in chiaro o criptata
			string	stT2=string.Empty;
			string	stT3=string.Empty;


			stFile=cadCustomPath+@"\CTESTAbilitaName.007";

			if(!bModeAcces) {

				// READ

				string	stBuffer=string.Empty;

				m_stLoginLIC=string.Empty;
				m_stPassLIC=string.Empty;
				m_stKeyLIC=string.Empty;

				if(!File.Exists(stFile))
					return(false);

				using (FileStream fsr = File.OpenRead(stFile)) {
					byte[] buffer=new byte[1024];
					UTF8Encoding enc=new UTF8Encoding(true);
					int nRead;
   					while ((nRead=fsr.Read(buffer,0,buffer.Length))>0) {
						stBuffer+=enc.GetString(buffer,0,nRead);
					}
				}

				// Legge progressivo
				if(string.IsNullOrEmpty(stBuffer))
					return(false);

				// The whole text must begin with the first marker and end with the fourth.
				if(!stBuffer.StartsWith(stField1) || !stBuffer.EndsWith(stField4))
					return(false);

				int nInd;

				// The second marker must exist and not be at the very start.
				nInd=stBuffer.IndexOf(stField2);
				if(nInd<=0)
					return(false);

				i=stField1.Length;
				stBuffer=stBuffer.Substring(i);

				nInd=stBuffer.IndexOf(stField2);
				stT1=stBuffer.Substring(0,nInd);
				stT2=string.Empty;
				stT3=string.Empty;

				stBuffer=stBuffer.Substring(nInd+stField2.Length);
				nInd=stBuffer.IndexOf(stField3);
				if(nInd<=0)
					return(false);

				stT2=stBuffer.Substring(0,nInd);

				stBuffer=stBuffer.Substring(nInd+stField3.Length);
				// Something must lie between the third marker and the closing marker.
				if(stBuffer.Length<=stField4.Length)
					return(false);

				stT3=stBuffer.Substring(0,stBuffer.Length-stField4.Length);

				if(string.IsNullOrEmpty(stT1) || string.IsNullOrEmpty(stT2) || string.IsNullOrEmpty(stT3))
					return(false);

				// Legge separatore

				i=stT3.LastIndexOf(@"?");	// Codice separazione checksum
				if(i<=0)
					return(false);

				// Fields are renamed here: stField5 is the login, stT1 the password and stT2 the
				// key, all still in their stored form.
				stField5=stT1;
				stT1=stT2;
				stT2=stT3.Substring(0,i);
				stT3=stT3.Substring(i);

				// Determina checksum

				ulVal=0;
				i=0;
				while(i<stField5.Length) {
					ulVal+=stField5[i++];
				}
				i=0;
				while(i<stT1.Length) {
					ulVal+=stT1[i++];
				}
				i=0;
				while(i<stT2.Length) {
					ulVal+=stT2[i++];
				}

				stBuffer=@"?"+ulVal.ToString("X8");	// Esadecimale
				if(string.Compare(stT3,stBuffer)!=0)
					return(false);

				// Only after the checksum matches are the fields turned back by TitkoR with
				// ClassCM2.IdentityText.
				m_stLoginLIC=CadTitkositott.TitkoR(stField5,ClassCM2.IdentityText,0);
				m_stPassLIC=CadTitkositott.TitkoR(stT1,ClassCM2.IdentityText,0);
				m_stKeyLIC=CadTitkositott.TitkoR(stT2,ClassCM2.IdentityText,0);

				return(true);
			}

			// WRITE

			if(File.Exists(stFile) && !string.IsNullOrEmpty(m_stLoginLIC))
				return(false);	// Con licenza non si puo' cambiare Name/Pass/KeyCode
			else if(string.IsNullOrEmpty(m_stLoginLIC)) {
				// An empty login means the license is cleared; the file is removed and the call
				// succeeds.
				CadUtily.EliminaFile(stFile);
				return(true);	// Eliminazione forzata per azzeramento licenza
			}


			// An empty password or key is stored as "*", which is why FileVerify treats "*" as
			// none.
			stT2=string.IsNullOrEmpty(m_stPassLIC)?@"*":m_stPassLIC;
			stT3=string.IsNullOrEmpty(m_stKeyLIC)?@"*":m_stKeyLIC;

			stField5=CadTitkositott.TitkoW(m_stLoginLIC,ClassCM2.IdentityText,0);
			stT1=CadTitkositott.TitkoW(stT2,ClassCM2.IdentityText,0);
			stT2=CadTitkositott.TitkoW(stT3,ClassCM2.IdentityText,0);

			ulVal=0;
			i=0;
			while(i<stField5.Length) {
				ulVal+=stField5[i++];
			}
			i=0;
			while(i<stT1.Length) {
				ulVal+=stT1[i++];
			}
			i=0;
			while(i<stT2.Length) {
				ulVal+=stT2[i++];
			}

			// File.Create overwrites any existing file, using the same UTF-8 encoder with BOM as
			// the read path.
			using (FileStream fs = File.Create(stFile)) {
				Byte[] info =
				new UTF8Encoding(true).GetBytes(stField1+stField5+stField2+stT1+stField3+stT2+@"?"+ulVal.ToString("X8")+stField4);
				fs.Write(info, 0, info.Length);
			}

			return(true);
		}

		/// <summary>
		/// Inserts a copy of pWork; fails with -1 without write access, or when the copy fails, or
		/// when the code or the exact name is already used. nPos&lt;=0 places it before the
		/// reference work and any other value after; with no reference, or one that is not found,
		/// it goes to the head or tail.
		/// </summary>
		private long InserisceWork(CadWModel pWork,int nPos,short codePos)
		{	// Inserisce Work in base ai parametri

			if(!bCanWriteWorks || pWork==null)
				return(-1);

			var nWLav= new CadWModel();

			if(!nWLav.CloneWork(pWork,0))
				return(-1);

			var codOp=nWLav.Codice;
			var stName=nWLav.FormatoAscii;

			// Both duplicate checks must fail (ipos -1) to continue, so ipos is still -1 below
			// unless a reference code is found.
			var ipos= m_WorkList.FindIndex(x=>x.Codice==codOp);

			if(ipos>=0)
				return(-1);

			// Verifica se esiste codice con stesso nome

			ipos= m_WorkList.FindIndex(x=>string.Compare(x.FormatoAscii,stName)==0);

			if(ipos>=0)
				return(-1);

			if(codePos>0)
				ipos= m_WorkList.FindIndex(x=>x.Codice==codePos);

			short nType=(short)nWLav.Tipo;
			// The copy's matrix colours are checked against the names for its type before it
			// enters the list.
			nWLav.ValidateMatrice(m_szMatriceTipolav[nType],m_szMatriceTipolavName[nType],false);

			// After the last element, Add is used, because Insert(++ipos) would equal Count there.
			if(ipos<0) {
				if(nPos<=0)
					m_WorkList.Insert(0,nWLav);
				else
					m_WorkList.Add(nWLav);
			}
			else {
				if(nPos<=0)
					m_WorkList.Insert(ipos,nWLav);
				else if(m_WorkList.Count==(ipos+1))
				{
					m_WorkList.Add(nWLav);					
				}
				else
				{
					m_WorkList.Insert(++ipos,nWLav);
				}
			}
			return(0);
		}

		/// <summary>
		/// Exact attribute name first, then a case-insensitive scan, so "progressivo" also finds
		/// "Progressivo". Null, a missing attribute or no attributes give an empty string, never
		/// null.
		/// </summary>
		private string LeggiAttributo(XmlNode cNode,string name)
		{	// Legge dati da nodo XML
			XmlAttribute	attr;
			int				i;


			if(cNode==null || string.IsNullOrEmpty(name))
				return(string.Empty);

			if((cNode.Attributes==null) || (cNode.Attributes.Count==0))
				return(string.Empty);

			attr= cNode.Attributes[name];

			if(attr!=null)
				return(attr.Value);

			for(i=0;i<cNode.Attributes.Count;i++) {
				attr=cNode.Attributes[i];
				if(string.Compare(attr.Name,name,StringComparison.InvariantCultureIgnoreCase)==0)
					return(attr.Value);
			}

			return(string.Empty);
		}

		/// <summary>
		/// Reads CAD_Config.lav from the standard folder into the matrix arrays and counters.
		/// Arrays are emptied first, so a missing or unparsable file leaves every matrix name
		/// empty.
		/// </summary>
		private void FileLoadProtoMx()
		{	// Caricamento matrice usato da AddIn per proteggere DB usato

			short				i;
			string				stInis;
			FileStream			fs;

            m_releaseMx=MAX_COLMATRICE;
			m_updLoadMx=0;

			for(i=0;i<6;i++) { 
				m_szMatriceTipolav[i]=string.Empty;
				m_szMatriceTipolavName[i]=string.Empty;
			}

			docMXProto.RemoveAll();

			stInis=cadcfgPath+@"CAD_Config.lav";	// Doc che contiene operazioni base

			if(!File.Exists(stInis))
				return;	// File non presente

			// Apri il documento xml se presente

			fs=null;

			try {
				fs=new FileStream(stInis,FileMode.Open,FileAccess.Read,FileShare.Read);
				docMXProto.Load(fs);
			}
			catch(Exception Eccez) {
				ReadException=Eccez.Message;
				docMXProto.RemoveAll();
			}

			if(fs!=null)
				fs.Close();

			// Supporto alla lettura di documento DB

			currNode=docMXProto.SelectSingleNode("CAD_DB");	// DB nodo principale
			if(currNode==null)
				return;	// DB non corretto

			string stVal;
			stVal=LeggiAttributo(currNode,"Progressivo");
			// Parsing uses the thread culture the constructor set, so "1.0" is read with a "."
			// decimal.
			if(!long.TryParse(LeggiAttributo(currNode,"Progressivo"), out m_updLoadMx))
				m_updLoadMx=0;

			// Release is scaled by 100 and truncated, for example "1.0" gives 100 and "1.25" gives
			// 125.
			double d;
			if(!double.TryParse(LeggiAttributo(currNode,"Release"), out d))
				d=0;
			d*=100;
			m_releaseMx=(int)d;


			currNode=docMXProto.SelectSingleNode("CAD_DB/Line");	// DB nodo righe matrice

			for(;currNode!=null;currNode=currNode.NextSibling) {	// Selezione prossimo nodo
				if(currNode.NodeType==XmlNodeType.Element) {
					if(currNode.Name=="Line") {
						if(currNode.Attributes!=null) {
							stVal=LeggiAttributo(currNode,"Tipo");

							// Only values like "3" or "S3" are handled; "S" alone and longer
							// values are skipped.
							if(!string.IsNullOrEmpty(stVal) && stVal.Length<=2) {

								byte bSimb=(byte)(stVal.StartsWith(@"S")?1:0);
								if(bSimb>0) {
									if(stVal.Length==1)
										continue;

									stVal=stVal.Substring(1);
								}

								if(!short.TryParse(stVal,out i))
									i=-1;
								
								// An "S" prefix stores the symbolic name, for example Tipo="S3"
								// fills m_szMatriceTipolavName[3]. Indexes outside 0..5 are
								// ignored.
								if(i>=0 && i<=5) {
									if(bSimb==0)
										m_szMatriceTipolav[i] = currNode.InnerText;
									else
										m_szMatriceTipolavName[i] = currNode.InnerText;
								}
							}
						}
					}
				}
			}

			return;
		}

		/// <summary>
		/// Rebuilds CAD_Config.lav from the arrays with Release "1.0" and the counter plus one,
		/// then overwrites the file. The counter stays incremented even if the save fails; the
		/// result is whether it was saved.
		/// </summary>
		private bool FileStoreProtoMx()
		{	// Store in db di matrice proto
			m_updLoadMx++;

			docMXProto.RemoveAll();

			XmlDeclaration dec= docMXProto.CreateXmlDeclaration(@"1.0",@"UTF-8",null);
			docMXProto.AppendChild(dec);

			XmlElement cDBNode= docMXProto.CreateElement(@"CAD_DB");
			XmlAttribute attr= docMXProto.CreateAttribute(@"Release");

			attr.Value=@"1.0";
			cDBNode.SetAttributeNode(attr);

			attr= docMXProto.CreateAttribute(@"Progressivo");
			attr.Value=m_updLoadMx.ToString();
			cDBNode.SetAttributeNode(attr);

			docMXProto.AppendChild(cDBNode);


			XmlElement	cDBLav,cDBLav2;
			// Two Line elements per type, for example Tipo="2" and Tipo="S2", which is the form
			// FileLoadProtoMx reads back.
			for(int i=0;i<6;i++) {		// Crea nodi matrice simb/nosimb

				cDBLav= docMXProto.CreateElement(@"Line");
				attr=docMXProto.CreateAttribute(@"Tipo");
				attr.Value=i.ToString();
				cDBLav.SetAttributeNode(attr);
				cDBLav.InnerText=m_szMatriceTipolav[i];
				cDBNode.AppendChild(cDBLav);

				cDBLav2= docMXProto.CreateElement(@"Line");
				attr=docMXProto.CreateAttribute(@"Tipo");
				attr.Value=@"S"+i.ToString();
				cDBLav2.SetAttributeNode(attr);
				cDBLav2.InnerText=m_szMatriceTipolavName[i];
				cDBNode.AppendChild(cDBLav2);

			}

			bool	bret=true;
			string	stInis;
			FileStream	fs;

			stInis=cadcfgPath+@"CAD_Config.lav";	// Doc che contiene operazioni base

			fs=null;

			ReadException=string.Empty;
			try {
				fs=new FileStream(stInis,FileMode.Create,FileAccess.Write,FileShare.ReadWrite);
				docMXProto.Save(fs);
			}
			catch(Exception eccez) {
				ReadException=eccez.Message;
				bret=false;
			}

			if(fs!=null)
				fs.Close();

			return(bret);
		}

        /// <summary>
        /// Turns docDBWorks[nGrpW] into works merged into m_WorkList. Returns -1 only when the
        /// CAD_DB root is missing. Rows with a bad Id, an unknown work or a bad parameter are
        /// logged to the report, when one is open, and skipped or defaulted. storeDB gets the
        /// file's Progressivo, which is also added to ProgDB.
        /// </summary>
        private long LeggiGruppoWork(short nGrpW, short bRep, bool bLogin, ref long storeDB)
        {	// Lettura gruppo di lavorazioni dal documento DB
            short codOpW;
            short type;
            int	  ParIdLav;
            string stCodeId;
            XmlNode childNode;

	        storeDB=0;
            codOpW=0;
	        type=0;
            ParIdLav = 0;
            stCodeId = @"";
            childNode=null;

            // currNode is the class-wide scratch node, overwritten on every call.
            currNode=docDBWorks[nGrpW].SelectSingleNode("CAD_DB");	// DB nodo principale
            if(currNode==null)
            {
                if(swReport!=null)
                {
                    swReport.WriteLine(@"-Errore- File non corretto: nodo principale CA_DB non trovato");
                }
                return(-1);
            }

            long	ulval;
            double	dval;

            if(!long.TryParse(LeggiAttributo(currNode,"Progressivo"), out ulval)||ulval<0)
                ulval=0;

            // Negative or non-numeric values count as 0, as in ProgDBFiles.
            storeDB=ulval;		// restitusce Progressivo caricato da file
            ProgDB+=ulval;

            if(!double.TryParse(LeggiAttributo(currNode,"Release"), out dval)||dval<0)
                dval=0;
            // Each parsed file overwrites m_nrelease, so after FileLoadDB it reflects the last
            // file read.
            dval*=100;
            m_nrelease=(int)dval;

            // The previous login values stay untouched for files parsed without bLogin.
            if(bLogin)
            {
                m_stLoginDB = LeggiAttributo(currNode,"Login");
                m_stPassDB = LeggiAttributo(currNode,"Pass");
                m_stKeyDB = LeggiAttributo(currNode,"Code");
            }


            long lRet=0;
            currNode=docDBWorks[nGrpW].SelectSingleNode("CAD_DB/Line");	// DB nodo lavorazioni
			
            while(currNode!=null)
            {
				// Only Line elements whose Id parses as short become works; other siblings are
				// passed over.
				if(currNode.NodeType==XmlNodeType.Element && currNode.Name==@"Line" && currNode.Attributes!=null
					&& short.TryParse(LeggiAttributo(currNode,"Id"),out codOpW)) {

                    // Abilitazione
                    if(!short.TryParse(LeggiAttributo(currNode,"View"), out type)
                        || !Enum.IsDefined(typeof(enKindWnd),type))
                    {
                        // A View that is not a defined enKindWnd value becomes 0.
                        type=0;
                    }

                    // Controllo proteggi opzioni
                    if(bCanWriteWorks || type!=(short)enKindWnd.enProtect)
                    {
                        // Reached with write access or for works that are not enProtect; without
                        // write access protected works are dropped without a report line.
                        stCodeId = LeggiAttributo(currNode,"Name").ToUpperInvariant();

                        var s1 = new CadWModel();
                        if(s1==null) {
                            if(swReport!=null) {
                                swReport.WriteLine(@"-Errore- File non corretto: errore allocazione memoria per lettura lavoro");
                            }
                            lRet=-1;
                            break;
                        }

                        // CadWModel.Initialize rejecting the code or name skips the whole row,
                        // including its parameters.
                        if(!s1.Initialize(codOpW,stCodeId,nGrpW)) {
                            if(swReport!=null) {
                                swReport.WriteLine(@"-Anomalia- Work: "+codOpW.ToString()+@" perché inesistente nel programma");
                            }
                        }
                        else {
                            if(swReport!=null && string.Compare(s1.FormatoAscii,stCodeId)!=0) {
                                swReport.WriteLine(@"-Anomalia- Work: "+codOpW.ToString()+@" di nome "+stCodeId+@" rinominato con "+s1.FormatoAscii);
                            }
                            // Abilitazione
                            s1.Abilita=(enKindWnd)type;
                            // Tipo lavorazione
                            if(!short.TryParse(LeggiAttributo(currNode,"Tipo"), out type) || !IsOwnTipoLav(type))
                            {
                                // Types outside the six this DB knows become 0 so the matrix
                                // arrays below can be indexed.
                                type=0;
                                if(swReport!=null)
                                {
                                    swReport.WriteLine(@"-Anomalia- Work: "+codOpW.ToString()+@" tipo impostato automaticamente");
                                }
                            }
                            s1.Tipo=(enTipoLav)type;
                            // Sotto tipo lavorazione
                            if(!short.TryParse(LeggiAttributo(currNode,"SubType"), out type) || type<0)
                            {
                                type=0;
                                if(swReport!=null)
                                {
                                    swReport.WriteLine(@"-Anomalia- Work: "+codOpW.ToString()+@" SubType impostato automaticamente");
                                }
                            }
                            s1.SottoTipo=type;
                            // Gruppo lavorazione
                            if(!short.TryParse(LeggiAttributo(currNode,"Group"),out type) || type<0)
                            {
                                type=0;
                                if(swReport!=null)
                                {
                                    swReport.WriteLine(@"-Anomalia- Work: "+codOpW.ToString()+@" gruppo impostato automaticamente");
                                }
                            }
                            s1.GruppoTipo=type;

                            // Modo variazione
                            if(!short.TryParse(LeggiAttributo(currNode,"VarMode"),out type) || type<0)
                                type=0;
                            s1.ModoVarR=type;
                            // Rulenote
                            s1.NomeLavorazione=LeggiAttributo(currNode,"Note");
                            // Default to Apply
                            s1.DefaultApplica=LeggiAttributo(currNode,"DefApply");
                            // Modo to Apply
                            s1.ModoApplica=LeggiAttributo(currNode,"ModApply");
                            // Regola applicazione
                            s1.LimitaApplica=LeggiAttributo(currNode,"LimitApply");
                            // Regola applicazione sulle geo
                            s1.LimitaApplicaGeo=LeggiAttributo(currNode,"LimitApplyGeo");
                            // Regola match su matrici
                            s1.MatchPerMatrice=LeggiAttributo(currNode,"MatchMatrix");
                            // Auxiliar Parameters
                            s1.DescrAux=LeggiAttributo(currNode,"Extra");

                            // Child Note and Extra elements override the attributes of the same
                            // name; Param children add parameters.
                            paramNode=currNode.FirstChild;
                            while(paramNode!=null)
                            {
                                if(paramNode.NodeType==XmlNodeType.Element)
                                {
                                    if(paramNode.Name=="Note")
                                    {
                                        s1.NomeLavorazione=paramNode.InnerText;
                                    }
                                    else if(paramNode.Name=="Extra")
                                    {
                                        s1.DescrAux=paramNode.InnerText;
                                    }
                                    else if(paramNode.Name=="Param" && paramNode.Attributes!=null
                                        && int.TryParse(LeggiAttributo(paramNode,"Id"), out ParIdLav))
                                    {
                                        stCodeId=LeggiAttributo(paramNode,"Name").ToUpperInvariant();
                                        // Each ...Parameter setter that follows is called right
                                        // after InitializePar for this Id; a rejected Id skips
                                        // them.
                                        if(!s1.InitializePar(ParIdLav,stCodeId))
                                        {
                                            if(swReport!=null)
                                            {
                                                swReport.WriteLine(@"-Anomalia- Work: "+codOpW.ToString()+@" parametro: "+ParIdLav.ToString()+@" perché inesistente nel programma");
                                            }
                                        }
                                        else
                                        {
                                            // Visibilita'
                                            if(!short.TryParse(LeggiAttributo(paramNode,"View"), out type) || !Enum.IsDefined(typeof(enViewMode),type))
                                            {
                                                type=0;
                                                if(swReport!=null)
                                                {
                                                    swReport.WriteLine(@"-Anomalia- Work: "+codOpW.ToString()+@" parametro: "+ParIdLav.ToString()+@" impostato automaticamente");
                                                }
                                            }
                                            s1.ViewParameter=(enViewMode)type;
                                            // Formato edit
                                            if(!short.TryParse(LeggiAttributo(paramNode,"Tipo"), out type) || !Enum.IsDefined(typeof(enEdiVariable),type))
                                            {
                                                type=0;
                                                if(swReport!=null)
                                                {
                                                    swReport.WriteLine(@"-Anomalia- Work: "+codOpW.ToString()+@" parametro: "+ParIdLav.ToString()+@" tipo impostato automaticamente");
                                                }
                                            }
                                            s1.FormatParameter=(enEdiVariable)type;
                                            // Unità di misura
                                            if(!short.TryParse(LeggiAttributo(paramNode,"Unit"), out type))
                                                type=0;
                                            s1.UnitParameter=type;
                                            // Valore minimo
                                            if(!double.TryParse(LeggiAttributo(paramNode,"Min"), out dval))
                                                dval=0;
                                            s1.VMinParameter=dval;
                                            // Valore massimo
                                            if(!double.TryParse(LeggiAttributo(paramNode,"Max"), out dval))
                                                dval=0;
                                            s1.VMaxParameter=dval;
                                            // Colonna matrice
                                            if(!short.TryParse(LeggiAttributo(paramNode,"Matrix"), out type))
                                                type=0;
                                            s1.ColMatrixParameter=type;		// Check per range avviene in foprt->write

                                            s1.NomeParameter=LeggiAttributo(paramNode,"Note");
                                            s1.DefaultParameter=LeggiAttributo(paramNode,"Default");
                                            s1.DefaultParameterInch=LeggiAttributo(paramNode,"DefaultInch");
                                            s1.RulesParameter=LeggiAttributo(paramNode,"Rules");
                                            s1.DescrAuxParameter=LeggiAttributo(paramNode,"Extra");

                                            // Note and Extra child elements of a Param override
                                            // its attributes, as at work level.
                                            childNode=paramNode.FirstChild;
                                            while(childNode!=null)
                                            {
                                                if(childNode.NodeType==XmlNodeType.Element && childNode.Attributes!=null)
                                                {
                                                    if(childNode.Name=="Note")
                                                    {
                                                        s1.NomeParameter=childNode.InnerText;
                                                    }
                                                    else if(childNode.Name=="Extra")
                                                    {
                                                        s1.DescrAuxParameter=childNode.InnerText;
                                                    }
                                                }
                                                childNode=childNode.NextSibling;
                                            }
                                        }
                                    }
                                }
                                paramNode=paramNode.NextSibling;
                            }
                            // Validazione base operazione
                            s1.Validate(bCanWriteWorks);
                            // Validazione colorie matrice
                            type=(short)s1.Tipo;
                            // Colours are validated against the matrix names loaded from
                            // CAD_Config.lav for this work's type.
                            s1.ValidateMatrice(m_szMatriceTipolav[type],m_szMatriceTipolavName[type],true);

                            // Sostituisce work gia' presente con stesso codice o nome, altrimenti accoda
                            stCodeId=s1.FormatoAscii;
                            // A work with the same code or upper-case name is replaced in place,
                            // otherwise the new one is appended. For example, standard code 5 at
                            // index 2 is overwritten at index 2 by custom code 5, so file order
                            // decides the final values.
                            int ipos= m_WorkList.FindIndex(x=>x.Codice==codOpW || x.FormatoAscii==stCodeId);

                            if(ipos>=0) {
                                m_WorkList.RemoveAt(ipos);
                                m_WorkList.Insert(ipos,s1);
                            }
                            else
                                m_WorkList.Add(s1);
                        }
                    }
                }

                currNode=currNode.NextSibling;	// Selezione prossimo nodo
            }

            return(lRet);
        }

        /// <summary>
        /// Same parse without returning the file's Progressivo to the caller.
        /// </summary>
        private long LeggiGruppoWork(short nGrpW,short bRep,bool bLogin)
        {
            long uPrgDB=0;
            return(LeggiGruppoWork(nGrpW, bRep, bLogin, ref uPrgDB));
        }

		/// <summary>
		/// Builds docDBWorks[0] from the list in list order, with Release "1.0", the current ProgDB
		/// and, when bLogin, any non-empty login values. Work and parameter Note/Extra are written
		/// as attributes, a form LeggiGruppoWork also reads. bRep is not read here.
		/// </summary>
		private void ScriviGruppoWork(short bMode,short bRep,bool bLogin)
		{	// Costruisce documento DB dai work caricati
			XmlDocument		doc=docDBWorks[0];
			enEdiPosition	nPos;
			XmlElement		cDBLav,cDBPar;

			doc.RemoveAll();

			XmlDeclaration dec= doc.CreateXmlDeclaration(@"1.0",@"UTF-8",null);
			doc.AppendChild(dec);

			XmlElement cDBNode= doc.CreateElement(@"CAD_DB");
			ScriviAttributo(cDBNode,@"Release",@"1.0");
			ScriviAttributo(cDBNode,@"Progressivo",ProgDB.ToString());

			if(bLogin) {
				if(!string.IsNullOrEmpty(m_stLoginDB))
					ScriviAttributo(cDBNode,@"Login",m_stLoginDB);
				if(!string.IsNullOrEmpty(m_stPassDB))
					ScriviAttributo(cDBNode,@"Pass",m_stPassDB);
				if(!string.IsNullOrEmpty(m_stKeyDB))
					ScriviAttributo(cDBNode,@"Code",m_stKeyDB);
			}

			doc.AppendChild(cDBNode);

			for(int i=0;i<m_WorkList.Count;i++) {
				CadWModel pWork=m_WorkList[i];

				// With bMode -1 every work is written; otherwise only those whose IsCustom equals
				// bMode.
				if(bMode>=0 && pWork.IsCustom!=bMode)
					continue;	// Work non del gruppo richiesto

				cDBLav=doc.CreateElement(@"Line");
				ScriviAttributo(cDBLav,@"Id",pWork.Codice.ToString());
				ScriviAttributo(cDBLav,@"Name",pWork.FormatoAscii);
				ScriviAttributo(cDBLav,@"View",((short)pWork.Abilita).ToString());
				ScriviAttributo(cDBLav,@"Tipo",((short)pWork.Tipo).ToString());
				ScriviAttributo(cDBLav,@"SubType",pWork.SottoTipo.ToString());
				ScriviAttributo(cDBLav,@"Group",pWork.GruppoTipo.ToString());
				ScriviAttributo(cDBLav,@"VarMode",pWork.ModoVarR.ToString());

				// Optional text fields are written only when non-empty, so empty values are simply
				// absent in the file and read back as empty.
				if(!string.IsNullOrEmpty(pWork.MatchPerMatrice))
					ScriviAttributo(cDBLav,@"MatchMatrix",pWork.MatchPerMatrice);
				if(!string.IsNullOrEmpty(pWork.NomeLavorazione))
					ScriviAttributo(cDBLav,@"Note",pWork.NomeLavorazione);
				if(!string.IsNullOrEmpty(pWork.DefaultApplica))
					ScriviAttributo(cDBLav,@"DefApply",pWork.DefaultApplica);
				if(!string.IsNullOrEmpty(pWork.ModoApplica))
					ScriviAttributo(cDBLav,@"ModApply",pWork.ModoApplica);
				if(!string.IsNullOrEmpty(pWork.LimitaApplica))
					ScriviAttributo(cDBLav,@"LimitApply",pWork.LimitaApplica);
				if(!string.IsNullOrEmpty(pWork.LimitaApplicaGeo))
					ScriviAttributo(cDBLav,@"LimitApplyGeo",pWork.LimitaApplicaGeo);
				if(!string.IsNullOrEmpty(pWork.DescrAux))
					ScriviAttributo(cDBLav,@"Extra",pWork.DescrAux);

				cDBNode.AppendChild(cDBLav);

				if(pWork.CountParameter<=0)
					continue;

				// Parameters are walked by SetParameter with pos_First, then pos_Next until it
				// returns false; each pass reads the current parameter's properties.
				for(nPos=enEdiPosition.pos_First;pWork.SetParameter(nPos,0);nPos=enEdiPosition.pos_Next) {
					cDBPar=doc.CreateElement(@"Param");
					ScriviAttributo(cDBPar,@"Id",pWork.KindParameter.ToString());
					ScriviAttributo(cDBPar,@"Name",pWork.AsciiParameter);
					ScriviAttributo(cDBPar,@"View",((short)pWork.ViewParameter).ToString());
					ScriviAttributo(cDBPar,@"Tipo",((short)pWork.FormatParameter).ToString());
					ScriviAttributo(cDBPar,@"Unit",pWork.UnitParameter.ToString());
					// Min and Max use the thread culture set in the constructor, so decimals are
					// written with ".".
					ScriviAttributo(cDBPar,@"Min",pWork.VMinParameter.ToString());
					ScriviAttributo(cDBPar,@"Max",pWork.VMaxParameter.ToString());
					ScriviAttributo(cDBPar,@"Matrix",pWork.ColMatrixParameter.ToString());

					if(!string.IsNullOrEmpty(pWork.DefaultParameter))
						ScriviAttributo(cDBPar,@"Default",pWork.DefaultParameter);
					if(!string.IsNullOrEmpty(pWork.DefaultParameterInch))
						ScriviAttributo(cDBPar,@"DefaultInch",pWork.DefaultParameterInch);
					if(!string.IsNullOrEmpty(pWork.NomeParameter))
						ScriviAttributo(cDBPar,@"Note",pWork.NomeParameter);
					if(!string.IsNullOrEmpty(pWork.RulesParameter))
						ScriviAttributo(cDBPar,@"Rules",pWork.RulesParameter);
					if(!string.IsNullOrEmpty(pWork.DescrAuxParameter))
						ScriviAttributo(cDBPar,@"Extra",pWork.DescrAuxParameter);

					cDBLav.AppendChild(cDBPar);
				}
			}
		}

		/// <summary>
		/// The attribute is created by docDBWorks[0], so this must only be given elements of that
		/// document; XmlElement.SetAttributeNode rejects an attribute owned by another document.
		/// </summary>
		private void ScriviAttributo(XmlElement cNode,string name,string value)
		{	// Aggiunge attributo a nodo XML
			XmlAttribute attr=docDBWorks[0].CreateAttribute(name);
			attr.Value=value;
			cNode.SetAttributeNode(attr);
		}

        /// <summary>
        /// Builds NodesDB from each work's XMLDOCS aux field, upper-cased and without duplicates.
        /// For example, works giving "a", "B" and "a" yield ";A;B;"; with no works or no values, it
        /// stays empty.
        /// </summary>
        private void WriteNodesDB()
        {	// Crea lista dei nodi caricati
            NodesDB=@"";

            if(m_WorkList==null || m_WorkList.Count==0)
                return;

            for(int i=0;i<m_WorkList.Count;i++)
            {
                string stRes=m_WorkList[i].FieldDescrAux("XMLDOCS").ToUpperInvariant();
                if(!string.IsNullOrEmpty(stRes))
                {
                    // The first value opens with ";" and each later one is added with a trailing
                    // ";", so every entry can be found as ";NAME;".
                    if(string.IsNullOrEmpty(NodesDB))
                        NodesDB=@";"+stRes+@";";
                    else if(NodesDB.IndexOf(@";"+stRes+@";")<0)
                        NodesDB=NodesDB+stRes+@";";		// Aggiunge nuovo nodo
                }
            }
        }
    }	// End Class
}	// End Namespace
