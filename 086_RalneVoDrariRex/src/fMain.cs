/*
 * Holds the state of the main Windows Forms window: fixed counts, arrays of short values for
 * commands, servo names, types and parameter data, paired GplIpc channels, Albatros OLE objects,
 * and the saved column widths and selected cell. Dispose frees the designer's components and then
 * the form itself.
 */
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using Xml = System.Xml;
using RalneVo.Base.AccessLevelManagement;
using RalneVo.Base.AlbatrosOLEInterface;
using System.Xml;
using RalneVo.Base;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

namespace RalneVo.DrariRex
{
    // RalneVo.GplIpc is also a namespace, which the bare name would find first.
    using GplIpc = RalneVo.GplIpc.v2.GplIpc;

    public partial class fMain : Form
    {
        private const int _SERVONUMBER = 40;
        private const int _PARNUMBER = 380;
        private const int _INFONUMBER = 3;
        private const int _SERVODRIVETYPES = 5;


        private bool _Clipper;
        private bool _ClipperV;

        private bool _ServoTypeReceived;
        private int _ServoSelectedForSendOrReceive;
        private int _LastCommand;

        private short[] _Command;
        private short[] _ServoName;
        private short[] _ServoType;
        private short[] _ParData;
        private short[] _ParValue;
        private short[] _ParValueSingleAxe;
        private short[] _SingleParUpdate;

        private int _ConfirmSetOption;
        private int _ConfirmAxeIndex;

        //this option force control to detect only selected drive
        private ServoDrive.ServoTypeEnum _viewOnlyServoType;
        private fHex _hexForm;
        private fInt _intForm;

        #region FORM COLUMNS WIDTH
        /// <summary>
        /// Widths are kept as double, so values scaled from a ratio can be stored without rounding
        /// before they are applied to the columns.
        /// </summary>
        private double _ColWidth0;
        private double _ColWidth1;
        private double _ColWidth2;
        private double _ColWidth3;
        private double _ColWidth4;

        private double _ReadOnlyColWidth0;
        private double _ReadOnlyColWidth1;
        private double _ReadOnlyColWidth4;

        private bool _ColWidthChangeBlocked;
        #endregion

        #region CELL COLUMNS WIDTH
        private int _CellColIndex;
        private int _CellRowIndex;
        #endregion

        private string _configFilePath;

        private int _modules;
        private int _modNumber;

        /// <summary>
        /// Every channel field starts as null and must be assigned before use.
        /// </summary>
        private GplIpc _DownServoNameGplIpc;
        private GplIpc _DownServoTypeGplIpc;
        private GplIpc _UpLinkGplIpc;

        private GplIpc _DownParDataGplIpc;
        private GplIpc _DownParValueGplIpc;

        private GplIpc _DownParValueSingleAxeGplIpc;
        private GplIpc _DownAxeIndexRequestGplIpc;
        private GplIpc _UpDataGplIpc;
        private GplIpc _UpDataSingleAxeGplIpc;
        private GplIpc _UpDataAxeSelectedGplIpc;
        private GplIpc _UpDataSingleParGplIpc;
        private GplIpc _DownConfirmSetParams;

        /// <summary>
        /// The field initializer runs before any constructor body, so RemoteIpc is the starting
        /// mode unless a constructor or later code changes it.
        /// </summary>
        private CommType _gplComm = CommType.RemoteIpc;

        /// <summary>
        /// These OLE references also start as null and must be set before any member on them is
        /// called.
        /// </summary>
        private AlbyApplication albatros;
        private TpaPass prinefenPass;
        private string _appInitTask;
        private AlbyFunction _OLEInitFunction;
        private AlbySimpleVariable.Integer _OLECommand;
        private AlbyVector.IntegerVector _OLEDrivesType;
        private AlbyVector.StringVector _OLEDrivesName;
        private AlbyMatrix _OLEDrivesParamInfo;
        private AlbyMatrix _OLEParamMatrix;
        private AlbySimpleVariable.Integer _OLESelectedAxis;
        private AlbyVector.IntegerVector _OLEParToUpdate;
        private AlbySimpleVariable.Integer _OLEConfirmSetOptions;
        private AlbySimpleVariable.Integer _OLEErrors;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer added no components, and the check keeps
            // that case from throwing. When disposing is false, the call comes from the finalizer,
            // and managed objects must not be touched then.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in both cases so the Form base class can release its window handle and child
            // controls.
            base.Dispose(disposing);
        }
    }
}
