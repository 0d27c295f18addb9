/*
 * Defines value-type settings records nested in the static CommonSet class. SETBUTTON_SET and
 * SETMARKER_SET convert to and from text. SETPRGSET_SET holds piece attributes. ST_OPENDLG and
 * ST_RESOPENDLG carry an open-dialog request and its result, SET_EXTRUSION and SET_PRNEST hold
 * extrusion-model and nesting state, and SET_CSVNEST holds one CSV nesting row. Both text parsers
 * share one scheme: split on '|', trim, keep only rows starting with '#', cut at the first '=',
 * lower-case the key and compare it with keys fetched from StringPool.Store. Because these are
 * structs, Initialize and ReadSettings change the variable they are called on; calling them on a
 * copy, such as one returned by a property, leaves the original unchanged.
 */
using System;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;

using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadOpti.v2;



namespace RalneVo.TaltaNo
{
   internal static partial class CommonSet
   {

      public partial struct SETBUTTON_SET
      {
         /// <summary>
         /// Parses '|' separated '#key=value' rows into the button fields; rows that fail a filter,
         /// and keys matching no branch, are skipped without error.
         /// </summary>
         public void ReadSettings(string strRead)
         {
            // Null or empty input returns before Initialize, so the struct keeps whatever values
            // it already had.
            if (string.IsNullOrEmpty(strRead))
            { return;  }

            // Resets first, so any key missing from the text ends with the value Initialize gives
            // it.
            Initialize();
            // Becomes true once the enable key has been read, which stops the default at the end
            // of the loop from overwriting it.
            bool b_01 = false;

            // The count of 10 caps the split at ten pieces; anything past the ninth '|' stays
            // inside the tenth piece, separators included.
            foreach (string stRow in strRead.Split(new char[] { '|' }, 10))
            { 
               string stLoad = stRow.Trim();
               // Only rows whose first character is '#' are kept, and that '#' remains part of the
               // key compared below.
               if ((stLoad == string.Empty) || (stLoad.IndexOf('#') != 0))
               {  continue ; }
               int n_01 = stLoad.IndexOf('=');
               // Skips rows with no '='; an index of 0 cannot occur here because position 0 holds
               // '#'.
               if (n_01 <= 0)
               { continue;}
               string stEnum = stLoad.Substring(0, n_01);
               if (stEnum == string.Empty)
               { continue; }
               // The value is everything after the first '=', so "#k=a=b" gives key "#k" and value
               // "a=b"; n_01 is reused here and below as a scratch integer.
               string stVal = stLoad.Substring((n_01 = n_01 + 1)).Trim();
               if (stVal == string.Empty)
               { continue; }
               // Keys match case-insensitively; values keep their case except the node value.
               stEnum = stEnum.ToLowerInvariant();
               if (stEnum == StringPool.Store.Get(261798))
               {
                  b_01 = true;
                  // A positive number enables and zero or a negative number disables; a value that
                  // is not an integer leaves bEnable unchanged.
                  if (int.TryParse(stVal, out n_01))
                  { bEnable = n_01 > 0 ? true : false; }
               }
               else if (stEnum == StringPool.Store.Get(180312))
               {
                  stVal = stVal.ToUpperInvariant();
                  // The node is upper-cased and cut to 10 characters, so "abcdefghijkl" is stored
                  // as "ABCDEFGHIJ".
                  if (stVal.Length > 10)
                  { stNode = stVal.Substring(0, 10);}
                  else
                  { stNode = stVal;}
               }
               else if (stEnum == StringPool.Store.Get(261856))
               {
                  // This branch can only set bMode to true; "0" or a non-number leaves the value
                  // Initialize gave.
                  n_01 = 0;
                  if ((int.TryParse(stVal, out n_01) == true) && (n_01 > 0))
                  { bMode = true; }
               }
               else if (stEnum == StringPool.Store.Get(262006))
               {
                  // Same rule as bMode: only a positive integer changes bList, and only to true.
                  n_01 = 0;
                  if ((int.TryParse(stVal, out n_01) == true) && (n_01 > 0))
                  { bList = true; }
               }
               else if (stEnum == StringPool.Store.Get(262472))
               {
                  // The image file value is stored trimmed but otherwise as written.
                  stFileImage = stVal;
               }
               else if (stEnum == StringPool.Store.Get(262118))
               {
                  n_01 = 0;
                  // Only a positive integer replaces the tooltip id; it is narrowed to short by
                  // the cast.
                  if ((int.TryParse(stVal, out n_01) == true) && (n_01 > 0))
                  { nIdToolTip = (short)n_01; }
               }
               else if (stEnum == StringPool.Store.Get(261848))
               {
                  stCodesOff = stVal;
               }
               // Runs for each row that passed the filters; while the enable key has not been
               // seen, bEnable is forced true, so text without that key ends enabled.
               if (b_01 == false)
               { bEnable = true; }
            }
         }

