/*
 * Holds one message in five languages, fixed at construction and read-only afterwards. The indexer
 * picks the text for a PrinefenLanguageLCID value, and ToString lists all five quoted, in French,
 * Italian, English, German, Spanish order.
 */
using System;

namespace RalneVo.Base.Languages // basic PRINEFEN class(es)
	{
	public class PRINEFENTranslatableMessage
		{
		private string fraMsg;
		private string itaMsg;
		private string engMsg;
		private string deuMsg;
		private string spaMsg;

		public string FraMsg
			{
			get { return fraMsg; }
			}

		public string ItaMsg
			{
			get { return itaMsg; }
			}

		public string EngMsg
			{
			get { return engMsg; }
			}

		public string DeuMsg
			{
			get { return deuMsg; }
			}

		public string SpaMsg
			{
			get { return spaMsg; }
			}

		public string this[PrinefenLanguageLCID language]
			{
			get
				{
				switch (language)
					{
					case PrinefenLanguageLCID.Ita: { return itaMsg; }
					case PrinefenLanguageLCID.Fra: { return fraMsg; }
					case PrinefenLanguageLCID.Deu: { return deuMsg; }
					case PrinefenLanguageLCID.Spa: { return spaMsg; }

					// English is the fallback: Eng and any value not matched above, including
					// out-of-range enum values, return engMsg.
					default: { return engMsg; }
					}
				}
			}

		public PRINEFENTranslatableMessage(string fraMsg, string itaMsg, string engMsg,
			string deuMsg, string spaMsg)
			{
			this.fraMsg = fraMsg;
			this.itaMsg = itaMsg;
			this.engMsg = engMsg;
			this.deuMsg = deuMsg;
			this.spaMsg = spaMsg;
			}

		public override System.String ToString()
			{
			// A null message shows as empty quotes, since concatenation treats null as an empty
			// string.
			string fraMsgStr = "\"" + fraMsg + "\"";
			string itaMsgStr = "\"" + itaMsg + "\"";
			string engMsgStr = "\"" + engMsg + "\"";
			string deuMsgStr = "\"" + deuMsg + "\"";
			string spaMsgStr = "\"" + spaMsg + "\"";

			return fraMsgStr + ", " + itaMsgStr + ", " + engMsgStr +
				", " + deuMsgStr + ", " + spaMsgStr;
			}
		}
	}
