using System;
using System.Xml;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Globalization;
using System.Threading;

namespace RalneVo.CadLibrary.v2
{
	public sealed class CadIniFile
	{
		/// <summary>
		/// Extension of the XML image of an ini file (WriteXmlFromIni; a path with it is read as XML).
		/// </summary>
		public const string XML_IMAGE_EXT = ".xml";

		internal string path;//path file completo
		internal bool bValidPath;//validità path file completo
		internal Encoding encPath;//encoding di path
		internal bool encIsXML;//encodind del file xml è unicode o utf8 !
		internal bool bRecoverNok;//ripristino dati da file corretto
		internal bool isXmlIni;//proprietà file tipo ini transformato in xml
		internal XmlDocument docXmlIni;//base dati documento in xml
		internal String rootName;//nome radice xml e nome secondario del file in minuscolo
		internal bool isXmlChanged;//true assegnazione nome di sezione (solo primo livello)
		internal String stSectionChanged;  //array di stringhe separate da ";" di   sezioni inserite o cancellate (chiara l'isXmlChanged)
		internal DateTime lastXmlTime;
		private String p;

		/// <summary>
		/// DefaultANSI : Encoding
		/// Returns a encoding GetEncoding(0) from Sytem.Text.Encoding.
		/// </summary>
		private static Encoding DefaultANSI
		{
			get { return Encoding.Default; }
		}
		/// <summary>
		/// CadIniFile : Constructor
		/// Initialize a empty path object. 
		/// Note: If a string Path file is inquired, it will be created or reset.
		/// </summary>
		public CadIniFile()
		{
			encPath = DefaultANSI;
			bRecoverNok = true;
			rootName = String.Empty;
			stSectionChanged = CadUtily.MP;
			p = "";


			// The culture is cloned and replaced on the whole calling thread, not only for this
			// object, so every later number formatting and parsing on that thread uses it. Double
			// values written with "F4" and read back with Double.TryParse depend on this separator
			// setting.
			CultureInfo ci = (System.Globalization.CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
			ci.NumberFormat.NumberDecimalSeparator = CadUtily.DP; //punto come separatore decimale 
			ci.NumberFormat.NumberGroupSeparator = "";//nessun separatore di gruppo
			Thread.CurrentThread.CurrentCulture = ci;


			InitializeFile("", DefaultANSI, false);
		}

		/// <summary>
		/// CadIniFile : Constructor
		/// Initialize a path object and filled during this.
		/// In some condition, the file will be created. If the format is ".xml" as result, 
		/// the file, console the path, is converted from "ini" to "xml", with transformation.
		/// if the path does not exists, it will be created empty immediately.
		/// While the object is instanced, the conversion "ini<-transform->xml"
		/// is keeped false; it is updated only using Write functions; 
		/// so will be necessary update "IniXmlUpdate" at once to confirm all I/O operation.
		/// </summary>
		/// <param name="INIPath">String : Path file, of "ini" or "xml" format </param>
		public CadIniFile(String INIPath)
		{
			encPath = DefaultANSI;
			bRecoverNok = true;
			rootName = String.Empty;
			stSectionChanged = CadUtily.MP;
			p = "";

			CultureInfo ci = (System.Globalization.CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
			ci.NumberFormat.NumberDecimalSeparator = CadUtily.DP; //punto come separatore decimale 
			ci.NumberFormat.NumberGroupSeparator = "";//nessun separatore di gruppo
			Thread.CurrentThread.CurrentCulture = ci;


			InitializeFile(INIPath, DefaultANSI, false);
		}

		/// <summary>
		/// CadIniFile : Constructor
		/// Initialize a path object and filled during this.
		/// NOTE: in the definition of this object, the param "encodPath"
		/// will give at the returned encoding IsXML property mandatory "false"
		/// </summary>
		/// <param name="INIPath">String : initial string Path file</param>
		/// <param name="encodPath">Encoding : to use for a file ini</param>
		public CadIniFile(String INIPath, Encoding encodPath)
		{
			encPath = DefaultANSI;
			bRecoverNok = true;
			rootName = String.Empty;
			stSectionChanged = CadUtily.MP;
			p = "";

			CultureInfo ci = (System.Globalization.CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
			ci.NumberFormat.NumberDecimalSeparator = CadUtily.DP; //punto come separatore decimale 
			ci.NumberFormat.NumberGroupSeparator = "";//nessun separatore di gruppo
			Thread.CurrentThread.CurrentCulture = ci;


			InitializeFile(INIPath, encodPath, false);
		}

		/// <summary>
		/// CadIniFile : Constructor
		/// Initialize a path object and filled during this.
		/// NOTE: in the definition of this object, the param "encodPath"
		/// will give at the returned encoding IsXML property mandatory "false"
		/// </summary>
		/// <param name="INIPath">String: initial string Path file</param>
		/// <param name="encodPath">Encoding:  to use for a file ini</param>
		/// <param name="bRecover">bool : true for recover (overwrite) a file wrong</param>
		public CadIniFile(String INIPath, Encoding encodPath, bool bRecover)
		{
			encPath = DefaultANSI;
			bRecoverNok = true;
			rootName = String.Empty;
			stSectionChanged = CadUtily.MP;
			p = "";


			CultureInfo ci = (System.Globalization.CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
			ci.NumberFormat.NumberDecimalSeparator = CadUtily.DP; //punto come separatore decimale 
			ci.NumberFormat.NumberGroupSeparator = "";//nessun separatore di gruppo
			Thread.CurrentThread.CurrentCulture = ci;

			InitializeFile(INIPath, encodPath, bRecover);
		}

		/// <summary>
		/// CadIniFile : Constructor
		/// Initialize a path object and filled during this.
		/// NOTE: in the definition of this object, the param "encodPath"
		/// will give at the returned encoding IsXML property mandatory "true"
		/// </summary>
		/// <param name="INIPath">String : string Path file</param>
		/// <param name="bRecover">bool : Recover (overwrite) a file wrong</param>

		public CadIniFile(String INIPath, bool bRecover)
		{
			encPath = DefaultANSI;
			bRecoverNok = true;
			rootName = String.Empty;

			stSectionChanged = CadUtily.MP;
			p = "";

			CultureInfo ci = (System.Globalization.CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
			ci.NumberFormat.NumberDecimalSeparator = CadUtily.DP; //punto come separatore decimale 
			ci.NumberFormat.NumberGroupSeparator = "";//nessun separatore di gruppo
			Thread.CurrentThread.CurrentCulture = ci;


			InitializeFile(INIPath, DefaultANSI, bRecover);
		}

		/// <summary>
		/// InitializeFile with the ANSI encoding for an ini file, as the constructor CadIniFile(path).
		/// </summary>
		public bool InitializeFile(String INIPath)
		{
			return InitializeFile(INIPath, DefaultANSI, false);
		}

		/// <summary>
		/// InitializeFile : function
		/// Initialize object CadIniFile, variables, Path file
		/// </summary>
		/// <param name="INIPath">String : ini/xml path file</param>
		/// <param name="encodPath">Encoding : encoding</param>
		/// <returns></returns>
		public bool InitializeFile(String INIPath, Encoding encodPath)
		{
			return InitializeFile(INIPath, encodPath, false);
		}

		/// <summary>
		/// InitializeFile : function
		/// Initialize object CadIniFile, variables, Path file
		/// </summary>
		/// <param name="INIPath">String: ini/xml path file</param>
		/// <param name="encodPath">Encoding : encoding</param>
		/// <param name="bRecover">bool : true for recover/overwrite the file wrong</param>
		/// <returns></returns>
		public bool InitializeFile(String INIPath, Encoding encodPath, bool bRecover)
		{
			bValidPath = false;
			path = INIPath;// Path of "IniFile"
			encPath = DefaultANSI;
			encIsXML = false;
			bRecoverNok = bRecover;
			ReadException = String.Empty;
			isXmlIni = false;

			docXmlIni = null;
			rootName = CadUtily.INIXML;

			isXmlChanged = false;
			stSectionChanged = CadUtily.MP;

			if (String.IsNullOrEmpty(path))
				return false; //nothing


			try
			{
				String dName = Path.GetDirectoryName(path);//String.Empty or PATH (without ending '\')
				rootName = (Path.GetFileNameWithoutExtension(path)).ToLowerInvariant();

				String ext = Path.GetExtension(path).ToLowerInvariant();
				// A .xml extension selects XML and UTF-8 without reading the file. Other
				// extensions are detected from the file's BOM when the file exists.
				if (ext == ".xml")
				{
					encPath = Encoding.UTF8;
					encIsXML = true;
				}
			}
			catch
			{
				rootName = CadUtily.INIXML;
				return false;
			}

			bValidPath = true;

			if (!encIsXML)
			{//if already defined that it xml, than i take  for good utf8 !
				// A non-.xml file that starts with a UTF-8 BOM and an XML declaration is also
				// loaded as XML.
				if (File.Exists(path))
					encPath = GetFileEncoding(path, out encIsXML);
				else
					encPath = encodPath; //encoding init at file.INI
			}

			if (encIsXML)
			{ //xml requested : make tranfromation ini->xml....
				// The return value reports load errors even though the object stays usable, except
				// for an existing file that did not load and is not recovered. See ReadException
				// for the cause.
				return LoadXmlIni();
			}

			return true; //treatment after
		}

		/// <summary>
		/// Class.Destructor.
		/// </summary>
		~CadIniFile()
		{
			// The finalizer saves any changes still pending. It runs on the finalizer thread at a
			// time chosen by the garbage collector.
			if (docXmlIni != null)
			{
				if (isXmlChanged)
					IniXmlUpdate();
				docXmlIni.RemoveAll();
				docXmlIni = null;
			}
			isXmlIni = false;
		}


		/// <summary>
		/// Function.
		/// State of file: "true" if have correct Path to file (not null or empty)
		/// </summary>
		public bool IsIniFile
		{
			get	{ return bValidPath; }
		}

		/// <summary>
		/// Function.
		/// State of file: "true" if have correct Path and file is XML witha a correct filling
		/// </summary>
		public bool XmlIniFile
		{
			get { return (bValidPath && isXmlIni); }
		}

		/// <summary>
		/// Function.
		/// If string is Empty, no exception or not read correctly txt file;
		/// otherwise Exception emitted from field .NET : can use them... 
		/// </summary>
		public string ReadException
		{
			get { return p; }
			internal set { p = value;}
		}
		
		/// <summary>
		/// Function.
		/// Read/Write property, status for all database updated catched at Ini/Xml file
		/// </summary>
		public Boolean XmlIsChanged()
		{
			if (!bValidPath || !isXmlIni)
				return false;
			return isXmlChanged;
		}

		/// <summary>
		/// Function
		/// Read/Write property, status for database updated on Section catched at Ini/Xml file
		/// </summary>
		/// <param name="Section"></param>
		/// <returns></returns>
		public Boolean XmlIsChanged(String Section)
		{
			if (!bValidPath || !isXmlIni)
				return false;
			if (String.IsNullOrEmpty(Section))
				return isXmlChanged; //equal (ma altera) all section
			if (!isXmlChanged)
				return false;
			// The section name is searched with separators on both sides, so a section whose name
			// is contained in another name does not match it by mistake.
			if (stSectionChanged.IndexOf(CadUtily.SP + Section + CadUtily.SP, StringComparison.InvariantCultureIgnoreCase ) < 0)
				return false;

			return true; //bIsChanged con qualche cosa capitato
		}

		/// <summary>
		/// Function.
		/// Read/Write: set off condition; (isXmlChanged = false)
		/// </summary>
		public void XmlChangedOff()
		{
			isXmlChanged = false;
		}

		/// <summary>
		/// Function.
		/// Read/Write: set off condition; (isXmlChanged= false) of section Section
		/// </summary>
		/// <param name="Section"></param>
		public void XmlChangedOff(String Section)
		{
			if (String.IsNullOrEmpty(Section))
			{
				isXmlChanged = false; //equal all section
				return;
			}
			if (stSectionChanged.IndexOf(CadUtily.SP + Section + CadUtily.SP, StringComparison.InvariantCultureIgnoreCase) >= 0)
			{
				// The first replacement removes the name and keeps one separator. The second one
				// merges any doubled separators left behind.
				stSectionChanged = stSectionChanged.Replace(CadUtily.SP + Section + CadUtily.SP, CadUtily.SP);
				stSectionChanged = stSectionChanged.Replace(CadUtily.DPP, CadUtily.SP);

				// When only separators remain, the list goes back to its initial value and the
				// whole document counts as unchanged.
				if (String.IsNullOrEmpty(stSectionChanged.Trim(new Char[] { ';' })))
				{
					stSectionChanged = CadUtily.MP;
					isXmlChanged = false; //sezione e non altro
				}
			}
		}

		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="srcFile"></param>
		/// <returns></returns>
		public static Encoding GetFileEncoding(String srcFile)
		{
			Boolean isXML = false;
			return GetFileEncoding(srcFile, out isXML);
		}

		private static Encoding GetFileEncoding(String srcFile, out Boolean isXML)
		{
			Encoding encoding = DefaultANSI; //ANSI
			isXML = false;

			if (File.Exists(srcFile))
			{
				// The buffer stays zeroed if the read fails or the file is shorter than ten bytes.
				// No BOM then matches, and the ANSI default is returned.
				byte[] Unicode = new byte[10]; 	for (int i=0; i < 10; i++) Unicode[i] = 0;

				try
				{
					FileStream fs = new FileStream(srcFile, FileMode.Open);
					fs.Read(Unicode, 0, 10);
					fs.Close();
				}
				catch { }

				// Only the UTF-8 BOM followed by the three bytes that open an XML declaration
				// marks the file as XML. A UTF-8 XML file without a BOM, or an XML file in another
				// encoding, is reported as not XML.
				if (Unicode[0] == 0xEF && Unicode[1] == 0xBB && Unicode[2] == 0xBF)
				{
					encoding = Encoding.UTF8; //UTF8
					if (Unicode[3] == 0x3C && Unicode[4] == 0x3F && Unicode[5] == 0x78)
						isXML = true;
				}
				else if (Unicode[0] == 0xFE && Unicode[1] == 0xFF || Unicode[0] == 0xFF && Unicode[1] == 0xFE)
					encoding = Encoding.Unicode; //UNICODE
				else if (Unicode[0] == 0x00 && Unicode[1] == 0x00 && Unicode[2] == 0xFE && Unicode[3] == 0xFF)
					encoding = Encoding.UTF32; //UTF32BE
				else if (Unicode[0] == 0x2B && Unicode[1] == 0x2F && Unicode[2] == 0x76)
					encoding = Encoding.UTF7; //UTF7
			}
			return encoding;
		}

		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="srcFile"></param>
		/// <param name="enc"></param>
		/// <param name="removeEmpty"></param>
		/// <returns></returns>
		public static Boolean ChangeEncoding(String srcFile, Encoding enc, Boolean removeEmpty)
		{
			if (String.IsNullOrEmpty(srcFile))
				return false;
			if (!File.Exists(srcFile))
				return false;
			Boolean bb; //non usato
			// Encodings are compared by reference. If the file already has the requested encoding,
			// it is not rewritten.
			if (GetFileEncoding(srcFile, out bb) == enc)
				return true; //all done

			// The source is renamed to the temporary name and then copied back line by line. If
			// anything fails, the temporary file is renamed back over the source.
			String tempPath = srcFile + ".CadLib";
			if (!CadUtily.EliminaFile(tempPath))
				return false;

			Boolean fatto = true;
			try
			{
				CadUtily.RinominaFile(srcFile, tempPath);

				StreamWriter fOut;

				// StreamReader detects the BOM of the renamed file itself, and a file without one
				// is read as ANSI, so the input is decoded in its own encoding whatever the target
				// encoding is.
				StreamReader fInput = new StreamReader(tempPath, DefaultANSI);

				if (enc == Encoding.Unicode)
					fOut = new StreamWriter(srcFile, false, Encoding.Unicode);
				else if (enc == Encoding.UTF32)
					fOut = new StreamWriter(srcFile, false, Encoding.UTF32);
				else if (enc == Encoding.UTF7 )
					fOut = new StreamWriter(srcFile, false, Encoding.UTF7);
				else if (enc == Encoding.UTF8 )
					fOut = new StreamWriter(srcFile, false, Encoding.UTF8);
				else if (enc == Encoding.ASCII )
					fOut = new StreamWriter(srcFile, false, Encoding.ASCII);
				else
					fOut = new StreamWriter(srcFile, false, DefaultANSI);

				while (!fInput.EndOfStream)
				{
					if (removeEmpty)
					{
						// With removeEmpty, lines that are empty are dropped. Lines holding only
						// spaces are kept.
						String strLine = fInput.ReadLine();
						if (!String.IsNullOrEmpty(strLine))
							fOut.WriteLine(strLine);
					}
					else
						fOut.WriteLine(fInput.ReadLine());
				}
				fInput.Close();
				fOut.Close();

				File.Delete(tempPath);
			}
			catch (Exception)
			{
				fatto = false;
			}

			if (fatto)
				return true;

			if (File.Exists(tempPath))
				CadUtily.RinominaFile(tempPath, srcFile);

			return false;
		}

		



		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="iniFile"></param>
		/// <param name="xmlFile"></param>
		/// <param name="bTry"></param>
		/// <param name="stError"></param>
		/// <returns></returns>
		public static bool WriteXmlFromIni(String iniFile, String xmlFile, bool bTry, ref String stError)
		{
			if (!bTry)
			{
				try //protezione di scrittura salvando il vecchio file
				{
					if (File.Exists(xmlFile)) //backup del file precedente
						File.Copy(xmlFile, xmlFile + ".Sic", true);
				}
				catch (Exception e)//not (not ok) o yes
				{
					stError = xmlFile + " wrong with : " + e.ToString();
					return false;
				}
			}


			// Section and key lists are separator-delimited strings searched case-insensitively.
			// Duplicate sections, and duplicate keys within one section, keep only their first
			// occurrence.
			String listSect = CadUtily.SP; //y=ths;y\user ... PROTEZIONE EVENTUALE SEZIONE DA CAPO 
			String listKeys = CadUtily.SP;// true =;plot_directory;plot_file ...
			String stSect = String.Empty;
			String stKey = String.Empty;
			String stValue = String.Empty;
			bool bSectOk = false;

			try
			{
				stSect = Path.GetFileNameWithoutExtension(xmlFile).ToLowerInvariant(); //radice: nome del file xml in minuscolo
			}
			catch (Exception e)
			{
				stError = xmlFile + " wrong with : " + e.ToString();
				return false;
			}

			//cominciamo con la sezione iniziale tipo file
			//leggiamo il file e prendiamo i dati 
			stError = String.Empty;

			XmlDocument docXmlTemp = new XmlDocument();
			XmlDeclaration elemNodeDecl = docXmlTemp.CreateXmlDeclaration("1.0", "utf-8", null); //UTF-8
			docXmlTemp.AppendChild(elemNodeDecl);
			XmlElement elemNodePrincipale; 
			elemNodePrincipale = docXmlTemp.CreateElement(stSect);  //ROOT DI NODI
			docXmlTemp.AppendChild(elemNodePrincipale);
			XmlElement elemNodeSezione = null;
			XmlElement elemNodeParagrafo = null;
			XmlComment elemComment = null;

			if (File.Exists(iniFile))
			{
				try
				{
					using (StreamReader sr = new StreamReader(iniFile, DefaultANSI)) //ini da testo
					{
						string s = "";
						int n = 0;

						while ((s = sr.ReadLine()) != null)
						{
							n++;
							if (!String.IsNullOrEmpty(s))
								s = s.Trim();
							if (!String.IsNullOrEmpty(s))
							{
								bool bCompletaElements = true;
								if (s.StartsWith("[", StringComparison.InvariantCultureIgnoreCase) && s.EndsWith("]", StringComparison.InvariantCultureIgnoreCase))
								{ //ECCO DELLE SEZIONI
									// A section header that cannot become an element name clears
									// bSectOk. All lines up to the next valid header are then
									// skipped.
									bSectOk = false;
									if (s.Length != 2)//minimo 1 carattere
									{
										stSect = s.Substring(1, s.Length - 2); //solo stringa in mezzo

										if (listSect.IndexOf(CadUtily.SP + stSect + CadUtily.SP, StringComparison.InvariantCultureIgnoreCase) < 0)//non gia esistente
										{
											try
											{
												elemNodeSezione = docXmlTemp.CreateElement(stSect);  //elementi con coppia KEY=VALUE - codice - RIF : grafici imballati
											}
											catch 
											{
												bCompletaElements = false;
												if (String.IsNullOrEmpty(stError))
													stError = n.ToString() + " : " + s;
											}
											if (bCompletaElements && elemNodeSezione != null)
											{
												elemNodePrincipale.AppendChild(elemNodeSezione);
												bSectOk = true;
												listSect = listSect + stSect + CadUtily.SP;
												// Key tracking restarts for each section, so the
												// same key name may appear in different sections.
												listKeys = CadUtily.SP;
											}
										}
									}
								}
								else if (bSectOk)
								{//sotto la sezione piena in valori
									if (s.StartsWith(";") && s.Length > 1)
									{
										// Every ';' in the line is removed, not only the leading
										// one.
										s = s.Replace(";", ""); //(0x003b,"");

										elemComment = docXmlTemp.CreateComment(s.Trim(new Char[] { ';' }));//da testo a documento
										if (elemComment != null)
											elemNodeSezione.AppendChild(elemComment);
									}
									else if (!s.StartsWith(";"))
									{
										int i = s.IndexOf('=');
										// Lines with '=' first, with no '=', or ending right after
										// '=' are skipped. An empty value is never turned into an
										// element.
										if (i > 0 && s.Length != i + 1)
										{//ok stringa diversa da =
											stKey = s.Substring(0, i); //prima non ok
											stValue = s.Substring(i + 1);


											if (listKeys.IndexOf(CadUtily.SP + stKey + CadUtily.SP, StringComparison.InvariantCultureIgnoreCase) < 0)
											{
												listKeys = listKeys + stKey + CadUtily.SP;


												try
												{
													// Backslashes in key names become '-' because '\' is
													// not allowed in an XML element name. The reverse
													// conversion to INI writes the '-' unchanged.
													elemNodeParagrafo = docXmlTemp.CreateElement(stKey.Replace('\\', '-')); //shift in slash_ key non consentiti
												}
												catch 
												{
													bCompletaElements = false;
													if (String.IsNullOrEmpty(stError))
														stError = n.ToString() + " : " + s;
												}

												if (bCompletaElements && elemNodeParagrafo != null)
												{
													elemNodeParagrafo.InnerText = stValue;
													try
													{
														elemNodeSezione.AppendChild(elemNodeParagrafo); //deve esistere subito il nodo 
													}
													catch { }
												}
											}
										}
									}
								}
							}
						}
					}
				}
				catch(Exception e)
				{
					stError = iniFile + " wrong with : " + e.ToString();
					return false;
				}
			}

			//salvato (overwrite esattamente)
			FileStream temp = null;
			try
			{
				if (!bTry)
				{
					// With bTry the document is built and checked but nothing is written, so the
					// method can be used to test an INI file for conversion.
					using (temp = new FileStream(xmlFile, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						temp.SetLength(0);
						docXmlTemp.Save(temp);
						temp.Close();
					}
				}
			}

			catch (Exception e)
			{
				if (temp != null)
					temp.Close();
				stError = xmlFile + " wrong with : " + e.ToString();
			}

			// Any error recorded while parsing, even one that was only skipped, makes the result
			// false. The file is still written in that case.
			if (!String.IsNullOrEmpty(stError))
				return false;

			return true;
		}

	


		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="xmlFile"></param>
		/// <param name="iniFile"></param>
		/// <param name="bTry"></param>
		/// <param name="bEmptyIni"></param>
		/// <param name="stError"></param>
		/// <returns></returns>
		public static bool WriteIniFromXml(String xmlFile, String iniFile, bool bTry, bool bEmptyIni, ref string stError)
		{

			//inizialmente se richiesta eliminazione vecchio file o backup 
			if (!bTry)
			{
				//here ! tutto viene scritto in maniera diversa e fatto backup del file sottto come .sic
				try //backup del file precedente
				{
					if (File.Exists(iniFile)) //backup del file precedente
						File.Copy(iniFile, iniFile + ".Sic", true);
				}
				catch (Exception e)
				{
					stError = iniFile + " wrong with : " + e.ToString();
					return false; //problemi backup vecchio file
				}

				try  //elimino solo se è gia il nuovo file contiene dati
				{
					// With bEmptyIni the old INI file is deleted after the backup, so the output
					// holds only what the XML contains.
					if (bEmptyIni)
						CadUtily.EliminaFile(iniFile);
				}
				catch (Exception e)
				{
					stError = iniFile + " wrong with : " + e.ToString();
					return false;//problemi cancellazione file
				}

			}

			if (!File.Exists(xmlFile))//nuovo file o scritto adeso
				return true;//nulla da fare


			String stNodeName;
			XmlDocument docXmlRead = new XmlDocument();
			docXmlRead.XmlResolver = null;

			XmlNode nDocRoot = null;// = docXmlRead.GetElementById(root); carica dal file xml la codifica dei vari 
			FileStream fs = null;
			try //true or false
			{
				fs = new FileStream(xmlFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
				docXmlRead.Load(fs);
				fs.Close();
				nDocRoot = docXmlRead.FirstChild;
			}
			catch (Exception e)
			{
				if (fs != null)
					fs.Close();
				fs = null;
				stError = xmlFile + " wrong with : " + e.ToString();
				return false;
			}

			//true
			stNodeName = String.Empty;
			// The root is found only when the document starts with an XML declaration. Without
			// one, stNodeName stays empty and the file is rejected as incomplete.
			if (nDocRoot != null && nDocRoot.NodeType == XmlNodeType.XmlDeclaration)
			{
				while (true)
				{
					nDocRoot = nDocRoot.NextSibling;
					if (nDocRoot == null)
						break;
					if (nDocRoot.NodeType != XmlNodeType.Element)
						continue;
					stNodeName = nDocRoot.Name;				
					break;
				}
			}

			bool bOk = !String.IsNullOrEmpty(stNodeName); //eventuali commenti decorano tale stringa senza personalizzazione
			if (!bOk)
			{
				stError = xmlFile + " : ( incomplete )";
				return false;
			}

			//-------------- file IniTest.XML ora in lettura associato nel nodo nDocRoot :  ora crea il file ini da zero
			String strSect;
			String strKey;
			string strValue;

			StreamWriter fileToWrite = null;
			// A text writer is used only when the INI file does not exist. Otherwise each key is
			// merged into the existing file through the profile API, and sections and comments are
			// not written.
			if (!System.IO.File.Exists( iniFile ))
				try
				{//creazione del solo file
					fileToWrite = new StreamWriter(iniFile, false, Encoding.GetEncoding(0));
				}
				catch
				{
					fileToWrite = null;
				}

			bool bTerminato = true;
			foreach (XmlNode node in nDocRoot.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Element)//SEZIONE
				{
					strSect = node.Name.Trim();

					if (fileToWrite != null)
						try//uso scritura su ini come prevalente + Win API
						{
							fileToWrite.WriteLine("[" + strSect.ToString() + "]"); //scritto tutto in questo caso piccolo
						}
						catch (Exception e)
						{
							stError = iniFile + " wrong with : " + e.ToString();
							bTerminato = false;
							break;//escono nel while foreach mancano sotto
						}

					foreach (XmlNode node2 in node.ChildNodes)
					{
						if (node2.NodeType == XmlNodeType.Element || node2.NodeType == XmlNodeType.Comment)
						{
							if (node2.NodeType == XmlNodeType.Comment)
							{
								strKey = node2.Value.Trim();
								if (fileToWrite != null)
									try
									{
										fileToWrite.WriteLine(";" + strKey);  //da documento a testo !
									}
									catch (Exception e)
									{
										stError = iniFile + " wrong with : " + e.ToString();
										bTerminato = false;
										break;//escono nel while foreach mancano sotto
									}
							}
							else
							{
								strKey = node2.Name.Trim();
								strValue = String.IsNullOrEmpty(node2.InnerText) ? string.Empty : node2.InnerText;

								if (fileToWrite == null) //senno con win API
								{
									if (String.IsNullOrEmpty(strValue))
										NativeMethods.WritePrivateProfileString(strSect, strKey, null, iniFile);
									else
										NativeMethods.WritePrivateProfileString(strSect, strKey, strValue, iniFile);
								}
								else
								{
                                    
                                    try
                                    {
                                        fileToWrite.WriteLine(strKey + "=" + strValue);  //da documento a testo !
                                    }
                                    catch (Exception e)
                                    {
                                        stError = iniFile + " wrong with : " + e.ToString();
                                        bTerminato = false;
                                        break;//escono nel while foreach mancano sotto
                                    }
								}
							}
						}
					}
					if (!bTerminato)
						break;//escono nel while foreach mancano sotto
				}
			}
			if (fileToWrite != null)
			{
				fileToWrite.Flush();
				fileToWrite.Close();
			}

			return bTerminato;
		}


		/// <summary>
		/// Function.
		/// Update : Write content of docXmlIni to the file.
		/// If nothing was changed, the file is reloaded when it was modified externally.
		/// If the write fails, the previous file is restored.
		/// </summary>
		public Boolean IniXmlUpdate()
		{
			ReadException = String.Empty;
			if (!bValidPath || !isXmlIni)
				return false;
			if (!isXmlChanged)
			{//proteggo se troppo vecchio 
				try
				{
					// When there are no local changes, a different write time on disk means
					// another writer changed the file. It is reloaded instead of saved.
					if (lastXmlTime != File.GetLastWriteTime(path))
						return LoadXmlIni();
				}
				catch { }
				return true;
			}

			String tempPath = "";
			if (File.Exists(path))
			{
				// A copy of the current file is kept so it can be restored if the write fails. If
				// the copy fails, the temporary file is deleted and there is no restore.
				tempPath = CadUtily.GetTempFile("upd", Path.GetDirectoryName(path));
				if (!CadUtily.CopiaFile(path, tempPath))
					CadUtily.EliminaFile(tempPath);
			}

			Boolean bDone = false;
			FileStream temp = null;			
			for (int j=0; j < 2; j++)
			{
				try
				{
					// FileMode.Create truncates the file at once. From here until Save ends, the
					// file on disk is incomplete, which is why the backup copy exists.
					temp = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None); //write only
				}
				catch (Exception u)
				{
					if (j == 0)
					{
						for (int i = 0; i < 500; i++);   //ritardo prima di riprovare
					}
					else
					{
						temp = null;
						ReadException = "IO error at file: " + path + " - " + u.Message;
						break;
					}
					continue;
				}
				break;
			}

			if (temp != null)
			{
				try
				{
					temp.SetLength(0);
					docXmlIni.Save(temp);
					temp.Close();
					// The write time is stored after saving so that this object's own save is not
					// later taken for an external change.
					lastXmlTime = File.GetLastWriteTime(path);
					isXmlChanged = false;
					stSectionChanged = CadUtily.MP; //parte generale
					bDone = true;
				}
				catch (Exception u)
				{
					if (temp != null)
						temp.Close();
					ReadException = "IO error at file: " + path + " - " + u.Message;
				}
			}

			// The backup is copied back only when the save did not finish. It is always deleted
			// afterwards.
			if (!bDone && File.Exists(tempPath))
				CadUtily.CopiaFile(tempPath, path);

			CadUtily.EliminaFile(tempPath);

			return bDone;
		}


		/// <summary>
		/// Function: same as IniXmlUpdate(), but shorter : update section only 
		/// </summary>
		/// <param name="Section">Section to update</param>
		/// <returns></returns>
		public Boolean IniXmlUpdate(String Section)
		{
			ReadException = String.Empty;

			if (!bValidPath || !isXmlIni || String.IsNullOrEmpty(Section))
				return false;
			if (!isXmlChanged)
				return true;
			if (stSectionChanged.IndexOf(CadUtily.SP + Section + CadUtily.SP, StringComparison.InvariantCultureIgnoreCase ) < 0)
				return true; //questa non è stata toccata

			XmlNode nodeRootDoc = docXmlIni.SelectSingleNode(CadUtily.ROOTINI + rootName); //root
			if (nodeRootDoc == null)
				return false;//with error

			FileStream fs = null;
			try	//come prima vado su vecchio XML su disco
			{
				// A write time that differs from the last load or save means the file changed on
				// disk. The current section is then merged into a fresh copy of the disk file
				// instead of overwriting it with the whole in-memory document.
				if (lastXmlTime != File.GetLastWriteTime(path))
				{
					// This node is taken from the old document before docTemp is loaded, so it
					// still holds the local edits to import.
					XmlNode nodeSection = FindSection(Section, nodeRootDoc); //mio file attualmente salvato da noi

					XmlDocument docTemp = new XmlDocument();
					docTemp.XmlResolver = null;
					XmlNode nodeLoaded;
					if (!File.Exists(path))
						return false; //file non trovato ? !

					try
					{
						fs = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read); //read only
						docTemp.Load(fs);
						fs.Close();
					}
					catch (Exception e)
					{
						if (fs != null)
							fs.Close();
						docTemp = null;
						ReadException = "IO error at file: " + path + " - " + e.Message;
						return false;
					}


					nodeRootDoc = docTemp.SelectSingleNode(CadUtily.ROOTINI + rootName);  //ho un root al doc appena letto
					if (nodeRootDoc == null)
						return false; //non trovo il file esterno ! interrogabile



					nodeLoaded = FindSection(Section, nodeRootDoc); //ho il nodo con mia sezione

					// Any on-disk copy of the section is removed first, so the imported node never
					// leaves two elements with the same name.
					if (nodeLoaded != null) //ok
						nodeRootDoc.RemoveChild(nodeLoaded);

					if (nodeSection != null)
					{
						XmlNode nodeInsertOrModified = docTemp.ImportNode(nodeSection, true); //lo importo nel documento letto
						// The imported section is appended at the end of the root, so its position
						// among the sections can change after the merge.
						docTemp.DocumentElement.AppendChild(nodeInsertOrModified); //e messo dove capita nel nuovo recuperato esterno xml
					}

					// The other sections changed here are carried over the same way, so their
					// unsaved edits are saved too and not lost with the in-memory document.
					foreach (String stOther in stSectionChanged.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
					{
						if (String.Compare(stOther, Section, StringComparison.InvariantCultureIgnoreCase) == 0)
							continue;
						nodeSection = FindSection(stOther, docXmlIni.SelectSingleNode(CadUtily.ROOTINI + rootName));
						nodeLoaded = FindSection(stOther, nodeRootDoc);
						if (nodeLoaded != null)
							nodeRootDoc.RemoveChild(nodeLoaded);
						if (nodeSection != null)
							docTemp.DocumentElement.AppendChild(docTemp.ImportNode(nodeSection, true));
					}

					// The merged document replaces the in-memory one, so other sections changed on
					// disk since the last load are taken in and only the sections changed here keep
					// the local content.
					docXmlIni = (XmlDocument)docTemp.CloneNode(true);	//ora salvo questo
					docTemp = null;
				}
			}
			catch (Exception u)
			{
				ReadException = "IO error at file: " + path + " - " + u.Message;
				return false;
			}

			//ora il file x_ini_x.xml
			Boolean bDone = false;
			// There are at most two attempts to open the file. The busy loop between them gives
			// only a very short pause, and the second failure is recorded in ReadException.
			for (int j=0; j < 2; j++)
			{
				try
				{
					fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None); //write only
				}
				catch (Exception u)
				{
					if (j == 0)
					{
						for (int i = 0; i < 500; i++) ;   //ritardo prima di riprovare
					}
					else
					{
						fs = null;
						ReadException = "IO error at file: " + path + " - " + u.Message;
						break;
					}
					continue;
				}
				break;
			}

			if (fs != null)
			{
				try
				{
					fs.SetLength(0);

					docXmlIni.Save(fs);
					fs.Close();
					lastXmlTime = File.GetLastWriteTime(path);
					isXmlChanged = false;
					stSectionChanged = CadUtily.MP; //parte generale
					bDone = true;
				}
				catch (Exception u)
				{
					if (fs != null)
						fs.Close();
					ReadException = "IO error at file: " + path + " - " + u.Message;
				}
			}

			return bDone;
		}



		/// <summary>
		/// Function.
		/// </summary>
		/// <returns></returns>
		public String[] IniReadNamesSection()
		{
			if (!bValidPath)
				return null;
			return ReadOneSection(String.Empty, true);
		}


		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="onlyKeys"></param>
		/// <returns></returns>
		public String[] IniReadOneSection(String Section, bool onlyKeys)
		{
			if (!bValidPath || String.IsNullOrEmpty(Section))
				return null;
			return ReadOneSection(Section, onlyKeys);
		}




		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		public void IniRemoveOneSection(String Section)
		{
			if (!bValidPath)
				return;
			IniWriteValueString(Section, String.Empty, String.Empty, path, encPath, false);
		}

		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Value"></param>
		public void IniWriteValueString(String Section, String Key, String Value)
		{
			if (!bValidPath)
				return;
			IniWriteValueString(Section, Key, Value, path, encPath, false);
		}

		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Value"></param>
		/// <param name="filePath"></param>
		public void IniWriteValueString(String Section, String Key, String Value, String filePath)
		{
			if (String.IsNullOrEmpty(filePath))
			{
				IniWriteValueString(Section, Key, Value);
				return;
			}

			Encoding enc = DefaultANSI;
			// The external-file overloads overwrite encIsXML, a field that InitializeFile also
			// sets for the object's own path.
			encIsXML = false;
			try
			{
				String ext = Path.GetExtension(filePath).ToLowerInvariant();
				if (ext == ".xml" )
				{
					enc = Encoding.UTF8;
					encIsXML = true;
				}
			}
			catch
			{
			}
			if (!encIsXML && File.Exists(filePath))
				enc = GetFileEncoding(filePath, out encIsXML);

			IniWriteValueString(Section, Key, Value, filePath, enc, true);
		}

		private void IniWriteValueString(String Section, String Key, String Value, String filePath, Encoding enc, bool bExt)
		{
			if (String.IsNullOrEmpty(Section))
				return;

			// INI path through the Win32 profile API. This path is used for the object's own file
			// when it is not XML, or for an external file whose detected encoding is not XML. Null
			// as key or value asks the API to delete the section or the key.
			if ((!bExt && !isXmlIni) || (bExt && !encIsXML))
			{
				if (String.IsNullOrEmpty(Key))
				{
					if (enc == Encoding.Unicode  )
						NativeMethods.WritePrivateProfileStringW(Section, null, null, filePath);
					else
						NativeMethods.WritePrivateProfileString(Section, null, null, filePath);
				}
				else if (String.IsNullOrEmpty(Value))
				{
					if (enc == Encoding.Unicode  )
						NativeMethods.WritePrivateProfileStringW(Section, Key, null, filePath);
					else
						NativeMethods.WritePrivateProfileString(Section, Key, null, filePath);
				}
				else
				{
					if (enc == Encoding.Unicode  )
						NativeMethods.WritePrivateProfileStringW(Section, Key, Value, filePath);
					else
						NativeMethods.WritePrivateProfileString(Section, Key, Value, filePath);
				}
				return;
			}


			// XML path: only the in-memory document of the object's own file is changed. An
			// external XML file given as filePath is not written by this method.
			if (!bExt && isXmlIni)
			{
				Boolean bModify = false;
				XmlElement nodeCreate = null;

				XmlNode nodeRootDoc = docXmlIni.SelectSingleNode(CadUtily.ROOTINI + rootName);
				if (nodeRootDoc == null)
					return;

				XmlNode nodeSection = FindSection(Section, nodeRootDoc); 
				XmlNode nodeParagraph;
				bool bListening;
				// This loop runs again only after a key element was removed (bListening false).
				// The next pass looks the key up again, so several elements with the same key name
				// are all removed one at a time.
				do
				{
					// Keys are looked up among the children of the section with the same
					// case-insensitive name match as sections.
					nodeParagraph = (nodeSection != null && !String.IsNullOrEmpty(Key)) ? FindSection(Key, nodeSection) : null;
					bListening = true;

					if (nodeSection == null)
					{//not present
						// An empty key or value on a missing section is a removal request, so
						// there is nothing to create or remove.
						if (String.IsNullOrEmpty(Key) || String.IsNullOrEmpty(Value))
							break;

						try //we create!
						{
							nodeCreate = docXmlIni.CreateElement(Section);
							if (nodeCreate != null)
								nodeSection = nodeRootDoc.AppendChild(nodeCreate);
						}
						catch { }
						if (nodeSection != null)
							bModify = true;
					}


					// An empty key removes the whole section element, comments included.
					if (nodeSection != null && String.IsNullOrEmpty(Key))
					{//request remove all node section ! 
						try
						{
							nodeRootDoc.RemoveChild(nodeSection);
							bModify = true;
						}
						catch { }
					}
					else if (nodeSection != null && nodeParagraph != null) //section ok, but key ok
					{
						try
						{
							if (String.IsNullOrEmpty(Value))
							{//request delete node at key
								nodeSection.RemoveChild(nodeParagraph);
								bListening = false;
							}
							else
								nodeParagraph.InnerText = Value;
							bModify = true;
						}
						catch { }
					}
					else if (nodeSection != null && nodeParagraph == null)
					{//not present 
						if (String.IsNullOrEmpty(Value))
							break;
						try
						{
							nodeCreate = docXmlIni.CreateElement(Key);
							if (nodeCreate != null)
							{
								nodeCreate.InnerText = Value;
								nodeSection.AppendChild(nodeCreate);
								bModify = true;
							}
						}
						catch { }
					}
				}
				while (!bListening);

				// The section name is added to the changed list only once. This check is
				// case-sensitive, unlike the case-insensitive checks in XmlIsChanged and
				// IniXmlUpdate(Section).
				if (bModify && stSectionChanged.IndexOf(CadUtily.SP + Section + CadUtily.SP) < 0)
					stSectionChanged = stSectionChanged + Section + CadUtily.SP; //aggiungo la nuova dizione sezione
				if (bModify)
					isXmlChanged = true;
			}
		}

		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Default"></param>
		/// <returns></returns>
		public String IniReadValueString(String Section, String Key, String Default = "")
		{
			if (!bValidPath)
				return Default;
			return IniReadValueString(Section, Key, Default, path, encPath, false);
		}

		/// <summary>
		///  Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Default"></param>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public String IniReadValueString(String Section, String Key, String Default, String filePath)
		{
			if (String.IsNullOrEmpty(filePath))
				return IniReadValueString(Section, Key, Default);

			Encoding enc = DefaultANSI;
			encIsXML = false;
			try
			{
				String ext = Path.GetExtension(filePath).ToLowerInvariant();
				if (ext == ".xml" )
				{
					enc = Encoding.UTF8;
					encIsXML = true;
				}
			}
			catch
			{
			}
			if (!encIsXML && File.Exists(filePath))
				enc = GetFileEncoding(filePath, out encIsXML);

			String ret = IniReadValueString(Section, Key, Default, filePath, enc, true);
			return ret;
		}

		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Value"></param>
		public void IniWriteValueLong(String Section, String Key, Int64 Value)
		{
			if (!bValidPath)
				return;
			IniWriteValueString(Section, Key, Value.ToString(), path, encPath, false);
		}

		/// <summary>
		///  Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Value"></param>
		/// <param name="filePath"></param>
		public void IniWriteValueLong(String Section, String Key, Int64 Value, String filePath)
		{
			if (String.IsNullOrEmpty(filePath))
			{
				IniWriteValueLong(Section, Key, Value);
				return;
			}


			Encoding enc = DefaultANSI;
			encIsXML = false;

			try
			{
				String ext = Path.GetExtension(filePath).ToLowerInvariant();
				if (ext == ".xml" )
				{
					enc = Encoding.UTF8;
					encIsXML = true;
				}
			}
			catch
			{
			}
			if (!encIsXML && File.Exists(filePath))
				enc = GetFileEncoding(filePath, out encIsXML);

			IniWriteValueString(Section, Key, Value.ToString(), filePath, enc, true);
		}


		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Default"></param>
		/// <returns></returns>
		public Int64 IniReadValueLong(String Section, String Key, Int64 Default)
		{
			if (!bValidPath)
				return Default;
			return IniReadValueLong(Section, Key, Default, path, encPath, false);
		}

		/// <summary>
		///  Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Default"></param>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public Int64 IniReadValueLong(String Section, String Key, Int64 Default, String filePath)
		{
			if (String.IsNullOrEmpty(filePath))
				return IniReadValueLong(Section, Key, Default);


			Encoding enc = DefaultANSI;
			encIsXML = false;
			try
			{
				String ext = Path.GetExtension(filePath).ToLowerInvariant();
				if (ext == ".xml" )
				{
					enc = Encoding.UTF8;
					encIsXML = true;
				}
			}
			catch
			{
			}
			if (!encIsXML && File.Exists(filePath))
				enc = GetFileEncoding(filePath, out encIsXML);

			Int64 ret = IniReadValueLong(Section, Key, Default, filePath, enc, true);

			return ret;
		}



		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Value"></param>
		public void IniWriteValueBool(String Section, String Key, Boolean Value)
		{
			if (!bValidPath)
				return;
			IniWriteValueString(Section, Key, Value ? "true" : "false", path, encPath, false);
		}

		/// <summary>
		///  Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Value"></param>
		/// <param name="filePath"></param>
		public void IniWriteValueBool(String Section, String Key, Boolean Value, String filePath)
		{
			if (String.IsNullOrEmpty(filePath))
			{
				IniWriteValueBool(Section, Key, Value);
				return;
			}

			Encoding enc = DefaultANSI;
			encIsXML = false;
			try
			{
				String ext = Path.GetExtension(filePath).ToLowerInvariant();
				if (ext == ".xml" )
				{
					enc = Encoding.UTF8;
					encIsXML = true;
				}
			}
			catch
			{
			}
			if (!encIsXML && File.Exists(filePath))
				enc = GetFileEncoding(filePath, out encIsXML);

			IniWriteValueString(Section, Key, (Value ? "true" : "false"), filePath, enc, true);
		}

		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Default"></param>
		/// <returns></returns>
		public Boolean IniReadValueBool(String Section, String Key, Boolean Default)
		{
			if (!bValidPath)
				return Default;
			return IniReadValueBool(Section, Key, Default, path, encPath, false);
		}

		/// <summary>
		///  Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Default"></param>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public Boolean IniReadValueBool(String Section, String Key, Boolean Default, String filePath)
		{
			if (String.IsNullOrEmpty(filePath))
				return IniReadValueBool(Section, Key, Default);


			Encoding enc = DefaultANSI;
			encIsXML = false;
			try
			{
				String ext = Path.GetExtension(filePath).ToLowerInvariant();
				if (ext == ".xml" )
				{
					enc = Encoding.UTF8;
					encIsXML = true;
				}
			}
			catch
			{
			}
			if (!encIsXML && File.Exists(filePath))
				enc = GetFileEncoding(filePath, out encIsXML);

			return IniReadValueBool(Section, Key, Default, filePath, enc, true);
		}


		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Value"></param>
		public void IniWriteValueDouble(String Section, String Key, Double Value)
		{
			if (!bValidPath)
				return;
			// "F4" rounds to four decimals. For example, 2.71828 is written as "2.7183".
			IniWriteValueString(Section, Key, Value.ToString("F4"), path, encPath, false); //4 decimali
		}

		/// <summary>
		///  Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Value"></param>
		/// <param name="filePath"></param>
		public void IniWriteValueDouble(String Section, String Key, Double Value, String filePath)
		{
			if (String.IsNullOrEmpty(filePath))
			{
				IniWriteValueDouble(Section, Key, Value);
				return;
			}


			Encoding enc = DefaultANSI;
			encIsXML = false;
			try
			{
				String ext = Path.GetExtension(filePath).ToLowerInvariant();
				if (ext == ".xml" )
				{
					enc = Encoding.UTF8;
					encIsXML = true;
				}
			}
			catch
			{
			}
			if (!encIsXML && File.Exists(filePath))
				enc = GetFileEncoding(filePath, out encIsXML);

			IniWriteValueString(Section, Key, Value.ToString("F4"), filePath, enc, true); //4 decimali 
		}

		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Default"></param>
		/// <returns></returns>
		public Double IniReadValueDouble(String Section, String Key, Double Default)
		{
			if (!bValidPath)
				return Default;
			return IniReadValueDouble(Section, Key, Default, path, encPath, false);
		}

		/// <summary>
		///  Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Default"></param>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public Double IniReadValueDouble(String Section, String Key, Double Default, String filePath)
		{
			if (String.IsNullOrEmpty(filePath))
				return IniReadValueDouble(Section, Key, Default);

			Encoding enc = DefaultANSI;
			encIsXML = false;
			try
			{
				String ext = Path.GetExtension(filePath).ToLowerInvariant();
				if (ext == ".xml" )
				{
					enc = Encoding.UTF8;
					encIsXML = true;
				}
			}
			catch
			{
			}
			if (!encIsXML && File.Exists(filePath))
				enc = GetFileEncoding(filePath, out encIsXML);

			return IniReadValueDouble(Section, Key, Default, filePath, enc, true);
		}





		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="onlyKeys"></param>
		/// <returns></returns>
		private String[] ReadOneSection(String Section, bool onlyKeys)
		{
			Int32 len = 0;
			String[] sFields = null;

			if( !isXmlIni )
			{
				// The profile API fills a fixed 2048-byte buffer. Longer section lists or contents
				// are truncated by the API. The Unicode variants hold half as many characters.
				Byte[] buffer = new Byte[2048];
				if (String.IsNullOrEmpty(Section))
				{
					if (encPath == Encoding.Unicode)
						len = NativeMethods.GetPrivateProfileSectionNamesW(buffer, 1024, path);
					else
						len = NativeMethods.GetPrivateProfileSectionNames(buffer, 2048, path);
				}
				else
					if (encPath == Encoding.Unicode)
						len = NativeMethods.GetPrivateProfileSectionW(Section, buffer, 1024, path);
					else
						len = NativeMethods.GetPrivateProfileSection(Section, buffer, 2048, path);

				if (len <= 0)
					return null;

				// The API returns entries separated by NUL characters and ends them with a double
				// NUL. Trimming the trailing NULs before the split avoids empty entries at the
				// end.
				sFields = (encPath == Encoding.Unicode) ? 
					Encoding.Unicode.GetString(buffer).Trim(new Char[1] { '\0' }).Split(new Char[1] { '\0' }) : 
					Encoding.Default.GetString(buffer).Trim(new Char[1] { '\0' }).Split(new Char[1] { '\0' });

				if (String.IsNullOrEmpty(Section) || !onlyKeys)
					return sFields;

				len = -1;
				foreach (String linea in sFields)
				{
					len++;
					if (String.IsNullOrEmpty(linea) || linea.IndexOf('=') < 0)
						continue;
					int i = linea.IndexOf('=');
					// A line starting with '=' has no key name and is returned as an empty string,
					// so the array length matches the section lines.
					if (i == 0)
						sFields[len] = String.Empty; // "NoNameKey='--XXX'" non ammesso, ricevimento di "="
					else
						sFields[len] = linea.Substring(0, i); //prima dell'uguale
				}
				return sFields;
			}

			//solo xml
			if (docXmlIni == null)
				return null;
			XmlNode nodeRootDoc = null;

			XmlNode nodeSection;

			try
			{
				nodeRootDoc = docXmlIni.SelectSingleNode(CadUtily.ROOTINI + rootName);
				if (nodeRootDoc != null && nodeRootDoc.ChildNodes.Count != 0)
				{
					if (String.IsNullOrEmpty(Section))
					{
						// The array is sized by all child nodes, including comments. Slots past
						// the element count stay null.
						sFields = new String[(int)nodeRootDoc.ChildNodes.Count];
						len = 0;
						foreach (XmlNode node in nodeRootDoc.ChildNodes)
						{
							if (node.NodeType == XmlNodeType.Element)
								sFields[len++] = node.Name;
						}
					}
					else
					{
						nodeSection = FindSection(Section, nodeRootDoc);
						if (nodeSection == null)
							return null;
						len = 0;
						sFields = new String[(int)nodeSection.ChildNodes.Count];
						foreach (XmlNode node in nodeSection.ChildNodes)
						{
							if (node.NodeType == XmlNodeType.Element)
							{
								sFields[len] = node.Name;
								if (!onlyKeys)
								{
									sFields[len] += "=";
									if (!String.IsNullOrEmpty(node.InnerText))
										sFields[len] += node.InnerText;
								}
								len++;
							}
						}
					}
				}
			}
			catch
			{
				sFields = null;
			}

			return sFields;
		}


		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Default"></param>
		/// <param name="filePath"></param>
		/// <param name="enc"></param>
		/// <param name="bExt"></param>
		/// <returns></returns>
		private String IniReadValueString(String Section, String Key, String Default, String filePath, Encoding enc, Boolean bExt)
		{
			if (String.IsNullOrEmpty(Section) || String.IsNullOrEmpty(Key))
				return Default;

			if ((!bExt && !isXmlIni) || (bExt && !encIsXML))
			{
				int i = 0;
				StringBuilder retBuf = new StringBuilder(1024);
				if (enc == Encoding.Unicode  )
					i = NativeMethods.GetPrivateProfileStringW(Section, Key, String.IsNullOrEmpty(Default) ? String.Empty : Default, retBuf, 1024, filePath);
				else
					i = NativeMethods.GetPrivateProfileString(Section, Key, String.IsNullOrEmpty(Default) ? String.Empty : Default, retBuf, 1024, filePath);
				// The API returns the number of characters copied. A key that is present but empty
				// therefore gives an empty string, even when the default is not empty.
				if (i <= 0)
					return String.Empty;

				return(retBuf.ToString());
			}

			XmlNode nodeRootDoc;
			XmlDocument docTemp;

			nodeRootDoc = null;
			docTemp = null;
			if (!bExt && isXmlIni)
				nodeRootDoc = docXmlIni.SelectSingleNode(CadUtily.ROOTINI + rootName);
			else if (bExt && File.Exists(filePath))
			{
				String root = String.Empty;
				docTemp = new XmlDocument();
				docTemp.XmlResolver = null;
				FileStream fs = null;

				try //come prima vado su vecchio XML su disco
				{
					fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read); //read only
					docTemp.Load(fs);
					fs.Close();


					nodeRootDoc = docTemp.FirstChild;
					// An external XML file without a leading declaration returns Default without
					// searching for the key.
					if (nodeRootDoc == null || nodeRootDoc.NodeType != XmlNodeType.XmlDeclaration)
						return Default;
					while (true)
					{
						nodeRootDoc = nodeRootDoc.NextSibling;
						if (nodeRootDoc == null)
							break;
						if (nodeRootDoc.NodeType != XmlNodeType.Element)
							continue;
						root = nodeRootDoc.Name;
						break;
					}
					if (String.IsNullOrEmpty(root))
						return Default;
				}
				catch
				{
					if (fs != null)
						fs.Close();
				}
			}
			if (nodeRootDoc != null)
			{
				XmlNode nodeSection = FindSection(Section, nodeRootDoc);
				XmlNode nodeToFind = nodeSection == null ? null : FindSection(Key, nodeSection);
				if (nodeToFind != null)
				{
					if (!String.IsNullOrEmpty(nodeToFind.InnerText))
						return nodeToFind.InnerText;
					return String.Empty; //presente ma vuoto
				}
			}

			return Default;
		}


		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Default"></param>
		/// <param name="filePath"></param>
		/// <param name="enc"></param>
		/// <param name="bExt"></param>
		/// <returns></returns>
		private Int64 IniReadValueLong(String Section, String Key, Int64 Default, String filePath, Encoding enc, Boolean bExt)
		{
			//reading from path 'file' by section and key these are equals !
			if (String.IsNullOrEmpty(Section) || String.IsNullOrEmpty(Key))
				return Default;

			//Faccio prima la lettura in stringa poi stringa in decimale !
			String sRet = IniReadValueString(Section, Key, Default.ToString(), filePath, enc, bExt);

			Int64 rett = Default;
			if (Int64.TryParse(sRet, out rett))
				return rett;

			// Decimal is tried first, then a "0x" prefix as hexadecimal. For example, "0x1F"
			// returns 31.
			if (sRet.Length > 2 && sRet.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase))
				if (Int64.TryParse(sRet.Substring(2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out rett))
					return rett;

			return Default;
		}



		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Default"></param>
		/// <param name="filePath"></param>
		/// <param name="enc"></param>
		/// <param name="bExt"></param>
		/// <returns></returns>
		private Boolean IniReadValueBool(String Section, String Key, Boolean Default, String filePath, Encoding enc, Boolean bExt)
		{
			//reading from path 'file' by section and key these are equals !
			if (String.IsNullOrEmpty(Section) || String.IsNullOrEmpty(Key))
				return Default;

			// "true" and "false", as IniWriteValueBool writes them, read as such.
			Boolean bText;
			if (Boolean.TryParse(IniReadValueString(Section, Key, String.Empty, filePath, enc, bExt).Trim(), out bText))
				return bText;
			//Faccio prima la lettura in stringa poi stringa in decimale ! , poi converto decimale in bool
			Int64 lRet = IniReadValueLong(Section, Key, Default ? 1 : 0, filePath, enc, bExt);
			// Any non-zero number reads as true.
			if (lRet == 0)
				return false;
			return true;

		}



		/// <summary>
		/// Function.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Default"></param>
		/// <param name="filePath"></param>
		/// <param name="enc"></param>
		/// <param name="bExt"></param>
		/// <returns></returns>
		private Double IniReadValueDouble(String Section, String Key, Double Default, String filePath, Encoding enc, Boolean bExt)
		{
			//reading from path 'file' by section and key these are equals !
			if (String.IsNullOrEmpty(Section) || String.IsNullOrEmpty(Key))
				return Default;

			//Faccio prima la lettura in stringa poi stringa in decimale !
			String sRet = IniReadValueString(Section, Key, Default.ToString(), filePath, enc, bExt);

			Double rett = Default;
			// Commas become dots before parsing, so "1,5" reads as 1.5 with the thread culture set
			// in the constructor. Group separators written with commas are not supported.
			if (Double.TryParse(sRet.Replace(',', '.'), out rett))
				return rett;

			return Default;
		}





		/// <summary>
		/// Function.
		/// </summary>
		/// <returns></returns>
		private bool LoadXmlIni()
		{
			bool ret = true;
			ReadException = String.Empty;//alt caso

			isXmlIni = false;

			docXmlIni = new XmlDocument();
			docXmlIni.XmlResolver = null;
			lastXmlTime = new DateTime();

			XmlNode nDocRoot = null;
			FileStream fs = null;
			if (File.Exists(path))
			{
				// There are two attempts to open the file, with a very short busy pause between
				// them.
				for (int i = 0; i < 2; i++)
				{
					try
					{
						fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read); //read only
					}
					catch (Exception u)
					{
						if (i == 0)
						{
							for (int j = 0; j < 500; j++) ;   //ritardo prima di riprovare
						}
						else
						{
							fs = null;
							ret = false;
							ReadException = "IO error at file: " + path + " - " + u.Message;
							break;
						}
						continue;
					}
					break;
				}

				if (fs != null)
				{
					try
					{
						docXmlIni.Load(fs);
						fs.Close();
						fs = null;

						lastXmlTime = File.GetLastWriteTime(path);

						nDocRoot = docXmlIni.FirstChild;
						// Only a document that begins with an XML declaration has its first
						// element taken as the root. rootName is then replaced by the name found
						// in the file.
						if (nDocRoot != null && nDocRoot.NodeType == XmlNodeType.XmlDeclaration)
						{
							while (true)
							{
								nDocRoot = nDocRoot.NextSibling;
								if (nDocRoot != null)
								{
									if (nDocRoot.NodeType != XmlNodeType.Element)
										continue;
									rootName = nDocRoot.Name;
									if (!String.IsNullOrEmpty(rootName))
										isXmlIni = true;
									else
									{
										ret = false;
										ReadException = "IO error at file: " + path + " (incomplete)";
									}
								}
								break;
							}
						}
					}
					catch (Exception u)
					{
						if (fs != null)
						{
							fs.Close();
							fs = null;
						}
						ret = false;
						ReadException = "IO error at file: " + path + " - " + u.Message;
					}
				}
			}
			else
			{						
				ret = false;
				ReadException = "IO error at file: " + path + " - Path no existed, creation expected !!!";
			}

			//se ancora non caricato xml 
			if (!isXmlIni)
			{
				docXmlIni.RemoveAll();

				XmlDeclaration elemNodeDecl = docXmlIni.CreateXmlDeclaration("1.0", "utf-8", null);//UTF-8 SEMPRE
				docXmlIni.AppendChild(elemNodeDecl);

				nDocRoot = docXmlIni.CreateElement(rootName);
				docXmlIni.AppendChild(nDocRoot);

				if (bRecoverNok)
				{
					fs = null;
					for (int i = 0; i < 2; i++)
					{
						try
						{
							fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
						}
						catch (Exception u)
						{
							if (i == 0)
							{
								for (int j = 0; j < 500; j++) ;   //ritardo prima di riprovare
							}
							else
							{
								fs = null;
								ret = false;
								ReadException = "IO error at file: " + path + " - " + u.Message;
								break;
							}
							continue;
						}
						break;
					}

					if (fs != null)
					{
						try
						{
							fs.SetLength(0);

							docXmlIni.Save(fs);
							fs.Close();
							isXmlIni = true;
							lastXmlTime = File.GetLastWriteTime(path);
							ret = true;
							ReadException = String.Empty;
						}
						catch (Exception u)
						{
							ret = false;
							ReadException = "IO error at file: " + path + " - " + u.Message;
							if (fs != null)
								fs.Close();
						}
					}

				}//newfile
			}//newfile

			// isXmlIni is set even when loading and recovery failed. Later writes then go to the
			// in-memory document, and IniXmlUpdate tries to save it. An existing file that did not
			// load and is not to be recovered leaves the path invalid, so it is not overwritten and
			// IsIniFile and XmlIniFile report the failure.
			if (!isXmlIni && !bRecoverNok && File.Exists(path))
				bValidPath = false;
			isXmlIni = true;

			return ret;
		}


		/// <summary>
		/// Function : find a Section in a xmlNode with Value in base XmlNodename
		/// </summary>
		/// <param name="Section">Valued to find</param>
		/// <param name="rootXmlIni">Parent node to search in</param>
		/// <returns></returns>
		private XmlNode FindSection(String Section, XmlNode rootXmlIni)
		{
			if (rootXmlIni == null  || !rootXmlIni.HasChildNodes || String.IsNullOrEmpty(Section))
				return null;


			for (int i = 0; i < rootXmlIni.ChildNodes.Count; i++)
			{
				XmlNode node = rootXmlIni.ChildNodes[i];

				if (node.NodeType == XmlNodeType.Element)
				{
					string strSect = node.Name.Trim();
					try
					{
						// Names are compared case-insensitively under the invariant culture, and
						// the first matching element wins.
						if (String.Compare(Section, strSect, StringComparison.InvariantCultureIgnoreCase) == 0)
							return node;
					}
					catch
					{
					}
				}
			}
			return null;
		}
	}
}
