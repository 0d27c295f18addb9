using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using RalneVo.ClassLibraries;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

/*
The exchange with the plant. The program writes a command, the plant's task answers and the
program's timer (50 ms) takes the answer:
 1 connect: the drives' names and types, and for each drive type the plant's parameters
   (number, size, enable type; the list ends at the first size 0)
 2 get the values of every drive          3 get the values of one drive
 4 set the values of every drive          5 set the values of one drive
 6 set one parameter of one drive
Drives are numbered from 1 on the plant; the list ends at the first place of type 0.
OLE: the variables below sit beside the init function (the initTask path, in the selected
module); the program writes Command and the plant's task puts it back to 0 when done, with
Errors (0: none). DrivesParamInfo: a row a parameter place, three columns (number, size, enable)
a drive type; ParamMatrix: a row a parameter place, a column a drive; SelectedAxis: the drive of
commands 3 and 5; after a set, ConfirmSetOptions holds the plant's answer (0 done, else the new
values take effect after power on).
IPC: channels "DrariRex.<module>.<name>"; commands go on UpLink (Send(0, command)). Every integer
is two shorts, low word first; names are 256-byte fields. Commands 3 and 5: the plant asks the
drive on DownAxeIndexRequest and gets its number on UpDataAxeSelected. Sets are answered on
DownConfirmSetParams: the plant's answer and the drive number (0: all).
*/

namespace RalneVo.DrariRex
{
    using GplIpc = RalneVo.GplIpc.v2.GplIpc;

    public partial class fMain : Form
    {
        private const int _NAMEBYTES = 256;

        #region connect, get and set
        private void Connect()
        {
            _ServoName = null;
            _ServoType = null;
            _ParData = null;
            _ServoTypeReceived = false;
            switch(_gplComm)
            {
                case CommType.AlbatrosOLE:
                    try
                    {
                        LinkOLEVariables();
                        if(!_OLEInitFunction.Running)
                            _OLEInitFunction.Start();
                    }
                    catch(Exception ex)
                    {
                        MessageBox.Show("Connection to the plant failed: " + ex.Message);
                        return;
                    }
                    StartOLECommand(1, "Connecting...");
                    break;
                case CommType.TcpClient:
                    OpenIpcChannels();
                    StartIpcCommand(1, "Connecting...");
                    break;
            }
        }

        private void GetParameters()
        {
            if(_gplComm == CommType.AlbatrosOLE)
                StartOLECommand(2, "Reading Parameters...");
            else
                StartIpcCommand(2, "Reading Parameters...");
        }

        private void GetSingleAxeParameters(int servo)
        {
            _ServoSelectedForSendOrReceive = servo;
            if(_gplComm == CommType.AlbatrosOLE)
            {
                _OLESelectedAxis.Value = servo + 1;
                StartOLECommand(3, "Reading Parameters...");
            }
            else
                StartIpcCommand(3, "Reading Parameters...");
        }

        private void SetParameters()
        {
            if(_gplComm == CommType.AlbatrosOLE)
            {
                for(int s = 0; s < _ServoList.Count; s++)
                    WriteOLEValues(s);
                StartOLECommand(4, "Sending Parameters...");
            }
            else
            {
                _ParValue = new short[_ParValueSize];
                for(int s = 0; s < _ServoList.Count; s++)
                    PutValues(_ServoList[s], _ParValue, s * _PARNUMBER);
                StartIpcCommand(4, "Sending Parameters...");
                _UpDataGplIpc.SendData(0, ref _ParValue[0], _ParValueSize);
            }
        }

        /// <summary>Over OLE only: over IPC the set of one drive is told by command 5 and led by the plant (timerIPC_Tick).</summary>
        private void SetSingleAxeParameters(int servo)
        {
            WriteOLEValues(servo);
            _OLESelectedAxis.Value = servo + 1;
            StartOLECommand(5, "Sending Parameters...");
        }

