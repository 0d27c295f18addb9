/*
 * Reads a license record from a hardware key through CncBoardNet.HaspKey, splits it into
 * fixed-width fields and 64 option flags, and lets a user review or change it in a remote-client
 * dialog. ReadHaspKey fills the public fields. OpenKeyManager calls it, copies the fields into
 * frmRCleint, shows the dialog and rereads the key. If the key identifier is unchanged and the
 * form reports an update, it copies the form's values back and writes them through ScriviChiave.
 * RicostruisciStringaChiave builds the same layout that ReadHaspKey parses, so the two must change
 * together. State is shared through mGlobals.myInterfaceKey, whose bOnlineRequest flag chooses
 * between the physical key and an online request.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RemotableObjects;
namespace ObmeVan
{
	internal class clKeyManager
	{
		/// <summary>
		/// When true on mGlobals.myInterfaceKey, ReadHaspKey returns false at once, and
		/// OpenKeyManager sets AllOpen instead of writing the key.
		/// </summary>
		public bool bOnlineRequest;
		public bool AllOpen;
		public string KeyId;
		public string KeyCustomer;
		public string KeyPassword;
		public string KeyMat;
		public string KeyMacOnNet;
		public string KeyPcOnNet;
		public string KeyAccessi1;
		public string KeyAccessi2;
		public string KeyAccessi3;
		/// <summary>
		/// Whole numbers held as float; each Accessi value combines two characters as high*256+low.
		/// </summary>
		public float ikMacOnNet;
		public float ikPcOnNet;
		public float ikAccessi1;
		public float ikAccessi2;
		public float ikAccessi3;
		/// <summary>
		/// Option flags, eight per byte of the 8-byte block stored in the key; filled by
		/// ReadHaspKey and packed by bitOptions.
		/// </summary>
		public bool[] KeySW = new bool[64];
		static System.Int16 GetAsyncKeyState(System.Windows.Forms.Keys vKey) { return WinApi.User32.GetAsyncKeyState((int)vKey); }

		static int GetUserName([Optional]ref string lpBuffer, [Optional]ref int nSize) { return WinApi.Advapi32.GetUserName(ref lpBuffer, ref nSize); }

		static int GetComputerName([Optional]ref string lpBuffer, [Optional]ref int nSize) { return WinApi.Kernel32.GetComputerName(ref lpBuffer, ref nSize); }

		private string GetUName()
		{
			string functionReturnValue = null;
			int lngLen = 0;
			//create buffer
			string lBuffer = Strings.Space(256);
			//determine maximum length of array
			lngLen = Strings.Len(lBuffer);

			// The returned length is taken to include a trailing terminator, which Left(lngLen -
			// 1) drops; a zero length gives an empty name.
			GetUserName(ref lBuffer, ref lngLen);

			if (lngLen > 0) {
				functionReturnValue = Strings.Left(lBuffer, lngLen - 1);
			} else {
				functionReturnValue = "";
			}
			return functionReturnValue;
		}

		private string GetPCName()
		{
			string sName = "";
			int i = 1;
			// Appends 255 null characters to form the buffer for GetComputerName.
			do {
				sName = sName + '\0';
				i += 1;
			} while (!(i > 255));
			int lngLen = sName.Length;

			GetComputerName(ref sName, ref lngLen);
			sName = Strings.Left(sName, lngLen);
			// If a null character still ends the name, one more character is trimmed.
			string functionReturnValue = Conversions.ToString(Interaction.IIf(Operators.CompareString(Strings.Right(sName, 1), '\0'.ToString(), false) == 0, Strings.Left(sName, Strings.Len(sName) - 1), sName));
			return functionReturnValue;
		}

		public void OpenKeyManager()
		{
			try {
				// The & operator evaluates both sides, so ReadHaspKey runs even for an online
				// request.
				if (!ReadHaspKey() & !bOnlineRequest) {
					Interaction.MsgBox(mGlobals.mMsg.GetMessage(37), Microsoft.VisualBasic.MsgBoxStyle.Critical, "WoodFlash");
					return;
				}

				RemotableObjects.frmRCleint frm = new RemotableObjects.frmRCleint();
				// Kept so that a key swapped while the dialog was open can be detected afterwards.
				string KeyIdOld = KeyId;

				frm.sHostName = mGlobals.myPars.sHostName;

				frm.KeyId = KeyId;
				frm.KeyCustomer = KeyCustomer;
				frm.KeyPassword = KeyPassword;
				frm.KeyMat = KeyMat;
				// The form takes integers, so each float is rounded.
				frm.ikMacOnNet = System.Convert.ToInt32(Math.Round(ikMacOnNet));
				frm.ikPcOnNet = System.Convert.ToInt32(Math.Round(ikPcOnNet));
				frm.ikAccessi1 = System.Convert.ToInt32(Math.Round(ikAccessi1));
				frm.ikAccessi2 = System.Convert.ToInt32(Math.Round(ikAccessi2));
				frm.ikAccessi3 = System.Convert.ToInt32(Math.Round(ikAccessi3));
				frm.KeySW = KeySW;

				frm.ShowDialog();

				// For a physical key, the values are written back only when the reread identifier
				// matches and the form reports an update; a different identifier shows message 38.
				if (!bOnlineRequest) {
					ReadHaspKey();
					if (Operators.CompareString(KeyId, KeyIdOld, false) == 0) {
						if (frm.KeyUpdated) {
							KeyId = frm.KeyId;
							KeyCustomer = frm.KeyCustomer;
							KeyPassword = frm.KeyPassword;
							KeyMat = frm.KeyMat;
							ikMacOnNet = frm.ikMacOnNet;
							ikPcOnNet = frm.ikPcOnNet;
							ikAccessi1 = frm.ikAccessi1;
							ikAccessi2 = frm.ikAccessi2;
							ikAccessi3 = frm.ikAccessi3;
							KeySW = frm.KeySW;
							ScriviChiave();
							Interaction.MsgBox("Key Updated", Microsoft.VisualBasic.MsgBoxStyle.Information, "WoodFlash");
						}
					} else {
						Interaction.MsgBox(mGlobals.mMsg.GetMessage(38), Microsoft.VisualBasic.MsgBoxStyle.Critical, "WoodFlash");
					}
				} else if (Operators.CompareString(KeyId, KeyIdOld, false) == 0) {
					if (frm.KeyUpdated) {
						AllOpen = true;
					}
				}

				// The host name is saved only when it is non-empty and differs from the stored
				// one.
				if (Operators.CompareString(frm.sHostName, mGlobals.myPars.sHostName, false) != 0 & Operators.CompareString(frm.sHostName, "", false) != 0) {
					mGlobals.myPars.sHostName = frm.sHostName;
					mGlobals.SaveParameters();
				}

				frm = null;
			} catch (Exception ex) {
				// Any exception, including one raised while the dialog is open, ends here.
				Interaction.MsgBox("Server not ready", Microsoft.VisualBasic.MsgBoxStyle.Critical, "Bratelix key server");
			}
		}

		public bool ReadHaspKey()
		{
			bool functionReturnValue = false;
			//This function reads the key present on the machine and compares it with a bitarray with show the options allowed
			Microsoft.Win32.RegistryKey RSComputer = ObmeVan.My.MyProject.Computer.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDPK\\v2.0.50727");
			if (RSComputer != null) {
				mGlobals.myInterfaceKey.AllOpen = true;
				return true;
			}

			if (!mGlobals.myInterfaceKey.bOnlineRequest) {
				bool ctrlpressed = false;
				// A negative result means the Ctrl key is down at the moment of the call.
				if (GetAsyncKeyState(Keys.ControlKey) < 0) {
					ctrlpressed = true;
				}
				string s = null;

				CncBoardNet.HaspKey mHasp = new CncBoardNet.HaspKey();
				try {
					// A read failure returns false and leaves the fields unchanged.
					s = mHasp.ReadMyKey((0));
				} catch (Exception ex) {
					s = "";
					functionReturnValue = false;
					return functionReturnValue;
				}
				// One-based layout: 1–5 id, 6–45 customer, 46–60 KeyMat, 61 and 62 single codes,
				// 63–68 three two-character pairs, 69–80 Base64 options, 81–91 password.
				if (Operators.CompareString(s, "", false) != 0) {
					KeyId = Strings.Mid(s, 1, 5);
					KeyCustomer = Strings.Mid(s, 6, 40);
					KeyMat = Strings.Mid(s, 46, 15);
					try {
						KeyMacOnNet = Strings.Mid(s, 61, 1);
						ikMacOnNet = Strings.Asc(KeyMacOnNet);
					} catch (Exception ex) {
						ikMacOnNet = 0;
					}
					try {
						KeyPcOnNet = Strings.Mid(s, 62, 1);
						ikPcOnNet = Strings.Asc(KeyPcOnNet);
					} catch (Exception ex) {
						ikPcOnNet = 0;
					}
					try {
						KeyAccessi1 = Strings.Mid(s, 63, 2);
						// If the pair holds the codes 1 and 44, the result is 1*256 + 44 = 300; a
						// short record gives an empty Mid, Asc throws, and the value becomes 0.
						ikAccessi1 = Strings.Asc(Strings.Mid(KeyAccessi1, 2, 1));
						ikAccessi1 += Strings.Asc(Strings.Mid(KeyAccessi1, 1, 1)) * 256;
					} catch (Exception ex) {
						ikAccessi1 = 0;
					}
					try {
						KeyAccessi2 = Strings.Mid(s, 65, 2);
						ikAccessi2 = Strings.Asc(Strings.Mid(KeyAccessi2, 2, 1));
						ikAccessi2 += Strings.Asc(Strings.Mid(KeyAccessi2, 1, 1)) * 256;
					} catch (Exception ex) {
						ikAccessi2 = 0;
					}
					try {
						KeyAccessi3 = Strings.Mid(s, 67, 2);
						ikAccessi3 = Strings.Asc(Strings.Mid(KeyAccessi3, 2, 1));
						ikAccessi3 += Strings.Asc(Strings.Mid(KeyAccessi3, 1, 1)) * 256;
					} catch (Exception ex) {
						ikAccessi3 = 0;
					}
					string sChiaviPosizioni = Strings.Mid(s, 69, 12);
					byte[] ucBitArray = new byte[8];
					// Eight bytes encode to twelve Base64 characters; a shorter or invalid segment
					// leaves the array at its initial bytes.
					if (Strings.Len(sChiaviPosizioni) == 12) {
						try {
							ucBitArray = Convert.FromBase64String(sChiaviPosizioni);
						} catch (System.FormatException ex) {
						}
					}
					int i = 0;
					do {
						// Byte i fills KeySW[i*8] through KeySW[i*8+7].
						mGlobals.mDecBinKey(ucBitArray[i]).CopyTo(KeySW, i * 8);
						i += 1;
					} while (!(i > 7));
					KeyPassword = Strings.Mid(s, 81, 11);
					functionReturnValue = true;
				}
				// These are reset after every physical read, including one that returned an empty
				// string.
				mGlobals.myInterfaceKey.bOnlineRequest = false;
				mGlobals.myInterfaceKey.AllOpen = false;

				// The three listed passwords accept the key and supply a default host if none is
				// set. Any other password fails unless Ctrl was held. In that case a test identity
				// built from the PC and user names opens the manager as an online request. Inside
				// that nested call, ReadHaspKey returns false, so the dialog opens.
				switch (KeyPassword) {
					case "XMCPWDHKFR4":
					case "XMCPWDHKFLD":
					case "XMCPWDHKXYL":
						if (Operators.CompareString(mGlobals.myPars.sHostName, "", false) == 0) {
							mGlobals.myPars.sHostName = "keyhost.example";
						}
						break;
					default:
						if (ctrlpressed) {
							mGlobals.myInterfaceKey.KeyId = "RTEST";
							mGlobals.myInterfaceKey.KeyMat = GetPCName() + " " + GetUName();
							mGlobals.myInterfaceKey.bOnlineRequest = true;
							mGlobals.myInterfaceKey.OpenKeyManager();
							mGlobals.myInterfaceKey.bOnlineRequest = false;
							functionReturnValue = true;
						} else {
							functionReturnValue = false;
						}
						break;
				}
			} else {
				return false;
			}
			return functionReturnValue;
		}

		/// <summary>
		/// BitArray.CopyTo into bytes puts flag 0 in the least significant bit of the first byte.
		/// </summary>
		private BitArray bitOptions()
		{
			int i = 0;

			BitArray bitarray = new BitArray(64);

			i = 0;

			foreach (bool x in KeySW) {
				bitarray.Set(i, x);
				i += 1;
			}
			return bitarray;
		}
		public void ScriviChiave()
		{
			//this function write the key object where the machine software is installed

			CncBoardNet.HaspKey mHasp = new CncBoardNet.HaspKey();
			// Writes the string rebuilt from the current field values.
			mHasp.WriteKey(RicostruisciStringaChiave());
		}
		private string RicostruisciStringaChiave()
		{
			string s1 = "";
			float d = 0;

			//Ricostruisco la composizione alfanumerica da memorizzare in chiave

			while (Strings.Len(KeyId) < 5) {
				KeyId = "0" + KeyId;
			}
			s1 = s1 + KeyId;

			while (Strings.Len(KeyCustomer) < 40) {
				KeyCustomer = KeyCustomer + " ";
			}
			s1 = s1 + KeyCustomer;

			while (Strings.Len(KeyMat) < 15) {
				KeyMat = KeyMat + " ";
			}
			s1 = s1 + KeyMat;
			s1 = s1 + Conversions.ToString(Strings.Chr(System.Convert.ToInt32(Math.Round(ikMacOnNet))));
			s1 = s1 + Conversions.ToString(Strings.Chr(System.Convert.ToInt32(Math.Round(ikPcOnNet))));
			// With ikAccessi1 = 300, d = 1 and the low part is 300 - 256 = 44. The high character
			// is written first, matching the order ReadHaspKey reads.
			d = Conversion.Int(ikAccessi1 / 256);
			s1 = s1 + Conversions.ToString(Strings.Chr(System.Convert.ToInt32(Math.Round(d)))) + Conversions.ToString(Strings.Chr(System.Convert.ToInt32(Math.Round(ikAccessi1 - d * 256))));
			d = Conversion.Int(ikAccessi2 / 256);
			s1 = s1 + Conversions.ToString(Strings.Chr(System.Convert.ToInt32(Math.Round(d)))) + Conversions.ToString(Strings.Chr(System.Convert.ToInt32(Math.Round(ikAccessi2 - d * 256))));
			d = Conversion.Int(ikAccessi3 / 256);

			s1 = s1 + Conversions.ToString(Strings.Chr(System.Convert.ToInt32(Math.Round(d)))) + Conversions.ToString(Strings.Chr(System.Convert.ToInt32(Math.Round(ikAccessi3 - d * 256))));

			BitArray bitarray = null;

			byte[] ucBitArray = new byte[8];
			bitarray = bitOptions();

			// Sixty-four bits fill exactly the eight bytes, giving the twelve characters at
			// positions 69–80.
			bitarray.CopyTo(ucBitArray, 0);

			s1 = s1 + Convert.ToBase64String(ucBitArray);

			// The password is appended as it is, without padding.
			s1 = s1 + KeyPassword;
			return s1;
		}
	}
}