         /// <summary>
         /// Builds the text from the same fields ReadSettings parses, in a fixed order, writing
         /// each flag as one of two pool strings and the tooltip id with ToString.
         /// </summary>
         public string WriteSettings()
         { return StringPool.Store.Get(174874) + 
                  (bEnable ? StringPool.Store.Get(1148) : StringPool.Store.Get(1188)) + StringPool.Store.Get(262492) + stNode + StringPool.Store.Get(261926) + 
                  (bMode ? StringPool.Store.Get(1148) : StringPool.Store.Get(1188)) + StringPool.Store.Get(262082) + 
                  (bList ? StringPool.Store.Get(1148) : StringPool.Store.Get(1188)) + StringPool.Store.Get(262480) + stFileImage + StringPool.Store.Get(262126) + 
                   nIdToolTip.ToString() + StringPool.Store.Get(261914) + stCodesOff; }
      }



      public struct SETMARKER_SET
      {
         /// <summary>
         /// A positive side marks the record as in use; ReadSettings and WriteSettings treat 0 or
         /// less as empty.
         /// </summary>
         public short nSide;  
         public CAD_PNT3D pntSide;  
         public CAD_PNT3D pntAbs;  
         /// <summary>
         /// Reset by Initialize but neither read from nor written to the settings text.
         /// </summary>
         public CAD_PNT3D pntAct;  
         public void Initialize()
         {
            nSide = 0;
            pntSide.PntReset();
            pntAbs.PntReset();
            pntAct.PntReset(); 
         }
         /// <summary>
         /// Parses the same row format as the button reader, filling the side number and two points
         /// from separate coordinate keys.
         /// </summary>
         public void ReadSettings(string strRead)
         {
            // Null or empty input returns without resetting, so the previous marker stays in
            // place.
            if (string.IsNullOrEmpty(strRead))
            { return;  }

            Initialize();
            // Seven keys are recognised, so the ten-piece split limit is reached only by text with
            // extra rows.
            foreach (string stRow in strRead.Split(new char[] { '|' }, 10))
            {
               string stLoad = stRow.Trim();
               if ((stLoad == string.Empty) || (stLoad.IndexOf('#') != 0))
               { continue ; }
               int n_01 = stLoad.IndexOf('=');
               if (n_01 <= 0)
               { continue; }
               string stEnum = stLoad.Substring(0, n_01);
               if (stEnum == string.Empty)
               { continue; }
               string stVal = stLoad.Substring((n_01 = n_01 + 1)).Trim();
               if (stVal == string.Empty)
               { continue; }
               stEnum = stEnum.ToLowerInvariant();
               // Keys are matched after lower-casing; coordinate keys go through CadType.CastToDbl
               // with 0.0 passed as its second argument.
               if (stEnum == StringPool.Store.Get(262512))
               {
                  n_01 = 0;
                  // Only a positive integer sets the side; zero, negatives and non-numbers leave
                  // it at 0.
                  if ((int.TryParse(stVal, out n_01) == true) && (n_01 > 0))
                  { nSide = (short)n_01; }
               }
               else if (stEnum == StringPool.Store.Get(262852))
               { pntSide.x = CadType.CastToDbl(stVal, 0.0); }
               else if (stEnum == StringPool.Store.Get(262862))
               { pntSide.y = CadType.CastToDbl(stVal, 0.0); }
               else if (stEnum == StringPool.Store.Get(262872))
               { pntSide.z = CadType.CastToDbl(stVal, 0.0); }
               else if (stEnum == StringPool.Store.Get(262882))
               { pntAbs.x = CadType.CastToDbl(stVal, 0.0); }
               else if (stEnum == StringPool.Store.Get(262892))
               { pntAbs.y = CadType.CastToDbl(stVal, 0.0); }
               else if (stEnum == StringPool.Store.Get(262902))
               { pntAbs.z = CadType.CastToDbl(stVal, 0.0); }
            }

            // Without a positive side all coordinates just read are discarded, so text holding
            // points but no valid side yields an empty marker.
            if (nSide <= 0)
            { Initialize(); }
         }

