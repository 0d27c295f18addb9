/*
 * Validates drawing files and converts them into a text output or into layer and block tables,
 * keeping all options, license state and error numbers in one CommonSet handed by ref to both a
 * Dxf object and a DwgReader. Files the Dxf object rejects go to the DwgReader only when the DWG
 * key holds; in DxfToTxt that path writes a temporary file that the Dxf object then loads.
 * InitMode should run before the conversions, since it stores the ini name, section and format
 * they pass on. Each operation reports failure as false plus a numeric code string in stCodeEr.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using RalneVo.CadGeos.v2;

namespace RalneVo.DxfLibrary.v2
{
	public sealed partial class Converte
	{
		/// <summary>
		/// The constructor clones the thread's current culture, sets the decimal separator to
		/// lookup entry 0 with no group separator, and installs that clone on the calling thread,
		/// so later number formatting and parsing on that thread follow it. It then records the
		/// calling assembly's full name and passes the same CommonSet by ref to both readers.
		/// </summary>
		public Converte()
		{
			this.m_stNomeIni = string.Empty;
			this.m_stSezIni = string.Empty;
			// CultureInfo instances from CurrentCulture may be read-only, so the number format is
			// changed on a writable clone and the clone is assigned back.
			var currentCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
			currentCulture.NumberFormat.NumberDecimalSeparator = StringLookup.U43RJ2rilf(0);
			currentCulture.NumberFormat.NumberGroupSeparator = string.Empty;
			Thread.CurrentThread.CurrentCulture = currentCulture;
			this.mSetting = new CommonSet();
			if (this.mSetting != null)
			{
				this.mSetting.NameCalling = Assembly.GetCallingAssembly().FullName;
				this.mDxfObject = new Dxf(ref this.mSetting);
				this.mDwgObject = new DwgReader(ref this.mSetting);
			}
		}

		~Converte()
		{
			this.mDxfObject = null;
			this.mDwgObject = null;
			this.mSetting = null;
		}

		public string LicenseKey
		{
			set
			{
				CommonSet commonSet = this.mSetting;
				if (commonSet != null)
				{
					this.mSetting.LicenseKey = value;
				}
			}
		}

		/// <summary>
		/// The four key properties differ only in which of IsHightHey's four positional flags is
		/// true: SPLINE the first, DWG the second, PRO the third, PROPLUS the fourth. Each one is
		/// false when there are no settings or no license.
		/// </summary>
		public bool DWG_Key
		{
			get
			{
				bool result;
				if (this.mSetting == null)
				{
					result = false;
				}
				else if (!this.mSetting.IsLicensed)
				{
					result = false;
				}
				else
				{
					result = this.mSetting.IsHightHey(false, true, false, false);
				}
				return result;
			}
		}

		public bool SPLINE_Key
		{
			get
			{
				bool result;
				if (this.mSetting == null)
				{
					result = false;
				}
				else if (!this.mSetting.IsLicensed)
				{
					result = false;
				}
				else
				{
					result = this.mSetting.IsHightHey(true, false, false, false);
				}
				return result;
			}
		}

		public bool PRO_Key
		{
			get
			{
				bool result;
				if (this.mSetting == null)
				{
					result = false;
				}
				else if (!this.mSetting.IsLicensed)
				{
					result = false;
				}
				else
				{
					result = this.mSetting.IsHightHey(false, false, true, false);
				}
				return result;
			}
		}

		public bool PROPLUS_Key
		{
			get
			{
				bool result;
				if (this.mSetting == null)
				{
					result = false;
				}
				else if (!this.mSetting.IsLicensed)
				{
					result = false;
				}
				else
				{
					result = this.mSetting.IsHightHey(false, false, false, true);
				}
				return result;
			}
		}

		public string StFormatField
		{
			get
			{
				return StringLookup.U43RJ2rilf(6);
			}
		}

		public string StFormatDec
		{
			get
			{
				return StringLookup.U43RJ2rilf(22);
			}
		}

		/// <summary>
		/// Runs only when licensed. Stores the ini name and section for later InitEnviron calls,
		/// then parses the lower-cased arguments. Each token is tested against the lookup prefixes
		/// in a fixed order; the first match wins, and tokens matching no prefix are ignored.
		/// </summary>
		public void InitMode(string sNomeIni, string sSezIni, string szArgs)
		{
			if (this.mSetting != null)
			{
				CommonSet commonSet = this.mSetting;
				if (commonSet == null || commonSet.IsLicensed)
				{
					this.m_stNomeIni = sNomeIni;
					this.m_stSezIni = sSezIni;
					this.mSetting.szIniArgs = szArgs;
					if (!string.IsNullOrEmpty(szArgs))
					{
						// Splitting on single spaces with empty entries removed means runs of
						// spaces produce no empty tokens: "  A   b" gives ["a", "b"].
						string[] array = szArgs.ToLowerInvariant().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
						if (array != null)
						{
							if (array.GetLength(0) > 0)
							{
								int num = 0;
								string[] array2 = array;
								int i = 0;
								while (i < array2.Length)
								{
									string text = array2[i];
									// Each matching token first resets m_Format to 0, so a later
									// token with a bad suffix cancels an earlier good one. Only a
									// suffix that CastToInt reads as positive is passed through
									// ValidateFormat, and ValidateFormat's result becomes the
									// format.
									bool flag3 = text.StartsWith(StringLookup.U43RJ2rilf(32));
									if (flag3)
									{
										this.m_Format = 0;
										bool flag4 = text.Length > StringLookup.U43RJ2rilf(32).Length
											&& CadType.CastToInt(text.Substring(StringLookup.U43RJ2rilf(32).Length), 0, 0) > 0;
										if (flag4)
										{
											num = CadType.CastToInt(text.Substring(StringLookup.U43RJ2rilf(32).Length), 0, 0, 3);
											this.m_Format = this.mDxfObject.ValidateFormat((short)num);
										}
									}
									else
									{
										bool flag5 = text.StartsWith(StringLookup.U43RJ2rilf(46));
										if (flag5)
										{
											// The line limit stays 0 unless the suffix reads as a
											// positive integer; a suffix of 0 or a negative value
											// leaves it at 0.
											this.mSetting.maxLines = 0;
											bool flag6 = text.Length > StringLookup.U43RJ2rilf(46).Length && CadType.CastToInt(text.Substring(StringLookup.U43RJ2rilf(46).Length), 0, 0) > 0;
											if (flag6)
											{
												this.mSetting.maxLines = CadType.CastToInt(text.Substring(StringLookup.U43RJ2rilf(46).Length), 0, 0);
											}
										}
										else
										{
											bool flag7 = text.StartsWith(StringLookup.U43RJ2rilf(70));
											if (flag7)
											{
												this.mSetting.m_Debug = 0;
												bool flag8 = text.Length > StringLookup.U43RJ2rilf(70).Length && CadType.CastToInt(text.Substring(StringLookup.U43RJ2rilf(70).Length), 0, 0) > 0;
												if (flag8)
												{
													num = CadType.CastToInt(text.Substring(StringLookup.U43RJ2rilf(70).Length), 0, 0);
													// A suffix of 1 keeps debug level 1, and any larger
													// positive value collapses to 2; for example, suffix
													// 5 gives 2. Level 2 makes DxfToTxt pass a side file
													// to LoadDWG.
													this.mSetting.m_Debug = (byte)((num == 1) ? 1 : 2);
												}
											}
											else
											{
												bool flag9 = text.StartsWith(StringLookup.U43RJ2rilf(88));
												if (flag9)
												{
													// The gate reads the suffix as an integer, but the
													// stored value comes from CastToBool on the same
													// suffix.
													this.mSetting.m_Verbose = false;
													bool flag10 = text.Length > StringLookup.U43RJ2rilf(88).Length && CadType.CastToInt(text.Substring(StringLookup.U43RJ2rilf(88).Length), 0, 0) > 0;
													if (flag10)
													{
														this.mSetting.m_Verbose = CadType.CastToBool(text.Substring(StringLookup.U43RJ2rilf(88).Length), false);
													}
												}
												else
												{
													// This token is honored only with an enhanced
													// license. The letters 's' and 'd' anywhere in the
													// suffix switch on the two feature flags
													// independently, so "sd" sets both; nothing here
													// switches them off.
													bool flag11 = text.StartsWith(StringLookup.U43RJ2rilf(110)) && this.mSetting.IsLicensed && this.mSetting.LicenseEnanced;
													if (flag11)
													{
														string text2 = (text.Length > StringLookup.U43RJ2rilf(110).Length) ? text.Substring(StringLookup.U43RJ2rilf(110).Length) : "";
														bool flag12 = text2.IndexOf('s') >= 0;
														if (flag12)
														{
															this.mSetting.mIsHight_SPL = true;
														}
														bool flag13 = text2.IndexOf('d') >= 0;
														if (flag13)
														{
															this.mSetting.mIsHight_DWG = true;
														}
													}
												}
											}
										}
									}
									i++;
								}
							}
						}
					}
					this.mSetting.m_ImportMinimal = false;
				}
			}
		}

		/// <summary>
		/// Convenience overload that discards the error code.
		/// </summary>
		public bool IsValidFile(string szPathFile)
		{
			string empty = string.Empty;
			return this.IsValidFile(szPathFile, ref empty);
		}

		/// <summary>
		/// Checks run in order and stop at the first failure: missing settings give 4, the license
		/// gate gives 52, a missing file gives 6, a wrong extension gives 5. After these, the file
		/// content is verified.
		/// </summary>
		public bool IsValidFile(string szPathFile, ref string stCodeEr)
		{
			bool flag3;
			stCodeEr = string.Empty;
			bool flag = this.mSetting == null;
			if (flag)
			{
				stCodeEr = 4.ToString();
				flag3 = false;
			}
			else
			{
				this.mSetting.m_ImportMinimal = false;
				// An unlicensed setup always fails. With a nonzero format it also needs IsChiave
				// or LicenseEnanced: for example, m_Format 2 with both false gives 52.
				bool flag2 = !this.mSetting.IsLicensed || (this.m_Format > 0 && !this.mSetting.IsChiave && !this.mSetting.LicenseEnanced);
				if (flag2)
				{
					stCodeEr = 52.ToString();
					flag3 = false;
				}
				else
				{
					flag = (string.IsNullOrEmpty(szPathFile) || !File.Exists(szPathFile));
					if (flag)
					{
						stCodeEr = 6.ToString();
						flag3 = false;
					}
					else
					{
						var extension = string.Empty;
						try
						{
							extension = Path.GetExtension(szPathFile);
						}
						catch
						{
							extension = string.Empty;
						}
						flag = (string.IsNullOrEmpty(extension) || (string.Compare(extension, StringLookup.U43RJ2rilf(124), true, CultureInfo.InvariantCulture) != 0 && string.Compare(extension, StringLookup.U43RJ2rilf(136), true, CultureInfo.InvariantCulture) != 0));
						if (flag)
						{
							stCodeEr = 5.ToString();
							flag3 = false;
						}
						else
						{
							var flag4 = true;
							flag = (string.Compare(extension, StringLookup.U43RJ2rilf(124), true, CultureInfo.InvariantCulture) == 0);
							if (flag)
							{
								flag4 = this.mDxfObject.VerificaDXF(szPathFile);
							}
							else
							{
								// The second extension additionally needs the DWG key, otherwise
								// the code is ERR_PRGINVALID formatted with lookup entry 148.
								bool flag5 = !this.mSetting.IsHightHey(false, true, false, false);
								if (flag5)
								{
									stCodeEr = CommonSet.Err_num.ERR_PRGINVALID.ToString(StringLookup.U43RJ2rilf(148));
									return false;
								}
								flag4 = this.mDwgObject.VerificaDWG(szPathFile, false);
							}
							flag = !flag4;
							if (flag)
							{
								stCodeEr = this.mSetting.NumError.ToString(StringLookup.U43RJ2rilf(148));
							}
							flag3 = flag4;
						}
					}
				}
			}
			return flag3;
		}

		/// <summary>
		/// Outputs are zeroed first so callers see zeros on any failure. Setting m_ImportMinimal
		/// just before DxfToTxt lets it accept an empty output name, skip StoreTCN and leave the
		/// loaded data in place for ReadInfo.
		/// </summary>
		public bool IsValidFile(string szPathFile, ref string szDescr, ref short prgUnit, ref double prgDimX, ref double prgDimY, ref double prgDimZ, ref string stCodeEr)
		{
			szDescr = string.Empty;
			prgUnit = 0;
			prgDimX = 0.0;
			prgDimY = 0.0;
			prgDimZ = 0.0;
			if (!this.IsValidFile(szPathFile, ref stCodeEr))
			{
				return false;
			}
			this.mSetting.m_ImportMinimal = true;
			bool loaded = this.DxfToTxt(szPathFile, string.Empty, ref stCodeEr);
			if (loaded)
			{
				this.mDxfObject.ReadInfo(ref szDescr, ref prgUnit, ref prgDimX, ref prgDimY, ref prgDimZ);
			}
			// DxfToTxt leaves m_ImportMinimal set when it returns, so it does not reset the loaded
			// data itself. The reset happens here unless m_ImportNoReset asks to keep it, and both
			// flags are then cleared.
			if (!this.mSetting.m_ImportNoReset)
			{
				this.mDxfObject.InitializeDXF(this.m_Format);
			}
			this.mSetting.m_ImportNoReset = false;
			this.mSetting.m_ImportMinimal = false;
			return loaded;
		}

		/// <summary>
		/// Needs an input name and at least one output name. Existing outputs are deleted first,
		/// and code 59 is returned if one survives. Layers are read before blocks, blocks are
		/// skipped once layers fail, and both reads share the counter num.
		/// </summary>
		public bool DxfToTables(string sNomeDxf, string sNomeLayers, string sNomeBlocks, ref string stCodeEr)
		{
			if (this.mSetting == null)
			{
				stCodeEr = 4.ToString();
				return false;
			}
			this.mSetting.m_ImportMinimal = false;
			if (!this.mSetting.IsLicensed || (this.m_Format > 0 && !this.mSetting.IsChiave && !this.mSetting.LicenseEnanced))
			{
				stCodeEr = 52.ToString();
				return false;
			}
			if (string.IsNullOrEmpty(sNomeDxf) || (string.IsNullOrEmpty(sNomeLayers) && string.IsNullOrEmpty(sNomeBlocks)))
			{
				stCodeEr = 6.ToString();
				return false;
			}
			stCodeEr = string.Empty;
			if (!string.IsNullOrEmpty(sNomeLayers) && File.Exists(sNomeLayers))
			{
				try
				{
					File.Delete(sNomeLayers);
				}
				catch
				{
				}
				if (File.Exists(sNomeLayers))
				{
					stCodeEr = 59.ToString();
					return false;
				}
			}
			if (!string.IsNullOrEmpty(sNomeBlocks) && File.Exists(sNomeBlocks))
			{
				try
				{
					File.Delete(sNomeBlocks);
				}
				catch
				{
				}
				if (File.Exists(sNomeBlocks))
				{
					stCodeEr = 59.ToString();
					return false;
				}
			}
			this.mSetting.InitEnviron(this.m_stNomeIni, this.m_stSezIni, this.m_Format);
			var success = true;
			var num = 0;
			success = this.mDxfObject.VerificaDXF(sNomeDxf);
			if (success)
			{
				if (!string.IsNullOrEmpty(sNomeLayers))
				{
					success = this.mDxfObject.ReadLAYERS(sNomeDxf, sNomeLayers, ref num);
				}
				if (success && !string.IsNullOrEmpty(sNomeBlocks))
				{
					success = this.mDxfObject.ReadBLOCKS(sNomeDxf, sNomeBlocks, ref num);
				}
			}
			else
			{
				// When the Dxf object rejects the input and the DWG key is off, success stays
				// false and the code comes from NumError.
				bool flag5 = this.mSetting.IsHightHey(false, true, false, false);
				if (flag5)
				{
					success = this.mDwgObject.ReadTABLES(sNomeDxf, sNomeLayers, sNomeBlocks);
				}
			}
			if (!success)
			{
				stCodeEr = this.mSetting.NumError.ToString(StringLookup.U43RJ2rilf(148));
			}
			return success;
		}

		public bool DxfToTxt(string sNomeDxf, string sNomeTxt, ref string stCodeEr)
		{
			bool result;
			if (this.mSetting == null)
			{
				stCodeEr = 4.ToString();
				result = false;
			}
			else
			{
				// The caller's minimal flag is captured and cleared, so it stays false through the
				// checks and InitEnviron; it is restored only just before the load call.
				var importMinimal = this.mSetting.m_ImportMinimal;
				this.mSetting.m_ImportMinimal = false;
				bool flag = !this.mSetting.IsLicensed || (this.m_Format > 0 && !this.mSetting.IsChiave && !this.mSetting.LicenseEnanced);
				if (flag)
				{
					stCodeEr = 52.ToString();
					result = false;
				}
				else
				{
					stCodeEr = string.Empty;
					// The output name may be empty only in minimal mode. File.Exists on an empty
					// name returns false, so the delete steps below are skipped.
					if (string.IsNullOrEmpty(sNomeDxf) || (string.IsNullOrEmpty(sNomeTxt) && !importMinimal))
					{
						stCodeEr = 6.ToString();
						result = false;
					}
					else
					{
						if (File.Exists(sNomeTxt))
						{
							try
							{
								File.Delete(sNomeTxt);
							}
							catch
							{
							}
						}
						if (File.Exists(sNomeTxt))
						{
							stCodeEr = 59.ToString();
							result = false;
						}
						else
						{
							this.mSetting.InitEnviron(this.m_stNomeIni, this.m_stSezIni, this.m_Format);
							var success = true;
							var tempFileFrom = string.Empty;
							success = this.mDxfObject.VerificaDXF(sNomeDxf);
							if (success)
							{
								this.mSetting.m_ImportMinimal = importMinimal;
								success = this.mDxfObject.LoadDXF(sNomeDxf, this.m_Format);
							}
							else
							{
								bool flag7 = this.mSetting.IsHightHey(false, true, false, false);
								if (flag7)
								{
									// At debug level 2, outside minimal mode, a side file named
									// after the input plus lookup entry 154 is cleared and handed
									// to LoadDWG.
									if (this.mSetting.m_Debug > 1 && !importMinimal)
									{
										tempFileFrom = sNomeDxf + StringLookup.U43RJ2rilf(154);
										if (File.Exists(tempFileFrom))
										{
											try
											{
												File.Delete(tempFileFrom);
											}
											catch
											{
											}
										}
									}
									this.mSetting.m_ImportMinimal = importMinimal;
									success = this.mDwgObject.LoadDWG(sNomeDxf, tempFileFrom);
									if (success)
									{
										try
										{
											// GetTempFileName creates a zero-byte file with a
											// unique name. If it throws, the input name plus
											// lookup entry 166 is used instead.
											tempFileFrom = Path.GetTempFileName();
										}
										catch
										{
											tempFileFrom = sNomeDxf + StringLookup.U43RJ2rilf(166);
										}
										success = this.mDwgObject.StoreDXF(tempFileFrom);
										// DwgReader state is reset whether or not StoreDXF
										// succeeded; only the Dxf object carries the data from
										// here on.
										this.mDwgObject.InitializeDWG();
										if (success)
										{
											success = this.mDxfObject.LoadDXF(tempFileFrom, this.m_Format);
											try
											{
												if (File.Exists(tempFileFrom))
												{
													File.Delete(tempFileFrom);
												}
											}
											catch
											{
											}
										}
									}
								}
							}
							if (success)
							{
								success = this.mDxfObject.ExameDXF();
								// In minimal mode the parsed data is examined but not written out.
								if (success && !this.mSetting.m_ImportMinimal)
								{
									success = this.mDxfObject.StoreTCN(sNomeTxt);
								}
							}
							// The Dxf state is kept for callers that set a flag and then read
							// fields; they reset it themselves afterwards.
							if (!this.mSetting.m_ImportMinimal && !this.mSetting.m_ImportNoReset)
							{
								this.mDxfObject.InitializeDXF(this.m_Format);
							}
							// Deletes whatever path tempFileFrom holds last, which is the side
							// file only if LoadDWG failed.
							if (!string.IsNullOrEmpty(tempFileFrom))
							{
								try
								{
									if (File.Exists(tempFileFrom))
									{
										File.Delete(tempFileFrom);
									}
								}
								catch
								{
								}
							}
							if (!success)
							{
								stCodeEr = this.mSetting.NumError.ToString(StringLookup.U43RJ2rilf(148));
							}
							// Both flags are cleared so they apply to this call only.
							this.mSetting.m_ImportMinimal = false;
							this.mSetting.m_ImportNoReset = false;
							result = success;
						}
					}
				}
			}
			return result;
		}

		public bool DxfToTxt(string sNomeDxf, string sNomeTxt, ref string szDescr, ref short prgUnit, ref double prgDimX, ref double prgDimY, ref double prgDimZ, ref string stCodeEr)
		{
			// m_ImportNoReset keeps the loaded data alive through DxfToTxt so the comment, unit
			// and piece sizes can be copied; the reset then happens here.
			this.mSetting.m_ImportNoReset = true;
			bool success = this.DxfToTxt(sNomeDxf, sNomeTxt, ref stCodeEr);
			szDescr = (success ? this.mDxfObject.m_sCommento : string.Empty);
			// prgUnit receives m_nUnitaFile cast to short on success, or 0 on failure.
			ref short ptr = ref prgUnit;
			int num;
			if (!success)
			{
				num = 0;
			}
			else
			{
				num = this.mDxfObject.m_nUnitaFile;
			}
			ptr = (short)num;
			prgDimX = (success ? this.mDxfObject.m_setObj.PieceLHS.x : 0.0);
			prgDimY = (success ? this.mDxfObject.m_setObj.PieceLHS.y : 0.0);
			prgDimZ = (success ? this.mDxfObject.m_setObj.PieceLHS.z : 0.0);
			this.mSetting.m_ImportNoReset = false;
			this.mDxfObject.InitializeDXF(this.m_Format);
			return success;
		}

		public const int MAXVALUE_FIELD_B = 255;

		public const int MAXVALUE_FIELD_L = 255;

		public const int MAXVALUE_FIELD_O = 255;

		public const int MAXVALUE_FIELD_M = 65000;

		public const int MAXVALUE_FIELD_K = 65000;

		public const int MAXVALUE_FIELD_K1 = 255;

		public const int MAXVALUE_FIELD_K2 = 255;

		public const int MAXVALUE_FIELD_S = 1000000;

		public const int MAXVALUE_FIELD_N = 16;

		/// <summary>
		/// Shared by ref with both readers; most members return false, or code 4, when it is null.
		/// </summary>
		private CommonSet mSetting;

		private Dxf mDxfObject;

		private DwgReader mDwgObject;

		private string m_stNomeIni;

		private string m_stSezIni;

		/// <summary>
		/// Set only by InitMode's format token via ValidateFormat. A positive value tightens the
		/// license gate and is passed to InitEnviron, LoadDXF and InitializeDXF.
		/// </summary>
		private short m_Format;
	}
}