        private void LinkOLEVariables()
        {
            string group = _appInitTask.Substring(0, _appInitTask.LastIndexOf('.') + 1);
            _OLEInitFunction = (AlbyFunction)OLEDevice(_appInitTask);
            _OLECommand = (AlbySimpleVariable.Integer)OLEDevice(group + "Command");
            _OLEDrivesType = (AlbyVector.IntegerVector)OLEDevice(group + "DrivesType");
            _OLEDrivesName = (AlbyVector.StringVector)OLEDevice(group + "DrivesName");
            _OLEDrivesParamInfo = (AlbyMatrix)OLEDevice(group + "DrivesParamInfo");
            _OLEParamMatrix = (AlbyMatrix)OLEDevice(group + "ParamMatrix");
            _OLESelectedAxis = (AlbySimpleVariable.Integer)OLEDevice(group + "SelectedAxis");
            _OLEParToUpdate = (AlbyVector.IntegerVector)OLEDevice(group + "ParToUpdate");
            _OLEConfirmSetOptions = (AlbySimpleVariable.Integer)OLEDevice(group + "ConfirmSetOptions");
            _OLEErrors = (AlbySimpleVariable.Integer)OLEDevice(group + "Errors");
        }

        private AlbyDevice OLEDevice(string path)
        {
            AlbyConfiguration.MissingElement missing;
            AlbyDevice device = albatros.Configuration.GetDevice(new AlbyConfigurationDevicePath(_modNumber + "." + path), out missing);
            if(device == null)
                throw new Exception(path + ": " + missing + " not found");
            return device;
        }

        private void StartOLECommand(int command, string message)
        {
            _LastCommand = command;
            DisableAllCommandButtons();
            _LoadingMessage.Text = message;
            _LoadingMessage.Show();
            timerOLE.Start();
            _OLECommand.Value = command;
        }

        private void OpenIpcChannels()
        {
            if(_UpLinkGplIpc != null)
                return;
            _Clipper = RalbeNia.IsClipperHW();
            _UpLinkGplIpc = IpcChannel("UpLink");
            _DownServoNameGplIpc = IpcChannel("DownServoName");
            _DownServoTypeGplIpc = IpcChannel("DownServoType");
            _DownParDataGplIpc = IpcChannel("DownParData");
            _DownParValueGplIpc = IpcChannel("DownParValue");
            _DownParValueSingleAxeGplIpc = IpcChannel("DownParValueSingleAxe");
            _DownAxeIndexRequestGplIpc = IpcChannel("DownAxeIndexRequest");
            _UpDataGplIpc = IpcChannel("UpData");
            _UpDataSingleAxeGplIpc = IpcChannel("UpDataSingleAxe");
            _UpDataAxeSelectedGplIpc = IpcChannel("UpDataAxeSelected");
            _UpDataSingleParGplIpc = IpcChannel("UpDataSinglePar");
            _DownConfirmSetParams = IpcChannel("DownConfirmSetParams");
            timerIPC.Start();
        }

        private GplIpc IpcChannel(string name)
        {
            GplIpc channel = new GplIpc(_Clipper);
            channel.SetName("DrariRex." + _modNumber + "." + name);
            return channel;
        }

        private void StartIpcCommand(int command, string message)
        {
            DisableAllCommandButtons();
            _LoadingMessage.Text = message;
            _LoadingMessage.Show();
            _Command = new short[2] { (short)command, 0 };
            _LastCommand = command;
            _UpLinkGplIpc.Send(0, command);
        }

        private void timerOLE_Tick(object sender, EventArgs e)
        {
            if(_OLECommand.Value != 0)
                return;
            timerOLE.Stop();
            int command = _LastCommand;
            EndCommand();
            if(_OLEErrors.Value != 0)
            {
                MessageBox.Show("The plant answered with error " + _OLEErrors.Value);
                return;
            }
            switch(command)
            {
                case 1:
                    string[] names = new string[_SERVONUMBER];
                    int[] types = new int[_SERVONUMBER];
                    for(int s = 0; s < _SERVONUMBER && s < _OLEDrivesType.RowsCount; s++)
                    {
                        types[s] = _OLEDrivesType[(ushort)s].Value;
                        names[s] = s < _OLEDrivesName.RowsCount ? _OLEDrivesName[(ushort)s].Value : "";
                    }
                    int[] info = new int[_SERVODRIVETYPES * _PARNUMBER * _INFONUMBER];
                    for(int p = 0; p < _PARNUMBER && p < _OLEDrivesParamInfo.RowsCount; p++)
                        for(int c = 0; c < _SERVODRIVETYPES * _INFONUMBER && c < _OLEDrivesParamInfo.ColumnsCount; c++)
                            info[((c / _INFONUMBER) * _PARNUMBER + p) * _INFONUMBER + c % _INFONUMBER] = Convert.ToInt32(_OLEDrivesParamInfo[(ushort)p, (ushort)c]);
                    BuildServoList(names, types, info);
                    break;
                case 2:
                    for(int s = 0; s < _ServoList.Count; s++)
                        ReadOLEValues(s);
                    ShowSelectedServo();
                    break;
                case 3:
                    ReadOLEValues(_ServoSelectedForSendOrReceive);
                    ShowSelectedServo();
                    break;
                case 4:
                case 5:
                case 6:
                    SetConfirmed(_OLEConfirmSetOptions.Value, command == 4 ? 0 : command == 5 ? _OLESelectedAxis.Value : _OLEParToUpdate[0].Value, command);
                    break;
            }
        }

