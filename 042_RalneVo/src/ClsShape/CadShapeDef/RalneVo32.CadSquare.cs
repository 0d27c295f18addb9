using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using clpr = RalneVo.ClsShape.CadClipper;

using util = RalneVo.ClsShape.GeometryUtil;

using Grain = System.Int16;
using Group = System.Int16;
using Spec = System.Int16;

namespace RalneVo.ClsShape.CadShapeDef
{
    /// <summary>
    /// Parametri per rifiniture
    /// </summary>
    internal partial class OneTec    // Tolerance rifinitura
    {
        internal double _fiTec;
        internal double _fiTool;
        internal bool _joinType;

    }

    /// <summary>
    /// Esempio di lista di un pezzo
    /// </summary>
    internal partial class OneListDoublePoint : List<clpr.DoublePoint>
    {
        internal OneTec _pointsTec;

        internal OneListDoublePoint()
        {
            _pointsTec = new OneTec();
        }

        internal OneListDoublePoint(OneListDoublePoint ot)
        {
            // The points themselves are added with AddRange, so the copy owns its own list but
            // holds the same point values.
            _pointsTec = new OneTec();
            // The new OneTec is replaced at once, so the copy shares the same tolerance object as
            // the source and a change to it shows in both lists.
            _pointsTec = ot._pointsTec;
            AddRange(ot);
        }

    }

    /// <summary>
    /// Struttura Di Pezzo
    /// </summary>
    internal partial class OnePart
    {
        internal Int16 id;                  // id del pezzo

        internal Grain _group;              // gruppo di geometrie (di fatto per nesting)
        internal Int16 id_master;

        internal Int16 num_cluster;         //  in pratica e' la rotazione a passo 90 gradi precedente alla piu' orizzontale (computer: teta=0 piu' orizzontale verso l'alto)

        internal OnePart_pack _autoPairs;
        internal Int16 _order;

        internal Int16 _spec;
        internal OnePart_rot _rotate_original;
        internal OnePart_rot _rotate;
        internal bool _rotate180;           // Rotate di 180 dalla posizione in 900 - Simetria rispetto al centro del vettore

        internal bool _onPairs;

        internal bool _onGrid;              // Se true forzare posizioni su griglia
        internal bool _onGridOriginal;

        internal Int16 _grain;              // Definisce la venatura di un pezzo in base alla rotazione

        internal bool _isRectangle;         // Se tutti i punti formano al massimo ottengo di 4 angoli di 90 gradi 
        internal bool _isEllipse;           // Se tutti i punti formano un' ellisse
        internal bool _isCircle;            // Se tutti i punti formano un cerchio 

        internal bool _isQuad;              // Se tutti i punti formano solo 4 angoli di 90 gradi

        internal bool _isPolygon;           // true: forma poligono
        internal bool _isStar;              // true: forma poligono ma forma a stella
        internal Int32 _nPolygonSide;         // Numero di lati del poligono


        internal bool _isSimmetric;

        internal bool _convex;              // true: e' convesso (default) - false: concavo


        internal bool _useEcordal;          // Se sono un cerchio definisco parametri per cerchi inscritti o circoscritti nei rettangoli
        internal bool _useChEcordal;        // Ogni pezzo modificato mi resetto falso cosi' li ricalcolo

        internal Int32[] _numParts;         // SOLO INTERNO - NON SERIALIZZABILE. Per fog 0: per cadsquare-grid 0, 1 e 2

        internal Int32 _numMaxInBin;



        internal Double _minPercInBin;
        internal Double _minPercInBin_Isle;



        internal Int32 _num;
        internal Int32 _numExtra;
        internal Int32 _numRes;
        internal Int32 _numResEx;


        // SOLO PER USO INTERNO NON E' SERIALIZZABILE nne MEMORIZZABILE sono dati statici presi con le routine load.
        internal Int32 pointsLoaded;        // Conta quanti punti sono gia' stati caricati senza ripetere le routine di load
        internal Double minLoaded;          // Pesca la minima coordinata di x e y fra tutti ipunti che partendo dal primo che gia' comicnia dla zero

        internal OneListDoublePoint points;
        internal List<OneListDoublePoint> children;

        internal util.Rect _bounds;

        internal util.Rect _boundsChildren;

        internal Boolean IsPolygonOdd       // Definisce se dispari - oppure dispari al centro il poligono
        {
            get
            {
                // Odd means a polygon with an odd number of sides; a part that is not a polygon is
                // neither odd nor even.
                if (!_isPolygon || (_nPolygonSide % 2) == 0)
                    return false;

                return true;
            }
        }

        internal Boolean IsPolygonEven      // Definisce se pari - oppure dispari al centro il poligono. O meglio poligono perche' se non e' vero e' !IsPolygonOdd
        {
            get
            {
                if (!_isPolygon || (_nPolygonSide % 2) != 0)
                    return false;

                return true;
            }
        }

