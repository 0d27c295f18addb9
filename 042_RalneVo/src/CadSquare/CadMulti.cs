/*
 * Wraps two nesting engines, ClassSquare and ClassShape, behind one object. The constructor flag,
 * and later MultiUse, decides which one the Square and Shape properties may create; the property
 * for the other engine always reads as null. The selected engine is built lazily on first access,
 * once the shared MultiData reports the matching licence, and its Progres and License events are
 * wired back to this object. Each option property forwards to whichever engine exists, checking
 * Square first, and returns a fixed fallback when neither exists. Licence state lives in MultiData
 * and is re-read through UpdateLicenze when Clear runs or when an engine raises License.
 */
using System.Text;

using System.Globalization;
using System.Threading;
using System.ComponentModel;
using System.Reflection;

using System.Globalization;

using RalneVo.CadLibrary.v2;
using RalneVo.ClassCommon;
using RalneVo.ClsSquare;
using RalneVo.ClsShape;
using RalneVo.GalriVia;

namespace RalneVo.CadSquare
{
   #region Inizializzazione + Costruttore + Distruttore

   public sealed partial class CadMulti
   {
      /// <summary>
      /// True selects the ClassShape engine and false the ClassSquare engine; the Square and Shape
      /// getters test this flag before anything else.
      /// </summary>
      bool        _bUse;
      ClassSquare _square;
      ClassShape  _shape;
      /// <summary>
      /// Licence reader shared by both engines. Only the finalizer sets it to null; after that
      /// Square yields null and UpdateLicenze returns early.
      /// </summary>
      MultiData _data;

      #region Evento di badge (label)
      /// <summary>
      /// Public face of the private ProgressPr delegate. Subscribers get the engines' progress
      /// because OnProgres is attached to each engine's own Progres event.
      /// </summary>
      public event ProgresDelegate Progres
      {
         add   { ProgressPr += value; }
         remove{ ProgressPr -= value; }
      }

      /// <summary>
      /// Relays an engine's progress to the subscribers. bCancel and bPause are passed by ref, so a
      /// change made by a handler reaches back to the engine that raised the event; with no
      /// subscriber they come back unchanged.
      /// </summary>
      private void OnProgres(int nValue, ref bool bCancel, ref bool bPause)
      {
            if(ProgressPr != null)
                ProgressPr(nValue, ref bCancel, ref bPause);
      }
      # endregion
                                                                                              
      #region Costruttore
      /// <summary>
      /// Stores the chosen mode and records the full name of the assembly that called this
      /// constructor. MultiData.LeggiChiave later tests that name before it will enable its
      /// key-switch path.
      /// </summary>
      public CadMulti(bool bUse)
      {
         // Imposto la Culture in modo da evitare le eccezioni di parsing
         CultureInfo cultureClone = (CultureInfo) Thread.CurrentThread.CurrentCulture.Clone();
         // The clone replaces the culture of the whole current thread, not just the parsing done
         // by this object. Afterwards double.Parse("1234.5") on that thread gives 1234.5, even
         // where the original culture treats '.' as a group separator and would read 12345.
         cultureClone.NumberFormat.NumberDecimalSeparator = ".";
         cultureClone.NumberFormat.NumberGroupSeparator = string.Empty;
         Thread.CurrentThread.CurrentCulture = cultureClone;

         _data = new MultiData();
         _data.NameCalling = Assembly.GetCallingAssembly().FullName;
         _bUse = bUse;
      }
      #endregion
      #region Distruttore
      /// <summary>
      /// Finalizer: drops both engines through the private setters, so each one is cleared and
      /// unhooked from this object's handlers, then releases the licence reader.
      /// </summary>
      ~CadMulti()
      {
         if(Square != null)
            Square = null;

         if(Shape != null)
            Shape = null;

         _data = null;
      }
      #endregion
   }
   # endregion