        private void ReadOLEValues(int servo)
        {
            List<Parameter> pars = _ServoList[servo].GetParameters();
            for(int p = 0; p < pars.Count && p < _OLEParamMatrix.RowsCount && servo < _OLEParamMatrix.ColumnsCount; p++)
            {
                pars[p].Value = Convert.ToInt32(_OLEParamMatrix[(ushort)p, (ushort)servo]);
                pars[p].Modified = false;
            }
        }

        private void WriteOLEValues(int servo)
        {
            List<Parameter> pars = _ServoList[servo].GetParameters();
            for(int p = 0; p < pars.Count && p < _OLEParamMatrix.RowsCount && servo < _OLEParamMatrix.ColumnsCount; p++)
                _OLEParamMatrix[(ushort)p, (ushort)servo] = pars[p].Value;
        }

        private void timerIPC_Tick(object sender, EventArgs e)
        {
            int request;
            switch(_LastCommand)
            {
                case 1:
                    if(_ServoName == null)
                        _ServoName = TestIpc(_DownServoNameGplIpc, _ServoNameSize);
                    if(_ServoType == null)
                        _ServoType = TestIpc(_DownServoTypeGplIpc, _ServoTypeSize);
                    _ServoTypeReceived = _ServoType != null;
                    if(_ParData == null)
                        _ParData = TestIpc(_DownParDataGplIpc, _ParDataSize);
                    if(_ServoName != null && _ServoTypeReceived && _ParData != null)
                    {
                        EndCommand();
                        byte[] bytes = new byte[_ServoNameSize * 2];
                        Buffer.BlockCopy(_ServoName, 0, bytes, 0, bytes.Length);
                        string[] names = new string[_SERVONUMBER];
                        int[] types = new int[_SERVONUMBER];
                        for(int s = 0; s < _SERVONUMBER; s++)
                        {
                            int end = Array.IndexOf(bytes, (byte)0, s * _NAMEBYTES, _NAMEBYTES);
                            names[s] = Encoding.UTF8.GetString(bytes, s * _NAMEBYTES, (end < 0 ? (s + 1) * _NAMEBYTES : end) - s * _NAMEBYTES);
                            types[s] = IntAt(_ServoType, s);
                        }
                        int[] info = new int[_ParDataSize / 2];
                        for(int i = 0; i < info.Length; i++)
                            info[i] = IntAt(_ParData, i);
                        BuildServoList(names, types, info);
                    }
                    break;
                case 2:
                    _ParValue = TestIpc(_DownParValueGplIpc, _ParValueSize);
                    if(_ParValue != null)
                    {
                        EndCommand();
                        for(int s = 0; s < _ServoList.Count; s++)
                            TakeValues(_ServoList[s], _ParValue, s * _PARNUMBER);
                        ShowSelectedServo();
                    }
                    break;
                case 3:
                case 5:
                    if(_DownAxeIndexRequestGplIpc.Test(out request))
                    {
                        _UpDataAxeSelectedGplIpc.Send(0, _ServoSelectedForSendOrReceive + 1);
                        if(_LastCommand == 5)
                        {
                            _ParValueSingleAxe = new short[_ParValueSingleAxeSize];
                            PutValues(_ServoList[_ServoSelectedForSendOrReceive], _ParValueSingleAxe, 0);
                            _UpDataSingleAxeGplIpc.SendData(0, ref _ParValueSingleAxe[0], _ParValueSingleAxeSize);
                        }
                    }
                    if(_LastCommand == 3)
                    {
                        _ParValueSingleAxe = TestIpc(_DownParValueSingleAxeGplIpc, _ParValueSingleAxeSize);
                        if(_ParValueSingleAxe != null)
                        {
                            EndCommand();
                            TakeValues(_ServoList[_ServoSelectedForSendOrReceive], _ParValueSingleAxe, 0);
                            ShowSelectedServo();
                        }
                        break;
                    }
                    goto case 4;
                case 4:
                case 6:
                    short[] confirm = TestIpc(_DownConfirmSetParams, 4);
                    if(confirm != null)
                    {
                        int command = _LastCommand;
                        EndCommand();
                        SetConfirmed(IntAt(confirm, 0), IntAt(confirm, 1), command);
                    }
                    break;
            }
        }

