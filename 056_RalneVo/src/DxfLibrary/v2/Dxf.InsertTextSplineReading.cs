/*
 * Reads one block insert, single-line text, multi-line text or spline entity from the
 * group-code/value pairs that GetLine leaves in the shared groupCode and code fields, builds the
 * matching entity and appends it to entityArray. Each reader loops until the next group-0 record
 * and clears bContinue when that record matches a particular lookup string or input ends. It then
 * sets the shared face field from the normal vector through FaceSet and adds elevation or
 * thickness to Z according to the settings object. Entities whose face, layer or block fails the
 * settings' checks are reported and skipped. A false result comes with failures reported as
 * ERR_MEMORY, which also clear bContinue, and in some reader-specific cases. A spline may instead
 * be turned into the shared ePoly and handed to ExplodeFlatPOLYLINE.
 */
using System;

#pragma warning disable 1591

namespace RalneVo.DxfLibrary.v2
{
    internal partial class Dxf
    {
		/// <summary>
		/// Reads an insert's own fields and then, when group 66 is nonzero, the attribute records
		/// that follow it, collecting tag/value pairs in tempMacro. bEmptyAttrib is true while
		/// header fields are read and false once an attribute record has started, so group 2 means
		/// the block name in the header but the tag inside an attribute. Returns true also when a
		/// filter skips the insert, and false when tempMacro or its attribute list is missing or
		/// AddAttrib fails.
		/// </summary>
		private bool ReadINSERT(ref bool bContinue)
		{
			CadGeos.v2.CAD_VECT vectn = new CadGeos.v2.CAD_VECT (0.0, 0.0, 1.0);
			String layer = string.Empty;
			String blockName = string.Empty;
			CadGeos.v2.CAD_PNT3D punto = new CadGeos.v2.CAD_PNT3D();
			// Scale starts at 1 on each axis, so any of codes 41, 42 or 43 that never arrives
			// leaves that factor at 1.
			CadGeos.v2.CAD_PNT3D scale = new CadGeos.v2.CAD_PNT3D(1, 1, 1);
			double angle = 0;
			double elevation = 0;
			double thickness = 0;
			short flag66 = 0;
			bool result = true;
			bool bEmptyAttrib = true;
			String tag = string.Empty;
			String value = string.Empty;
			double myValue; EntityMACRO tempMacro = new EntityMACRO();
			if (tempMacro == null || tempMacro.entityAttrib == null)
			{
				tempMacro = null;
				this.m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, StringLookup.Get(0xA66), true);
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x2B6E));
				bContinue = false;
				return false;
			}

			do
			{
				// GetLine fills groupCode and code; a false return ends the loop and reaches the
				// caller through bContinue.
				bContinue = this.GetLine(true);
				if (!bContinue)
					break;
				// A group-0 record matching this lookup string starts a new attribute only while
				// flag66 is positive. The pending tag/value of the previous attribute is stored
				// first, then both are reset so the next attribute starts empty. With flag66 at 0
				// the same record falls to the next branch and ends the insert.
				if ((this.groupCode == 0) && (String.Compare(this.code, StringLookup.Get(0xE92)) == 0) && flag66 > 0)
				{
					if (!bEmptyAttrib)//attrib value not already used
					{
						if (!String.IsNullOrEmpty(tag) && !String.IsNullOrEmpty(value))
						{
							int ireturn = tempMacro.AddAttrib(tag, value);
							if (ireturn < 0)
								result = false;//hereinafter useless to continue, there is a memory shortage
						}
					}
					if (!result)
						break;
					bEmptyAttrib = false;
					value = String.Empty;
					tag = String.Empty;
				}
				else if (this.groupCode == 0)
				{
					// Any other group-0 record ends the entity, and the last pending attribute is
					// stored before leaving; matching this lookup string also stops the caller
					// from reading further.
					if (String.Compare(this.code, StringLookup.Get(0xCF8)) == 0)
						bContinue = false;//prevent to go after
					if (!bEmptyAttrib)//not already saved
					{
						if (!String.IsNullOrEmpty(tag) && !String.IsNullOrEmpty(value))
						{
							int ireturn = tempMacro.AddAttrib(tag, value);
							if (ireturn < 0)
								result = false;//hereinafter useless to continue, there is a memory shortage
						}
					}
					bEmptyAttrib = true;
					break;//outside
				}
				else if (!bEmptyAttrib)
				{
					// Inside an attribute only group 1 (value) and group 2 (tag) are kept; every
					// other code is ignored.
					if (this.groupCode == 1)
						value = this.code;
					else if (this.groupCode == 2)
						tag = this.code;
				}
				else
				{
					if (this.groupCode == 8)
						layer = this.code;
					else if (this.groupCode == 2)
						blockName = this.code;//block name
					else if (this.groupCode == 66)
						flag66 = (short)CadGeos.v2.CadType.CastToInt(this.code, 0);
					else
					{
						// The insertion point is offered each numeric code first with base 10.
						// Only codes it does not take are matched to elevation, thickness, the
						// three scale factors and the rotation, and anything left is offered to
						// vectn, which starts as (0, 0, 1).
						myValue = CadGeos.v2.CadType.CastToDbl(this.m_setObj.FormatSeparator(this.code), 0);
						if (!this.IsGroupCodeVect(myValue, ref punto, 10))
						{
							if (this.groupCode == 38)
								elevation = myValue;
							else if (this.groupCode == 39)
								thickness = myValue;
							else if (this.groupCode == 41)
								scale.x = myValue;
							else if (this.groupCode == 42)
								scale.y = myValue;
							else if (this.groupCode == 43)
								scale.z = myValue;
							else if (this.groupCode == 50)
								angle = myValue;
							else
								this.IsGroupCodeVect(myValue, ref vectn);
						}
					}
				}
			}
			while (bContinue == true);
			// Reading can stop at end of input while an attribute is still pending, so it is
			// stored here; tag and value must both be non-empty, so an attribute with an empty
			// value is dropped.
			if (((result == true) && (bEmptyAttrib == false)) && ((String.IsNullOrEmpty(tag) == false) && (String.IsNullOrEmpty(value) == false)))
			{
				int ireturn = tempMacro.AddAttrib(tag, value);
				if (ireturn < 0)
					result = false;
			}
			if (result == false)//there is no enough memory!!!
			{
				this.m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, StringLookup.Get(0xA66), true);
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x2B6E));
				bContinue = false;
				return false;
			}
			CadGeos.v2.CAD_PLANE piece = CadGeos.v2.CAD_PLANE.CAD_PLANE_NONE;//none
			this.m_setObj.AdjustVect(ref vectn);
			// After AdjustVect, the normal sets the shared face field through FaceSet. The insert
			// is dropped with true when FaceSet returns 0, gives no plane, or gives a plane other
			// than XY while bAltezza3D is off.
			if ((CadGeos.v2.CadFace.FaceSet(vectn, ref piece, ref this.face) == 0) || (piece == CadGeos.v2.CAD_PLANE.CAD_PLANE_NONE) || ((this.m_setObj.bAltezza3D == false) && (piece != CadGeos.v2.CAD_PLANE.CAD_PLANE_XY)))
			{
				tempMacro = null;
				return true;//solo sul piano xy, o anche con altezza 3d
			}
			// With z 1, elevation 2 and thickness 3, bAltezza3D gives 6. Otherwise bUseThickness2D
			// gives 4 and the default gives 3.
			if (this.m_setObj.bAltezza3D)
			{
				punto.z = punto.z + elevation;
				punto.z = punto.z + thickness;
			}
			else
				punto.z = punto.z + (this.m_setObj.bUseThickness2D ? thickness : elevation);
			// CalcolaFaccia takes the layer by ref, so the layer checked and stored below is
			// whatever it leaves there.
			short finalpiece = (short)this.m_setObj.CalcolaFaccia(vectn, ref layer);
			bool bLayerPiece = false;
			// Besides the face, layer and block filters, the block name must be found by
			// CercaBlocco when bAutoBlocchi is off; a rejected insert is reported and skipped with
			// true.
			if ((this.FacciaOk(finalpiece) == false) || (this.m_setObj.LayerOk(layer, ref bLayerPiece) == false) || (this.m_setObj.BlockOk(blockName) == false) || ((this.m_setObj.bAutoBlocchi == false) && (this.m_setObj.CercaBlocco(blockName) == false)))
			{
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x2C1A) + this.m_setObj.EntityToString(layer, finalpiece) + StringLookup.Get(0x2C2A));
				tempMacro = null;
				return true;//don't process
			}
			tempMacro.LayerPiece = bLayerPiece;
			// Point and scale are mapped back from face coordinates with the face that FaceSet
			// filled in above, so that call must come first.
			tempMacro.Initialize(CadGeos.v2.CadFace.PntFromFaceToBase(this.face, punto),
								 CadGeos.v2.CadFace.PntFromFaceToBase(this.face, scale),
								 angle,
								 layer, blockName, finalpiece);
			this.entityArray.Add((Entity)tempMacro);
			if (this.m_setObj.IsVerbose)
				this.m_setObj.AppendFileReport(tempMacro.ToString());
			return result;
		}

		/// <summary>
		/// Reads a single-line text: its insertion and second alignment points (bases 10 and 11),
		/// height, rotation, oblique angle and the flag, horizontal and vertical codes 71, 72 and
		/// 73. It then turns the two points into a line for EntityTESTO.
		/// </summary>
		private bool ReadTEXT(ref bool bContinue)
		{
			CadGeos.v2.CAD_VECT vectn = new CadGeos.v2.CAD_VECT(0.0, 0.0, 1.0);
			String layer = string.Empty;
			String text = string.Empty;
			// The style keeps this lookup default unless group 7 supplies one.
			String stileTestoStrg = StringLookup.Get(0xE60);
			CadGeos.v2.CAD_PNT3D puntoPrimario = new CadGeos.v2.CAD_PNT3D();
			CadGeos.v2.CAD_PNT3D puntoSecondario = new CadGeos.v2.CAD_PNT3D();
			double height = 0; double angle = 0; double angleO = 0;
			double elevation = 0, thickness = 0;
			int flag = 0; int flagH = 0; int flagV = 0;
			double doubleTemp = 0;
			bool result = true;

			do
			{
				bContinue = this.GetLine(true);
				if (!bContinue)
					break;

				if (this.groupCode == 0)
				{
					if (String.Compare(this.code, StringLookup.Get(0xCF8)) == 0)
						bContinue = false;//prevent to go after
					break;//outside
				}
				else
				{
					if (this.groupCode == 8)
						layer = this.code;
					else if (this.groupCode == 1)
						text = this.code;
					else if (this.groupCode == 7)
						stileTestoStrg = this.code;
					else if (this.groupCode == 71)
						flag = CadGeos.v2.CadType.CastToInt(this.code, 0);
					else if (this.groupCode == 72)
						flagH = CadGeos.v2.CadType.CastToInt(this.code, 0);
					else if (this.groupCode == 73)
						flagV = CadGeos.v2.CadType.CastToInt(this.code, 0);
					else
					{
						doubleTemp = CadGeos.v2.CadType.CastToDbl(this.m_setObj.FormatSeparator(this.code), 0);
						// The order of tests matters. Base 10 and codes 38/39 are checked before
						// base 11, and height, the two angles and finally the normal only get
						// codes that neither point takes.
						if (!this.IsGroupCodeVect(doubleTemp, ref puntoPrimario, 10))
						{
							if (this.groupCode == 38)
								elevation = doubleTemp;
							else if (this.groupCode == 39)
								thickness = doubleTemp;
							else if (!this.IsGroupCodeVect(doubleTemp, ref puntoSecondario, 11))
							{
								if (this.groupCode == 40)
									height = doubleTemp;
								else if (this.groupCode == 50)
									angle = doubleTemp;
								else if (this.groupCode == 51)
									angleO = doubleTemp;
								else
									this.IsGroupCodeVect(doubleTemp, ref vectn);
							}
						}
					}
				}
			}
			while (bContinue == true);
			CadGeos.v2.CAD_PLANE piece = CadGeos.v2.CAD_PLANE.CAD_PLANE_NONE;
			this.m_setObj.AdjustVect(ref vectn);
			// Unlike ReadINSERT, a face that cannot be set returns false here, while the face or
			// layer rejections below return true.
			if ((CadGeos.v2.CadFace.FaceSet(vectn, ref piece, ref this.face) == 0) || (piece == CadGeos.v2.CAD_PLANE.CAD_PLANE_NONE) || ((this.m_setObj.bAltezza3D == false) && (piece != CadGeos.v2.CAD_PLANE.CAD_PLANE_XY)))
			{
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x2C7C) + layer + StringLookup.Get(0x2B2E));

				return false;
			}
			short finalpiece = (short)this.m_setObj.CalcolaFaccia(vectn, ref layer);

			bool bLayerPiece = false;
			if ((this.FacciaOk(finalpiece) == false) || (this.m_setObj.LayerOk(layer, ref bLayerPiece) == false))
			{
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x2C7C) + this.m_setObj.EntityToString(layer, finalpiece) + StringLookup.Get(0x2B2E));

				return true;
			}
			// Only face values 1 and 2 are accepted for text; any other value is reported and
			// skipped.
			if ((finalpiece != 1) && (finalpiece != 2))
			{
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x2C7C) + this.m_setObj.EntityToString(layer, finalpiece) + StringLookup.Get(0x2C8A));

				return true;
			}
			// When bit 0x02 or 0x04 of flag is set, any vertical value above 0 or a horizontal
			// value of 4 drops the text with true.
			if ((flag & 0x02) != 0 || (flag & 0x04) != 0)
			{
				if (flagV > 0 || flagH == 4)
					return true;
			}
			CadGeos.v2.CAD_LINE3D lntmp = new CadGeos.v2.CAD_LINE3D(); doubleTemp = 0;
			if (flagV == 0)
			{
				if (flagH == 4)
				{
					// For flagH 4 with no vertical value, the XY distance between the two points
					// and the rotation angle go to LinPntLengthAng from the primary point, and the
					// resulting p2 replaces puntoSecondario. Flag is zeroed so the sign
					// corrections below do not apply.
					doubleTemp = CadGeos.v2.CadGeo.GeoDistancePntToPnt(CadGeos.v2.CAD_PLANE.CAD_PLANE_XY, puntoPrimario, puntoSecondario);
					CadGeos.v2.CadLine.LinPntLengthAng(CadGeos.v2.CAD_ANGLE.CAD_ANGLE_LNT, puntoPrimario, doubleTemp, angle, ref lntmp);
					puntoSecondario = lntmp.p2;
					flag = 0;//no other adjustments
				}
				//Correction for alignment
				if ((flag & 0x02) != 0)
					angle = -angle;
				// Each of bits 0x02 and 0x04 flips the angle's sign, so with flag 6 an angle of 30
				// becomes -30 at the first test and 30 again here.
				if ((flag & 0x04) != 0)
					angle = -angle;
				//End correction alignment
			}
			else
			{
				// Any vertical value above 0 rebuilds the second point the same way from the
				// primary point, distance and angle, and also zeroes flag.
				doubleTemp = CadGeos.v2.CadGeo.GeoDistancePntToPnt(CadGeos.v2.CAD_PLANE.CAD_PLANE_XY, puntoPrimario, puntoSecondario);
				CadGeos.v2.CadLine.LinPntLengthAng(CadGeos.v2.CAD_ANGLE.CAD_ANGLE_LNT, puntoPrimario, doubleTemp, angle, ref lntmp);
				puntoSecondario = lntmp.p2;
				flag = 0;//no oth adjustments
			}

			// Both points get one Z from the primary point's Z, using the same elevation/thickness
			// rule as ReadINSERT, before being mapped back from the face.
			doubleTemp = puntoPrimario.z;
			if (this.m_setObj.bAltezza3D)
			{
				doubleTemp = doubleTemp + elevation;
				doubleTemp = doubleTemp + thickness;
			}
			else
				doubleTemp = doubleTemp + (this.m_setObj.bUseThickness2D ? thickness : elevation);

			puntoSecondario.z = puntoPrimario.z = doubleTemp;
			lntmp.p1 = CadGeos.v2.CadFace.PntFromFaceToBase(this.face, puntoPrimario);
			lntmp.p2 = CadGeos.v2.CadFace.PntFromFaceToBase(this.face, puntoSecondario);

			EntityTESTO tempTest2 = new EntityTESTO(lntmp,
											  text, stileTestoStrg, layer, finalpiece);
			if (tempTest2 == null)
			{
				this.m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, StringLookup.Get(0xA66), true);
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x2B6E));
				bContinue = false;
				return false;
			}
			tempTest2.LayerPiece = bLayerPiece;
			tempTest2.height = height;
			tempTest2.angle = angle;
			tempTest2.angleO = angleO;
			// The stored flag is 0 whenever either rebuild branch ran.
			tempTest2.flag = flag;
			tempTest2.flagH = flagH;
			tempTest2.flagV = flagV;
			this.entityArray.Add((Entity)tempTest2);
			if (this.m_setObj.IsVerbose)
				this.m_setObj.AppendFileReport(tempTest2.ToString());
			return result;
		}

		/// <summary>
		/// Reads a multi-line text. Group 3 chunks collect in temp and are prefixed to the group 1
		/// text, so chunks "ab" and "cd" followed by group 1 "ef" give "abcdef"; chunks arriving
		/// after group 1 are not included. The entity is saved with zero oblique angle and flags.
		/// </summary>
		private bool ReadMTEXT(ref bool bContinue)
		{//MTEXT
			CadGeos.v2.CAD_VECT vectn = new CadGeos.v2.CAD_VECT(0.0, 0.0, 1.0);
			String layer = string.Empty;
			String text = string.Empty;
			String temp = string.Empty;
			String stileTestoStrg = StringLookup.Get(0xE60);
			CadGeos.v2.CAD_PNT3D puntoPrimario = new CadGeos.v2.CAD_PNT3D();
			CadGeos.v2.CAD_PNT3D puntoSecondario = new CadGeos.v2.CAD_PNT3D();

			double height = 0;
			double angle = 0;
			double doubleTemp = 0;
			double elevazione = 0, thickness = 0;
			bool result = true;
			do
			{
				bContinue = this.GetLine(true);
				if (!bContinue)
					break;

				if (this.groupCode == 0)
				{
					if (String.Compare(this.code, StringLookup.Get(0xCF8)) == 0)
						bContinue = false;//prevent to go after
					break;//outside
				}
				else
				{
					if (this.groupCode == 8)
						layer = this.code;
					else if (this.groupCode == 1)
						text = temp + this.code;
					else if (this.groupCode == 3)
						temp += this.code;
					else if (this.groupCode == 7)
						stileTestoStrg = this.code;
					else if (this.groupCode == 71)
						CadGeos.v2.CadType.CastToInt(this.code, 0);
					else if (this.groupCode == 72)
						CadGeos.v2.CadType.CastToInt(this.code, 0);
					else if (this.groupCode == 73)
						CadGeos.v2.CadType.CastToInt(this.code, 0);
					else
					{
						doubleTemp = CadGeos.v2.CadType.CastToDbl(this.m_setObj.FormatSeparator(this.code), 0);
						if (!this.IsGroupCodeVect(doubleTemp, ref puntoPrimario, 10))
						{
							if (this.groupCode == 38)
								elevazione = doubleTemp;
							else if (this.groupCode == 39)
								thickness = doubleTemp;
							else if (!this.IsGroupCodeVect(doubleTemp, ref puntoSecondario, 11))
							{
								if (this.groupCode == 40)
									height = doubleTemp;
								else if (this.groupCode == 50)
									angle = doubleTemp;
								else if (this.groupCode == 41 || this.groupCode == 42 || this.groupCode == 43)
								{

								}
								else
									this.IsGroupCodeVect(doubleTemp, ref vectn);
							}
						}
					}
				}
			}
			while (bContinue == true);
			CadGeos.v2.CAD_PLANE piece = CadGeos.v2.CAD_PLANE.CAD_PLANE_NONE;//none
			this.m_setObj.AdjustVect(ref vectn);
			if ((CadGeos.v2.CadFace.FaceSet(vectn, ref piece, ref this.face) == 0) || (piece == CadGeos.v2.CAD_PLANE.CAD_PLANE_NONE) || ((this.m_setObj.bAltezza3D == false) && (piece != CadGeos.v2.CAD_PLANE.CAD_PLANE_XY)))
			{
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x2CB8) + layer + StringLookup.Get(0x2B2E));
				return false;
			}
			short finalpiece = (short)this.m_setObj.CalcolaFaccia(vectn, ref layer);
			bool bLayerPiece = false;
			if ((this.FacciaOk(finalpiece) == false) || (this.m_setObj.LayerOk(layer, ref bLayerPiece) == false))
			{
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x2CB8) + this.m_setObj.EntityToString(layer, finalpiece) + StringLookup.Get(0x2B2E));

				return true;
			}
			if ((finalpiece != 1) && (finalpiece != 2))
			{
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x2CB8) + this.m_setObj.EntityToString(layer, finalpiece) + StringLookup.Get(0x2C8A));

				return true;
			}
			puntoSecondario = puntoPrimario;
			puntoPrimario.y -= height;
			doubleTemp = puntoPrimario.z;
			if (this.m_setObj.bAltezza3D)
			{
				doubleTemp = doubleTemp + elevazione;
				doubleTemp = doubleTemp + thickness;//it is thickness
			}
			else
				doubleTemp = doubleTemp + (this.m_setObj.bUseThickness2D ? thickness : elevazione);
			puntoSecondario.z = puntoPrimario.z = doubleTemp;
			CadGeos.v2.CAD_LINE3D lntmp = new CadGeos.v2.CAD_LINE3D();
			lntmp.p1 = CadGeos.v2.CadFace.PntFromFaceToBase(this.face, puntoPrimario);
			lntmp.p2 = CadGeos.v2.CadFace.PntFromFaceToBase(this.face, puntoSecondario);

			// The text is cut at the first occurrence of each of two lookup strings in turn, so
			// "ab" followed by either string and then "cd" keeps "ab". A match at index 0 empties
			// the text, and an empty result returns false without storing anything.
			int maxChar = text.IndexOf(StringLookup.Get(0x2CC8));
			if (maxChar == 0)
				text = "";
			else if (maxChar > 0)
				text = text.Substring(0, maxChar);
			maxChar = text.IndexOf(StringLookup.Get(0x2CD0));
			if (maxChar == 0)
				text = "";
			else if (maxChar > 0)
				text = text.Substring(0, maxChar);

			if (String.IsNullOrEmpty(text)) return false;
			EntityTESTO tempTest2 = new EntityTESTO(lntmp,
											  text, stileTestoStrg, layer, finalpiece);
			if (tempTest2 == null)
			{
				this.m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, StringLookup.Get(0xA66), true);
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x2B6E));
				bContinue = false;
				return false;
			}
			tempTest2.LayerPiece = bLayerPiece;
			tempTest2.height = height;
			tempTest2.angle = angle;
			tempTest2.angleO = 0;
			tempTest2.flag = 0;
			tempTest2.flagH = 0;
			tempTest2.flagV = 0;
			this.entityArray.Add((Entity)tempTest2);
			if (this.m_setObj.IsVerbose)
				this.m_setObj.AppendFileReport(tempTest2.ToString());
			return result;
		}

		/// <summary>
		/// Reads a spline into tempSpline. Counts in groups 72, 73 and 74 allocate the knot,
		/// control and fit arrays, and each 10, 11, 40 or 41 code advances its own index so the
		/// matching 20/30 or 21/31 codes fill the same entry. After filtering, a spline of degree
		/// above 1 may be measured and resampled, then either stored as it is or turned into ePoly
		/// and exploded as a flat polyline.
		/// </summary>
		private bool ReadSPLINE(ref bool bContinue)
		{
			CadGeos.v2.CAD_VECT vectn = new CadGeos.v2.CAD_VECT(0.0, 0.0, 1.0);
			String layer = string.Empty;
			short finalpiece = 1;
			CadGeos.v2.CAD_PNT3D p1 = new CadGeos.v2.CAD_PNT3D();
			CadGeos.v2.CAD_PNT3D p2 = new CadGeos.v2.CAD_PNT3D();
			EntitySPLINE tempSpline = new EntitySPLINE(layer, 1);
			if ((tempSpline == null) || (tempSpline.ControlPoints == null) || (tempSpline.fitpnts == null) || (tempSpline.entityVertex == null))
			{
				tempSpline = null;
				this.m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, StringLookup.Get(0xA66), true);
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x2B6E));
				bContinue = false;
				return false;
			}
			bool imAlloca = true;
			int indx = 0;
			// These indexes start at -1 because each is pre-incremented on the code that opens a
			// new entry, so the first control x lands at index 0.
			int indxC = -1;
			int indxF = -1;
			int indxK = -1;
			int indxW = -1;
			double d1 = 0;

			do
			{
				bContinue = this.GetLine(true);
				if (!bContinue)
					break;

				if (this.groupCode == 0)
				{
					if (String.Compare(this.code, StringLookup.Get(0xCF8)) == 0)
						bContinue = false;//prevent to go after
					break;//outside
				}
				else
				{
					if (this.groupCode == 8)
					{
						// An empty layer name does not overwrite the one already held.
						if (!String.IsNullOrEmpty(this.code))
							layer = this.code;
					}
					else if (this.groupCode == 70)
						tempSpline.flag70 = (short)CadGeos.v2.CadType.CastToInt(this.code, 0);
					else if (this.groupCode == 71)
						tempSpline.bDegre = (short)CadGeos.v2.CadType.CastToInt(this.code, 0);
					else if (this.groupCode == 72)
					{
						// If the allocated count differs from the declared one, imAlloca is
						// cleared and the loop ends, which is reported as a memory error after the
						// loop. Continue jumps to the do-while test, where bContinue is still
						// true, so reading goes on.
						indx = CadGeos.v2.CadType.CastToInt(this.code, 0);
						if (indx > 0)
							tempSpline.AllocateKnot(indx);
						if (tempSpline.KnotCount == indx)
							continue;
						imAlloca = false;
						break;
					}
					else if (this.groupCode == 73)
					{
						indx = CadGeos.v2.CadType.CastToInt(this.code, 0);
						if (indx > 0)
							tempSpline.AllocateControl(indx);
						if (tempSpline.ControlPointCount == indx)
							continue;
						imAlloca = false;
						break;
					}
					else if (this.groupCode == 74)
					{
						indx = CadGeos.v2.CadType.CastToInt(this.code, 0);
						if (indx > 0)
							tempSpline.AllocateFit(indx);
						if (tempSpline.nrfitpnts == indx)
							continue;
						imAlloca = false;
						break;
					}
					else
					{
						d1 = CadGeos.v2.CadType.CastToDbl(this.m_setObj.FormatSeparator(this.code), 0);
						if (this.groupCode == 38)
							tempSpline.elevation = d1;
						else if (this.groupCode == 39)
							tempSpline.thickness = d1;
						else if (this.groupCode == 42)
							tempSpline.KnotTolerance = d1;
						else if (this.groupCode == 43)
							tempSpline.ControlTolerance = d1;
						else if (this.IsGroupCodeVect(d1, ref tempSpline.stan, 12))
						{
							// Tangents use bases 12 and 13, and only group 12 itself (or 13 below)
							// marks the tangent as present.
							if (this.groupCode == 12)
								tempSpline.is_stan = true;

						}
						else if (this.IsGroupCodeVect(d1, ref tempSpline.etan, 13))
						{
							if (this.groupCode == 13)
								tempSpline.is_etan = true;

						}
						else if (this.groupCode == 10)
							tempSpline.SettaControl(++indxC, 0, d1);
						else if (this.groupCode == 20)
							tempSpline.SettaControl(indxC, 1, d1);
						else if (this.groupCode == 30)
							tempSpline.SettaControl(indxC, 2, d1);
						else if (this.groupCode == 11)
							tempSpline.SettaFit(++indxF, 0, d1);
						else if (this.groupCode == 21)
							tempSpline.SettaFit(indxF, 1, d1);
						else if (this.groupCode == 31)
							tempSpline.SettaFit(indxF, 2, d1);
						else if (this.groupCode == 40)
							tempSpline.SettaKnot(++indxK, d1);
						else if (this.groupCode == 41)
							tempSpline.SettaWeight(++indxW, d1);
						else
							this.IsGroupCodeVect(d1, ref vectn);
					}
				}
			}
			while (bContinue == true);
			if (imAlloca == false)
			{

				this.m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, StringLookup.Get(0xA66), true);
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x2B6E));
				tempSpline = null; bContinue = false; return false;
			}
			CadGeos.v2.CAD_PLANE piece = CadGeos.v2.CAD_PLANE.CAD_PLANE_NONE;//none
			this.m_setObj.AdjustVect(ref vectn);
			tempSpline.vect = vectn;
			tempSpline.ScriviLayer(layer);
			// Besides the face checks, a spline that IsValid rejects is reported and skipped with
			// true.
			if ((CadGeos.v2.CadFace.FaceSet(tempSpline.vect, ref piece, ref this.face) == 0) || (piece == CadGeos.v2.CAD_PLANE.CAD_PLANE_NONE) || ((this.m_setObj.bAltezza3D == false) && (piece != CadGeos.v2.CAD_PLANE.CAD_PLANE_XY)) || (tempSpline.IsValid == false))
			{
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x76A) + layer + StringLookup.Get(0x2B2E));
				tempSpline = null;
				return true;
			}
			// nameLayer is passed by ref, so CalcolaFaccia may change the layer that LayerOk and
			// the report use.
			finalpiece = (short)this.m_setObj.CalcolaFaccia(tempSpline.vect, ref tempSpline.nameLayer);

			bool bLayerPiece = false;
			if ((this.FacciaOk(finalpiece) == false) || (this.m_setObj.LayerOk(tempSpline.nameLayer, ref bLayerPiece) == false))
			{
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(StringLookup.Get(0x76A) + this.m_setObj.EntityToString(tempSpline.nameLayer, finalpiece) + StringLookup.Get(0x2B2E));
				tempSpline = null;
				return true;
			}
			tempSpline.numFaccia = finalpiece;
			tempSpline.LayerPiece = bLayerPiece;
			// Measuring, resampling and clearing control points happen only for degree above 1 and
			// only when m_ImportMinimal is off.
			if (tempSpline.bDegre > 1)
			{
				d1 = 0;
				double lunghezza = 0;
				bool bDouble = false;
				if (this.m_setObj.m_ImportMinimal == false)
				{
					// The control polygon length is summed only when there are more control points
					// than the degree. Otherwise lunghezza stays 0, and the test below clears the
					// control points whenever mEpsQuote is positive.
					if (tempSpline.ControlPointCount > tempSpline.bDegre)
					{
						p1 = ((EntityVERTEX)tempSpline.ControlPoints[0]).entity; indx = 0;
						for (indxF = 1; indxF < tempSpline.ControlPointCount; ++indxF)
						{
							if (indxF >= tempSpline.ControlPointCount)
								break;
							p2 = ((EntityVERTEX)tempSpline.ControlPoints[indxF]).entity;
							// Each pass adds the distance between consecutive control points to
							// lunghezza.
							d1 = CadGeos.v2.CadGeo.GeoDistancePntToPnt(CadGeos.v2.CAD_PLANE.CAD_PLANE_NONE, p1, p2);
							if (bDouble && (indx == 0) && (d1 < this.m_setObj.mEpsQuote))
							{
								tempSpline.ControlPoints.RemoveAt(indxF--);
								tempSpline.ControlPointCount--;
								indx = 1;
							}
							else
							{
								lunghezza += d1;
								p1 = p2;
								indx = 0;
							}
						}
					}
				}
				if (this.m_setObj.m_ImportMinimal == false)
				{
					if ((lunghezza >= this.m_setObj.mEpsQuote * 10) && this.m_setObj.bEsplodeSpline)
					{
						// There is one sample per dLenElement of length, clamped to between 5 and
						// 10 samples per control point beyond the degree (3 and 6 from 1000 points
						// up). For length 100, dLenElement 2, 8 control points and degree 3, 51 is
						// above 2 × 25, so Rbspline gets 50.
						indxF = 1 + (int)(lunghezza / this.m_setObj.dLenElement);
						if (tempSpline.ControlPointCount < 1000)
							indx = (tempSpline.ControlPointCount - tempSpline.bDegre) * 5;
						else
							indx = (tempSpline.ControlPointCount - tempSpline.bDegre) * 3;
						if (indxF < indx)
							indxF = indx;//control points number
						else if (indxF > indx * 2)
							indxF = indx * 2;//control points number
						tempSpline.Rbspline(indxF);
					}
					// Control points are dropped when exploding produced no vertices or the
					// polygon is shorter than ten times mEpsQuote.
					if (((tempSpline.entityVertex.Count == 0) && (this.m_setObj.bEsplodeSpline)) || (lunghezza < this.m_setObj.mEpsQuote * 10))
					{
						tempSpline.ControlPointCount = 0; tempSpline.ControlPoints.Clear();
					}
				}
			}
			// ePoly is shared with ExplodeFlatPOLYLINE. It is cleared first and filled only when
			// ModoUse is not negative, spline explosion is on, IsValidToPoli holds and the output
			// format is not 3; it is cleared again after the explode.
			this.ePoly = null;
			indx = 0;
			if (tempSpline.ModoUse >= 0 && this.m_setObj.bEsplodeSpline && tempSpline.IsValidToPoli && this.m_outFormat != 3)
			{
				// indx now holds Reduce's result, which verbose mode reports when it is above
				// zero.
				indx = tempSpline.Reduce(this.m_setObj.mEpsQuote * 5, 0.03, ref this.m_setObj);
				this.ePoly = tempSpline.EntityToPoli(true, false);
			}
			// With no polyline, the spline itself is stored only when ModoUse is not negative;
			// otherwise nothing is added and true is returned.
			if ((tempSpline.ModoUse >= 0) && (this.ePoly == null))
			{
				this.entityArray.Add((Entity)tempSpline);
				if (this.m_setObj.IsVerbose)
					this.m_setObj.AppendFileReport(tempSpline.ToString());
			}
			else if (this.ePoly != null)
			{
				if (this.m_setObj.IsVerbose)
				{
					this.m_setObj.AppendFileReport(tempSpline.ToString());
					if (indx > 0)
						this.m_setObj.AppendFileReport(StringLookup.Get(0x2CD8) + indx);
				}
				tempSpline = null;
				// imAlloca is reused for the explode result, so a failed explode returns false and
				// stops reading.
				imAlloca = this.ExplodeFlatPOLYLINE(true);
				this.ePoly = null;
				if (imAlloca == false)
				{
					this.m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, StringLookup.Get(0xA66), true);
					if (this.m_setObj.IsVerbose)
						this.m_setObj.AppendFileReport(StringLookup.Get(0x2B6E));
					bContinue = false;
				}
			}
			return imAlloca;
		}
	}
}