         public string WriteSettings()
         {
            // An empty marker writes as an empty string, which ReadSettings treats as no input at
            // all.
            if (nSide <= 0) 
            { return string.Empty;  }

            // Each coordinate of pntSide and pntAbs is formatted with the same pool format string;
            // pntAct is left out.
            return StringPool.Store.Get(262912) + 
               nSide.ToString() + StringPool.Store.Get(262922) + 
               pntSide.x.ToString(StringPool.Store.Get(40758)) + StringPool.Store.Get(262936) + 
               pntSide.y.ToString(StringPool.Store.Get(40758)) + StringPool.Store.Get(262950) + 
               pntSide.z.ToString(StringPool.Store.Get(40758)) + StringPool.Store.Get(262964) + 
               pntAbs.x.ToString(StringPool.Store.Get(40758)) + StringPool.Store.Get(262978) + 
               pntAbs.y.ToString(StringPool.Store.Get(40758)) + StringPool.Store.Get(262992) + 
               pntAbs.z.ToString(StringPool.Store.Get(40758));
         }
      }


      public struct SETPRGSET_SET
      {
         /// <summary>
         /// Set true by the parameterless Initialize; the copying overload takes it from its
         /// argument instead of the source struct.
         /// </summary>
         public bool isActPiece;  
         public short actAttr;  
         public string actAttrNamed;  
         public short actNest;  
         public short actGrain;  
         public string actEdgeTop;  
         public string actEdgeBottom;  
         public string actEdgeLeft;  
         public string actEdgeRight;  
         public short actUse;  
         public short actSidePrev;  
         public Color actClrPrev;  
         public string actClrPieceNamed;  
         public short actGradd;  

         /// <summary>
         /// Resets every field to zero, empty string or Color.Empty, except isActPiece, which
         /// becomes true.
         /// </summary>
         public void Initialize()
         {
            isActPiece = true;
            actAttr = 0;
            actAttrNamed = string.Empty;
            actNest = 0;
            actGrain = 0;
            actEdgeTop = string.Empty;
            actEdgeBottom = string.Empty;
            actEdgeLeft = string.Empty;
            actEdgeRight = string.Empty;
            actClrPrev = Color.Empty;
            actClrPieceNamed = string.Empty;
            actUse = 0;
            actSidePrev = 0;
            actGradd = 0;
         }
         /// <summary>
         /// Copies every attribute field from structSetting, which arrives as a copy because it is
         /// a struct passed by value; isActPiece comes from bActPiece.
         /// </summary>
         public void Initialize(bool bActPiece, SETPRGSET_SET structSetting)
         {
            isActPiece = bActPiece;
            actAttr = structSetting.actAttr;
            actAttrNamed = structSetting.actAttrNamed;
            actGrain = structSetting.actGrain;
            actNest = structSetting.actNest;
            actGrain = structSetting.actGrain;
            actEdgeTop = structSetting.actEdgeTop;
            actEdgeBottom = structSetting.actEdgeBottom;
            actEdgeLeft = structSetting.actEdgeLeft;
            actEdgeRight = structSetting.actEdgeRight;
            actClrPrev = structSetting.actClrPrev;
            actClrPieceNamed = structSetting.actClrPieceNamed;
            actUse = structSetting.actUse;
            actSidePrev = structSetting.actSidePrev;
            actGradd = structSetting.actGradd;         
         }
      }


      public struct ST_OPENDLG
      {
         public IWin32Window owner;  
         public string stCaption;  
         public bool bEnableHelp;  
         public bool bPass;  
         public bool bMacros;  
         public bool bCrypto;  
         public bool bEnableConv;  
         public bool bIsAll;  
         public bool bIsISO;  
         public bool bIsNEST;  
         public bool bIsSHAPE;  
         public bool bCopia;  
         public bool bOpenInSubDir;  
         public string bForcedInitialDirectory;  
         public string bFileDlgInitialDirectory;  
         public int bFileConvInitial;  
         public string bFilenameInitial;  
         public bool bShowPrev;  
         public bool bShowPrevGeo;  
         public bool bCheckPrev;  
         public bool bCanRecoverPiece;  
         /// <summary>
         /// Resets the dialog request to its defaults before a new open dialog is configured.
         /// </summary>
         public void Initialize(bool bAppLoad)
         {
            // Clearing owner leaves no parent window until the caller sets one again.
            owner = null;
            stCaption = string.Empty;
            bEnableHelp = true;
            bPass = true;
            bMacros = true;
            bCrypto = true;
            bIsAll = false;
            bIsISO = false;
            bIsNEST = false;
            bIsSHAPE = false;
            bCopia = false;
            bEnableConv = false;
            bOpenInSubDir = false;
            bForcedInitialDirectory = string.Empty;
            bFilenameInitial = string.Empty;
            bShowPrev = true;
            bShowPrevGeo = false;
            bCanRecoverPiece = false;

            // The initial directory and conversion index are reset only at application load; on
            // later calls they keep their last values across dialogs.
            if (bAppLoad == true)
            {
               bFileDlgInitialDirectory = string.Empty;
               bFileConvInitial = -1;
            }
         }
      }


