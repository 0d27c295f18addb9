/*
 * Handles editing of the main form's work tree: adding and renaming group nodes, inserting new or
 * cloned works, and filling a new work's parameters from a chosen macro file or custom function.
 * Group names live in the delimited string CommonSet.mPaletteNodes. Work nodes are recognised by a
 * leading '#', and the work code that follows it is parsed back to read the work from
 * CommonSet.mCadWorks. InsertWork builds the work in CommonSet.mActualWork, links it into both the
 * tree and mCadWorks, rereads it, and only then may call CreateMacro or CreateFunGlobal, which add
 * parameters to CommonSet.mActualWork.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using RalneVo.CadGeos.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadPiece.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadLibrary.v2;

namespace RalneVo.RenraDexDev
{
	public partial class FormMain : Office2007Form
	{
		/// <summary>
		/// nameKey chooses between adding a group (string 11426) and renaming the selected group
		/// (string 11534); any other key returns at once. stCommandCaption only titles the input
		/// dialog.
		/// </summary>
		private void TreeEdit( string nameKey, string stCommandCaption )
		{
			if ( nameKey != StringTable.GetString( 11426 ) && nameKey != StringTable.GetString( 11534 ) )
				return;
			Node node = null;
			string stOldKey = string.Empty;
			if ( nameKey == StringTable.GetString( 11534 ) )
			{
				node = treeGroup.SelectedNode;
				// Only group nodes can be renamed: names starting with '#' are works, and the node
				// named by string 9342 is excluded.
				if ( node == null || node.Name[0] == '#' || node.Name == StringTable.GetString( 9342 ) )
					return;
				stOldKey = node.Name;
			}
			frmOneValue frmTesto = new frmOneValue();
			frmTesto.Text = stCommandCaption;
			// The dialog is prefilled with the old name, which is empty when adding.
			frmTesto.SistemaForm( 0, 0, 20, stOldKey );
			string stNewValue = string.Empty;
			bool bAccepted = false;
			// After each rejected name the dialog is shown again, so the user can correct it.
			// Cancel leaves bAccepted false and changes nothing.
			while ( true )
			{
				if ( frmTesto.ShowDialog( this ) != DialogResult.OK )
					break;
				stNewValue = frmTesto.Testo.ToUpperInvariant();
				// The input is uppercased first. It is rejected if shorter than two characters or
				// if it starts with a digit, so "7AB" fails and "ab" passes as "AB". Renaming to
				// the same name exits without changes. A duplicate is found by searching the name
				// wrapped in the delimiter on both sides, so "AB" does not match inside "XAB".
				if ( string.IsNullOrEmpty( stNewValue ) || stNewValue.Length < 2 || char.IsDigit( stNewValue[0] ) )
					CommonSet.MessageShow( this, CommonSet.LeggiMessaggio( 203, false ), StringTable.GetString( 3934 ), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				else if ( nameKey == StringTable.GetString( 11534 ) && stNewValue == stOldKey )
					break;
				else if ( CommonSet.mPaletteNodes.IndexOf( StringTable.GetString( 2978 ) + stNewValue + StringTable.GetString( 2978 ) ) >= 0 )
					CommonSet.MessageShow( this, CommonSet.LeggiMessaggio( 204, false )
						.Replace( StringTable.GetString( 9362 ), stNewValue ), StringTable.GetString( 3934 ), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				else
				{
					bAccepted = true;
					break;
				}
			}
			if ( bAccepted )
			{
				if ( nameKey == StringTable.GetString( 11426 ) )
				{
					// Only a trailing delimiter is appended. This keeps the wrapped form the
					// duplicate search expects, provided the string already ends with a delimiter.
					CommonSet.mPaletteNodes += stNewValue + StringTable.GetString( 2978 );
					node = new Node();
					node.Name = stNewValue;
					node.Text = stNewValue;
					node.CheckBoxVisible = true;
					treeGroup.Nodes.Add( node );
				}
				else
				{
					// The palette entry is swapped with delimiters on both sides, so only the
					// whole old name is replaced.
					CommonSet.mPaletteNodes = CommonSet.mPaletteNodes.Replace( StringTable.GetString( 2978 ) + stOldKey + StringTable.GetString( 2978 ), StringTable.GetString( 2978 ) + stNewValue + StringTable.GetString( 2978 ) );
					treeGroup.SelectedNode.Name = stNewValue;
					treeGroup.SelectedNode.Text = stNewValue;
					// From here stOldKey holds the new name, which the loop writes into each child
					// work.
					stOldKey = stNewValue;
					// Children whose name starts with '#' are works whose code follows the prefix.
					// Code 0, which CastToInt also returns for unparseable text, and unreadable
					// works are skipped. Each work's DescrAux field named by string 16326 is
					// rewritten to the new group name, the same field InsertWork sets when a work
					// is created in a group.
					foreach ( Node nodeWoP in node.Nodes )
					{
						if ( nodeWoP.Name[0] != '#' ) continue;
						short nIndex = ( short ) CadType.CastToInt( nodeWoP.Name.Substring( 1 ), 0 );
						CadWModel modelWork = nIndex > 0 ? CommonSet.mCadWorks.ReadWork( nIndex ) : null;
						if ( modelWork == null ) continue;
						stNewValue = modelWork.DescrAux;
						modelWork.DescrAux = CadStr.SbufReplaceField( stNewValue, StringTable.GetString( 16326 ), StringTable.GetString( 374 ), stOldKey );
					}
					// Only a rename marks the program as changed; adding an empty group does not.
					CommonSet.m_EditProgram = true;
				}
				treeGroup.Refresh();
			}
			try
			{
				frmTesto.Dispose();
				frmTesto = null;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Inserts a new work, or a copy of work m_CopWork when bClone is set. Returns true only
		/// after the work is added to mCadWorks and to the tree.
		/// </summary>
		private bool InsertWork( bool bClone )
		{
			if ( !CommonSet.CanWriteProgram() ) return false;
			if ( treeGroup.Nodes.Count == 0 ) return false;
			if ( bClone && CommonSet.m_CopWork == 0 ) return false;
			// The collection is capped at exactly 1000 works.
			if ( CommonSet.mCadWorks.CountWorks == 1000 )
			{
				CommonSet.MessageShow( this, CommonSet.LeggiMessaggio( 201, false ),
					StringTable.GetString( 3934 ), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				return false;
			}
			// A new work opens the code dialog at code 0 and type 0; a clone starts from the
			// source code and the current work's type.
			short nCurWork = bClone ? CommonSet.m_CopWork : ( short ) 0;
			enTipoLav nCurType = bClone ? CommonSet.mActualWork.Tipo : ( enTipoLav ) 0;
			string sCurName = StringTable.GetString( 16338 ) + nCurWork;
			// Scelta WorkCode
			FrmWorkCode frmCode = new FrmWorkCode();
			frmCode.SistemaForm( nCurWork, nCurType, true, bClone );
			if ( frmCode.ShowDialog() != DialogResult.OK )
			{
				frmCode.Dispose();
				return false;
			}
			nCurWork = frmCode.m_nCode;
			nCurType = frmCode.m_nTip;
			try
			{
				frmCode.Dispose();
				frmCode = null;
			}
			catch
			{
			}
			sCurName = StringTable.GetString( 16338 ) + nCurWork;
			// Controlli su Codice e Formato
			char cSfx = 'A';
			// If the ASCII name is taken, letter suffixes are tried from 'A'. For example, if the
			// prefix plus "12" exists, the prefix plus "12A" is tried, then "12B". Each suffix
			// replaces the previous one rather than adding to it.
			while ( CommonSet.mCadWorks.ReadWorkAscii( sCurName ) != null )
			{
				sCurName = StringTable.GetString( 16338 ) + nCurWork + cSfx;
				++cSfx;
			}
			bool bEditWork = true;
			bool bNoCryption = false;
			string mVarCycleTime = string.Empty;
			if ( !bClone )
			{
				CommonSet.mActualWork = new CadWModel( nCurWork, sCurName, 0, CommonSet.mCharSep );
				if ( CommonSet.mActualWork != null )
				{
					CommonSet.mActualWork.Tipo = nCurType;
				}
			}
			else
			{
				// The clone is built from the source work read by m_CopWork, then given the new
				// code, name and type.
				CommonSet.mCadWork = CommonSet.mCadWorks.ReadWork( CommonSet.m_CopWork );
				CommonSet.mActualWork = new CadWModel( CommonSet.mCadWork, 0, CommonSet.mCharSep );
				if ( CommonSet.mActualWork != null )
				{
					CommonSet.mActualWork.Codice = nCurWork;
					CommonSet.mActualWork.FormatoAscii = sCurName;
					CommonSet.mActualWork.Tipo = nCurType;
				}
				// An enJolly source with a value in its field named by string 9370, the field
				// CreateMacro fills with nVarCrypto, is treated as protected. Editing stays
				// allowed only when the matching view flag is set: m_bViewAllWhite for the
				// standard database, m_bViewCustomWhite for the custom one.
				if ( CommonSet.mCadWork.Tipo == enTipoLav.enJolly )
				{
					mVarCycleTime = CommonSet.mCadWork.FieldLimitaApplica( StringTable.GetString( 9370 ) );
					if ( !string.IsNullOrEmpty( mVarCycleTime ) )
					{
						bNoCryption = true;
						if ( !CommonSet.m_DbCustom && !CommonSet.m_bViewAllWhite ||
							 CommonSet.m_DbCustom && !CommonSet.m_bViewCustomWhite )
							bEditWork = false;
					}
				}
			}
			if ( CommonSet.mActualWork == null )
			{
				CommonSet.MessageShow( this, CommonSet.LeggiMessaggio( 1002, false ),
					StringTable.GetString( 3934 ), MessageBoxButtons.OK, MessageBoxIcon.Hand );
				return false;
			}
			// A positive m_CopWork means the new work goes right after that work, under the
			// current node's parent. Otherwise the current node itself is taken as the target
			// group.
			short nPadre = CommonSet.m_CopWork;
			Node nodeBase = nPadre > 0 ? CommonSet.m_ActualNode.Parent : CommonSet.m_ActualNode;
			if ( nodeBase == null ) nodeBase = treeGroup.Nodes[0];
			int nInsert = nodeBase.Index;
			// Scelta Posizione di Inserimento
			if ( nPadre <= 0 )
			{
				nPadre = 0;
				// In a non-empty group, the new work follows the group's last work. In an empty
				// group, earlier groups are searched backwards for the nearest one with works, and
				// its last work becomes the predecessor in mCadWorks while the node goes to
				// position 0. For example, if empty group 3 follows group 1 holding works 5 and 9,
				// the work is added after 9. If no earlier group has works, nPadre stays 0 and
				// AddWorkFirst is used.
				if ( nodeBase.Nodes.Count > 0 )
				{
					nPadre = ( short ) CadType.CastToInt( nodeBase.Nodes[nodeBase.Nodes.Count - 1].Name.Substring( 1 ), 0 );
					nInsert = nodeBase.Nodes.Count;
				}
				else
				{
					while ( --nInsert >= 0 )
					{
						Node nodeGroup = treeGroup.Nodes[nInsert];
						if ( nodeGroup.Nodes.Count > 0 )
						{
							nPadre = ( short ) CadType.CastToInt( nodeGroup.Nodes[nodeGroup.Nodes.Count - 1].Name.Substring( 1 ), 0 );
							break;
						}
					}
					nInsert = 0;
				}
			}
			else
				nInsert = CommonSet.m_ActualNode.Index + 1;
			// Creazione Nodo e Inserimento
			Node newNode = new Node();
			newNode.Name = StringTable.GetString( 4028 ) + nCurWork;
			// The displayed name drops every rleChar from the ASCII format name.
			newNode.Text = StringTable.GetString( 2996 ) + nCurWork + StringTable.GetString( 9318 ) + sCurName.Replace( CommonSet.rleChar.ToString(), "" );
			newNode.TagString = string.Empty;
			if ( !bClone )
			{
				newNode.Image = imageList1.Images[StringTable.GetString( 15908 )];
			}
			else
			{
				string stCurState = CommonSet.StateWorkToImage( CommonSet.mActualWork.Abilita );
				newNode.Image = bNoCryption ? imageList3.Images[stCurState] : imageList1.Images[stCurState];
				// TagString is empty for an editable, unprotected work, string 3714 for an
				// editable protected one, and string 4034 when editing is disabled.
				newNode.TagString = bEditWork && !bNoCryption ? string.Empty : bEditWork ? StringTable.GetString( 3714 ) : StringTable.GetString( 4034 );
			}
			newNode.CheckBoxVisible = true;
			// A new work in a named group, other than the node named by string 9342, records the
			// group name in DescrAux; TreeEdit rewrites this field on rename.
			if ( !bClone && string.Compare( nodeBase.Name, StringTable.GetString( 9342 ) ) != 0 )
				CommonSet.mActualWork.DescrAux = StringTable.GetString( 16326 ) + nodeBase.Name;
			if ( nPadre > 0 )
			{
				CommonSet.mCadWorks.AddWorkAfter( CommonSet.mActualWork, nPadre );
				nodeBase.Nodes.Insert( nInsert, newNode );
			}
			else
			{
				CommonSet.mCadWorks.AddWorkFirst( CommonSet.mActualWork );
				nodeBase.Nodes.Add( newNode );
			}
			// The new work becomes current, and mActualWork is reread from mCadWorks by code, so
			// the macro and function steps below act on the work as read back.
			CommonSet.m_CopWork = nCurWork;
			CommonSet.mActualWork = CommonSet.mCadWorks.ReadWork( nCurWork );
			CommonSet.m_ActualNode = newNode;
			treeGroup.SelectedNode = CommonSet.m_ActualNode;
			if ( !bClone )
			{
				// Create Macro Working Cycle
				if ( CommonSet.mActualWork.Tipo == enTipoLav.enJolly )
				{
					// enJolly codes 2010–2014 and 2030–2049 just get ModoVarR = 1. Other enJolly
					// codes offer a macro only when a piece engine is loaded. A returned path with
					// numCrypto > 0 switches the node to the protected image and tag.
					if ( CommonSet.IsInRange( nCurWork, 2010, 2014, true, true ) ||
						 CommonSet.IsInRange( nCurWork, 2030, 2049, true, true ) )
					{
						CommonSet.mActualWork.ModoVarR = 1;
					}
					else if ( CommonSet.mCadPiece != null &&
						CommonSet.MessageShow( this, CommonSet.LeggiMessaggio( 118, false ), StringTable.GetString( 3934 ),
								   MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
					{
						short numCrypto = 0;
						mVarCycleTime = CreateMacro( true, string.Empty, ref numCrypto );
						if ( !string.IsNullOrEmpty( mVarCycleTime ) && numCrypto > 0 )
						{
							newNode.Image = imageList3.Images[StringTable.GetString( 15908 )];
							newNode.TagString = StringTable.GetString( 3714 );
						}
					}
				}
				else if ( nCurWork >= 2701 && nCurWork <= 2800 )
				{
					// Create Function Work Into Global A Image
					if ( CommonSet.MessageShow( this, CommonSet.LeggiMessaggio( 122, false ), StringTable.GetString( 3934 ),
						MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
					{
						// Non-enJolly codes 2701–2800 can, after confirmation, be turned into a
						// custom function call.
						CreateFunGlobal();
					}
				}
			}
			// After refreshing, the program is marked edited and the work and parameter edit flags
			// are cleared.
			ActualWork();
			CommonSet.m_EditProgram = true;
			CommonSet.m_EditWork = false;
			CommonSet.m_EditParams = false;
			return true;
		}

		/// <summary>
		/// Lets the user pick a macro file and checks that mCadPiece can read it and that its
		/// protection level is allowed. Returns the reduced, lowercased path, or empty on cancel or
		/// any failure. numCrypto is reset first, so it stays 0 on failure. With bModo, parameters
		/// are added to mActualWork; without it, only the LimitaApplica fields and property boxes
		/// are updated. stValue, if given, presets the dialog.
		/// </summary>
		private string CreateMacro( bool bModo, string stValue, ref short numCrypto )
		{
			numCrypto = 0;
			const int c_CrypVar1 = 8098;
			const int c_CrypVar2 = 6;
			string Extension = string.Empty;
			// The three filter labels come from message 101, split into at most three parts. A
			// resource text is used if fewer parts exist, and any empty label gets its own
			// default.
			string[] Types = CommonSet.LeggiMessaggio( 101, false ).Split( new char[] { '|' }, 3 );
			if ( Types.Length < 3 )
				Types = CommonSet.ResourceMessaggio( StringTable.GetString( 16344 ) ).Split( new char[] { '|' }, 3 );
			if ( Types[0] == string.Empty )
				Types[0] = StringTable.GetString( 16358 );
			if ( Types[1] == string.Empty )
				Types[1] = StringTable.GetString( 16386 );
			if ( Types[2] == string.Empty )
				Types[2] = StringTable.GetString( 16416 );
			openFileDialog1.Reset();
			openFileDialog1.Title = CommonSet.LeggiMessaggio( 102, true );
			Extension = Types[0] + StringTable.GetString( 16438 );
			Extension += StringTable.GetString( 8882 ) + Types[1] + StringTable.GetString( 16470 );
			Extension += StringTable.GetString( 8882 ) + Types[2] + StringTable.GetString( 16506 );
			openFileDialog1.Filter = Extension;
			openFileDialog1.DefaultExt = StringTable.GetString( 16530 );
			// FilterIndex is 1-based, so the second filter is preselected.
			openFileDialog1.FilterIndex = 2;
			openFileDialog1.InitialDirectory = ( CommonSet.m_DbCustom ? CommonSet.mCadSystem.GetDirCadCstConfig() :
												  CommonSet.mCadSystem.GetDirCadConfig() ) + StringTable.GetString( 16542 );
			openFileDialog1.FileName = string.Empty;
			string mVarCycleTime = string.Empty;
			// A stored path is resolved through a blank piece, and its file name and folder preset
			// the dialog. Path exceptions are ignored, so an invalid stored path just leaves the
			// defaults.
			if ( string.IsNullOrEmpty( stValue ) == false && CommonSet.mCadPiece != null )
			{
				CommonSet.mCadPiece.FileNew( string.Empty );
				Extension = string.Empty;
				mVarCycleTime = string.Empty;
				if ( CommonSet.mCadPiece.ResolStrPath( stValue, ref mVarCycleTime ) == 0 && !string.IsNullOrEmpty( mVarCycleTime ) )
				{
					try { Extension = Path.GetFileName( mVarCycleTime ); openFileDialog1.FileName = Extension; }
					catch { }
					try { Extension = Path.GetDirectoryName( mVarCycleTime ); openFileDialog1.InitialDirectory = Extension; }
					catch { }
				}
				CommonSet.mCadPiece.FileClose();
			}
			if ( openFileDialog1.ShowDialog() != DialogResult.OK ||
				 String.IsNullOrEmpty( openFileDialog1.FileName ) )
				return string.Empty;
			string macroPath = openFileDialog1.FileName;
			if ( !File.Exists( openFileDialog1.FileName ) )
				return string.Empty;
			string stInfo = string.Empty;
			if ( CommonSet.mWorksMatch ) stInfo = StringTable.GetString( 16554 ) + CommonSet.mWorksLogin;
			string stVars = string.Empty;
			// FileType reads the macro's variable block into stVars, passing the login when
			// mWorksMatch is set; a nonzero result is a failure.
			if ( CommonSet.mCadPiece.FileType( macroPath, stInfo, out stVars ) != 0 )
			{
				CommonSet.MessageShow( this, CommonSet.LeggiMessaggio( 111, false ),
						 StringTable.GetString( 3934 ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				return string.Empty;
			}
			int nNumCrypto = 0;
			int nVarCrypto = 0;
			CadStr.SbufToOneField( stVars, StringTable.GetString( 16574 ), StringTable.GetString( 374 ), ref nNumCrypto );
			CadStr.SbufToOneField( stVars, StringTable.GetString( 9370 ), StringTable.GetString( 374 ), ref nVarCrypto );
			// Protection level 2 requires m_bViewAllWhite. Level 1 requires m_bViewCustomWhite and
			// a passing TitkoTwo check on the current user's ticket and login. Level 0 is always
			// allowed.
			if ( nNumCrypto == 2 && !CommonSet.m_bViewAllWhite ||
				 nNumCrypto == 1 && ( !CommonSet.m_bViewCustomWhite ||
				   !CadTitkositott.TitkoTwo( CommonSet.mCadPass.GetCurrentUserTicket, CommonSet.mWorksLogin ) ) )
			{
				CommonSet.MessageShow( this, CommonSet.LeggiMessaggio( 688, false ),
						 StringTable.GetString( 3934 ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				return string.Empty;
			}
			if ( CommonSet.mCadPiece.FileOpen( macroPath, StringTable.GetString( 16592 ) + stInfo ) != 0 )
			{
				CommonSet.MessageShow( this, CommonSet.LeggiMessaggio( 111, false ),
						 StringTable.GetString( 3934 ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				return string.Empty;
			}
			numCrypto = ( short ) nNumCrypto;
			mVarCycleTime = string.Empty;
			// The path is stored in RiduceStrPath form and lowercased; it becomes the return value
			// and the default of parameter 8098.
			CommonSet.mCadPiece.RiduceStrPath( macroPath, ref mVarCycleTime );
			mVarCycleTime = mVarCycleTime.ToLowerInvariant();
			// Variabili Crypto
			if ( nNumCrypto > 0 )
			{
				stVars = CommonSet.mActualWork.LimitaApplica;
				CommonSet.mActualWork.LimitaApplica = CadStr.SbufReplaceField( stVars, StringTable.GetString( 9370 ), StringTable.GetString( 374 ), nVarCrypto.ToString() );
				Extension = CommonSet.mActualWork.FieldLimitaApplicaGeo( StringTable.GetString( 16628 ) );
				// The field named by string 16628 in LimitaApplicaGeo must contain an 'e'; if not,
				// string 16646 is appended to it.
				if ( string.IsNullOrEmpty( Extension ) || Extension.IndexOf( 'e' ) < 0 )
				{
					Extension += StringTable.GetString( 16646 );
					stVars = CommonSet.mActualWork.LimitaApplicaGeo;
					CommonSet.mActualWork.LimitaApplicaGeo = CadStr.SbufReplaceField( stVars, StringTable.GetString( 16628 ), StringTable.GetString( 374 ), Extension );
				}
				// Only the non-bModo path pushes the updated values into property boxes 11 and 10.
				if ( !bModo )
				{
					( ( CadEditBox ) cadWork.Properties[11] ).Value = CommonSet.mActualWork.LimitaApplica;
					( ( CadEditBox ) cadWork.Properties[10] ).Value = CommonSet.mActualWork.LimitaApplicaGeo;
				}
			}
			// Variabili Macro
			PieceOneVar varCycleTime = new PieceOneVar();
			if ( bModo )
			{
				// If parameter 8098 cannot be added, SetParameter with enEdit is tried so the
				// setters below still apply to it, updating its default to the new path.
				bool stAddOK = CommonSet.mActualWork.AddParameter( c_CrypVar1, StringTable.GetString( 16652 ) );
				if ( stAddOK == false )
					stAddOK = CommonSet.mActualWork.SetParameter( enEdiPosition.enEdit, c_CrypVar1 );
				if ( stAddOK )
				{
					CommonSet.mActualWork.AsciiParameter = StringTable.GetString( 16652 );
					CommonSet.mActualWork.FormatParameter = enEdiVariable.enCryptInt;
					CommonSet.mActualWork.ViewParameter = enViewMode.enVisRO;
					CommonSet.mActualWork.NomeParameter = StringTable.GetString( 16652 );
					CommonSet.mActualWork.DefaultParameter = mVarCycleTime;
				}
				// Parameter 6 is added only when the 8098 step succeeded.
				if ( stAddOK )
					stAddOK = CommonSet.mActualWork.AddParameter( c_CrypVar2, StringTable.GetString( 16658 ) );
				if ( stAddOK )
				{
					CommonSet.mActualWork.FormatParameter = enEdiVariable.enInteger;
					CommonSet.mActualWork.ViewParameter = enViewMode.enVisRO;
					CommonSet.mActualWork.NomeParameter = StringTable.GetString( 16674 );
				}
				// Ids 8500–8799 map to piece variables 0–299, and only writable public ones are
				// added. The label is stName or else stDescr. Labels under two characters become
				// string 16686 plus the id; longer ones are cut to 30 characters and capitalised,
				// so "feed" becomes "Feed". Ids already present are skipped.
				for ( int cVar = 8500; cVar <= 8799; cVar++ )
				{
					varCycleTime.nID = ( short ) ( cVar - 8500 );
					if ( CommonSet.mCadPiece.GetVars( CAD_PIECESECT.csctPubAll, ref varCycleTime ) != 0 ||
						varCycleTime.nWrite == 0 ) continue;
					if ( string.IsNullOrEmpty( varCycleTime.stName ) == false )
						Extension = varCycleTime.stName;
					else
						Extension = varCycleTime.stDescr;
					if ( string.IsNullOrEmpty( Extension ) || Extension.Length < 2 )
						Extension = StringTable.GetString( 16686 ) + varCycleTime.nID;
					else
					{
						if ( Extension.Length > 30 ) Extension = Extension.Substring( 0, 30 );
						Extension = Extension.Substring( 0, 1 ).ToUpperInvariant() + Extension.Substring( 1 );
					}
					if ( CommonSet.mActualWork.AddParameter( cVar, StringTable.GetString( 16686 ) + varCycleTime.nID ) == false )
						continue;
					CommonSet.mActualWork.FormatParameter = ( enEdiVariable ) varCycleTime.nTipo;
					CommonSet.mActualWork.ViewParameter = enViewMode.enVisRW;
					CommonSet.mActualWork.NomeParameter = Extension;
				}
			}
			CommonSet.mCadPiece.FileClose();
			return mVarCycleTime;
		}

		/// <summary>
		/// Does nothing when no custom functions exist. Otherwise it renames the work after the
		/// chosen function and fills parameter 8098 with the lowercased name, arguments from 8500,
		/// the result flag at 8980 and return values from 8800.
		/// </summary>
		private void CreateFunGlobal()
		{
			if ( CommonSet.mNumberFunCst == 0 )
				return;
			frmSelectFun frmSelect = new frmSelectFun();
			if ( frmSelect.ShowDialog() != DialogResult.OK ||
				 String.IsNullOrEmpty( frmSelect.m_stFunName ) )
			{
				frmSelect.Dispose();
				return;
			}
			string funName = frmSelect.m_stFunName;
			string funArgs = frmSelect.m_stFunArgs;
			string funRets = frmSelect.m_stFunRet;
			try
			{
				frmSelect.Dispose();
				frmSelect = null;
			}
			catch
			{
			}
			CommonSet.mActualWork.NomeLavorazione = funName.ToUpperInvariant();
			string stOld = CommonSet.mActualWork.DescrAux;
			// DescrAux is prefixed with string 16692, keeping the group field set by InsertWork.
			CommonSet.mActualWork.DescrAux = StringTable.GetString( 16692 ) + stOld;
			if ( CommonSet.mActualWork.AddParameter( 8098, StringTable.GetString( 16652 ) ) )
			{
				CommonSet.mActualWork.FormatParameter = enEdiVariable.enCryptInt;
				CommonSet.mActualWork.ViewParameter = enViewMode.enVisRO;
				CommonSet.mActualWork.NomeParameter = StringTable.GetString( 9836 );
				CommonSet.mActualWork.DefaultParameter = funName.ToLowerInvariant();
				CommonSet.mActualWork.DescrAuxParameter = StringTable.GetString( 16750 );
			}
			int numArg = 0;
			string stArg = string.Empty;
			string stMem = string.Empty;
			// Arguments are split on ';' into at most MaxArgsFunCst pieces, with empties dropped.
			// "X;Y" gives 8500 "X" and 8501 "Y". An argument containing '.' instead fills every
			// remaining slot up to MaxArgsFunCst with numbered generic parameters.
			foreach ( string arg in funArgs.Split( new char[] { ';' }, CadPezzo.MaxArgsFunCst,
				StringSplitOptions.RemoveEmptyEntries ) )
			{
				stArg = arg;
				stMem = string.Empty;
				if ( stArg.IndexOf( '.' ) >= 0 )
				{
					for ( ; numArg < CadPezzo.MaxArgsFunCst; numArg++ )
					{
						stArg = StringTable.GetString( 16762 ) + ( numArg + 1 );
						if ( CommonSet.mActualWork.AddParameter( 8500 + numArg, stArg.ToUpperInvariant() ) )
						{
							CommonSet.mActualWork.NomeParameter = stArg;
							CommonSet.mActualWork.DescrAuxParameter = StringTable.GetString( 16750 );
						}
					}
				}
				else
				{
					// Names over 10 characters use string 16762 plus the position as the key,
					// while the full text stays as the display name.
					stMem = stArg.Length > 10 ? StringTable.GetString( 16762 ) + ( numArg + 1 ) : stArg;
					if ( CommonSet.mActualWork.AddParameter( 8500 + numArg, stMem.ToUpperInvariant() ) )
					{
						CommonSet.mActualWork.NomeParameter = stArg;
						CommonSet.mActualWork.DescrAuxParameter = StringTable.GetString( 16750 );
					}
					++numArg;
				}
			}
			// The 8980 flag is an integer, and its aux description depends on whether the function
			// has return values.
			if ( CommonSet.mActualWork.AddParameter( 8980, StringTable.GetString( 16772 ) ) )
			{
				CommonSet.mActualWork.FormatParameter = enEdiVariable.enInteger;
				CommonSet.mActualWork.NomeParameter = funName + StringTable.GetString( 16782 );
				CommonSet.mActualWork.DefaultParameter = StringTable.GetString( 16798 );
				CommonSet.mActualWork.DescrAuxParameter = string.IsNullOrEmpty( funRets ) ?
					StringTable.GetString( 16828 ) : StringTable.GetString( 16806 );
			}
			// Return values are split the same way, up to MaxRetsFunCst. Defaults count from 70,
			// so the first return gets "70" and the second "71".
			if ( !string.IsNullOrEmpty( funRets ) )
			{
				numArg = 0;
				foreach ( string ret in funRets.Split( new char[] { ';' }, CadPezzo.MaxRetsFunCst,
					StringSplitOptions.RemoveEmptyEntries ) )
				{
					stArg = ret;
					stMem = stArg.Length > 10 ? StringTable.GetString( 16840 ) + ( numArg + 1 ) : stArg;
					if ( CommonSet.mActualWork.AddParameter( 8800 + numArg, stMem.ToUpperInvariant() ) )
					{
						CommonSet.mActualWork.FormatParameter = enEdiVariable.enInteger;
						CommonSet.mActualWork.NomeParameter = stArg + StringTable.GetString( 16782 );
						CommonSet.mActualWork.DefaultParameter = ( numArg + 70 ).ToString();
						CommonSet.mActualWork.DescrAuxParameter = StringTable.GetString( 16828 );
					}
					++numArg;
				}
			}
		}
	}
}
