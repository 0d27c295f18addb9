/*
 * Static helpers on the shared CommonSet state cover several jobs: setting up the optional tecno
 * view, deriving per-face orientation flags, flipping arc rotation, reading INI and XML values,
 * comparing command names, timing in seconds, and building parameter and filter strings.
 * ScriveGeoFaceFlags fills mActFaceType from the active side. AdapteArcoRot and ReadGeoViewInFace0
 * then read those flags, so they give current results only after it has run. StartTime must come
 * before StopTime, and LoadTime only returns what the last StopTime stored. SpecialInDataEntry,
 * ImpostaFilterL and ImpostaFilterSpec rebuild property tags and hide/lock filters from the field
 * limits and draw settings.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.IO;

using RalneVo.CadLibrary.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadViewTecno.v2;

using RalneVo.SplashAbout.v2;

using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
    static partial class CommonSet
    {
        /// <summary>
        /// Builds the TecnoView only when the tecno or its view is not local, and only when there
        /// are menu tools or an enabled custom command. It then sets mEnToolsWork and mEnAttrsWork
        /// from what was actually built.
        /// </summary>
        internal static void InitViewTecno(bool bAppLoad)
        {
            // These are cleared before any branch, so a failed or skipped construction leaves the
            // view null and both flags false.
            mCadViewTecno = null;
            mEnToolsWork = false;
            mEnAttrsWork = false;

            // In the local case no view object is created; only the tools flag can be turned on.
            if ((mTecnoLocal == false) || (mViewTecnoLocal == false))
            {
                if ((mEnMenuTools > 0) || ((mCtrlTecno.bEnable == true) &&
                    (string.IsNullOrEmpty(mCtrlTecno.stCommand) == false) &&
                     (mCtrlTecno.bCustomB == true)))
                {
                    // Any constructor exception is swallowed, which leaves mCadViewTecno null so
                    // the configuration block below is skipped.
                    try
                    {
                        // The argument-taking constructor is used only when stArgs holds text.
                        if (string.IsNullOrEmpty(mCtrlTecno.stArgs))
                            mCadViewTecno = new TecnoView();
                        else
                            mCadViewTecno = new TecnoView(mCtrlTecno.stArgs);
                    }
                    catch
                    {
                    }
                }
                if (mCadViewTecno != null)
                {
                    if (mEnMenuTools > 0)
                        mEnToolsWork = true;

                    // mCadTecno is passed by ref, so UpdateAll may replace the shared instance.
                    mCadViewTecno.UpdateAll(ref mCadTecno, string.Empty, sz_PrinefenIniMainSection);

                    // The named command is set whenever the command is enabled and non-empty, even
                    // if the view was created only because of the menu tools. The attributes flag
                    // additionally needs bCustomB.
                    if ((mCtrlTecno.bEnable == true) && (string.IsNullOrEmpty(mCtrlTecno.stCommand) == false))
                    {
                        mCadViewTecno.NameCommand(mCtrlTecno.stCommand, mCtrlTecno.stArgs);
                        if (mCtrlTecno.bCustomB == true)
                            mEnAttrsWork = true;
                    }

                    // The view's trace setting follows the global debug trace flag at init time
                    // only.
                    mCadViewTecno.IsTrace = mDebugTrace;
                }
            }
            else
            {
                if (mEnMenuTools > 0)
                    mEnToolsWork = true;
            }
        }

        // 08/05/2006
        internal static void ScriveGeoFaceFlags()
        {
            // All four flags are reset, but only indices 0 to 2 are set below, so after this
            // method index 3 stays 0. nActFaceXY values outside 0 to 3, or a negative
            // mActFaceVertX, leave every flag at 0.
            mActFaceType[0] = 0;
            mActFaceType[1] = 0;
            mActFaceType[2] = 0;
            mActFaceType[3] = 0;

            bool lZdirIn;

            // lZdirIn is true when the side's Z orientation equals mZdirIn; flags 1 and 2 depend
            // on it, flag 0 does not.
            if (mActSideGet.nOrZ == mZdirIn)
                lZdirIn = true;
            else
                lZdirIn = false;

            // calcola metodo

            if (((mActFaceVertX == 0) && ((nActFaceXY == 1) || (nActFaceXY == 2))) ||
                ((mActFaceVertX > 0) && ((nActFaceXY == 0) || (nActFaceXY == 3))))
            {
                // Flag 0 depends only on the vertical value and quadrant. For example,
                // mActFaceVertX 0 with nActFaceXY 2 sets it, while mActFaceVertX 5 with nActFaceXY
                // 2 does not.
                mActFaceType[0] = 1;
            }

            if (((mActFaceVertX == 0) && ((nActFaceXY == 0) || (nActFaceXY == 2)) && (lZdirIn == false)) ||
                ((mActFaceVertX == 0) && ((nActFaceXY == 1) || (nActFaceXY == 3)) && (lZdirIn == true)) ||
                ((mActFaceVertX > 0) && ((nActFaceXY == 2) || (nActFaceXY == 3)) && (lZdirIn == false)) ||
                ((mActFaceVertX > 0) && ((nActFaceXY == 0) || (nActFaceXY == 1)) && (lZdirIn == true)))
            {
                // Flag 1 also depends on Z direction. Example: mActFaceVertX 0, nActFaceXY 0 sets
                // it when lZdirIn is false but not when it is true.
                mActFaceType[1] = 1;
            }

            if (((mActFaceVertX == 0) && ((nActFaceXY == 0) || (nActFaceXY == 1)) && (lZdirIn == false)) ||
            ((mActFaceVertX == 0) && ((nActFaceXY == 2) || (nActFaceXY == 3)) && (lZdirIn == true)) ||
            ((mActFaceVertX > 0) && ((nActFaceXY == 1) || (nActFaceXY == 3)) && (lZdirIn == false)) ||
            ((mActFaceVertX > 0) && ((nActFaceXY == 0) || (nActFaceXY == 2)) && (lZdirIn == true)))
            {
                // Flag 2 uses the other pairing of quadrants. Example: mActFaceVertX 0, nActFaceXY
                // 3, lZdirIn true gives flags 0/1/1 for indices 0, 1 and 2.
                mActFaceType[2] = 1;
            }
        }

        // 15/05/2006
        internal static void ReadGeoViewInFace0()
        {
            // Acts only while face 0 is active. It first copies the active side and its three
            // flags into the F0 fields, so ScriveGeoFaceFlags should already have run. When a
            // separate view is configured, it reloads that view's side and recomputes the F0
            // flags.
            short i, j;

            if (mActualFace != 0)
                return;

            stF0SideGet = mActSideGet;
            for (i = 0; i < 3; i++)
                mF0FaceType[i] = mActFaceType[i];
            mF0FaceVertX = mActFaceVertX;
            nF0FaceXY = nActFaceXY;

            // A view value of 0 or less, or exactly 100, keeps the copies taken from the active
            // face.
            if ((mFaceF0_View <= 0) || (mFaceF0_View == 100))
                return;  // non cambia nulla

            // j is set before being passed by ref. i arrives as 3 from the copy loop and may be
            // overwritten by GetGrafSide, but the loop that follows reassigns it anyway.
            j = 0;
            mCadPiece.GetGeoSide(mFaceF0_View, ref stF0SideGet, 0);
            // Both calls write into the F0 fields by ref, replacing the values copied above before
            // the flags are recomputed.
            mCadPiece.GetGrafSide(mFaceF0_View, ref mF0FaceVertX, ref nF0FaceXY, ref i, ref j);

            // scrive i flag per DIS, OTH, OFF
            for (i = 0; i < 3; i++)
                mF0FaceType[i] = 0;

            // Same Z-direction test as in ScriveGeoFaceFlags, applied to the side read for the
            // view.
            bool lZdirIn;

            if (stF0SideGet.nOrZ == mZdirIn)
                lZdirIn = true;
            else
                lZdirIn = false;

            // These three conditions mirror those in ScriveGeoFaceFlags exactly; a change to one
            // set must be repeated in the other to keep face 0 consistent.
            if (((mF0FaceVertX == 0) && ((nF0FaceXY == 1) || (nF0FaceXY == 2))) ||
                ((mF0FaceVertX > 0) && ((nF0FaceXY == 0) || (nF0FaceXY == 3))))
            {
                mF0FaceType[0] = 1;
            }

            if (((mF0FaceVertX == 0) && ((nF0FaceXY == 0) || (nF0FaceXY == 2)) && (lZdirIn == false)) ||
                ((mF0FaceVertX == 0) && ((nF0FaceXY == 1) || (nF0FaceXY == 3)) && (lZdirIn == true)) ||
                ((mF0FaceVertX > 0) && ((nF0FaceXY == 2) || (nF0FaceXY == 3)) && (lZdirIn == false)) ||
                ((mF0FaceVertX > 0) && ((nF0FaceXY == 0) || (nF0FaceXY == 1)) && (lZdirIn == true)))
            {
                mF0FaceType[1] = 1;
            }

            if (((mF0FaceVertX == 0) && ((nF0FaceXY == 0) || (nF0FaceXY == 1)) && (lZdirIn == false)) ||
            ((mF0FaceVertX == 0) && ((nF0FaceXY == 2) || (nF0FaceXY == 3)) && (lZdirIn == true)) ||
            ((mF0FaceVertX > 0) && ((nF0FaceXY == 1) || (nF0FaceXY == 3)) && (lZdirIn == false)) ||
            ((mF0FaceVertX > 0) && ((nF0FaceXY == 0) || (nF0FaceXY == 2)) && (lZdirIn == true)))
            {
                mF0FaceType[2] = 1;
            }
        }

        /// <summary>
        /// Returns bRot unchanged when mEnKeyChg is 0. Otherwise, if the flag for bPlane is set, it
        /// maps 0 to 1 and any other value to 0. Example: bPlane 1 with mActFaceType[1] = 1 turns
        /// bRot 2 into 0. A bPlane outside 0 to 3 is returned unchanged.
        /// </summary>
        internal static short AdapteArcoRot(short bPlane, short bRot)
        {
            if (CommonSet.mEnKeyChg == 0)
                return bRot;

            short lRet = bRot;

            if (((bPlane == 0) && (CommonSet.mActFaceType[0] > 0)) ||
                ((bPlane == 1) && (CommonSet.mActFaceType[1] > 0)) ||
                ((bPlane == 2) && (CommonSet.mActFaceType[2] > 0)) ||
                ((bPlane == 3) && (CommonSet.mActFaceType[3] > 0)))
            {
                lRet = (short)((bRot == 0) ? 1 : 0);
            }
            return lRet;
        }

        /// <summary>
        /// Get Profile with UTF8 support
        /// </summary>
        internal static string GetPrivateProfileStringUTF8(string section, string key, string def, string filePath)
        {
            // stRead keeps the last line read; when the key is found, that is the matching
            // "key=value" line used below.
            string stRead = "";
            Boolean isFind = false;
            Boolean isFindKey = false;
            try
            {
                // StreamReader decodes as UTF-8 by default, with byte-order-mark detection.
                using (StreamReader _StreamReader = new StreamReader(filePath))
                {
                    while (_StreamReader.Peek() >= 0)
                    { 
                        stRead = _StreamReader.ReadLine();

                        if (isFind == false)
                        { 
                            if (string.IsNullOrEmpty(stRead) != true)
                            {
                                // The section header match ignores case and compares only the
                                // first 2 + section.Length characters. So "[Main] ; note" matches
                                // section "Main", but a header with leading spaces does not.
                                if (string.Compare(stRead, 0, "[" + section + "]", 0, 2 + section.Length, true) == 0)
                                {
                                    isFind = true;
                                }
                            }
                        }
                        else
                        { 
                            if (string.IsNullOrEmpty(stRead) != true)
                            {
                                // Reaching the next section header ends the search as not found.
                                // Only a line starting directly with '[' counts.
                                if (stRead.StartsWith("["))  //Non ho trovato la chiave c'è un'altra sezione
                                {
                                    isFindKey = false;
                                    break;
                                }
                                // The key match is a case-insensitive prefix test on "key=", so
                                // "Size = 3" (space before '=') does not match key "Size".
                                if (string.Compare(stRead, 0, key + "=", 0, 1 + key.Length, true) == 0)
                                {
                                    isFindKey = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            // The method never returns null: a null or empty default becomes string.Empty.
            if (isFindKey == false)
            {
                if(string.IsNullOrEmpty(def))
                    return string.Empty;
                else
                    return def;
            }
            else
            {
                // A line that is exactly "key=" yields the default. Otherwise the text after '='
                // is trimmed, so "Size= 12 " gives "12", and "Size=   " gives an empty string
                // rather than the default.
                if (stRead.Length == 1 + key.Length)
                {
                    if (string.IsNullOrEmpty(def))
                        return string.Empty;
                    else
                        return def;
                }
                else
                    return stRead.Substring(key.Length + 1).Trim();
             }
        }

        /// <summary>
        /// Returns an attribute's value, trying the exact name first and then a case-insensitive
        /// scan. It returns empty for a null node, an empty name or a missing attribute.
        /// </summary>
        internal static string LeggiAttributo(XmlNode cNode, string name)
        {
            if (cNode == null)
                return string.Empty;

            if (string.IsNullOrEmpty(name))
                return string.Empty;

            XmlAttribute cAtt = cNode.Attributes[name];

            if (cAtt != null)
                return cAtt.Value;

            // The fallback returns the first attribute, in document order, whose name matches
            // ignoring case.
            foreach (XmlAttribute cAttAll in cNode.Attributes)
            {
                if (string.Compare(cAttAll.Name, name, StringComparison.InvariantCultureIgnoreCase) == 0)
                    return cAttAll.Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Case-insensitive equality of two names; either one empty gives false.
        /// </summary>
        internal static bool CommandIs(string nameKey, string nameCommand)
        {
            if (string.IsNullOrEmpty(nameKey) || string.IsNullOrEmpty(nameCommand))
                return false;

            if (string.Compare(nameKey, nameCommand, true) != 0)
                return false;

            return true;
        }
        /// <summary>
        /// Same test against the current tool key m_KeyTool.
        /// </summary>
        internal static bool CommandIs(string nameCommand)
        {
            if (string.IsNullOrEmpty(m_KeyTool) || string.IsNullOrEmpty(nameCommand))
                return false;

            if (string.Compare(m_KeyTool, nameCommand, true) != 0)
                return false;

            return true;
        }
        // 01/03/2007
        internal static int StartTime()
        {
            // Setting the stop value too means LoadTime-related state never mixes a new start with
            // an old stop. TickCount is in milliseconds, and in the default unchecked context the
            // int subtraction in StopTime stays correct across its wraparound.
            timeStart = timeStop = Environment.TickCount;
            return timeStart;
        }
        /// <summary>
        /// Milliseconds are divided by 1000.0 to give seconds: a start of 1000 and a stop of 3500
        /// store and return 2.5.
        /// </summary>
        internal static double StopTime()
        {
            timeStop = Environment.TickCount;
            timeTime = (timeStop - timeStart) / 1000.0;
            return timeTime;
        }
        /// <summary>
        /// Returns the value stored by the last StopTime without re-reading the clock.
        /// </summary>
        internal static double LoadTime()
        {
            return timeTime;
        }
        /// <summary>
        /// The local pair touches no shared fields; the caller keeps the start value, so these can
        /// time a step nested inside a StartTime/StopTime span.
        /// </summary>
        internal static int LocalStartTime()
        {
            return Environment.TickCount;
        }
        internal static double LocalStopTime(int localStart)
        {
            int localStop = Environment.TickCount;
            return (localStop - localStart) / 1000.0;
        }
        // 12/10/2005
        internal static String SistemaStringPar(String stParams, Boolean bIsProps, Boolean bRepProps = false,
            Boolean bNumber = false, String stEnProps = "")
        {
            // Splits the input on spaces and rebuilds each token as an uppercased name plus its
            // "=value" part. Each kept token is followed by one space, so a non-empty result has a
            // trailing space.
            if (string.IsNullOrEmpty(stParams))
                return string.Empty;

            String stWork = string.Empty;
            // With no stEnProps, the braced default list is the allowed set; otherwise only
            // stEnProps wrapped in braces is searched.
            String stProps = string.IsNullOrEmpty(stEnProps) ? "{H}{X}{P}{Q}{L}{I}{E}{N}{K1}{K2}{K3}{K4}{K5}{K6}{R}" : "{" + stEnProps + "}";
            String[] stWorkArr = stParams.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Boolean bAddRead;
            foreach (String stNow in stWorkArr)
            {
                int iPos = stNow.IndexOf('=');
                // A token that starts with '=' has no name and is dropped.
                if (iPos == 0)
                    continue;
                String stF = string.Empty;
                String stV = string.Empty;
                if (iPos <= 0)
                {
                    iPos = 0;
                    // Without '=', the leading letters form the name and the rest gets '='
                    // prepended. Example: "q10" becomes name "Q", value "=10", and "abc" becomes
                    // name "ABC" with no value.
                    for (; iPos < stNow.Length; iPos++)
                    {
                        if ((stNow[iPos] < 'A') || (stNow[iPos] > 'Z'))
                            if ((stNow[iPos] < 'a') || (stNow[iPos] > 'z'))
                                break;
                    }
                    if (iPos > 0)
                    {
                        stF = stNow.Substring(0, iPos).ToUpperInvariant();
                        stV = string.Empty;
                        if (iPos < stNow.Length)
                            stV = "=" + stNow.Substring(iPos);
                    }
                }
                else
                {
                    // With '=', everything before it is the name and the value keeps the '='.
                    // Example: "xp=3" becomes "XP" and "=3".
                    stF = stNow.Substring(0, iPos).ToUpperInvariant();
                    stV = stNow.Substring(iPos);
                }
                bAddRead = true;
                if (bIsProps == true)
                {
                    // In property mode, names not present as "{NAME}" in the allowed set are
                    // skipped. The XC?/XE? renaming therefore only happens when those names are in
                    // stEnProps.
                    if (stProps.IndexOf("{" + stF + "}") < 0)
                        continue;
                    if (bRepProps == true)
                    {
                        if (stF == "XC?")
                            stF = "XC";
                        else if (stF == "XE?")
                            stF = "XE";
                    }
                }
                // In number mode, an empty value or a lone "=" is always kept. Other values must
                // pass CadType.IsNumeric with false; in property mode they must instead pass it
                // with true and not cast below zero, or the token is dropped.
                if (bNumber == true)
                {
                    if (string.IsNullOrEmpty(stV) || (stV.Length <= 1))
                        bAddRead = true;
                    else if ((bIsProps == true) || (CadType.IsNumeric(stV.Substring(1), false) == true))
                    {
                        if (bIsProps == true)
                        {
                            if ((CadType.IsNumeric(stV.Substring(1), true) == false) || (CadType.CastToInt(stV.Substring(1), -1) < 0))
                                bAddRead = false;
                        }
                    }
                    else
                        bAddRead = false;
                }

                if (bAddRead == true)
                    stWork = stWork + stF + stV + " ";
            }
            return stWork;
        }

        internal static void SpecialInDataEntry()
        {
            // mStPropsLim always starts with "{P}{Q}". Each field with a positive maximum adds a
            // tag, most of them followed by a number, and nEnParam picks which tag. Example:
            // mFieldO.nValMax 5 with nEnParam 0 adds "{XP}5".
            mStPropsLim = "{P}{Q}";
            if (mFieldC.nValMax > 0)
                mStPropsLim += "{XC}";

            if (mFieldO.nValMax > 0)
                mStPropsLim += (mFieldO.nEnParam == 0) ? "{XP}" + mFieldO.nValMax.ToString() : "{XE}" + mFieldO.nValMax.ToString();
            if (mFieldL.nValMax > 0)
                mStPropsLim += (mFieldL.nEnParam == 0) ? "{XQ}" + mFieldL.nValMax.ToString() : "{XF}" + mFieldL.nValMax.ToString();
            if (mFieldB.nValMax > 0)
                mStPropsLim += (mFieldB.nEnParam == 0) ? "{XH}" + mFieldB.nValMax.ToString() : "{XB}" + mFieldB.nValMax.ToString();
            if (mFieldM.nValMax > 0)
                mStPropsLim += (mFieldM.nEnParam == 0) ? "{XI}" + mFieldM.nValMax.ToString() : "{XM}" + mFieldM.nValMax.ToString();
            if (mFieldK.nValMax > 0)
                mStPropsLim += (mFieldK.nEnParam == 0) ? "{XL}" + mFieldK.nValMax.ToString() : "{XK}" + mFieldK.nValMax.ToString();
            if (mFieldK1.nValMax > 0)
                mStPropsLim += (mFieldK1.nEnParam == 0) ? "{XM}" + mFieldK1.nValMax.ToString() : "{XL}" + mFieldK1.nValMax.ToString();
            if (mFieldK2.nValMax > 0)
                mStPropsLim += (mFieldK2.nEnParam == 0) ? "{XN}" + mFieldK2.nValMax.ToString() : "{XM}" + mFieldK2.nValMax.ToString();
            // Field V is gated by its own maximum but writes CadPezzo.MaxFieldV; the N and side-0
            // tags likewise write CadPezzo.MaxFieldN.
            if (mFieldV.nValMax > 0)
                mStPropsLim += (mFieldV.nEnParam == 0) ? "{XN}" + CadPezzo.MaxFieldV.ToString() : "{XI}" + CadPezzo.MaxFieldV.ToString();
            if (mFieldE.nValMax > 0)
                mStPropsLim += "{XR}";
            if (mFieldN.nValMax > 0)
                mStPropsLim += "{XS}" + CadPezzo.MaxFieldN.ToString();
            if (CommonSet.mEnSecSide0 == true)
                mStPropsLim += "{XT}" + CadPezzo.MaxFieldN.ToString();


            // mStPropsList always holds "{H}" and adds a field's tag only when list editing is on
            // and its maximum is at most 16. Example: an editable O with nValMax 8 adds "{P}".
            mStPropsList = "{H}";
            if (mSetFieldO.mEditList && (mFieldO.nValMax <= 16))
                mStPropsList += "{P}";
            if (mSetFieldL.mEditList && (mFieldL.nValMax <= 16))
                mStPropsList += "{L}";
            if (mSetFieldB.mEditList && (mFieldB.nValMax <= 16))
                mStPropsList += "{X}";
            if (mSetFieldK.mEditList && (mFieldK.nValMax <= 16))
                mStPropsList += "{Q}";
            if (mSetFieldK1.mEditList && (mFieldK1.nValMax <= 16))
                mStPropsList += "{I}";
            if (mSetFieldK2.mEditList && (mFieldK2.nValMax <= 16))
                mStPropsList += "{E}";
        }

        // 08/10/2006
        internal static void ImpostaFilterL(Boolean bInit)
        {
            // Always replaces the L filter; with a zero maximum it stays a fresh, unfilled object.
            mstFilterL = new SET_FILTERPROP();
            if (mFieldL.nValMax == 0)
                return;
            String stView = string.Empty;
            String stHook = string.Empty;
            String stAll = string.Empty;

            // Covers indices 0 to nValMax but stops after 16, so at most 17 entries of mDrawFieldL
            // are read, and the array needs at least that many.
            for (int i = 0; i <= mFieldL.nValMax; i++)
            {
                if (i > 16)
                    break;
                
                if (mDrawFieldL[i].mHide > 0)
                    stView = stView + i.ToString() + " ";
                if (mDrawFieldL[i].mLock > 0)
                    stHook = stHook + i.ToString() + " ";

                if ((mDrawFieldL[i].mHide > 0) || (mDrawFieldL[i].mLock > 0))
                    stAll = stAll + i.ToString() + " ";
            }
            // Each list is space-separated indices, and only non-empty lists get the prefix.
            // Example: entry 0 hidden and entry 2 locked give view "{CUST_VIEW L}0 ", hook
            // "{CUST_VIEW L}2 " and all "{CUST_VIEW L}0 2 ".
            if (stView.Length > 0)
                stView = stView.Insert(0, "{CUST_VIEW L}");
            if (stHook.Length > 0)
                stHook = stHook.Insert(0, "{CUST_VIEW L}");
            if (stAll.Length > 0)
                stAll = stAll.Insert(0, "{CUST_VIEW L}");

            mstFilterL.Initialize(stView, stHook, stAll);
        }

        internal static void ImpostaFilterSpec(Boolean bInit)
        {
            // All five filters are recreated first, so any field skipped below ends with an empty
            // filter. Each field is filled only when its maximum and its enable value are both
            // positive.
            mstFilterB = new SET_FILTERPROP();
            mstFilterO = new SET_FILTERPROP();
            mstFilterK = new SET_FILTERPROP();
            mstFilterK1 = new SET_FILTERPROP();
            mstFilterK2 = new SET_FILTERPROP();
            int i;
            String stView = string.Empty;
            String stHook = string.Empty;
            String stAll = string.Empty;

            // B uses the strings as declared empty; every later field resets them so one field's
            // indices never carry into the next.
            if ((mFieldB.nValMax > 0) && (mEnFilterB > 0))
            {
                if (mEnFilterB > 0)
                {
                    for (i = 0; i <= mFieldB.nValMax; i++)
                    {
                        if (i > 16)
                            break;
                        
                        if (mDrawFieldB[i].mHide > 0)
                            stView = stView + i.ToString() + " ";
                        if (mDrawFieldB[i].mLock > 0)
                            stHook = stHook + i.ToString() + " ";

                        if ((mDrawFieldB[i].mHide > 0) || (mDrawFieldB[i].mLock > 0))
                            stAll = stAll + i.ToString() + " ";
                    }
                    if (stView.Length > 0)
                        stView = stView.Insert(0, "{CUST_VIEW B}");
                    if (stHook.Length > 0)
                        stHook = stHook.Insert(0, "{CUST_VIEW B}");
                    if (stAll.Length > 0)
                        stAll = stAll.Insert(0, "{CUST_VIEW B}");
                }
                else
                {
                    stView = mstFilterB.mstView;
                    stHook = mstFilterB.mstHook;
                    stAll = mstFilterB.mstAll;
                }

                mstFilterB.Initialize(stView, stHook, stAll);
            }

            // O is also skipped when nEnProfilo is non-zero.
            if ((mFieldO.nValMax > 0) && (mFieldO.nEnProfilo == 0) && (mEnFilterO > 0))
            {
                stView = string.Empty;
                stHook = string.Empty;
                stAll = string.Empty;
                if (mEnFilterO > 0)
                {
                    for (i = 0; i <= mFieldO.nValMax; i++)
                    {
                        if (i > 16)
                            break;
                        
                        if (mDrawFieldO[i].mHide > 0)
                            stView = stView + i.ToString() + " ";
                        if (mDrawFieldO[i].mLock > 0)
                            stHook = stHook + i.ToString() + " ";

                        if ((mDrawFieldO[i].mHide > 0) || (mDrawFieldO[i].mLock > 0))
                            stAll = stAll + i.ToString() + " ";
                    }
                    if (stView.Length > 0)
                        stView = stView.Insert(0, "{CUST_VIEW O}");
                    if (stHook.Length > 0)
                        stHook = stHook.Insert(0, "{CUST_VIEW O}");
                    if (stAll.Length > 0)
                        stAll = stAll.Insert(0, "{CUST_VIEW O}");
                }
                else
                {
                    stView = mstFilterO.mstView;
                    stHook = mstFilterO.mstHook;
                    stAll = mstFilterO.mstAll;
                }
                mstFilterO.Initialize(stView, stHook, stAll);
            }

            // Field K is tagged with the letter Q, unlike its own name.
            if ((mFieldK.nValMax > 0) && (mEnFilterK > 0))
            {
                stView = string.Empty;
                stHook = string.Empty;
                stAll = string.Empty;
                if (mEnFilterK > 0)
                {
                    for (i = 0; i <= mFieldK.nValMax; i++)
                    {
                        if (i > 16)
                            break;
                        
                        if (mDrawFieldK[i].mHide > 0)
                            stView = stView + i.ToString() + " ";
                        if (mDrawFieldK[i].mLock > 0)
                            stHook = stHook + i.ToString() + " ";

                        if ((mDrawFieldK[i].mHide > 0) || (mDrawFieldK[i].mLock > 0))
                            stAll = stAll + i.ToString() + " ";
                    }
                    if (stView.Length > 0)
                        stView = stView.Insert(0, "{CUST_VIEW Q}");
                    if (stHook.Length > 0)
                        stHook = stHook.Insert(0, "{CUST_VIEW Q}");
                    if (stAll.Length > 0)
                        stAll = stAll.Insert(0, "{CUST_VIEW Q}");
                }
                else
                {
                    stView = mstFilterK.mstView;
                    stHook = mstFilterK.mstHook;
                    stAll = mstFilterK.mstAll;
                }
                mstFilterK.Initialize(stView, stHook, stAll);
            }
            // Field K1 is tagged with I.
            if ((mFieldK1.nValMax > 0) && (mEnFilterK1 > 0))
            {
                stView = string.Empty;
                stHook = string.Empty;
                stAll = string.Empty;
                if (mEnFilterK1 > 0)
                {
                    for (i = 0; i <= mFieldK1.nValMax; i++)
                    {
                        if (i > 16)
                            break;
                        
                        if (mDrawFieldK1[i].mHide > 0)
                            stView = stView + i.ToString() + " ";
                        if (mDrawFieldK1[i].mLock > 0)
                            stHook = stHook + i.ToString() + " ";

                        if ((mDrawFieldK1[i].mHide > 0) || (mDrawFieldK1[i].mLock > 0))
                            stAll = stAll + i.ToString() + " ";
                    }
                    if (stView.Length > 0)
                        stView = stView.Insert(0, "{CUST_VIEW I}");
                    if (stHook.Length > 0)
                        stHook = stHook.Insert(0, "{CUST_VIEW I}");
                    if (stAll.Length > 0)
                        stAll = stAll.Insert(0, "{CUST_VIEW I}");
                }
                else
                {
                    stView = mstFilterK1.mstView;
                    stHook = mstFilterK1.mstHook;
                    stAll = mstFilterK1.mstAll;
                }
                mstFilterK1.Initialize(stView, stHook, stAll);
            }

            // Field K2 is tagged with N.
            if ((mFieldK2.nValMax > 0) && (mEnFilterK2 > 0))
            {
                stView = string.Empty;
                stHook = string.Empty;
                stAll = string.Empty;
                if (mEnFilterK2 > 0)
                {
                    for (i = 0; i <= mFieldK2.nValMax; i++)
                    {
                        if (i > 16)
                            break;
                        
                        if (mDrawFieldK2[i].mHide > 0)
                            stView = stView + i.ToString() + " ";
                        if (mDrawFieldK2[i].mLock > 0)
                            stHook = stHook + i.ToString() + " ";

                        if ((mDrawFieldK2[i].mHide > 0) || (mDrawFieldK2[i].mLock > 0))
                            stAll = stAll + i.ToString() + " ";
                    }
                    if (stView.Length > 0)
                        stView = stView.Insert(0, "{CUST_VIEW N}");
                    if (stHook.Length > 0)
                        stHook = stHook.Insert(0, "{CUST_VIEW N}");
                    if (stAll.Length > 0)
                        stAll = stAll.Insert(0, "{CUST_VIEW N}");
                }
                else
                {
                    stView = mstFilterK2.mstView;
                    stHook = mstFilterK2.mstHook;
                    stAll = mstFilterK2.mstAll;
                }
                mstFilterK2.Initialize(stView, stHook, stAll);
            }
            // Code and type are reset every call. The type is filled from mCadWork.Tipo only when
            // the tecno filter is enabled, has text, and IsValidWork accepts it, with IsValidWork
            // writing nCode by ref.
            mstFilterTec.nCode = 0;
            mstFilterTec.nType = 0;
            if ((mEnFilterTec > 0) && (string.IsNullOrEmpty(mstFilterTec.stCop) == false) &&
                IsValidWork(mstFilterTec.stCop, true, ref mstFilterTec.nCode))
            {
                mstFilterTec.nType = (short)mCadWork.Tipo;
            }
        }
    }
}
