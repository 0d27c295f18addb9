/*
 * Holds one profile element, a straight segment or a circular arc, as an end point (X, Y, Z), an
 * arc centre (XC, YC, ZC), a radius, a direction flag and a colour, and moves it to and from an
 * XML element. The internal constructor numbers elements from the shared counter in Global and
 * derives the radius from end point and centre when none is given, while the public constructors
 * leave the id at 0. Write and Read use the same attribute names, so an element written by Write
 * can be restored by calling Read on a fresh instance.
 */
using System;
using System.Drawing;
using System.Xml;
using Tao.OpenGl;

namespace RalneVo.ProfilePreview
{
    public class GeomElement
    {
        #region CONST
        /// <summary>
        /// Element name written by Write; Read does not check the element name, so the caller must
        /// position the reader on such an element first.
        /// </summary>
        public const string XML_NODE_GEOM_EL = "GeomElement";
        private const string XML_ATTR_COL = "Colore";
        private const string XML_ATTR_CW = "CW";
        private const string XML_ATTR_ID = "ID";
        private const string XML_ATTR_IS_LINE = "IsLine";
        private const string XML_ATTR_RAD = "Radius";
        private const string XML_ATTR_X = "X";
        private const string XML_ATTR_XC = "XC";
        private const string XML_ATTR_Y = "Y";
        private const string XML_ATTR_YC = "YC";
        private const string XML_ATTR_Z = "Z";
        private const string XML_ATTR_ZC = "ZC";
        #endregion

        #region FIELDS
        /// <summary>
        /// Sequence number taken from Global.ID by the internal constructor; restored by Read and
        /// carried over by CopyDataFrom.
        /// </summary>
        private int _id;
        private double _x;
        private double _y;
        private double _z;
        private double _xC;
        private double _yC;
        private double _zC;
        /// <summary>
        /// Arc radius; the public arc constructors set it to the distance from end point to centre
        /// measured in the XY plane only.
        /// </summary>
        private double _r;
        private bool _cw;
        private Color _col;
        private bool _isLine;
        #endregion
        
        #region PROPERTY
        internal Color Colore
        {
            get { return _col; }
            set { _col = value; }
        }
        internal int Id
        {
            get
            {
                return _id;
            }
        }
        public double X
        {
            get { return _x; }
            set { _x = value; }
        }
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }
        public double Z
        {
            get { return _z; }
            set { _z = value; }
        }
        public double XC
        {
            get { return _xC; }
            set { _xC = value; }
        }
        public double YC
        {
            get { return _yC; }
            set { _yC = value; }
        }
        public double ZC
        {
            get { return _zC; }
            set { _zC = value; }
        }
        public double Raggio
        {
            get { return _r; }
            set { _r = value; }
        }
        public bool CW
        {
            get { return _cw; }
            set { _cw = value; }
        }
        /// <summary>
        /// Has no setter; only the constructors, Read and CopyDataFrom change the underlying flag.
        /// </summary>
        public bool Line
        {
            get { return _isLine; }
        }
        #endregion

        #region METHODS
        internal GeomElement()
        { }
        /// <summary>
        /// Used by the derived drawing elements. Global.ID starts at -1, so the first element built
        /// this way gets id 0 and each later one the next integer; the derived classes treat id 0
        /// as the start of the chain. An R of 0 means derive the radius, e.g. end (3, 4) with
        /// centre (0, 0) gives 5.
        /// </summary>
        internal GeomElement(bool IsLine,
                             double qX,
                             double qY,
                             double qXC,
                             double qYC,
                             double R,
                             bool Cw)
        {
            Global.ID++;
            _id = Global.ID;
            _isLine = IsLine;

            _x = qX;
            _y = qY;
            _xC = qXC;
            _yC = qYC;
            _cw = Cw;
            _r = (R == 0) ? Math.Sqrt(Math.Pow(_x - _xC, 2) + Math.Pow(_y - _yC, 2)) : R;
            
        }
        /// <summary>
        /// Public line constructors take no id from Global.ID, so Id stays 0 and the centre and
        /// radius stay 0.
        /// </summary>
        public GeomElement(double qX, double qY)
        {
            _x = qX;
            _y = qY;
            _isLine = true;
        }
        public GeomElement(double qX, double qY, double qZ)
        {
            _x = qX;
            _y = qY;
            _z = qZ;
            _isLine = true;
        }
        /// <summary>
        /// Public arc constructors: in the 3D form below Z and ZC take no part in the radius, so
        /// end (3, 4, 7) with centre (0, 0, 0) still gives 5.
        /// </summary>
        public GeomElement(double qX, double qY, double qXC, double qYC, bool Cw)
        {
            _x = qX;
            _y = qY;
            _xC = qXC;
            _yC = qYC;
            _r = Math.Sqrt(Math.Pow(_x - _xC, 2) + Math.Pow(_y - _yC, 2));
            _cw = Cw;
            _isLine = false;
        }
        public GeomElement(double qX, double qY, double qZ, double qXC, double qYC, double qZC, bool Cw)
        {
            _x = qX;
            _y = qY;
            _z = qZ;
            _xC = qXC;
            _yC = qYC;
            _zC = qZC;
            _r = Math.Sqrt(Math.Pow(_x - _xC, 2) + Math.Pow(_y - _yC, 2));
            _cw = Cw;
            _isLine = false;
        }
        /// <summary>
        /// Copies colour, direction, id, line flag, radius and the XY end point and centre from El
        /// onto this instance and returns this so calls can be chained; Z and ZC keep their current
        /// values. A null El throws on the first property read.
        /// </summary>
        public GeomElement CopyDataFrom(GeomElement El)
        {
            this.Colore = El.Colore;
            this.CW = El.CW;
            this._id = El.Id;
            this._isLine = El.Line;
            this.Raggio = El.Raggio;
            this.X = El.X;
            this.XC = El.XC;
            this.Y = El.Y;
            this.YC = El.YC;
            return this;
        }

