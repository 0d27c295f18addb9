/*
 * Static module for a motorized positioning bench. It keeps the shared state word and per-axis
 * error codes, saves settings, positions and an axes log as XML, translates form text through a
 * message server, opens a serial port on a late-bound object, offers degree-based trigonometry,
 * and turns an old and a new bench layout into bus command lists. OttieneQuoteTraverseVentose
 * writes the wanted moves into MxMotion. CreaMatriciComandiMotori then checks each move with
 * AntiscontroVent or AntiscontroTrav and fills the command lists and slave masks that
 * BloccoTraverseVentose reads. SendQuoteToDevice and SetPointDevice hand the work to late-bound
 * routines and then set the ready and in-error bits. Changing those bits calls MotionStateWord and
 * SaveAxesLog, so those calls depend on FlashMotor, MainForm and MainFolder being set up.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using RalneVo.ClassLibraries;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;
using Bratelix.Algoritmic.v2;

namespace Bratelix.FlashMotors.v2
{
    [StandardModule]
    internal sealed partial class MainModule
    {
        /// <summary>
        /// Command codes passed to MotionCommand. BloccoTraverseVentose sends 3, 7, 6 and 5 as
        /// literals, and these values equal CMD_CUPS_MASK_SET, CMD_HOOKCUPS_MASK_SET,
        /// CMD_BELTS_MASK_SET and CMD_RAILS_MASK_SET.
        /// </summary>
        public const int CMD_CUPS_MASK_SET = 3;
        public const int CMD_RAILS_MASK_SET = 5;
        public const int CMD_BELTS_MASK_SET = 6;
        public const int CMD_HOOKCUPS_MASK_SET = 7;
        public const int CMD_CUPS_MASK_RES = 8;
        public const int CMD_RAILS_MASK_RES = 10;
        public const int CMD_BELTS_MASK_RES = 11;
        public const int CMD_HOOKCUPS_MASK_RES = 12;
        public const int CMD_AUTODETECT_EXECUTED = 13;
        public const int CMD_EXECUTED = 14;

        // Class Instances
        public static MotorsManager FlashMotor;
        /// <summary>
        /// Null until the form is assigned. SerialError and GetButtonAxe test it for null, while
        /// the hold, moving, servo-alarm and error-number setters use it directly.
        /// </summary>
        public static fMainForm MainForm = null;
        /// <summary>
        /// Sixteen bench position slots sent with every MotionCommand call. The array starts with
        /// all entries null.
        /// </summary>
        public static clBenchPositions[] gBenchPositionsReturn = new clBenchPositions[16];
        public static int SARails;
        public static int TRRails;
        public static BenchData RailPars;
        public static TecParameter TechPars;
        public static TpaLanguage MsgServer;
        public static string LanguageFile;
        public static int PasswordLevel;
        public static string SettingsFileName;
        public static MotorsParameters MainParameters;
        public static string MainFolder;
        public static bool DebugEnable;
        public static LogAxes MotorsLog;
        /// <summary>
        /// Slack compensation used by the previous rail command. CreaMatriciComandiMotori compares
        /// the new value against it, so compensation is sent only when the value changes.
        /// </summary>
        private static double LastRecuperoGiochi;
        /// <summary>
        /// Tolerance in position units. Moves no larger than this are dropped, and a pod return
        /// command is disabled when the axis is already within it of its target.
        /// </summary>
        public const double EPSILON = 0.1;
        /// <summary>
        /// Number of semi-areas scanned by the second pass of CreaMatriciComandiMotori, counted
        /// from 1.
        /// </summary>
        public static int NUMSEMIAREE;
        /// <summary>
        /// 32-bit state word published through MotionStateWord. Bit 1 is ready (DispFLGREADY), bit
        /// 2 is in error (DispFlgInERR), bit 3 + Index holds servo alarm Index, and bit 23 is the
        /// serial error. GetStateError ignores bits 0 to 2.
        /// </summary>
        public static BitArray _StateWord = new BitArray(32);
        /// <summary>
        /// Error code per axis. Entry Index is shown on the button named "Ax" followed by Index +
        /// 1.
        /// </summary>
        public static int[] _ErrorNumber = new int[33];

        /// <summary>
        /// Status bit flags. EndOp_InPos combines the first two into 3.
        /// </summary>
        public const int EndOp = 1;
        public const int InPosition = 2;
        public const int EndOp_InPos = EndOp | InPosition;
        public const int Alarm = 4;
        public const int SvON = 8;
        public const int CmdErr = 32;
        public const int EndSetp = 64;
        public const int POSDIR = 0;
        public const int NEGDIR = 1;
        public const double MM_GiroV = 50.0d;
        public const double MM_GiroT = 11.0d;
        /// <summary>
        /// Normal and rapid command lists, recreated by CreaMatriciComandiMotori. Bit i of
        /// MaskSlave or MaskSlaveRapid marks entry i of the matching list.
        /// </summary>
        public static List<RTABusCommand> MxRTABusCommand;
        public static List<RTABusCommand> MxRTABusCommandRapid;
        /// <summary>
        /// Pod slots per rail. Pod loops run from 0 to MaskPodsCount - 1, and IdVent is
        /// MaskPodsCount * rail + pod + 1.
        /// </summary>
        public static long MaskPodsCount;
        public static bool DebugFileBenchMode;
        /// <summary>
        /// Per-rail motion state indexed by rail. OttieneQuoteTraverseVentose writes AbilSend,
        /// MovInc and MovAbs for each rail and its MotionCups, and CreaMatriciComandiMotori and
        /// AntiscontroTrav read them.
        /// </summary>
        public static MotionBench MxMotion = new MotionBench();
        /// <summary>
        /// Current axis positions indexed by slave address. CreaMatriciComandiMotori compares them
        /// with command targets.
        /// </summary>
        public static double[] MxQuoteAx;
        public static double[] MxQuoteTargetAx;
        /// <summary>
        /// These masks are declared as long but are filled through an int in GetBitMask, so only
        /// bits 0 to 31 can be set.
        /// </summary>
        public static long MaskSlave;
        public static long MaskSlaveRapid;
        public static object m_strToSend;
        public static byte[] m_abOutHexByte;
        public static byte[] m_abInHexByte;
        public static int CurrentSlave;
        public static int AddressSlave;
        public static string strDebug;
        /// <summary>
        /// InStart and InRef act as busy flags. SendQuoteToDevice and SetPointDevice return at once
        /// while their own flag is set, and FullSetPoint runs only when both are clear.
        /// </summary>
        public static bool InStart;
        public static bool InRef;
        public static bool InPos;
        /// <summary>
        /// When true, a failed positioning or setpoint clears the ready bit without raising the
        /// in-error bit.
        /// </summary>
        public static bool EndAll;
        public static bool RestartFromHold = false;
        private static bool _SystemInHold = false;
        public static bool _MovementRunningForHold = false;
        public static object mRTAObj;

        /// <summary>
        /// Pod indexes used as the cases of AntiscontroVent. QuotaVentosa5 has no case there, so
        /// pod index 4 keeps whatever MinDistance was passed in.
        /// </summary>
        private const int QuotaVentosa1 = 0;
        private const int QuotaVentosa2 = 1;
        private const int QuotaVentosa3 = 2;
        private const int QuotaVentosa4 = 3;
        private const int QuotaVentosa5 = 4;

        /// <summary>
        /// Win32 call used by get_KeyStatus. The high bit of its 16-bit result is set while the key
        /// is down.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern short GetAsyncKeyState(int vKey);

        /// <summary>
        /// Serializes the layout to FMPositions.xml in System\Plain, one folder above MainFolder.
        /// FileMode.Create replaces any existing file, and the XML is written indented in UTF-16.
        /// The "FlashMotor" prefix is bound to the namespace "MatriciPiano".
        /// CreaMatriciComandiMotori calls this on a collision so the file carries ErrorDescryption,
        /// and LoadDebugBenchFile reads the same path.
        /// </summary>
        public static void SaveFMPositions( MatriciPiano MxPlains )
        {
            FileStream fs;
            string NamespaceStr = MainModule.MainFolder + @"\..\System\Plain\FMPositions.xml";
            XmlSerializer xs = new XmlSerializer( typeof( MatriciPiano ) );
            XmlSerializerNamespaces nsp = new XmlSerializerNamespaces();
            string appName = "FlashMotor";
            nsp.Add( appName, "MatriciPiano" );
            fs = new FileStream( NamespaceStr, FileMode.Create );
            XmlTextWriter textWriter = new XmlTextWriter( fs, new System.Text.UnicodeEncoding() );
            textWriter.Formatting = Formatting.Indented;
            // 20050309 can serialize an object
            xs.Serialize( textWriter, MxPlains, nsp );
            // Closing the writer also closes fs, which releases the file.
            textWriter.Flush();
            textWriter.Close();
        }

        /// <summary>
        /// Reads the file written by SaveFMPositions. It returns null when the file does not exist,
        /// so callers must accept a null layout.
        /// </summary>
        public static MatriciPiano LoadDebugBenchFile()
        {
            MatriciPiano FMPos;
            string NamespaceStr = MainModule.MainFolder + @"\..\System\Plain\FMPositions.xml";
            if ( File.Exists( NamespaceStr ) )
            {
                XmlSerializer xs = new XmlSerializer( typeof( MatriciPiano ) );
                FileStream fs = new FileStream( NamespaceStr, FileMode.Open );
                XmlTextReader textReader = new XmlTextReader( fs );
                // With XmlResolver set to null, the reader does not resolve external DTDs or
                // entities while deserializing.
                textReader.XmlResolver = null;
                FMPos = (MatriciPiano)xs.Deserialize( textReader );
                textReader.Close();
                return FMPos;
            } else
            {
                return null;
            }
        }

        /// <summary>
        /// Same pattern as SaveFMPositions, but for the axes log, written to RailsDatas.xml. It
        /// runs on every set of the ready or in-error bit and on each first alarm, so the file
        /// tracks the state word.
        /// </summary>
        public static void SaveAxesLog( LogAxes ClassLog )
        {
            FileStream fs;
            string NamespaceStr = MainModule.MainFolder + @"\..\System\Plain\RailsDatas.xml";
            XmlSerializer xs = new XmlSerializer( typeof( LogAxes ) );
            XmlSerializerNamespaces nsp = new XmlSerializerNamespaces();
            string appName = "FlashMotor";
            nsp.Add( appName, "LogAxes" );
            fs = new FileStream( NamespaceStr, FileMode.Create );
            XmlTextWriter textWriter = new XmlTextWriter( fs, new System.Text.UnicodeEncoding() );
            textWriter.Formatting = Formatting.Indented;
            // 20050309 can serialize an object
            xs.Serialize( textWriter, ClassLog, nsp );
            textWriter.Flush();
            textWriter.Close();
        }

        /// <summary>
        /// Returns null when RailsDatas.xml is missing, whereas LoadParameters returns defaults in
        /// that case.
        /// </summary>
        public static LogAxes LoadAxesLog()
        {
            LogAxes FMPos;
            string NamespaceStr = MainModule.MainFolder + @"\..\System\Plain\RailsDatas.xml";
            if ( File.Exists( NamespaceStr ) )
            {
                XmlSerializer xs = new XmlSerializer( typeof( LogAxes ) );
                FileStream fs = new FileStream( NamespaceStr, FileMode.Open );
                XmlTextReader textReader = new XmlTextReader( fs );
                textReader.XmlResolver = null;
                FMPos = (LogAxes)xs.Deserialize( textReader );
                textReader.Close();
                return FMPos;
            } else
            {
                return null;
            }
        }

        /// <summary>
        /// Ready flag in bit 1. Setting it to either value publishes the whole state word through
        /// MotionStateWord and rewrites the axes log.
        /// </summary>
        public static bool DispFLGREADY
        {
            get
            {
                return _StateWord[1];
            }
            set
            {
                _StateWord[1] = value;
                MotionStateWord();
                SaveAxesLog( MainModule.MotorsLog );
            }
        }

        /// <summary>
        /// In-error flag in bit 2. Its setter rewrites the axes log but, unlike DispFLGREADY, does
        /// not publish the state word.
        /// </summary>
        public static bool DispFlgInERR
        {
            get
            {
                return _StateWord[2];
            }
            set
            {
                _StateWord[2] = value;
                SaveAxesLog( MainModule.MotorsLog );
            }
        }

        /// <summary>
        /// Returns the state word as an int with bits 0 to 2 cleared, so a non-zero result means
        /// some servo alarm or the serial error is set. It works on a clone, which leaves
        /// _StateWord unchanged. Example: with only bits 1 and 5 set, the result is 32.
        /// </summary>
        static private int GetStateError()
        {
            BitArray StateErr = (BitArray)_StateWord.Clone();
            StateErr[0] = false;
            StateErr[1] = false;
            StateErr[2] = false;
            return GetInt32( StateErr );
        }

        /// <summary>
        /// Index is offset by 3, so index 1 reads bit 4. The checked addition throws on overflow,
        /// and the BitArray indexer throws for a bit outside 0 to 31.
        /// </summary>
        public static bool get_ServoInAllarm( int Index )
        {
            return _StateWord[checked( 3 + Index )];
        }

        /// <summary>
        /// The error state is captured before the write, so a new alarm can be told apart from one
        /// already raised.
        /// </summary>
        public static void set_ServoInAllarm( int Index, bool value )
        {
            // Salva lo stato degli errori
            int ErrorState = GetStateError();

            _StateWord[checked( 3 + Index )] = value;
            // Controlla se è nuovo allarme
            if ( ErrorState == 0 && value == true )
            {
                // Only a first alarm, raised while no other servo alarm or serial error bit was
                // set, calls ShowMe, publishes the state word and saves the log. Further alarms,
                // and any clearing, only change the bit.
                MainForm.ShowMe();
                MotionStateWord();
                SaveAxesLog( MainModule.MotorsLog );
            }
        }

        /// <summary>
        /// Serial error in bit 23. It follows the same first-alarm rule as set_ServoInAllarm, but
        /// the reaction is skipped while MainForm is null, so the bit can be set before the form
        /// exists.
        /// </summary>
        public static bool SerialError
        {
            get
            {
                return _StateWord[23];
            }
            set
            {
                // Salva lo stato degli errori
                int ErrorState = GetStateError();

                _StateWord[23] = value;
                // Controlla se è nuovo allarme

                if ( ErrorState == 0 && value == true && MainForm != null )
                {
                    MainForm.ShowMe();
                    MotionStateWord();
                    SaveAxesLog( MainModule.MotorsLog );
                }
            }
        }

        public static int get_ErrorNumber( int Index )
        {
            return _ErrorNumber[Index];
        }

        /// <summary>
        /// Colors button Index + 1 yellow for code 0 and red otherwise. For a non-zero code it
        /// shows message Index + 220 followed by the code. Example: Index 2 with value 15 shows
        /// FWMessage("222-") followed by "15". When no button name matches, GetButtonAxe hands back
        /// the last button it scanned.
        /// </summary>
        public static void set_ErrorNumber( int Index, int value )
        {
            _ErrorNumber[Index] = value;
            if ( value == 0 )
            {
                GetButtonAxe( checked( Index + 1 ) ).BackColor = System.Drawing.Color.Yellow;
            } else
            {
                GetButtonAxe( checked( Index + 1 ) ).BackColor = System.Drawing.Color.Red;
                MainForm.SetButtonText( GetButtonAxe( checked( Index + 1 ) ), FWMessage( checked( Index + 220 ).ToString().Trim() + "-" ) +
                    value.ToString().Trim() );
            }
        }

        /// <summary>
        /// The setter rewrites the HoldStatus item of the status strip, so MainForm must already
        /// exist.
        /// </summary>
        public static bool SystemInHold
        {
            get
            {
                return _SystemInHold;
            }
            set
            {
                _SystemInHold = value;
                if ( value )
                {
                    MainForm.StatusStrip.Items["HoldStatus"].Text = "-Hold-";
                } else
                {
                    MainForm.StatusStrip.Items["HoldStatus"].Text = "";
                }
            }
        }

        /// <summary>
        /// Works like SystemInHold, but updates the MovingStatus item.
        /// </summary>
        public static bool MovementRunningForHold
        {
            get
            {
                return _MovementRunningForHold;
            }
            set
            {
                _MovementRunningForHold = value;
                if ( value )
                {
                    MainForm.StatusStrip.Items["MovingStatus"].Text = "-Moving-";
                } else
                {
                    MainForm.StatusStrip.Items["MovingStatus"].Text = "";
                }
            }
        }

        /// <summary>
        /// When the system has the mouse buttons swapped, left and right are exchanged before the
        /// query, so the result follows the logical button rather than the physical one.
        /// </summary>
        public static bool get_KeyStatus( Keys Key )
        {
            bool GetKeyStatusRet = default( bool );
            if ( Key == Keys.LButton && My.MyProject.Computer.Mouse.ButtonsSwapped )
            {
                Key = Keys.RButton;
            } else if ( Key == Keys.RButton && My.MyProject.Computer.Mouse.ButtonsSwapped )
            {
                Key = Keys.LButton;
            }

            // 32768 is the high bit of the 16-bit result, which is set while the key is held down.
            GetKeyStatusRet = (GetAsyncKeyState( (int)Key ) & 32768) != 0;
            return GetKeyStatusRet;
        }

        /// <summary>
        /// Writes MainParameters to SettingsFileName as indented UTF-16 XML, replacing the file.
        /// The namespace prefix is the product name, with a fixed prefix used instead when the
        /// product name is "Visual Basic".
        /// </summary>
        public static void SaveParameters()
        {
            FileStream fs;
            string NamespaceStr = MainModule.SettingsFileName;
            XmlSerializer xs = new XmlSerializer( typeof( MotorsParameters ) );
            XmlSerializerNamespaces nsp = new XmlSerializerNamespaces();
            string appName = System.Windows.Forms.Application.ProductName;
            if ( appName == "Visual Basic" )
                appName = "FlashMotors";
            nsp.Add( appName, "MotorsParameters" );
            fs = new FileStream( NamespaceStr, FileMode.Create );
            XmlTextWriter textWriter = new XmlTextWriter( fs, new System.Text.UnicodeEncoding() );
            textWriter.Formatting = Formatting.Indented;
            xs.Serialize( textWriter, MainParameters, nsp );
            textWriter.Flush();
            textWriter.Close();
        }

        /// <summary>
        /// Deserializes SettingsFileName. A missing file gives a new MotorsParameters with its
        /// default values. A malformed file throws, after the finally block has closed the stream.
        /// </summary>
        public static MotorsParameters LoadParameters()
        {
            MotorsParameters OSSParameters;
            string NamespaceStr = MainModule.SettingsFileName;
            if ( File.Exists( NamespaceStr ) )
            {
                XmlSerializer xs = new XmlSerializer( typeof( MotorsParameters ) );
                FileStream fs = new FileStream( NamespaceStr, FileMode.Open );
                try
                {
                    XmlTextReader textReader = new XmlTextReader( fs );
                    textReader.XmlResolver = null;
                    OSSParameters = (MotorsParameters)xs.Deserialize( textReader );
                    textReader.Close();
                }
                finally
                {
                    fs.Close();
                }
                return OSSParameters;
            } else
            {
                return new MotorsParameters();
            }
        }

        // This function is used to set the language on each button, label and TabPage
        public static void LoadLanguage( Control MyObject )
        {
            //Ciclo degli oggetti del form
            foreach ( Control ControlObj in MyObject.Controls )
            {
                // Recurses into the children before handling the control itself, so nested
                // controls are translated at any depth, deepest first.
                LoadLanguage( ControlObj );
                // The short type name is cut out of ToString: first the text before the first
                // comma, then before the first colon, then after the last dot.
                // "System.Windows.Forms.Button, Text: OK" becomes "Button", then "button" after
                // LCase.
                string ObTypeStr = "" + ControlObj.ToString();

                Array Ar = Strings.Split( ObTypeStr, ",", -1, CompareMethod.Binary );
                ObTypeStr = "" + Ar.GetValue( 0 );
                Ar = Strings.Split( ObTypeStr, ":", -1, CompareMethod.Binary );
                ObTypeStr = "" + Ar.GetValue( 0 );
                Ar = Strings.Split( ObTypeStr, ".", -1, CompareMethod.Binary );
                ObTypeStr = "" + Ar.GetValue( Ar.Length - 1 );
                // Matching is on the lowercased short class name, so a derived control class falls
                // to the default branch unless its own name is listed.
                switch ( Strings.LCase( ObTypeStr ) )
                {
                    // Only the tooltips of ToolStripButton items are translated, not their Text.
                    case "toolstrip":
                        ToolStrip ToolLoc = (ToolStrip)ControlObj;
                        // Only ToolStripButton items of a ToolStrip are translated; other item
                        // types are skipped.
                        foreach ( ToolStripItem TI in ToolLoc.Items )
                        {
                            ToolStripButton MI = TI as ToolStripButton;
                            if ( MI == null )
                                continue;
                            MI.ToolTipText = FWMessage( MI.ToolTipText );
                        }
                        break;
                    case "menustrip":
                    case "toolstripmenuitem":
                        ToolStrip TsL = (ToolStrip)ControlObj;
                        foreach ( ToolStripMenuItem MI in TsL.Items )
                        {
                            MI.Text = FWMessage( MI.Text );
                            LoadLanguageMenuItem( MI );
                        }
                        break;
                    case "tabpage":
                    case "label":
                    case "checkbox":
                    case "groupbox":
                    case "button":
                        ControlObj.Text = FWMessage( ControlObj.Text );
                        break;
                    // Radio buttons whose name contains "baud" keep their text, so baud-rate
                    // captions are not passed through FWMessage.
                    case "radiobutton":
                        if ( Strings.InStr( Strings.LCase( ControlObj.Name ), "baud", CompareMethod.Binary ) == 0 )
                            ControlObj.Text = FWMessage( ControlObj.Text );
                        break;
                    // The listed types keep their text unchanged.
                    case "textbox":
                    case "panel":
                    case "treeview":
                    case "picturebox":
                    case "tablelayoutpanel":
                    case "tabcontrol":
                    case "listbox":
                    case "l":
                    case "x":
                    case "k":
                    case "c":
                    case "vscrollbar":
                    case "hscrollbar":
                    case "grid":
                    case "combobox":
                    case "statusstrip":
                        break;
                    default:
                        // Any other type name is shown in a message box, once for each such
                        // control, during the walk.
                        Interaction.MsgBox( ObTypeStr, MsgBoxStyle.OkOnly, null );
                        break;
                }
            }
        }

        /// <summary>
        /// Translates submenu items recursively, skipping separators and other entries that are not
        /// ToolStripMenuItem.
        /// </summary>
        public static void LoadLanguageMenuItem( ToolStripMenuItem MyObject )
        {
            foreach ( ToolStripItem TI in MyObject.DropDownItems )
            {
                ToolStripMenuItem MI = TI as ToolStripMenuItem;
                if ( MI == null )
                    continue;
                MI.Text = FWMessage( MI.Text );
                LoadLanguageMenuItem( MI );
            }
        }

        /// <summary>
        /// Translates text of the form "number-default". An empty string returns "", and "...", "-"
        /// and "+" come back unchanged. If the text before the first '-' is numeric, the message
        /// with that number is returned. When the server answers with text starting with "???", the
        /// default is written to LanguageFile under that number and then returned. Non-numeric text
        /// comes back prefixed with "???". Example: "444-Pod:" returns message 444, or stores and
        /// returns "Pod:" when message 444 is missing.
        /// </summary>
        public static string FWMessage( string OriginalStr )
        {
            string FWMessage = "";

            if ( Microsoft.VisualBasic.CompilerServices.Operators.CompareString( OriginalStr, "...", false ) == 0 | Operators.CompareString( OriginalStr, "-", false ) == 0 | Operators.CompareString( OriginalStr, "+", false ) == 0 )
            {
                return OriginalStr;
            }

            if ( Operators.CompareString( OriginalStr, "", false ) != 0 )
            {
                Array Ar = Strings.Split( OriginalStr, "-", -1, CompareMethod.Binary );
                if ( Information.IsNumeric( Ar.GetValue( 0 ) ) )
                {
                    // Val reads the leading number and Math.Round turns it into the message id.
                    int MsgNumInt = (int)Math.Round( Microsoft.VisualBasic.Conversion.Val( Ar.GetValue( 0 ) ) );
                    string Str = MainModule.MsgServer.GetMessage( MsgNumInt );
                    if ( Operators.CompareString( Strings.Mid( Str, 1, 3 ), "???", false ) != 0 )
                    {
                        return Str;
                    } else
                    {
                        string DefStr = Ar.Length > 1 ? Conversions.ToString( Ar.GetValue( 1 ) ) : OriginalStr;
                        // The language file is opened for writing only on a miss, and the finally
                        // block closes it even if SetMessage throws.
                        MainModule.MsgServer.OpenWrite( MainModule.LanguageFile );
                        // Only the part between the first and second '-' is stored, so "302-Serial
                        // Setting: " stores "Serial Setting: ". Text without '-' is stored whole.
                        try
                        {
                            MainModule.MsgServer.SetMessage( MsgNumInt, DefStr );
                        }
                        finally
                        {
                            MainModule.MsgServer.Close();
                        }
                        return DefStr;
                    }
                } else
                {
                    return "???" + OriginalStr;
                }
            }

            return FWMessage;
        }

        /// <summary>
        /// Scans the GroupAxes controls for the button whose name, with "Ax" removed, has the value
        /// Index; for Index 3 that is "Ax3". Each button is assigned before the comparison, so when
        /// none matches the last one scanned is returned. Null comes back only when there is no
        /// form or the group is empty.
        /// </summary>
        public static Button GetButtonAxe( int Index )
        {
            Button GetButtonAxeRet = default( Button );
            GetButtonAxeRet = null;
            if ( MainModule.MainForm != null )
            {
                foreach ( Button btn in MainModule.MainForm.GroupAxes.Controls )
                {
                    GetButtonAxeRet = btn;
                    if ( Microsoft.VisualBasic.Conversion.Val( Strings.Replace( btn.Name, "Ax", "", 1, -1, CompareMethod.Binary ) ) == Index )
                    {
                        break;
                    }
                }
            }

            return GetButtonAxeRet;
        }
        /// <summary>
        /// Closes SerialPortRTA of mRTAObj through late binding, and only when its IsOpen reports
        /// true, so calling this on a closed port does nothing.
        /// </summary>
        public static void ChiudiSeriale()
        {
            if ( Conversions.ToBoolean( NewLateBinding.LateGet( NewLateBinding.LateGet( MainModule.mRTAObj, null,
                "SerialPortRTA", new object[] { }, null, null, null ), null, "IsOpen", new object[] { }, null, null, null ) ) ) //20050617
            {
                NewLateBinding.LateCall( NewLateBinding.LateGet( MainModule.mRTAObj, null, "SerialPortRTA", new object[] { }, null,
                    null, null ), null, "Close", new object[] { }, null, null, null, true );
            }
        }

        /// <summary>
        /// Clears servo alarm indices 1 to 20, which are bits 4 to 23, so bit 23 used by
        /// SerialError is cleared too. Clearing never triggers the first-alarm reaction.
        /// </summary>
        public static void SetAllServoOff()
        {
            int i = 1;
            do
            {
                set_ServoInAllarm( i, false );
                i++;
            } while ( i <= 20 );
        }

        /// <summary>
        /// Reopens the port from MainParameters. It clears the servo alarms, closes any open port,
        /// sets the name "COM" plus PortNumber and then the baud rate, stop bits, data bits and
        /// parity, and calls Open. On success SerialError is cleared. Any exception sets
        /// SerialError, closes the port again and clears the VB error state. The status strip then
        /// shows the settings whether or not the open succeeded.
        /// </summary>
        public static void ApriSeriale()
        {
            try
            {
                SetAllServoOff();

                ChiudiSeriale();
                NewLateBinding.LateSetComplex( NewLateBinding.LateGet( MainModule.mRTAObj, null, "SerialPortRTA", new object[] { }, null, null, null ), null, "PortName", new object[] { "COM" + MainParameters.PortNumber.ToString().Trim() }, null, null, false, true );
                NewLateBinding.LateSetComplex( NewLateBinding.LateGet( MainModule.mRTAObj, null, "SerialPortRTA", new object[] { }, null, null, null ), null, "BaudRate", new object[] { MainParameters.BaudRate }, null, null, false, true );
                NewLateBinding.LateSetComplex( NewLateBinding.LateGet( MainModule.mRTAObj, null, "SerialPortRTA", new object[] { }, null, null, null ), null, "StopBits", new object[] { MainParameters.StopBits }, null, null, false, true );
                NewLateBinding.LateSetComplex( NewLateBinding.LateGet( MainModule.mRTAObj, null, "SerialPortRTA", new object[] { }, null, null, null ), null, "DataBits", new object[] { MainParameters.DataBits }, null, null, false, true );
                NewLateBinding.LateSetComplex( NewLateBinding.LateGet( MainModule.mRTAObj, null, "SerialPortRTA", new object[] { }, null, null, null ), null, "Parity", new object[] { MainParameters.Parity }, null, null, false, true );
                NewLateBinding.LateCall( NewLateBinding.LateGet( MainModule.mRTAObj, null, "SerialPortRTA", new object[] { }, null, null, null ), null, "Open", new object[] { }, null, null, null, true );

                MainModule.SerialError = false;
            } catch ( Exception ex )
            {
                ProjectData.SetProjectError( ex );
                // Setting SerialError here counts as a first alarm when no other alarm bit is set,
                // so it can call ShowMe, publish the state word and save the log.
                MainModule.SerialError = true;
                ChiudiSeriale(); //20050816
                Information.Err().Clear();
                ProjectData.ClearProjectError();
            }


            if ( MainForm != null )
                MainForm.StatusStrip.Items["Serial"].Text = FWMessage( "302-Serial Setting: " ) + GetSerialSettings();
        }

        /// <summary>
        /// Forwards a command code and the four device masks of Dispositivi, together with
        /// gBenchPositionsReturn, to the IPC manager of FlashMotor.
        /// </summary>
        public static void MotionCommand( int cmd, IpcDispMasks Dispositivi )
        {
            MainModule.FlashMotor._ipcManager.SendToGplMotionCommand( MainModule.gBenchPositionsReturn, cmd, Dispositivi._DispEVSBLV, Dispositivi._DispEVHOOK, Dispositivi._DispEVSBLT, Dispositivi._DispEVBLTC );
        }
        /// <summary>
        /// Publishes the state word through the same IPC manager. DispFLGREADY and the first-alarm
        /// paths call this.
        /// </summary>
        public static void MotionStateWord()
        {
            MainModule.FlashMotor._ipcManager.SendToGplStateWord();
        }
        /// <summary>
        /// Joins "COM" plus the port number, the baud rate, the parity, the data bits and the stop
        /// bits with ';', each in its ToString form; port 3 at 9600 baud starts "COM3;9600;".
        /// </summary>
        public static string GetSerialSettings()
        {
            string GetSerialSettingsRet = default( string );

            GetSerialSettingsRet = "COM" + MainParameters.PortNumber.ToString().Trim() + ";";
            GetSerialSettingsRet = GetSerialSettingsRet + MainParameters.BaudRate.ToString().Trim() + ";";
            GetSerialSettingsRet = GetSerialSettingsRet + MainParameters.Parity.ToString().Trim() + ";";
            GetSerialSettingsRet = GetSerialSettingsRet + MainParameters.DataBits.ToString().Trim() + ";";
            GetSerialSettingsRet += MainParameters.StopBits.ToString().Trim();
            return GetSerialSettingsRet;
        }
        /// <summary>
        /// Wraps an int as a 32-bit BitArray, with bit 0 as its least significant bit.
        /// </summary>
        public static BitArray GetBitArrayMask( int myInt )
        {
            BitArray GetBitArrayMaskRet = default( BitArray );

            GetBitArrayMaskRet = new BitArray( new int[] { myInt } );
            return GetBitArrayMaskRet;
        }

        /// <summary>
        /// Copies the bits into eight bytes and reads them little-endian. A 32-entry array fills
        /// only the low four bytes, so the upper half of the result is 0.
        /// </summary>
        public static long GetInt64( BitArray myBA )
        {
            byte[] Bytes = new byte[ 8];
            myBA.CopyTo( Bytes, 0 );
            return BitConverter.ToInt64( Bytes, 0 );
        }
        /// <summary>
        /// Returns the low 32 bits as an int. Bit 31 becomes the sign, so a word with bit 31 set
        /// gives a negative value.
        /// </summary>
        public static int GetInt32( BitArray myBA )
        {
            int[] Ints = new int[ 2];
            myBA.CopyTo( Ints, 0 );
            return Ints[0];
        }
        /// <summary>
        /// Arc cosine in degrees. The exact values 1, -1 and 0 map to 0, 180 and 90. A negative
        /// input gives 180 minus the angle of its absolute value, so -0.5 gives 180 - 60 = 120.
        /// Inputs outside -1 to 1 match no branch and return 0.
        /// </summary>
        public static double ACS( double Valore )
        {
            double ACSRet = default( double );
            if ( Valore == 1.0d )
            {
                ACSRet = 0.0d;
            }
            if ( Valore == -1.0d )
            {
                ACSRet = 180.0d;
            }
            if ( Valore == 0.0d )
            {
                ACSRet = 90.0d;
            }
            if ( Valore < 1.0d & Valore > 0.0d )
            {
                ACSRet = Ang_Ret( ArcCos( Valore ) );
            }
            if ( Valore > -1.0d & Valore < 0.0d )
            {
                Valore = -Valore;
                ACSRet = 180.0d - Ang_Ret( ArcCos( Valore ) );
            }

            return ACSRet;
        }
        /// <summary>
        /// Direction from point 1 to point 2 in degrees, taken as the arc cosine of DX over the
        /// distance. It is positive when DY &gt;= 0 and negative otherwise. Example: (0,0) to
        /// (0,-2) gives DX 0 and DY -2, quadrant 4, so the result is -ACS(0) = -90. Coincident
        /// points return 0.
        /// </summary>
        public static double Find_Angle( double X1, double Y1, double X2, double Y2 )
        {
            double Find_Angle = default( double );
            double DX = X2 - X1;
            double DY = Y2 - Y1;
            double Q = default( double );
            double TheAngle = Ric_Lunghezza( X1, Y1, X2, Y2 );

            //Se non zero
            if ( TheAngle != 0.0d )
            {
                if ( DX >= 0.0d & DY >= 0.0d )
                {
                    Q = 1;
                }
                if ( DX < 0.0d & DY >= 0.0d )
                {
                    Q = 2;
                }
                if ( DX < 0.0d & DY < 0.0d )
                {
                    Q = 3;
                }
                if ( DX >= 0.0d & DY < 0.0d )
                {
                    Q = 4;
                }
                double S = Q;
                if ( S == 1 || S == 2 )
                {
                    TheAngle = ACS( DX / TheAngle );
                } else if ( S == 3 || S == 4 )
                {
                    TheAngle = -ACS( DX / TheAngle );
                }
                Find_Angle = TheAngle;
            }

            return Find_Angle;
        }

        /// <summary>
        /// Converts degrees to radians; Ang_Ret below does the reverse.
        /// </summary>
        public static double Ang( double Gradiante )
        {
            double AngRet = default( double );
            AngRet = Gradiante * (Math.PI / 180.0d);
            return AngRet;
        }

        public static double Ang_Ret( double Radiante )
        {
            double Ang_RetRet = default( double );
            Ang_RetRet = Radiante * (180.0d / Math.PI);
            return Ang_RetRet;
        }

        /// <summary>
        /// Tangent of an angle given in degrees. SND and CSD below do the same for sine and cosine,
        /// all converting through Ang.
        /// </summary>
        public static double TGD( double Angolo )
        {
            double TGDRet = default( double );
            TGDRet = Math.Tan( Ang( Angolo ) );
            return TGDRet;
        }

        public static double SND( double Angolo )
        {
            double SNDRet = default( double );
            SNDRet = Math.Sin( Ang( Angolo ) );
            return SNDRet;
        }

        public static double CSD( double Angolo )
        {
            double CSDRet = default( double );
            CSDRet = Math.Cos( Ang( Angolo ) );
            return CSDRet;
        }

        public static double ArcCos( double X )
        {
            double ArcCosRet = default( double );
            double I = 0.0d;
            if ( Math.Abs( X ) == 1.0d )
            {
                I = 0.5d;
                X = X / 2.0d;
            }

            // For |X| < 1 this is π/2 - atan(X / sqrt(1 - X²)); for example, X = 0.5 gives π/2 -
            // π/6 = π/3.
            ArcCosRet = Math.Atan( -X / Math.Sqrt( Math.Abs( -X * X + 1.0d ) ) ) + 2.0d * Math.Atan( 1.0d );
            if ( X < 0.0d )
            {
                ArcCosRet += ArcCosRet * I;
            } else if ( I != 0.0d )
            {
                ArcCosRet = 0.0d;
            }

            return ArcCosRet;
        }

        /// <summary>
        /// Arc sine in radians via Atan for inputs below 1. ASN calls it only with values strictly
        /// between 0 and 1.
        /// </summary>
        public static double ArcSin( double X )
        {
            double ArcSinRet = default( double );
            if ( X < 1.0d )
            {
                ArcSinRet = Math.Atan( X / Math.Sqrt( Math.Abs( -X * X + 1.0d ) ) );
            } else
            {
                ArcSinRet = 90.0d;
            }

            return ArcSinRet;
        }

        /// <summary>
        /// Arc sine in degrees. The values 1, -1 and 0 map to 90, -90 and 0, and a negative input
        /// mirrors its absolute value, so -0.5 gives -30. Inputs outside -1 to 1 return 0.
        /// </summary>
        public static double ASN( double Valore )
        {
            double ASNRet = default( double );
            if ( Valore == 1.0d )
            {
                ASNRet = 90.0d;
            }
            if ( Valore == -1.0d )
            {
                ASNRet = -90.0d;
            }
            if ( Valore == 0.0d )
            {
                ASNRet = 0.0d;
            }
            if ( Valore < 1.0d & Valore > 0.0d )
            {
                ASNRet = Ang_Ret( ArcSin( Valore ) );
            }
            if ( Valore > -1.0d & Valore < 0.0d )
            {
                Valore = -Valore;
                ASNRet = -Ang_Ret( ArcSin( Valore ) );
            }

            return ASNRet;
        }

        /// <summary>
        /// Dist is the hypotenuse of Lung and half of Larg. Angl2 = 2·Angl − 90 degrees, and Lung +
        /// tan(Angl2)·Larg/2 is floored to three decimals by Int, so 12.34567 becomes 12.345.
        /// </summary>
        public static double Ric_Raggio( double Lung, double Larg )
        {
            double Ric_Raggio = default( double );
            double Dist = default( double );
            double Angl = default( double );
            double Angl2 = default( double );
            Dist = Math.Sqrt( Math.Abs( Math.Pow( Lung, 2.0d ) + Math.Pow( Larg / 2.0d, 2.0d ) ) );
            Angl = Ric_Angolo( Lung, Dist, Larg / 2.0d );
            Angl2 = Angl - (90.0d - Angl);
            Ric_Raggio = Microsoft.VisualBasic.Conversion.Int( (TGD( Angl2 ) * (Larg / 2.0d) + Lung) * 1000.0d ) / 1000.0d;
            return Ric_Raggio;
        }

        /// <summary>
        /// Euclidean distance between the two points; (0,0) to (3,4) gives 5.
        /// </summary>
        public static double Ric_Lunghezza( double X1, double Y1, double X2, double Y2 )
        {
            double Ric_Lunghezza = default( double );
            double Dist = default( double );
            Dist = Math.Sqrt( Math.Abs( Math.Pow( X1 - X2, 2.0d ) + Math.Pow( Y1 - Y2, 2.0d ) ) );
            Ric_Lunghezza = Dist;
            return Ric_Lunghezza;
        }

        /// <summary>
        /// Rotates the point in place about Z by RZ1, then about Y by RY1, then about Z by RZ2, all
        /// in degrees. Temporaries are reused between stages: NY2 carries the first-stage Y and NZ1
        /// ends as the final Z. Example: (1, 0, 0) with RZ1 = 90 and the others 0 ends near (0, 1,
        /// 0).
        /// </summary>
        public static void MatriceRotazione( ref double X, ref double Y, ref double z, double RZ1, double RY1, double RZ2 )
        {
            double OX = X;
            double OY = Y;
            double OZ = z;
            double NX1 = default( double );
            double NY1 = default( double );
            double NZ1 = default( double );
            double NX2 = default( double );
            double NY2 = default( double );
            double NZ2 = default( double );
            double NX3 = default( double );
            double NY3 = default( double );
            NX1 = CSD( RZ1 ) * OX - SND( RZ1 ) * OY;
            NY2 = SND( RZ1 ) * OX + CSD( RZ1 ) * OY;
            NZ1 = OZ;
            NX2 = CSD( RY1 ) * NX1 + SND( RY1 ) * NZ1;
            NY3 = NY2;
            NZ2 = -SND( RY1 ) * NX1 + CSD( RY1 ) * NZ1;
            NX3 = CSD( RZ2 ) * NX2 - SND( RZ2 ) * NY3;
            NY1 = SND( RZ2 ) * NX2 + CSD( RZ2 ) * NY3;
            NZ1 = NZ2;
            X = NX3;
            Y = NY1;
            z = NZ1;
        }

        /// <summary>
        /// Calcola l'arcotangente di un angolo in gradi
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static double mGetAngle( double X, double Y )
        {

            double Angle = default( double );
            double TAngle = default( double );
            // The axis cases come first so Y / X is never a division by zero. X = 0 gives 90 for
            // positive Y and -90 otherwise, which includes the origin. Y = 0 gives 0 for positive
            // X and 180 for negative X.
            if ( X == 0.0d )
            {
                if ( Y > 0.0d )
                {
                    Angle = 90.0d;
                } else
                {
                    Angle = -90.0d;
                }
            } else if ( Y == 0.0d )
            {
                if ( X > 0.0d )
                {
                    Angle = 0.0d;
                } else
                {
                    Angle = 180.0d;
                }
            } else
            {
                // The quadrant comes from the signs, and quadrants 2 and 3 add 180 to the
                // arctangent of Y/X. X = -1, Y = 1 gives -45 + 180 = 135. X = -1, Y = -1 gives 45
                // + 180 = 225, which the wrap below turns into -135.
                Int32 I = 0;
                if ( X >= 0.0d )
                {
                    if ( Y >= 0.0d )
                    {
                        I = 1;
                    } else
                    {
                        I = 4;
                    }
                } else
                {
                    if ( Y > 0.0d )
                    {
                        I = 2;
                    } else
                    {
                        I = 3;
                    }
                }
                TAngle = ATGD( Y / X );
                switch ( I )
                {
                    case 1:
                    case 4:
                        Angle = TAngle;
                        break;
                    case 2:
                    case 3:
                        Angle = 180.0d + TAngle;
                        break;
                }
                //Nella parte superiore lo normalizzo da -180 a +180
            }

            // Rounding to five decimals before comparing keeps the result in (-180, 180], so -180
            // itself becomes 180.
            if ( Math.Round( Angle, 5 ) <= -180.0d ) Angle += 360.0d;
            if ( Math.Round( Angle, 5 ) > 180.0d ) Angle -= 360.0d;

            TAngle = Angle;
            return Angle;
        }
        /// <summary>
        /// Arctangent in degrees; an input of 1 gives 45.
        /// </summary>
        public static double ATGD( double Valore )
        {
            double ATGDRet = default( double );
            ATGDRet = Ang_Ret( Math.Atan( Valore ) );
            return ATGDRet;
        }

        /// <summary>
        /// Funzione che invia i comandi di posizionamento traversa e ventose
        /// </summary>
        internal static void SendQuoteToDevice( ref MatriciPiano MxPlains )
        {
            // Dichiara variabili
            bool FlgDone = false;
            int errCode = 0;

            // While InStart is set, a further call returns without doing anything.
            if ( !MainModule.InStart )
            {
                MainModule.InStart = true;
                // The three values travel in an object array. ArgsDef marks each one for
                // copy-back, and after LateCall a true entry means the value in argsRef is read
                // back into MxPlains, FlgDone and errCode.
                object[] args = new object[ 3 ];
                args[0] = MxPlains;
                args[1] = FlgDone;
                args[2] = errCode;
                object[] argsRef = args;
                object[] argsZ = argsRef;
                bool[] ArgsDef =
                {
                  true,
                  true,
                  true
                };
                NewLateBinding.LateCall( MainModule.mRTAObj, null, "PosizionaTraverseVentoseMotorizzate", argsZ, null, null, ArgsDef, true );
                if ( ArgsDef[0] )
                    MxPlains = (MatriciPiano)Conversions.ChangeType( argsRef[0], typeof( MatriciPiano ) );
                if ( ArgsDef[1] )
                    FlgDone = (bool)Conversions.ChangeType( argsRef[1], typeof( bool ) );
                if ( ArgsDef[2] )
                    errCode = (int)Conversions.ChangeType( argsRef[2], typeof( int ) );
                // InStart is cleared before the flags are set, so the ready and in-error setters,
                // which publish and save, run with positioning no longer marked busy.
                MainModule.InStart = false;
                // Success sets ready. On failure, in-error is raised unless EndAll is set, and
                // then ready is cleared. errCode is read back but does not affect the flags.
                if ( FlgDone )
                {
                    MainModule.DispFLGREADY = true;
                } else
                {
                    if ( !MainModule.EndAll )
                    {
                        MainModule.DispFlgInERR = true;
                    }

                    MainModule.DispFLGREADY = false;
                }
            }
        }

        /// <summary>
        /// Runs SetPointDevice only when neither a positioning nor a setpoint is in progress.
        /// </summary>
        public static void FullSetPoint()
        {
            if ( (!MainModule.InStart & !MainModule.InRef) )
            {
                SetPointDevice();
            }
        }

        /// <summary>
        /// Funzione che effettua il setpoint della traversa e delle ventose
        /// </summary>
        public static void SetPointDevice()
        {
            // Dichiara variabili.
            bool FlgDone = false;
            int errCode = 0;

            // Uses the same copy-back pattern as SendQuoteToDevice, with two arguments. Unlike
            // there, InRef is cleared only after the ready and in-error bits have been set.
            if ( !MainModule.InRef )
            {
                MainModule.InRef = true;
                object[] args = new object[2];
                args[0] = FlgDone;
                args[1] = errCode;
                object[] argsRef = args;
                object[] argsZ = argsRef;
                bool[] ArgsDef =
                {
                  true,
                  true
                };
                NewLateBinding.LateCall( MainModule.mRTAObj, null, "SetPointMotoriPosizionamento", argsZ, null, null, ArgsDef, true );
                if ( ArgsDef[0] )
                    FlgDone = (bool)Conversions.ChangeType( argsRef[0], typeof( bool ) );
                if ( ArgsDef[1] )
                    errCode = (int)Conversions.ChangeType( argsRef[1], typeof( int ) );
                if ( FlgDone )
                {
                    MainModule.DispFLGREADY = true;
                } else
                {
                    if ( !MainModule.EndAll )
                    {
                        MainModule.DispFlgInERR = true;
                    }

                    MainModule.DispFLGREADY = false;
                }
                MainModule.InRef = false;
            }
        }

        /// <summary>
        /// Builds a mask with only bit BitNumber set and tests it against Mask. Bit 2 against 6
        /// gives true, and against 9 gives false.
        /// </summary>
        internal static bool GetBitInsideMask( int BitNumber, int Mask )
        {
            int MaskBit = 0;
            GetBitMask( BitNumber, true, ref MaskBit );
            // Se si verificano bit della maschera
            if ( (MaskBit & Mask) != 0 )
            {
                return true;
            } else
            {
                return false;
            }
        }

        /// <summary>
        /// Sets or clears bit Index of MaskBit in place through a 32-bit BitArray. Index 3 on 0
        /// gives 8, and an index outside 0 to 31 throws.
        /// </summary>
        internal static void GetBitMask( int Index, bool Value, ref int MaskBit )
        {
            BitArray MaskIn = GetBitArrayMask( MaskBit );
            MaskIn[Index] = Value;
            MaskBit = GetInt32( MaskIn );
        }

        /// <summary>
        /// Builds device masks from the enabled entries of MxRTABusCommand. A pod command sets its
        /// IdVent bit and the hook bit of its rail; a rail command sets the two belt bits of its
        /// nTrav. The matching mask commands are then sent.
        /// </summary>
        internal static void BloccoTraverseVentose()
        {
            IpcDispMasks Dispositivi = new IpcDispMasks();

            MainModule.MainForm.AddTickToDebug( "Init Block Device" );
            //Attiva i blocchi
            int I = 0;
            checked
            {
                int loopTo = MainModule.MxRTABusCommand.Count - 1;
                for ( I = 0; I <= loopTo; I++ )
                {
                    if ( MainModule.MxRTABusCommand[I].AbilSend )
                    {
                        if ( MainModule.MxRTABusCommand[I].IsPod )
                        {
                            Dispositivi[MainModule.MxRTABusCommand[I].IdVent] = true;
                            Dispositivi.set_EVHOOK( MainModule.MxRTABusCommand[I].nTrav, true );
                        } else
                        {
                            Dispositivi.set_EVBLTC( MainModule.MxRTABusCommand[I].nTrav, true );
                            Dispositivi.set_EVSBLT( MainModule.MxRTABusCommand[I].nTrav, true );
                        }
                    }
                }

                // When any pod bit is set, pod commands go out as 3 then 7. When any EVSBLT bit is
                // set, rail commands go out as 6 then 5. Empty masks send nothing.
                if ( Dispositivi.EVSBLVVal != 0 )
                {
                    MainModule.MotionCommand( 3, Dispositivi );
                    MainModule.MotionCommand( 7, Dispositivi );
                }
                if ( Dispositivi.EVSBLTVal != 0 )
                {
                    MainModule.MotionCommand( 6, Dispositivi );
                    MainModule.MotionCommand( 5, Dispositivi );
                }
                MainModule.MainForm.AddTickToDebug( "End Block Device" );
            }
        }

        /// <summary>
        /// Builds the command lists for one layout change from the moves in MxMotion, in two
        /// passes: pods rail by rail, then rail drives semi-area by semi-area. Each group sends at
        /// most one move per call, taken from the moves that passed the collision check after
        /// sorting with OrderMotorMovement. Returns true on success. A group with enabled moves
        /// none of which passed jumps to BROKEN, which returns false. This method only sets bits in
        /// MaskSlave and MaskSlaveRapid; they are zeroed only on the BROKEN path.
        /// </summary>
        internal static bool CreaMatriciComandiMotori( ref MatriciPiano MxPlains )
        {
            int I = 0;
            int J = 0;
            int NumRail = 0;
            bool FuoriLimite = false;
            // Inizza a Creare la Matrice
            MainModule.MainForm.AddTickToDebug( "Init Command Matrix" );

            MainModule.MxRTABusCommand = new List<RTABusCommand>();
            MainModule.MxRTABusCommandRapid = new List<RTABusCommand>();
            int Pos = 0;
            int SemiArea;
            string Errore = "";
            // Debug mode breaks into the debugger and derives the rail counts from the file. Rails
            // are counted until the first one with TotalXDimension 0, up to 16, and the count is
            // split evenly, so 7 rails give SARails = TRRails = 3.
            if ( MainModule.DebugFileBenchMode )
            {
                Debugger.Break();
                NumRail = 0;
                I = 0;
                do
                {
                    if ( MxPlains.OldPlain[I].TotalXDimension == 0.00d )
                    {
                        break;
                    }
                    NumRail = NumRail + 1;
                    I++;
                } while ( I <= 15 );

                MainModule.SARails = (int)Math.Round( Microsoft.VisualBasic.Conversion.Int( NumRail / 2.0d ) );
                MainModule.TRRails = MainModule.SARails;
            }

            // La prima semiarea è per i traversoni
            checked
            {
                int loopTo = MainModule.SARails + MainModule.TRRails - 1;
                for ( I = 0; I <= loopTo; I++ )
                {
                    ArrayList ColFuori = new ArrayList();   ///COLLEZIONE COMANDI TRAVERSA (RELATIVI SOLO ALLE TRAVERSE) [PENDENZA DI UN COMANDO]
                    bool FlFuori = false;                   ////
                    bool MakeDo = false;                    /// /// Flag per i comandi di non fuori limite ma non eseguibili
                    Errore = "";
                    //Prima itera sulle ventose per vedere se suppera i limiti
                    checked
                    {
                        // Pod slots at or beyond PodsNumber are skipped. In debug mode a pod is
                        // enabled here when its old and new Y differ by more than 0.3.
                        int loopTo1 = (int)(MainModule.MaskPodsCount - 1L);
                        for ( J = 0; J <= loopTo1; J++ )
                        {
                            if ( J < MxPlains.OldPlain[I].PodsNumber )
                            {
                                // Se Debug File Bench Mode, prende le posizioni da X-Debug
                                if ( MainModule.DebugFileBenchMode )
                                {
                                    double DeltaMov = Math.Abs( MxPlains.OldPlain[I]._YPodPosition[J] -
                                      MxPlains.NewPlain[I].YPodPosition[J] );
                                    if ( DeltaMov > 0.3d )
                                    {
                                        MxMotion[I].MotionCups[J].AbilSend = true;
                                    }
                                }

                                if ( MxMotion[I].MotionCups[J].AbilSend == true )
                                {
                                    MakeDo = true;
                                    double MinimoTemp = 0;
                                    // When a pod passes, its clearance is queued. When it fails, a
                                    // line with the rail, the pod and MinimoTemp is added to
                                    // Errore, and an out-of-limit failure stops the scan of this
                                    // rail.
                                    if ( AntiscontroVent( ref MxPlains, I, J, ref MinimoTemp, ref FuoriLimite ) == true )
                                    {
                                        FlFuori = true;
                                        MotorMovement MxMvMototsRTemp = new MotorMovement();
                                        MxMvMototsRTemp.RailPodNumber = J;
                                        MxMvMototsRTemp.Distance = MinimoTemp;
                                        //Aggiunge alla colezione l'ordinamento dei movimenti motore
                                        ColFuori.Add( MxMvMototsRTemp );
                                        MxMvMototsRTemp = null;
                                    } else
                                    {
                                        Errore = Errore + FWMessage( "349-Rail:" ) + (I + 1).ToString().Trim() + " - " +
                                          FWMessage( "444-Pod:" ) + (J + 1).ToString().Trim() + " mm:" + MinimoTemp.ToString().Trim();
                                        if ( FuoriLimite )
                                        {
                                            Errore = Errore + " Out Of Limit";
                                        }

                                        Errore = Errore + "\r\n";

                                        if ( FuoriLimite == true )
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // FlFuori takes priority over MakeDo. When any enabled pod passed, one
                        // command is built, and the failure lines of the others stay in Errore,
                        // which the next rail resets. When pods were enabled but none passed,
                        // control jumps to BROKEN.
                        if ( FlFuori == true ) //Gli EVENT devono essere usati nei casi in cui 2 o più ventose superano i limiti e il sistema non si comporta nella maniera corretta.
                        {
                            //Bisogna attivare anche la traversa
                            MakeDo = false;
                            // After sorting, the first entry's RailPodNumber, read through late
                            // binding because ColFuori holds objects, selects the single pod
                            // commanded for this rail.
                            OrderMotorMovement ComparerTemp = new OrderMotorMovement();
                            ColFuori.Sort( ComparerTemp );
                            ComparerTemp = null;
                            //Prende il primo movimento del cess, quello il maggiore, lo aggiunge ai comandi.
                            J = (int)Conversions.ChangeType( Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet( ColFuori[0], null, "RailPodNumber", new object[] { }, null, null, null ), typeof( int ) );

                            // Crea il comando al bus per la velocità
                            RTABusCommand RTABusCmd1 = new RTABusCommand();
                            // RTABusCmd1 is the absolute move to the new pod position, shifted by
                            // the per-pod CupsOffset and OffsetBaseHook, and addressed to slave I,
                            // the rail index.
                            RTABusCmd1.AbilSend = true;
                            RTABusCmd1.Done = false;
                            // 20050314
                            RTABusCmd1.SlaveAddr = I;
                            RTABusCmd1.FunctionId = RtaCommand.cmdMOVABS;
                            RTABusCmd1.ComReturn = 0;
                            RTABusCmd1.IsPod = true;
                            // The chosen pod's AbilSend is cleared, so later scans of MxMotion
                            // skip it until OttieneQuoteTraverseVentose sets it again.
                            MxMotion[I].MotionCups[J].AbilSend = false;
                            // 20050314
                            RTABusCmd1.nTrav = MxMotion[I].MotionCups[J].nTrav;
                            RTABusCmd1.nVent = MxMotion[I].MotionCups[J].nVent;
                            // IdVent numbers pods across all rails from 1; with MaskPodsCount 4,
                            // rail 1 and pod 2 give 4·1 + 2 + 1 = 7.
                            RTABusCmd1.IdVent = (int)(MainModule.MaskPodsCount * I + J + 1L);
                            RTABusCmd1.MovAbs = MxMotion[I].MotionCups[J].MovAbs + MainModule.MainParameters.CupsOffset[I][J] + MainModule.MainParameters.OffsetBaseHook; // MainModule.MainParameters.CupsOffset[I][J] serve per trasformare la quota ventosa in meccanica
                            // RTABusCmd2 targets the old pod position with the same offsets. It
                            // joins the rapid list only when the axis reading differs from that
                            // target by more than EPSILON; a reading of 100.05 against 100.0 is
                            // within 0.1, so the command is disabled instead.
                            RTABusCommand RTABusCmd2 = new RTABusCommand();
                            RTABusCmd2.AbilSend = true;
                            RTABusCmd2.Done = false;
                            // 20050314
                            RTABusCmd2.SlaveAddr = I;
                            RTABusCmd2.FunctionId = RtaCommand.cmdMOVABS;
                            RTABusCmd2.ComReturn = 0;
                            RTABusCmd2.IsPod = true;
                            // 20050314
                            RTABusCmd2.nTrav = MxMotion[I].MotionCups[J].nTrav;
                            RTABusCmd2.nVent = MxMotion[I].MotionCups[J].nVent;
                            RTABusCmd2.IdVent = (int)(MainModule.MaskPodsCount * I + J + 1L);
                            RTABusCmd2.MovAbs = MxPlains.OldPlain[I][J] + MainModule.MainParameters.CupsOffset[I][J] + MainModule.MainParameters.OffsetBaseHook;
                            MxRTABusCommand.Add( RTABusCmd1 );
                            // The new command's index in the list becomes its bit in MaskSlave, so
                            // GetBitMask throws once a list reaches 33 entries.
                            int m = MxRTABusCommand.Count - 1;
                            bool val = true;
                            int ctestMask = (int)MaskSlave;
                            MainModule.GetBitMask( m, val, ref ctestMask );
                            MaskSlave = ctestMask;
                            // 20050316
                            //Aggiunge il comando allo slave se ci deve arrivare
                            if ( MxQuoteAx[RTABusCmd2.SlaveAddr] < RTABusCmd2.MovAbs - MainModule.EPSILON | MxQuoteAx[RTABusCmd2.SlaveAddr] > RTABusCmd2.MovAbs + MainModule.EPSILON )
                            {
                                MxRTABusCommandRapid.Add( RTABusCmd2 );
                                int l1 = MxRTABusCommandRapid.Count - 1;
                                bool val2 = true;
                                int ctestMask2 = (int)MaskSlaveRapid;
                                MainModule.GetBitMask( l1, val2, ref ctestMask2 );
                                MaskSlaveRapid = ctestMask2;
                            } else
                            {
                                RTABusCmd2.AbilSend = false;
                            }
                        }
                        //Comandi non fuori limite ma non eseguibili
                        else if ( MakeDo == true ) goto BROKEN;
                    }
                }
                // Second pass: semi-areas 1 to NUMSEMIAREE, each one driving the rails whose
                // Semiarea equals it.
                int loopTo2 = MainModule.NUMSEMIAREE;
                for ( SemiArea = 1; SemiArea <= loopTo2; SemiArea++ ) //la prima semiarea è per i traversoni
                {
                    ArrayList ColFuori = new ArrayList(); ///COLLEZIONE COMANDI TRAVERSA [QUESTA VOLTA UNICAMENTE TRAVERSE]

                    bool TavFuori = false;
                    bool MakeDo = false;
                    Errore = "";
                    //Prima itera sulle TRAVERSE
                    checked
                    {
                        int loopTo3 = MainModule.SARails + MainModule.TRRails - 1;
                        for ( I = 0; I <= loopTo3; I++ )
                        {
                            // Only rails of this semi-area with AbilSend set are checked with
                            // AntiscontroTrav, and an out-of-limit failure stops the scan of the
                            // semi-area.
                            Pos = MxMotion[I].Semiarea;
                            if ( Pos == SemiArea && MxMotion[I].AbilSend )
                            {
                                MakeDo = true;
                                double MinimoTemp = 0;

                                if ( AntiscontroTrav( ref MxPlains, I, ref MinimoTemp, ref FuoriLimite ) == true )
                                {
                                    TavFuori = true;
                                    MotorMovement MxMvMototsRTemp = new MotorMovement();
                                    MxMvMototsRTemp.RailPodNumber = I;
                                    MxMvMototsRTemp.Distance = MinimoTemp;
                                    ColFuori.Add( MxMvMototsRTemp );
                                    MxMvMototsRTemp = null;
                                } else
                                {
                                    Errore = Errore + FWMessage( "349-Rail:" ) + (I + 1).ToString().Trim() + "\r\n";
                                    if ( FuoriLimite == true )
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        // As in the pod pass, one passing rail is enough to build a command, and a
                        // semi-area with enabled rails but no pass goes to BROKEN.
                        if ( TavFuori == true )
                        {
                            Pos = SemiArea;
                            OrderMotorMovement ComparerTemp = new OrderMotorMovement();
                            ColFuori.Sort( ComparerTemp );
                            ComparerTemp = null;

                            //Prende il primo movimento del cess, quello il maggiore, lo aggiunge ai comandi
                            I = (int)Conversions.ChangeType( Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet( ColFuori[0], null, "RailPodNumber", new object[] { }, null, null, null ), typeof( int ) );

                            RTABusCommand RTABusCmd1 = new RTABusCommand();
                            RTABusCmd1.AbilSend = true;
                            RTABusCmd1.Done = false;
                            // The rail drive of semi-area Pos has slave address Pos + SARails +
                            // TRRails - 1, after the pod slaves 0 to SARails + TRRails - 1. With 3
                            // + 3 rails, semi-area 1 is slave 6 and semi-area 2 is slave 7.
                            RTABusCmd1.SlaveAddr = Pos + MainModule.SARails + MainModule.TRRails - 1;
                            // RTABusCmd1 is the incremental move by MovInc. RTABusCmd2 starts as a
                            // zero move on the same slave and is completed below from the slack
                            // compensation.
                            RTABusCmd1.FunctionId = RtaCommand.cmdMOVINC;
                            RTABusCmd1.ComReturn = 0;
                            RTABusCmd1.IsRail = true;
                            MxMotion[I].AbilSend = false;
                            RTABusCmd1.MovInc = MxMotion[I].MovInc;
                            RTABusCmd1.nTrav = MxMotion[I].nTrav;
                            RTABusCmd1.nVent = MxMotion[I].nVent;
                            RTABusCmd1.MovAbs = MxMotion[I].MovAbs;

                            RTABusCommand RTABusCmd2 = new RTABusCommand();
                            RTABusCmd2.AbilSend = true;
                            RTABusCmd2.Done = false;
                            RTABusCmd2.SlaveAddr = Pos + MainModule.SARails + MainModule.TRRails - 1;
                            RTABusCmd2.FunctionId = RtaCommand.cmdMOVINC;
                            RTABusCmd2.ComReturn = 0;
                            RTABusCmd2.IsRail = true;
                            RTABusCmd2.MovInc = 0;
                            RTABusCmd2.nTrav = MxMotion[I].nTrav;
                            RTABusCmd2.nVent = MxMotion[I].nVent;

                            //  la x = quota corrente - il recupero dei giochi
                            //  ci aggiungo il recupero dei giochi perchè il comando per girare il motore ha la direzione invertita
                            //  quindi dopo deve essee compensato il movimento di begga

                            double NegLim = Pos == 2 ? MainModule.MainParameters.RailNegativeLimitRh : MainModule.MainParameters.RailNegativeLimitLh;
                            // Semi-area 2 uses the Rh limits, and any other semi-area uses the Lh
                            // limits.
                            double PosLim = Pos == 2 ? MainModule.MainParameters.RailPositiveLimitRh : MainModule.MainParameters.RailPositiveLimitLh;

                            double RecGioco;
                            // Compensation opposes the direction of the move: -RecuperoGioco for a
                            // positive MovInc, +RecuperoGioco otherwise, and 0 when slack recovery
                            // is off.
                            if ( MainModule.MainParameters.EnableSlacksRecovery )
                                RecGioco = MxMotion[I].MovInc > 0 ? -MainModule.MainParameters.RecuperoGioco : MainModule.MainParameters.RecuperoGioco;
                            else
                                RecGioco = 0;

                            // The compensation is applied only when it differs from the last one,
                            // that is, on a change of direction. With RecuperoGioco 0.5, a
                            // positive move gives -0.5 and stores it, a second positive move gives
                            // 0, and a following negative move gives 0.5. LastRecuperoGiochi is
                            // shared by all semi-areas.
                            if ( LastRecuperoGiochi == RecGioco )
                                RecGioco = 0;
                            else
                                LastRecuperoGiochi = RecGioco;

                            // If the start or end position, shifted by the compensation, falls
                            // outside the limits, RTABusCmd2 targets the old rail X plus the
                            // compensation with an increment of -RecGioco. Otherwise RTABusCmd2
                            // holds the current position minus the compensation with no increment,
                            // and RTABusCmd1 targets current + MovInc minus it. Current 100,
                            // MovInc 20 and RecGioco -0.5 give 100.5 and 120.5.
                            if ( (MxQuoteAx[RTABusCmd1.SlaveAddr] - RecGioco < NegLim | MxQuoteAx[RTABusCmd1.SlaveAddr] - RecGioco > PosLim) | ((MxQuoteAx[RTABusCmd1.SlaveAddr] + RTABusCmd1.MovInc - RecGioco > PosLim |
                                MxQuoteAx[RTABusCmd1.SlaveAddr] + RTABusCmd1.MovInc - RecGioco < NegLim)))
                            {
                                RTABusCmd2.MovAbs = MxPlains.OldPlain[I].XRailPosition + RecGioco;
                                RTABusCmd2.MovInc = -RecGioco;
                            } else
                            {
                                //Nel caso in cui non va fuori limite lo esegue solo a vuoto
                                //La x del comando a vuoto deve essere la posizione attuale + il recupero giochi oo i giochi compensati dal movimento al rallentatore
                                RTABusCmd2.MovAbs = MxQuoteAx[RTABusCmd2.SlaveAddr] - RecGioco;
                                RTABusCmd1.MovAbs = MxQuoteAx[RTABusCmd2.SlaveAddr] + RTABusCmd1.MovInc - RecGioco;
                                RTABusCmd2.MovInc = 0;
                            }

                            // Both rail commands are always queued and marked in their masks,
                            // whereas the pod pass can disable RTABusCmd2.
                            MxRTABusCommand.Add( RTABusCmd1 );
                            MxRTABusCommandRapid.Add( RTABusCmd2 );
                            //Maschera normale
                            int m = MxRTABusCommand.Count - 1;
                            bool val = true;
                            int ctestMask = (int)MaskSlave;
                            MainModule.GetBitMask( m, val, ref ctestMask );
                            MaskSlave = ctestMask;
                            //Maschera rapida
                            int l1 = MxRTABusCommandRapid.Count - 1;
                            bool val2 = true;
                            int ctestMask2 = (int)MaskSlaveRapid;
                            MainModule.GetBitMask( l1, val2, ref ctestMask2 );
                            MaskSlaveRapid = ctestMask2;
                        }
                        //Comandi non fuori limite ma non eseguibili
                        else if ( MakeDo == true ) goto BROKEN;
                    }
                }
                MainModule.MainForm.AddTickToDebug( "End Command Matrix" );
                return true;
            // Zeroing both masks here discards every command already marked in this call, not only
            // those of the failing group.
            BROKEN:
                MainModule.MainForm.AddTickToDebug( "End Command Matrix with collision" );

                //Per sicurezza non manda più comandi se c'è collisione
                MainModule.MaskSlave = 0L;
                MainModule.MaskSlaveRapid = 0L;

                // Errore holds only the failure lines of the group that jumped here, because it is
                // reset at the start of each group, followed by the collision message.
                Errore = Errore + FWMessage( "348-Collision error during the bench positioning: STOP the cycle" );

                MainModule.DispFlgInERR = true;

                // Outside debug mode, the layout with ErrorDescryption is saved to
                // FMPositions.xml. In debug mode that file is left untouched.
                if ( !MainModule.DebugFileBenchMode )
                {
                    MxPlains.ErrorDescryption = Errore;
                    MainModule.SaveFMPositions( MxPlains );
                }

                // The message box is modal, so false is returned only after the user closes it.
                Interaction.MsgBox( Errore, MsgBoxStyle.Critical, "FlashMotor" );
                return false;
            }
        }

        // 20050309
        internal static bool AntiscontroVent( ref MatriciPiano MxPlains, int nTrav, int nVent, ref double MinDistance, ref bool FuoriLimite )
        {
            // Checks whether pod nVent of rail nTrav can reach its new Y without overlapping the
            // neighbouring pod at its old position. A target outside limitYNeg to limitYPos
            // returns false with FuoriLimite set. Otherwise MinDistance is the gap minus both half
            // bases, plus EPSI, so an overlap of up to 0.3 still counts as clear, and the result
            // is true when MinDistance is at least 0. OldPlain[nTrav][j] is used as the old pod Y,
            // as in OttieneQuoteTraverseVentose.
            const double EPSI = 0.3d; // quota di sicurezza

            FuoriLimite = false;

            if ( MxPlains.NewPlain[nTrav].YPodPosition[nVent] < MxPlains.NewPlain[nTrav].limitYNeg[nVent] )
            {
                FuoriLimite = true;
                return false;
            }
            if ( MxPlains.NewPlain[nTrav].YPodPosition[nVent] > MxPlains.NewPlain[nTrav].limitYPos[nVent] )
            {
                FuoriLimite = true;
                return false;
            }



            double a;
            double b;
            double c;
            double d;
            double e;

            switch ( nVent )
            {
                // Pod 0 has no pod below it, so a move down, or no move, passes with 9999, as does
                // any move on a rail with one pod. Moving up, it is checked against pod 1: old pod
                // 1 at 200, half bases 30 and 20 and a target of 140 give 200 - 30 - 20 + 0.3 -
                // 140 = 10.3, a pass.
                case QuotaVentosa1:
                        d = MxPlains.OldPlain[nTrav].DimYbasePod[0] / 2d;
                        e = MxPlains.OldPlain[nTrav].DimYbasePod[1] / 2d;

                        if (MxPlains.NewPlain[nTrav].YPodPosition[0] > MxPlains.OldPlain[nTrav][0])
                        {
                            if(MxPlains.OldPlain[nTrav].PodsNumber == 1)
                            {
                                MinDistance = 9999;
                                return true;
                            }
                                    
                            c = MxPlains.OldPlain[nTrav][1] - e;                            
                            c = c - d;
                            c = c + EPSI;                            
                            MinDistance = c - MxPlains.NewPlain[nTrav].YPodPosition[0];
                        }
                        else
                        {
                            MinDistance = 9999;
                            return true;
                        }
                    break;


                // Pods 1 and 2 check the pod above when moving up, unless they are the last pod,
                // and the pod below otherwise. Moving up, MinDistance takes the new value only
                // when it is smaller than the value passed in. The caller passes 0, so MinDistance
                // ends at 0 on a pass and at the negative shortfall on a failure.
                case QuotaVentosa2:
                        c = MxPlains.OldPlain[nTrav].DimYbasePod[0] / 2d;
                        d = MxPlains.OldPlain[nTrav].DimYbasePod[1] / 2d;
                        e = MxPlains.OldPlain[nTrav].DimYbasePod[2] / 2d;

                        if(MxPlains.NewPlain[nTrav].YPodPosition[1] > MxPlains.OldPlain[nTrav][1])
                        {
                            if(MxPlains.OldPlain[nTrav].PodsNumber == 2)
                            {
                                MinDistance = 9999;
                                return true;
                            }
                                    
                            b = MxPlains.OldPlain[nTrav][2] - e;                                
                            b = b - d;
                            b = b + EPSI;                                
                            {
                              double distTemp = b - MxPlains.NewPlain[nTrav].YPodPosition[1];
                              if(distTemp < MinDistance)
                              {
                                  MinDistance = distTemp;                                
                              }
                            }
                        }
                        else
                        {
                            // Moving down, the clearance is the new Y minus the old pod below and
                            // both half bases, plus EPSI. Pod 0 at 100, half bases 20 and 30 and a
                            // target of 145 give 145 - 150 + 0.3 = -4.7, a failure.
                            a = MxPlains.OldPlain[nTrav][0] + c;
                            a = a + d;
                            MinDistance = MxPlains.NewPlain[nTrav].YPodPosition[1] - a + EPSI;
                        }
                    break;

                case QuotaVentosa3:
                        c = MxPlains.OldPlain[nTrav].DimYbasePod[1] / 2d;
                        d = MxPlains.OldPlain[nTrav].DimYbasePod[2] / 2d;
                        e = MxPlains.OldPlain[nTrav].DimYbasePod[3] / 2d;

                        if(MxPlains.NewPlain[nTrav].YPodPosition[2] > MxPlains.OldPlain[nTrav][2])
                        {
                            if(MxPlains.OldPlain[nTrav].PodsNumber == 3)
                            {
                                MinDistance = 9999;
                                return true;
                            }
                                    
                            b = MxPlains.OldPlain[nTrav][3] - e;                                
                            b = b - d;
                            b = b + EPSI;                                
                            {
                              double distTemp = b - MxPlains.NewPlain[nTrav].YPodPosition[2];
                              if(distTemp < MinDistance)
                              {
                                  MinDistance = distTemp;                                
                              }
                            }
                        }
                        else
                        {
                            a = MxPlains.OldPlain[nTrav][1] + c;
                            a = a + d;
                            MinDistance = MxPlains.NewPlain[nTrav].YPodPosition[2] - a + EPSI;
                        }
                    break;

                // Pod 3 is treated as the top pod: any upward move passes with 9999, and only the
                // pod below is checked.
                case QuotaVentosa4:
                        c = MxPlains.OldPlain[nTrav].DimYbasePod[2] / 2d;
                        d = MxPlains.OldPlain[nTrav].DimYbasePod[3] / 2d;

                        if(MxPlains.NewPlain[nTrav].YPodPosition[3] > MxPlains.OldPlain[nTrav][3])
                        {
                          MinDistance = 9999;
                          return true;                          
                        }
                        else
                        {
                            a = MxPlains.OldPlain[nTrav][2] + c;
                            a = a + d;
                            MinDistance = MxPlains.NewPlain[nTrav].YPodPosition[3] - a + EPSI;
                        }
                    break;
            }

            // An index with no case, such as 4, leaves MinDistance as passed in.
            if ( MinDistance >= 0 )
                return true;
            else
                return false;
        }



        // Ritorna TRUE se si ha sorpasso 
        internal static bool AntiscontroTrav( ref MatriciPiano MxPlains, int nTrav, ref double MinDistance, ref bool FuoriLimite )
        {

            // Checks whether rail nTrav can move along X without its new footprint reaching the
            // old footprints of the rails before and after it. A rail with AbilSend clear returns
            // false without setting FuoriLimite, and a target outside limitXNeg to limitXPos
            // returns false with FuoriLimite set. Only Mind2, the gap toward the neighbour in the
            // direction of travel, decides the result. MinDistance, the gap on the other side, is
            // lowered to Mind2 when it is larger.
            bool AntiscontroTrav = true;

            double Dist1 = 0;
            double Dist0 = 0;
            double AreaPrima = 0;
            double AreaSeguente = 0;

            FuoriLimite = false;

            AntiscontroTrav = false;

            if ( MxMotion[nTrav].AbilSend )
            {



                if( MxPlains.NewPlain[nTrav].XRailPosition < MxPlains.NewPlain[nTrav].limitXNeg )
                {
                  FuoriLimite = true;
                  return false;
                }
                if(MxPlains.NewPlain[nTrav].XRailPosition > MxPlains.NewPlain[nTrav].limitXPos)
                {
                  FuoriLimite = true;
                  return false;
                }

                AreaSeguente = MxPlains.NewPlain[nTrav].DimensionXRail + MxPlains.NewPlain[nTrav].OverallDimensionXPos;
                AreaPrima = MxPlains.NewPlain[nTrav].OverallDimensionXNeg;

                double Mind2 = 9999;

                //Ha controllo area blocchi
                if ( nTrav != SARails + TRRails - 1 )
                {
                    // Dist1 and Dist0 are the old overhangs of the neighbours facing this rail.
                    // The last rail has no next rail and the first has no previous one, so for
                    // them these stay 0.
                    Dist1 = MxPlains.OldPlain[nTrav + 1].OverallDimensionXNeg;
                }
                //Ha controllo area blocchi dietro
                if ( nTrav != 0 )
                {
                    Dist0 = MxPlains.OldPlain[nTrav - 1].DimensionXRail + MxPlains.OldPlain[nTrav - 1].OverallDimensionXPos;
                }

                if ( MxPlains.NewPlain[nTrav].XRailPosition <= MxPlains.OldPlain[nTrav].XRailPosition )
                {
                    //Controllo 1
                    if ( nTrav != SARails + TRRails - 1 )
                    {
                        // Example gap to the next rail: next rail at 500, a target of 300,
                        // AreaSeguente 120 and Dist1 15 give 500 - 300 - 120 - 15 + 0.1 = 65.1.
                        MinDistance = MxPlains.OldPlain[nTrav + 1].XRailPosition - MxPlains.NewPlain[nTrav].XRailPosition;
                        MinDistance = MinDistance - AreaSeguente - Dist1;
                        MinDistance = MinDistance + MainModule.EPSILON;
                    }
                    //Controllo 2
                    if ( nTrav != 0 )
                    {
                        Mind2 = MxPlains.NewPlain[nTrav].XRailPosition - MxPlains.OldPlain[nTrav - 1].XRailPosition;
                        Mind2 = Mind2 - Dist0 - AreaPrima;
                        Mind2 += MainModule.EPSILON;
                    } else
                    {
                        // The first rail has no rail behind it, so both values become 9999 and a
                        // move toward negative X passes.
                        Mind2 = 9999;
                        MinDistance = 9999;
                    }

                    if ( Mind2 >= 0 )
                    {
                        if ( Mind2 < MinDistance )
                        {
                            MinDistance = Mind2;
                        }
                        return true;
                    }

                } else
                {
                    //Controllo 1 - **
                    if ( nTrav != 0 )
                    {
                        MinDistance = MxPlains.NewPlain[nTrav].XRailPosition - MxPlains.OldPlain[nTrav - 1].XRailPosition;
                        MinDistance = MinDistance - AreaPrima - Dist0;
                        MinDistance = MinDistance + MainModule.EPSILON;
                    }
                    //Controllo 2
                    if ( nTrav != SARails + TRRails - 1 )
                    {
                        Mind2 = MxPlains.OldPlain[nTrav + 1].XRailPosition - MxPlains.NewPlain[nTrav].XRailPosition;
                        Mind2 = Mind2 - AreaSeguente - Dist1;
                        Mind2 += MainModule.EPSILON;
                    } else
                    {
                        // The last rail has no rail ahead of it, so both values become 9999 and a
                        // move toward positive X passes.
                        Mind2 = 9999;
                        MinDistance = 9999;
                    }

                    if ( Mind2 >= 0 )
                    {
                        if ( Mind2 < MinDistance )
                        {
                            MinDistance = Mind2;
                        }
                        return true;
                    }
                }
            }

            // Reached when AbilSend is clear or Mind2 is below 0, and returns false.
            return AntiscontroTrav;
        }

        //Imposta le quote di ritorno alla posizione o in pos
        internal static void OttieneQuoteTraverseVentose( ref MatriciPiano MxPlains, ref double TotMov, string Semiarea = "" )
        {
            // Fills MxMotion with the X move of every rail and the Y move of every pod slot, from
            // OldPlain to NewPlain. Semiarea "" takes all rails, "SX" only semi-area 1 and "DX"
            // only semi-area 2; the others get a move of 0, which clears their AbilSend. Moves
            // rounded to three decimals and not above EPSILON are disabled. TotMov is increased,
            // never reset, by every absolute move, including those too small to send, so the
            // caller sets its starting value.
            int SA;
            int N;
            int SemiAreaLoc;
            int NTestAll = 0;
            double MovLoc;
            N = 0;
            int I = 0;
            checked
            {
                int loopTo = MainModule.SARails + MainModule.TRRails - 1;
                for ( I = 0; I <= loopTo; I++ )
                {
                    N = N + 1;
                    SemiAreaLoc = MxMotion[I].Semiarea;
                    // & binds tighter than |, so the test reads "" or ("SX" and semi-area 1) or
                    // ("DX" and semi-area 2). For example, "DX" with a rail in semi-area 1 gives a
                    // move of 0.
                    if ( Operators.CompareString( Semiarea, "", false ) == 0 |
                     Operators.CompareString( Semiarea, "SX", false ) == 0 & SemiAreaLoc == 1 |
                     Operators.CompareString( Semiarea, "DX", false ) == 0 & SemiAreaLoc == 2 )
                    {
                        MovLoc = MxPlains.NewPlain[I].XRailPosition - MxPlains.OldPlain[I].XRailPosition;
                        MovLoc = Math.Round( MovLoc, 3 );
                    } else
                    {
                        MovLoc = 0;
                    }

                    if ( Math.Abs( MovLoc ) <= MainModule.EPSILON )
                    {
                        MxMotion[I].MovInc = 0;
                        MxMotion[I].AbilSend = false;
                    } else
                    {
                        MxMotion[I].MovInc = MovLoc;
                        MxMotion[I].AbilSend = true;
                        MxMotion[I].MovAbs = Math.Round( MxPlains.NewPlain[I].XRailPosition, 3 );
                        // nTrav is stored 1-based. The Semiarea of MxMotion is read here but not
                        // changed.
                        MxMotion[I].nTrav = I + 1;
                    }

                    TotMov = TotMov + Math.Abs( MovLoc );
                }

                int loopTo1 = MainModule.SARails + MainModule.TRRails - 1;
                for ( SA = 0; SA <= loopTo1; SA++ )
                {
                    SemiAreaLoc = MxMotion[SA].Semiarea;
                    // Every one of the MaskPodsCount slots is scanned, including slots beyond
                    // PodsNumber, whereas CreaMatriciComandiMotori skips those.
                    int loopTo2 = (int)(MainModule.MaskPodsCount - 1L);
                    for ( I = 0; I <= loopTo2; I++ )
                    {
                        // NTestAll counts every pod slot across rails from 1, moved or not, and is
                        // stored as Pos. With MaskPodsCount 4, pod 1 of rail 2 gets 4·2 + 2 = 10.
                        NTestAll = NTestAll + 1;
                        if ( I < MainModule.MaskPodsCount )
                        {
                            if ( Operators.CompareString( Semiarea, "", false ) == 0 |
                          Operators.CompareString( Semiarea, "SX", false ) == 0 & SemiAreaLoc == 1 |
                          Operators.CompareString( Semiarea, "DX", false ) == 0 & SemiAreaLoc == 2 )
                            {
                                MovLoc = MxPlains.NewPlain[SA].YPodPosition[I] - MxPlains.OldPlain[SA][I];
                                MovLoc = Math.Round( MovLoc, 3 );
                            } else
                            {
                                MovLoc = 0;
                            }

                            if ( Math.Abs( MovLoc ) <= MainModule.EPSILON )
                            {
                                MxMotion[SA].MotionCups[I].MovInc = 0;
                                MxMotion[SA].MotionCups[I].AbilSend = false;
                            } else
                            {
                                MxMotion[SA].MotionCups[I].MovInc = MovLoc;
                                MxMotion[SA].MotionCups[I].Pos = NTestAll;
                                MxMotion[SA].MotionCups[I].AbilSend = true;
                                MxMotion[SA].MotionCups[I].MovAbs = Math.Round( MxPlains.NewPlain[SA].YPodPosition[I], 3 );
                                MxMotion[SA].MotionCups[I].nTrav = SA + 1;
                                MxMotion[SA].MotionCups[I].nVent = I + 1;
                            }

                            TotMov = TotMov + Math.Abs( MovLoc );
                        }
                    }
                }
            }
        }

        // 20050315 in replacement of Application.DoEvents()
        internal static void DoWaitEvents( int msWait )
        {
            // Pumps window messages until msWait milliseconds have passed, so event handlers can
            // run during the wait. The do-while runs DoEvents at least once, even for 0. The
            // unchecked subtraction keeps the elapsed time correct when TickCount wraps past
            // int.MaxValue.
            int startTime = Environment.TickCount;
            do
            {
                Application.DoEvents();
            } while ( unchecked( Environment.TickCount - startTime ) < msWait );
        }

        /// <summary>
        /// Busy-waits for msWait milliseconds without pumping messages, so the window neither
        /// repaints nor responds meanwhile. Only the subtraction is unchecked, for the same wrap as
        /// in DoWaitEvents.
        /// </summary>
        internal static void Sleep( int msWait )
        {
            checked
            {
                int startTime = Environment.TickCount;
                do
                {
                }             while ( unchecked( Environment.TickCount - startTime ) < msWait );
            }
        }

        // List of RtaBusService Commands in VB
        internal enum RtaCommand
        {
            /// <summary>
            /// Values used as FunctionId of RTABusCommand. cmd1STARTSYNC shares 80 with cmdSTART,
            /// so the two compare equal, and the declaration order does not follow the values.
            /// </summary>
            cmdSAVEPARAM = 3,
            cmdPRESET = 52,
            cmdSETVEL = 54,
            cmdSETACC = 55,
            cmdSCAN = 64,
            cmdSTOPSCAN = 65,
            cmdMOVINC = 66,
            cmdMOVABS = 68,
            cmdORGMOV = 69,
            cmdALMCLR = 74,
            cmdStop = 76,
            cmdClearStop = 77,
            cmdRDSTATUS = 131,
            cmdRDABSPOS = 132,
            cmdRDALARMCODE = 134,
            cmdREMOTESTARTTARGET = 85,
            cmdSTART = 80,
            cmdBITOUT = 75,
            cmdSETPOSLIMIT = 50,
            cmdSETNEGLIMIT = 51,
            cmd1STORESYNC = 86,
            cmd1STARTSYNC = 80,
            // the jog commands of the manual window: jog is a scan, its stop the scan's stop
            cmdJOGN = cmdSCAN,
            cmdJOGSTOP = cmdSTOPSCAN
        }

        internal enum RtaPlusLCommandType
        {
            /// <summary>
            /// Members take the values 0 to 9 in declaration order.
            /// </summary>
            ChangeAddress,
            ChangeCurrent,
            ChangeResolution,
            ChangeEqualizzation,
            ChangeAnswerTime,
            ChangeCoordinateSystem,
            ChangePriority,
            ResetInsegAllarm,
            ChangeInsegAllarmOperation,
            ChangeCurrentStatusStartUp
        }
        internal enum comReturn
        {
            /// <summary>
            /// ComOk is 0 and the others follow in declaration order, so comBadResponse is 15.
            /// </summary>
            ComOk = 0,
            DE,
            OV,
            MPE,
            RSTE,
            OVF,
            OL,
            OS,
            RGOL,
            ORG,
            CNTOVF,
            Wra,
            HrdS,
            comNoresponse,
            comLRCError,
            comBadResponse
        }
    }
}