   #region Proprietà internali
   public sealed partial class CadMulti
   {
      /// <summary>
      /// Creates the ClassSquare engine lazily, only in Square mode (_bUse false) and only while
      /// MultiData reports a licence. Until both hold, every read returns null and the next read
      /// tries again. Reading _data.IsLicenseKey calls LeggiChiave with bForce true.
      /// </summary>
      public ClassSquare Square
      {
         get
         {
            if(_bUse)
               return null;

            if(_square != null)
               return _square;

            if(_data == null || !_data.IsLicenseKey)
               return null;

            // The new engine starts licensed and takes the mix flag; later changes reach it
            // through UpdateLicenze or its License event.
            _square = new ClassSquare();

            _square.IsLicenseKey = true;
            _square.IsLicenseTrueShape = _data.IsLicenseSquareMix;

            // Hooking Progres and License here sends the engine's progress on to CadMulti
            // subscribers and lets the engine ask this object to refresh the licence.
            _square.Progres += new ClassSquare.ProgresDelegate(OnProgres);
            _square.License += new ClassSquare.LicenseDelegate(OnSquareLicense);

            return _square;
         }
         // Assigning null while an engine exists clears the engine and unhooks both handlers.
         // Removal works with a new delegate instance because delegates compare equal by target
         // and method. A non-null value is stored as it is.
         private set
         {
            if(_square != null && value == null)
            {
               _square.Clear(true);

               _square.Progres -= new ClassSquare.ProgresDelegate(OnProgres);
               _square.License -= new ClassSquare.LicenseDelegate(OnSquareLicense);
            }

            _square = value;
         }
      }

      /// <summary>
      /// Mirror of Square for Shape mode (_bUse true). The engine is created only when MultiData
      /// grants the TrueShape licence, and it is hooked to the same progress relay plus
      /// OnShapeLicense.
      /// </summary>
      public ClassShape Shape
      {
         get
         {
            if(!_bUse)
               return null;

            if(_shape != null)
               return _shape;

            if(!_data.IsLicenseTrueShape)
               return null;

            _shape = new ClassShape();
            _shape.IsLicenseKey = true;

            _shape.Progres += new ClassShape.ProgresDelegate(OnProgres);

            _shape.License += new ClassShape.LicenseDelegate(OnShapeLicense);

            return _shape;
         }
         private set
         {
            if(_shape != null && value == null)
            {
               _shape.Clear(true);

               _shape.Progres -= new ClassShape.ProgresDelegate(OnProgres);

               _shape.License -= new ClassShape.LicenseDelegate(OnShapeLicense);
            }

            _shape = value;
         }
      }
   }
   #endregion
   #region Proprietà Multi
   public sealed partial class CadMulti
   {
      /// <summary>
      /// Switching mode releases the engine of the current mode first. Once the flag flips, that
      /// engine's getter returns null, so it could no longer be cleared or unhooked. The other
      /// engine is created on its next access. Setting the same value does nothing.
      /// </summary>
      public bool MultiUse
      {
         get { return _bUse; }
         set
         {
            if(_bUse == value)
               return;

            if(Square != null)
               Square = null;

            if(Shape != null)
               Shape = null;

            _bUse = value;
         }
      }
      /// <summary>
      /// Write-only. MultiData counts each assignment and checks only the first one for a demo
      /// suffix, so the number and order of assignments matter.
      /// </summary>
      public string LicenseKey
      {
         set { _data.LicenseKey = value; }
      }

      [DefaultValue(false)]
      public bool IsTrace
      {
         // Each forwarding getter evaluates Square and then Shape, and either call may create the
         // engine for the current mode on the spot if the licence allows it. The fallback is used
         // only when neither engine exists.
         get
         {
            if(Square != null)   return Square.IsTrace;
            if(Shape  != null)   return Shape.IsTrace;

            return _data.IsTrace;
         }

         // The value is also kept in MultiData, so the getter can still report it with no engine,
         // and LeggiChiave reads it to decide whether to write its trace line.
         set
         {
            _data.IsTrace = value;

            if(Square != null) Square.IsTrace = value;
            else
            if(Shape  != null) Shape.IsTrace = value;
         }
      }

      /// <summary>
      /// Write-only: with no engine the value is not kept anywhere, so it takes effect only once an
      /// engine exists.
      /// </summary>
      public string DirectoryTemp
      {
         set
         {
            if(Square != null) Square.DirectoryTemp = value;
            else
            if(Shape  != null) Shape.DirectoryTemp = value;
         }
      }

      /// <summary>
      /// Falls back to 60 when neither engine exists, and the setter then has no effect.
      /// </summary>
      public int TimeNesting
      {
         get
         {
            if(Square != null) return Square.TimeNesting;
            if(Shape  != null) return Shape.TimeNesting;

            return 60;
         }

         set
         {
            if(Square != null) Square.TimeNesting = value;
            else
            if(Shape  != null) Shape.TimeNesting = value;
         }
      }

      /// <summary>
      /// Maps to ShapeStep on the Square engine but to StepByStep on the Shape engine.
      /// </summary>
      public bool ShapeStep
      {
         get
         {
            if(Square != null) return Square.ShapeStep;
            if(Shape  != null) return Shape.StepByStep;

            return false;
         }

         set
         {
            if(Square != null) Square.ShapeStep = value;
            else
            if(Shape  != null)  Shape.StepByStep = value;
         }
      }