        internal Boolean IsRegularOdd       // Poligono regolare ma dispari
        {
            get
            {
                if (_isStar || !IsPolygonOdd)
                    return false;

                return true;
            }
        }

        internal Boolean IsRegularEven       // Posizzione di forma regolare
        {
            get
            {
                if (_isStar || !IsPolygonEven)
                    return false;

                return true;
            }
        }

        internal Boolean IsRegularEvenSquare       // Posizzione di forma regolare
        {
            get
            {
                // True only for a regular, non-star polygon whose side count is a multiple of 4,
                // such as 4, 8 or 12.
                if (!IsRegularEven || (_nPolygonSide % 4 )!= 0)
                    return false;

                return true;
            }
        }


        internal Boolean IsStarOdd          // Verifica di forma a stella e giri dispari
        {
            get
            {
                if (!_isStar || !IsPolygonOdd)
                    return false;

                return true;
            }
        }

        internal Boolean IsStarEven          // Verifica di forma a stella e giri pari
        {
            get
            {
                if (!_isStar || !IsPolygonEven)
                    return false;

                return true;
            }
        }


        internal OnePart()
        {
            points = new OneListDoublePoint();
        }

        internal OnePart(OnePart ot)
        {
            id = ot.id;
            id_master = ot.id_master;
            num_cluster = ot.num_cluster;

            // The pack and rotation values and the tolerance object inside the point list are
            // taken as they are, while points, bounds and children get new containers.
            _autoPairs = ot._autoPairs;
            _order = ot._order;

            _spec = ot._spec;

            _rotate_original = ot._rotate_original;
            _rotate = ot._rotate;
            _rotate180 = ot._rotate180;

            _onPairs = ot._onPairs;

            _onGrid = ot._onGrid;


            _grain = ot._grain;
            _group = ot._group;


            _isRectangle = ot._isRectangle;
            _isEllipse = ot._isEllipse;
            _isCircle = ot._isCircle;

            _isPolygon = ot._isPolygon;
            _isStar = ot._isStar;
            _nPolygonSide = ot._nPolygonSide;

            _isQuad = ot._isQuad;

            _isSimmetric = ot._isSimmetric;

            _convex = ot._convex;

            _useEcordal = ot._useEcordal;
            _useChEcordal = ot._useChEcordal;

            _num = ot._num;
            _numExtra = ot._numExtra;
            _numRes = ot._numRes;
            _numResEx = ot._numResEx;

            _numMaxInBin = ot._numMaxInBin;

            _minPercInBin = ot._minPercInBin;
            _minPercInBin_Isle = ot._minPercInBin_Isle;


            
            //lista dei punti
            points = new OneListDoublePoint(ot.points);
            // _bounds and _boundsChildren are read from the source without a null check, so the
            // source must have both set.
            _bounds = new util.Rect(ot._bounds.x, ot._bounds.y, ot._bounds.width, ot._bounds.height);

            //children creato solo se ci sono
            children = null;
            // children stays null when the source has none or an empty list, so code must test
            // AreChildren rather than children.Count.
            if (ot.AreChildren)
            {
                children = new List<OneListDoublePoint>();
                for (int i = 0; i < ot.children.Count; i++)
                    children.Add(new OneListDoublePoint(ot.children[i]));
            }

            // _numParts, _onGridOriginal, pointsLoaded and minLoaded are not copied and start at
            // their defaults in the copy.
            _boundsChildren = new util.Rect(ot._boundsChildren.x, ot._boundsChildren.y, ot._boundsChildren.width, ot._boundsChildren.height);
        }

        /// <summary>
        /// Conferma che la forma e' di un cerchio o ellisse o rettangolo o poligono
        /// </summary>
        internal Boolean IsKnowShape
        {
            get
            {
                if (!_isRectangle && !_isEllipse && !_isCircle && !_isPolygon)
                    return false;

                return true;
            }
        }
        internal OnePart_shape KnowShape
        {
            get
            {
                // The order decides the answer when more than one flag is set: circle wins over
                // rectangle, rectangle over ellipse, ellipse over polygon.
                if (_isCircle)
                    return OnePart_shape.SHP_CIRCLE;

                if (_isRectangle)
                    return OnePart_shape.SHP_RCT;

                if (_isEllipse)
                    return OnePart_shape.SHP_ELLIPSE;

                if (_isPolygon)
                    return OnePart_shape.SHP_POLI;

                return OnePart_shape.SHP_NONE;
            }
        }


        /// <summary>
        /// Usare sempre in nessing che ai gruppi in generale
        /// </summary>
        internal void ResetKnowShape()
        {
            // _convex and the _useEcordal flags are left as they were.
            _isRectangle = false;
            _isEllipse = false;
            _isCircle = false;

            _isPolygon = false;
            _isStar = false;
            _nPolygonSide = 0;

            _isQuad = false;
            _isSimmetric = false;
        }