      public struct ST_RESOPENDLG
      {
         public string stFilePath;  
         public short nIdConv;  
         public string cstArgs;  
         public bool cstCustom; 
         /// <summary>
         /// Clears the result: no path, no arguments, custom flag off and a conversion id of -1.
         /// </summary>
         public void Initialize()
         {
            stFilePath = string.Empty;
            nIdConv = -1;
            cstArgs = string.Empty;
            cstCustom = false;

         }
      }


      public struct SET_EXTRUSION
      {
     
         public short modelSide;  
         public bool bInSide0;  
         public long modelCompute;  
         public int modelProfiles;  
         public string progSetups;  
         public string modelFile;  
         /// <summary>
         /// Resets the model state; when bRemoveFile is true, the file named in modelFile is also
         /// deleted through CadUtily.EliminaFile.
         /// </summary>
         public void Initialize(bool bRemoveFile)
         {
            modelSide = -1;
            bInSide0 = false;
            modelCompute = -1;
            modelProfiles = 0;
            progSetups = string.Empty;

            // The file name is cleared only when it was non-empty, so a default struct with a null
            // modelFile keeps null.
            if (string.IsNullOrEmpty(modelFile) == false)
            {
               if (bRemoveFile)
               { CadUtily.EliminaFile(modelFile); }
               modelFile = string.Empty;
            }
         }
         /// <summary>
         /// True only when a model is set and both the side and the side-0 flag match the
         /// arguments.
         /// </summary>
         public bool IsFaceModel(short nside, bool isFace0)
         {
            // After Initialize modelSide is -1, so this returns false until a positive side is
            // assigned.
            if (this.modelSide <= 0)
            { return false; }
            // Example: with modelSide 2 and bInSide0 false, (2, false) gives true, while (2, true)
            // and (3, false) give false.
            if ((this.modelSide != nside) || (isFace0 != this.bInSide0))
            { return false; }

            return true;
         }
      }
       
      public struct SET_PRNEST
      {
         public string _tmpfile;  
         public bool _enable;  
         public int _progIni;  
         public int _lines;  
         public string _tmpInner;  
         public int _idxMaster;  
         public bool _closed;  
         public bool _rotable;  
         public double _diameter;  
         public short _rotate;  
         public short _mirror;  
         public bool _isle;  
         public bool _pairs;  
         public bool _grid;  
         public int _count;  
         public int _countMax;  
         public short _order;  
         public CAD_RECT2D _rect;  
         public CAD_RECT2D _rectMin;  
         public CAD_PNT2D _pntC;  
         public double _qAng;  
         public int _countPlaced;  
         public CAD_RECT2D _rectGr;  
         /// <summary>
         /// Returns all nesting state to zero, false or empty and resets the three rectangles and
         /// the centre point through their own reset methods.
         /// </summary>
         public void Initialize()
         {
            _tmpfile = string.Empty;
            _enable = false;
            _progIni = 0;
            _lines = 0;
            _tmpInner = string.Empty;
            _idxMaster = 0;
            _closed = false;
            _diameter = 0;
            _rotable = false;
            _rotate = 0;
            _mirror = 0;
            _isle = false;
            _pairs = false;
            _grid = false;
            _count = 0;
            _countMax = 0;
            _order = 0;
            _rect.RectReset();
            _rectMin.RectReset();
            _pntC.PntReset();
            _qAng = 0;
            _countPlaced = 0;
            _rectGr.RectReset();
         }
      }


      public partial struct SET_CSVNEST
      {