      /// <summary>
      /// From here on the options share one pattern. The DefaultValue attribute only informs
      /// designers and serializers; the value returned with no engine is the literal written in
      /// each getter.
      /// </summary>
      [DefaultValue(true)]
      public bool ShapeHole
      {
         get
         {
            if(Square != null) return Square.ShapeHole;
            if(Shape  != null) return Shape.ShapeHole;

            return false;
         }

         set
         {
            if(Square != null) Square.ShapeHole = value;
            else
            if(Shape  != null) Shape.ShapeHole = value;
         }
      }

      [DefaultValue(true)]
      public bool ShapeHoleMulti
      {
         get
         {
            if(Square != null) return Square.ShapeHoleMulti;
            if(Shape  != null) return Shape.ShapeHoleMulti;

            return false;
         }

         set
         {
            if(Square != null) Square.ShapeHoleMulti = value;
            else
            if(Shape  != null) Shape.ShapeHoleMulti = value;
         }
      }

      [DefaultValue(true)]
      public bool ShapeHoleBefore
      {
         get
         {
            if(Square != null) return Square.ShapeHoleBefore;
            if(Shape  != null) return Shape.ShapeHoleBefore;

            return false;
         }

         set
         {
            if(Square != null) Square.ShapeHoleBefore = value;
            else
            if(Shape  != null) Shape.ShapeHoleBefore = value;
         }
      }

      [DefaultValue(true)]
      public bool AutomaticClusters
      {
         get
         {
            if(Square != null) return Square.AutomaticClusters;
            if(Shape  != null) return Shape.AutomaticClusters;

            return false;
         }

         set
         {
            if(Square != null) Square.AutomaticClusters = value;
            else
            if(Shape  != null) Shape.AutomaticClusters = value;
         }
      }

      /// <summary>
      /// ClustersExpected and ClustersAbsolute both fall back to 100.0 when there is no engine.
      /// </summary>
      [DefaultValue(75d)]
      public double ClustersExpected
      {
         get
         {
            if(Square != null) return Square.ClustersExpected;
            if(Shape !=  null) return Shape.ClustersExpected;

            return 100.0;
         }

         set
         {
            if(Square != null) Square.ClustersExpected = value;
            else
            if(Shape  != null) Shape.ClustersExpected = value;
         }
      }

      [DefaultValue(95d)]
      public double ClustersAbsolute
      {
         get
         {
            if(Square != null) return Square.ClustersAbsolute;
            if(Shape  != null) return Shape.ClustersAbsolute;

            return 100.0;
         }

         set
         {
            if(Square != null) Square.ClustersAbsolute = value;
            else
            if(Shape  != null) Shape.ClustersAbsolute = value;
         }
      }

      [DefaultValue(true)]
      public bool AutomaticGrid
      {
         get
         {
            if(Square != null) return Square.AutomaticGrid;
            if(Shape  != null) return Shape.AutomaticGrid;

            return false;
         }

         set
         {
            if(Square != null) Square.AutomaticGrid = value;
            else
            if(Shape  != null) Shape.AutomaticGrid = value;
         }
      }

      /// <summary>
      /// The only forwarded boolean option whose fallback with no engine is true.
      /// </summary>
      [DefaultValue(true)]
      public bool ExploreConcave
      {
         get
         {
            if(Square != null) return Square.ExploreConcave;
            if(Shape  != null) return Shape.ExploreConcave;

            return true;
         }

         set
         {
            if(Square != null) Square.ExploreConcave = value;
            else
            if(Shape  != null) Shape.ExploreConcave = value;
         }
      }

      [DefaultValue(1d)]
      public double ConcaveDimension
      {
         get
         {
            if(Square != null) return Square.ConcaveDimension;
            if(Shape  != null) return Shape.ConcaveDimension;

            return 1.0;
         }

         set
         {
            if(Square != null) Square.ConcaveDimension = value;
            else
            if(Shape  != null) Shape.ConcaveDimension = value;
         }
      }

      [DefaultValue(false)]
      public bool ExtraFiller
      {
         get
         {
            if(Square != null) return Square.ExtraFiller;
            if(Shape  != null) return Shape.ExtraFiller;

            return false;
         }

         set
         {
            if(Square != null) Square.ExtraFiller = value;
            else
            if(Shape  != null) Shape.ExtraFiller = value;
         }
      }

      [DefaultValue(10d)]
      public double StepAngle
      {
         get
         {
            if(Square != null) return Square.StepAngle;
            if(Shape  != null) return Shape.StepAngle;

            return 60.0;
         }

         set
         {
            if(Square != null) Square.StepAngle = value;
            else
            if(Shape  != null) Shape.StepAngle = value;
         }
      }