        private static short[] TestIpc(GplIpc channel, int size)
        {
            short[] data = new short[size];
            return channel.TestData(ref data[0], size) ? data : null;
        }

        private static int IntAt(short[] data, int index)
        {
            return (ushort)data[2 * index] | (data[2 * index + 1] << 16);
        }

        private void TakeValues(ServoDrive servo, short[] data, int first)
        {
            List<Parameter> pars = servo.GetParameters();
            for(int p = 0; p < pars.Count && p < _PARNUMBER; p++)
            {
                pars[p].Value = IntAt(data, first + p);
                pars[p].Modified = false;
            }
        }

        private void PutValues(ServoDrive servo, short[] data, int first)
        {
            List<Parameter> pars = servo.GetParameters();
            for(int p = 0; p < pars.Count && p < _PARNUMBER; p++)
            {
                data[2 * (first + p)] = (short)(pars[p].Value & 0xFFFF);
                data[2 * (first + p) + 1] = (short)(pars[p].Value >> 16);
            }
        }

        /// <summary>
        /// The plant set the values (command 4: every drive; 5: drive number servo; 6: the parameter
        /// of the grid's row in drive number servo): they are no more marked as modified.
        /// </summary>
        private void SetConfirmed(int option, int servo, int command)
        {
            _ConfirmSetOption = option;
            _ConfirmAxeIndex = servo;
            for(int s = 0; s < _ServoList.Count; s++)
            {
                if(command != 4 && s != servo - 1)
                    continue;
                List<Parameter> pars = _ServoList[s].GetParameters();
                for(int p = 0; p < pars.Count; p++)
                    if(command != 6 || p == _CellRowIndex)
                        pars[p].Modified = false;
            }
            ShowSelectedServo();
            if(_ConfirmSetOption != 0)
                MessageBox.Show("Parameters set: switch the ServoDrives off and on to enable them.");
        }

        private void EndCommand()
        {
            _LastCommand = 0;
            _LoadingMessage.Close();
            EnableCommandButtons();
        }

