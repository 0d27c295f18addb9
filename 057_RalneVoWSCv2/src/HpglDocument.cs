/*
 * Builds a plotter command file as text and can later send such a file to a serial port. Open, or
 * the string constructor, creates the file and a StreamWriter. Each Write method then appends
 * fixed HPGL commands or a sequence of pen-up and pen-down points, and does nothing while no
 * writer is open. The public properties are state read at write time: XScale and YScale by
 * WriteScale, the panel offsets and Mirror by WritePanel, and Origin with the panel length and
 * width by WriteInsert. Each drawing method records its end point in _lastX/_lastY. Close must run
 * before the static SendFileBySerial re-reads the file from disk, because the writer buffers text;
 * SendFileBySerial then sends the file in fixed-size frames.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Data;
using System.Text;
using System.Windows.Forms;

using RalneVo.ClassLibraries;
using RalneVo.Elaborator.v2;
using RalneVo.Serial.v2;


namespace RalneVo.WSC.v2
{
    public class HpglDocument
    {
        #region Constants
        /// <summary>
        /// Number of bytes SendFileBySerial hands to each SerialPort.Write call; the last frame
        /// carries whatever remains.
        /// </summary>
        public const int FRAME_DIMENSION = 512;
        /// <summary>
        /// Passed as the precision argument of Conversion.DoubleToString for every coordinate,
        /// scale, offset, radius and angle written.
        /// </summary>
        public const int DECIMAL_PRECISION = 4;
        #endregion Constants
        #region Private variables & properties
        /// <summary>
        /// Created by Open and released by Close; while it is null every Write method returns
        /// without output, so calls made before a successful Open are silently dropped.
        /// </summary>
        private StreamWriter _sw;
        private double _xScale;
        private double _yScale;
        /// <summary>
        /// End point of the most recent figure. WriteInsert stores its coordinates after origin
        /// conversion but without the panel offsets. WriteArcAngle stores the end point the caller
        /// passes in, not one computed here.
        /// </summary>
        private double _lastX;
        private double _lastY;
        private double _penWidth;
        /// <summary>
        /// Panel offsets are added by WritePanel and WriteInsert only; the other drawing methods
        /// write their coordinates exactly as given.
        /// </summary>
        private double _offsetXPanel;
        private double _offsetYPanel;
        /// <summary>
        /// Panel length and width are read by ApplyOriginX/ApplyOriginY to convert insert
        /// coordinates; WritePanel takes its own size arguments instead.
        /// </summary>
        private double _lenghtPanel;
        private double _widthPanel;
        private double _ticknessPanel;
        private short _nOutfit;
        /// <summary>
        /// Cast to int and multiplied into the panel length in WritePanel.
        /// </summary>
        private AreaMode _mirror;
        /// <summary>
        /// The default HighLeft makes both origin conversions leave coordinates unchanged.
        /// </summary>
        private LaserSettings.SystemOrigin _origin = LaserSettings.SystemOrigin.HighLeft;
        #endregion Private variables & properties

        #region Public variables & properties
        public HpglDocument()
		{
        }

        /// <summary>
        /// Open's result is discarded here, so a failure shows only as Open's message box. The
        /// Write methods then do nothing because _sw stays null.
        /// </summary>
        public HpglDocument(string fileHpgl)
        {
            Open(fileHpgl);
        }

        public AreaMode Mirror
        {
            get { return _mirror; }
            set { _mirror = value; }
        }

        public short NumOutfit
        {
            get { return _nOutfit; }
            set { _nOutfit = value; }
        }

        public double LenghtPanel
        {
            get { return _lenghtPanel; }
            set { _lenghtPanel = value; } 
        }

        public double WidthPanel
        {
            get { return _widthPanel; }
            set { _widthPanel = value; } 
        }
        public double ThicknessPanel
        {
            get { return _ticknessPanel; }
            set { _ticknessPanel = value; } 
        }

        public LaserSettings.SystemOrigin Origin
        {
            get { return this._origin; }
            set { this._origin = value; }
        }

        public double XScale
        {
            get { return _xScale; }
            set { _xScale = value; }
        }
        public double YScale
        {
            get { return _yScale; }
            set { _yScale = value; }
        }
        public double PenWidth
        {
            get { return _penWidth; }
            set { _penWidth = value; }
        }
        public double OffsetXPanel
        {
            get { return _offsetXPanel; }
            set { _offsetXPanel = value; }
        }
        public double OffsetYPanel
        {
            get { return _offsetYPanel; }
            set { _offsetYPanel = value; }
        }

        /// <summary>
		/// Open and createfile *.hpgl  
		/// </summary>
        /// <param name="fileHpgl"></param>
        /// <returns></returns>
        public bool Open(string fileHpgl)
		{
			// Any existing file at the path is removed and a new text file is created, so each
			// Open starts an empty document. An exception from either step is not rethrown.
			try
			{
                if (File.Exists(fileHpgl))
                    File.Delete(fileHpgl);
 
                _sw = File.CreateText(fileHpgl);    
			}
            catch (Exception ex)
			{
			    // Errors surface as a message box rather than an exception, so callers must check
			    // the returned bool.
			    MessageBox.Show("Problems writing source file: " + ex.Message);
                return false;
			}
            return true;
        }

        /// <summary>
        /// Close file *.hpgl
        /// </summary>
        public void Close()
        {
            // Closing flushes the buffered text to disk. _sw is not reset, so a Write call after
            // Close reaches the closed writer and throws instead of being skipped.
            if (_sw != null) _sw.Close();
        }
        /// <summary>
        /// write a remark  
        /// </summary>
        /// <param name="comment"></param>
        public void WriteComment(string comment)
        {
            if (_sw == null)
                return;

            // The comment text is inserted between double quotes exactly as passed.
            _sw.WriteLine("COMMENT " + '"' + comment + '"');
        }

        /// <summary>
        /// Set scale drawing  
        /// </summary>
        public void WriteScale()
        {
            if (_sw == null)
                return;

            // SC maps user units from 0 to _xScale on X and from 0 to _yScale on Y, so XScale and
            // YScale must be set before this call.
            _sw.WriteLine("SC 0," + Conversion.DoubleToString(_xScale, DECIMAL_PRECISION)
                                  + ",0," + Conversion.DoubleToString(_yScale, DECIMAL_PRECISION) + ";");
        }

        /// <summary>
        /// Start a new drawing  
        /// </summary>
        public void WriteInitialize()
        {
            if (_sw == null)
                return;

            // IN resets the plotter to its initial state, so it must come before any setting that
            // should survive.
            _sw.WriteLine("IN" + " ;");
        }

        /// <summary>
        /// Pick  a pen (default is 1) 
        /// </summary>
        /// <param name="number"></param>
        public void WritePenNumber(int number)
        {
            if (_sw == null)
                return;

            // The pen number follows SP with no space; for example, 1 gives "SP1;".
            _sw.WriteLine("SP" + number.ToString() + ";");
        }
        
        /// <summary>
        /// Set default drawing parameters
        /// </summary>
        public void WriteDefaultValue()
        {
            if (_sw == null)
                return;

            _sw.WriteLine("DF" + " ;");
        }
        
        /// <summary>
        /// Rewire drawing  
        /// </summary>
        public void WriteCalibration()
        {
            if (_sw == null)
                return;

            _sw.WriteLine("ZD" + " ;");
        }

        /// <summary>
        /// Set Offset X,Y 
        /// </summary>
        public void WriteOffset(double offsetX, double offsetY)
        {
            if (_sw == null)
                return;

            // The offsets come from the arguments, not from OffsetXPanel/OffsetYPanel.
            _sw.WriteLine("ZO " + Conversion.DoubleToString(offsetX, DECIMAL_PRECISION)
                                 + "," + Conversion.DoubleToString(offsetY, DECIMAL_PRECISION) + ";");
        }
       
        /// <summary>
        /// Set thickness panel 
        /// </summary>
        public void WritePanelThickness(double thickness)
        {
            if (_sw == null)
                return;

            // The thickness comes from the argument; ThicknessPanel is not read here.
            _sw.WriteLine("ZH " + Conversion.DoubleToString(thickness, DECIMAL_PRECISION) + ";");
        }
        
        /// <summary>
        /// Finish a drawing 
        /// </summary>
        public void WriteEnd()
        {
            if (_sw == null)
                return;

            // PG is the page command and belongs after the last drawing command and before Close.
            _sw.WriteLine("PG"+ " ;");
        }
        #endregion Public variables & properties
        #region Scribe & insert operation

        /// <summary>
        /// Draw a panel
        /// </summary>
        /// <param name="lenght"></param>
        /// <param name="width"></param>
        public void WritePanel(double lenght,double width)
        {
            if (_sw == null)
                return;

            // A bare PU lifts the pen without moving it, so the PA below repositions to the panel
            // corner without drawing a stroke from the previous pen position.
            _sw.WriteLine("PU ");
            _sw.WriteLine("PA " + Conversion.DoubleToString(_offsetXPanel, DECIMAL_PRECISION) 
                                + "," + Conversion.DoubleToString(_offsetYPanel, DECIMAL_PRECISION) + ";");            
            // The far corners have X = (int)_mirror × lenght + _offsetXPanel. Example: if that int
            // is 1, with lenght 1000, width 500 and offsets (10, 20), the outline runs (10,20) →
            // (1010,20) → (1010,-480) → (10,-480) → (10,20). Width always extends toward negative
            // Y.
            _sw.WriteLine("PD " + Conversion.DoubleToString((int)_mirror * lenght + _offsetXPanel, DECIMAL_PRECISION)
                                + "," + Conversion.DoubleToString(_offsetYPanel, DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD " + Conversion.DoubleToString(((int)_mirror * lenght + _offsetXPanel), DECIMAL_PRECISION)
                                + "," + Conversion.DoubleToString((-width + _offsetYPanel), DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD " + Conversion.DoubleToString(_offsetXPanel, DECIMAL_PRECISION)  
                                + "," + Conversion.DoubleToString((-width + _offsetYPanel), DECIMAL_PRECISION) + ";");
            // The last stroke returns to the start corner so the outline is closed.
            _sw.WriteLine("PD " + Conversion.DoubleToString(_offsetXPanel, DECIMAL_PRECISION)
                                + "," + Conversion.DoubleToString(_offsetYPanel, DECIMAL_PRECISION) + ";");

            _lastX = _offsetXPanel;
            _lastY = _offsetYPanel;
        }

        /// <summary>
        /// Draw a sucker  
        /// </summary>
        /// <param name="lenght"></param>
        /// <param name="width"></param>
        public void WriteSucker(double lenght,double width,double qxSucker,double qySucker)
        {
            if (_sw == null)
                return;

            // Unlike WritePanel and WriteInsert, no panel offset is added. Example: lenght 40 and
            // width 20 at (100, 50) trace (100,50) → (140,50) → (140,30) → (100,30) → (100,50).
            _sw.WriteLine("PU " + Conversion.DoubleToString(qxSucker, DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString(qySucker, DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD " + Conversion.DoubleToString((lenght + qxSucker), DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString((qySucker), DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD " + Conversion.DoubleToString((lenght + qxSucker), DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString((qySucker - width), DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD " + Conversion.DoubleToString((qxSucker), DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString((qySucker - width), DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD " + Conversion.DoubleToString(qxSucker, DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString(qySucker, DECIMAL_PRECISION) + ";");

            _lastX = qxSucker;
            _lastY = qySucker;
        }

        /// <summary>
        /// Draw a turnbuckle sucker 
        /// </summary>
        /// <param name="lenght"></param>
        /// <param name="width"></param>
        public void WriteTurnbuckleSucker(double lenght,double width,double qxSucker,double qySucker)
        {
            string code = "";
            double x = 0;
            double y = 0;
            // The radius is half the length, and the centre sits half the length to the right of
            // and half the width below (qxSucker, qySucker). Width only places the centre; it does
            // not change the circle's size.
            double radius = lenght / 2;
            double qxCenter = qxSucker + lenght / 2;
            double qyCenter = qySucker - width / 2;

            if (_sw == null)
                return;

            // Thirteen points, i = 0 to 12, set 0.5236 rad apart, trace a 12-sided polygon; since
            // 12 × 0.5236 = 6.2832, the last point lands back on the first within rounding. Only i
            // = 0 uses PU. Example: lenght 20 and width 10 at (0,0) give centre (10,-5), radius
            // 10, start (20,-5), and about (10,-15) at i = 3.
            for (int i = 0; i <= 12; i++)   //30?/step
            {
                code = i == 0 ? "PU " : "PD ";
                x = qxCenter + radius * Math.Cos((i * 0.5236));
                y = qyCenter - radius * Math.Sin((i * 0.5236));
                _sw.WriteLine(code + Conversion.DoubleToString(x, DECIMAL_PRECISION) + "," 
                                   + Conversion.DoubleToString(y, DECIMAL_PRECISION) + ";");
            }
            // The stored last point is the i = 12 vertex, which is about the starting point.
            _lastX = x;
            _lastY = y;
        }

        /// <summary>
        /// Draw a rotate sucker  
        /// </summary>
        public void WriteRotateSucker(double q1x, double q1y,
                                      double q2x, double q2y,
                                      double q3x, double q3y,
                                      double q4x, double q4y)
        {
            if (_sw == null)
                return;

            // Draws a closed quadrilateral through the four corners in the order given; any
            // rotation must already be applied to the corners the caller passes.
            _sw.WriteLine("PU " + Conversion.DoubleToString(q1x, DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString(q1y, DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD " + Conversion.DoubleToString(q2x, DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString(q2y, DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD " + Conversion.DoubleToString(q3x, DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString(q3y, DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD " + Conversion.DoubleToString(q4x, DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString(q4y, DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD " + Conversion.DoubleToString(q1x, DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString(q1y, DECIMAL_PRECISION) + ";");

            _lastX = q1x;
            _lastY = q1y;
        }

        /// <summary>
        /// Draw a set up
        /// </summary>
        public void WriteSetup(double qx, double qy,double radius)
        {
            if (_sw == null)
                return;

            // The pen moves up to the centre. CI then draws a full circle of the given radius
            // around the current pen position, with PD lowering the pen before and after it.
            // WriteDrill uses the same sequence.
            _sw.WriteLine("PU " + Conversion.DoubleToString(qx, DECIMAL_PRECISION)
                                 + "," + Conversion.DoubleToString(qy, DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD" + ";");
            _sw.WriteLine("CI " + Conversion.DoubleToString(radius, DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD" + ";");

            _lastX = qx;
            _lastY = qy;
        }

        /// <summary>
        /// Traits a line  
        /// </summary>
        /// <param name="qx"></param>
        /// <param name="qy"></param>
        public void WriteLine(double qx,double qy)
        {
            if (_sw == null)
                return;

            // Only a PD is written, so the segment starts wherever the pen currently is; place the
            // pen first with WriteMovePen or another figure.
            _sw.WriteLine("PD " + Conversion.DoubleToString(qx, DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString(qy, DECIMAL_PRECISION) + ";");
            
            _lastX = qx;
            _lastY = qy;
        }

        /// <summary>
        /// Traits a drill
        /// </summary>
        /// <param name="qx"></param>
        /// <param name="qy"></param>
        /// <param name="radius"></param>
        public void WriteDrill(double qx, double qy, double radius)
        {
            if (_sw == null)
                return;

            // Same PU, PD, CI, PD sequence as WriteSetup; the centre gets no panel offset and no
            // origin conversion.
            _sw.WriteLine("PU " + Conversion.DoubleToString(qx, DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString(qy, DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD;");
            _sw.WriteLine("CI " + Conversion.DoubleToString(radius, DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD;");

            _lastX = qx;
            _lastY = qy;
        }

        /// <summary>
        /// Draw a Move delle penne
        /// </summary>
        /// <param name="qx"></param>
        /// <param name="qy"></param>
        /// <param name="radius"></param>
        public void WriteMovePen(double qx, double qy, double radius)
        {
            if (_sw == null)
                return;

            // A pen-up move only. Nothing is drawn, but this sets the start point for a following
            // WriteLine or WriteArcAngle.
            _sw.WriteLine("PU " + Conversion.DoubleToString(qx, DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString(qy, DECIMAL_PRECISION) + ";");

            _lastX = qx;
            _lastY = qy;
        }


        /// <summary>
        /// Trows a marker to mark a insert
        /// </summary>
        /// <param name="qx"></param>
        /// <param name="qy"></param>
        /// <param name="radius"></param>
        public void WriteInsert(double qx, double qy, double radius)
        {
            if (_sw == null)
                return;

            // Coordinates are converted for the origin first and only then shifted by the panel
            // offsets. Example: Origin HighRight, LenghtPanel 1000, qx 100, qy -50, offsets (10,
            // 20), radius 5: qx becomes 900, qy stays -50, and the cross spans X 905 to 915 and Y
            // -35 to -25.
            qx = ApplyOriginX(qx);
            qy = ApplyOriginY(qy);

                // First diagonal runs from the lower-left to the upper-right corner of a square of
                // side 2 × radius around the converted point.
                _sw.WriteLine("PU " + Conversion.DoubleToString((qx + _offsetXPanel - radius), DECIMAL_PRECISION) 
                                     + "," + Conversion.DoubleToString((qy + _offsetYPanel - radius), DECIMAL_PRECISION) + ";");
                _sw.WriteLine("PD " + Conversion.DoubleToString((qx + _offsetXPanel + radius), DECIMAL_PRECISION) 
                                     + "," + Conversion.DoubleToString((qy + _offsetYPanel + radius), DECIMAL_PRECISION) + ";");

                // Second diagonal runs from the upper-left to the lower-right corner, so the two
                // strokes form an X.
                _sw.WriteLine("PU " + Conversion.DoubleToString((qx + _offsetXPanel - radius), DECIMAL_PRECISION) 
                                     + "," + Conversion.DoubleToString((qy + _offsetYPanel + radius), DECIMAL_PRECISION) + ";");
                _sw.WriteLine("PD " + Conversion.DoubleToString((qx + _offsetXPanel + radius), DECIMAL_PRECISION) 
                                     + "," + Conversion.DoubleToString((qy + _offsetYPanel - radius), DECIMAL_PRECISION) + ";");

            _lastX = qx;
            _lastY = qy;
        }

        /// <summary>
        /// Draw an Arc
        /// </summary>
        /// <param name="qxEnd"></param>
        /// <param name="qyEnd"></param>
        /// <param name="qxCenter"></param>
        /// <param name="qyCenter"></param>
        /// <param name="angle"></param>
        public void WriteArcAngle(double qxEnd, double qyEnd, double qxCenter, double qyCenter, double angle)
        {
            if (_sw == null)
                return;

            // AA draws an arc from the current pen position around (qxCenter, qyCenter) through
            // the given angle in degrees. The pen must already be at the arc's start. qxEnd/qyEnd
            // are not written; they are only recorded as the last point.
            _sw.WriteLine("AA " + Conversion.DoubleToString(qxCenter, DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString(qyCenter, DECIMAL_PRECISION) 
                                 + "," + Conversion.DoubleToString(angle, DECIMAL_PRECISION) + ";");

            _lastX = qxEnd;
            _lastY = qyEnd;
        }

        /// <summary>
        /// Draw a Saw with diameter from xi,yi to xf,yf 
        /// </summary>
        /// <param name="xi"></param>
        /// <param name="yi"></param>
        /// <param name="xf"></param>
        /// <param name="yf"></param>
        /// <param name="radiusSaw"></param>
        public void WriteSaw(double xi, double yi, double xf, double yf, double radiusSaw)
        {
            if (_sw == null)
                return;

            // A single straight stroke from (xi, yi) to (xf, yf), with the pen up for the
            // approach.
            _sw.WriteLine("PU " + Conversion.DoubleToString(xi, DECIMAL_PRECISION) + "," 
                                + Conversion.DoubleToString(yi, DECIMAL_PRECISION) + ";");
            _sw.WriteLine("PD " + Conversion.DoubleToString(xf, DECIMAL_PRECISION) + "," 
                                + Conversion.DoubleToString(yf, DECIMAL_PRECISION) + ";");

            _lastX = xf;
            _lastY = yf;
        }

        /// <summary>
        /// Change pen width (PW %0,pen width in millimeters;)
        /// </summary>
        /// <param name="width"></param>
        private void WritePenWidth(double width)
        {
            if (_sw == null)
                return;

            // PW sets the pen width to the given value.
            _sw.WriteLine("PW " +  Conversion.DoubleToString(width, DECIMAL_PRECISION) + ";");
        }

        #endregion Scribe & insert operation
        #region Origin setting methods

        /// <summary>
        /// Right-hand origins reflect X over LenghtPanel; with length 1000, qx 100 becomes 900.
        /// Left origins and any unlisted value leave X unchanged.
        /// </summary>
        private double ApplyOriginX(double qx)
        {
            switch (this._origin)
            {
                case LaserSettings.SystemOrigin.LowLeft:
                case LaserSettings.SystemOrigin.HighLeft:
                    return qx;
                case LaserSettings.SystemOrigin.LowRight:
                case LaserSettings.SystemOrigin.HighRight:
                    return this._lenghtPanel - qx;
                default:
                    return qx;
            }
        }

        /// <summary>
        /// Low origins add WidthPanel to Y; high origins and any unlisted value leave Y unchanged.
        /// Example: LowLeft with width 600 turns qy -100 into 500.
        /// </summary>
        private double ApplyOriginY(double qy)
        {
            switch (this._origin)
            {
                case LaserSettings.SystemOrigin.LowLeft:
                case LaserSettings.SystemOrigin.LowRight:
                    return (this._widthPanel + qy);
                case LaserSettings.SystemOrigin.HighLeft:
                case LaserSettings.SystemOrigin.HighRight:
                    return (qy);
                default:
                    return (qy);
            }
        }
        #endregion Origin setting methods

        #region Laser operations
        /// <summary>
        /// Send a file hpgl by serial port.
        /// </summary>
        /// <param name="hpglFile"></param>
        /// <returns></returns>
        public static bool SendFileBySerial(string hpglFile)
        {
            // Port number, baud rate, parity and data bits come from the Rs232 settings read under
            // the "Laser" name. An unavailable port is reported in an error box and returns false
            // before the file is touched.
            Rs232 serial = new Rs232();

            serial.ReadComSettings("Laser");
            if (serial.IsPortAvailable(serial.Port) == false)
            {
                MessageBox.Show("Serial port : " + serial.Port.ToString() + " not available!", 
                                "Com Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // FileInfo.Length throws if the file does not exist. This call is outside any try, so
            // a missing file raises an exception to the caller instead of returning false.
            FileInfo fileInfo = new FileInfo(hpglFile);
            long length = fileInfo.Length;    // file size to send

            StreamReader sr = null;
            string hpgl;
            try
            {
                // The StreamReader default detects a byte-order mark and otherwise reads UTF-8,
                // which matches File.CreateText in Open. The finally block closes the file even
                // when reading fails, but the exception still propagates.
                sr = new StreamReader(hpglFile);
                hpgl = sr.ReadToEnd();
            }
            finally
            {
                if (sr != null) sr.Close();
            }

            // Set Encoding to Windows Latin 1 (ISO-8859-1)
            byte[] hpglOut = Encoding.GetEncoding(1252).GetBytes(hpgl);
            // The byte count after code-page 1252 encoding replaces the file size, so frames are
            // counted in encoded bytes.
            length = hpglOut.Length;

            int limit = 0;
            int start = 0;

            // The port name is "COM" followed by the configured number; stop bits and handshake
            // keep SerialPort's defaults.
            SerialPort port = new SerialPort("COM" + serial.Port.ToString(), serial.BaudRate, (Parity)serial.Parity, serial.DataBit);

            try
            {
                if (!port.IsOpen)
                    port.Open();

                // Stale data in both driver buffers is dropped before sending.
                port.DiscardInBuffer();
                port.DiscardOutBuffer();

                // Splits the bytes into frames of FRAME_DIMENSION. Example: 1300 bytes are written
                // as 0–512, 512–1024 and 1024–1300, the last frame being 276 bytes. An empty file
                // skips the loop and still returns true.
                while (limit < length)
                {
                    start = limit;
                    if (start + FRAME_DIMENSION <= length)
                    {
                        limit += FRAME_DIMENSION;
                    }
                    else
                    {
                        limit = (int)length;
                    }

                    port.Write(hpglOut, start, (limit - start));
                }
            }
            catch (Exception ex)
            {
                // Any failure opening the port or writing to it is shown in a message box and
                // returns false; the finally block closes the port in every case.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                port.Close();
            }
            return true;
        }
        #endregion Laser operations

    }
}