        /// <summary>
        /// A circle looks the same at any angle, so it always maps to 0; a rectangle or ellipse
        /// repeats every 180 degrees, so 180 maps to 0 and both 270 and -90 map to 90. Polygons and
        /// other angles pass through unchanged.
        /// </summary>
        internal Int32 AdjustForKnow(Int32 rotAng)
        {
            if (!IsKnowShape)
                return rotAng;

            if (_isCircle)
                return 0;

            if (_isRectangle || _isEllipse)
            {
                // Angles are compared in the integer form built by _angDoubleToInt, so rotAng must
                // come in that same form.
                if (rotAng == util.ClassGeometry._angDoubleToInt(180.0, false, false))
                    return 0;

                if (rotAng == util.ClassGeometry._angDoubleToInt(270.0, false, false) ||
                    rotAng == -util.ClassGeometry._angDoubleToInt(90.0, false, false))
                    return util.ClassGeometry._angDoubleToInt(90.0, false, false);
            }

            return rotAng;
        }

        internal Boolean AreChildren
        {
            get
            {
                if (children == null || children.Count <= 0)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// With bRemoveAll false the outer list is kept but each child outline is emptied, so
        /// AreChildren stays true with empty outlines inside.
        /// </summary>
        internal void ResetChildren(Boolean bRemoveAll = true)
        {
            if (children == null)
                return;

            // An empty list is always dropped to null, whatever bRemoveAll says.
            if (children.Count == 0)
            {
                children = null;
                return;
            }

            if (bRemoveAll)
            {
                children.Clear();
                children = null;
                return;
            }

            for (Int32 i = 0; i < children.Count; )
                children[i++].Clear();
        }

        public override string ToString()
        {
            String a = "(" + id.ToString() + ")";
            a += " g:" + _group.ToString() + " ";
            // _autoPairs and _rotate are written through their own ToString.
            a += _autoPairs.ToString() + " ";

            if (_onGrid)
                a += "ON_GRID ";

            a += _rotate.ToString() + " ";
            if (_rotate180)
                a += "Rot180 ";

            if (_isCircle)
                a += "Cerchio ";

            if (_isRectangle)
                a += "Rettangolo ";

            if (_isEllipse)
                a += "Ellisse ";

            if (_isPolygon)
            {
                if (!_isStar)
                    a += "Poligono:" + (IsPolygonOdd ? "Dispari" : "Pari") + " Costruito ";
                else
                    a += "Poligono:" + (IsPolygonOdd ? "Dispari" : "Pari") + "a Stella Costruito ";
            }

            if (_isQuad)
                a += "Angoli a 90? ";

            if (_isSimmetric)
                a += "Simmetrici ";

            if (!_convex)
                a += "Concavo ";

            // The sheet counts are shown only for parts with an id above 0, and the percentage
            // only when the part fits in a sheet.
            if (id > 0)
            {
                a += "#M:" + _numMaxInBin.ToString() + " ";
                if (_numMaxInBin > 0)
                    a += "%I:" + _minPercInBin.ToString("#,##0.000000") + " ";
            }
            return a;
        }
    }

    /// <summary>
    /// Lista di Part
    /// </summary>
    internal class ListaParts : List<OnePart>
    {

        internal ListaParts()
        {
        }

        internal ListaParts(Int32 capacity)
        {
            Capacity = capacity;
        }

        /// <summary>
        /// The finalizer empties the list when it is collected.
        /// </summary>
        ~ListaParts()
        {
            Clear();
        }

        internal int ItemPlacable(int nGroup)
        {
            if (Count == 0)
                return 0;

            // Only parts of the group that fit at least once in a sheet are counted; the result is
            // a number of parts, not of pieces.
            return this.Count(x => x._group == nGroup && x._numMaxInBin > 0);
        }

        internal int CountPlacable(int nGroup, int idx = -1, bool bResidual = false)
        {
            // idx equal to 0 is not caught by this guard, so an empty list or an idx at or past
            // Count yields 0 only for idx greater than 0; idx 0 on a non-empty list scans from the
            // start.
            if (Count == 0 || idx > 0 && idx >= Count)
                return 0;

            int nCount = 0;
            for (int i = (idx < 0 ? 0 : idx); i < Count; i++)
            {
                // A negative nGroup matches every group.
                if (nGroup < 0 || this[i]._group == nGroup)
                {
                    if (!bResidual)
                        nCount += Math.Min(this[i]._numMaxInBin, this[i]._num);
                    else if (this[i]._numMaxInBin > this[i]._num && this[i]._numExtra > 0)
                        nCount += Math.Min(this[i]._numMaxInBin - this[i]._num, this[i]._numExtra);

                    // With idx given, only the first matching part from idx onward is counted and
                    // the loop stops there, so the caller walks the list one part at a time; with
                    // idx below 0 every matching part is summed.
                    if (idx >= 0)   // Cedo il compito al processo chiamante del resdiuo.
                        break;
                }
            }

            return nCount;
        }

    }
}