        /// <summary>
        /// Makes the drive list from the plant's answer to command 1: a drive type's parameters are
        /// those the plant names, with the texts and format of the description file.
        /// </summary>
        private void BuildServoList(string[] names, int[] types, int[] info)
        {
            _ServoTypesData = new List<ServoDrive>();
            for(int t = 1; t <= _SERVODRIVETYPES; t++)
            {
                ServoDrive typeData = new ServoDrive((ServoDrive.ServoTypeEnum)t, ((ServoDrive.ServoTypeEnum)t).ToString());
                ServoDrive description = _ServoTypesParametersDescription.Find(d => d.ServoType == typeData.ServoType);
                for(int p = 0; p < _PARNUMBER; p++)
                {
                    int at = ((t - 1) * _PARNUMBER + p) * _INFONUMBER;
                    if(info[at + 1] == 0)
                        break;
                    Parameter parDescription = description == null ? null : description.GetParameters().Find(d => d.Name == info[at]);
                    if(parDescription == null)
                        typeData.AddParameter(info[at], info[at + 1], (Parameter.EnableTypeEnum)info[at + 2], 0, "", false, Parameter.FormatEnum.Integer, new List<List<string>>());
                    else
                        typeData.AddParameter(info[at], info[at + 1], (Parameter.EnableTypeEnum)info[at + 2], 0, parDescription.Description, parDescription.EnableInverted, parDescription.ParameterFormat, parDescription.HexDescription);
                }
                _ServoTypesData.Add(typeData);
            }
            _ServoList = new List<ServoDrive>();
            for(int s = 0; s < _SERVONUMBER && types[s] > 0 && types[s] <= _SERVODRIVETYPES; s++)
            {
                ServoDrive servo = new ServoDrive((ServoDrive.ServoTypeEnum)types[s], names[s]);
                foreach(Parameter par in _ServoTypesData[types[s] - 1].GetParameters())
                    servo.AddParameter(par.Name, par.Size, par.EnableType, par.Value, par.Description, par.EnableInverted, par.ParameterFormat, par.HexDescription);
                _ServoList.Add(servo);
            }
            cmbServoNumber.SelectedIndexChanged -= new EventHandler(cmbServoNumber_SelectedIndexChanged);
            cmbServoNumber.Items.Clear();
            for(int s = 0; s < _ServoList.Count; s++)
                cmbServoNumber.Items.Add((s + 1).ToString() + ": " + _ServoList[s].Name);
            cmbServoNumber.SelectedIndexChanged += new EventHandler(cmbServoNumber_SelectedIndexChanged);
            cmbServoNumber.Visible = txtServoType.Visible = sepServo.Visible = _ServoList.Count > 0;
            EnableCommandButtons();
            parList.Rows.Clear();
            if(_ServoList.Count > 0)
                cmbServoNumber.SelectedIndex = 0;
        }

        private void ShowSelectedServo()
        {
            if(cmbServoNumber.SelectedIndex >= 0)
                cmbServoNumber_SelectedIndexChanged(cmbServoNumber, EventArgs.Empty);
        }

        private void DisableAllCommandButtons()
        {
            foreach(ToolStripItem item in new ToolStripItem[] { cmdConnect, menuConnect, cmdViewFile, menuView, cmdGetParam, menuGetPar, cmdGetSingleAxeParam, menuGetSingleAxeParamToolStripMenuItem,
                cmdSetParam, menuSetPar, cmdSetSingleAxeParam, menuSetSingleAxeParamToolStripMenuItem, cmdReadFile, menuReadFromFile, cmdSaveFile, menuSave, cmdCopyPar, menuCopy })
                item.Enabled = false;
            cmbServoNumber.Enabled = cmbModNumber.Enabled = false;
        }

        /// <summary>Connect and view always; the drive commands once the plant has named its drives.</summary>
        private void EnableCommandButtons()
        {
            bool servos = _ServoList.Count > 0;
            foreach(ToolStripItem item in new ToolStripItem[] { cmdGetParam, menuGetPar, cmdGetSingleAxeParam, menuGetSingleAxeParamToolStripMenuItem,
                cmdSetParam, menuSetPar, cmdSetSingleAxeParam, menuSetSingleAxeParamToolStripMenuItem, cmdReadFile, menuReadFromFile, cmdSaveFile, menuSave, cmdCopyPar, menuCopy })
                item.Enabled = servos;
            cmdConnect.Enabled = menuConnect.Enabled = cmdViewFile.Enabled = menuView.Enabled = true;
            cmbServoNumber.Enabled = cmbModNumber.Enabled = true;
        }

        private void cmbModNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Another module: its drives are reached anew by Connect.
            _modNumber = cmbModNumber.SelectedIndex;
            timerIPC.Stop();
            timerOLE.Stop();
            _UpLinkGplIpc = null;
            _LastCommand = 0;
            BuildServoList(new string[_SERVONUMBER], new int[_SERVONUMBER], new int[_SERVODRIVETYPES * _PARNUMBER * _INFONUMBER]);
        }
        #endregion

        #region files
        private void SaveParameters()
        {
            saveXMLFileDialog.Filter = "XML files (*.xml)|*.xml";
            if(cmbServoNumber.SelectedIndex >= 0 && saveXMLFileDialog.ShowDialog() == DialogResult.OK)
                SaveParameterFile(saveXMLFileDialog.FileName);
        }

        private void ReadParameters()
        {
            openXMLFileDialog.Filter = "XML files (*.xml)|*.xml";
            if(cmbServoNumber.SelectedIndex >= 0 && openXMLFileDialog.ShowDialog() == DialogResult.OK)
                ReadParameterFile(openXMLFileDialog.FileName);
        }