      [DefaultValue(2.5)]
      public double SolutionMaxScrap
      {
         get
         {
            if(Square != null) return Square.SolutionMaxScrap;
            if(Shape  != null) return Shape.SolutionMaxScrap;

            return 2.5;
         }

         set
         {
            if(Square != null) Square.SolutionMaxScrap = value;
            else
            if(Shape  != null) Shape.SolutionMaxScrap = value;
         }
      }

      [DefaultValue(75d)]
      public double SolutionExpected
      {
         get
         {
            if(Square != null) return Square.SolutionExpected;
            if(Shape  != null) return Shape.SolutionExpected;

            return 50;
         }

         set
         {
            if(Square != null) Square.SolutionExpected = value;
            else
            if(Shape  != null) Shape.SolutionExpected = value;
         }
      }

      [DefaultValue(false)]
      public bool PlaceSmallInner
      {
         get
         {
            if(Square != null) return Square.PlaceSmallInner;
            if(Shape  != null) return Shape.PlaceSmallInner;

            return false;
         }

         set
         {
            if(Square != null) Square.PlaceSmallInner = value;
            else
            if(Shape  != null) Shape.PlaceSmallInner = value;
         }
      }


      [DefaultValue(false)]
      public bool OverrunPolygon
      {
         get
         {
            if(Square != null) return Square.OverrunPolygon;
            if(Shape  != null) return Shape.OverrunPolygon;

            return false;
         }

         set
         {
            if(Square != null) Square.OverrunPolygon = value;
            else
            if(Shape  != null) Shape.OverrunPolygon = value;
         }
      }

      public bool OverrunSheet
      {
         get
         {
            if(Square != null) return Square.OverrunSheet;
            if(Shape  != null) return Shape.OverrunSheet;

            return false;
         }

         set
         {
            if(Square != null) Square.OverrunSheet = value;
            else
            if(Shape  != null) Shape.OverrunSheet = value;
         }
      }

      public double OverrunBorder
      {
         get
         {
            if(Square != null) return Square.OverrunBorder;
            if(Shape  != null) return Shape.OverrunBorder;

            return 0.1;
         }

         set
         {
            if(Square != null) Square.OverrunBorder = value;
            else
            if(Shape  != null) Shape.OverrunBorder = value;
         }
      }

      /// <summary>
      /// With no engine the reported error is ERR_LICENSE. A caller therefore also sees this code
      /// when the licence check for the current mode has failed and no engine could be created.
      /// </summary>
      public TYPE_ERROR_NEST LastError
      {
         get
         {
            if(Square != null) return Square.LastError;
            if(Shape  != null) return Shape.LastError;

            return TYPE_ERROR_NEST.ERR_LICENSE;
         }
      }

      /// <summary>
      /// Builds the resource key from the numeric error code padded to two digits: ERR_RECT_EMPTY
      /// (5) gives "s0005" and ERR_XMLOUT_IOERROR (10) gives "s0010". ERR_NONE yields an empty
      /// string, and any exception from the lookup is also turned into an empty string.
      /// </summary>
      public string LastErrorMessage
      {
         get
         {
            TYPE_ERROR_NEST   errCode = this.LastError;
            if(errCode == TYPE_ERROR_NEST.ERR_NONE)
               return string.Empty;

            try
            {
               return Properties.Resources.ResourceManager.GetString("s00" + (((short) LastError)).ToString("00"));
            }
            catch
            {
               return string.Empty;
            }
         }
      }

      /// <summary>
      /// Read-only status flag from the active engine, false when none exists; TimeOut below works
      /// the same way.
      /// </summary>
      public  bool IsNested
      {
         get
         {
            if(Square != null) return Square.IsNested;
            if(Shape  != null) return Shape.IsNested;

            return false;
         }
      }

      public  bool TimeOut
      {
         get
         {
            if(Square != null) return Square.TimeOut;
            if(Shape  != null) return Shape.TimeOut;

            return false;
         }
      }
   }
   # endregion

