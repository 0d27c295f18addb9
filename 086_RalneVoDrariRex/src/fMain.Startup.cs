/*
 * Loads the main form's startup state in three stages that run in a fixed order. First it reads an
 * XML parameter description file into _ServoTypesParametersDescription, one ServoDrive per drive
 * type with its parameters. Next it reads a small XML configuration file that sets the
 * communication kind, the initial task name and the module count, and deletes and rewrites that
 * file if it is broken or incomplete. Last it fills the module selector from the module count. The
 * description is parsed in one forward pass with XmlReader, and element depth decides meaning:
 * depth 1 is a drive type, depth 2 a parameter, and depths 3 and 4 carry the name and the value
 * lists. ConfigFileCreation writes the configuration from the current field values, so those
 * values must be set before it runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using RalneVo.ClassLibraries;
using RalneVo.Base;
using RalneVo.GplIpc.v2;
using RalneVo.SplashAbout.v2;




/*
Features:
Automatic communication with the plant
Communication with single module or multiple modules
Communication with IPC or OLE server
Automatic configuration file generation and transmission if not present at startup
*/



namespace RalneVo.DrariRex
{
    public partial class fMain : Form
    {
        /// <summary>
        /// Integer size settings fixed in their declarations. The constructor in this file does not
        /// change any of them.
        /// </summary>
        private int _CommandSize = 2;
        private int _ServoNameSize = 5120;
        private int _ServoTypeSize = 80;
        private int _ParDataSize = 11400;
        private int _ParValueSize = 30400;
        /// <summary>
        /// Written as a product, this evaluates to 760.
        /// </summary>
        private int _ParValueSingleAxeSize = 190 * 4;
        private int _SingleParUpdateSize = 10;
        /// <summary>
        /// Starts as the default, empty Color and becomes GreenYellow in the first step of the
        /// constructor, before any control is created.
        /// </summary>
        private Color _ParModifiedColor = new Color();
        /// <summary>
        /// This list and _ServoTypesData start empty, and the startup code in this file adds
        /// nothing to them.
        /// </summary>
        private List<ServoDrive> _ServoList = new List<ServoDrive>();
        private List<ServoDrive> _ServoTypesData = new List<ServoDrive>();
        /// <summary>
        /// Filled by the constructor with one ServoDrive per depth-1 element of the description
        /// file, in document order. Each parameter read from the file is then attached to the drive
        /// most recently added. If the load fails partway, the field is replaced with a new empty
        /// list, so a partial set is never kept.
        /// </summary>
        private List<ServoDrive> _ServoTypesParametersDescription = new List<ServoDrive>();
        private RalneVo.SplashAbout.v2.Message _LoadingMessage = new RalneVo.SplashAbout.v2.Message();

