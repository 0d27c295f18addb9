/*
 * Runs the barcode scanner front end. The constructor reads TPA.ini, picks and opens a serial
 * port, connects to CncBoard, loads virtual fields from an XML file and reads the end symbols.
 * Each chunk the port delivers is moved to the UI thread and joined with any continued text in the
 * text box. VerifyBarcode then checks the result and either runs a CncBoard command or builds a
 * row, and CompileList turns a finished row into a line for the ExeList. The text box carries
 * state between scans: a trailing continue symbol keeps its text, anything else clears it.
 * Settings, symbols and the port are static and shared by every window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using CncBoard;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO.Ports;
using System.IO;
using ConfigFiles;
using System.Xml;
using System.Text.RegularExpressions;

namespace Barcode4._2
{
    public partial class MainWindow : Form
    {

        /// <summary>
        /// Makes the first VerifyBarcode call that finds a listener clear its list. Because it is
        /// static, this happens once per process, not once per window.
        /// </summary>
        private static bool firstRun = true;
        /// <summary>
        /// A code ending in symbolExe is complete, and one ending in symbolCon waits for more
        /// scans. The constructor replaces these defaults with the first character of the ini
        /// values.
        /// </summary>
        public static string symbolExe = "%";
        public static string symbolCon = "$";
        /// <summary>
        /// Set only when the ini key FileOpen is exactly "True". Scans with no end symbol are then
        /// opened as files instead of verified.
        /// </summary>
        public static bool openFunc = false;
        /// <summary>
        /// Loaded once and kept static, so later windows reuse it and values written with SetValue
        /// are seen everywhere.
        /// </summary>
        public static INIFile TPAini;
        /// <summary>
        /// Static, so ConnectCom closes whatever port this holds before it opens a new one.
        /// </summary>
        public static SerialPort port;
        /// <summary>
        /// Stays empty when the system reports no serial ports, and the constructor uses that to
        /// show the no-COM-port text.
        /// </summary>
        string portName = "";

        /// <summary>
        /// Both board references stay null if the CncBoard connection fails. Every use checks for
        /// null, so scans are still verified without a board.
        /// </summary>
        private ExeList listener;
        private CncBoard.Application cncBoardApp;

        public MainWindow()
        {
            InitializeComponent();
            try
            {
                if (TPAini == null)
                {
                    TPAini = new INIFile("TPA.ini", false);
                }
            }
            catch (Exception e)
            {
                // On an ini failure the constructor returns here, so the window keeps its designer
                // texts and has no port, board, virtual fields or symbols from the ini.
                statusLabel.Text = Loc("tpaIniLoadFail");
                Logger.Log("Failed to load TPAini: " + e, Logger.Level.Error);
                return;
            }

            ReloadLang();


            Logger.Log("Init", Logger.Level.Info);
            statusLabel.Text = "Init";

            // Example of the port choice: an ini value of "3" is not a system name, so it becomes
            // "COM3", and if COM3 is absent too the first system port is used. A missing value
            // tries COM1 first. The final choice is written back to the ini.
            string[] portNames = SerialPort.GetPortNames();
            if (portNames.Length > 0 && portNames[0] != null)
            {
                portName = TPAini.GetValue("BarCode", "CommPort");
                if (portName == null)
                {
                    portName = "COM1";
                }
                if (!portNames.Contains(portName))
                {
                    if (portName.Length == 1)
                    {
                        portName = "COM" + portName;
                    }
                }
                if (!portNames.Contains(portName))
                {
                    portName = portNames[0];
                }
                TPAini.SetValue("BarCode", "CommPort", portName);
            }

            //THis connects to the CNC Board, if it fails it will still put the barcode into the textbox without starting the job
            try
            {
                if (cncBoardApp == null)
                {
                    // Mono has no COM: the class of that CLSID is libs/CncBoard's Application (it carries the Guid)
                    Type typeCBapp = typeof(CncBoard.Application);
                    cncBoardApp = (CncBoard.Application)Activator.CreateInstance(typeCBapp);
                }
                if (listener == null)
                {
                    listener = cncBoardApp.NewExeList();
                }
            }
            catch (Exception e)
            {
                statusLabel.Text = Loc("labelCncboardConnectionFail");
                Logger.Log("Connection to CncBoard failed: " + e, Logger.Level.Error);
            }

            // Settings use the form "baud,parity,dataBits,stopBits": "19200,E,7,2" gives 19200
            // baud, Parity.Even, 7 data bits and StopBits.Two. Parity letters other than N or E
            // become Odd, and any stop value other than "1" becomes Two. A missing value, or one
            // without exactly four parts, opens 9600,N,8,1 and stores that string.
            if (!portName.Equals(""))
            {
                string settingsString = TPAini.GetValue("BarCode", "Settings");
                Logger.Log("Connect Com with settings: " + settingsString, Logger.Level.Info);
                string[] settings = new string[1];
                if (settingsString != null) { settings = settingsString.Split(','); }
                if (settings != null && settings.Length == 4)
                {
                    ConnectCom(portName, int.Parse(settings[0]), settings[1].Equals("N") ? Parity.None : settings[1].Equals("E") ? Parity.Even : Parity.Odd, int.Parse(settings[2]), settings[3].Equals("1") ? StopBits.One : StopBits.Two);
                }
                else
                {
                    ConnectCom(portName, 9600, Parity.None, 8, StopBits.One);
                    TPAini.SetValue("BarCode", "Settings", "9600,N,8,1");
                }

            }
            else
            {
                statusLabel.Text = Loc("labelNoComPortFound");
                Logger.Log("No COM Port found", Logger.Level.Error);
            }


            // Each child of the document's second node describes one virtual field, read by
            // position: program, spindle, depth, two areas, mask, mirror and coordinates. Each
            // field is stored in Values.virtualArea under its program value, which VerifyBarcode
            // accepts as an area and CompileList expands.
            if (File.Exists(@"C:\WDFlash\System\WSC\FICTITIUSFIELDS.XML"))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(@"C:\WDFlash\System\WSC\FICTITIUSFIELDS.XML");
                foreach (XmlNode node in doc.ChildNodes[1].ChildNodes)
                {
                    string program = node.ChildNodes[0].FirstChild.Value;
                    string spindle = node.ChildNodes[1].FirstChild.Value;
                    // Drops the last six characters of the spindle value. Remove throws when the
                    // text is shorter than six characters.
                    spindle = spindle.Remove(spindle.Length - 6);
                    string depth = node.ChildNodes[2].FirstChild.Value;
                    string area16 = node.ChildNodes[3].FirstChild.Value;
                    string area17 = node.ChildNodes[4].FirstChild.Value;
                    string mask18 = node.ChildNodes[5].FirstChild.Value;
                    string mask29 = node.ChildNodes[5].FirstChild.Value;
                    string mirror = node.ChildNodes[6].FirstChild.Value;
                    string coord29 = node.ChildNodes[7].FirstChild.Value;
                    Values.virtualArea.Add(program, new VirtualField(program, spindle, depth, area16, area17, mask18, mask29, mirror, coord29));
                }
            }

            // Missing symbols are stored with their defaults. Only the first character of each
            // value is used, so "$$" still gives "$".
            string tempSymCon = TPAini.GetValue("BarCode", "SymbolCon");
            if (tempSymCon == null)
            {
                TPAini.SetValue("BarCode", "SymbolCon", tempSymCon = "$");
            }
            string tempSymExe = TPAini.GetValue("BarCode", "SymbolExe");
            if (tempSymExe == null)
            {
                TPAini.SetValue("BarCode", "SymbolExe", tempSymExe = "%");
            }
            symbolCon = tempSymCon.Substring(0, 1);
            symbolExe = tempSymExe.Substring(0, 1);

            if (TPAini.GetValue("BarCode", "FileOpen") != null)
            {
                if (TPAini.GetValue("BarCode", "FileOpen").Equals("True"))
                {
                    openFunc = true;
                }
            }
            // Any error text set above stays visible; only an untouched "Init" is replaced by the
            // ready text.
            if (statusLabel.Text.Equals("Init"))
            {
                statusLabel.Text = Loc("labelReady");
            }
        }

        /// <summary>
        /// Can be called again to refresh the texts. The Settings menu is the field
        /// aboutToolStripMenuItem and the About menu is aboutToolStripMenuItem1.
        /// </summary>
        public void ReloadLang()
        {

            this.Text = Loc("mainWindowTop");
            aboutToolStripMenuItem.Text = Loc("stripSettings");
            editCOMPortToolStripMenuItem.Text = Loc("stripEditCom");
            fileToolStripMenuItem.Text = Loc("stripFile");
            configToolStripMenuItem.Text = Loc("stripConfig");
            exitToolStripMenuItem.Text = Loc("stripExit");
            aboutToolStripMenuItem1.Text = Loc("stripAbout");
            sendButton.Text = Loc("buttonSend");

        }

        /// <summary>
        /// Returns true once the new port is open. On any exception it shows the COM failure text
        /// and returns false, and the static port then holds the port that failed to open.
        /// </summary>
        public bool ConnectCom(string name, int baud, Parity parity, int dataBits, StopBits stopBits)
        {
            try
            {

                if (port != null)
                {
                    port.Close();
                }
                port = new SerialPort(name, baud, parity, dataBits, stopBits);
                port.DataReceived += port_DataReceived;
                port.Open();
                return true;
            }
            catch (Exception e)
            {
                statusLabel.Text = Loc("labelComConFail");

                Logger.Log("COM Connection Failed: " + e, Logger.Level.Error);
                return false;
            }
        }


        /// <summary>
        /// Closes the static port before the form, since that port is not among the form's
        /// components, and drops the board references.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (port != null)
            {
                port.Close();
            }
            listener = null;
            cncBoardApp = null;
            this.Close();
        }

        /// <summary>
        /// SerialPort raises DataReceived on a worker thread, so the handler re-posts itself and
        /// does all its work on the UI thread.
        /// </summary>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Handed to the UI thread without waiting: a blocking Invoke here would deadlock
            // with port.Close() called on the UI thread.
            if (InvokeRequired)
            {
                this.BeginInvoke(new SerialDataReceivedEventHandler(port_DataReceived), new object[] { sender, e });
                return;
            }
            Logger.Log("Scanner recieved Data", Logger.Level.Info);
            try
            {

                // ReadExisting returns only what has arrived so far. Tabs, newlines and carriage
                // returns are removed before any check.
                string indata = port.ReadExisting();
                Logger.Log("Recieved Data: " + indata, Logger.Level.Info);
                indata = Regex.Replace(indata, @"\t|\n|\r", "");

                //Check for Continued
                if (!textBox1.Text.EndsWith(symbolCon))
                {
                    Logger.Log("Textbox: " + textBox1.Text + " does not contain " + symbolCon, Logger.Level.Debug);
                    SetTextBox("");
                }
                // In file mode, data that ends in neither symbol is taken as a path. It is made
                // absolute against the current directory, shown in the box and started through the
                // shell, without being verified.
                if (openFunc && !indata.EndsWith(symbolCon) && !indata.EndsWith(symbolExe))
                {
                    Logger.Log("Trying open file: " + indata, Logger.Level.Debug);
                    indata = Path.GetFullPath(indata);
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = indata;
                    Logger.Log("Does File " + indata + " Exist: " + System.IO.File.Exists(indata).ToString(), Logger.Level.Info);
                    SetTextBox(indata);
                    Process.Start(startInfo);
                    return;
                }


                // The 30-character limit applies to this chunk after stripping, not to the joined
                // text.
                if (indata.Length > 30)
                {
                    Logger.Log("Barcode too long", Logger.Level.Error);
                    string tempText = Loc("resultCodeTooLong");

                    statusLabel.Text = (Loc("labelBarVeriFail") + ": " + Values.VerifyResult.BarcodeTooLong);
                    return;
                }
                // The box text minus its trailing symbols is joined with the new data. Example:
                // the box holds "P100$" and "A1%" arrives, so "P100 A1%" is verified; on success
                // the "$" becomes a space, the data is appended, and the box reads "P100 A1%".
                // From an empty box, "%START%" is verified as " %START%".
                Values.VerifyResult result = VerifyBarcode(textBox1.Text.TrimEnd(symbolCon[0], symbolExe[0]) + " " + indata);
                if (result == Values.VerifyResult.FinishedContinued || result == Values.VerifyResult.FinishedExicuted || result == Values.VerifyResult.CommandClear || result == Values.VerifyResult.CommandEnd || result == Values.VerifyResult.CommandSetpoint || result == Values.VerifyResult.CommandStart || result == Values.VerifyResult.CommandStop)
                {
                    Logger.Log("Barcode Verifiaction sucsessfull: " + result, Logger.Level.Info);
                    // Turning the continue symbol into a space can leave runs of spaces, which
                    // this regex collapses to one.
                    Regex reg = new Regex(@"[ ]{2,}", RegexOptions.None);
                    SetTextBox(reg.Replace(textBox1.Text.Replace(symbolCon[0], ' '), @" "));
                    AppendTextBox(indata);
                }
                else
                {

                    statusLabel.Text = (Loc("labelBarVeriFail") + ": " + result);
                    Logger.Log("Barcode Verifiaction failed: " + result, Logger.Level.Error);
                    // On failure the joined text stays in the box so the rejected code is visible.
                    // Unless it ends in symbolCon, the next scan clears it.
                    SetTextBox(textBox1.Text.TrimEnd(symbolCon[0], symbolExe[0]) + " " + indata);
                }
            }
            catch (Exception ex)
            {
                statusLabel.Text = (Loc("labelBarcodeReadFail"));
                Logger.Log("Barcode read failed: " + ex, Logger.Level.Error);
            }
        }

        /// <summary>
        /// Each click opens another non-modal window; Show returns without waiting for it to close.
        /// </summary>
        private void editCOMPortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log("Open COM Edit window", Logger.Level.Info);
            new ComConfigWindow().Show();
        }

        /// <summary>
        /// Verifies the typed text with the same side effects as a scan, so commands run and
        /// finished rows are added. The result is only logged; the box and status stay unchanged.
        /// </summary>
        private void sendButton_Click(object sender, EventArgs e)
        {
            Logger.Log("Click Send Button", Logger.Level.Info);
            Logger.Log(VerifyBarcode(textBox1.Text).ToString(), Logger.Level.Warning);
        }

        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Logger.Log("Open About window", Logger.Level.Info);
            new AboutWindow().Show();
        }

        /// <summary>
        /// Returns a result code and may act on CncBoard: a command calls the board at once, and a
        /// finished row is added to the listener.
        /// </summary>
        private Values.VerifyResult VerifyBarcode(string barcode)
        {

            barcode = barcode.TrimEnd('\r', '\n', ' ');
            // This end check uses the configured symbols, while the commands below are fixed
            // strings with '%'. A command therefore passes only when "%" is one of the configured
            // symbols.
            if (!barcode.EndsWith(symbolExe) && !barcode.EndsWith(symbolCon))
            {
                Logger.Log("No Endlabel: " + barcode, Logger.Level.Error);
                string tempText = Loc("resultNoEndLabel");
                return Values.VerifyResult.NoEndLable;
            }

            string barcodeTest = barcode.TrimStart(' ');
            // Runs before the command checks, so even a first command starts with a cleared list.
            if (firstRun && listener != null)
            {
                listener.ClearList();
                firstRun = false;
            }
            if (barcodeTest.Equals("%START%"))
            {
                if (cncBoardApp != null)
                    cncBoardApp.StartList();
                Logger.Log("Command Value: START", Logger.Level.Info);
                Loc("resultCommandSTART");
                return Values.VerifyResult.CommandStart;
            }
            else if (barcodeTest.Equals("%STOP%"))
            {
                if (cncBoardApp != null)
                    cncBoardApp.StopList();
                Logger.Log("Command Value: STOP", Logger.Level.Info);
                Loc("resultCommandSTOP");
                return Values.VerifyResult.CommandStop;
            }
            else if (barcodeTest.Equals("%END%"))
            {
                if (cncBoardApp != null)
                    cncBoardApp.EndList();
                Logger.Log("Command Value: END", Logger.Level.Info);
                Loc("resultCommandEND");
                return Values.VerifyResult.CommandEnd;
            }
            else if (barcodeTest.Equals("%CLEAR%"))
            {
                if (listener != null)
                    listener.ClearList();
                Logger.Log("Command Value: CLEAR", Logger.Level.Info);
                Loc("resultCommandCLEAR");
                return Values.VerifyResult.CommandClear;
            }
            else if (barcodeTest.Equals("%SETP%") || barcodeTest.Equals("%SETPOINT%"))
            {
                if (cncBoardApp != null)
                    cncBoardApp.Setpoint();
                Logger.Log("Command Value: SETPOINT", Logger.Level.Info);
                Loc("resultCommandSETPOINT");
                return Values.VerifyResult.CommandSetpoint;
            }
            else
            {
                // A row is a name, an area, then optional parts, split on spaces. Example: "P100
                // A1 0012000008000018%" gives name P100 and area A1. The 16-character part gives
                // length 001200, height 000800 and depth 0018, and the trailing % marks the row
                // finished.
                string[] tempParts = barcode.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (tempParts.Length < 1)
                {
                    string tempText = Loc("resultNoValidPartStrings");
                    return Values.VerifyResult.NoValidPartStrings;
                }
                bool isContinued = true;
                if (tempParts[tempParts.Length - 1].EndsWith(symbolExe))
                {
                    isContinued = false;
                }

                Values.ListRow newRow = new Values.ListRow();
                newRow.Name = tempParts[0].TrimEnd(symbolCon[0], symbolExe[0]);
                if (tempParts.Length > 1 && tempParts[1] != null)
                {
                    // The second part may name either a real area or a virtual field; anything
                    // else rejects the whole code.
                    if (Values.areaCode.ContainsKey(tempParts[1].TrimEnd(symbolCon[0], symbolExe[0])) || Values.virtualArea.ContainsKey(tempParts[1].TrimEnd(symbolCon[0], symbolExe[0])))
                    {
                        newRow.Area = tempParts[1].TrimEnd(symbolCon[0], symbolExe[0]);
                    }
                    else
                    {
                        Logger.Log("Invalid Area: " + tempParts[1] + " " + tempParts[1].TrimEnd(symbolCon[0], symbolExe[0]), Logger.Level.Error);
                        string tempText = Loc("resultInvalidArea");

                        return Values.VerifyResult.InvalidArea;
                    }
                }
                if (tempParts.Length > 2 && tempParts[2] != null)
                {
                    // Later parts of two to four characters replace the area but must be real area
                    // codes, not virtual fields. A bad one shows a blocking message box and
                    // returns InvalidArea2. Parts of any length other than 2-4 or 16 are ignored.
                    tempParts = tempParts.Skip(2).ToArray();
                    foreach (string part in tempParts)
                    {
                        string tempPart = part.TrimEnd(symbolCon[0], symbolExe[0]);

                        //Check if Area info is sent
                        if (tempPart.Length >= 2 && tempPart.Length <= 4)
                        {
                            //If area exsists in the list
                            if (Values.areaCode.ContainsKey(tempPart))
                            {
                                newRow.Area = tempPart;
                            }
                            else
                            {
                                MessageBox.Show("Invalid Area", "Error");
                                string tempText = Loc("resultInvalidArea");
                                return Values.VerifyResult.InvalidArea2;
                            }
                        }
                        //Check if Dimension info is sent
                        else if (tempPart.Length == 16)
                        {
                            newRow.Lenght = tempPart.Substring(0, 6);
                            newRow.Height = tempPart.Substring(6, 6);
                            newRow.Depth = tempPart.Substring(12, 4);
                        }
                    }
                }

                //If script is finished add it to the list
                if (!isContinued && listener != null)
                {
                    string tempText = Loc("resultFinished");
                    listener.AddLine(CompileList(newRow));
                    return Values.VerifyResult.FinishedExicuted;
                }
                else
                {
                    // Reached for a continued code, and also for a finished code when there is no
                    // listener. Without a board, a finished row therefore reports
                    // FinishedContinued and is never compiled.
                    string tempText = Loc("resultContinue");
                    return Values.VerifyResult.FinishedContinued;
                }
            }
        }

        /// <summary>
        /// Builds one line of "#key=value" pairs joined by ';'. For a real area, key 171 takes its
        /// area code. For a virtual field, 171 takes the code of its base field, its offsets
        /// follow, and its mirror value is added only when Mirror is "1". Example: name P100, area
        /// A1 mapped to 5, length 001200, height 000800 and depth 0018 give
        /// "#161=P100;#171=5;#168=001200;#169=000800;#170=0018;#282=;".
        /// </summary>
        public string CompileList(Values.ListRow list)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("#").Append(161).Append("=").Append(list.Name);

            if (!Values.areaCode.ContainsKey(list.Area))
            {
                // VerifyBarcode stores only areas found in areaCode or virtualArea, so an area
                // missing from areaCode is looked up here.
                VirtualField vf = Values.virtualArea[list.Area];
                sb.Append(";#").Append(171).Append("=").Append(Values.areaCode[vf.BaseField]);
                sb.Append(";#").Append(277).Append("=").Append(vf.OffsetX);
                sb.Append(";#").Append(278).Append("=").Append(vf.OffsetY);
                sb.Append(";#").Append(279).Append("=").Append(vf.OffsetZ);
                if (vf.Mirror.Equals("1"))
                {
                    sb.Append(";#").Append(284).Append("=").Append(vf.Mirror);
                }
            }
            else
            {
                sb.Append(";#").Append(171).Append("=").Append(Values.areaCode[list.Area]);
            }
            sb.Append(";#").Append(168).Append("=").Append(list.Lenght);
            sb.Append(";#").Append(169).Append("=").Append(list.Height);
            sb.Append(";#").Append(170).Append("=").Append(list.Depth);
            sb.Append(";#").Append(282).Append("=").Append(";");
            Logger.Log("Trys to send command: " + sb, Logger.Level.Info);
            return sb.ToString();
        }

        /// <summary>
        /// Both helpers block on Invoke when called off the UI thread. From port_DataReceived they
        /// already run on the UI thread and set the text directly.
        /// </summary>
        public void AppendTextBox(string value)
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action<string>(AppendTextBox), new object[] { value });
                return;
            }
            this.textBox1.Text += value;
        }
        public void SetTextBox(string value)
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action<string>(SetTextBox), new object[] { value });
                return;
            }
            this.textBox1.Text = value;
        }

        /// <summary>
        /// All user-facing text goes through Localisation.GetLoc with a key.
        /// </summary>
        private string Loc(string unlocalized)
        {
            return Localisation.GetLoc(unlocalized);
        }

        /// <summary>
        /// Opens a new non-modal config window on each click.
        /// </summary>
        private void configToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log("Open Config window", Logger.Level.Info);
            new MainConfigWindow().Show();
        }
    }
}