        private void ViewParameters()
        {
            openXMLFileDialog.Filter = "XML files (*.xml)|*.xml";
            if(openXMLFileDialog.ShowDialog() == DialogResult.OK)
                ViewParameterFile(openXMLFileDialog.FileName);
        }

        /// <summary>
        /// A parameter set file holds one drive: &lt;ServoDrive Type="SigmaII" Name="..."&gt; with a
        /// &lt;Parameter Name="..." Size="..." EnableType="..."&gt;value&lt;/Parameter&gt; each.
        /// </summary>
        private void SaveParameterFile(string fileName)
        {
            ServoDrive servo = _ServoList[cmbServoNumber.SelectedIndex];
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("ServoDrive");
            root.SetAttribute("Type", servo.ServoType.ToString());
            root.SetAttribute("Name", servo.Name);
            foreach(Parameter par in servo.GetParameters())
            {
                XmlElement element = doc.CreateElement("Parameter");
                element.SetAttribute("Name", par.Name.ToString());
                element.SetAttribute("Size", par.Size.ToString());
                element.SetAttribute("EnableType", par.EnableType.ToString());
                element.InnerText = par.Value.ToString();
                root.AppendChild(element);
            }
            doc.AppendChild(root);
            doc.Save(fileName);
        }

        private static XmlElement LoadParameterFile(string fileName, out ServoDrive.ServoTypeEnum type)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            type = (ServoDrive.ServoTypeEnum)Enum.Parse(typeof(ServoDrive.ServoTypeEnum), doc.DocumentElement.GetAttribute("Type"));
            return doc.DocumentElement;
        }

        /// <summary>Takes the values of a file of the same drive type into the selected drive (marked as modified).</summary>
        private void ReadParameterFile(string fileName)
        {
            ServoDrive servo = _ServoList[cmbServoNumber.SelectedIndex];
            ServoDrive.ServoTypeEnum type;
            XmlElement root = LoadParameterFile(fileName, out type);
            if(type != servo.ServoType)
            {
                MessageBox.Show("The file holds the parameters of a " + type + " ServoDrive, not of a " + servo.ServoType + ".");
                return;
            }
            List<Parameter> pars = servo.GetParameters();
            foreach(XmlElement element in root.GetElementsByTagName("Parameter"))
            {
                int index = pars.FindIndex(p => p.Name == Convert.ToInt32(element.GetAttribute("Name")));
                if(index >= 0)
                    servo.UpdateParameter(index, Convert.ToInt32(element.InnerText));
            }
            ShowSelectedServo();
        }

        /// <summary>Shows a file's parameters read-only, with the texts of its drive type; no drive is selected meanwhile.</summary>
        private void ViewParameterFile(string fileName)
        {
            XmlElement root = LoadParameterFile(fileName, out _viewOnlyServoType);
            ServoDrive description = _ServoTypesParametersDescription.Find(d => d.ServoType == _viewOnlyServoType);
            cmbServoNumber.SelectedIndexChanged -= new EventHandler(cmbServoNumber_SelectedIndexChanged);
            cmbServoNumber.SelectedIndex = -1;
            cmbServoNumber.SelectedIndexChanged += new EventHandler(cmbServoNumber_SelectedIndexChanged);
            txtServoType.Text = _viewOnlyServoType.ToString();
            cmdCopyPar.Enabled = menuCopy.Enabled = false;
            InitializeTableReadOnly();
            LoadColumnsWidth(true);
            foreach(XmlElement element in root.GetElementsByTagName("Parameter"))
            {
                int name = Convert.ToInt32(element.GetAttribute("Name"));
                int value = Convert.ToInt32(element.InnerText);
                Parameter par = description == null ? null : description.GetParameters().Find(p => p.Name == name);
                string text = value.ToString();
                if(par != null && par.ParameterFormat == Parameter.FormatEnum.Hex)
                    text = (_viewOnlyServoType == ServoDrive.ServoTypeEnum.OmronG5 ? Create6DigitHexParameter(value.ToString("X")) : Create4DigitHexParameter(value.ToString("X"))) + "H";
                _ColWidthChangeBlocked = true;
                parList.Rows.Add("Pn" + name.ToString("X"), text, element.GetAttribute("EnableType"), element.GetAttribute("Size"), par == null ? "" : par.Description);
                _ColWidthChangeBlocked = false;
            }
        }
        #endregion

        private void CopyParameters()
        {
            // The shown drive's values go to every other drive of its type, marked as modified until set.
            ServoDrive source = _ServoList[cmbServoNumber.SelectedIndex];
            List<Parameter> pars = source.GetParameters();
            foreach(ServoDrive servo in _ServoList)
            {
                if(servo == source || servo.ServoType != source.ServoType)
                    continue;
                for(int p = 0; p < pars.Count; p++)
                    servo.UpdateParameter(p, pars[p].Value);
            }
        }

        /// <summary>The menu entry does what the toolbar button does, and the two show the same state.</summary>
        private void menuAlbatros_Click(object sender, EventArgs e)
        {
            cmdAlbatros.Checked = !cmdAlbatros.Checked;
            menuAlbatros.Checked = cmdAlbatros.Checked;
            cmdAlbatros_Click(sender, e);
        }

        /// <summary>A right click on a cell shows the cell's own menu (Mono's grid shows none by itself).</summary>
        private void parList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0 && parList[e.ColumnIndex, e.RowIndex].ContextMenuStrip != null)
                parList[e.ColumnIndex, e.RowIndex].ContextMenuStrip.Show(Cursor.Position);
        }

        private void Exit()
        {
            Close();
        }

        private void About()
        {
            RalneVo.SplashAbout.v2.About.FormParent = this;
            RalneVo.SplashAbout.v2.About.Show(Icon);
        }

        #region column widths
        /// <summary>Each column's share of the table width, the editable and the read-only table apart.</summary>
        private void parList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if(_ColWidthChangeBlocked || parList.Columns.Count < 5)
                return;
            double total = 0;
            foreach(DataGridViewColumn column in parList.Columns)
                if(column.Visible)
                    total += column.Width;
            if(total <= 0)
                return;
            if(parList.Columns[2].Visible)
            {
                _ColWidth0 = parList.Columns[0].Width / total;
                _ColWidth1 = parList.Columns[1].Width / total;
                _ColWidth2 = parList.Columns[2].Width / total;
                _ColWidth3 = parList.Columns[3].Width / total;
                _ColWidth4 = parList.Columns[4].Width / total;
            }
            else
            {
                _ReadOnlyColWidth0 = parList.Columns[0].Width / total;
                _ReadOnlyColWidth1 = parList.Columns[1].Width / total;
                _ReadOnlyColWidth4 = parList.Columns[4].Width / total;
            }
        }

        private void LoadColumnsWidth(bool readOnly)
        {
            _ColWidthChangeBlocked = true;
            double[] widths = readOnly ? new double[] { _ReadOnlyColWidth0, _ReadOnlyColWidth1, 0, 0, _ReadOnlyColWidth4 }
                                       : new double[] { _ColWidth0, _ColWidth1, _ColWidth2, _ColWidth3, _ColWidth4 };
            for(int c = 0; c < 5; c++)
                if(widths[c] > 0)
                    parList.Columns[c].FillWeight = (float)(widths[c] * 100);
            _ColWidthChangeBlocked = false;
        }

        /// <summary>Keeps the column shares where fMain_Load reads them.</summary>
        private void fMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            timerIPC.Stop();
            timerOLE.Stop();
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\PRINEFEN\\DrariRex");
                key.SetValue("Col0", _ColWidth0.ToString());
                key.SetValue("Col1", _ColWidth1.ToString());
                key.SetValue("Col2", _ColWidth2.ToString());
                key.SetValue("Col3", _ColWidth3.ToString());
                key.SetValue("Col4", _ColWidth4.ToString());
                key.SetValue("ReadCol0", _ReadOnlyColWidth0.ToString());
                key.SetValue("ReadCol1", _ReadOnlyColWidth1.ToString());
                key.SetValue("ReadCol4", _ReadOnlyColWidth4.ToString());
                key.Close();
            }
            catch(Exception ex)
            {
                MessageBox.Show("A problem occured in writing user settings data to registry: " + ex.Message);
            }
        }
        #endregion
    }
}
