/*
 * Loads two shared tables from INI settings: a palette of up to 30 buttons, and a table of named
 * global variables. LoadRegistryPalette reads keys BUT1 to BUT30 from the PALETTE section into
 * arrPaletteDB, packing accepted entries at the front and recording their nodes in mPaletteNodes.
 * LoadArrGlobal reads the GLOBAL_VARIABLES section of pezzi_db.ini into mArrGlobal. While doing so
 * it fills mGlobalCmd, which maps command numbers 1 to 10 to the index of the variable that
 * claimed them. Both methods rebuild their state from scratch, so calling one again discards what
 * it loaded before.
 */
namespace RalneVo.TaltaNo
{
	using System;
    using RalneVo.CadGeos.v2;
	using RalneVo.CadOpti.v2;
	using RalneVo.CadPiece.v2;

	internal static partial class CommonSet
	{
		internal static void LoadRegistryPalette()
		{
			arrPaletteDB = new SETBUTTON_SET[30];
			// The node list starts and grows with " ; " separators, so two distinct nodes A and B
			// give " ; A ; B ; ".
			mPaletteNodes = " ; ";
			int count = 0;
			int button;
			for (button = 1; button <= 30; button = checked(button + 1))
			{
				string setting = mCadIni[0].IniReadValueString("PALETTE", ("BUT" + button), "");
				if (!string.IsNullOrEmpty(setting))
				{
					// count only advances when an entry is accepted, so a rejected setting leaves
					// its slot to be overwritten by the next non-empty one.
					arrPaletteDB[count].ReadSettings(setting);
					if (!string.IsNullOrEmpty(arrPaletteDB[count].stNode))
					{
						// Compares against the accepted entries only; on a repeated node the slot
						// is reset.
						for (int j = 0; j < count; j = checked(j + 1))
						{
							if ((arrPaletteDB[count].stNode == arrPaletteDB[j].stNode))
							{
								arrPaletteDB[count].Initialize();
								break;
							}
						}
						// Re-tests stNode after the possible reset, so only an entry that still
						// has a node is listed and counted.
						if (!string.IsNullOrEmpty(arrPaletteDB[count].stNode))
						{
							mPaletteNodes = (mPaletteNodes + arrPaletteDB[count].stNode + " ; ");
							count = checked(count + 1);
						}
					}
				}
			}
		}