        /// <summary>
        /// Writes one empty element whose attributes carry every field: colour as the signed ARGB
        /// integer, booleans as True or False, and each coordinate with exactly four decimals, so
        /// 1.23456 is stored as 1.2346 and finer detail is lost on a round trip. Numbers are
        /// formatted with the current culture.
        /// </summary>
        public void Write(XmlWriter writer)
        {
            writer.WriteStartElement(XML_NODE_GEOM_EL);
            writer.WriteAttributeString(XML_ATTR_COL, _col.ToArgb().ToString());
            writer.WriteAttributeString(XML_ATTR_CW, _cw.ToString());
            writer.WriteAttributeString(XML_ATTR_ID, _id.ToString());
            writer.WriteAttributeString(XML_ATTR_IS_LINE, _isLine.ToString());
            writer.WriteAttributeString(XML_ATTR_RAD, _r.ToString("0.0000"));
            writer.WriteAttributeString(XML_ATTR_X, _x.ToString("0.0000"));
            writer.WriteAttributeString(XML_ATTR_XC, _xC.ToString("0.0000"));
            writer.WriteAttributeString(XML_ATTR_Y, _y.ToString("0.0000"));
            writer.WriteAttributeString(XML_ATTR_YC, _yC.ToString("0.0000"));
            writer.WriteAttributeString(XML_ATTR_Z, _z.ToString("0.0000"));
            writer.WriteAttributeString(XML_ATTR_ZC, _zC.ToString("0.0000"));
            writer.WriteEndElement();
        }
        /// <summary>
        /// Reads attributes of the element the reader is on; an attribute that is absent or empty
        /// leaves its field as it was, so a partial element only overrides what it names.
        /// </summary>
        public void Read(XmlReader reader)
        {
            
            string ret = reader.GetAttribute(XML_ATTR_COL);
            if (!String.IsNullOrEmpty(ret))
            {
                // Convert.ToInt32 throws on a non-numeric colour string, unlike the TryParse calls
                // below; the value is the ARGB integer produced by Write.
                int abc = Convert.ToInt32(ret);
                _col = Color.FromArgb(abc);
            }
            ret = reader.GetAttribute(XML_ATTR_CW);
            if (!String.IsNullOrEmpty(ret))
            {
                // When the attribute is present but cannot be parsed, TryParse stores false here,
                // and 0 for the numeric fields below, replacing the previous value.
                bool.TryParse(ret, out _cw);
            }
            ret = reader.GetAttribute(XML_ATTR_IS_LINE);
            if (!String.IsNullOrEmpty(ret))
            {
                bool.TryParse(ret, out _isLine);
            }
            ret = reader.GetAttribute(XML_ATTR_ID);
            if (!String.IsNullOrEmpty(ret))
            {
                Int32.TryParse(ret, out _id);
            }
            ret = reader.GetAttribute(XML_ATTR_RAD);
            if (!String.IsNullOrEmpty(ret))
            {
                // Parsing uses the current culture, the same one Write formats with, so a file
                // round-trips when read under the culture it was written in.
                Double.TryParse(ret, out _r);
            }
            ret = reader.GetAttribute(XML_ATTR_X);
            if (!String.IsNullOrEmpty(ret))
            {
                Double.TryParse(ret, out _x);
            }
            ret = reader.GetAttribute(XML_ATTR_XC);
            if (!String.IsNullOrEmpty(ret))
            {
                Double.TryParse(ret, out _xC);
            }
            ret = reader.GetAttribute(XML_ATTR_Y);
            if (!String.IsNullOrEmpty(ret))
            {
                Double.TryParse(ret, out _y);
            }
            ret = reader.GetAttribute(XML_ATTR_YC);
            if (!String.IsNullOrEmpty(ret))
            {
                Double.TryParse(ret, out _yC);
            }
            ret = reader.GetAttribute(XML_ATTR_Z);
            if (!String.IsNullOrEmpty(ret))
            {
                Double.TryParse(ret, out _z);
            }
            ret = reader.GetAttribute(XML_ATTR_ZC);
            if (!String.IsNullOrEmpty(ret))
            {
                Double.TryParse(ret, out _zC);
            }
        }
        #endregion
    }
}