         public bool _bON;  
         public string _label;  
         public string _descr;  
         public short _unit;  
         public double _L;  
         public double _H;  
         public double _S;  
         public string _arrVars;  
         public short _grain;  
         public string _fiber;  
         public int _N;  
         public short _rotate;  
         public short _mirror;  
         public bool _bCut;  
         public short _order;  
         public string _refRow;  
         public string[] _refRowN;  
         public string _edgeT;  
         public string _edgeB;  
         public string _edgeL;  
         public string _edgeR;  
         /// <summary>
         /// Private, so only code of this struct can fill it; IsField searches this text for field
         /// tokens and answers false while it is empty.
         /// </summary>
         private string _stAllFind;  
         /// <summary>
         /// Sets the row defaults, with the unit given by the caller and 0 when none is passed.
         /// </summary>
         public void Initialize(short unit = 0)
         {
            _bON = true;
            _label = string.Empty;
            _descr = string.Empty;
            _unit = unit;
            _L = _H = _S = 0;
            _arrVars = string.Empty;
            _grain = 0;
            _fiber = string.Empty;
            // A new row starts with a count of 1 and with _bON and _bCut true, unlike the other
            // fields, which start at zero or empty.
            _N = 1;
            _rotate = 0;
            _mirror = 0;
            _bCut = true;
            _order = 0;
            _refRow = string.Empty;

            // Allocates a fresh ten-slot array filled with empty strings, so slots 0 to 9 can be
            // read without null checks.
            _refRowN = new string[10];
            for (int _i = 0; _i < _refRowN.Length; _i++)
            { _refRowN[_i] = string.Empty; }

            _edgeT = string.Empty;
            _edgeB = string.Empty;
            _edgeL = string.Empty;
            _edgeR = string.Empty;

            _stAllFind = @"";            
         }

         /// <summary>
         /// Maps a field name to a pool token and reports whether that token occurs in _stAllFind.
         /// </summary>
         public bool IsField( string fieldName ) 
         {
            // A null or empty name, or nothing collected yet, gives false before any matching is
            // done.
            if( string.IsNullOrEmpty(fieldName ) || string.IsNullOrEmpty( _stAllFind ) )
            { return false; }

            string stVar = @"";
            // Names are compared in the invariant culture ignoring case, so any casing of a known
            // name selects the same token.
            if( string.Compare(fieldName, StringPool.Store.Get(263006), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263018); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263028), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263044); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263054), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263070); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263080), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263094); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263104), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263112); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263122), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263130); }
            else if( string.Compare(fieldName, StringPool.Store.Get(213450), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263140); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263150), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263170); }
            else if( string.Compare(fieldName, StringPool.Store.Get(213458), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263180); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263190), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263206); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263216), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263224); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263234), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263252); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263262), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263280); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263290), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263306); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263316), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263330); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263340), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263356); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263368), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263384); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263396), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263412); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263424), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263440); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263452), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263470); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263482), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263496); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263508), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263522); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263534), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263548); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263560), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263574); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263586), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263600); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263612), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263626); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263638), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263652); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263664), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263678); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263690), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263704); }
            else if( string.Compare(fieldName, StringPool.Store.Get(263716), StringComparison.InvariantCultureIgnoreCase ) == 0 )
            { stVar = StringPool.Store.Get(263732); }
            else
            { return false;  }

            // Found anywhere in the collected text counts as present; a name matching no branch
            // has already returned false.
            return _stAllFind.IndexOf( stVar ) >= 0;         
         }

         /// <summary>
         /// Checks that a format string holds at least one token from each of three required pairs.
         /// </summary>
         public bool IsFormatValid( string strFormat )
         {
            if( string.IsNullOrEmpty( strFormat ) )
            { return false; }

            // Lower-casing makes the search case-insensitive, and replacing commas with semicolons
            // lets comma- and semicolon-separated lists be searched alike.
            string stext = strFormat.ToLowerInvariant().Replace(",", ";");
            // The trimmed text is wrapped on both ends in the same pool string before the
            // searches.
            stext = StringPool.Store.Get(42) + stext.Trim() + StringPool.Store.Get(42);
            // Each test fails only when neither token of its pair is found; any single failed pair
            // makes the format invalid.
            if( (stext.IndexOf(StringPool.Store.Get(263746)) < 0) && (stext.IndexOf(StringPool.Store.Get(263756)) < 0) )
            { return false; }
            if( (stext.IndexOf(StringPool.Store.Get(263768)) < 0) && (stext.IndexOf(StringPool.Store.Get(263778)) < 0) )
            { return false; }
            if( (stext.IndexOf(StringPool.Store.Get(263790)) < 0) && (stext.IndexOf(StringPool.Store.Get(263800)) < 0) )
            { return false; }
            // Reached only when all three pairs have at least one token present.
            return true;
         }

      }

   }

}