        public fMain()
        {

            _ParModifiedColor = Color.GreenYellow;
            // Creates the designer controls. cmbModNumber, which is filled at the end of this
            // constructor, exists only after this call.
            InitializeComponent();
            
            // These cache the kind and depth of the node the reader is on. The nested loops
            // refresh them after each outer Read. When a branch advances the reader by itself, the
            // later tests in the same pass still compare against the cached values while
            // reader.Name already reflects the new node.
            int depth;
            XmlNodeType nodeType;
            XmlReaderSettings settings = new XmlReaderSettings();
            // Declared outside the try so the catch can release the file if parsing throws partway
            // through.
            StreamReader descStream = null;
            try
            {
                settings = new XmlReaderSettings();
                // The description file must sit in the directory returned by
                // RalbeNia.GetDirSystem(). If it is absent, no drive types are loaded and no
                // message is shown.
                string dir = RalbeNia.GetDirSystem() + "\\DrariRex_ParDescription.xml";

                if (File.Exists(dir))
                {

                    StreamReader stream = new StreamReader(dir);
                    descStream = stream;
                    // Created with default settings, so whitespace and comment nodes are reported
                    // as well. Every test below acts only on Element or EndElement nodes, so those
                    // extra nodes pass through without effect.
                    XmlReader reader = XmlReader.Create(stream);
                    // Counts the drive types added so far. servoCount - 1 is the index of the
                    // drive that the next parameter is attached to.
                    int servoCount = 0;
                    ServoDrive servoDrive = new ServoDrive();
                    // Carried across loop passes. It is assigned only when a depth-1 name matches
                    // one of the five known names, so a name matching none of them keeps the type
                    // set last, which is NoServoDrive before the first match.
                    ServoDrive.ServoTypeEnum servoType = ServoDrive.ServoTypeEnum.NoServoDrive;
                    string parName = "";
                    int parHexAddr = 0;
                    // parHexDepVal, enableType and enableInverted are never given any other value
                    // in this file. Every AddParameter call below therefore passes 0, NoEnabled
                    // and false for them.
                    int parHexDepVal = 0;
                    bool enableInverted = false;
                    Parameter.EnableTypeEnum enableType = Parameter.EnableTypeEnum.NoEnabled;
                    Parameter.FormatEnum format = Parameter.FormatEnum.Integer;
                    // valField gathers one string list per Hex or Int block of the current
                    // parameter. val is the list being filled for the block currently being read.
                    List<List<string>> valField = new List<List<string>>();
                    List<string> val = new List<string>();
                    List<Parameter> parametersList = new List<Parameter>();

                    // A single forward pass. The reader never moves back, so each branch below
                    // must consume exactly the nodes of its own element before control returns
                    // here. Otherwise the next parameter or drive would be misread.
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.EndElement)
                        {
                            // Stops at the closing SERVODRIVES tag, and nothing after it is read.
                            // If the root element has another name, the loop simply runs to the
                            // end of the document.
                            if (reader.Name == "SERVODRIVES")
                                break;
                        }
                        depth = reader.Depth;
                        nodeType = reader.NodeType;
                        // Depth 1 is a direct child of the root element and is taken as one drive
                        // type. Its element name is matched against the known types and is also
                        // stored as the drive's name.
                        if (nodeType == XmlNodeType.Element && depth == 1)
                        {
                            // The comparison is exact and case sensitive, so sigmaii would not
                            // select SigmaII.
                            if (reader.Name == "SigmaII")
                                servoType = ServoDrive.ServoTypeEnum.SigmaII;
                            else if (reader.Name == "SigmaVRotary")
                                servoType = ServoDrive.ServoTypeEnum.SigmaVRotary;
                            else if (reader.Name == "SigmaVAnalog")
                                servoType = ServoDrive.ServoTypeEnum.SigmaVAnalog;
                            else if (reader.Name == "SigmaVLinear")
                                servoType = ServoDrive.ServoTypeEnum.SigmaVLinear;
                            else if (reader.Name == "OmronG5")
                                servoType = ServoDrive.ServoTypeEnum.OmronG5;
                            // A drive is created for every depth-1 element, including one whose
                            // name matched none of the five types.
                            servoDrive = new ServoDrive(servoType, reader.Name);
                            this._ServoTypesParametersDescription.Add(servoDrive);
                            servoCount++;
                        }

                        // Depth 2 is one parameter of the current drive. Its element name, minus
                        // its first two characters, carries the parameter address.
                        if (nodeType == XmlNodeType.Element && depth == 2)
                        {
                            string s = reader.Name;
                            // Example: a name whose text from the third character on is 10A gives
                            // "10A", which the hex parse turns into 266. For an OmronG5 drive the
                            // digits are read as decimal, so "100" gives 100. A name of two or
                            // fewer characters leaves nothing to parse, and non-numeric digits
                            // fail the parse. Either case ends in the outer catch.
                            s = s.Substring(2);
                            if (servoType == ServoDrive.ServoTypeEnum.OmronG5)
                                parHexAddr = Int32.Parse(s);
                            else
                                parHexAddr = Int32.Parse(s, System.Globalization.NumberStyles.HexNumber);
                            // Only the first attribute is examined, whatever its name, and it is
                            // compared in lower case, so HEX and Hex both select Hex. A parameter
                            // element with no attributes makes GetAttribute(0) throw, which aborts
                            // the whole load through the outer catch.
                            if (reader.GetAttribute(0).ToLower() == "hex")
                                format = Parameter.FormatEnum.Hex;
                            else if (reader.GetAttribute(0).ToLower() == "intd")
                                format = Parameter.FormatEnum.IntDescribed;
                            else
                                format = Parameter.FormatEnum.Integer;

                            // For a Hex parameter, child nodes are read until this parameter's
                            // closing tag at depth 2. The name comes from Script, and up to four
                            // value blocks come from Hex0 to Hex3.
                            if (format == Parameter.FormatEnum.Hex)
                            {
                                // A fresh outer list for each parameter, because the previous one
                                // has already been handed to AddParameter and must not be changed.
                                valField = new List<List<string>>();
                                while (reader.Read())
                                {
                                    depth = reader.Depth;
                                    nodeType = reader.NodeType;
                                    // The only exit is the parameter's own end tag at depth 2. End
                                    // tags of its children sit at depth 3 or deeper and pass
                                    // through.
                                    if (nodeType == XmlNodeType.EndElement)
                                    {
                                        if (depth == 2)
                                            break;
                                    }
                                    // The text of Script becomes the parameter name. The extra
                                    // Read moves onto the text node. The remaining tests in this
                                    // pass then see that node's empty Name and do not match.
                                    if (nodeType == XmlNodeType.Element && reader.Name == "Script" && depth == 3)
                                    {
                                        reader.Read();
                                        parName = reader.Value;
                                    }
                                    // Each HexN block becomes one list. Entries are appended in
                                    // the order their child elements appear in the file, not by
                                    // the digit in their names. HexScript is just another entry,
                                    // so it lands at index 0 only if it comes first.
                                    if (nodeType == XmlNodeType.Element && reader.Name == "Hex0" && depth == 3)
                                    {
                                        // A new list for each block, since the previous one is
                                        // already stored in valField.
                                        val = new List<string>();
                                        while (reader.Read())
                                        {
                                            depth = reader.Depth;
                                            nodeType = reader.NodeType;
                                            if (nodeType == XmlNodeType.EndElement)
                                            {
                                                // The block's own closing tag at depth 3 completes
                                                // the list. The list is added to valField only at
                                                // this point, so it holds every depth-4 value read
                                                // before the close.
                                                if (depth == 3)
                                                {
                                                    valField.Add(val);
                                                    break;
                                                }
                                            }
                                            // Child values sit one level deeper, at depth 4. For
                                            // each element that matches, the extra Read moves onto
                                            // its text, and that text is appended.
                                            if (nodeType == XmlNodeType.Element && reader.Name == "HexScript" && depth == 4)
                                            {
                                                // After this Read the loop continues from the text
                                                // node. Its next Read reaches the value element's
                                                // end tag at depth 4, which the depth-3 test lets
                                                // pass.
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            // There are sixteen recognised value names, Val0
                                            // through ValF, with hex-digit suffixes. Any other
                                            // child at depth 4 is ignored.
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val0" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val1" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val2" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val3" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val4" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val5" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val6" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val7" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val8" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val9" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValA" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValB" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValC" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValD" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValE" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValF" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                        }
                                    }
                                    // Hex1 is read the same way as Hex0 and becomes the next list
                                    // in valField. Because lists are appended, valField order
                                    // follows the order of the blocks in the file, not the digit
                                    // in the tag.
                                    if (nodeType == XmlNodeType.Element && reader.Name == "Hex1" && depth == 3)
                                    {
                                        // A fresh list again, so the lists gathered for Hex0 and
                                        // Hex1 are separate objects.
                                        val = new List<string>();
                                        while (reader.Read())
                                        {
                                            depth = reader.Depth;
                                            nodeType = reader.NodeType;
                                            if (nodeType == XmlNodeType.EndElement)
                                            {
                                                if (depth == 3)
                                                {
                                                    valField.Add(val);
                                                    break;
                                                }
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "HexScript" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val0" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val1" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val2" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val3" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val4" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val5" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val6" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val7" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val8" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val9" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValA" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValB" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValC" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValD" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValE" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValF" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                        }
                                    }
                                    // Hex2 is read exactly like the blocks before it and is
                                    // appended after whatever lists are already in valField.
                                    if (nodeType == XmlNodeType.Element && reader.Name == "Hex2" && depth == 3)
                                    {
                                        val = new List<string>();
                                        while (reader.Read())
                                        {
                                            depth = reader.Depth;
                                            nodeType = reader.NodeType;
                                            if (nodeType == XmlNodeType.EndElement)
                                            {
                                                if (depth == 3)
                                                {
                                                    valField.Add(val);
                                                    break;
                                                }
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "HexScript" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val0" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val1" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val2" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val3" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val4" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val5" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val6" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val7" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val8" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val9" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValA" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValB" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValC" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValD" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValE" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValF" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                        }
                                    }
                                    // Hex3 is the last block name recognised. A Hex4 or later
                                    // element at depth 3 is passed over, and its depth-4 children
                                    // match nothing in the enclosing loop.
                                    if (nodeType == XmlNodeType.Element && reader.Name == "Hex3" && depth == 3)
                                    {
                                        val = new List<string>();
                                        while (reader.Read())
                                        {
                                            depth = reader.Depth;
                                            nodeType = reader.NodeType;

                                            if (nodeType == XmlNodeType.EndElement)
                                            {
                                                if (depth == 3)
                                                {
                                                    valField.Add(val);
                                                    break;
                                                }
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "HexScript" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val0" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val1" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val2" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val3" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val4" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val5" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val6" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val7" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val8" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val9" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValA" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValB" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValC" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValD" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValE" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "ValF" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (format == Parameter.FormatEnum.IntDescribed)
                            {
                                // An IntDescribed parameter follows the same outer pattern as Hex,
                                // but with a single Int0 block that holds up to fifty named
                                // values, Val0 through Val49.
                                valField = new List<List<string>>();
                                while (reader.Read())
                                {
                                    depth = reader.Depth;
                                    nodeType = reader.NodeType;
                                    if (nodeType == XmlNodeType.EndElement)
                                    {
                                        if (depth == 2)
                                            break;
                                    }
                                    // The name is taken from Script the same way as for Hex
                                    // parameters.
                                    if (nodeType == XmlNodeType.Element && reader.Name == "Script" && depth == 3)
                                    {
                                        reader.Read();
                                        parName = reader.Value;
                                    }
                                    // Only Int0 is recognised. Any other block name at depth 3 is
                                    // passed over, together with its children.
                                    if (nodeType == XmlNodeType.Element && reader.Name == "Int0" && depth == 3)
                                    {
                                        val = new List<string>();
                                        // An empty string goes in at index 0 before any value, so
                                        // the first value read lands at index 1. For example, Val0
                                        // followed by Val1 gives the list "", Val0's text, Val1's
                                        // text.
                                        val.Add("");
                                        while (reader.Read())
                                        {
                                            depth = reader.Depth;
                                            nodeType = reader.NodeType;
                                            if (nodeType == XmlNodeType.EndElement)
                                            {
                                                if (depth == 3)
                                                {
                                                    // The finished list is stored when Int0 closes.
                                                    // valField therefore normally holds one list for
                                                    // this format.
                                                    valField.Add(val);
                                                    break;
                                                }
                                            }
                                            // Values are appended in file order. The number in the
                                            // tag name does not set the position.
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val0" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val1" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val2" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val3" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val4" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val5" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val6" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val7" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val8" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val9" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            // The names continue in decimal from Val10 to Val49,
                                            // unlike the hex-digit suffixes used inside Hex
                                            // blocks.
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val10" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val11" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val12" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val13" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val14" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val15" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val16" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val17" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val18" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val19" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val20" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val21" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val22" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val23" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val24" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val25" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val26" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val27" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val28" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val29" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val30" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val31" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val32" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val33" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val34" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val35" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val36" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val37" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val38" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val39" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val40" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val41" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val42" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val43" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val44" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val45" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val46" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val47" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val48" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                            // Val49 is the last recognised name. With one element
                                            // per name, a block holds at most 51 entries, counting
                                            // the leading empty one.
                                            if (nodeType == XmlNodeType.Element && reader.Name == "Val49" && depth == 4)
                                            {
                                                reader.Read();
                                                val.Add(reader.Value);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An Integer parameter has no child blocks. This Read moves to the
                                // node after the start tag, normally its text, and that node's
                                // value becomes the name. valField is left empty, so AddParameter
                                // receives no value lists.
                                reader.Read();
                                parName = reader.Value;
                                valField = new List<List<string>>();
                            }
                            enableInverted = false;
                            // Attaches the parameter to the last drive added. servoCount is at
                            // least 1 here, because any depth-2 element lies inside a depth-1
                            // element that has already been handled. parHexDepVal is passed twice,
                            // in the second and fourth positions.
                            _ServoTypesParametersDescription[servoCount - 1].AddParameter(parHexAddr, parHexDepVal, enableType, parHexDepVal, parName, enableInverted, format, valField);
                        }
                    }
                    // The stream is released here when parsing ends normally. After an
                    // exception, the catch closes it.
                    stream.Close();
                    stream.Dispose();
                    reader.Close();
                }
            }
            catch
            {
                // Releases the file only if it was opened. A failure before the StreamReader is
                // created leaves nothing to close.
                if (descStream != null)
                    descStream.Dispose();
                // Discards any drives added before the failure, so a partly read file loads
                // nothing at all.
                this._ServoTypesParametersDescription = new List<ServoDrive>();
                // The message is shown during construction, and the constructor then continues
                // with the configuration step.
                MessageBox.Show("DrariRex_ParDescription.xml file loading failed");
            }
            
            
            // Defaults used when a setting is missing or unreadable. They are also what
            // ConfigFileCreation writes when no configuration file exists.
            _gplComm = CommType.OLE;
            _appInitTask = "MAIN.DrariRexOLEManagement";
            _modules = 1;

            // Each flag is set when its setting is found. Any flag still false after reading makes
            // the file be rewritten.
            bool gplCom = false;
            bool intTask = false;
            bool modulesNumber = false;

            // The path must be set before ConfigFileCreation runs, because that method writes to
            // it.
            _configFilePath = RalbeNia.GetDirSystem() + "\\DrariRex.xconf";
            if (File.Exists(_configFilePath))
            {
                settings = new XmlReaderSettings();
                StreamReader stream = new StreamReader(_configFilePath);
                // Elements are matched by name at any depth, so the nesting that
                // ConfigFileCreation writes is not checked when the file is read back.
                XmlReader reader = XmlReader.Create(stream);
                try
                {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "gplComm")
                    {
                        // Moves onto the element's text. The switch is exact and case sensitive:
                        // only OLE and IPC are recognised, and anything else, including ole or an
                        // empty value, gives OLE.
                        reader.Read();
                        // Cosi, se il "value" del nodo è scorretto, viene modificato dalla catch con OLE (valore di default)
                        try
                        {
                            switch (reader.Value)
                            {
                                case "OLE":
                                    _gplComm = CommType.OLE;
                                    break;
                                case "IPC":
                                    _gplComm = CommType.IPC;
                                    break;
                                default:
                                    _gplComm = CommType.OLE;
                                    break;
                            }
                        }
                        catch
                        {
                            _gplComm = CommType.OLE;
                        }
                        gplCom = true;
                    }
                    else if (reader.NodeType == XmlNodeType.Element && reader.Name == "initTask")
                    {
                        reader.Read();
                        // Cosi, se il "value" del nodo è scorretto, viene modificato dalla catch con OLE (valore di default)
                        try
                        {
                            // The text is taken as written, with no trimming or checking.
                            _appInitTask = reader.Value;
                        }
                        catch
                        {
                            _appInitTask = "MAIN.DrariRexOLEManagement";
                        }
                        intTask = true;
                    }
                    // Although this is a plain if rather than else if, a node matched by the
                    // branches above has already moved the reader onto a text node, so this test
                    // cannot match that same element as well.
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "modulesNumber")
                    {
                        reader.Read();
                        try
                        {
                            // Text that is not numeric, or that overflows Int32, falls back to 1.
                            // Zero or a negative number also falls back to 1.
                            _modules = Convert.ToInt32(reader.Value);
                            if (_modules < 1)
                                _modules = 1;
                        }
                        catch
                        {
                            _modules = 1;
                        }
                        // If a setting appears more than once, the last occurrence wins. The flags
                        // record only that a setting was present.
                        modulesNumber = true;
                    }
                }
                }
                catch
                {
                    // A malformed file is rebuilt below.
                    gplCom = false;
                }
                // Closed before the delete below, which could not remove a file this process still
                // holds open.
                stream.Close();
                stream.Dispose();
                reader.Close();

                // Controllo file di configurazione
                if (!gplCom || !intTask || !modulesNumber)
                {
                    // Cancello il file e lo ricreo nel seguente modo
                    File.Delete(_configFilePath);
                    // The file is rebuilt from the current field values, so any setting read
                    // before a gap or failure is kept. Example: a file with gplComm IPC and
                    // modulesNumber 4 but no initTask is rewritten with IPC, the default task name
                    // and 4.
                    ConfigFileCreation();
                }
            }
            else
            {
                // Creo il file nel seguente modo
                ConfigFileCreation();
            }
            
            
            // Utilizzare il numero di moduli
            for (int i = 0; i < _modules; i++)
            {
                // Labels count from zero: with _modules equal to 3, the items are Module 0:,
                // Module 1: and Module 2:.
                cmbModNumber.Items.Add("Module " + i.ToString() + ":");
            }
            // This needs at least one entry; _modules is at least 1.
            cmbModNumber.SelectedIndex = 0;
            // _modNumber starts at 0, matching the first item.
            _modNumber = cmbModNumber.SelectedIndex;
            // The handler is subscribed only after SelectedIndex is set, so setting the initial
            // selection does not run it during construction.
            cmbModNumber.SelectedIndexChanged += new EventHandler(cmbModNumber_SelectedIndexChanged);
        }

        





        /// <summary>
        /// Writes a new configuration file at _configFilePath from the current _gplComm,
        /// _appInitTask and _modules values, replacing any file already there. The path and the
        /// three fields must be set first. The constructor does this before both of its calls.
        /// </summary>
        private void ConfigFileCreation()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            // Indenting puts each element on its own line, so the file can be edited by hand.
            settings.Indent = true;
            settings.ConformanceLevel = ConformanceLevel.Auto;
            XmlWriter writer = XmlWriter.Create(_configFilePath, settings);
            XmlDocument doc = new XmlDocument();

            // The declaration is written explicitly as the first node, ahead of the root element.
            writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            // Layout: Configuration holds appConfiguration, with gplComm and initTask, and
            // plantConfiguration, with modulesNumber. Each group starts with an XML comment.
            writer.WriteStartElement("Configuration");

            writer.WriteStartElement("appConfiguration");
            writer.WriteComment("Configurazione dell'applicazione");

            writer.WriteStartElement("gplComm");
            // Writes OLE or IPC, the exact text the reader switches on (the value has more than one
            // name, so ToString could give another).
            writer.WriteString(_gplComm == CommType.IPC ? "IPC" : "OLE");
            writer.WriteEndElement(); //gplComm

            writer.WriteStartElement("initTask");
            // Written exactly as held, and the constructor reads it back unchanged, so the task
            // name round-trips as is.
            writer.WriteString(_appInitTask.ToString());
            writer.WriteEndElement(); //initTask

            writer.WriteEndElement(); //appConfiguration

            writer.WriteStartElement("plantConfiguration");
            writer.WriteComment("Configurazione dell'impianto");
            
            writer.WriteStartElement("modulesNumber");
            // Written as a decimal integer, the form Convert.ToInt32 accepts when the file is read
            // back. The constructor keeps the value at 1 or more.
            writer.WriteString(_modules.ToString());
            writer.WriteEndElement(); //modulesNumber

            
            writer.WriteEndElement(); //plantConfiguration
            writer.WriteEndElement(); //Configuration
            doc.Save(writer);
            // Close flushes the buffered output, and the file is complete on disk only after this
            // call.
            writer.Close(); 
        }
    }



      
}