		internal static void LoadArrGlobal()
		{
			int index;
			int count = 0;
			mArrGlobal = null;
			// Each of the ten command slots starts at -1, meaning no variable has claimed that
			// command yet.
			mGlobalCmd = new int[10];
			index = 0;
			while (index < 10)
			{
				mGlobalCmd[index] = -1;
				index = checked(index + 1);
			}
			// With globals disabled the method returns here, leaving mArrGlobal null and every
			// command slot at -1.
			if ((mEnGlobal == 0))
			{
				return;
			}
			string configDir = (mCadSystem.GetDirCadCstConfig() + "PieceGlb.ini");
			mArrGlobal = new FIELD_GLB[CadPezzo.MaxVarsR];
			string dbFile = (mCadSystem.GetDirCadCstConfig() + "pezzi_db.ini");
			string usedNames = " ; ";
			index = 0;
			while ((index < CadPezzo.MaxVarsR))
			{
				mArrGlobal[index].Initialize();
				index = checked(index + 1);
			}
			index = 0;
			while ((index < CadPezzo.MaxVarsR))
			{
				// Keys run F0 up to F(MaxVarsR-1); missing or blank keys are skipped without
				// leaving a gap, because count is independent of index.
				string line = mCadIni[0].IniReadValueString("GLOBAL_VARIABLES", ("F" + index.ToString()), string.Empty, dbFile);
				line = line.Trim();
				if (!string.IsNullOrEmpty(line))
				{
					// Splits into at most five fields, so any further '|' stays inside the fifth,
					// image field.
					string[] parts = line.Split(new char[]
					{
						'|'
					}, 5);
					if ((((parts != null) && (parts.Length > 0))))
					{
						line = parts[0].ToLowerInvariant();
						if ((line.Length <= CadPezzo.MaxFieldN))
						{
							// The name must be lowercase letters or digits only; any other
							// character empties it, which rejects the whole line.
							string text = line;
							int i = 0;
							while (true)
							{
								if (i >= text.Length)
								{
                                    bool hasName = !string.IsNullOrEmpty(line);
                                    if (hasName)
                                    {
                                        // Wrapping the name in separators makes "ab" not match an
                                        // existing "abc".
                                        bool isNew = (usedNames.IndexOf((" ; " + line + " ; ")) < 0);
                                        if (isNew)
                                        {
                                            mArrGlobal[count].nName = line;
                                            usedNames = (usedNames + line + " ; ");
                                            ref FIELD_GLB valueField = ref mArrGlobal[count];
                                            // A missing or empty field gives 0, and bActValue is
                                            // true only when the value truncated to a whole number
                                            // is non-zero, so 0.7 gives false.
                                            valueField.nValue = ((parts.Length > 1) && (!string.IsNullOrEmpty(parts[1]))) ? CadType.CastToDbl(parts[1], 0.0) : 0.0;
                                            mArrGlobal[count].bActValue = ((long)mArrGlobal[count].nValue != 0L);
                                            ref FIELD_GLB desField = ref mArrGlobal[count];
                                            desField.nDes = ((parts.Length > 2) && (!string.IsNullOrEmpty(parts[2]))) ? CadType.CastStFromObj(parts[2]) : string.Empty;
                                            bool tooLong = mArrGlobal[count].nDes.Length > 100;
                                            if (tooLong)
                                            {
                                                mArrGlobal[count].nDes = mArrGlobal[count].nDes.Substring(0, 100);
                                            }
                                            ref FIELD_GLB commandField = ref mArrGlobal[count];
                                            commandField.nCommand = (short)(((parts.Length > 3) && (!string.IsNullOrEmpty(parts[3]))) ? CadType.CastToInt(parts[3], 0) : 0);
                                            // Only commands 1 to 10 are kept; the first variable
                                            // to claim a command wins and later ones drop to 0.
                                            // For example, "depth|12.5|desc|3|img.png" sets
                                            // nCommand 3 and mGlobalCmd[2] to this entry's index.
                                            bool outOfRange = (mArrGlobal[count].nCommand < 0) || (mArrGlobal[count].nCommand > 10);
                                            if (outOfRange)
                                            {
                                                mArrGlobal[count].nCommand = 0;
                                            }
                                            bool alreadyUsed = mArrGlobal[count].nCommand > 0 && (mGlobalCmd[(mArrGlobal[count].nCommand - 1)] >= 0);
                                            if (alreadyUsed)
                                            {
                                                mArrGlobal[count].nCommand = 0;
                                            }
                                            bool hasCommand = mArrGlobal[count].nCommand > 0;
                                            if (hasCommand)
                                            {
                                                mGlobalCmd[(mArrGlobal[count].nCommand - 1)] = count;
                                            }
                                            ref FIELD_GLB imageField = ref mArrGlobal[count];
                                            // An image file name is kept only for a variable that
                                            // holds a command.
                                            imageField.stFileImage = ((mArrGlobal[count].nCommand > 0) && (parts.Length > 4) && (!string.IsNullOrEmpty(parts[4]))) ? CadType.CastStFromObj(parts[4]) : string.Empty;
                                            bool hasImage = !string.IsNullOrEmpty(mArrGlobal[count].stFileImage);
                                            if (hasImage)
                                            {
                                                string imagePath = configDir + "\\" + mArrGlobal[count].stFileImage;
                                            }
                                            count = checked(count + 1);
                                        }
                                    }
                                    break;
								}
								char c = text[i];
								bool notLetter = c < 'a' || c > 'z';
								if (notLetter)
								{
									bool notDigit = c < '0' || c > '9';
									if (notDigit)
									{
										line = string.Empty;
										break;
									}
								}
								i++;
							}
						}
					}
				}
				index = checked(index + 1);
			}
		}
	}
}