   #region Funzioni Substantive
   public sealed partial class CadMulti
   {
      /// <summary>
      /// Clears the active engine's data but keeps the engine itself, then refreshes the licence
      /// flags, subject to the re-check interval.
      /// </summary>
      public void Clear()
      {
         if(Square != null)
            Square.Clear(true);

         if(Shape != null)
            Shape.Clear(true);

         UpdateLicenze(false, true);
      }
   }
   # endregion
   #region Funzioni Interne
   public sealed partial class CadMulti
   {
      /// <summary>
      /// Re-reads the key through LeggiChiave, which with bForce false and bTimer true returns
      /// cached flags until the interval elapses, then copies the result into whichever engine
      /// exists. Square mode gets both the key and mix flags; Shape mode gets only the TrueShape
      /// flag, as its key.
      /// </summary>
      private void UpdateLicenze(bool bForce = false, bool bTimer = true)
      {
         if(_data == null)
            return;

         _data.LeggiChiave(bForce, bTimer);

         if(Square != null)
         {
            Square.IsLicenseKey = _data.IsLicenseKey;
            Square.IsLicenseTrueShape = _data.IsLicenseSquareMix;
         }
         else
         if(Shape != null)
            Shape.IsLicenseKey = _data.IsLicenseTrueShape;
      }

      #region Evento di licenza passati alle singole engine
      /// <summary>
      /// The Square engine calls this with ref outputs to ask for the current licence state. The
      /// refresh runs first so the reported flags are current, and reading IsLicenseKey here runs a
      /// forced LeggiChiave as well.
      /// </summary>
      private void OnSquareLicense(ref bool bIs, ref bool bIsTs)
      {
         UpdateLicenze(false, true);

         bIs    = _data.IsLicenseKey;
         bIsTs  = _data.IsLicenseSquareMix;
      }
      /// <summary>
      /// Shape counterpart: reports only the TrueShape flag.
      /// </summary>
      private void OnShapeLicense(ref bool bIs)
      {
         UpdateLicenze(false, true);

         bIs    = _data.IsLicenseTrueShape;
      }
      #endregion
   }
   # endregion

   #region Eventi
   public sealed partial class CadMulti
   {
      /// <summary>
      /// The ref flags let a handler cancel or pause the running nesting.
      /// </summary>
      public delegate void ProgresDelegate(int nValue, ref bool bCancel, ref bool bPause);
      private ProgresDelegate ProgressPr;
   }
   # endregion
   #region Costanti
   public sealed partial class CadMulti
   {
      public const short MAX_NEST_LEVEL  = 3;
      public const short MAX_ORDER_NEST  = 100;
      public const short MAX_FIBER_NEST  = 50;
      public const short NUM_ROW_INFO    = 10;
      public const short MAX_ROW_ITEMS   = 300;
      public const short MAX_ROW_N       = 999;
      public const short MAX_ROW_ITEMSxN = 10000;
      public const short MAX_SHEET_ITEMS = 100;
      public const short MAX_SHEET_N     = 100;
   }
   # endregion
   #region Enums
   public sealed partial class CadMulti
   {
      /// <summary>
      /// Codes are numbered from 0 in declaration order up to ERR_UNEXPECTED = 13, and
      /// LastErrorMessage turns the number into a resource key.
      /// </summary>
      public enum TYPE_ERROR_NEST : short
      {
         ERR_NONE =     0,
         ERR_LICENSE,
         ERR_RESET,
         ERR_MEMORY,
         ERR_SHEET_EMPTY,
         ERR_RECT_EMPTY,
         ERR_RECT_TOOMANY,
         ERR_SHEET_MATCH,
         ERR_XMLIN_IOERROR,
         ERR_XMLINVALID,
         ERR_XMLOUT_IOERROR,
         ERR_RECT_CLUSTER,
         ERR_NONE_SOLUTION,
         ERR_UNEXPECTED,
         /// <summary>
         /// These aliases share values with the primary names, so ToString on such a value is not
         /// guaranteed to return any particular one of them.
         /// </summary>
         ERR_NO = ERR_NONE,
         // 035's names
         ERROR_NESTING_NONE = ERR_NONE, NEST_NO_ERROR = ERR_NONE, ERROR_NESTING_ORDERPIECE = ERR_RECT_EMPTY,
         NEST_FILE_CREATE = ERR_XMLOUT_IOERROR, NEST_ENGINE_ERR1 = ERR_RESET, NEST_ENGINE_ERR2 = ERR_UNEXPECTED,
         NEST_DXF_ERROR = ERR_XMLIN_IOERROR, NEST_READ_DXF = ERR_XMLIN_IOERROR, NEST_READ_NST = ERR_XMLINVALID,
         NEST_ENGINE_LICENSE = ERR_LICENSE, NEST_DOPT_ERR1 = ERR_SHEET_EMPTY, NEST_DOPT_ERR2 = ERR_RECT_TOOMANY,
         NEST_DOPT_ERR3 = ERR_SHEET_MATCH, NEST_BAR_INTERSECT = ERR_NONE_SOLUTION,
      }
   }
   # endregion

}
